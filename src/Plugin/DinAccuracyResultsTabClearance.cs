/*
 * Shows DIN 3967 clearance results as rows that have no stored dialog parameter. Most rows are
 * single controls created through AddSingleReadonlyParameter, and DeltaJF is a pinion/gear pair.
 * LoadFromData fills every row from the DIN 3967 results only. SaveToDialogData is inherited from
 * the base table, where it does nothing, so no value from this tab is written back.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Таблица с результатами анализа точности (ДИН) - зубчатые зацепления с нулевыми боковыми зазорами.
    /// </summary>
    internal class DinAccuracyResultsTabClearance : BaseResultsTable
    {
        #region Поля редактирования.

        public NumericInputControl DeltaJUpsilon { get; private set; }
        public NumericInputControl DeltaJae { get; private set; }
        public NumericInputControl DeltaJai { get; private set; }
        public NumericInputControl DeltaJSummBeta { get; private set; }
        public NumericControlPair DeltaJF { get; private set; }
        public NumericInputControl DeltaJQ { get; private set; }
        public NumericInputControl JtMax { get; private set; }
        public NumericInputControl JtMin { get; private set; }
        public NumericInputControl JbnMax { get; private set; }
        public NumericInputControl JbnMin { get; private set; }

        #endregion

        public DinAccuracyResultsTabClearance()
        {
            DeltaJUpsilon = AddSingleReadonlyParameter(Constants.DinAccuracyClearance.DeltaJUpsilon);
            DeltaJae = AddSingleReadonlyParameter(Constants.DinAccuracyClearance.DeltaJae);
            DeltaJai = AddSingleReadonlyParameter(Constants.DinAccuracyClearance.DeltaJai);
            DeltaJSummBeta = AddSingleReadonlyParameter(Constants.DinAccuracyClearance.DeltaJSummBeta);
            // DeltaJF is created directly as a pair with the first flag set, so unlike the single
            // rows it does not go through AddPositiveRange.
            DeltaJF = AddPair(Constants.DinAccuracyClearance.DeltaJF, true, false);
            DeltaJQ = AddSingleReadonlyParameter(Constants.DinAccuracyClearance.DeltaJQ);
            JtMax = AddSingleReadonlyParameter(Constants.DinAccuracyClearance.JtMax);
            JtMin = AddSingleReadonlyParameter(Constants.DinAccuracyClearance.JtMin);
            JbnMax = AddSingleReadonlyParameter(Constants.DinAccuracyClearance.JbnMax);
            JbnMin = AddSingleReadonlyParameter(Constants.DinAccuracyClearance.JbnMin);
        }

        /// <summary>
        /// Creates a single row with the first flag set and the second cleared, then returns
        /// whatever control AddPositiveRange gives back for it.
        /// </summary>
        private NumericInputControl AddSingleReadonlyParameter(Constants.ParameterNameInfo info)
        {
            var control = AddSingleParameter(info, true, false, "");
            return AddPositiveRange(control);
        }

        internal override void LoadFromData(DialogData dialogData, GearData gearData)
        {
            // The base call caches the mode, build type and rack flag that the inherited
            // UpdateAvailability uses.
            base.LoadFromData(dialogData, gearData);

            var result3967 = gearData.AccuracyAnalysisResults.Din.Din3967Data;
            // The delta rows are set directly on the control with true as the second argument,
            // except DeltaJQ, which gets false. The four backlash limits go through the table's
            // Set helper instead.
            DeltaJUpsilon.Set(result3967.DeltaJUpsilon, true);
            DeltaJae.Set(result3967.DeltaJae, true);
            DeltaJai.Set(result3967.DeltaJai, true);
            DeltaJSummBeta.Set(result3967.DeltaJSummBeta, true);
            DeltaJF.Pinion.Set(result3967.DeltaJF.Pinion, true);
            DeltaJF.Gear.Set(result3967.DeltaJF.Gear, true);
            DeltaJQ.Set(result3967.DeltaJQ, false);
            Set(JtMax, result3967.JtMax);
            Set(JtMin, result3967.JtMin);
            Set(JbnMax, result3967.JbnMax);
            Set(JbnMin, result3967.JbnMin);
        }
    }
}
