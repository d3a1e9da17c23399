namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Analysis for which the contact line length is computed.
    /// </summary>
    public enum BevelContactLineCalcType
    {
        SurfaceDurability,
        ToothRootStrength
    }
}
