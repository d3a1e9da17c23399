namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Where the ISO material data comes from.
    /// </summary>
    public enum IsoMaterialsDeterminationType
    {
        ByMaterialBase,
        ByStandardTable,
    }
}
