namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether the tooth edge of a gear gets a chamfer.
    /// </summary>
    public enum GearingChamferEdgeType
    {
        None,
        Edge,
    }
}
