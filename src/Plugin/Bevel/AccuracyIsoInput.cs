/*
 * Holds the ISO accuracy inputs for a bevel gear pair. These are the grades, the single-flank
 * typical values choice, three alternative ways to give tooth thickness, and a group of ISO result
 * tolerances. AssignDefaults fills the results from a BevelStandardAccuracyParametersIso object,
 * and Assign copies the user's selections from another instance. LoadIntermediate switches off the
 * thickness and backlash inputs that the selected ThicknessInputType does not use. It then loads
 * those values from the gear data's IsoAccuracyThickness when that is present.
 */
using TFlex.Model.Units;
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin.Bevel
{
	public class AccuracyIsoInput
	{
		/// <summary>
		/// Picks which input group below stays enabled: ByThickness keeps the thickness pairs,
		/// ByMeanNormalBacklash keeps the mean backlash values, and ByOuterNormalBacklash keeps the
		/// outer backlash values.
		/// </summary>
		public BevelIsoAccuracyThicknessInputType ThicknessInputType { get; set; }



		public int AccuracyGradePinion { get; set; } = 7;

		public int AccuracyGradeWheel { get; set; } = 7;

		public bool AccuracyGradeSameAsPinion { get; set; } = true;

		public BevelAccuracyIsoSingleFlankTypicalValues SingleFlankTypicalValues { get; set; } = BevelAccuracyIsoSingleFlankTypicalValues.Industrial;

		/// <summary>
		/// mm
		/// </summary>
		/// <value></value>
		public DoubleDefaultUnitPair MeanNormalThicknessMax { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

		/// <summary>
		/// Millimeter
		/// </summary>
		/// <value></value>
		public DoubleDefaultUnitPair MeanNormalThicknessMin { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

		/// <summary>
		/// Backlash values are single parameters for the mesh, while the thickness values are
		/// separate pinion/gear pairs.
		/// </summary>
		public DoubleDefaultUnitParameter MeanNormalBacklashMax { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Length.Millimeter);


		/// <summary>
		/// Millimeter
		/// </summary>
		/// <value></value>
		public DoubleDefaultUnitParameter MeanNormalBacklashMin { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Length.Millimeter);


		public DoubleDefaultUnitParameter OuterNormalBacklashMax { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Length.Millimeter);


		/// <summary>
		/// mm
		/// </summary>
		/// <value></value>
		public DoubleDefaultUnitParameter OuterNormalBacklashMin { get; set; } = new DoubleDefaultUnitParameter(0.0, StandardUnits.Length.Millimeter);


		public AccuracyIsoResultsInput Results { get; set; } = new AccuracyIsoResultsInput();

		/// <summary>
		/// Copies only the selections and grades; thickness, backlash and result values are not
		/// copied.
		/// </summary>
		internal void Assign(AccuracyIsoInput other)
		{
			AccuracyGradePinion = other.AccuracyGradePinion;
			AccuracyGradeWheel = other.AccuracyGradeWheel;
			AccuracyGradeSameAsPinion = other.AccuracyGradeSameAsPinion;
			SingleFlankTypicalValues = other.SingleFlankTypicalValues;
			ThicknessInputType = other.ThicknessInputType;
		}

		internal void LoadIntermediate(BevelGearData data)
		{
			if (AccuracyGradeSameAsPinion)
			{
				AccuracyGradeWheel = AccuracyGradePinion;
			}

			// The three checks are independent, so for each of the three known input types exactly
			// two groups get UseValue false, and any other value would disable all three. Example:
			// ByMeanNormalBacklash clears both thickness pairs and both outer backlash values and
			// leaves the mean backlash values alone.
			if (ThicknessInputType != BevelIsoAccuracyThicknessInputType.ByThickness)
			{
				// Each pair has separate pinion and gear flags, so all four must be cleared.
				MeanNormalThicknessMax.Pinion.UseValue = false;
				MeanNormalThicknessMax.Gear.UseValue = false;
				MeanNormalThicknessMin.Pinion.UseValue = false;
				MeanNormalThicknessMin.Gear.UseValue = false;
			}
			if (ThicknessInputType != BevelIsoAccuracyThicknessInputType.ByMeanNormalBacklash)
			{
				MeanNormalBacklashMax.UseValue = false;
				MeanNormalBacklashMin.UseValue = false;
			}
			if (ThicknessInputType != BevelIsoAccuracyThicknessInputType.ByOuterNormalBacklash)
			{
				OuterNormalBacklashMax.UseValue = false;
				OuterNormalBacklashMin.UseValue = false;
			}

			// The flags are cleared before this early return, so the disabling happens even when
			// the gear data carries no ISO thickness block.
			var thickness = data.BevelStandardGeometricalParameters.IsoAccuracyThickness;
			if (thickness == null)
			{
				return;
			}

			// All six values are loaded regardless of ThicknessInputType; which of them count as
			// inputs was decided by the UseValue flags set above.
			MeanNormalThicknessMax.Load(thickness.MeanNormalCircularToothThicknessMax);

			MeanNormalThicknessMin.Load(thickness.MeanNormalCircularToothThicknessMin);

			MeanNormalBacklashMax.Load(thickness.MeanNormalBacklashMax);
			MeanNormalBacklashMin.Load(thickness.MeanNormalBacklashMin);
			OuterNormalBacklashMax.Load(thickness.OuterNormalBacklashMax);
			OuterNormalBacklashMin.Load(thickness.OuterNormalBacklashMin);


		}

		/// <summary>
		/// Only the results group takes defaults here; thickness and backlash values come from the
		/// gear data in LoadIntermediate.
		/// </summary>
		internal void AssignDefaults(BevelStandardAccuracyParametersIso accuracyAnalysisIso)
		{
			Results.AssignDefaults(accuracyAnalysisIso);

		}
	}



	/// <summary>
	/// ISO result tolerances for pinion and gear. ToleranceDiameter is in millimetres and the rest
	/// are in micrometres.
	/// </summary>
	public class AccuracyIsoResultsInput
	{
		/// <summary>
		/// DefaultUnit::Length::Millimeter
		/// </summary>
		/// <value></value>
		[XmlElement(ElementName = "ToleranceDiameter2")]
		public DoubleDefaultUnitPair ToleranceDiameter { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Millimeter);

		 /// <summary>
		 /// As in the DIN result classes, the XmlElement names end in 2 and differ from the
		 /// property names, and saved files are matched by those names.
		 /// </summary>
		 [XmlElement(ElementName = "SingleflankCompositeTolerance2")]
		public DoubleDefaultUnitPair SingleflankCompositeTolerance { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		 [XmlElement(ElementName = "CumulativePitchTolerance2")]
		public DoubleDefaultUnitPair CumulativePitchTolerance { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		 [XmlElement(ElementName = "RunoutTolerance2")]
		public DoubleDefaultUnitPair RunoutTolerance { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		 [XmlElement(ElementName = "SingleflankCompositeDeviationDesignTooth2")]
		public DoubleDefaultUnitPair SingleflankCompositeDeviationDesignTooth { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		 [XmlElement(ElementName = "SingleflankCompositeToleranceToothMax2")]
		public DoubleDefaultUnitPair SingleflankCompositeToleranceToothMax { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		 [XmlElement(ElementName = "SingleflankCompositeToleranceToothMin2")]
		public DoubleDefaultUnitPair SingleflankCompositeToleranceToothMin { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		 [XmlElement(ElementName = "SinglePitchDeviation2")]
		public DoubleDefaultUnitPair SinglePitchDeviation { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		 [XmlElement(ElementName = "SinglePitchTolerance2")]
		public DoubleDefaultUnitPair SinglePitchTolerance { get; set; } = new DoubleDefaultUnitPair(0.0, StandardUnits.Length.Micrometer);

		/// <summary>
		/// One Load per property from the defaults member of the same meaning, so adding a
		/// tolerance here needs a matching line.
		/// </summary>
		internal void AssignDefaults(BevelStandardAccuracyParametersIso defaults)
		{
			ToleranceDiameter.Load(defaults.ToleranceDiameter_dT);
			SingleflankCompositeTolerance.Load(defaults.SingleflankCompositeTolerance_FisT);
			CumulativePitchTolerance.Load(defaults.CumulativePitchTolerance_FpT);
			RunoutTolerance.Load(defaults.RunoutTolerance_FrT);
			SingleflankCompositeDeviationDesignTooth.Load(defaults.SingleflankCompositeDeviationDesignTooth_fisDesign);
			SingleflankCompositeToleranceToothMax.Load(defaults.SingleflankCompositeToleranceToothMax_fisTmax);
			SingleflankCompositeToleranceToothMin.Load(defaults.SingleflankCompositeToleranceToothMin_fisTmin);
			SinglePitchDeviation.Load(defaults.SinglePitchDeviation_fpt);
			SinglePitchTolerance.Load(defaults.SinglePitchTolerance_fptT);
		}
	}
}
