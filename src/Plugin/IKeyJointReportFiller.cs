using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A chapter of the key joint report.
    /// </summary>
    internal interface IKeyJointReportFiller : IReportFiller
    {
        void FillReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput);
    }
}
