namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which member of the pair a value is computed for.
    /// </summary>
    public enum AnalysisType
    {
        Pinion = 0,
        Gear = 1,
    }
}
