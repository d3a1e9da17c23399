/*
 * Shows twelve backlash-norm results for the pinion of a rack pair as numeric controls, from EHsi
 * and TH through EMs and TM. The constructor keeps the computed gear data and creates the controls
 * in groups. LoadFromData fills each control from its pinion field in the RackGost result
 * parameters and from the pinion part of the computed rack backlash table, cast to double and
 * given in micrometres. SaveToDialogData writes every control back into the same field. Each
 * control is tied to exactly one pinion field, so adding a parameter means changing the property,
 * the constructor, both methods and the result parameter set together.
 */
namespace TFlex.Gears.Plugin
{
    using System.Linq.Expressions;

    using TFlex.Gears.Plugin;
    using TFlex.Model.Units;

    /// <summary>
    /// Результаты норм бокового зазора для ГОСТ 10242-81. Шестерня.
    /// </summary>
    internal class Gost10242PrecisionAnalysisResultsBacklashNormPinion : BaseResultsTable
    {
        #region Не открытые поля
        /// <summary>
        /// Assigned only in the constructor and read only in LoadFromData. That method walks
        /// ComputedData, GostAccuracyControlParameterDeviations and StandardAccuracyBacklashRack
        /// without checks, so every link must exist before the table is loaded.
        /// </summary>
        private readonly CalculatedGearData _calculatedGearData;

        #endregion

        #region Свойства

        /// <summary>
        /// Параметр EHsi.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterEHsi_Pinion { get; set; }

        /// <summary>
        /// Параметр TH.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterTH_Pinion { get; set; }

        /// <summary>
        /// Параметр EWsi.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterEWsi_Pinion { get; set; }

        /// <summary>
        /// Параметр EWmsi.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterEWmsi_Pinion { get; set; }

        /// <summary>
        /// Параметр TWm.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterTWm_Pinion { get; set; }

        /// <summary>
        /// Параметр TW.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterTW_Pinion { get; set; }

        /// <summary>
        /// Параметр Ecs.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterEcs_Pinion { get; set; }

        /// <summary>
        /// Параметр Tc.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterTc_Pinion { get; set; }

        /// <summary>
        /// Параметр Eаlpha_s".
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterEalfaDoubledash_s_Pinion { get; set; }

        /// <summary>
        /// Параметр Eаlpha_i"
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterEalfaDoubledash_i_Pinion { get; set; }

        /// <summary>
        /// Параметр EМs.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterEMs_Pinion { get; set; }

        /// <summary>
        /// Параметр TМ.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterTM_Pinion { get; set; }

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="calculatedGearData">Данные расчетов.</param>
        /// <param name="dialogData">Данные из диалога изменения параметров.</param>
        public Gost10242PrecisionAnalysisResultsBacklashNormPinion(CalculatedGearData calculatedGearData, DialogData dialogData)
        {
            _calculatedGearData = calculatedGearData;
            // Header labels are turned off here, as they are in the rack general and rack tables.
            HeaderLabelsVisible = false;

            // Every pinion row uses the overload that takes a resource string and an
            // AccuracyAnalysis constant. These are the same constants the GOST backlash table uses
            // for its pairs. The rack and general tables instead pass AccuracyAnalysisGostRack
            // constants with explicit layout arguments.
            ParameterEHsi_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_ParameterEHsi, Constants.AccuracyAnalysis.ParameterEHsi);
            ParameterTH_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_TH, Constants.AccuracyAnalysis.ParameterTH);

            // The four W rows, EWsi, EWmsi, TWm and TW, form one group. LoadFromData and
            // SaveToDialogData handle them in the same order as they are created here.
            ParameterEWsi_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EWsi, Constants.AccuracyAnalysis.ParameterEWsi);
            ParameterEWmsi_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EWmsi, Constants.AccuracyAnalysis.ParameterEWmsi);
            ParameterTWm_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_TWm, Constants.AccuracyAnalysis.ParameterTWm);
            ParameterTW_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_TW, Constants.AccuracyAnalysis.ParameterTW);

            // Ecs and Tc are created as their own group, followed by the two Ealfa rows and then
            // EMs and TM. This matches the grouping in LoadFromData.
            ParameterEcs_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_Ecs, Constants.AccuracyAnalysis.ParameterEcs);
            ParameterTc_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_Tc, Constants.AccuracyAnalysis.ParameterTc);

            // These are the two Ealfa rows, s and i. In this class nothing changes their
            // visibility beyond what the base sets.
            ParameterEalfaDoubledash_s_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_s, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_s);
            ParameterEalfaDoubledash_i_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_i, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_i);

            ParameterEMs_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_EMs, Constants.AccuracyAnalysis.ParameterEMs);
            ParameterTM_Pinion = AddSingleParameter(Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm_TM, Constants.AccuracyAnalysis.ParameterTM);
        }
        #endregion

        #region Методы

        /// <inheritdoc/>
        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            // The base load runs before any pinion value is set.
            base.LoadFromData(dialogData, gearData);
            var rp = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
            // Only the BacklashPinion part of this object is used here. The general and rack
            // tables read BacklashGeneral and BacklashRack from the same
            // StandardAccuracyBacklashRack object.
            var gabForTableValues = _calculatedGearData.ComputedData.GostAccuracyControlParameterDeviations.StandardAccuracyBacklashRack;

            // Each computed pinion value is explicitly cast to double and passed with micrometres
            // as its unit. The stored value comes from the matching _Pinion field of rp.
            Set(ParameterEHsi_Pinion, rp.ParameterEHsi_Pinion, (double)gabForTableValues.BacklashPinion.ParameterEHsi, StandardUnits.Length.Micrometer);
            Set(ParameterTH_Pinion, rp.ParameterTH_Pinion, (double)gabForTableValues.BacklashPinion.ParameterTH, StandardUnits.Length.Micrometer);
            Set(ParameterEWsi_Pinion, rp.ParameterEWsi_Pinion, (double)gabForTableValues.BacklashPinion.ParameterEWsi, StandardUnits.Length.Micrometer);
            Set(ParameterEWmsi_Pinion, rp.ParameterEWmsi_Pinion, (double)gabForTableValues.BacklashPinion.ParameterEWmsi, StandardUnits.Length.Micrometer);
            Set(ParameterTWm_Pinion, rp.ParameterTWm_Pinion, (double)gabForTableValues.BacklashPinion.ParameterTWm, StandardUnits.Length.Micrometer);
            Set(ParameterTW_Pinion, rp.ParameterTW_Pinion, (double)gabForTableValues.BacklashPinion.ParameterTW, StandardUnits.Length.Micrometer);

            // Ecs and Tc follow the same pattern: the pinion field in rp, the BacklashPinion value
            // cast to double, and micrometres.
            Set(ParameterEcs_Pinion, rp.ParameterEcs_Pinion, (double)gabForTableValues.BacklashPinion.ParameterEcs, StandardUnits.Length.Micrometer);
            Set(ParameterTc_Pinion, rp.ParameterTc_Pinion, (double)gabForTableValues.BacklashPinion.ParameterTc, StandardUnits.Length.Micrometer);

            // The Ealfa pair loads like every other row. Unlike the GOST backlash table, this
            // class does not tie these rows to the edit mode.
            Set(ParameterEalfaDoubledash_s_Pinion, rp.ParameterEalfaDoubledash_s_Pinion, (double)gabForTableValues.BacklashPinion.ParameterEalfaDoubledash_s, StandardUnits.Length.Micrometer);
            Set(ParameterEalfaDoubledash_i_Pinion, rp.ParameterEalfaDoubledash_i_Pinion, (double)gabForTableValues.BacklashPinion.ParameterEalfaDoubledash_i, StandardUnits.Length.Micrometer);

            // The last pair, EMs and TM, completes the twelve Set calls, one for each control
            // created in the constructor.
            Set(ParameterEMs_Pinion, rp.ParameterEMs_Pinion, (double)gabForTableValues.BacklashPinion.ParameterEMs, StandardUnits.Length.Micrometer);
            Set(ParameterTM_Pinion, rp.ParameterTM_Pinion, (double)gabForTableValues.BacklashPinion.ParameterTM, StandardUnits.Length.Micrometer);
        }

        /// <inheritdoc/>
        internal override void UpdateAvailability()
        {
            // Adds no rules of its own, so each pinion row keeps whatever availability the base
            // class gives it.
            base.UpdateAvailability();
        }

        /// <inheritdoc/>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            // Writes into the same RackGost result parameters that LoadFromData read.
            var rp = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;

            // There is one UpdateParameter call for each of the twelve controls, in load order.
            // Each targets the _Pinion field of the same name, so pinion values never land in the
            // rack or general fields.
            UpdateParameter(ParameterEHsi_Pinion, rp.ParameterEHsi_Pinion);
            UpdateParameter(ParameterTH_Pinion, rp.ParameterTH_Pinion);
            UpdateParameter(ParameterEWsi_Pinion, rp.ParameterEWsi_Pinion);
            UpdateParameter(ParameterEWmsi_Pinion, rp.ParameterEWmsi_Pinion);
            UpdateParameter(ParameterTWm_Pinion, rp.ParameterTWm_Pinion);
            UpdateParameter(ParameterTW_Pinion, rp.ParameterTW_Pinion);
            UpdateParameter(ParameterEcs_Pinion, rp.ParameterEcs_Pinion);
            UpdateParameter(ParameterTc_Pinion, rp.ParameterTc_Pinion);
            UpdateParameter(ParameterEalfaDoubledash_s_Pinion, rp.ParameterEalfaDoubledash_s_Pinion);
            UpdateParameter(ParameterEalfaDoubledash_i_Pinion, rp.ParameterEalfaDoubledash_i_Pinion);
            UpdateParameter(ParameterEMs_Pinion, rp.ParameterEMs_Pinion);
            UpdateParameter(ParameterTM_Pinion, rp.ParameterTM_Pinion);
        }
        #endregion
    }
}
