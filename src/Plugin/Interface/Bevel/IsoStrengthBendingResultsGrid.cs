/*
 * A results grid with three bending rows (stress, safety factor and resource), each showing a
 * pinion value and a wheel value. LoadInput takes one side's bending tab of the ISO output, so the
 * same class serves either side.
 */
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	internal class IsoStrengthBendingResultsGrid : AnalysisGridControl
	{
		public AnalysisGridRow SigmaF { get; }
		public AnalysisGridRow SFSafetyFactor { get; }
		public AnalysisGridRow Resource { get; }

		public IsoStrengthBendingResultsGrid()
		{
			SigmaF = AddRow(Constants.BevelStrengthResultsIso.SigmaF);
			SFSafetyFactor = AddRow(Constants.BevelStrengthResultsIso.SFSafetyFactor);
			Resource = AddRow(Constants.BevelStrengthResultsIso.BendingResource);
		}

		public void LoadInput(BevelStandardOperationalСharacteristicsIso.OutputParameters.StressResult.BySideParameters.BendingStress input)
		{
			// Every Fill takes the pinion field first and the wheel field second.
			SigmaF.Fill(input.SigmaFBendingStressPinion, input.SigmaFBendingStressWheel);
			SFSafetyFactor.Fill(input.SFSafetyFactorBendingStressPinion, input.SFSafetyFactorBendingStressWheel);
			Resource.Fill(input.ResourcePinion, input.ResourceWheel);
		}
	}
}
