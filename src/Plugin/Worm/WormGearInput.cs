/*
 * Gathers every input group of a worm gear pair together with the prototype mode, fragment paths,
 * four Lcs ids and assembly rotations. The groups cover geometry, main parameters, standardized
 * and tool data for cylindrical and globoid worms, correction, positioning, precision, control,
 * accuracy and strength. GetInputParameters lists the exposed parameters in a fixed order, and
 * InitializeHolders walks that order to give each one a reference id counting up from 1000.
 * Computed results come back through LoadIntermediate, which passes the computed data to each
 * group and then takes the error codes. Assign copies state from another instance into the
 * existing sub-objects, and the SetBy methods switch subcommand and prototype modes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TFlex.Gears.Bevel;
using TFlex.Gears.Worm.Calculation;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Worm
{
    public class WormGearInput : IVariableHolder
    {
        /// <summary>
        /// Marked XmlIgnore, so XmlSerializer neither writes nor reads it. A deserialized instance
        /// starts at -1 until Assign copies a value from another instance.
        /// </summary>
        [XmlIgnore]
        public int CurrentOwnerSubCommandNumber { get; set; } = -1;

        /// <summary>
        /// Base of the reference ids handed out by InitializeHolders: the entry at position i of
        /// GetInputParameters gets id 1000 + i, so Module gets 1000 and MainParamsInput.Ratio gets
        /// 1001.
        /// </summary>
        private const int ParametersReferenceIdOffset = 1000;

        /// <summary>
        /// Per-object prototype state whose type lives in the Bevel namespace. Assign copies its
        /// four members into this existing object instead of replacing the reference, and the SetBy
        /// methods change its modes.
        /// </summary>
        public Bevel.GearPrototypeModeByObject PrototypeMode { get; set; } = new Bevel.GearPrototypeModeByObject();
        /// <summary>
        /// Both fragment paths start as empty strings rather than null and are copied unchanged by
        /// Assign.
        /// </summary>
        public string WormRelativeFragmentPath { get; set; } = "";
        public string WheelRelativeFragmentPath { get; set; } = "";

        /// <summary>
        /// Every group is created at construction, so GetInputParameters and LoadIntermediate can
        /// reach into them on a freshly constructed instance without null checks.
        /// </summary>
        public GeometryInput GeometryInput { get; set; } = new GeometryInput();
        public MainParamsInput MainParamsInput { get; set; } = new MainParamsInput();
        /// <summary>
        /// Cylindrical and globoid variants of the standardized and tool inputs are kept side by
        /// side, each with its own entries in GetInputParameters.
        /// </summary>
        public StandardizedInput StandardizedInput { get; set; } = new StandardizedInput();
        public GloboidStandardizedInput GloboidStandardizedInput { get; set; } = new GloboidStandardizedInput();
        public ToolInput ToolInput { get; set; } = new ToolInput();
        public GloboidToolInput GloboidToolInput { get; set; } = new GloboidToolInput();
        public CorrectionInput CorrectionInput { get; set; } = new CorrectionInput();
        public PositioningInput PositioningInput { get; set; } = new PositioningInput();
        public PrecisionInput PrecisionInput { get; set; } = new PrecisionInput();
        public StandardControllInput StandardControllInput { get; set; } = new StandardControllInput();
        public AccuracyInput AccuracyInput { get; set; } = new AccuracyInput();
        public StrengthInput StrengthInput { get; set; } = new StrengthInput();
        /// <summary>
        /// Starts as Ok. It is replaced with the checker's codes at the end of each
        /// LoadIntermediate that has data, and by Assign.
        /// </summary>
        public WormErrorCode ErrorCodes { get; set; } = WormErrorCode.Ok;
        public WormGearingOnPluginBinding OnPluginBindingParam { get; set; } = new WormGearingOnPluginBinding();

        /// <summary>
        /// Creates no parameter holders. XmlSerializer needs this public parameterless constructor;
        /// InitializeHolders must be called with an owner afterwards, which is what the
        /// ProxyOperation overload does.
        /// </summary>
        public WormGearInput()
        { }

        public WormGearInput(ProxyOperation proxyOperation)
        {
            InitializeHolders(proxyOperation);
        }

        #region IVariableHolder

        /// <summary>
        /// Yields the parameters in a fixed order, and InitializeHolders turns each position into a
        /// reference id, so an entry's id minus 1000 is its position. Reordering, inserting or
        /// removing an entry shifts the id of every entry after it, while appending at the end
        /// keeps existing ids. Entries may be null and still occupy a position.
        /// </summary>
        public IEnumerable<InputParameter> GetInputParameters()
        {
            // Position 0, reference id 1000.
            yield return GeometryInput.Module;
            yield return MainParamsInput.Ratio;
            yield return MainParamsInput.WormTeethNumber;
            yield return MainParamsInput.WheelTeethNumber;
            yield return MainParamsInput.CenterDistance;
            yield return MainParamsInput.WheelProfileShiftCoefficient;
            yield return MainParamsInput.ReferenceDiameter;
            yield return MainParamsInput.ReferenceLeadAngle;
            yield return MainParamsInput.WormDepth;
            yield return MainParamsInput.WheelDepth;
            yield return MainParamsInput.AxialBacklash;
            yield return StandardizedInput.WormHaCoefficient;
            yield return StandardizedInput.WheelHaCoefficient;
            yield return StandardizedInput.WormHfCoefficient;
            yield return StandardizedInput.WheelHfCoefficient;
            yield return ToolInput.ToolNormalPressureAngle;
            yield return ToolInput.ToolTransversePressureAngle;
            yield return ToolInput.GrindingWheelOutsideDiameter;
            yield return ToolInput.GrindingWheelCurvatureRadius;
            yield return CorrectionInput.WheelOutsideDiameter;
            yield return CorrectionInput.ThroatFormRadius;
            // Precision and chamfer entries sit inside this first block, so the list is grouped by
            // position, not by input group.
            yield return PrecisionInput.LoftPrecision;
            // Chamfer parameters for Pinion, Gear, PinionRight and GearRight take three entries
            // each, positions 22 to 33.
            yield return CorrectionInput.ChamferParameters.Pinion.FirstOffset;
            yield return CorrectionInput.ChamferParameters.Pinion.SecondOffset;
            yield return CorrectionInput.ChamferParameters.Pinion.Angle;
            yield return CorrectionInput.ChamferParameters.Gear.FirstOffset;
            yield return CorrectionInput.ChamferParameters.Gear.SecondOffset;
            yield return CorrectionInput.ChamferParameters.Gear.Angle;
            yield return CorrectionInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
            yield return CorrectionInput.ChamferParameters.PinionRight.Parameters.SecondOffset;
            yield return CorrectionInput.ChamferParameters.PinionRight.Parameters.Angle;
            yield return CorrectionInput.ChamferParameters.GearRight.Parameters.FirstOffset;
            yield return CorrectionInput.ChamferParameters.GearRight.Parameters.SecondOffset;
            yield return CorrectionInput.ChamferParameters.GearRight.Parameters.Angle;
            yield return MainParamsInput.DiameterQuotient;
            yield return MainParamsInput.GostProfileShiftCoefficient;
            yield return StandardizedInput.PressureAngle;
            yield return StandardizedInput.ThreadDepthCoefficient;
            yield return StandardizedInput.TipThreadDepthCoefficientNumeric;
            yield return StandardizedInput.ThreadCalcDepthCoefficient;
            yield return StandardizedInput.CurvatureCoeff;
            yield return ToolInput.DepthCoeff;
            yield return ToolInput.AddendumCoeff;
            yield return ToolInput.ThicknessCoeff;
            yield return ToolInput.CurvatureCoeff;
            yield return ToolInput.DiameterQuotient;
            yield return ToolInput.TeethNumber;

            // Cylindrical GOST accuracy results begin at position 47 (id 1047), after the 47
            // geometry, main, standardized, tool, correction, precision and chamfer entries above.
            yield return AccuracyInput.Gost.Results.ParameterFr;
            yield return AccuracyInput.Gost.Results.ParameterFc;
            yield return AccuracyInput.Gost.Results.ParameterFdoubleDashi;
            yield return AccuracyInput.Gost.Results.ParameterFdashi;
            yield return AccuracyInput.Gost.Results.ParameterFdashio;
            yield return AccuracyInput.Gost.Results.KParameterWheel;
            yield return AccuracyInput.Gost.Results.ParameterFpk;
            yield return AccuracyInput.Gost.Results.ParameterFp;
            yield return AccuracyInput.Gost.Results.Parameter_fhs;
            yield return AccuracyInput.Gost.Results.Parameter_fh;
            yield return AccuracyInput.Gost.Results.Parameter_fhk;
            yield return AccuracyInput.Gost.Results.Parameter_fPx;
            yield return AccuracyInput.Gost.Results.Parameter_fPxk;
            yield return AccuracyInput.Gost.Results.Parameter_ff1;
            yield return AccuracyInput.Gost.Results.Parameter_fr;
            yield return AccuracyInput.Gost.Results.Parameter_fPt;
            yield return AccuracyInput.Gost.Results.Parameter_ff2;
            yield return AccuracyInput.Gost.Results.Parameter_fdoubledashi;
            yield return AccuracyInput.Gost.Results.Parameter_fzzo;
            yield return AccuracyInput.Gost.Results.Parameter_fzk;
            yield return AccuracyInput.Gost.Results.Parameter_fa;
            yield return AccuracyInput.Gost.Results.Parameter_fx;
            yield return AccuracyInput.Gost.Results.Parameter_fsumm;
            yield return AccuracyInput.Gost.Results.Parameter_jnmin;
            yield return AccuracyInput.Gost.Results.ParameterEss;
            yield return AccuracyInput.Gost.Results.ParameterTs;
            yield return PrecisionInput.WormProfileSplineDegree;
            yield return PrecisionInput.WheelProfileSplineDegree;
            yield return PrecisionInput.SweepPrecision;

            // DIN 3967 results start at position 76 (id 1076), after the 29 GOST and precision
            // entries above.
            yield return AccuracyInput.Din.Din3967Results.Asne.Pinion;
            yield return AccuracyInput.Din.Din3967Results.Asne.Gear;
            yield return AccuracyInput.Din.Din3967Results.Asni.Pinion;
            yield return AccuracyInput.Din.Din3967Results.Asni.Gear;
            yield return AccuracyInput.Din.Din3967Results.Tsn.Pinion;
            yield return AccuracyInput.Din.Din3967Results.Tsn.Gear;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Falfa1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Falfa2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fdashi1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fdashi1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fdashi2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fdashi2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_ffalfa1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_ffalfa2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fHalfa1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fHalfa2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fp2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fp2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fpx;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fpz;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fr1;
            yield return AccuracyInput.Din.Din3967Results.Parameter_Fr2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fu2;
            yield return AccuracyInput.Din.Din3967Results.Parameter_fux;

            // Strength inputs begin at position 100 (id 1100), after the 24 DIN entries.
            yield return StrengthInput.IsoAndDin.Loading.DynamicFactor_KA;
            yield return StrengthInput.IsoAndDin.Loading.LifeTime_Lh;
            // A null entry yields no parameter, and InitializeHolders skips it with ?. but still
            // advances the id. These two take ids 1102 and 1103, so StartPerHourNumber_NS stays at
            // 1104.
            yield return null;
            yield return null;
            yield return StrengthInput.IsoAndDin.Loading.StartPerHourNumber_NS;
            yield return StrengthInput.IsoAndDin.Lubrication.KinematicViscosity_nu100;
            yield return StrengthInput.IsoAndDin.Lubrication.KinematicViscosity_nu40;
            yield return StrengthInput.IsoAndDin.Lubrication.LubricantDensity_rooil;
            yield return StrengthInput.IsoAndDin.Lubrication.OilEntranceTemperature_Thetain;
            yield return StrengthInput.IsoAndDin.Lubrication.OilEntranceTemperature_Thetaout;
            yield return StrengthInput.IsoAndDin.Lubrication.SprayQuantity_Qoil;
            yield return StrengthInput.IsoAndDin.Material.WormFlanksRoughness_Rz1;
            yield return StrengthInput.IsoAndDin.Other.BearingSpacing_l1;
            yield return StrengthInput.IsoAndDin.Other.BearingSpacing_l11;
            yield return StrengthInput.IsoAndDin.Other.BearingSpacing_l12;
            yield return StrengthInput.IsoAndDin.Other.RimThickness_sk;
            yield return StrengthInput.IsoAndDin.Other.AmbientTemperature_Theta0;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.MeanLubricantFilmThickness_hstar;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.BaseFrictionCoefficient_mu0T;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.SizeFactor_YS;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.GeometryFactor_YG;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.MaterialFactor_YW;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.GeometryFactor_YR;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.IdleRunningPowerLoss_PV0;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.BearingPowerLoss_PVLR;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.SealingPowerLoss_PVD;
            yield return StrengthInput.IsoAndDin.Coeff.EfficiencyTab.MeshingPowerLoss_PVz;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.ReferenceWearIntensity_JOT;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.LubricantStructureFactor_WS;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.StartFactor_WNS;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.PressureFactor_WH;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.MeanSlidingPath_sstar;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.MaterialLossLimit_deltamlim;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.ToothRootThicknessLoss_deltas;
            yield return StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.WheelElasticityModulus_E2;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.WheelPoissonRatio_nu2;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.ElasticityEquivalentModulus_Ered;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.MeanHertzianStress_pstarm;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.PittingStrength_SigmaHlimT;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.LifeFactor_Zh;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.VelocityFactor_Zv;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.SizeFactor_Zs;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.GearRatioFactor_Zu;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.LubricantFactor_Zoil;
            yield return StrengthInput.IsoAndDin.Coeff.PittingResistanceTab.MeanContactStressLimit_SigmaHG;
            yield return StrengthInput.IsoAndDin.Coeff.DeflectionTab.DeflectionLimitingValue_deltalim;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.ContactFactor_Yepsilon;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.FormFactor_YF;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.MeanToothRootThickness_sft2;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.LeadFactor_Ygamma;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.RimThicknessFactor_YK;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.LifeFactor_YNL;
            yield return StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG;
            yield return StrengthInput.IsoAndDin.Coeff.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim;
            yield return StrengthInput.IsoAndDin.Coeff.TemperatureTab.CoolingCapacity_PK;
            // More GOST accuracy results follow the strength block, starting at position 158 (id
            // 1158). Moving them next to the other GOST results would renumber every later entry.
            yield return AccuracyInput.Gost.Results.ParameterEsi;
            yield return AccuracyInput.Gost.Results.ParameterEss2;
            yield return AccuracyInput.Gost.Results.ParameterTs2;
            yield return AccuracyInput.Gost.Results.ParameterEsi2;
            yield return StandardControllInput.Gost.RollDiameter_D;

            // DIN control entries start at position 163 (id 1163), followed by the globoid
            // standardized, tool and accuracy entries.
            yield return StandardControllInput.Din.RollDiameter_D;
            yield return StandardControllInput.Din.RollDiameterWheel_D;
            yield return StandardControllInput.Din.WheelMeasureTeethNumber_k;
            yield return StandardControllInput.Din.HeightChord_h;
            yield return StandardControllInput.Din.HeightChordWheel_h;
            yield return GloboidStandardizedInput.PressureAngle;
            yield return GloboidStandardizedInput.GostCurvatureCoefficientWorm_rof1;
            yield return GloboidStandardizedInput.GostDepthCoefficientWorm_h1;
            yield return GloboidStandardizedInput.GostRadialGapWheel;
            yield return GloboidStandardizedInput.GostRadialGapWorm;
            yield return GloboidStandardizedInput.GostReferenceAddendumCoefficientWorm_ha1;
            yield return GloboidStandardizedInput.GostReferenceAxialThicknessCoefficientWorm_sxl;
            yield return GloboidToolInput.GostReferenceAddendumCoefficientToolWorm_ha10;
            yield return GloboidToolInput.GostTipRadiusCoefficientToolWorm_rok10;
            yield return MainParamsInput.GloboidWormEffHalfAngle;
            yield return AccuracyInput.Gost.GloboidResults.KParameterWheel;
            yield return AccuracyInput.Gost.GloboidResults.ParameterEss;
            yield return AccuracyInput.Gost.GloboidResults.ParameterTs1;
            yield return AccuracyInput.Gost.GloboidResults.ParameterTs2;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fa;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_Fc;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_Fdashi;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_ff1;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_ff2;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fh;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fhk;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_Fp;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_Fpk;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fPt2;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fPx;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fPxk;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_Fr;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fsumm;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_Fvj;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fx1;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fx2;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fzk;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_fzzo;
            yield return AccuracyInput.Gost.GloboidResults.Parameter_jnmin;

            // Two more null positions, ids 1202 and 1203, keep the globoid AGMA bearing spacings
            // at ids 1204 to 1206.
            yield return null;
            yield return null;
            yield return StrengthInput.GloboidAGMA.BearingSpacing_l1;
            yield return StrengthInput.GloboidAGMA.BearingSpacing_l11;
            yield return StrengthInput.GloboidAGMA.BearingSpacing_l12;

            // The positioning rotations and the torque and speed inputs close the list at ids 1207
            // to 1210, for 211 positions in all.
            yield return PositioningInput.BindingAdditionalRotationWorm;
            yield return PositioningInput.BindingAdditionalRotationWheel;
            yield return StrengthInput.Torque_T;
            yield return StrengthInput.RotationalSpeed_n;
        }

        #endregion IVariableHolder

        /// <summary>
        /// Excluded from XML like CurrentOwnerSubCommandNumber, so it reads back as false.
        /// SetBySubcommandMode and SetByOriginalMode set it, and Assign copies it.
        /// </summary>
        [XmlIgnore]
        public bool IsInSubcommandMode { get; set; }

        /// <summary>
        /// Held apart from PrototypeMode.IsDifferentObjectsMode; Assign copies the two
        /// independently.
        /// </summary>
        public bool IsDifferentObjectsMode { get; set; } = false;

        /// <summary>
        /// The four Lcs id values are plain numbers that stay 0 until set, and Assign copies each
        /// one directly.
        /// </summary>
        public ulong WormBaseLcsId { get; set; }
        public ulong WheelBaseLcsId { get; set; }
        public ulong WormBindingLcsId { get; set; }
        public ulong WheelBindingLcsId { get; set; }

        /// <summary>
        /// The two rotations, IsGeometryFrozen and IsBodyPrototypeMode are stored values with no
        /// logic here. They default to 0 or false and are copied by Assign.
        /// </summary>
        public double WormXRotationInAssembly { get; set; }
        public double WheelYRotationInAssembly { get; set; }
        public bool IsGeometryFrozen { get; set; }
        public bool IsBodyPrototypeMode { get; set; } = false;

        /// <summary>
        /// When computedWormData or its WormGearData is null, the method returns before touching
        /// anything, ErrorCodes included. Otherwise each group loads its part of the computed data.
        /// Main params also get gearPair, while correction and tool inputs also get this whole
        /// input. Error codes are taken last. Geometry, positioning and precision inputs are not
        /// loaded here.
        /// </summary>
        internal void LoadIntermediate(WormGearPair gearPair, ComputedWormData computedWormData)
        {
            var result = computedWormData?.WormGearData;
            if (result == null) return;

            MainParamsInput.LoadIntermediate(computedWormData, gearPair);
            CorrectionInput.LoadIntermediate(computedWormData, this);
            StandardizedInput.LoadIntermediate(computedWormData);
            GloboidStandardizedInput.LoadIntermediate(computedWormData);
            ToolInput.LoadIntermediate(computedWormData, this);
            GloboidToolInput.LoadIntermediate(computedWormData);
            AccuracyInput.LoadIntermediate(computedWormData);
            StandardControllInput.LoadIntermediate(computedWormData);
            StrengthInput.LoadIntermediate(computedWormData);

            ErrorCodes = result.CheckParameters.ErrorCodes;
        }

        /// <summary>
        /// Only the main parameters take the binding info and gear pair.
        /// </summary>
        internal void LoadBindingInfo(WormBindingGeometry.Info bindingInfo, WormGearPair wormGear)
        {
            MainParamsInput.LoadBindingInfo(bindingInfo, wormGear);
        }

        /// <summary>
        /// Copies state from other into this instance, writing into the sub-objects this instance
        /// already holds rather than taking other's references. The two XmlIgnore members are
        /// copied as well, so subcommand state carries over even though it does not survive XML.
        /// </summary>
        public void Assign(WormGearInput other)
        {
            IsInSubcommandMode = other.IsInSubcommandMode;
            CurrentOwnerSubCommandNumber = other.CurrentOwnerSubCommandNumber;
            IsDifferentObjectsMode = other.IsDifferentObjectsMode;

            // PrototypeMode is copied member by member, which keeps this instance's own object.
            PrototypeMode.Gearing = other.PrototypeMode.Gearing;
            PrototypeMode.FirstObject = other.PrototypeMode.FirstObject;
            PrototypeMode.SecondObject = other.PrototypeMode.SecondObject;
            PrototypeMode.IsDifferentObjectsMode = other.PrototypeMode.IsDifferentObjectsMode;

            WormRelativeFragmentPath = other.WormRelativeFragmentPath;
            WheelRelativeFragmentPath = other.WheelRelativeFragmentPath;

            WormBaseLcsId = other.WormBaseLcsId;
            WheelBaseLcsId = other.WheelBaseLcsId;
            WormBindingLcsId = other.WormBindingLcsId;
            WheelBindingLcsId = other.WheelBindingLcsId;

            // Each group copies through its own Assign. GeometryInput.Assign copies the mode
            // selections and UserModule and leaves its Module parameter object as it is.
            GeometryInput.Assign(other.GeometryInput);
            MainParamsInput.Assign(other.MainParamsInput);
            PrecisionInput.Assign(other.PrecisionInput);
            CorrectionInput.Assign(other.CorrectionInput);
            PositioningInput.Assign(other.PositioningInput);
            AccuracyInput.Assign(other.AccuracyInput);
            StandardControllInput.Assign(other.StandardControllInput);
            StrengthInput.Assign(other.StrengthInput);

            WormXRotationInAssembly = other.WormXRotationInAssembly;
            WheelYRotationInAssembly = other.WheelYRotationInAssembly;
            IsGeometryFrozen = other.IsGeometryFrozen;
            IsBodyPrototypeMode = other.IsBodyPrototypeMode;
            ErrorCodes = other.ErrorCodes;
            OnPluginBindingParam.Assign(other.OnPluginBindingParam);
        }

        /// <summary>
        /// Gives each listed parameter a holder owned by owner, with ids counting up from 1000 in
        /// GetInputParameters order. A null entry gets no holder but still uses up its id; for
        /// example, the nulls at positions 102 and 103 leave StartPerHourNumber_NS at 1104. Calling
        /// the method again walks the same list and calls CreateHolder again with the same ids.
        /// </summary>
        public void InitializeHolders(ProxyOperation owner)
        {
            int referenceId = ParametersReferenceIdOffset;
            foreach (var parameter in GetInputParameters())
            {
                parameter?.CreateHolder(referenceId, owner);
                // The increment stays outside the null check so that positions and ids never drift
                // apart.
                referenceId++;
            }
        }

        public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
        {
        }

        /// <summary>
        /// Only the accuracy group is prepared before a recalculation; no other group is called
        /// here.
        /// </summary>
        public void OnBeforeRecalculate()
        {
            AccuracyInput.OnBeforeRecalculate();
        }

        /// <summary>
        /// Enters subcommand mode and sets the gearing prototype to ToothCavities. The first and
        /// second object modes keep whatever they had.
        /// </summary>
        internal void SetBySubcommandMode()
        {
            IsInSubcommandMode = true;
            PrototypeMode.SetGearingMode(GearPrototypeMode.ToothCavities);
        }

        /// <summary>
        /// Leaves subcommand mode and sets Full for one object. Worm selects the first object, and
        /// any other value selects the second. Gearing mode is not changed, so a ToothCavities set
        /// earlier by SetBySubcommandMode remains.
        /// </summary>
        internal void SetByOriginalMode(TFlex.Gears.Worm.WormToothType unusedObject)
        {
            IsInSubcommandMode = false;
            if (unusedObject == TFlex.Gears.Worm.WormToothType.Worm)
            {
                PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Full);
            }
            else
            {
                PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Full);
            }
        }
    }
}
