/*
 * Adds the materials section of a globoid worm gear report as one text line: the description of
 * the chosen strength standard, a colon, and a fixed information resource string. It runs only for
 * gearing chapters whose materials box is ticked, and it reads only the input, not the computed
 * data.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Worm
{
    class GloboidStrengthMaterialReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return "";
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            // A null IsChecked is treated as unchecked.
            if (chapters is GearingReportChapter chapter)
                return chapter.Materials.IsChecked.GetValueOrDefault();
            return false;
        }

        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            options |= WormCalculationOptions.GloboidAccuracyGost;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_StrengthMaterial_Title);
            string testCriteria = wormInput.StrengthInput.Standard.GetDescription();
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(
                    testCriteria + ": " + Resources.IDS_GloboidWormGearing_StrengthAGMA_Report_Information)
            });
        }
    }
}
