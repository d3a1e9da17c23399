/*
 * Shows the DIN measuring-section results of a bevel gear calculation as four read-only numeric
 * pairs. The constructor creates them once, and LoadIntermediate refills them from a
 * BevelStandardParametersDin on each call.
 */
using static TFlex.Gears.Plugin.Bevel.GearingDialog;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	class DinResultParams : BaseParams
	{
		public NumericControlPair ConeDistanceToMeasureSection { get; set; }
		public NumericControlPair TransverseThicknessInMeasureSection { get; set; }
		public NumericControlPair PitchChordThicknessInMeasureSection { get; set; }
		public NumericControlPair HeightToPitchChordInMeasureSection { get; set; }


		/// <summary>
		/// Each pair is built from its DIN constant. A pair added here also needs a matching Set
		/// line in LoadIntermediate, or it keeps its initial state.
		/// </summary>
		public DinResultParams()
		{
			ConeDistanceToMeasureSection = AddPairReadonly(Constants.BevelStandardGeometricalDin.ConeDistanceToMeasureSection);
			TransverseThicknessInMeasureSection = AddPairReadonly(Constants.BevelStandardGeometricalDin.TransverseThicknessInMeasureSection);
			PitchChordThicknessInMeasureSection = AddPairReadonly(Constants.BevelStandardGeometricalDin.PitchChordThicknessInMeasureSection);
			HeightToPitchChordInMeasureSection = AddPairReadonly(Constants.BevelStandardGeometricalDin.HeightToPitchChordInMeasureSection);
		}
		internal void LoadIntermediate(BevelStandardParametersDin input)
		{
			// With no DIN results the method returns before any Set, so the pairs keep their
			// previous values.
			if (input == null)
				return;

			Set(ConeDistanceToMeasureSection, input.ConeDistanceToMeasureSection);
			Set(TransverseThicknessInMeasureSection, input.TransverseThicknessInMeasureSection);
			Set(PitchChordThicknessInMeasureSection, input.PitchChordThicknessInMeasureSection);
			Set(HeightToPitchChordInMeasureSection, input.HeightToPitchChordInMeasureSection);
		}
	}
}
