/*
 * Adds the accuracy section to a globoid worm gear report, and handles only the Gost16502 path.
 * PrepareOptions adds the globoid GOST calculation flag when that standard is selected. FillReport
 * then writes the standard name, the GOST quality grades and four tables of computed tolerances.
 * Unlike AccuracyReport, the qualifier and tolerance parts do not switch on the standard: they
 * always read the GOST input and calculatedData.GloboidAccuracyGost.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Worm
{
    /// <summary>
    /// Holds no fields; every method works only on its arguments, so no state passes from one
    /// report to the next.
    /// </summary>
    class GloboidAccuracyReport : IWormGearReportFiller
    {
        #region IWormGearReportFiller

        public string GetTitle()
        {
            return Resources.IDS_Report_Title_Accuracy;
        }

        /// <summary>
        /// Uses the same test as the cylindrical report. Only a GearingReportChapter with Accuracy
        /// checked is accepted, null or another chapter type yields false, and any state other than
        /// true counts as unchecked.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            return chapters is GearingReportChapter chapter &&
                   chapter.Accuracy.IsChecked == true;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            AddStandard(builder, wormInput);
            AddQualifiers(builder, wormInput);
            AddTolerances(builder, wormInput, calculatedData);
        }

        /// <summary>
        /// ORs in GloboidAccuracyGost only when Gost16502 is selected. For any other standard,
        /// options is returned exactly as it came in, because no other flag is added here.
        /// </summary>
        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {

            if (wormGearPair.Input.AccuracyInput.AccuracyStandard == AccuracyStandard.Gost16502)
            {
               options |= WormCalculationOptions.GloboidAccuracyGost;
            }

        }

        #endregion

        /// <summary>
        /// Names the selected standard through its enum description, whichever standard it is. This
        /// matches the cylindrical report's first section.
        /// </summary>
        private void AddStandard(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Accuracy_Standard_Title);
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Resources.IDS_WormGearing_Report_Accuracy_Standard, wormInput.AccuracyInput.AccuracyStandard.GetDescription())
            });
        }

        /// <summary>
        /// Writes the qualifiers subtitle and always fills the GOST grade table, without checking
        /// which standard is selected.
        /// </summary>
        private void AddQualifiers(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Accuracy_Qualifiers);
            FillGostQualifiers(builder, wormInput.AccuracyInput.Gost);
        }

        /// <summary>
        /// Uses the same layout as the cylindrical GOST qualifiers. It shows four separate grades
        /// when DifferentAccuracyGrade is set, or one common grade otherwise, followed in both
        /// cases by coupling and backlash accuracy converted with ToString.
        /// </summary>
        private void FillGostQualifiers(ReportTemplateBuilder builder, AccuracyInputGost input)
        {
            var table = new TwoColumnTable("");
            if (input.DifferentAccuracyGrade)
            {
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_KinematicGrade, input.KinematicNormGrade);
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWorm, input.SmoothNormWormGrade);
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWheel, input.SmoothNormWheelGrade);
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_ContactGrade, input.ContactNormGrade);
            }

            else
            {
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_CommonGrade, input.CommonAccuracyGrade);
            }

            table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_CouplingAccuracy, input.CouplingAccuracy.ToString());
            table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_BacklashAccuracy, input.BacklashAccuracy.ToString());
             
            builder.AddTable(table);
        }

        /// <summary>
        /// Always passes GloboidAccuracyGost from the computed data to the table filler, whatever
        /// standard was selected.
        /// </summary>
        private void AddTolerances(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Accuracy_Tolerances);
            FillGostTolerances(builder, calculatedData.GloboidAccuracyGost);
        }
        
        /// <summary>
        /// Writes kinematic, smoothness, contact and backlash tables, each under its own
        /// sub-subtitle, from the computed globoid parameters.
        /// </summary>
        private void FillGostTolerances(ReportTemplateBuilder builder, GloboidAccuracyParameters calculatedData)
        {
            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Kinematic);
            var table = new CoefficientsTable("", false);
            table.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_Fdashi, calculatedData.Kinematics.Parameter_Fdashi.Value, false, "");
            table.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_Fvj, calculatedData.Kinematics.Parameter_Fvj.Value, false, "");
            table.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_Fc, calculatedData.Kinematics.Parameter_Fc.Value, false, "");
            table.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_Fr, calculatedData.Kinematics.Parameter_Fr.Value, false, "");
            table.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_Fp, calculatedData.Kinematics.Parameter_Fp.Value, false, "");
            // The K parameter row takes its label from the cylindrical WormAccuracyParametersGost
            // constants, and its value is passed without .Value.
            table.AddRow(Constants.WormAccuracyParametersGost.KParameterWheel, calculatedData.Kinematics.KParameterWheel, false, "");
            table.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_Fpk, calculatedData.Kinematics.Parameter_Fpk.Value, false, "");
            builder.AddTable(table);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Smoothness);
            var table1 = new CoefficientsTable("", false);
            // Caption rows with empty label and value split the smoothness table: four worm rows
            // come before the wheel caption and three wheel rows after it.
            table1.AddRow("", "", Resources.IDS_WormGearing_Report_WormLable);
            table1.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fh, calculatedData.Smooth.Parameter_fh.Value, false, "");
            table1.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fhk, calculatedData.Smooth.Parameter_fhk.Value, false, "");
            table1.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fPx, calculatedData.Smooth.Parameter_fPx.Value, false, "");
            table1.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fPxk, calculatedData.Smooth.Parameter_fPxk.Value, true, "");
            table1.AddRow("", "", Resources.IDS_WormGearing_Report_WheelLable);
            table1.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fPt2, calculatedData.Smooth.Parameter_fPt2.Value, true, "");
            table1.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fzzo, calculatedData.Smooth.Parameter_fzzo.Value, false, "");
            table1.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fzk, calculatedData.Smooth.Parameter_fzk.Value, false, "");
            builder.AddTable(table1);

            // The contact table has no worm or wheel captions. It mixes the contact parameters
            // with Parameter_ff1 and Parameter_ff2, which the cylindrical report lists under
            // smoothness instead.
            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Contact);
            var table2 = new CoefficientsTable("", false);
            table2.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fa, calculatedData.Contact.Parameter_fa.Value, true, "");
            table2.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fsumm, calculatedData.Contact.Parameter_fsumm.Value, true, "");
            table2.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fx1, calculatedData.Contact.Parameter_fx1.Value, true, "");
            table2.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_fx2, calculatedData.Contact.Parameter_fx2.Value, true, "");
            table2.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_ff1, calculatedData.Contact.Parameter_ff1.Value, true, "");
            table2.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_ff2, calculatedData.Contact.Parameter_ff2.Value, true, "");
            builder.AddTable(table2);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Backlash);
            var table3 = new CoefficientsTable("", false);
            // The backlash table starts with a worm header row, but every value here is a single
            // one. The worm and wheel thickness tolerances appear as separate Ts1 and Ts2 rows
            // rather than as a WormDoublePair.
            table3.AddWormHeaderRow("", "");
            table3.AddRow(Constants.GloboidWormAccuracyParametersGost.Parameter_jnmin, calculatedData.Backlash.Parameter_jnmin.Value, false, "");
            table3.AddRow(Constants.GloboidWormAccuracyParametersGost.ParameterEss, calculatedData.Backlash.ParameterEss.Value, false, "");
            table3.AddRow(Constants.GloboidWormAccuracyParametersGost.ParameterTs1, calculatedData.Backlash.ParameterTs1.Value, false, "");
            table3.AddRow(Constants.GloboidWormAccuracyParametersGost.ParameterTs2, calculatedData.Backlash.ParameterTs2.Value, false, "");
            builder.AddTable(table3);
        }

    }
}
