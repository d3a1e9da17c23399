/*
 * Lists ISO-specific geometry results of a bevel pair: three info rows for mean normal chordal
 * thickness, mean chordal addendum and cone distance to the checked section, then two limit rows
 * for the pinion profile shift coefficient. LoadIntermediate fills all five from a
 * BevelStandardParametersIso.
 */
using System.Windows;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	class IsoResultParams : AnalysisGridControl
	{
		public ParameterPair MeanNormalChordalThickness { get; set; }
		public ParameterPair MeanChordalAddendum { get; set; }
		public ParameterPair ConeDistanceToCheckedSection { get; set; }
		public ParameterLimitControls ProfileShiftCoefficientMinPinion { get; set; }
		public ParameterLimitControls ProfileShiftCoefficientMaxPinion { get; set; }

		public IsoResultParams() : base()
		{
			MeanNormalChordalThickness = AddInfoParameters(Constants.BevelStandardGeometricalIso.MeanNormalChordalThickness);
			MeanChordalAddendum = AddInfoParameters(Constants.BevelStandardGeometricalIso.MeanChordalAddendum);
			ConeDistanceToCheckedSection = AddInfoParameters(Constants.BevelStandardGeometricalIso.ConeDistanceToCheckedSection);
			ProfileShiftCoefficientMinPinion = AddSingleControlsRow(Constants.BevelStandardGeometricalIso.ProfileShiftCoefficientPinion);
			// The max row gets empty strings where the min row above has its constant, and
			// LoadIntermediate feeds it the max-limit value.
			ProfileShiftCoefficientMaxPinion = AddSingleControlsRow("", "");
		}

		internal void LoadIntermediate(BevelStandardParametersIso input)
		{
			// Null input keeps the current values.
			if (input == null)
				return;

			MeanNormalChordalThickness.Fill(input.MeanNormalChordalThickness);
			MeanChordalAddendum.Fill(input.MeanChordalAddendum);
			ConeDistanceToCheckedSection.Fill(input.ConeDistanceToCheckedSection);
			ProfileShiftCoefficientMinPinion.Fill(input.ProfileShiftCoefficientPinionWithMinLimit);
			ProfileShiftCoefficientMaxPinion.Fill(input.ProfileShiftCoefficientPinionWithmaxLimit);
		}
	}
}
