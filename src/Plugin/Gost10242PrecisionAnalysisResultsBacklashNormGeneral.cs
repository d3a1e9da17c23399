/*
 * Shows two general backlash-norm results for a rack pair, j_nmin and fa, as numeric controls. The
 * constructor keeps the computed gear data and creates both controls. LoadFromData fills each
 * control from its stored field in the RackGost result parameters and from the general part of the
 * computed rack backlash table, in micrometres. SaveToDialogData writes the controls back into the
 * same RackGost fields that LoadFromData read.
 */
namespace TFlex.Gears.Plugin
{
    using System.Linq.Expressions;
    using TFlex.Gears.Plugin;
    using TFlex.Model.Units;

    /// <summary>
    /// Результаты норм бокового зазора для ГОСТ 10242-81 в общем случае.
    /// </summary>
    internal class Gost10242PrecisionAnalysisResultsBacklashNormGeneral : BaseResultsTable
    {
        #region Не открытые поля
        /// <summary>
        /// Set once in the constructor and read only by LoadFromData. That method follows
        /// ComputedData, GostAccuracyControlParameterDeviations and StandardAccuracyBacklashRack
        /// with no null checks, so all of them must already be populated when loading.
        /// </summary>
        private readonly CalculatedGearData _calculatedGearData;

        #endregion

        #region Свойства

        /// <summary>
        /// Параметр Δj.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl Parameter_j_nmin { get; set; }

        /// <summary>
        /// Параметр fа.
        /// </summary>
        public TFlex.Dialogs.NumericInputControl Parameter_fa { get; set; }

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="calculatedGearData">Данные расчетов.</param>
        /// <param name="dialogData">Данные из диалога изменения параметров.</param>
        public Gost10242PrecisionAnalysisResultsBacklashNormGeneral(CalculatedGearData calculatedGearData, DialogData dialogData)
        {
            _calculatedGearData = calculatedGearData;
            // Header labels are switched off for this table. Both rows are then created through
            // the constant-only overload, with two false flags, an empty string and
            // ColumnPosition.BothColumns.
            HeaderLabelsVisible = false;

            Parameter_j_nmin = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Param_j_nmin,
                false, false, "", ColumnPosition.BothColumns);
            Parameter_fa = AddSingleParameter(Constants.AccuracyAnalysisGostRack.Param_fa,
                false, false, "", ColumnPosition.BothColumns);
            // Only fa goes through AddPlusMinus. The call comes after fa's control is created,
            // because it takes that control instance.
            AddPlusMinus(Parameter_fa);
        }
        #endregion

        #region Методы

        /// <inheritdoc/>
        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            // The base load runs first, and this table's own values are set after it.
            base.LoadFromData(dialogData, gearData);

            var rp = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;
            var gabForTableValues = _calculatedGearData.ComputedData.GostAccuracyControlParameterDeviations.StandardAccuracyBacklashRack;

            // Each Set takes the control, the stored field in rp and the computed general-backlash
            // value. Both rows pass micrometres as the unit.
            Set(Parameter_j_nmin, rp.Param_j_nmin, gabForTableValues.BacklashGeneral.Param_j_nmin.Value, StandardUnits.Length.Micrometer);
            Set(Parameter_fa, rp.Param_fa, gabForTableValues.BacklashGeneral.Param_fa.Value, StandardUnits.Length.Micrometer);
        }

        /// <inheritdoc/>
        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();
        }

        /// <inheritdoc/>
        internal override void SaveToDialogData(DialogData dialogData)
        {
            var rp = dialogData.AccuracyAnalysisParameters.RackGost.ResultParameters;

            // Each control writes back to the same rp field it was loaded from, so a load followed
            // by a save goes through one place for each parameter.
            UpdateParameter(Parameter_j_nmin, rp.Param_j_nmin);
            UpdateParameter(Parameter_fa, rp.Param_fa);
        }
        #endregion
    }
}
