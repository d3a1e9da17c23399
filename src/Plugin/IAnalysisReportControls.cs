namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A strength analysis window with report buttons on its contact and bending stress panels.
    /// </summary>
    internal interface IAnalysisReportControls
    {
        SaveReportControls ContactStressReportControls { get; }

        SaveReportControls BendingStressReportControls { get; }
    }
}
