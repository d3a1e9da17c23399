/*
 * Holds the ISO strength calculation inputs for a bevel gear pair: gearing and tooth settings plus
 * contact and bending stress coefficients. Each class has Assign to copy values from another
 * instance of the same type. The coefficient classes add AssignDefaults, which fills their
 * parameters from the computed ISO operational characteristics. Contact and bending coefficients
 * are split into common values and per-side objects for the drive and coast flanks. The parent's
 * Assign and AssignDefaults pass the work on to its DriveSide and CoastSide objects, and the
 * bending side defaults also use geometry values chosen by side.
 */
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
	/// <summary>
	/// Operating conditions for the ISO strength calculation that apply to the whole gearing.
	/// </summary>
	public class StrengthIsoGearingInput
	{
		/// <summary>
		/// Starts at 1000 in hours, and lubricant viscosity starts at 100 mm²/s.
		/// </summary>
		public DoubleUnitParameter LoadStepNumber { get; set; } = new DoubleUnitParameter(value: 1000, StandardUnits.Time.Hour);
		public BevelMountingConditionsOfPinionAndWheel MountingConditions { get; set; }
		[System.Xml.Serialization.XmlElement(ElementName = "LubricantViscosity2")]
		public DoubleUnitParameter LubricantViscosity { get; set; } = new DoubleUnitParameter(value: 100, StandardUnits.KinematicViscosity.SquareMillimeterPerSecond);

		public BevelContactPattern    ContactPattern { get; set; }
		public BevelProfileCrowning   ProfileCrowning { get; set; }

		/// <summary>
		/// Copies the mounting, contact pattern and crowning selections; LoadStepNumber and
		/// LubricantViscosity are left as they are.
		/// </summary>
		public void Assign(StrengthIsoGearingInput other)
        {
			MountingConditions = other.MountingConditions;
			ContactPattern	   = other.ContactPattern;
			ProfileCrowning	   = other.ProfileCrowning;
        }
	}

	/// <summary>
	/// Material and surface settings for a tooth: the material choice, quality grade, yield
	/// strength and roughness values.
	/// </summary>
	public class StrengthIsoToothInput
    {
		/// <summary>
		/// The material group starts at carbon steels, and the quality starts at MQ.
		/// </summary>
		public IsoMaterialsAbbreviation  IsoMaterialsAbbreviation { get; set; } = IsoMaterialsAbbreviation.VCarbonSteels;
		public IsoMaterialsDeterminationType MaterialsDeterminationType { get; set; }
		public IsoStrengthTypeQuality IsoStrengthTypeQuality { get; set; } = IsoStrengthTypeQuality.MQ;
		public bool HasStressLimit { get; set; }

		/// <summary>
		/// Each custom flag marks a roughness value entered by the user, which replaces the value
		/// from the model.
		/// </summary>
		public bool CustomFlankSurfaceRoughnessSelected { get; set; } // флаг о перезаписи значения шероховатости из модели
		public bool CustomRootSurfaceRoughnessSelected  { get; set; } // флаг о перезаписи значения шероховатости из модели

		/// <summary>
		/// Defaults are a 450 MPa yield strength and roughness values of 3.2 for both flank and
		/// root.
		/// </summary>
		public DoubleUnitParameter YieldStrength { get; set; } = new DoubleUnitParameter(value: 450, StandardUnits.Pressure.Megapascal);
		// RaFlank
		public DoubleParameter FlankSurfaceRoughness { get;set; } = new DoubleParameter(3.2);
		// RaRoot
		public DoubleParameter RootRoughness { get; set; } = new DoubleParameter(3.2);

		/// <summary>
		/// Copies the enum and flag choices only; the numeric parameters are copied separately by
		/// AssignReferences, so a caller that needs both must call both.
		/// </summary>
		public void Assign(StrengthIsoToothInput other)
		{
			IsoMaterialsAbbreviation		= other.IsoMaterialsAbbreviation;
			MaterialsDeterminationType		= other.MaterialsDeterminationType;
			IsoStrengthTypeQuality			= other.IsoStrengthTypeQuality;
			CustomFlankSurfaceRoughnessSelected = other.CustomFlankSurfaceRoughnessSelected;
			CustomRootSurfaceRoughnessSelected  = other.CustomRootSurfaceRoughnessSelected;
			HasStressLimit					= other.HasStressLimit;
		}

		/// <summary>
		/// Copies the yield strength and roughness values through Set on the existing parameter
		/// objects, keeping this instance's own objects.
		/// </summary>
		public void AssignReferences(StrengthIsoToothInput other)
		{
			YieldStrength.Set(other.YieldStrength);
			FlankSurfaceRoughness.Set(other.FlankSurfaceRoughness);
			RootRoughness.Set(other.RootRoughness);
		}
	}

	/// <summary>
	/// Load factors shared by contact and bending: the application factor and the dynamic factor
	/// for each flank.
	/// </summary>
	public class StrengthIsoCommonCoefficients
    {
		public DoubleDefaultParameter KADynamicFactor { get; set; } = new DoubleDefaultParameter();
		/// <summary>
		/// The drive-side dynamic factor is serialized as KvDynamicFactor, while the coast value
		/// uses its property name.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "KvDynamicFactor")]
		public DoubleDefaultParameter KvDynamicFactorDrive { get; set; } = new DoubleDefaultParameter();
		public DoubleDefaultParameter KvDynamicFactorCoast { get; set; } = new DoubleDefaultParameter();

		public void Assign(StrengthIsoCommonCoefficients other)
        {
			KADynamicFactor.Assign(other.KADynamicFactor);
			KvDynamicFactorDrive.Assign(other.KvDynamicFactorDrive);
			KvDynamicFactorCoast.Assign(other.KvDynamicFactorCoast);
		}

		/// <summary>
		/// Reads all three factors from the coefficients window of the ISO output; the single
		/// computed Kv result supplies both the drive and coast values.
		/// </summary>
		internal void AssignDefaults(BevelStandardOperationalСharacteristicsIso strengthAnalysisIso)
		{
			KADynamicFactor.Load(strengthAnalysisIso.OutputParam.CoefficientsWindow.KADynamicFactor);
			KvDynamicFactorDrive.Load(strengthAnalysisIso.OutputParam.CoefficientsWindow.KvDynamicFactor.DriveSide);
			KvDynamicFactorCoast.Load(strengthAnalysisIso.OutputParam.CoefficientsWindow.KvDynamicFactor.CoastSide);
		}
	}

	/// <summary>
	/// Coefficients for the contact stress check: common and per-gear factors, material and
	/// hardness data, plus per-flank factors in DriveSide and CoastSide.
	/// </summary>
	public class StrengthIsoContactCoefficients
	{
		public DoubleDefaultParameter KHBetaDynamicFactor { get; set; } = new DoubleDefaultParameter();

		/// <summary>
		/// Pair types hold separate pinion and wheel values, while single parameters apply to the
		/// gear pair.
		/// </summary>
		public DoubleDefaultPair      SigmaHlim { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair      ContactHardness { get; set; } = new DoubleDefaultPair();

		/// <summary>
		/// Hardness units and permissible-pitting choices are plain user selections; Assign copies
		/// them, and AssignDefaults leaves them as they are.
		/// </summary>
		public TypeHardnessUnit       ConactHardnessUnitPinion { get; set; }
		public TypeHardnessUnit       ConactHardnessUnitWheel { get; set; }

		/// <summary>
		/// Both gears start with pitting not permitted.
		/// </summary>
		public IsoPitsPermissible     PinionPitsPermissible { get; set; } = IsoPitsPermissible.NonPermissible;
		public IsoPitsPermissible     GearPitsPermissible { get; set; } = IsoPitsPermissible.NonPermissible;

		public DoubleDefaultParameter ZKFactor { get; set; } = new DoubleDefaultParameter();
		public DoubleDefaultPair      ZXFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultParameter ZHypFactor { get; set; } = new DoubleDefaultParameter();

		public DoubleDefaultPair	  PoissonRatio { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair	  ElasticityModulus { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultParameter ZEFactor { get; set; } = new DoubleDefaultParameter();

		public DoubleDefaultPair	  ZLFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair	  ZVFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair	  ZWFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair	  ZNTFactor { get; set; } = new DoubleDefaultPair();

		public StrengthIsoContactSideParameters DriveSide { get; set; } = new StrengthIsoContactSideParameters();
		public StrengthIsoContactSideParameters CoastSide { get; set; } = new StrengthIsoContactSideParameters();


		/// <summary>
		/// Copies every factor through each parameter's own Assign, and then copies the drive and
		/// coast side objects.
		/// </summary>
		public void Assign(StrengthIsoContactCoefficients other)
		{
			KHBetaDynamicFactor.Assign(other.KHBetaDynamicFactor);

			SigmaHlim.Assign(other.SigmaHlim);
			ContactHardness.Assign(other.ContactHardness);

			PinionPitsPermissible  = other.PinionPitsPermissible;
			GearPitsPermissible	   = other.GearPitsPermissible;

			ConactHardnessUnitPinion = other.ConactHardnessUnitPinion;
			ConactHardnessUnitWheel  = other.ConactHardnessUnitWheel;

			ZKFactor.Assign(other.ZKFactor);
			ZXFactor.Assign(other.ZXFactor);
			ZHypFactor.Assign(other.ZHypFactor);

			PoissonRatio.Assign(other.PoissonRatio);
			ElasticityModulus.Assign(other.ElasticityModulus);
			ZEFactor.Assign(other.ZEFactor);

			ZLFactor.Assign(other.ZLFactor);
			ZVFactor.Assign(other.ZVFactor);
			ZWFactor.Assign(other.ZWFactor);
			ZNTFactor.Assign(other.ZNTFactor);

			DriveSide.Assign(other.DriveSide);
			CoastSide.Assign(other.CoastSide);
		}

		internal void AssignDefaults(BevelStandardOperationalСharacteristicsIso strengthAnalysisIso)
		{
			// All defaults come from the contact stress tab of the computed ISO coefficients.
			BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.ContactStress contactStressCoefficients =
				strengthAnalysisIso.OutputParam.CoefficientsWindow.ContactStressTab;

			KHBetaDynamicFactor.Load(contactStressCoefficients.KHBetaDynamicFactor);

			SigmaHlim.Load(contactStressCoefficients.SigmaHlim);
			ContactHardness.Load(contactStressCoefficients.ContactHardness);

			ZKFactor.Load(contactStressCoefficients.ZKFactor);
			ZXFactor.Load(contactStressCoefficients.ZXFactor);
			ZHypFactor.Load(contactStressCoefficients.DriveSide.ZHypFactor);

			ZEFactor.Load(contactStressCoefficients.ZEFactor);

			ZLFactor.Load(contactStressCoefficients.ZLFactor);
			ZVFactor.Load(contactStressCoefficients.ZVFactor);
			ZWFactor.Load(contactStressCoefficients.ZWFactor);
			ZNTFactor.Load(contactStressCoefficients.ZNTFactor);

			// Each flank object loads from the matching side section of the same tab.
			DriveSide.AssignDefaults(contactStressCoefficients.DriveSide);
			CoastSide.AssignDefaults(contactStressCoefficients.CoastSide);
		}
	}

	/// <summary>
	/// Contact stress factors for one flank; one instance each serves the drive side and the coast
	/// side.
	/// </summary>
	public class StrengthIsoContactSideParameters
	{
		public DoubleDefaultParameter KHAlfaDynamicFactor { get; set; } = new DoubleDefaultParameter();

		public DoubleDefaultParameter ZMBFactor { get; set; } = new DoubleDefaultParameter();
		public DoubleDefaultParameter ZLSFactor { get; set; } = new DoubleDefaultParameter();
		public DoubleDefaultPair      ZRFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultParameter ZHypFactor { get; set; } = new DoubleDefaultParameter();


		/// <summary>
		/// Copies the flank factors; the same method serves both DriveSide and CoastSide.
		/// </summary>
		public void Assign(StrengthIsoContactSideParameters other)
		{
			KHAlfaDynamicFactor.Assign(other.KHAlfaDynamicFactor);

			ZMBFactor.Assign(other.ZMBFactor);
			ZLSFactor.Assign(other.ZLSFactor);
			ZHypFactor.Assign(other.ZHypFactor);
			ZRFactor.Assign(other.ZRFactor);
		}

		/// <summary>
		/// The caller passes the side section of the contact stress tab, so this method does not
		/// need to know which flank it fills.
		/// </summary>
		internal void AssignDefaults(BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.ContactStress.BySideParameters defaults)
		{
			KHAlfaDynamicFactor.Load(defaults.KHAlfaDynamicFactor);

			ZMBFactor.Load(defaults.ZMBFactor);
			ZLSFactor.Load(defaults.ZLSFactor);
			ZHypFactor.Load(defaults.ZHypFactor);
			ZRFactor.Load(defaults.ZRFactor);
		}
	}

	/// <summary>
	/// Coefficients for the tooth root bending check: the load factor, strength and hardness data,
	/// pinion and wheel factors, and per-flank factors.
	/// </summary>
	public class StrengthIsoBendingCoefficients
	{
		public DoubleDefaultParameter KFBetaDynamicFactor { get; set; } = new DoubleDefaultParameter();

		public DoubleDefaultPair      SigmaFlim { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair      BendingHardness { get; set; } = new DoubleDefaultPair();

		/// <summary>
		/// Hardness units for bending are stored separately from the contact hardness units and are
		/// copied by Assign only.
		/// </summary>
		public TypeHardnessUnit		  BendingHardnessUnitPinion { get; set; }
		public TypeHardnessUnit		  BendingHardnessUnitWheel { get; set; }

		public DoubleDefaultPair	  YSTFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair	  YRRelTFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair      YXFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair      YNTFactor { get; set; } = new DoubleDefaultPair();

		/// <summary>
		/// Bending side objects need geometry as well as analysis output, so their defaults take an
		/// extra argument and a side selector.
		/// </summary>
		public StrengthIsoBendingSideParameters DriveSide { get; set; } = new StrengthIsoBendingSideParameters();
		public StrengthIsoBendingSideParameters CoastSide { get; set; } = new StrengthIsoBendingSideParameters();


		/// <summary>
		/// Copies the common bending factors and hardness units, and then copies each flank object.
		/// </summary>
		public void Assign(StrengthIsoBendingCoefficients other)
		{
			KFBetaDynamicFactor.Assign(other.KFBetaDynamicFactor);

			SigmaFlim.Assign(other.SigmaFlim);
			BendingHardness.Assign(other.BendingHardness);

			BendingHardnessUnitPinion = other.BendingHardnessUnitPinion;
			BendingHardnessUnitWheel  = other.BendingHardnessUnitWheel;

			YSTFactor.Assign(other.YSTFactor);
			YRRelTFactor.Assign(other.YRRelTFactor);
			YXFactor.Assign(other.YXFactor);
			YNTFactor.Assign(other.YNTFactor);

			DriveSide.Assign(other.DriveSide);
			CoastSide.Assign(other.CoastSide);
		}

		/// <summary>
		/// Besides the ISO output, takes the geometry values prepared for the ISO strength
		/// calculation, which the flank objects read by side.
		/// </summary>
		internal void AssignDefaults(BevelStandardOperationalСharacteristicsIso strengthAnalysisIso, 
			BevelStandardGeometricalParameters.ForCalcStrengthIso forStrengthIso)
		{
			// All analysis defaults come from the bending stress tab of the computed coefficients.
			var bendingStressCoefficients = strengthAnalysisIso.OutputParam.CoefficientsWindow.BendingStressTab;

			KFBetaDynamicFactor.Load(bendingStressCoefficients.KFBetaDynamicFactor);

			SigmaFlim.Load(bendingStressCoefficients.SigmaFlim);
			BendingHardness.Load(bendingStressCoefficients.BendingHardness);

			YSTFactor.Load(bendingStressCoefficients.YSTFactor);
			YRRelTFactor.Load(bendingStressCoefficients.YRRelTFactor);
			YXFactor.Load(bendingStressCoefficients.YXFactor);
			YNTFactor.Load(bendingStressCoefficients.YNTFactor);

			// The side enum passed here must match the section passed with it, so that the drive
			// object reads drive-side geometry and the coast object reads coast-side geometry.
			DriveSide.AssignDefaults(bendingStressCoefficients.DriveSide, forStrengthIso, BevelSideType.DriveSide);
			CoastSide.AssignDefaults(bendingStressCoefficients.CoastSide, forStrengthIso, BevelSideType.CoastSide);
		}
	}

	/// <summary>
	/// Bending stress factors for one flank; RootRadius holds separate pinion and gear values in
	/// millimetres.
	/// </summary>
	public class StrengthIsoBendingSideParameters
	{
		public DoubleDefaultParameter KFAlfaDynamicFactor { get; set; } = new DoubleDefaultParameter();

		public DoubleDefaultParameter YEpsilonFactor { get; set; } = new DoubleDefaultParameter();
		public DoubleDefaultParameter YBSFactor { get; set; } = new DoubleDefaultParameter();
		public DoubleDefaultParameter YLSFactor { get; set; } = new DoubleDefaultParameter();
		public DoubleDefaultUnitPair  RootRadius { get; set; } = new DoubleDefaultUnitPair(0, StandardUnits.Length.Millimeter);
		public DoubleDefaultPair      YFAFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair      YSaFactor { get; set; } = new DoubleDefaultPair();
		public DoubleDefaultPair      YDeltaRelTFactor { get; set; } = new DoubleDefaultPair();

		/// <summary>
		/// Copies the flank factors through each parameter's own Assign; RootRadius is refilled by
		/// AssignDefaults.
		/// </summary>
		public void Assign(StrengthIsoBendingSideParameters other)
		{
			KFAlfaDynamicFactor.Assign(other.KFAlfaDynamicFactor);

			YEpsilonFactor.Assign(other.YEpsilonFactor);
			YBSFactor.Assign(other.YBSFactor);
			YLSFactor.Assign(other.YLSFactor);

			YFAFactor.Assign(other.YFAFactor);
			YSaFactor.Assign(other.YSaFactor);
			YDeltaRelTFactor.Assign(other.YDeltaRelTFactor);
		}

		/// <summary>
		/// Takes analysis factors from the side section and geometry values from forStrengthIso,
		/// using the side argument to pick that flank's values.
		/// </summary>
		internal void AssignDefaults(BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.BendingStress.BySideParameters defaults, 
			BevelStandardGeometricalParameters.ForCalcStrengthIso forStrengthIso, BevelSideType side)
		{
			KFAlfaDynamicFactor.Load(defaults.KFAlfaDynamicFactor);

			YEpsilonFactor.Load(defaults.YEpsilonFactor);
			YBSFactor.Load(defaults.YBSFactor);
			YLSFactor.Load(defaults.YLSFactor);
			// Geometry values are kept per side, and GetValue(side) returns the entry for this
			// flank, separately for pinion and wheel.
			RootRadius.Pinion.Load(forStrengthIso.FilletRadiusCoefficientPinion.GetValue(side));
			RootRadius.Gear.Load(forStrengthIso.FilletRadiusCoefficientWheel.GetValue(side));
			YFAFactor.Load(defaults.YFAFactor);
			YSaFactor.Load(defaults.YSaFactor);
			YDeltaRelTFactor.Load(defaults.YDeltaRelTFactor);
		}
	}
}
