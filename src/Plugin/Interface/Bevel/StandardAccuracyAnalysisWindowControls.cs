/*
 * Builds the input rows for the kinematic, smoothness and contact GOST accuracy norms and moves
 * values between those rows and a bevel gear pair. Each class adds its rows in its constructor
 * through the base AddPair, AddSingleParameter and AddPlusMinus helpers. LoadInput takes one
 * section of the pair's GOST accuracy input together with the matching section of the computed
 * data, and hands each input to Set along with its computed value. SaveInput walks the same
 * controls and writes them back through UpdateParameter. The controls exist as soon as the
 * constructor returns, so either method may be called after that, and LoadInput may be called
 * again to refresh the rows.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	/// <summary>
	/// CПКн кинематической точности
	/// </summary>
	internal class AccuracyKinematicNormControls : BaseCoefficientControls
	{
		/// <summary>
		/// Properties typed NumericInputControl are single rows added across both columns, while
		/// NumericControlPair properties carry separate Gear and Pinion controls.
		/// </summary>
		public NumericInputControl FDashi0Param { get; }

		public NumericControlPair FDashiParam { get; }

		public NumericControlPair FrParam { get; }

		public NumericControlPair FcParam { get; }

		public NumericInputControl FDoubleDashiSumm0Param { get; }

		public NumericInputControl FupsilonjParam { get; }

		public NumericControlPair KParameter { get; }

		public NumericControlPair FpkParam { get; }

		public NumericControlPair FpParam { get; }

		/// <summary>
		/// Every norm is added with its first flag false, and all but k with its second flag true;
		/// what the flags mean is set by BaseCoefficientControls.
		/// </summary>
		public AccuracyKinematicNormControls()
		{
			FDashi0Param = AddSingleParameter(Constants.BevelAccuracyParametersGost.FDashi0Param, false, true, "", ColumnPosition.BothColumns);
			FDashiParam = AddPair(Constants.BevelAccuracyParametersGost.FDashiParam, false, true);
			FrParam = AddPair(Constants.BevelAccuracyParametersGost.FrParam, false, true);
			FcParam = AddPair(Constants.BevelAccuracyParametersGost.FcParam, false, true);
			FDoubleDashiSumm0Param = AddSingleParameter(Constants.BevelAccuracyParametersGost.FDoubleDashiSumm0Param, false, true, "", ColumnPosition.BothColumns);
			FupsilonjParam = AddSingleParameter(Constants.BevelAccuracyParametersGost.FupsilonjParam, false, true, "", ColumnPosition.BothColumns);
			// Unlike the other norms here, k is added with its last flag false.
			KParameter = AddPair(Constants.BevelAccuracyParametersGost.kParameter, false, false);
			// k counts pitches, so it must be a whole number of at least one on both gear and
			// pinion.
			SetKParameterRange(KParameter.Gear);
			SetKParameterRange(KParameter.Pinion);
			FpkParam = AddPair(Constants.BevelAccuracyParametersGost.FpkParam, false, true);
			FpParam = AddPair(Constants.BevelAccuracyParametersGost.FpParam, false, true);
		}

		/// <summary>
		/// Both sides of the k pair go through this one method, so the gear and the pinion always
		/// get the same integer rule.
		/// </summary>
		private static void SetKParameterRange(NumericInputControl control)
		{
			// Together with the range below, this limits k to the values 1, 2, 3 and upward.
			control.IsIntegral = true;
			// Only the lower bound is raised to 1; the upper bound stays that of any real value.
			control.Range = new Range(1, Range.AnyRealValue.Max);
		}

		/// <summary>
		/// Загрузить входные данные
		/// </summary>
		internal void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
		{
			// Both paths are read once here; a null anywhere along either one throws before any
			// control is set.
			var input = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.KinematicNorms;
			var cache = computedBevelData.AccuracyAnalysisGost.Kinematics;

			// Single controls and pairs both go through Set, and the overload is chosen by the
			// control's type; the input and cache member names match one for one.
			Set(FDashi0Param, input.FDashi0Param, cache.FDashi0Param);

			Set(FDashiParam, input.FDashiParam, cache.FDashiParam);

			Set(FrParam, input.FrParam, cache.FrParam);

			Set(FcParam, input.FcParam, cache.FcParam);

			Set(FDoubleDashiSumm0Param, input.FDoubleDashiSumm0Param, cache.FDoubleDashiSumm0Param);

			Set(FupsilonjParam, input.FupsilonjParam, cache.FupsilonjParam);

			// The cache keeps k separately for pinion and wheel, so both are passed in for the
			// pair.
			Set(KParameter, input.KParameter, cache.kParameterPinion, cache.kParameterWheel);

			Set(FpkParam, input.FpkParam, cache.FpkParam);

			Set(FpParam, input.FpParam, cache.FpParam);
		}

		/// <summary>
		/// Сохранить входные данные
		/// </summary>
		internal void SaveInput(BevelGearPair bevelGear)
		{
			// SaveInput touches the same nine controls as LoadInput, so a row added to one method
			// also needs adding to the other.
			var input = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.KinematicNorms;

			UpdateParameter(FDashi0Param, input.FDashi0Param);

			UpdateParameter(FDashiParam, input.FDashiParam);

			UpdateParameter(FrParam, input.FrParam);

			UpdateParameter(FcParam, input.FcParam);

			UpdateParameter(FDoubleDashiSumm0Param, input.FDoubleDashiSumm0Param);

			UpdateParameter(FupsilonjParam, input.FupsilonjParam);

			// k is written back as one pair parameter, even though LoadInput filled it from two
			// separate cache values.
			UpdateParameter(KParameter, input.KParameter);

			UpdateParameter(FpkParam, input.FpkParam);

			UpdateParameter(FpParam, input.FpParam);
		}
	}

	/// <summary>
	/// СПКн плавности
	/// </summary>
	internal class AccuracySmoothnessNormControls : BaseCoefficientControls
	{
		/// <summary>
		/// Unlike the kinematic group, these properties have public setters, but only the
		/// constructor assigns them in the code shown.
		/// </summary>
		public NumericControlPair FptParam { get; set; }

		public NumericInputControl FDoubleDashiSumm0Param { get; set; }

		public NumericControlPair FcParam { get; set; }

		public NumericControlPair FAMParam { get; set; }

		public NumericControlPair Fzz0Param { get; set; }

		public NumericControlPair FzkParam { get; set; }

		public NumericInputControl Fzk0Param { get; set; }

		public AccuracySmoothnessNormControls()
		{
			// This pair is wrapped in AddPlusMinus, unlike the other smoothness norms.
			FptParam = AddPlusMinus(AddPair(Constants.BevelAccuracyParametersGost.fptParam, false, true));
			FDoubleDashiSumm0Param = AddSingleParameter(Constants.BevelAccuracyParametersGost.fDoubleDashiSumm0Param, false, true, "", ColumnPosition.BothColumns);
			FcParam = AddPair(Constants.BevelAccuracyParametersGost.fcParam, false, true);
			FAMParam = AddPair(Constants.BevelAccuracyParametersGost.fAMParam, false, true);
			Fzz0Param = AddPair(Constants.BevelAccuracyParametersGost.fzz0Param, false, true);
			FzkParam = AddPair(Constants.BevelAccuracyParametersGost.fzkParam, false, true);
			Fzk0Param = AddSingleParameter(Constants.BevelAccuracyParametersGost.fzk0Param, false, true, "", ColumnPosition.BothColumns);
		}

		/// <summary>
		/// Загрузить входные данные
		/// </summary>
		internal void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
		{
			var input = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.SmoothnessNorms;
			var cache = computedBevelData.AccuracyAnalysisGost.SmoothOperation;

			// Passes each input with its computed value from the smooth-operation section of the
			// cache.
			Set(FptParam, input.FptParam, cache.fptParam);

			// Input members begin with an uppercase F and cache members with a lowercase f; apart
			// from that letter, each input is paired with the cache member of the same name.
			Set(FDoubleDashiSumm0Param, input.FDoubleDashiSumm0Param, cache.fDoubleDashiSumm0Param);

			Set(FcParam, input.FcParam, cache.fcParam);

			Set(FAMParam, input.FAMParam, cache.fAMParam);

			Set(Fzz0Param, input.Fzz0Param, cache.fzz0Param);

			Set(FzkParam, input.FzkParam, cache.fzkParam);

			Set(Fzk0Param, input.Fzk0Param, cache.fzk0Param);
		}

		/// <summary>
		/// Сохранить входные данные
		/// </summary>
		internal void SaveInput(BevelGearPair bevelGear)
		{
			var input = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.SmoothnessNorms;

			// FptParam is saved through the pair that AddPlusMinus returned, so any plus-minus
			// wrapping stays with the control and is not handled here.
			UpdateParameter(FptParam, input.FptParam);

			UpdateParameter(FDoubleDashiSumm0Param, input.FDoubleDashiSumm0Param);

			UpdateParameter(FcParam, input.FcParam);

			UpdateParameter(FAMParam, input.FAMParam);

			UpdateParameter(Fzz0Param, input.Fzz0Param);

			UpdateParameter(FzkParam, input.FzkParam);

			UpdateParameter(Fzk0Param, input.Fzk0Param);
		}
	}

	/// <summary>
	/// СПКн контакта
	/// </summary>
	internal class AccuracyContactNormControls : BaseCoefficientControls
	{
		/// <summary>
		/// Contact norms have no gear and pinion split, so all three are single rows spanning both
		/// columns.
		/// </summary>
		public NumericInputControl FaParam { get; }

		public NumericInputControl MinContactDimensionByToothLength { get; }

		public NumericInputControl MinContactDimensionByToothDepth { get; }

		public AccuracyContactNormControls()
		{
			// The tolerance row passes an empty unit string, unlike the two percentage rows below.
			FaParam = AddSingleParameter(Constants.BevelAccuracyParametersGost.faParam, false, true, "", ColumnPosition.BothColumns);
			// The two contact patch sizes are entered as percentages, with the last flag false
			// unlike the tolerance above.
			MinContactDimensionByToothLength = AddSingleParameter(Constants.BevelAccuracyParametersGost.MinContactDimensionByToothLength, false, false, "%", ColumnPosition.BothColumns);
			MinContactDimensionByToothDepth = AddSingleParameter(Constants.BevelAccuracyParametersGost.MinContactDimensionByToothDepth, false, false, "%", ColumnPosition.BothColumns);
		}

		/// <summary>
		/// Загрузить входные данные
		/// </summary>
		internal void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
		{
			var input = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.ContactNorms;
			var cache = computedBevelData.AccuracyAnalysisGost.Contact;

			// Unlike the other two groups, these member names differ only in the case of their
			// first letter here, faParam in the cache against FaParam in the input.
			Set(FaParam, input.FaParam, cache.faParam);

			Set(MinContactDimensionByToothLength, input.MinContactDimensionByToothLength, cache.MinContactDimensionByToothLength);

			Set(MinContactDimensionByToothDepth, input.MinContactDimensionByToothDepth, cache.MinContactDimensionByToothDepth);
		}

		/// <summary>
		/// Сохранить входные данные
		/// </summary>
		internal void SaveInput(BevelGearPair bevelGear)
		{
			var input = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.ContactNorms;

			// The three contact values go back into ContactNorms as entered, and the percentages
			// are not converted at this point.
			UpdateParameter(FaParam, input.FaParam);

			UpdateParameter(MinContactDimensionByToothLength, input.MinContactDimensionByToothLength);

			UpdateParameter(MinContactDimensionByToothDepth, input.MinContactDimensionByToothDepth);
		}
	}
}
