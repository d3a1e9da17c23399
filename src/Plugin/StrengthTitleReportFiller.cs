/*
 * Writes the strength section heading and the chosen calculation standard for a gear pair report.
 * It runs whenever any of the Materials, Stressing, StrengthCalculation or StrengthAnalysis
 * options is checked. Iso6336 and Din3990 also get a method row; other standards get only the
 * standard row.
 */
using System.Collections.Generic;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    class StrengthTitleReportFiller : IGearPairReportFiller
    {
        public bool CanFill(ReportChapterBase chapters)
        {
            // True if at least one of the four strength-related options is checked; chapters of
            // any other type return false.
            return chapters is GearingReportChapter gearPairReportChapter && (gearPairReportChapter.Materials.IsChecked == true ||
                                                                              gearPairReportChapter.Stressing.IsChecked == true ||
                                                                              gearPairReportChapter.StrengthCalculation.IsChecked == true ||
                                                                              gearPairReportChapter.StrengthAnalysis.IsChecked == true);
        }

        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_StrengthTitle_Title);
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Properties.Resources.IDS_CylGearing_Strength_StandardSelect_Name,
                    data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard.GetDescription())
            });
            // Only Iso6336 and Din3990 get the method row, and it always shows the MethodB text.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard ==
                StandaridizedOperatingStandard.Iso6336 || data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard ==
                StandaridizedOperatingStandard.Din3990)
            {
                builder.AddChapter(new List<SimpleTextRow>
                {
                    new SimpleTextRow(Properties.Resources.IDS_CylGearing_Strength_Iso_Method_Title,
                        Properties.Resources.IDS_CylGearing_Strength_Iso_MethodB)
                });
            }
        }

        public string GetTitle()
        {
            return Properties.Resources.IDS_Report_Title_Strength;
        }

        /// <summary>
        /// Adds no calculation flag, since only the standard's description and fixed method text
        /// are written.
        /// </summary>
        public void PrepareOptions(CalculationOptions options)
        {
        }
    }
}
