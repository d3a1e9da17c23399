/*
 * Binds the per-flank contact stress factors of a bevel pair to dialog controls: four single-value
 * controls and one pinion/wheel pair for ZR, loaded from stored input with computed defaults and
 * saved back by SaveInput. Unlike the bending flank controls, it holds no flank of its own. The
 * caller picks the flank through the input and defaults objects it passes.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	/// <summary>
	/// Contact stress factors of one flank (drive or coast side); the two columns are pinion and
	/// wheel.
	/// </summary>
	internal class IsoContactCoefficientSideControls : BaseCoefficientControls
	{
		public NumericInputControl KHAlfaDynamicFactor { get; }
		public NumericInputControl ZMBFactor { get; }
		public NumericInputControl ZLSFactor { get; }
		public NumericControlPair ZRFactor { get; }
		public NumericInputControl ZHypFactor { get; }

		public IsoContactCoefficientSideControls()
		{
			KHAlfaDynamicFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.KHAlfaDynamicFactor);
			ZMBFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZMBFactor);
			ZLSFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZLSFactor);
			ZRFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZRFactor);
			ZHypFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZHypFactor);
		}

		/// <summary>
		/// The input and the defaults must belong to the same flank, since nothing here checks that
		/// they match.
		/// </summary>
		internal void LoadInput(StrengthIsoContactSideParameters input, BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.ContactStress.BySideParameters defaults)
		{
			Set(KHAlfaDynamicFactor, input.KHAlfaDynamicFactor, defaults.KHAlfaDynamicFactor);
			Set(ZMBFactor, input.ZMBFactor, defaults.ZMBFactor);
			Set(ZLSFactor, input.ZLSFactor, defaults.ZLSFactor);
			Set(ZRFactor, input.ZRFactor, defaults.ZRFactor);
			Set(ZHypFactor, input.ZHypFactor, defaults.ZHypFactor);
		}

		/// <summary>
		/// Writes to whichever flank's object is passed, so pass the one that was loaded to keep
		/// the flanks apart.
		/// </summary>
		internal void SaveInput(StrengthIsoContactSideParameters input)
		{
			UpdateParameter(KHAlfaDynamicFactor, input.KHAlfaDynamicFactor);
			UpdateParameter(ZMBFactor, input.ZMBFactor);
			UpdateParameter(ZLSFactor, input.ZLSFactor);
			UpdateParameter(ZRFactor, input.ZRFactor);
			UpdateParameter(ZHypFactor, input.ZHypFactor);
		}
	}
}
