using TFlex.Gears.Plugin.RollingBearing;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A chapter of the rolling bearing report.
    /// </summary>
    internal interface IRollingBearingReportFiller : IReportFiller
    {
        void FillReport(ReportTemplateBuilder builder, RollingBearingInput rollingBearingInput);
    }
}
