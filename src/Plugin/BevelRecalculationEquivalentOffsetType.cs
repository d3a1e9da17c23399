namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether the offset is recalculated for the virtual gear.
    /// </summary>
    public enum BevelRecalculationEquivalentOffsetType
    {
        None
    }
}
