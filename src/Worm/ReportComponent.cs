/*
 * Two report fillers open the strength section of a worm-gear report: one for the ordinary worm
 * pair and one for the globoid pair. Each decides through CanFill from the chapter settings.
 * FillReport writes a subtitle followed by one-row chapters built from the strength input: the
 * standard, plus the ISO/DIN method for the ordinary pair only. Neither filler reads the computed
 * data or adds calculation options.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using Properties = TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Worm
{
    class StrengthTitleReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return Properties.Resources.IDS_Report_Title_Strength;
        }

        /// <summary>
        /// Returns true when any of the four strength-related checkboxes is ticked; a null checkbox
        /// state counts as unticked through GetValueOrDefault. For example, Materials null and
        /// Stressing true gives true, while a chapter that is not a GearingReportChapter gives
        /// false.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            if (chapters is GearingReportChapter settings)
            {
                return settings.Materials.IsChecked.GetValueOrDefault() ||
                    settings.Stressing.IsChecked.GetValueOrDefault() ||
                    settings.StrengthCalculation.IsChecked.GetValueOrDefault() ||
                    settings.StrengthAnalysis.IsChecked.GetValueOrDefault();
            }
            return false;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_StrengthTitle_Title);
            // Each row goes into its own AddChapter call, so the standard and the method end up as
            // two separate one-row chapters rather than one two-row chapter.
            builder.AddChapter(new List<SimpleTextRow>()
            {
                new SimpleTextRow(Properties.Resources.IDS_WormGearing_Strength_StandardSelect_Name, wormInput.StrengthInput.Standard.GetDescription()),
            });
            builder.AddChapter(new List<SimpleTextRow>()
            {
                new SimpleTextRow(Properties.Resources.IDS_WormGearing_StrengthIso_MethodSelect_Name, wormInput.StrengthInput.IsoAndDin.Method.GetDescription()),
            });
        }

        /// <summary>
        /// Leaves options untouched, because the rows above come from the input alone.
        /// </summary>
        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            
        }
    }

    /// <summary>
    /// Same trigger as StrengthTitleReport, but FillReport writes only the standard row, with no
    /// ISO/DIN method row.
    /// </summary>
    class GloboidStrengthTitleReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return Properties.Resources.IDS_Report_Title_Strength;
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            if (chapters is GearingReportChapter settings)
            {
                return settings.Materials.IsChecked.GetValueOrDefault() ||
                    settings.Stressing.IsChecked.GetValueOrDefault() ||
                    settings.StrengthCalculation.IsChecked.GetValueOrDefault() ||
                    settings.StrengthAnalysis.IsChecked.GetValueOrDefault();
            }
            return false;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_StrengthTitle_Title);
            builder.AddChapter(new List<SimpleTextRow>()
            {
                new SimpleTextRow(Properties.Resources.IDS_WormGearing_Strength_StandardSelect_Name, wormInput.StrengthInput.Standard.GetDescription()),
            });
        }

        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {

        }
    }
}
