using System.Collections.Generic;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Writes the strength heading of the bevel pair report with the chosen standard and method.
    /// It runs whenever any strength section is checked, so the heading appears once above them.
    /// </summary>
    internal class BevelStrengthTitleReportFiller : IBevelGearReportFiller
    {
        public string GetTitle()
        {
            return Properties.Resources.IDS_Report_Title_Strength;
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            return chapters is GearingReportChapter chapter && (chapter.Materials.IsChecked == true ||
                                                                chapter.Stressing.IsChecked == true ||
                                                                chapter.StrengthCalculation.IsChecked == true ||
                                                                chapter.StrengthAnalysis.IsChecked == true);
        }

        /// <summary>
        /// Prints only the input, so no analysis is needed.
        /// </summary>
        public void PrepareOptions(ref BevelCalcOptions options, BevelGearPair bevelGearPair)
        {
        }

        public void FillReport(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData computedBevelData)
        {
            var strengthInput = gearingInput.StrengthInput;
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Properties.Resources.IDS_BevelStandardStrength_Standard, strengthInput.StrengthStandard.GetDescription()),
                new SimpleTextRow(Properties.Resources.IDS_BevelStandardStrength_Method, strengthInput.StrengthIsoInput.BevelMethodBSwitch.GetDescription())
            });
        }
    }
}
