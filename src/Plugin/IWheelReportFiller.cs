using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A chapter of the wheel report.
    /// </summary>
    internal interface IWheelReportFiller : IReportFiller
    {
        void FillReport(ReportTemplateBuilder builder, WheelInput wheelInput);
    }
}
