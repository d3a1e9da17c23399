/*
 * A results grid with three contact rows (stress, safety factor and resource), each showing a
 * pinion value and a wheel value. LoadInput takes one side's contact tab of the ISO output, so the
 * same class serves either side.
 */
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	internal class IsoStrengthContactGrid : AnalysisGridControl
	{
		public AnalysisGridRow SigmaH { get; }
		public AnalysisGridRow SHSafetyFactor { get; }
		public AnalysisGridRow Resource { get; }

		public IsoStrengthContactGrid()
		{
			SigmaH = AddRow(Constants.BevelStrengthResultsIso.SigmaH);
			SHSafetyFactor = AddRow(Constants.BevelStrengthResultsIso.SHSafetyFactor);
			Resource = AddRow(Constants.BevelStrengthResultsIso.ContactResource);
		}

		public void LoadInput(BevelStandardOperationalСharacteristicsIso.OutputParameters.StressResult.BySideParameters.ContactStress input)
		{
			// Every Fill takes the pinion field first and the wheel field second.
			SigmaH.Fill(input.SigmaHContactStressPinion, input.SigmaHContactStressWheel);
			SHSafetyFactor.Fill(input.SHSafetyFactorContactStressPinion, input.SHSafetyFactorContactStressWheel);
			Resource.Fill(input.ResourcePinion, input.ResourceWheel);
		}
	}
}
