/*
 * Shows GOST contact-norm results: Fpxn and Fk as numeric controls with static text, and Fβ, fx
 * and fy as plain numeric controls. The constructor takes the GOST 9178-81 flag from its caller
 * and builds the controls. LoadFromData fills them from the GOST 1643 contact results in gearData.
 * Fk and Fβ are tied to the GOST standardized operating parameters, and the rest to the Gost
 * result parameters. SaveToDialogData writes each control back to the same field, and
 * UpdateAvailability hides Fpxn and Fk under GOST 9178-81.
 */
using System.Linq.Expressions;

using TFlex.Gears.Plugin;

namespace TFlex.Gears.Plugin
{
    internal class GostPrecisionAnalysisResultsContactsNorm : BaseResultsTable
    {
        /// <summary>
        /// Comes from the constructor argument rather than from dialog data, and does not change
        /// for the life of the table.
        /// </summary>
        private readonly bool _isGost9178;

        public NumericWithStaticText ParameterFpxn { get; set; }
        public NumericWithStaticText ParameterFk { get; set; }
        public TFlex.Dialogs.NumericInputControl ParameterFbeta { get; set; }
        public TFlex.Dialogs.NumericInputControl Parameter_fx { get; set; }
        public TFlex.Dialogs.NumericInputControl Parameter_fy { get; set; }

        public GostPrecisionAnalysisResultsContactsNorm(bool isGost9178)
        {
            _isGost9178 = isGost9178;

            ParameterFpxn = AddNumericWithStaticText(new Constants.ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_ContactsNorm_Fpxn, Constants.AccuracyAnalysis.ParameterFpxn), false, false, ColumnPosition.BothColumns);
            // Only Fpxn's numeric part is given AddPlusMinus.
            AddPlusMinus(ParameterFpxn.NumericControl);

            // The Fk and Fβ labels carry StrengthAnalysis constants with micrometres. Their Set
            // calls also pass micrometres, which the Fpxn, fx and fy calls do not.
            ParameterFk = AddNumericWithStaticText(new Constants.ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_ContactsNorm_Fk, Constants.StrengthAnalysis.Fk, TFlex.Model.Units.StandardUnits.Length.Micrometer), false, false, ColumnPosition.BothColumns);
            ParameterFbeta = AddSingleParameter(new Constants.ParameterNameInfo(Properties.Resources.IDS_AccuracyAnalysis_ContactsNorm_Fbeta, 
                Constants.StrengthAnalysis.Fbeta, TFlex.Model.Units.StandardUnits.Length.Micrometer), false, false, "", ColumnPosition.BothColumns);

            Parameter_fx = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_ContactsNorm_fx, Constants.AccuracyAnalysis.Parameter_fx);
            Parameter_fy = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_ContactsNorm_fy, Constants.AccuracyAnalysis.Parameter_fy);
        }

        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            base.LoadFromData(dialogData, gearData);
            var rp = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
            // The computed values come from the gearData argument, and each is read through
            // .Value.
            var an = gearData.AccuracyAnalysisResults.Gost.Gost1643ContactsNorm;

            Set(ParameterFpxn.NumericControl, rp.ParameterFpxn, an.ParameterFpxn.Value);
            // LineContactBearingSkew and ToothDirectionOffset are the same operating-parameter
            // fields the GOST 10242-81 contact table uses for fk and Fβ.
            var op = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            Set(ParameterFk.NumericControl, op.LineContactBearingSkew, an.ParameterFk.Value, TFlex.Model.Units.StandardUnits.Length.Micrometer);
            Set(ParameterFbeta, op.ToothDirectionOffset, an.ParameterFbeta.Value, TFlex.Model.Units.StandardUnits.Length.Micrometer);
            Set(Parameter_fx, rp.Parameter_fx, an.Parameter_fx.Value);
            Set(Parameter_fy, rp.Parameter_fy, an.Parameter_fy.Value);
        }

        internal override void SaveToDialogData(DialogData dialogData)
        {
            var rp = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;
            UpdateParameter(ParameterFpxn.NumericControl, rp.ParameterFpxn);
            // Fk and Fβ are saved back to the operating parameters, and Fpxn, fx and fy to the
            // Gost result parameters.
            var op = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            UpdateParameter(ParameterFk.NumericControl, op.LineContactBearingSkew);
            UpdateParameter(ParameterFbeta, op.ToothDirectionOffset);
            UpdateParameter(Parameter_fx, rp.Parameter_fx);
            UpdateParameter(Parameter_fy, rp.Parameter_fy);
        }

        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();

            // Fpxn and Fk are shown only when the standard is not GOST 9178-81. Fβ, fx and fy are
            // left to the base class.
            ParameterFpxn.IsVisible = !_isGost9178;
            ParameterFk.IsVisible = !_isGost9178;
        }
    }
}
