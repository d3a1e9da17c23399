namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Edit mode of a cylindrical gearing: the whole pair or a single gear.
    /// </summary>
    public enum GearEditMode
    {
        Full,
        SingleGear,
    }
}
