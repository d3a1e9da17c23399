namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether the rim geometry is built from the tooth spaces.
    /// </summary>
    public enum BevelCreateGeometryType
    {
        BySpace
    }
}
