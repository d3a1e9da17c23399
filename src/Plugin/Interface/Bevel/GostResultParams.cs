/*
 * Holds the read-only GOST result pairs of a bevel gear: constant chords and their heights at the
 * mean and outer sections, pitch chords and their heights at the same two sections, and the values
 * in the measuring section. The constructor creates the thirteen pairs from the
 * Constants.BevelStandardGeometrical entries. LoadIntermediate copies the matching fields of a
 * BevelStandardParameters into them. Both methods list the pairs in the same groups, and each
 * property is touched once in each method.
 */
using static TFlex.Gears.Plugin.Bevel.GearingDialog;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	class GostResultParams : BaseParams
	{
		public NumericControlPair MeanConstantChord { get; set; }
		public NumericControlPair HeightToMeanConstantChord { get; set; }
		public NumericControlPair OuterConstantChord { get; set; }
		public NumericControlPair HeightToOuterConstantChord { get; set; }
		public NumericControlPair MeanPitchChord { get; set; }
		public NumericControlPair HeightToMeanPitchChord { get; set; }
		public NumericControlPair OuterPitchChord { get; set; }
		public NumericControlPair HeightToOuterPitchChord { get; set; }
		public NumericControlPair DistanceToMeasureSection { get; set; }
		public NumericControlPair ConeDistanceToMeasureSection { get; set; }
		public NumericControlPair TransverseThicknessInMeasureSection { get; set; }
		public NumericControlPair PitchChordThicknessInMeasureSection { get; set; }
		public NumericControlPair HeightToPitchChordInMeasureSection { get; set; }
		/// <summary>
		/// The blank lines split the pairs into constant-chord, pitch-chord and measuring-section
		/// groups, the same split LoadIntermediate uses.
		/// </summary>
		public GostResultParams()
		{
			MeanConstantChord = AddPairReadonly(Constants.BevelStandardGeometrical.MeanConstantChord);
			HeightToMeanConstantChord = AddPairReadonly(Constants.BevelStandardGeometrical.HeightToMeanConstantChord);
			OuterConstantChord = AddPairReadonly(Constants.BevelStandardGeometrical.OuterConstantChord);
			HeightToOuterConstantChord = AddPairReadonly(Constants.BevelStandardGeometrical.HeightToOuterConstantChord);

			MeanPitchChord = AddPairReadonly(Constants.BevelStandardGeometrical.MeanPitchChord);
			HeightToMeanPitchChord = AddPairReadonly(Constants.BevelStandardGeometrical.HeightToMeanPitchChord);
			OuterPitchChord = AddPairReadonly(Constants.BevelStandardGeometrical.OuterPitchChord);
			HeightToOuterPitchChord = AddPairReadonly(Constants.BevelStandardGeometrical.HeightToOuterPitchChord);

			DistanceToMeasureSection = AddPairReadonly(Constants.BevelStandardGeometrical.DistanceToMeasureSection); //параметры в измерительном сечении
			ConeDistanceToMeasureSection = AddPairReadonly(Constants.BevelStandardGeometrical.ConeDistanceToMeasureSection);
			TransverseThicknessInMeasureSection = AddPairReadonly(Constants.BevelStandardGeometrical.TransverseThicknessInMeasureSection);
			PitchChordThicknessInMeasureSection = AddPairReadonly(Constants.BevelStandardGeometrical.PitchChordThicknessInMeasureSection);
			HeightToPitchChordInMeasureSection = AddPairReadonly(Constants.BevelStandardGeometrical.HeightToPitchChordInMeasureSection);
		}

		/// <summary>
		/// подгружает значения из выходных параметров
		/// </summary>
		public void LoadIntermediate(BevelStandardParameters input)
		{
			// A null input leaves every pair as it was, so a run without GOST results does not
			// clear values shown from an earlier one.
			if (input == null)
				return;

			// Each Set pairs a property with the input field of the same name. Adding a result
			// therefore takes a new property, a constructor line and a line here.
			Set(MeanConstantChord, input.MeanConstantChord);
			Set(HeightToMeanConstantChord, input.HeightToMeanConstantChord);
			Set(OuterConstantChord, input.OuterConstantChord);
			Set(HeightToOuterConstantChord, input.HeightToOuterConstantChord);

			Set(MeanPitchChord, input.MeanPitchChord);
			Set(HeightToMeanPitchChord, input.HeightToMeanPitchChord);
			Set(OuterPitchChord, input.OuterPitchChord);
			Set(HeightToOuterPitchChord, input.HeightToOuterPitchChord);

			Set(DistanceToMeasureSection, input.DistanceToMeasureSection); //параметры в измерительном сечении
			Set(ConeDistanceToMeasureSection, input.ConeDistanceToMeasureSection);
			Set(TransverseThicknessInMeasureSection, input.TransverseThicknessInMeasureSection);
			Set(PitchChordThicknessInMeasureSection, input.PitchChordThicknessInMeasureSection);
			Set(HeightToPitchChordInMeasureSection, input.HeightToPitchChordInMeasureSection);
		}
	}
}
