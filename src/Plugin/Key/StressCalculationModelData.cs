/*
 * Holds plain property bags for a key connection calculation: operating inputs with their enable
 * flags, shaft and hub placement and minimum-size info, and the stress calculation settings and
 * results. Nothing here computes, because other code sets and reads every value. The initializers
 * below are therefore the only values an instance has before that code runs. Operating inputs and
 * most calculated results start at zero, while most numeric settings start at fixed defaults.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Key
{
	internal class OperationParametersModelData
	{
		public double InputTorque_iT { get; set; }
		public double InputRorationSpeed_iRS { get; set; }
		public double InputPower_iP { get; set; }

		/// <summary>
		/// A fresh instance has the torque and rotation speed flags set and the power flag cleared.
		/// </summary>
		public bool IsInputTorqueEnable { get; set; } = true;
		public bool IsInputRotationSpeedEnable { get; set; } = true;
		public bool IsInputPowerEnable { get; set; }
	}

	internal class InfoModelData
	{
		public double AngleBetweenShaftAndHubLCSs { get; set; }
		public double ShaftHubStartOffset { get; set; }
		/// <summary>
		/// Defaults to true, while the angle and offset above start at zero.
		/// </summary>
		public bool AreShaftAndHubCoDirected { get; set; } = true;
		public TFlex.Gears.Plugin.Connector.Wheel.HubBoreType HubBoreType { get; set; }
		public TFlex.Gears.Plugin.Shaft.ConeSide ConeSide { get; set; }
		public double ShaftSlope { get; set; }
		public double ShaftStepLength { get; set; }
		public double HubLength { get; set; }
		public double MinKeyLengthOnShaft_mKLSh { get; set; }
		public double MinKeyLengthOnHub_mKLH { get; set; }
		public double MinHubLength_mHL { get; set; }
		public double MinPassingHubDiameter_mPHD { get; set; }
		/// <summary>
		/// General errors and stress calculation errors are kept in two independent flags, and both
		/// start false.
		/// </summary>
		public bool IsThereErrors { get; set; }
		public bool IsThereStressCalculationErrors { get; set; }
		public bool IsCylindricalKeywayLengthManualInput { get; set; }
	}

	internal class StressCalculationModelData
	{
		public bool IsCurrentPoint { get; set; }
		public KeyMaterialType KeyMaterialType { get; set; }
		public ShaftMaterialType ShaftMaterialType { get; set; }
		public HubMaterialType HubMaterialType { get; set; }
		public MaterialPlasticityType KeyMaterialPlasticityType { get; set; }
		public MaterialPlasticityType ShaftMaterialPlasticityType { get; set; }
		public MaterialPlasticityType HubMaterialPlasticityType { get; set; }

		public CalculationMethodForParallelKey CalculationMethodForParallelKey { get; set; }
		public CalculationMethodForWoodruffKey CalculationMethodForWoodruffKey { get; set; }
		public CalculationMethodForTaperKey CalculationMethodForTaperKey { get; set; }
		public CalculationMethodForTangentialKey CalculationMethodForTangentialKey { get; set; }
		public CalculationMethodForCylindricalKey CalculationMethodForCylindricalKey { get; set; }

		public bool IsTherePreload { get; set; }
		public double OverLoadFactor_OF { get; set; }
		public double MaximumTorque_MT { get; set; }
		public double NominalTorque_NT { get; set; }
		public double AdditionalNominalTorque_aNT { get; set; }
		public double CurrentMaxInterferenceFitValue { get; set; }
		public bool IsCurrentMaxInterferenceFitValueUsed { get; set; }

		public TypeOfLoadOfDrivingMachine TypeOfLoadOfDrivingMachine { get; set; }
		public TypeOfLoadOfDrivenMachine TypeOfLoadOfDrivenMachine { get; set; }
		public bool IsApplicationfactorInputManually { get; set; }

		public bool IsThereReverse { get; set; }
		public double MaximumReverseTorque_mRT { get; set; }

		/// <summary>
		/// Calculated stresses and safety factors have no initializer, so they read zero until a
		/// calculation stores results.
		/// </summary>
		public double CalculatedKeyStress_cKS { get; set; }
		public double CalculatedShaftStress_cShS { get; set; }
		public double CalculatedHubStress_cHS { get; set; }
		public double CalculatedKeySafityFactor_cKS { get; set; }
		public double CalculatedShaftSafityFactor_cShS { get; set; }
		public double CalculatedHubSafityFactor_cHS { get; set; }

		public double MinAllowableKeyLength_minAKL { get; set; }

		public bool IsMinAllowableKeyLengthChanged { get; set; }

		public double MaximumNominalTorqueNiemannMethod { get; set; }
		public double MaximumMaximumTorqueNiemannMethod { get; set; }

		public double MaximalFrictionTorque { get; set; }
		public double MaximalMaximumTorque { get; set; }

		/// <summary>
		/// All three calculation targets default to MaximumStress, each in its own enum.
		/// </summary>
		public CalculationTarget CalculationTarget { get; set; } = CalculationTarget.MaximumStress;
		public CalculationTargetForWoodruffKey CalculationTargetForWoodruffKey { get; set; } = CalculationTargetForWoodruffKey.MaximumStress;
		public CalculationTargetForTangentialKey CalculationTargetForTangentialKey { get; set; } = CalculationTargetForTangentialKey.MaximumStress;

		public bool IsShaftHubSlidingEnabled { get; set; }

		internal double KeyGeometryFactor { get; set; } = 1.0;

		/// <summary>
		/// Shaft and hub start with the same Poisson factor of 0.3 and elasticity value of 206000,
		/// so they differ only after one side is edited.
		/// </summary>
		public double ShaftPoissonFactor { get; set; } = 0.3;
		public double ShaftElasticityValue { get; set; } = 206000d;

		public double HubPoissonFactor { get; set; } = 0.3;
		public double HubElasticityValue { get; set; } = 206000d;

		public double KeyMaterialStressLimit { get; set; } = 600.0;
		public double ShaftMaterialStressLimit { get; set; } = 600.0;
		public double HubMaterialStressLimit { get; set; } = 600.0;

		/// <summary>
		/// The shared desirable safety factor and the three per-part ones all start at 2.0, so the
		/// default requirement is the same whether UseOneSafetyFactor is true or false.
		/// </summary>
		public double DesirableSafetyFactor { get; set; } = 2.0;
        public double DesirableKeySafetyFactor { get; set; } = 2.0;
        public double DesirableShaftSafetyFactor { get; set; } = 2.0;
        public double DesirableHubSafetyFactor { get; set; } = 2.0;

		public double FrictionFactor { get; set; } = 0.17;

		public double MaximumNormalStress_mNS { get; set; } = 590.0;
		public double MaximumShearStress_mSS { get; set; } = 590.0;

		public double MaximumNormalTorque_mNT { get; set; } = 500.0;
		public double MaximumShearTorque_mST { get; set; } = 500.0;

		/// <summary>
		/// These two start equal to the maximum normal and shear stresses above, 590 each, unlike
		/// the calculated key, shaft and hub values, which start at zero.
		/// </summary>
		public double CalculatedNormalStress_cNS { get; set; } = 590.0;
		public double CalculatedShearStress_cSS { get; set; } = 590.0;

		public double FrictionTorque_FT { get; set; } = 3000.0;

		public double ApplicationFactor_aF { get; set; } = 1.0;

		/// <summary>
		/// Both frequencies are long integers, starting at 1 and 1000.
		/// </summary>
		public long FrequencyOfChangeOfDirection_fchD { get; set; } = 1;

		public long FrequencyOfMaximumLoads_fML { get; set; } = 1000;

		public double ShaftKeywayEdgeChamfer_shKWEC { get; set; } = 0.1;

		public double HubKeywayEdgeChamfer_sKWEC { get; set; } = 0.1;
		public double HubBigOutsideDiameter_hBOD { get; set; } = 80.0;
		public double HubSmallOutsideDiameter_hSOD { get; set; } = 80.0;

		public double AZeroDistance_aZD { get; set; } = 40.0;
		public double ActiveHubWidthAtD2_ahWD { get; set; } = 60.0;
		public double HubWidthAtD2_hWD { get; set; } = 60.0;
		public double HubWidthAtD1_hWD { get; set; } = 60.0;

		public int ActiveLoadPositionOnHub { get; set; } = 50;

		/// <summary>
		/// Both precisions default to 1e-3, and the friction torque step count defaults to 100.
		/// </summary>
		public double KeyLengthSearchPrecision_kLSP { get; set; } = 1e-3;
		public double TorquesSearchPrecision_tSP { get; set; } = 1e-3;
		public int NumberOfStepsForFrictionTorque { get; set; } = 100;

		public double HubLengthAtShaftDiameter_hLAShD { get; set; } = 60.0;

		/// <summary>
		/// Starts as an empty list, so readers can enumerate it without a null check unless a
		/// caller assigns null.
		/// </summary>
		public System.Collections.Generic.List<TorqueValues> TorqueValues { get; set; } = new System.Collections.Generic.List<TorqueValues>();

		public double ShaftTensileStrength_sTS { get; set; } = 600.0;
		public double HubTensileStrength_hTS { get; set; } = 600.0;
		public double KeyTensileStrength_kTS { get; set; } = 600.0;

		/// <summary>
		/// All four flags start true, so an instance read before any calculation has no part
		/// flagged as failing.
		/// </summary>
		public bool IsAssemblySafe { get; set; } = true;
		public bool IsKeySafe { get; set; } = true;
		public bool IsShaftSafe { get; set; } = true;
		public bool IsHubSafe { get; set; } = true;

		public bool UseOneSafetyFactor { get; set; } = true;

		public double KeySupportFactor { get; set; } = 1.1;
		public double ShaftSupportFactor { get; set; } = 1.3;

		/// <summary>
		/// Each of the three pressure flags starts true.
		/// </summary>
		public bool IsPressureOnKeyTakenIntoAccount { get; set; } = true;
		public bool IsPressureOnShaftTakenIntoAccount { get; set; } = true;
		public bool IsPressureOnHubTakenIntoAccount { get; set; } = true;
	}
}
