/*
 * Binds the contact stress values that are common to both flanks of a bevel pair to dialog
 * controls. The constructor creates three single-value controls and seven pinion/wheel pairs.
 * LoadInput gives each control its stored input value together with the matching computed value
 * from the contact-stress outputs, and SaveInput copies the control values back into the input
 * object.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	/// <summary>
	/// Contact stress factors common to both flanks; the two columns are pinion and wheel. Each
	/// field shows the computed factor until the user unlocks it and enters an own value.
	/// </summary>
	internal class IsoContactCoefficientControls : BaseCoefficientControls
	{
		/// <summary>
		/// Besides the Z and K factors, SigmaHlim and ContactHardness go through the same pair
		/// controls and take their defaults from the same output object.
		/// </summary>
		public NumericInputControl KHBetaDynamicFactor { get; }
		public NumericControlPair SigmaHlim { get; }
		public NumericControlPair ContactHardness { get; }
		public NumericInputControl ZKFactor { get; }
		public NumericControlPair ZXFactor { get; }
		public NumericInputControl ZEFactor { get; }
		public NumericControlPair ZLFactor { get; }
		public NumericControlPair ZVFactor { get; }
		public NumericControlPair ZWFactor { get; }
		public NumericControlPair ZNTFactor { get; }

		public IsoContactCoefficientControls()
		{
			KHBetaDynamicFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.KHBetaDynamicFactor);
			SigmaHlim = AddPair(Constants.BevelStrengthContactCoeffsIso.SigmaHlim);
			ContactHardness = AddPair(Constants.BevelStrengthContactCoeffsIso.ContactHardness);
			ZKFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZKFactor);
			ZXFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZXFactor);
			ZEFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZEFactor);
			ZLFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZLFactor);
			ZVFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZVFactor);
			ZWFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZWFactor);
			ZNTFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZNTFactor);
		}

		internal void LoadInput(StrengthIsoContactCoefficients input, BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.ContactStress defaults)
		{
			// All ten defaults come from the contact-stress outputs; unlike the bending flank
			// controls, no geometry results are needed here.
			Set(KHBetaDynamicFactor, input.KHBetaDynamicFactor, defaults.KHBetaDynamicFactor);
			Set(SigmaHlim, input.SigmaHlim, defaults.SigmaHlim);
			Set(ContactHardness, input.ContactHardness, defaults.ContactHardness);
			Set(ZKFactor, input.ZKFactor, defaults.ZKFactor);
			Set(ZXFactor, input.ZXFactor, defaults.ZXFactor);
			Set(ZEFactor, input.ZEFactor, defaults.ZEFactor);
			Set(ZLFactor, input.ZLFactor, defaults.ZLFactor);
			Set(ZVFactor, input.ZVFactor, defaults.ZVFactor);
			Set(ZWFactor, input.ZWFactor, defaults.ZWFactor);
			Set(ZNTFactor, input.ZNTFactor, defaults.ZNTFactor);
		}

		internal void SaveInput(StrengthIsoContactCoefficients input)
		{
			// Writes back the same ten values that LoadInput read, property for property, so each
			// control's current value returns to the input field it was loaded from.
			UpdateParameter(KHBetaDynamicFactor, input.KHBetaDynamicFactor);
			UpdateParameter(SigmaHlim, input.SigmaHlim);
			UpdateParameter(ContactHardness, input.ContactHardness);
			UpdateParameter(ZKFactor, input.ZKFactor);
			UpdateParameter(ZXFactor, input.ZXFactor);
			UpdateParameter(ZEFactor, input.ZEFactor);
			UpdateParameter(ZLFactor, input.ZLFactor);
			UpdateParameter(ZVFactor, input.ZVFactor);
			UpdateParameter(ZWFactor, input.ZWFactor);
			UpdateParameter(ZNTFactor, input.ZNTFactor);
		}
	}
}
