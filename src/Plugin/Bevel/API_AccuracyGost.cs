/*
 * Holds the accuracy inputs for a bevel gear pair under GOST 1758, ISO 17485 and DIN 3965, and the
 * selected standard decides which one ParameterFpt reads. AccuracyInput passes each operation on
 * to the GOST, ISO and DIN inputs. Assign copies settings from another instance, AssignDefaults
 * fills tabulated tolerances from computed accuracy analysis results, and LoadIntermediate aligns
 * the wheel settings with the pinion before use. The GOST input keeps grade and backlash choices
 * on itself. Its tolerance values sit in kinematic, smoothness, contact and backlash norm objects,
 * and each of these is filled from the matching section of the analysis parameters.
 */
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
	/// <summary>
	/// Root of the accuracy settings: one selected standard plus a full input set for each of the
	/// three standards, so switching standards keeps the values entered for the others.
	/// </summary>
	public class AccuracyInput
	{
		public BevelAccuracyStandard AccuracyStandard { get; set; }
		/// <summary>
		/// The per-standard inputs are created with the object, so Assign, LoadIntermediate and
		/// AssignDefaults call into them without null checks; setting one of these properties to
		/// null would make those calls throw.
		/// </summary>
		public AccuracyGostInput AccuracyGostInput { get; set; } = new AccuracyGostInput();
		public AccuracyIsoInput AccuracyIsoInput { get; set; } = new AccuracyIsoInput();
		public AccuracyDinInput AccuracyDinInput { get; set; } = new AccuracyDinInput();

		/// <summary>
		/// Picks the single pitch deviation for the active standard: fpt from the GOST smoothness
		/// norms, the single pitch deviation from the ISO results, or fp from the DIN 3965 results.
		/// </summary>
		internal DoubleDefaultUnitPair ParameterFpt
		{
			get
			{
				switch (AccuracyStandard)
				{
					case BevelAccuracyStandard.Gost1758:
						return AccuracyGostInput.SmoothnessNorms.FptParam;
					case BevelAccuracyStandard.Iso17485:
						return AccuracyIsoInput.Results.SinglePitchDeviation;
					case BevelAccuracyStandard.Din3965:
						return AccuracyDinInput.Din3965Results.Param_fp;
					default:
						// Any other enum value yields null, so callers must handle a missing
						// result.
						return null;
				}
			}
		}

		/// <summary>
		/// Copies into the existing sub-objects instead of replacing them, so references already
		/// held to AccuracyGostInput, AccuracyIsoInput or AccuracyDinInput stay valid after the
		/// copy.
		/// </summary>
		internal void Assign(AccuracyInput other)
		{
			AccuracyStandard = other.AccuracyStandard;

			AccuracyGostInput.Assign(other.AccuracyGostInput);
			AccuracyIsoInput.Assign(other.AccuracyIsoInput);
			AccuracyDinInput.Assign(other.AccuracyDinInput);
		}

		/// <summary>
		/// Prepares every standard, not only the selected one, so switching the standard later
		/// finds consistent values; data is only passed through to the per-standard inputs.
		/// </summary>
		internal void LoadIntermediate(BevelGearData data)
		{
			AccuracyGostInput.LoadIntermediate(data);
			AccuracyIsoInput.LoadIntermediate(data);
			AccuracyDinInput.LoadIntermediate(data);
		}

		internal void AssignDefaults(ComputedBevelData computedBevelData)
		{
			// Each analysis result may be absent; a null result leaves that standard's current
			// values untouched instead of resetting them.
			if (computedBevelData.AccuracyAnalysisGost != null)
				AccuracyGostInput.AssignDefaults(computedBevelData.AccuracyAnalysisGost);

			if (computedBevelData.AccuracyAnalysisIso != null)
				AccuracyIsoInput.AssignDefaults(computedBevelData.AccuracyAnalysisIso);

			if (computedBevelData.AccuracyAnalysisDin != null)
				AccuracyDinInput.AssignDefaults(computedBevelData.AccuracyAnalysisDin);
		}


	}

	/// <summary>
	/// GOST 1758 inputs: the accuracy grades and backlash types chosen by the user, plus the
	/// norm-table values derived from those grades.
	/// </summary>
	public class AccuracyGostInput
	{
		public bool DifferentAccuracyGrade { get; set; } = false; // different accuracy grades for pinion and wheel
		public bool NormFilterRange { get; set; } = false; // construct filter range by the accuracy grade of the norm

		// Norm tab
		public int CommonAccuracyGrade { get; set; } = 7;
		/// <summary>
		/// Kinematic and smoothness grades are kept separately for pinion and wheel; all of them
		/// start at grade 7, the same as CommonAccuracyGrade.
		/// </summary>
		public int KinematicNormPinionGrade { get; set; } = 7;
		public int KinematicNormWheelGrade { get; set; } = 7;
		/// <summary>
		/// When true, LoadIntermediate overwrites the wheel kinematic grade with the pinion grade,
		/// so the stored wheel value is ignored.
		/// </summary>
		public bool KinematicSameAsPinion { get; set; } = true;
		public int SmoothNormPinionGrade { get; set; } = 7;
		public int SmoothNormWheelGrade { get; set; } = 7;
		public bool SmoothSameAsPinion { get; set; } = true;
		public int ContactNormGrade { get; set; } = 7;
		/// <summary>
		/// Coupling type starts at C and both backlash types start at c.
		/// </summary>
		public BevelCouplingAccuracyTypeGost1758 CouplingAccuracyType { get; set; } = BevelCouplingAccuracyTypeGost1758.C;
		/// <summary>
		/// When true, LoadIntermediate makes the wheel backlash type match the pinion type.
		/// </summary>
		public bool BacklashAccuracyTypeSameAsPinion { get; set; } = true;
		public bool UserBacklashAccuracyType { get; set; } = false; // user defined backlash accuracy type
		public BevelBacklashAccuracyTypeGost1758 BacklashAccuracyTypePinion { get; set; } = BevelBacklashAccuracyTypeGost1758.c;
		public BevelBacklashAccuracyTypeGost1758 BacklashAccuracyTypeWheel { get; set; } = BevelBacklashAccuracyTypeGost1758.c;

		// Values from norm tables
		public BevelAccuracyGostKinematicNorms KinematicNorms { get; set; } = new BevelAccuracyGostKinematicNorms();
		/// <summary>
		/// Each norm object holds values in micrometres by default and is refilled by
		/// AssignDefaults from the GOST analysis.
		/// </summary>
		public BevelAccuracyGostSmoothnessNorms SmoothnessNorms { get; set; } = new BevelAccuracyGostSmoothnessNorms();
		public BevelAccuracyGostContactNorms ContactNorms { get; set; } = new BevelAccuracyGostContactNorms();
		public BevelAccuracyGostBacklashNorms BacklashNorms { get; set; } = new BevelAccuracyGostBacklashNorms();

		/// <summary>
		/// Grades, flags and backlash types are copied field by field. The kinematic, contact and
		/// backlash norm objects copy through their own Assign, which decides which of their values
		/// carry over.
		/// </summary>
		internal void Assign(AccuracyGostInput other)
		{
			// Norm tab
			DifferentAccuracyGrade              = other.DifferentAccuracyGrade;
			NormFilterRange		                = other.NormFilterRange;
			CommonAccuracyGrade	                = other.CommonAccuracyGrade;
			KinematicNormPinionGrade	        = other.KinematicNormPinionGrade;
			KinematicNormWheelGrade	            = other.KinematicNormWheelGrade;
			KinematicSameAsPinion				= other.KinematicSameAsPinion;
			SmoothNormPinionGrade				= other.SmoothNormPinionGrade;
			SmoothNormWheelGrade				= other.SmoothNormWheelGrade;
			SmoothSameAsPinion					= other.SmoothSameAsPinion;
			ContactNormGrade					= other.ContactNormGrade;
			CouplingAccuracyType				= other.CouplingAccuracyType;
			BacklashAccuracyTypeSameAsPinion	= other.BacklashAccuracyTypeSameAsPinion;
			UserBacklashAccuracyType			= other.UserBacklashAccuracyType;
			BacklashAccuracyTypePinion			= other.BacklashAccuracyTypePinion;
			BacklashAccuracyTypeWheel			= other.BacklashAccuracyTypeWheel;

			KinematicNorms.Assign(other.KinematicNorms);
			ContactNorms.Assign(other.ContactNorms);
			BacklashNorms.Assign(other.BacklashNorms);
		}

		/// <summary>
		/// Feeds the same analysis result to all four norm groups; each one reads only its own
		/// section of it.
		/// </summary>
		internal void AssignDefaults(BevelStandardAccuracyParameters accuracyAnalysisGost)
		{
			KinematicNorms.AssignDefaults(accuracyAnalysisGost);
			SmoothnessNorms.AssignDefaults(accuracyAnalysisGost);
			ContactNorms.AssignDefaults(accuracyAnalysisGost);
			BacklashNorms.AssignDefaults(accuracyAnalysisGost);
		}

		/// <summary>
		/// Mirrors the pinion settings onto the wheel for every group whose SameAsPinion flag is
		/// set. For example, with SmoothSameAsPinion true, pinion grade 8 and wheel grade 7, the
		/// wheel grade becomes 8; with the flag false both values stay as entered.
		/// </summary>
		internal void LoadIntermediate(BevelGearData data)
		{
			// Norm tab
			if (KinematicSameAsPinion)
				KinematicNormWheelGrade = KinematicNormPinionGrade;


			if (SmoothSameAsPinion)
				SmoothNormWheelGrade = SmoothNormPinionGrade;

			if (BacklashAccuracyTypeSameAsPinion)
				BacklashAccuracyTypeWheel = BacklashAccuracyTypePinion;

			// Runs after the backlash types have been aligned, so the backlash norms see the final
			// pinion and wheel types.
			BacklashNorms.LoadIntermediate();
		}
	}

	/// <summary>
	/// GOST kinematic accuracy tolerances; the Pair types hold separate pinion and gear values,
	/// while the Parameter types hold one value for the gear pair.
	/// </summary>
	public class BevelAccuracyGostKinematicNorms
	{
		/// <summary>
		/// The XML element name differs from the property name, so renaming the property does not
		/// affect saved data, but changing ElementName would stop existing saved values from
		/// loading into it.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "FDashi0Param2")]
		public DoubleDefaultUnitParameter FDashi0Param { get; set; } = new DoubleDefaultUnitParameter(value: 0, StandardUnits.Length.Micrometer);

		[System.Xml.Serialization.XmlElement(ElementName = "FDashiParam2")]
		public DoubleDefaultUnitPair FDashiParam { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);
		[System.Xml.Serialization.XmlElement(ElementName = "FrParam2")]
		public DoubleDefaultUnitPair FrParam { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);
		[System.Xml.Serialization.XmlElement(ElementName = "FcParam2")]
		public DoubleDefaultUnitPair FcParam { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);
		[System.Xml.Serialization.XmlElement(ElementName = "FDoubleDashiSumm0Param2")]
		public DoubleDefaultUnitParameter FDoubleDashiSumm0Param { get; set; } = new DoubleDefaultUnitParameter(value: 0, StandardUnits.Length.Micrometer);
		[System.Xml.Serialization.XmlElement(ElementName = "FupsilonjParam2")]
		public DoubleDefaultUnitParameter FupsilonjParam { get; set; } = new DoubleDefaultUnitParameter(value: 0, StandardUnits.Length.Micrometer);
		/// <summary>
		/// Has no XmlElement attribute, so it is serialized under the property name; its Pinion and
		/// Gear halves are loaded separately in AssignDefaults.
		/// </summary>
		public IntDefaultPair KParameter { get; set; } = new IntDefaultPair();
		[System.Xml.Serialization.XmlElement(ElementName = "FpkParam2")]
		public DoubleDefaultUnitPair FpkParam { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);
		[System.Xml.Serialization.XmlElement(ElementName = "FpParam2")]
		public DoubleDefaultUnitPair FpParam { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);

		/// <summary>
		/// Copies only the k parameter; the micrometre tolerances are refilled from the analysis by
		/// AssignDefaults.
		/// </summary>
		internal void Assign(BevelAccuracyGostKinematicNorms other)
		{
			KParameter.Assign(other.KParameter);
		}

		internal void AssignDefaults(BevelStandardAccuracyParameters accuracyAnalysisGost)
		{
			// All values come from the Kinematics section of the analysis result.
			BevelStandardAccuracyParameters.BevelStandardAccuracyKinematics calculationKinematics =
				accuracyAnalysisGost.Kinematics;

			FDashi0Param.Load(calculationKinematics.FDashi0Param);
			FDashiParam.Load(calculationKinematics.FDashiParam);
			FrParam.Load(calculationKinematics.FrParam);
			FcParam.Load(calculationKinematics.FcParam);
			FDoubleDashiSumm0Param.Load(calculationKinematics.FDoubleDashiSumm0Param);
			FupsilonjParam.Load(calculationKinematics.FupsilonjParam);
			// The analysis reports k for pinion and wheel separately, and these go into the Pinion
			// and Gear halves of the pair.
			KParameter.Pinion.Load(calculationKinematics.kParameterPinion);
			KParameter.Gear.Load(calculationKinematics.kParameterWheel);
			FpkParam.Load(calculationKinematics.FpkParam);
			FpParam.Load(calculationKinematics.FpParam);
		}
	}

	/// <summary>
	/// GOST smoothness tolerances; FptParam is the value AccuracyInput.ParameterFpt returns when
	/// GOST 1758 is selected.
	/// </summary>
	public class BevelAccuracyGostSmoothnessNorms
	{
		[System.Xml.Serialization.XmlElement(ElementName = "FptParam2")]
		public DoubleDefaultUnitPair FptParam { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);
		/// <summary>
		/// Uses the same element names as properties of the kinematic norms, but the two are
		/// separate types, so the names do not collide in XML.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "FDoubleDashiSumm0Param2")]
		public DoubleDefaultUnitParameter FDoubleDashiSumm0Param { get; set; } = new DoubleDefaultUnitParameter(value: 0, StandardUnits.Length.Micrometer); // fi''
		[System.Xml.Serialization.XmlElement(ElementName = "FcParam2")]
		public DoubleDefaultUnitPair FcParam { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);
		[System.Xml.Serialization.XmlElement(ElementName = "FAMParam2")]
		public DoubleDefaultUnitPair FAMParam { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);
		[System.Xml.Serialization.XmlElement(ElementName = "Fzz0Param2")]
		public DoubleDefaultUnitPair Fzz0Param { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);
		[System.Xml.Serialization.XmlElement(ElementName = "FzkParam2")]
		public DoubleDefaultUnitPair FzkParam { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Micrometer);
		[System.Xml.Serialization.XmlElement(ElementName = "Fzk0Param2")]
		public DoubleDefaultUnitParameter Fzk0Param { get; set; } = new DoubleDefaultUnitParameter(value: 0, StandardUnits.Length.Micrometer);
		
		/// <summary>
		/// Fills every smoothness tolerance from the SmoothOperation section of the analysis
		/// result.
		/// </summary>
		internal void AssignDefaults(BevelStandardAccuracyParameters accuracyAnalysisGost)
		{
			BevelStandardAccuracyParameters.BevelStandardAccuracySmoothOperation smooth = 
				accuracyAnalysisGost.SmoothOperation;

			FptParam.Load(smooth.fptParam);
			FDoubleDashiSumm0Param.Load(smooth.fDoubleDashiSumm0Param);
			FcParam.Load(smooth.fcParam);
			FAMParam.Load(smooth.fAMParam);
			Fzz0Param.Load(smooth.fzz0Param);
			FzkParam.Load(smooth.fzkParam);
			Fzk0Param.Load(smooth.fzk0Param);
		}
	}

	/// <summary>
	/// GOST contact norms: a micrometre tolerance and the minimum contact pattern sizes along tooth
	/// length and depth.
	/// </summary>
	public class BevelAccuracyGostContactNorms
	{
		[System.Xml.Serialization.XmlElement(ElementName = "FaParam2")]
		public DoubleDefaultUnitParameter FaParam { get; set; } = new DoubleDefaultUnitParameter(value: 0, StandardUnits.Length.Micrometer);
		/// <summary>
		/// Unlike the other contact values these carry no unit.
		/// </summary>
		public DoubleDefaultParameter MinContactDimensionByToothLength { get; set; } = new DoubleDefaultParameter();
		public DoubleDefaultParameter MinContactDimensionByToothDepth { get; set; } = new DoubleDefaultParameter();

		/// <summary>
		/// Copies the two contact size limits only; FaParam is refilled by AssignDefaults.
		/// </summary>
		internal void Assign(BevelAccuracyGostContactNorms other)
		{
			MinContactDimensionByToothLength.Assign(other.MinContactDimensionByToothLength);
			MinContactDimensionByToothDepth.Assign(other.MinContactDimensionByToothDepth);
		}

		internal void AssignDefaults(BevelStandardAccuracyParameters accuracyAnalysisGost)
		{
			// Reads the Contact section of the analysis result, including both minimum contact
			// pattern sizes.
			BevelStandardAccuracyParameters.BevelStandardAccuracyContact contact =
				accuracyAnalysisGost.Contact;

			FaParam.Load(contact.faParam);
			MinContactDimensionByToothLength.Load(contact.MinContactDimensionByToothLength);
			MinContactDimensionByToothDepth.Load(contact.MinContactDimensionByToothDepth);
		}
	}
}
