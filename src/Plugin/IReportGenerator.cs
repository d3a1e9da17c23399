namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Builds the report of one object from the chapters that the user chose.
    /// </summary>
    internal interface IReportGenerator
    {
        FastReport.Report MakeReport(ReportChapterBase chapters);
    }
}
