namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// One chapter of a report: its title, and whether the chapters chosen by the user ask for it.
    /// </summary>
    internal interface IReportFiller
    {
        /// <summary>
        /// Title of the chapter; an empty title adds no heading.
        /// </summary>
        string GetTitle();

        bool CanFill(ReportChapterBase chapters);
    }

    /// <summary>
    /// A chapter of the spur gear pair report.
    /// </summary>
    internal interface IGearPairReportFiller : IReportFiller
    {
        void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData);

        /// <summary>
        /// Adds the calculations that the chapter needs.
        /// </summary>
        void PrepareOptions(CalculationOptions options);
    }
}
