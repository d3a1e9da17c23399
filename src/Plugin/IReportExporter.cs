using FastReport;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Writes a built report to a file of one type.
    /// </summary>
    internal interface IReportExporter
    {
        void Export(Report report, string path);

        /// <summary>
        /// Tells the file extension, and whether the file goes to a temporary path.
        /// </summary>
        void GetInfo(ReportExportInfo options);
    }
}
