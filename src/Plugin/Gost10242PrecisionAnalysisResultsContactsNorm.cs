/*
 * Shows the rack contact-norm results Fβ, fx, fy and fk for GOST 10242-81 as numeric controls.
 * Unlike the backlash tables it holds no computed gear data; LoadFromData takes the computed
 * values from the RackGost contact results of the gearData argument. Fβ and fk are tied to the
 * GOST standardized operating parameters ToothDirectionOffset and LineContactBearingSkew, while fx
 * and fy are tied to the RackGost result parameters. SaveToDialogData writes each control back to
 * the field it was loaded from.
 */
namespace TFlex.Gears.Plugin
{
    using System.Linq.Expressions;

    using TFlex.Gears.Plugin;
    using TFlex.Model.Units;

    /// <summary>
    /// Результаты контактных норм для ГОСТ 10242-81.
    /// </summary>
    internal class Gost10242PrecisionAnalysisResultsContactsNorm : BaseResultsTable
    {
        #region Свойства

        /// <summary>
        /// Параметр Fβ.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterFbeta { get; set; }

        /// <summary>
        /// Параметр fx.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl Parameter_fx { get; set; }

        /// <summary>
        /// Параметр fy.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl Parameter_fy { get; set; }

        /// <summary>
        /// Параметр fk.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterFk { get; set; }
        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        public Gost10242PrecisionAnalysisResultsContactsNorm()
        {
            HeaderLabelsVisible = false;
            // Fβ and fk use AccuracyAnalysisGostRack constants with layout arguments. fx and fy
            // use the resource-string overload with AccuracyAnalysis constants, the same ones the
            // GOST contact table uses.
            ParameterFbeta = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Fbeta, false, false, "", ColumnPosition.BothColumns);
            Parameter_fx = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_ContactsNorm_fx, Constants.AccuracyAnalysis.Parameter_fx);
            Parameter_fy = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_ContactsNorm_fy, Constants.AccuracyAnalysis.Parameter_fy);
            ParameterFk = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Fk, false, false, "", ColumnPosition.BothColumns);
        }
        #endregion

        #region Методы

        /// <inheritdoc/>
        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            base.LoadFromData(dialogData, gearData);

            var resultParameters = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
            // The computed values come from the gearData passed in, not from state stored in the
            // class, so they reflect whatever the caller supplies on each load.
            var data = gearData.AccuracyAnalysisResults.RackGost.Gost10242ContactsNormRack;
            // The operating parameters are a separate set from the accuracy results. Saving this
            // table therefore changes operating characteristics through Fβ and fk.
            var operatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

            // All four computed values are cast to double and set in micrometres.
            Set(ParameterFbeta, operatingParameters.ToothDirectionOffset, (double)data.Fbeta, StandardUnits.Length.Micrometer);
            Set(Parameter_fx, resultParameters.Param_fx, (double)data.Param_fx, StandardUnits.Length.Micrometer);
            Set(Parameter_fy, resultParameters.Param_fy, (double)data.Param_fy, StandardUnits.Length.Micrometer);
            Set(ParameterFk, operatingParameters.LineContactBearingSkew, (double)data.Fk, StandardUnits.Length.Micrometer);
        }

        /// <inheritdoc/>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            var resultParameters = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
            var operatingParameters = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

            // fk is saved before Fβ, which differs from the load order, but each control still
            // writes only to its own field.
            UpdateParameter(ParameterFk, operatingParameters.LineContactBearingSkew);
            UpdateParameter(ParameterFbeta, operatingParameters.ToothDirectionOffset);
            UpdateParameter(Parameter_fx, resultParameters.Param_fx);
            UpdateParameter(Parameter_fy, resultParameters.Param_fy);
        }

        /// <inheritdoc/>
        internal override void UpdateAvailability()
        {
            // Nothing is hidden here; the base class sets availability for all four rows.
            base.UpdateAvailability();
        }
        #endregion
    }
}
