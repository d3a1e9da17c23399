/*
 * Shows four backlash-norm results for the rack itself, EHs, TH, Ess and Ts, as numeric controls.
 * The constructor stores the computed gear data and creates the four controls from
 * AccuracyAnalysisGostRack constants, each with ColumnPosition.BothColumns. LoadFromData fills
 * them from the _Rack fields of the RackGost result parameters and from the BacklashRack part of
 * the computed rack backlash table, in micrometres. SaveToDialogData writes each one back to the
 * field it came from.
 */
namespace TFlex.Gears.Plugin
{
    using System.Linq.Expressions;

    using TFlex.Gears.Plugin;
    using TFlex.Model.Units;

    /// <summary>
    /// Результаты норм бокового зазора для ГОСТ 10242-81. Рейка.
    /// </summary>
    internal class Gost10242PrecisionAnalysisResultsBacklashNormRack : BaseResultsTable
    {
        #region Не открытые поля
        /// <summary>
        /// Kept only for LoadFromData. The chain from ComputedData down to
        /// StandardAccuracyBacklashRack is dereferenced there without checks, so it must be
        /// populated before loading.
        /// </summary>
        private readonly CalculatedGearData _calculatedGearData;

        #endregion

        #region Свойства

        /// <summary>
        /// Параметр EHs.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterEHs_Rack { get; set; }

        /// <summary>
        /// Параметр TH.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterTH_Rack { get; set; }

        /// <summary>
        /// Параметр Ess.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterEss_Rack { get; set; }

        /// <summary>
        /// Параметр Ts.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl ParameterTs_Rack { get; set; }
        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="calculatedGearData">Данные расчетов.</param>
        /// <param name="dialogData">Данные из диалога изменения параметров.</param>
        public Gost10242PrecisionAnalysisResultsBacklashNormRack(CalculatedGearData calculatedGearData, DialogData dialogData)
        {
            _calculatedGearData = calculatedGearData;
            // Header labels are off, as in the other rack tables.
            HeaderLabelsVisible = false;

            // These rows use the constant-only overload with two false flags, an empty string and
            // BothColumns, as the general table does. The pinion table uses the resource-string
            // overload instead.
            ParameterEHs_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.ParameterEHs, false, false, "", ColumnPosition.BothColumns);
            ParameterTH_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.ParameterTH, false, false, "", ColumnPosition.BothColumns);
            ParameterEss_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.ParameterEss, false, false, "", ColumnPosition.BothColumns);
            ParameterTs_Rack = AddSingleParameter(Constants.AccuracyAnalysisGostRack.ParameterTs, false, false, "", ColumnPosition.BothColumns);
        }
        #endregion

        #region Методы

        /// <inheritdoc/>
        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            base.LoadFromData(dialogData, gearData);

            // rp holds the stored rack fields, suffixed _Rack, in the same result parameter set as
            // the pinion and general fields.
            var rp = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
            var gabForTableValues = _calculatedGearData.ComputedData.GostAccuracyControlParameterDeviations.StandardAccuracyBacklashRack;

            // Each BacklashRack value is cast to double and set in micrometres, one for each of
            // the four controls.
            Set(ParameterEHs_Rack, rp.ParameterEHs_Rack, (double)gabForTableValues.BacklashRack.ParameterEHs, StandardUnits.Length.Micrometer);
            Set(ParameterTH_Rack, rp.ParameterTH_Rack, (double)gabForTableValues.BacklashRack.ParameterTH, StandardUnits.Length.Micrometer);
            Set(ParameterEss_Rack, rp.ParameterEss_Rack, (double)gabForTableValues.BacklashRack.ParameterEss, StandardUnits.Length.Micrometer);
            Set(ParameterTs_Rack, rp.ParameterTs_Rack, (double)gabForTableValues.BacklashRack.ParameterTs, StandardUnits.Length.Micrometer);
        }

        /// <inheritdoc/>
        internal override void UpdateAvailability()
        {
            // No extra availability rules; the base class alone decides.
            base.UpdateAvailability();
        }

        /// <inheritdoc/>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            var rp = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;

            // Each control writes back to the field it was loaded from. TH therefore goes to
            // ParameterTH_Rack, and never to the pinion's ParameterTH_Pinion.
            UpdateParameter(ParameterEHs_Rack, rp.ParameterEHs_Rack);
            UpdateParameter(ParameterTH_Rack, rp.ParameterTH_Rack);
            UpdateParameter(ParameterEss_Rack, rp.ParameterEss_Rack);
            UpdateParameter(ParameterTs_Rack, rp.ParameterTs_Rack);
        }
        #endregion
    }
}
