/*
 * Builds the DIN 3965 results grid, listing accuracy indicators and backlash norm values for the
 * gear pair. The constructor adds the rows in display order. LoadInput fills each row from the
 * stored Din3965Results input and the computed AccuracyAnalysisDin results. SaveInput writes the
 * same sixteen rows back into Din3965Results, so each row must appear in all three places.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
    // Результаты - Din3965
    internal class StandardAccuracyDin3965ResultControls : BaseCoefficientControls
    {
        /// <summary>
        /// Names that differ only in case (Param_fp and ParamFp, Param_fiDash and ParamFiDash) are
        /// separate rows bound to separate input and computed members.
        /// </summary>
        public NumericControlPair Param_fp { get; }
        public NumericControlPair Param_fu { get; }
        public NumericControlPair ParamFp { get; }
        public NumericControlPair ParamFr { get; }
        public NumericControlPair ParamFiDash { get; }
        public NumericInputControl ParamFiDashGearing { get; }
        public NumericControlPair Param_fiDash { get; }
        public NumericInputControl Param_fiDashGearing { get; }
        public NumericControlPair Param_flDash { get; }
        public NumericControlPair Param_fkDash { get; }
        public NumericControlPair Param_fa { get; }
        public NumericInputControl Param_fsumm { get; }

        public NumericControlPair ParamFrd { get; }
        public NumericControlPair ParamFrs { get; }
        public NumericControlPair ParamDeltaAMax { get; }
        public NumericControlPair ParamDeltaAMin { get; }

        /// <summary>
        /// Rows appear in the order they are added here. The comments mark the pitch/mesh group,
        /// the accuracy limits and the backlash limits.
        /// </summary>
        internal StandardAccuracyDin3965ResultControls()
        {
            //Схема зацепления
            Param_fp = AddPair(Constants.BevelAccuracyDin3965Results._fp);
            Param_fu = AddPair(Constants.BevelAccuracyDin3965Results._fu);

            //Расчетные максимальные и минимальные значения показателей норм точности 
            ParamFp = AddPair(Constants.BevelAccuracyDin3965Results.Fp);
            ParamFr = AddPair(Constants.BevelAccuracyDin3965Results.Fr);

            ParamFiDash = AddPair(Constants.BevelAccuracyDin3965Results.FiDash);

            // The gearing values are single controls spanning both columns, placed between the
            // per-gear rows they follow.
            ParamFiDashGearing = AddSingleParameter(Constants.BevelAccuracyDin3965Results.FiDashGearing, false, true, "", ColumnPosition.BothColumns);

            Param_fiDash = AddPair(Constants.BevelAccuracyDin3965Results._fiDash);

            Param_fiDashGearing = AddSingleParameter(Constants.BevelAccuracyDin3965Results._fiDashGearing, false, true, "", ColumnPosition.BothColumns);

            Param_flDash = AddPair(Constants.BevelAccuracyDin3965Results._flDash);
            Param_fkDash = AddPair(Constants.BevelAccuracyDin3965Results._fkDash);

            // Only _fa and _fsumm are wrapped by AddPlusMinus. _fa is a pair and _fsumm is a
            // single value, and the returned control is what gets stored.
            Param_fa = AddPlusMinus(AddPair(Constants.BevelAccuracyDin3965Results._fa));

            Param_fsumm = AddPlusMinus(AddSingleParameter(Constants.BevelAccuracyDin3965Results._fsumm, false, true, "", ColumnPosition.BothColumns));
            
            //Расчетные максимальные и минимальные значения показателей норм бокового зазора
            ParamFrd = AddPair(Constants.BevelAccuracyDin3965Results.Frd);
            ParamFrs = AddPair(Constants.BevelAccuracyDin3965Results.Frs);
            
            ParamDeltaAMax = AddPair(Constants.BevelAccuracyDin3965Results.DeltaAMax);
            ParamDeltaAMin = AddPair(Constants.BevelAccuracyDin3965Results.DeltaAMin);
        }

        /// <summary>
        /// Each row pairs an input member with a computed member. The computed names follow a
        /// different pattern (ParamFp ↔ Param_Fp, ParamDeltaAMax ↔ Param_Delta_a_max), so mapping
        /// by name alone is unreliable.
        /// </summary>
        public void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
        {
            var inputValues = bevelGear.Parameters.AccuracyInput.AccuracyDinInput.Din3965Results;
            // AccuracyAnalysisDin is the same computed object that the DIN 3967 controls read
            // from.
            var calculationValues = computedBevelData.AccuracyAnalysisDin;

            Set(Param_fp, inputValues.Param_fp, calculationValues.Param_fp);
            Set(Param_fu, inputValues.Param_fu, calculationValues.Param_fu);
            Set(ParamFp, inputValues.ParamFp, calculationValues.Param_Fp);
            Set(ParamFr, inputValues.ParamFr, calculationValues.Param_Fr);
            Set(ParamFiDash, inputValues.ParamFiDash, calculationValues.Param_FiDash);
            Set(ParamFiDashGearing, inputValues.ParamFiDashGearing, calculationValues.Param_FiDashGearing);
            Set(Param_fiDash, inputValues.Param_fiDash, calculationValues.Param_fiDash);
            Set(Param_fiDashGearing, inputValues.Param_fiDashGearing, calculationValues.Param_fiDashGearing);
            Set(Param_flDash, inputValues.Param_flDash, calculationValues.Param_flDash);
            Set(Param_fkDash, inputValues.Param_fkDash, calculationValues.Param_fkDash);
            Set(Param_fa, inputValues.Param_fa, calculationValues.Param_fa);
            Set(Param_fsumm, inputValues.Param_fsumm, calculationValues.Param_fsumm);
            Set(ParamFrd, inputValues.ParamFrd, calculationValues.Param_Frd);
            Set(ParamFrs, inputValues.ParamFrs, calculationValues.Param_Frs);
            // Only the two DeltaA rows pass a unit, StandardUnits.Angle.Degree. The other rows use
            // whatever default Set applies.
            Set(ParamDeltaAMax, inputValues.ParamDeltaAMax, calculationValues.Param_Delta_a_max, StandardUnits.Angle.Degree);
            Set(ParamDeltaAMin, inputValues.ParamDeltaAMin, calculationValues.Param_Delta_a_min, StandardUnits.Angle.Degree);
        }

        /// <summary>
        /// This writes the same sixteen rows that LoadInput fills, in the same order. Computed
        /// values are not written back; only the control contents go into Din3965Results.
        /// </summary>
        public void SaveInput(BevelGearPair bevelGear)
        {
            var inputValues = bevelGear.Parameters.AccuracyInput.AccuracyDinInput.Din3965Results;

            UpdateParameter(Param_fp, inputValues.Param_fp);
            UpdateParameter(Param_fu, inputValues.Param_fu);
            UpdateParameter(ParamFp, inputValues.ParamFp);
            UpdateParameter(ParamFr, inputValues.ParamFr);
            UpdateParameter(ParamFiDash, inputValues.ParamFiDash);
            UpdateParameter(ParamFiDashGearing, inputValues.ParamFiDashGearing);
            UpdateParameter(Param_fiDash, inputValues.Param_fiDash);
            UpdateParameter(Param_fiDashGearing, inputValues.Param_fiDashGearing);
            UpdateParameter(Param_flDash, inputValues.Param_flDash);
            UpdateParameter(Param_fkDash, inputValues.Param_fkDash);
            UpdateParameter(Param_fa, inputValues.Param_fa);
            UpdateParameter(Param_fsumm, inputValues.Param_fsumm);
            UpdateParameter(ParamFrd, inputValues.ParamFrd);
            UpdateParameter(ParamFrs, inputValues.ParamFrs);
            UpdateParameter(ParamDeltaAMax, inputValues.ParamDeltaAMax);
            UpdateParameter(ParamDeltaAMin, inputValues.ParamDeltaAMin);
        }
    }
}
