namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which bodies of the pair are built in 3D. The default is the pinion alone, so an unset
    /// value never counts as the whole pair.
    /// </summary>
    public enum BuildType3D
    {
        Pinion,
        Gear,
        PinionAndGear,
    }
}
