namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// How much of a gear body the prototype builds: everything, the body only or the tooth cavities.
    /// </summary>
    public enum GearPrototypeMode
    {
        Full,
        Body,
        ToothCavities,
    }
}
