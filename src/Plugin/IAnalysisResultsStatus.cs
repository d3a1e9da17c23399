namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Tells which tolerance ranges the analysis results of a gearing can be shown for.
    /// </summary>
    internal interface IAnalysisResultsStatus
    {
        bool HasDinIso21771WithAppendix { get; }
        bool HasDinIso21771 { get; }
        bool HasPrecisionGost164381 { get; }
        bool HasPrecisionDin { get; }
    }
}
