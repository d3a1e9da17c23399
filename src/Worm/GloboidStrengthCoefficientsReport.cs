/*
 * Adds the coefficient section of a globoid worm gear strength report: a subtitle, a sub-subtitle
 * and a single table of six rows taken from the AGMA globoid strength results. CanFill limits it
 * to gearing chapters whose strength box is ticked. PrepareOptions adds its calculation flag to
 * the caller's options. FillReport reads calculatedData.GloboidStrengthAGMA.Coefficients, so those
 * results must exist when it runs.
 */
using System.Collections.Generic;

using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Worm
{
    class GloboidStrengthCoefficientsReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return "";
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            // Any other chapter type yields false. An unset (null) checkbox also counts as
            // unchecked, through GetValueOrDefault.
            if (chapters is GearingReportChapter chapter)
                return chapter.StrengthCalculation.IsChecked.GetValueOrDefault();
            return false;
        }

        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            // Bitwise OR keeps every flag other fillers have already set, so the order in which
            // fillers are asked does not change the combined options.
            options |= WormCalculationOptions.GloboidAccuracyGost;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            Worm.Calculation.GloboidForcesCoefficients coefficients = 
                calculatedData.GloboidStrengthAGMA.Coefficients;

            builder.AddSubtitle(Resources.IDS_WormGearing_Report_StrengthCoeff_Title);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_Name);
            CoefficientsTable table = new CoefficientsTable("", false);
            table.AddRow(Constants.GloboidWormStrengthParametersAGMA.Coefficient_Zw, coefficients.Coefficient_Zw);
            table.AddRow(Constants.GloboidWormStrengthParametersAGMA.Coefficient_Zu, coefficients.Coefficient_Zu);
            table.AddRow(Constants.GloboidWormStrengthParametersAGMA.Coefficient_Zm, coefficients.Coefficient_Zm);
            table.AddRow(Constants.GloboidWormStrengthParametersAGMA.Coefficient_Zv, coefficients.Coefficient_Zv);
            table.AddRow(Constants.GloboidWormStrengthParametersAGMA.SlidingVelocity_vg, coefficients.SlidingVelocity_vg);
            table.AddRow(Constants.GloboidWormStrengthParametersAGMA.Power_Loss, coefficients.Power_Loss);

            builder.AddTable(table);
        }
    }
}
