/*
 * Lays out the GOST contact-strength tab. It holds coefficient inputs for KH and its factors, KA
 * and the Z coefficients, plus a stress section with SigmaHlim, SigmaHPmax and SHmin. The
 * constructor creates the controls. LoadFromData fills them from the Gost ContactCoefficients and
 * ContactStresses of DialogData with matching GostOperationalAnalysisData defaults, and
 * SaveToDialogData writes them back to the same objects. Coefficients bound to separate pinion and
 * gear parameters use NumericControlPair controls; the rest are single inputs.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Contact counterpart of the bending tab; its KA is the one stored in ContactCoefficients,
	/// which the bending tab also loads into its own KA control.
	/// </summary>
	class GostOperationalCoefficientControls : BaseGearPairCoefficientControls<GostOperationalAnalysisData>
	{
		public NumericInputControl CoefficientKHControl { get; private set; }

		public NumericInputControl CoefficientKAControl { get; private set; }

		public NumericInputControl CoefficientKHupsilonControl { get; private set; }

		public NumericInputControl CoefficientKHbetaControl { get; private set; }

		public NumericInputControl CoefficientKHalphaControl { get; private set; }

		public NumericInputControl CoefficientZEControl { get; private set; }

		public NumericInputControl CoefficientZHControl{ get; private set; }

		public NumericInputControl CoefficientZepsilonControl { get; private set; }
		
		public NumericInputControl CoefficientZbetaControl { get; private set; }

		/// <summary>
		/// The save and load methods bind this pair to two parameters, CoefficientZNPinion and
		/// CoefficientZNGear, so the pinion and gear values are stored apart.
		/// </summary>
		public NumericControlPair CoefficientZNPair { get; private set; }

		public NumericControlPair CoefficientZLPair { get; private set; }

		/// <summary>
		/// ZR is a single input, unlike the per-wheel pairs around it, so only one ZR parameter is
		/// read and written.
		/// </summary>
		public NumericInputControl CoefficientZRControl { get; private set; }

		public NumericControlPair CoefficientZupsilonPair { get; private set; }

		public NumericControlPair CoefficientZomegaPair { get; private set; }

		public NumericControlPair CoefficientZXPair { get; private set; }

		public NumericControlPair SigmaHlimPair { get; private set; }

		public NumericControlPair SigmaHPmaxPair { get; private set; }

		public NumericControlPair SHminPair { get; private set; }

		/// <summary>
		/// The calls run in a different order from the property declarations: ZH is added after ZE,
		/// Zepsilon and Zbeta, and ZR sits between the ZL and Zupsilon pairs.
		/// </summary>
		public GostOperationalCoefficientControls()
		{
			CoefficientKHControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKH, true, false);
			// Like KHupsilon, KHbeta and KHalpha below, KH is shown but cannot be edited, while KA
			// and the Z inputs stay editable.
			CoefficientKHControl.IsEnabled = false;//Для селектора форм

			CoefficientKAControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKA, false, false);

			CoefficientKHupsilonControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKHupsilon, true, false);
			CoefficientKHupsilonControl.IsEnabled = false;

			CoefficientKHbetaControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKHbeta, true, false);
			CoefficientKHbetaControl.IsEnabled = false;

			CoefficientKHalphaControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientKHalpha, true, false);
			CoefficientKHalphaControl.IsEnabled = false;

			CoefficientZEControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientZE, false, false);

			CoefficientZepsilonControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientZepsilon, false, false);

			CoefficientZbetaControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientZbeta, false, false);

			CoefficientZHControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientZH, false, false);

			CoefficientZNPair = AddPair(Constants.StrengthAnalysis.CoefficientZNPair);

			CoefficientZLPair = AddPair(Constants.StrengthAnalysis.CoefficientZLPair);
			
			CoefficientZRControl = AddSingleParameter(Constants.StrengthAnalysis.CoefficientZR, false, false);

			CoefficientZupsilonPair = AddPair(Constants.StrengthAnalysis.CoefficientZupsilonPair);

			CoefficientZomegaPair = AddPair(Constants.StrengthAnalysis.CoefficientZomegaPair);

			CoefficientZXPair = AddPair(Constants.StrengthAnalysis.CoefficientZXPair);

			AddSeparator();

			AddHeader(Properties.Resources.IDS_StressParameters);

			// Unlike the bending tab's stress pairs, these take a single constant each and no
			// explicit unit argument.
			SigmaHlimPair = AddPair(Constants.StrengthAnalysis.SigmaHlim);

			SigmaHPmaxPair = AddPair(Constants.StrengthAnalysis.SigmaHPmax);

			SHminPair = AddPair(Constants.StrengthAnalysis.SHmin);
		}

		/// <summary>
		/// Writes each coefficient control into the Gost ContactCoefficients and the three stress
		/// pairs into ContactStresses; disabled controls such as KH are written too.
		/// </summary>
		internal override void SaveToDialogData(DialogData dialogData)
		{
			var gost = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

			var contactCoeffs = gost.ContactCoefficients;

			UpdateParameter(CoefficientKHControl, contactCoeffs.CoefficientKH);

			UpdateParameter(CoefficientKAControl, contactCoeffs.CoefficientKA);

			UpdateParameter(CoefficientKHupsilonControl, contactCoeffs.CoefficientKHupsilon);

			UpdateParameter(CoefficientKHbetaControl, contactCoeffs.CoefficientKHbeta);

			// The stored parameter is spelled CoefficientKHalfa, both here and in LoadFromData.
			UpdateParameter(CoefficientKHalphaControl, contactCoeffs.CoefficientKHalfa);

			UpdateParameter(CoefficientZEControl, contactCoeffs.CoefficientZE);
			UpdateParameter(CoefficientZHControl, contactCoeffs.CoefficientZH);
			UpdateParameter(CoefficientZepsilonControl, contactCoeffs.CoefficientZepsilon);
			UpdateParameter(CoefficientZbetaControl, contactCoeffs.CoefficientZbeta);

			// Each pair is saved to two parameters, the pinion one first and then the gear one;
			// swapping the arguments would swap the stored wheel values.
			UpdateParameter(CoefficientZNPair, contactCoeffs.CoefficientZNPinion, contactCoeffs.CoefficientZNGear);
			UpdateParameter(CoefficientZLPair, contactCoeffs.CoefficientZLPinion, contactCoeffs.CoefficientZLGear);

			UpdateParameter(CoefficientZRControl, contactCoeffs.CoefficientZR);

			UpdateParameter(CoefficientZupsilonPair, contactCoeffs.CoefficientZupsilonPinion, contactCoeffs.CoefficientZupsilonGear);
			UpdateParameter(CoefficientZomegaPair, contactCoeffs.CoefficientZomegaPinion, contactCoeffs.CoefficientZomegaGear);
			UpdateParameter(CoefficientZXPair, contactCoeffs.CoefficientZXPinion, contactCoeffs.CoefficientZXGear);

			var contactStresses = gost.ContactStresses;

			UpdateParameter(SigmaHlimPair, contactStresses.SigmaHlimUnitPair);

			UpdateParameter(SigmaHPmaxPair, contactStresses.SigmaHPmaxUnitPair);

			// The stored parameter for SHmin is the SHminPair member itself, passed as one
			// argument like the two UnitPair stresses.
			UpdateParameter(SHminPair, contactStresses.SHminPair);
		}

		/// <summary>
		/// Reaches the Gost block twice by the same path, once for ContactCoefficients and once for
		/// ContactStresses, and sets each control from its stored parameter and its default.
		/// </summary>
		internal override void LoadFromData(DialogData dialogData, GostOperationalAnalysisData defaults)
		{
			#region Contact and Bending common

			var contactCoefficients = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost.ContactCoefficients;

			#region Contact

			Set(CoefficientKHControl, contactCoefficients.CoefficientKH, defaults.CoefficientKH);
			Set(CoefficientKAControl, contactCoefficients.CoefficientKA, defaults.CoefficientKA);
			Set(CoefficientKHupsilonControl, contactCoefficients.CoefficientKHupsilon, defaults.CoefficientKHupsilon);
			Set(CoefficientKHbetaControl, contactCoefficients.CoefficientKHbeta, defaults.CoefficientKHbeta);
			Set(CoefficientKHalphaControl, contactCoefficients.CoefficientKHalfa, defaults.CoefficientKHalfa);
			
			Set(CoefficientZEControl, contactCoefficients.CoefficientZE, defaults.CoefficientZE);
			Set(CoefficientZHControl, contactCoefficients.CoefficientZH, defaults.CoefficientZH);
			Set(CoefficientZepsilonControl, contactCoefficients.CoefficientZepsilon, defaults.CoefficientZepsilon);
			Set(CoefficientZbetaControl, contactCoefficients.CoefficientZbeta, defaults.CoefficientZbeta);

			// Both wheel parameters share one default, defaults.CoefficientZN; the same holds for
			// ZL, Zupsilon, Zomega and ZX.
			Set(CoefficientZNPair, contactCoefficients.CoefficientZNPinion, contactCoefficients.CoefficientZNGear, defaults.CoefficientZN);
			Set(CoefficientZLPair, contactCoefficients.CoefficientZLPinion, contactCoefficients.CoefficientZLGear, defaults.CoefficientZL);

			Set(CoefficientZRControl, contactCoefficients.CoefficientZR, defaults.CoefficientZR);

			Set(CoefficientZupsilonPair, contactCoefficients.CoefficientZupsilonPinion, contactCoefficients.CoefficientZupsilonGear, defaults.CoefficientZupsilon);
			Set(CoefficientZomegaPair, contactCoefficients.CoefficientZomegaPinion, contactCoefficients.CoefficientZomegaGear, defaults.CoefficientZomega);
			Set(CoefficientZXPair, contactCoefficients.CoefficientZXPinion, contactCoefficients.CoefficientZXGear, defaults.CoefficientZX);

			#endregion

			var gost = dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

			// The stress defaults come from the nested ContactStressParameter of the defaults
			// object.
			var defContactStressParameter = defaults.ContactStressParameter;
			var contactStresses = gost.ContactStresses;

			Set(SigmaHlimPair, contactStresses.SigmaHlimUnitPair, defContactStressParameter.SigmaHlim);

			Set(SigmaHPmaxPair, contactStresses.SigmaHPmaxUnitPair, defContactStressParameter.SigmaHPmax);

			Set(SHminPair, contactStresses.SHminPair, defContactStressParameter.SHmin);

			#endregion
		}
	}
}
