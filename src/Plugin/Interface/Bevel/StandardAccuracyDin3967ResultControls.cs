/*
 * Builds the DIN 3967 results grid. Three Asne/Asni/Tsn pairs have their editability set by the
 * stored choice, and the tooth thickness and backlash rows are filled from computed values only.
 * LoadInput locks the one pair left out of the stored choice and then fills all rows. SaveInput
 * writes back just the three selectable pairs; the choice itself is stored by the hosting window.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
    // Результаты - Din3967
    internal class StandardAccuracyDin3967ResultControls : BaseCoefficientControls
    {
        /// <summary>
        /// These are the three quantities named by AccuracyDin3967ChosenParams. Any two of them can
        /// be chosen, and the third is locked.
        /// </summary>
        public NumericControlPair AsnePair { get; }
        public NumericControlPair AsniPair { get; }
        public NumericControlPair TsnPair { get; }

        public NumericControlPair MeanNormalThicknessMax { get; }
        public NumericControlPair MeanNormalThicknessMin { get; }

        public NumericInputControl MeanNormalBacklashMax { get; }
        public NumericInputControl MeanNormalBacklashMin { get; }
        public NumericInputControl OuterNormalBacklashMax { get; }
        public NumericInputControl OuterNormalBacklashMin { get; }

        public StandardAccuracyDin3967ResultControls()
        {
            //Выбор расчетных параметров из компенсирующих точностью изготовления
            AsnePair = AddPair(Constants.BevelAccuracyDin3967Results.Asne);
            AsniPair = AddPair(Constants.BevelAccuracyDin3967Results.Asni);
            TsnPair = AddPair(Constants.BevelAccuracyDin3967Results.Tsn);

            // Рекомендуемые предельные отклонения в пределах обода
            MeanNormalThicknessMax = AddPair(Constants.BevelAccuracyDin3967Results.MeanNormalCircularToothThicknessMax, true, false);
            MeanNormalThicknessMin = AddPair(Constants.BevelAccuracyDin3967Results.MeanNormalCircularToothThicknessMin, true, false);

            // Гарантированный боковой зазор
            MeanNormalBacklashMax = AddSingleParameter(Constants.BevelAccuracyDin3967Results.MeanNormalBacklashMax, true, false, "", ColumnPosition.BothColumns);
            MeanNormalBacklashMin = AddSingleParameter(Constants.BevelAccuracyDin3967Results.MeanNormalBacklashMin, true, false, "", ColumnPosition.BothColumns);

            OuterNormalBacklashMax = AddSingleParameter(Constants.BevelAccuracyDin3967Results.OuterNormalBacklashMax, true, false, "", ColumnPosition.BothColumns);
            OuterNormalBacklashMin = AddSingleParameter(Constants.BevelAccuracyDin3967Results.OuterNormalBacklashMin, true, false, "", ColumnPosition.BothColumns);
        }

        public void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
        {
            var inputValues = bevelGear.Parameters.AccuracyInput.AccuracyDinInput.Din3967Results;
            var calculationValues = computedBevelData.AccuracyAnalysisDin;
            
            // Each pair is locked when the choice is the combination without it. For example,
            // AsniAndTsn locks AsnePair and leaves AsniPair and TsnPair editable. The stored
            // ChosenParams is read here, not the selector.
            AsnePair.SetReadonlyLock(inputValues.ChosenParams == AccuracyDin3967ChosenParams.AsniAndTsn);
            AsniPair.SetReadonlyLock(inputValues.ChosenParams == AccuracyDin3967ChosenParams.AsneAndTsn);
            TsnPair.SetReadonlyLock(inputValues.ChosenParams == AccuracyDin3967ChosenParams.AsneAndAsni);

            Set(AsnePair, inputValues.Asne, calculationValues.Param_Asne);
            Set(AsniPair, inputValues.Asni, calculationValues.Param_Asni);
            Set(TsnPair, inputValues.Tsn, calculationValues.Param_Tsn);

            // The two halves of each thickness pair are set separately. The control's Gear side
            // takes the computed Wheel value.
            Set(MeanNormalThicknessMax.Pinion, calculationValues.MeanNormalCircularToothThicknessMax.Pinion);
            Set(MeanNormalThicknessMax.Gear, calculationValues.MeanNormalCircularToothThicknessMax.Wheel);

            Set(MeanNormalThicknessMin.Pinion, calculationValues.MeanNormalCircularToothThicknessMin.Pinion);
            Set(MeanNormalThicknessMin.Gear, calculationValues.MeanNormalCircularToothThicknessMin.Wheel);

            // The backlash rows are single values, set from the computed result with no stored
            // input counterpart.
            Set(MeanNormalBacklashMax, calculationValues.MeanNormalBacklashMax);
            Set(MeanNormalBacklashMin, calculationValues.MeanNormalBacklashMin);

            Set(OuterNormalBacklashMax, calculationValues.OuterNormalBacklashMax);
            Set(OuterNormalBacklashMin, calculationValues.OuterNormalBacklashMin);
        }

        /// <summary>
        /// Only the three selectable pairs are persisted, and all three are written even when one
        /// is locked.
        /// </summary>
        public void SaveInput(BevelGearPair bevelGear)
        {
            var inputValues = bevelGear.Parameters.AccuracyInput.AccuracyDinInput.Din3967Results;

            UpdateParameter(AsnePair, inputValues.Asne);
            UpdateParameter(AsniPair, inputValues.Asni);
            UpdateParameter(TsnPair, inputValues.Tsn);
        }
    }
}
