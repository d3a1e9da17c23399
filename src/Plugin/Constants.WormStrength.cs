/*
 * Holds display descriptors for worm gear strength and inspection parameters. Each static field
 * pairs a localized name read from the plugin resources with a short symbol string and, where one
 * is given, a unit from the model's standard unit set. The ISO group lists input coefficients for
 * efficiency, wear, pitting, deflection, tooth root and temperature, then result values for the
 * same checks. The AGMA group covers globoid worm loads, coefficients and results, and the GOST
 * group covers worm measuring dimensions. Because the fields are static readonly, each descriptor
 * is built once, when its class is first used, and every reader then shares that one object.
 */
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    internal static partial class Constants
    {
        internal partial class WormStrengthParametersIso
        {
            /// <summary>
            /// Efficiency inputs start here. Each resource property is read once, while the static
            /// fields are initialized, so the label text keeps whatever resource culture was active
            /// at that moment. h* and μ0T pass no unit argument.
            /// </summary>
            internal static readonly ParameterNameInfo MeanLubricantFilmThickness_hstar = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_MeanLubricantFilmThickness_hstar, "h*");
            internal static readonly ParameterNameInfo BaseFrictionCoefficient_mu0T = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_BaseFrictionCoefficient_mu0T, "μ0T");
            /// <summary>
            /// YS, Yɢ, Yw and YR pass no unit argument, like the other efficiency factors. Yɢ uses
            /// a small capital letter and Yw a lowercase one, so their symbol strings are not plain
            /// uppercase.
            /// </summary>
            internal static readonly ParameterNameInfo SizeFactor_YS = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_SizeFactor_YS, "YS");
            internal static readonly ParameterNameInfo GeometryFactor_YG = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_GeometryFactor_YG, "Yɢ");
            internal static readonly ParameterNameInfo MaterialFactor_YW = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_MaterialFactor_YW, "Yw");
            internal static readonly ParameterNameInfo GeometryFactor_YR = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_GeometryFactor_YR, "YR");
            /// <summary>
            /// PV0, PVLR, PVD and PVz all pass Watt. The result PV later in this class passes Watt
            /// as well, so the component losses and the total are shown in the same unit.
            /// </summary>
            internal static readonly ParameterNameInfo IdleRunningPowerLoss_PV0 = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_IdleRunningPowerLoss_PV0, "PV0", StandardUnits.Power.Watt);
            internal static readonly ParameterNameInfo BearingPowerLoss_PVLR = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_BearingPowerLoss_PVLR, "PVLP", StandardUnits.Power.Watt);
            internal static readonly ParameterNameInfo SealingPowerLoss_PVD = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_SealingPowerLoss_PVD, "PVD", StandardUnits.Power.Watt);
            internal static readonly ParameterNameInfo MeshingPowerLoss_PVz = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_MeshingPowerLoss_PVz, "PVz", StandardUnits.Power.Watt);

            /// <summary>
            /// Wear inputs start here. The symbol text itself carries the 1e-10 factor and no unit
            /// is passed, so that scale appears only in the label string.
            /// </summary>
            internal static readonly ParameterNameInfo ReferenceWearIntensity_JOT = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_ReferenceWearIntensity_JOT, "JOT (1e-10)");
            /// <summary>
            /// WS, WML, WNS and WH pass no unit argument.
            /// </summary>
            internal static readonly ParameterNameInfo LubricantStructureFactor_WS = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_LubricantStructureFactor_WS, "WS");
            internal static readonly ParameterNameInfo LubricantStructureFactor_WML = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_LubricantStructureFactor_WML, "WML");
            internal static readonly ParameterNameInfo StartFactor_WNS = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_StartFactor_WNS, "WNS");
            internal static readonly ParameterNameInfo PressureFactor_WH = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PressureFactor_WH, "WH");
            /// <summary>
            /// s* passes no unit, while the result wear path sWm passes millimetres.
            /// </summary>
            internal static readonly ParameterNameInfo MeanSlidingPath_sstar = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_MeanSlidingPath_sstar, "s*");
            /// <summary>
            /// hminm passes micrometres, while the flank-loss limit δWlimn below passes
            /// millimetres. Check the unit argument before comparing or copying length entries in
            /// this group.
            /// </summary>
            internal static readonly ParameterNameInfo MeanLubricantFilmThicknessMin_hminm = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_MeanLubricantFilmThicknessMin_hminm, "hminm", StandardUnits.Length.Micrometer);
            /// <summary>
            /// δmlim is the only mass entry shown and passes milligrams. δWlimn passes millimetres,
            /// the same unit as the result δWn.
            /// </summary>
            internal static readonly ParameterNameInfo MaterialLossLimit_deltamlim = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_MaterialLossLimit_deltamlim, "δmlim", StandardUnits.Mass.Milligram);
            internal static readonly ParameterNameInfo WheelNormalFlankLoss_deltaWlimn = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_WheelNormalFlankLoss_deltaWlimn, "δWlimn", StandardUnits.Length.Millimeter);
            /// <summary>
            /// The name comes from an OtherTab hint resource, not from the CoeffWearLoadCapacity
            /// resources used by its neighbours, so editing that hint text also changes this label.
            /// No unit is passed.
            /// </summary>
            internal static readonly ParameterNameInfo ToothRootThicknessLoss_deltas = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_OtherTab_ToothRootThicknessLoss_Hint, "Δs");

            /// <summary>
            /// Pitting inputs start here. Both elasticity moduli pass megapascal, and the Poisson
            /// ratios ν1 and ν2 pass no unit.
            /// </summary>
            internal static readonly ParameterNameInfo WormElasticityModulus_E1 = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_WormElasticityModulus_E1, "E1", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo WormPoissonRatio_nu1 = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_WormPoissonRatio_nu1, "ν1");
            internal static readonly ParameterNameInfo WheelElasticityModulus_E2 = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_WheelElasticityModulus_E2, "E2", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo WheelPoissonRatio_nu2 = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_WheelPoissonRatio_nu2, "ν2");
            /// <summary>
            /// Ered passes megapascal, the same unit as E1 and E2.
            /// </summary>
            internal static readonly ParameterNameInfo ElasticityEquivalentModulus_Ered = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_ElasticityEquivalentModulus_Ered, "Ered", StandardUnits.Pressure.Megapascal);
            /// <summary>
            /// p*ₘ ends with a Unicode subscript character and passes no unit. The stress entries
            /// σHlimT and σHG pass megapascal.
            /// </summary>
            internal static readonly ParameterNameInfo MeanHertzianStress_pstarm = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_MeanHertzianStress_pstarm, "p*ₘ");
            internal static readonly ParameterNameInfo PittingStrength_SigmaHlimT = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_PittingStrength_SigmaHlimT, "σHlimT", StandardUnits.Pressure.Megapascal);
            /// <summary>
            /// Zh, Zv, Zs, Zu and Zoil pass no unit argument.
            /// </summary>
            internal static readonly ParameterNameInfo LifeFactor_Zh = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_LifeFactor_Zh, "Zh");
            internal static readonly ParameterNameInfo VelocityFactor_Zv = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_VelocityFactor_Zv, "Zv");
            internal static readonly ParameterNameInfo SizeFactor_Zs = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_SizeFactor_Zs, "Zs");
            internal static readonly ParameterNameInfo GearRatioFactor_Zu = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_GearRatioFactor_Zu, "Zu");
            internal static readonly ParameterNameInfo LubricantFactor_Zoil = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_LubricantFactor_Zoil, "Zoil");
            /// <summary>
            /// σHG passes megapascal, the same unit as the result σHm.
            /// </summary>
            internal static readonly ParameterNameInfo MeanContactStressLimit_SigmaHG = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_MeanContactStressLimit_SigmaHG, "σHG", StandardUnits.Pressure.Megapascal);

            /// <summary>
            /// The only deflection input shown passes millimetres, the same unit as the result δm.
            /// </summary>
            internal static readonly ParameterNameInfo DeflectionLimitingValue_deltalim = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffDeflection_DeflectionLimitingValue_deltalim, "δlim", StandardUnits.Length.Millimeter);

            /// <summary>
            /// Tooth-root inputs start here. Yε, YF, Yγ, YK and YNL pass no unit argument.
            /// </summary>
            internal static readonly ParameterNameInfo ContactFactor_Yepsilon = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ContactFactor_Yepsilon, "Yε");
            internal static readonly ParameterNameInfo FormFactor_YF = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_FormFactor_YF, "YF");
            /// <summary>
            /// sft2 passes no unit argument, even though its resource name refers to a thickness.
            /// </summary>
            internal static readonly ParameterNameInfo MeanToothRootThickness_sft2 = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_MeanToothRootThickness_sft2, "sft2");
            internal static readonly ParameterNameInfo LeadFactor_Ygamma = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_LeadFactor_Ygamma, "Yγ");
            internal static readonly ParameterNameInfo RimThicknessFactor_YK = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_RimThicknessFactor_YK, "YK");
            /// <summary>
            /// τFlimT and τFG pass megapascal, the same unit as the result τF.
            /// </summary>
            internal static readonly ParameterNameInfo ShearEnduranceLimit_tauFlimT = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimit_tauFlimT, "τFlimT", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo LifeFactor_YNL = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_LifeFactor_YNL, "YNL");
            internal static readonly ParameterNameInfo ShearStressLimitAtToothRoot_tauFG = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearStressLimitAtToothRoot_tauFG, "τFG", StandardUnits.Pressure.Megapascal);

            /// <summary>
            /// Temperature inputs: θSlim passes degrees Celsius, the same unit as the result θS.
            /// The field name is spelled Limilt and its resource key is spelled the same way, so a
            /// rename must change both to match.
            /// </summary>
            internal static readonly ParameterNameInfo OilSumpTemperatureLimilt_ThetaSlim = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffTemperature_OilSumpTemperatureLimilt_ThetaSlim, "θSlim", StandardUnits.Temperature.CelsiusDegree);
            /// <summary>
            /// PK passes Watt, like the power-loss entries in the efficiency group.
            /// </summary>
            internal static readonly ParameterNameInfo CoolingCapacity_PK = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_CoeffTemperature_CoolingCapacity_PK, "PK", StandardUnits.Power.Watt);

            /// <summary>
            /// Result entries start here, beginning with the load tab. The AGMA class below reuses
            /// these same resource strings for T, P and n, so changing one of these texts relabels
            /// both.
            /// </summary>
            internal static readonly ParameterNameInfo Torque_T = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_Torque_T, "T", StandardUnits.Torque.NewtonMeter);
            internal static readonly ParameterNameInfo Power_P = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_Power_P, "P", StandardUnits.Power.Watt);
            /// <summary>
            /// n passes revolutions per minute.
            /// </summary>
            internal static readonly ParameterNameInfo WormRotationalSpeed_n = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_WormRotationalSpeed_n, "n", StandardUnits.AngularVelocity.RevolutionsPerMinute);
            /// <summary>
            /// Ftm, Fxm and Frm all pass Newton. Their field names all begin with TangentialForce_,
            /// and their resource keys follow the same pattern.
            /// </summary>
            internal static readonly ParameterNameInfo TangentialForce_Ftm = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_TangentialForce_Ftm, "Ftm", StandardUnits.Force.Newton);
            internal static readonly ParameterNameInfo TangentialForce_Fxm = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_TangentialForce_Fxm, "Fxm", StandardUnits.Force.Newton);
            internal static readonly ParameterNameInfo TangentialForce_Frm = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_TangentialForce_Frm, "Frm", StandardUnits.Force.Newton);
            /// <summary>
            /// vg passes metres per second. The AGMA vg entry passes the same unit but uses a
            /// separate resource.
            /// </summary>
            internal static readonly ParameterNameInfo SlidingVelocity_vg = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_SlidingVelocity_vg, "vg", StandardUnits.Velocity.MeterPerSecond);

            /// <summary>
            /// Efficiency results: ηges and μzm pass no unit, and PV passes Watt.
            /// </summary>
            internal static readonly ParameterNameInfo TotalEfficiency_etages = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultEfficiencyTab_TotalEfficiency_etages, "ηges");
            internal static readonly ParameterNameInfo TotalPowerLoss_PV = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultEfficiencyTab_TotalPowerLoss_PV, "PV", StandardUnits.Power.Watt);
            internal static readonly ParameterNameInfo MeanToothFrictionCoefficient_muzm = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultEfficiencyTab_MeanToothFrictionCoefficient_muzm, "μzm");

            /// <summary>
            /// Wear results: δWn and sWm pass millimetres. The safety factor SW passes no unit.
            /// </summary>
            internal static readonly ParameterNameInfo WheelNormalFlankLoss_deltaWn = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultWearLoadCapacity_WheelNormalFlankLoss_deltaWn, "δWn", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo WearPath_sWm = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultWearLoadCapacity_WearPath_sWm, "sWm", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo WearSafetyFactor_SW = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultWearLoadCapacity_WearSafetyFactor_SW, "SW");

            /// <summary>
            /// Pitting results: σHm passes megapascal and SH passes no unit.
            /// </summary>
            internal static readonly ParameterNameInfo MeanContactStress_SigmaHm = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultPittingResistance_MeanContactStress_SigmaHm, "σHm", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo PittingSafetyFactor_SH = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultPittingResistance_PittingSafetyFactor_SH, "SH");

            /// <summary>
            /// Deflection results: δm passes millimetres and Sδ passes no unit.
            /// </summary>
            internal static readonly ParameterNameInfo WormDeflection_deltam = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultDeflection_WormDeflection_deltam, "δm", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo DeflectionSafetyFactor_Sdelta = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultDeflection_DeflectionSafetyFactor_Sdelta, "Sδ");

            /// <summary>
            /// Tooth-root results: τF passes megapascal and SF passes no unit.
            /// </summary>
            internal static readonly ParameterNameInfo ShearStressAtToothRoot_tauF = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultToothRootStrength_ShearStressAtToothRoot_tauF, "τF", StandardUnits.Pressure.Megapascal);
            internal static readonly ParameterNameInfo ToothBreakageSafetyFactor_SF = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultToothRootStrength_ToothBreakageSafetyFactor_SF, "SF");

            /// <summary>
            /// Temperature results: θM and θS pass degrees Celsius, and ST passes no unit.
            /// </summary>
            internal static readonly ParameterNameInfo WheelBulkTemperature_ThetaM = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultTemperature_WheelBulkTemperature_ThetaM, "θM", StandardUnits.Temperature.CelsiusDegree);
            internal static readonly ParameterNameInfo OilSumpTemperature_ThetaS = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultTemperature_OilSumpTemperature_ThetaS, "θS", StandardUnits.Temperature.CelsiusDegree);
            internal static readonly ParameterNameInfo TemperatureSafetyFactor_ST = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultTemperature_TemperatureSafetyFactor_ST, "ST");
        }

        /// <summary>
        /// Globoid worm descriptors for the AGMA method. Unlike the ISO class, this one is not
        /// declared partial. Its first three fields reuse ISO load-tab resources, and the rest use
        /// GloboidWormGearing resources.
        /// </summary>
        internal class GloboidWormStrengthParametersAGMA
        {
            /// <summary>
            /// T and P repeat the ISO definitions exactly, but they are separate instances, so
            /// comparing them by reference with the ISO fields gives false.
            /// </summary>
            internal static readonly ParameterNameInfo Torque_T = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_Torque_T, "T", StandardUnits.Torque.NewtonMeter);
            internal static readonly ParameterNameInfo Power_P = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_Power_P, "P", StandardUnits.Power.Watt);
            /// <summary>
            /// The field is named RotationalSpeed_n but reads the WormRotationalSpeed_n resource
            /// and passes revolutions per minute.
            /// </summary>
            internal static readonly ParameterNameInfo RotationalSpeed_n = new ParameterNameInfo(Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_WormRotationalSpeed_n, "n", StandardUnits.AngularVelocity.RevolutionsPerMinute);
            /// <summary>
            /// The four coefficients pass no unit argument. Zₘ and Zᵥ use Unicode subscript
            /// characters, while Zw and Zu use plain letters.
            /// </summary>
            internal static readonly ParameterNameInfo Coefficient_Zw = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zw, "Zw");
            internal static readonly ParameterNameInfo Coefficient_Zu = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zu, "Zu");
            internal static readonly ParameterNameInfo Coefficient_Zm = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zm, "Zₘ");
            internal static readonly ParameterNameInfo Coefficient_Zv = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zv, "Zᵥ");
            /// <summary>
            /// vg passes metres per second and Pᵥ passes Watt.
            /// </summary>
            internal static readonly ParameterNameInfo SlidingVelocity_vg = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_SlidingVelocity_vg, "vg", StandardUnits.Velocity.MeterPerSecond);
            internal static readonly ParameterNameInfo Power_Loss = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_Power_Loss, "Pᵥ", StandardUnits.Power.Watt);
            /// <summary>
            /// The three force components pass Newton. Their symbols use subscript characters for
            /// both the letter and the digit 2.
            /// </summary>
            internal static readonly ParameterNameInfo TangentionalForce_Wt2 = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_TangentionalForce_Wt2, "Wₜ₂", StandardUnits.Force.Newton);
            internal static readonly ParameterNameInfo SeporatingForce_Ws2 = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_SeporatingForce_Ws2, "Wₛ₂", StandardUnits.Force.Newton);
            internal static readonly ParameterNameInfo ThrustForce_Wa2 = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_ThrustForce_Wa2, "Wₐ₂", StandardUnits.Force.Newton);
            /// <summary>
            /// The bending moment M passes the newton-metre unit from the Torque group, and Sb
            /// passes megapascal.
            /// </summary>
            internal static readonly ParameterNameInfo WormShaftBendingMoment_M = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_WormShaftBendingMoment_M, "M", StandardUnits.Torque.NewtonMeter);
            internal static readonly ParameterNameInfo WormBendingSress_Sb = new ParameterNameInfo(Resources.IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_WormBendingSress_Sb, "Sb", StandardUnits.Pressure.Megapascal);
        }

        /// <summary>
        /// GOST inspection dimensions for the worm. All three entries pass millimetres, and their
        /// symbols are built from combining overline and subscript characters rather than plain
        /// letters.
        /// </summary>
        internal class WormStandardControllParametersGost
        {
            /// <summary>
            /// s̅ₐ₁ and h̅ₐ₁ combine an overline mark with subscript characters, so editing the
            /// symbol string can easily detach the overline from its letter.
            /// </summary>
            internal static readonly ParameterNameInfo ChordWorm = new ParameterNameInfo(Resources.IDS_WormGearing_StandardControll_GostTab_ChordWorm, "s̅ₐ₁", StandardUnits.Length.Millimeter);
            internal static readonly ParameterNameInfo HeightChordWorm = new ParameterNameInfo(Resources.IDS_WormGearing_StandardControll_GostTab_HeightChordWorm, "h̅ₐ₁", StandardUnits.Length.Millimeter);
            /// <summary>
            /// M₁ passes millimetres, like the two chord entries above it.
            /// </summary>
            internal static readonly ParameterNameInfo DimensionByRollWorm = new ParameterNameInfo(Resources.IDS_WormGearing_StandardControll_GostTab_DimensionByRollWorm, "M₁", StandardUnits.Length.Millimeter);
        }

        internal partial class WormStandardControllParametersDin
        {

        }
    }
}
