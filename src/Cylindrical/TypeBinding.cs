namespace TFlex.Gears.Cylindrical
{
    /// <summary>
    /// What the gearing is bound to in the assembly.
    /// </summary>
    public enum TypeBinding
    {
        None,
        Pinion,
        Gear,
        TwoShafts,
    }
}
