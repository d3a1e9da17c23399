/*
 * Builds the two-column DIN 3967 grid, with worm and wheel headings. It holds the backlash
 * allowance pairs, the resulting tooth thickness limits, and the backlash limits that span both
 * columns. When the handler reports a saved state, UpdateDataDin3967 pushes the three allowance
 * pairs back into the stored input. Otherwise it locks the pair derived from the other two and
 * fills every control from the stored input and the computed DIN data.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormAccuracyDIN3967Tab : BaseCoefficientControls
	{
		public NumericControlPair AsnePair { get; }
		public NumericControlPair AsniPair { get; }
		public NumericControlPair TsnPair { get; }

		public NumericControlPair NormalToothThicknessMax { get; }
		public NumericControlPair NormalToothThicknessMin { get; }
		public NumericControlPair AxialToothThicknessMax { get; }
		public NumericControlPair AxialToothThicknessMin { get; }

		public NumericInputControl NormalBacklashMax { get; }
		public NumericInputControl NormalBacklashMin { get; }
		public NumericInputControl AxialBacklashMax { get; }
		public NumericInputControl AxialBacklashMin { get; }

		internal WormAccuracyDIN3967Tab()
			: base(Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab_WormTab, Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab_WheelTab)
		{
			// The three allowance pairs are added with the flags false, true, while the thickness
			// outputs use true, false, so the base class sets the two groups up differently.
			AsnePair = AddPair(Constants.WormAccuracyParametersDin.Asne, false, true);
			AsniPair = AddPair(Constants.WormAccuracyParametersDin.Asni, false, true);
			TsnPair = AddPair(Constants.WormAccuracyParametersDin.Tsn, false, true);

			NormalToothThicknessMax = AddPair(Constants.WormAccuracyParametersDin.NormalToothThicknessMax, true, false);
			NormalToothThicknessMin = AddPair(Constants.WormAccuracyParametersDin.NormalToothThicknessMin, true, false);
			AxialToothThicknessMax = AddPair(Constants.WormAccuracyParametersDin.AxialToothThicknessMax, true, false);
			AxialToothThicknessMin = AddPair(Constants.WormAccuracyParametersDin.AxialToothThicknessMin, true, false);

			// Backlash limits are single values placed across both columns rather than a
			// worm/wheel pair.
			NormalBacklashMax = AddSingleParameter(Constants.WormAccuracyParametersDin.NormalBacklashMax, true, false, "", ColumnPosition.BothColumns);
			NormalBacklashMin = AddSingleParameter(Constants.WormAccuracyParametersDin.NormalBacklashMin, true, false, "", ColumnPosition.BothColumns);
			AxialBacklashMax = AddSingleParameter(Constants.WormAccuracyParametersDin.AxialBacklashMax, true, false, "", ColumnPosition.BothColumns);
			AxialBacklashMin = AddSingleParameter(Constants.WormAccuracyParametersDin.AxialBacklashMin, true, false, "", ColumnPosition.BothColumns);
		}

		public void UpdateDataDin3967(WormDialogHandler handler)
		{
			var inputData = handler.Input.AccuracyInput.Din.Din3967Results;
			var isCalculated = handler.IsSaved;
			var computedData = handler.ComputedWormData.AccuracyDin;

			// With no computed DIN data nothing is touched, not even the stored allowances.
			if (computedData == null)
			{
				return;
			}

			//Сразу обновляем данные модели
			if (isCalculated)
			{
				UpdateParameter(AsnePair, inputData.Asne);
				UpdateParameter(AsniPair, inputData.Asni);
				UpdateParameter(TsnPair, inputData.Tsn);

				// Returning here leaves the locks and every displayed value as they were.
				return;
			}

			// Of the three allowances, the one missing from the chosen combination is made
			// read-only: AsniAndTsn locks Asne, AsneAndTsn locks Asni, and AsneAndAsni locks Tsn.
			AsnePair.SetReadonlyLock(inputData.ChosenParams == TFlex.Gears.Worm.Calculation.AccuracyDin3967ChosenParams.AsniAndTsn);
			AsniPair.SetReadonlyLock(inputData.ChosenParams == TFlex.Gears.Worm.Calculation.AccuracyDin3967ChosenParams.AsneAndTsn);
			TsnPair.SetReadonlyLock(inputData.ChosenParams == TFlex.Gears.Worm.Calculation.AccuracyDin3967ChosenParams.AsneAndAsni);

			// The allowance pairs get both the stored input and the computed value, while the
			// thickness and backlash outputs take only computed values.
			Set(AsnePair, inputData.Asne, computedData.BacklashDin3967.Param_Asne);
			Set(AsniPair, inputData.Asni, computedData.BacklashDin3967.Param_Asni);
			Set(TsnPair, inputData.Tsn, computedData.BacklashDin3967.Param_Tsn);
			Set(NormalToothThicknessMax, computedData.ThicknessByTolerance.NormalToothThicknessMax);
			Set(NormalToothThicknessMin, computedData.ThicknessByTolerance.NormalToothThicknessMin);
			Set(AxialToothThicknessMax, computedData.ThicknessByTolerance.AxialToothThicknessMax);
			Set(AxialToothThicknessMin, computedData.ThicknessByTolerance.AxialToothThicknessMin);
			Set(NormalBacklashMax, computedData.ThicknessByTolerance.NormalBacklashMax);
			Set(NormalBacklashMin, computedData.ThicknessByTolerance.NormalBacklashMin);
			Set(AxialBacklashMax, computedData.ThicknessByTolerance.AxialBacklashMax);
			Set(AxialBacklashMin, computedData.ThicknessByTolerance.AxialBacklashMin);
		}
	}
}
