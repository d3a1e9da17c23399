/*
 * Holds the ISO bending stress coefficient inputs of a bevel gear pair. The constructor creates
 * one single control for KFBetaDynamicFactor and pinion and wheel pairs for the other six factors.
 * LoadInput shows each stored input together with its calculated default, and SaveInput writes the
 * controls back to the same input fields. Both methods walk the seven controls in constructor
 * order, so a new factor needs a line in all three places.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	/// <summary>
	/// Bending stress factors common to both flanks; the two columns are pinion and wheel.
	/// </summary>
	internal class IsoBendingCoefficientControls : BaseCoefficientControls
	{
		public NumericInputControl KFBetaDynamicFactor { get; }
		public NumericControlPair SigmaFlim { get; }
		public NumericControlPair BendingHardness { get; }
		public NumericControlPair YSTFactor { get; }
		public NumericControlPair YRRelTFactor { get; }
		public NumericControlPair YXFactor { get; }
		public NumericControlPair YNTFactor { get; }

		public IsoBendingCoefficientControls()
		{
			// KFBetaDynamicFactor is one value for the whole pair, so it gets a single control
			// rather than a pinion and wheel pair.
			KFBetaDynamicFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.KFBetaDynamicFactor);
			SigmaFlim = AddPair(Constants.BevelStrengthStressCoeffsIso.SigmaFlim);
			BendingHardness = AddPair(Constants.BevelStrengthStressCoeffsIso.BendingHardness);
			YSTFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YSTFactor);
			YRRelTFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YRRelTFactor);
			YXFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YXFactor);
			YNTFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YNTFactor);
		}

		/// <summary>
		/// Each control is passed its stored input and the value the ISO calculation gives for the
		/// same factor.
		/// </summary>
		internal void LoadInput(StrengthIsoBendingCoefficients input, BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.BendingStress defaults)
		{
			Set(KFBetaDynamicFactor, input.KFBetaDynamicFactor, defaults.KFBetaDynamicFactor);
			Set(SigmaFlim, input.SigmaFlim, defaults.SigmaFlim);
			Set(BendingHardness, input.BendingHardness, defaults.BendingHardness);
			Set(YSTFactor, input.YSTFactor, defaults.YSTFactor);
			Set(YRRelTFactor, input.YRRelTFactor, defaults.YRRelTFactor);
			Set(YXFactor, input.YXFactor, defaults.YXFactor);
			Set(YNTFactor, input.YNTFactor, defaults.YNTFactor);
		}

		/// <summary>
		/// Every control is written into the matching input field. The calculated defaults play no
		/// part here.
		/// </summary>
		internal void SaveInput(StrengthIsoBendingCoefficients input)
		{
			UpdateParameter(KFBetaDynamicFactor, input.KFBetaDynamicFactor);
			UpdateParameter(SigmaFlim, input.SigmaFlim);
			UpdateParameter(BendingHardness, input.BendingHardness);
			UpdateParameter(YSTFactor, input.YSTFactor);
			UpdateParameter(YRRelTFactor, input.YRRelTFactor);
			UpdateParameter(YXFactor, input.YXFactor);
			UpdateParameter(YNTFactor, input.YNTFactor);
		}
	}
}
