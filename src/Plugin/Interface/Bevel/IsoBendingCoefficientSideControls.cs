/*
 * Binds the bending stress factors of one flank of a bevel gear pair to dialog controls. The
 * constructor creates four single-value controls and four pinion/wheel pair controls. LoadInput
 * fills them from the stored input, with computed values as defaults, and SaveInput copies the
 * control values back into an input object. The flank is fixed at construction and is used only
 * while loading, to pick the root-radius default from the geometry results.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	/// <summary>
	/// Bending stress factors of one flank; the two columns are pinion and wheel. The flank
	/// chooses which fillet radius of the geometry is the computed root radius.
	/// </summary>
	internal class IsoBendingCoefficientSideControls : BaseCoefficientControls
	{
		/// <summary>
		/// Fixed per instance, so each flank needs its own instance; SaveInput does not read it, so
		/// the caller decides which flank's parameters object receives the values.
		/// </summary>
		private readonly BevelSideType _side;

		public NumericInputControl KFAlfaDynamicFactor { get; }
		public NumericInputControl YEpsilonFactor { get; }
		public NumericInputControl YBSFactor { get; }
		public NumericInputControl YLSFactor { get; }
		public NumericControlPair RootRadius { get; }
		public NumericControlPair YFAFactor { get; }
		public NumericControlPair YSaFactor { get; }
		public NumericControlPair YDeltaRelTFactor { get; }

		public IsoBendingCoefficientSideControls(BevelSideType side)
		{
			_side = side;

			// The properties are get-only and assigned here once, so LoadInput and SaveInput
			// always act on these same controls, and both handle them in this order.
			KFAlfaDynamicFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.KFAlfaDynamicFactor);
			YEpsilonFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.YEpsilonFactor);
			YBSFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.YBSFactor);
			YLSFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.YLSFactor);
			RootRadius = AddPair(Constants.BevelStrengthStressCoeffsIso.RootRadius);
			YFAFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YFAFactor);
			YSaFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YSaFactor);
			YDeltaRelTFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YDeltaRelTFactor);
		}

		internal void LoadInput(StrengthIsoBendingSideParameters input,
			BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.BendingStress.BySideParameters defaults,
			BevelStandardGeometricalParameters.ForCalcStrengthIso forStrengthIso)
		{
			Set(KFAlfaDynamicFactor, input.KFAlfaDynamicFactor, defaults.KFAlfaDynamicFactor);
			Set(YEpsilonFactor, input.YEpsilonFactor, defaults.YEpsilonFactor);
			Set(YBSFactor, input.YBSFactor, defaults.YBSFactor);
			Set(YLSFactor, input.YLSFactor, defaults.YLSFactor);
			// The computed root radius of each member is its fillet radius on this flank.
			var rootRadius = new BevelDoublePair
			{
				Pinion = forStrengthIso.FilletRadiusCoefficientPinion.GetValue(_side),
				Wheel = forStrengthIso.FilletRadiusCoefficientWheel.GetValue(_side)
			};
			// Only this default is built from the geometry results; every other default comes from
			// the bending-stress outputs in defaults.
			Set(RootRadius, input.RootRadius, rootRadius);
			Set(YFAFactor, input.YFAFactor, defaults.YFAFactor);
			Set(YSaFactor, input.YSaFactor, defaults.YSaFactor);
			Set(YDeltaRelTFactor, input.YDeltaRelTFactor, defaults.YDeltaRelTFactor);
		}

		internal void SaveInput(StrengthIsoBendingSideParameters input)
		{
			UpdateParameter(KFAlfaDynamicFactor, input.KFAlfaDynamicFactor);
			UpdateParameter(YEpsilonFactor, input.YEpsilonFactor);
			UpdateParameter(YBSFactor, input.YBSFactor);
			UpdateParameter(YLSFactor, input.YLSFactor);
			UpdateParameter(RootRadius, input.RootRadius);
			UpdateParameter(YFAFactor, input.YFAFactor);
			UpdateParameter(YSaFactor, input.YSaFactor);
			UpdateParameter(YDeltaRelTFactor, input.YDeltaRelTFactor);
		}
	}
}
