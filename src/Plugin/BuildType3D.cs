namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which bodies of the pair are built in 3D. None, the default of a new pair, builds both, as
    /// PinionAndGear does.
    /// </summary>
    public enum BuildType3D
    {
        None,
        PinionAndGear = None,
        Pinion,
        Gear,
    }
}
