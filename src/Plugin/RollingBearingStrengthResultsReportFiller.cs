using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.RollingBearing;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Fills the strength chapter of the rolling bearing report with the static load check of
    /// GOST 18854-2013: the basic static loads, the static safety factor and whether it suffices.
    /// </summary>
    class RollingBearingStrengthResultsReportFiller : IRollingBearingReportFiller
    {
        /// <summary>
        /// Applies only to a rolling bearing chapter whose strength calculation box is checked.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            return chapters is RollingBearingReportChapter chapter && chapter.StrengthCalculation.IsChecked == true;
        }

        public string GetTitle()
        {
            return Resources.IDS_RollingBearing_Calculations_Title;
        }

        public void FillReport(ReportTemplateBuilder builder, RollingBearingInput rollingBearingInput)
        {
            RollingBearingGOST18854_2013Input gost = rollingBearingInput.PerformanceCalculationInput.GOST18854_2013Input;
            builder.AddSubtitle(Resources.IDS_RollingBearing_PerformanceCalculation_GOST18854_2013_TabName);
            var table = new TwoColumnTable();
            table.AddRow(Resources.IDS_RollingBearing_CalculationDialog_BasicStaticRadialLoad, gost.BasicStaticRadialLoad_C0r);
            table.AddRow(Resources.IDS_RollingBearing_CalculationDialog_BasicStaticAxialLoad, gost.BasicStaticAxialLoad_C0a);
            table.AddRow(Resources.IDS_RollingBearing_CalculationDialog_StaticSafetyFactor, gost.StaticSafetyFactor_S0);
            table.AddRow(Resources.IDS_RollingBearing_CalculationDialog_StaticSafetyFactor, gost.IsStaticSafetyFactorSufficient);
            builder.AddTable(table);
        }
    }
}
