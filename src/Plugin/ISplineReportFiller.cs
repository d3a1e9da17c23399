using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A chapter of the spline joint report.
    /// </summary>
    internal interface ISplineReportFiller : IReportFiller
    {
        void FillReport(ReportTemplateBuilder builder, SplineJoint spline);
    }
}
