namespace TFlex.Gears.Plugin.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class Resources {
        
        public static string IDS_SplineJoint_Strength_Geometry_ToothHeight_h {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_ToothHeight_h", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Geometry_TorsionalRigidityGeomParam_Ik {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_TorsionalRigidityGeomParam_Ik", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_HubStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_HubStress", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Loads_AverRevolutionSpeed {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Loads_AverRevolutionSpeed", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Loads_BaseRevolutionNumber {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Loads_BaseRevolutionNumber", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Loads_CalculatedCycleNumber {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Loads_CalculatedCycleNumber", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Loads_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Loads_Title", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Loads_Torque_T {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Loads_Torque_T", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Loads_Torque_Tmax {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Loads_Torque_Tmax", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Loads_TotalWorkingTime {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Loads_TotalWorkingTime", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_LoadsAnuriev_Torque_T {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_LoadsAnuriev_Torque_T", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_CalculationArt {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_CalculationArt", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_CalculationArt_Check {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_CalculationArt_Check", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_CalculationArt_DiamCalc {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_CalculationArt_DiamCalc", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_CalculationArt_LengthCalc {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_CalculationArt_LengthCalc", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_CalculationStandards {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_CalculationStandards", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_CalculationStandards_Anuriev {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_CalculationStandards_Anuriev", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_CalculationStandards_DIN5466 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_CalculationStandards_DIN5466", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_CalculationStandards_GOST21425 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_CalculationStandards_GOST21425", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_CalculationStandards_Niemann {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_CalculationStandards_Niemann", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_FactorCalculationCases {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_FactorCalculationCases", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_FactorCalculationCases_CommonLoad {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_FactorCalculationCases_CommonLoad", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_FactorCalculationCases_OnlyTorque {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_FactorCalculationCases_OnlyTorque", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_FactorCalculationCases_WithGear {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_FactorCalculationCases_WithGear", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Main_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Main_Title", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_Hardness_HB {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_Hardness_HB", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_Hardness_HRC {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_Hardness_HRC", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreat {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreat", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreat_HRC20HB218NoHeatTreat {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreat_HRC20HB218NoHeatTreat", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreat_HRC28HB270Quenched {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreat_HRC28HB270Quenched", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreat_HRC40Tempered {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreat_HRC40Tempered", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreat_HRC45Tempered {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreat_HRC45Tempered", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreat_HRC52Tempered {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreat_HRC52Tempered", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreat_HRC60Tempered {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreat_HRC60Tempered", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreatment {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreatment", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreatment_Cemented {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreatment_Cemented", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreatment_NoHeatTreat {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreatment_NoHeatTreat", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreatment_Quenched {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreatment_Quenched", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_HeatTreatment_Tempered {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_HeatTreatment_Tempered", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_Material {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_Material", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_ShearModulus {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_ShearModulus", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_Title", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Material_YieldLimit {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Material_YieldLimit", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_MaterialInformation {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_MaterialInformation", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Area {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Area", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_AxialForceStress_sigmaax {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_AxialForceStress_sigmaax", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_BaseDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_BaseDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_BendingLoadMoment_Ib2 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_BendingLoadMoment_Ib2", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_BendingStres_sigmamax {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_BendingStres_sigmamax", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_BendingStress_sigmabn {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_BendingStress_sigmabn", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_CentrifugStress_sigmaomega {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_CentrifugStress_sigmaomega", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_CouplingFactor_mu {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_CouplingFactor_mu", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_EffectiveToothHeight {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_EffectiveToothHeight", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_EqualDaimForTorsion_dh1 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_EqualDaimForTorsion_dh1", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_EqualDaimForTorsion_dh2 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_EqualDaimForTorsion_dh2", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma1 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma1", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma1v {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma1v", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma2 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma2", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma2v {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_EquivalentStress_sigma2v", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_Angle_aw {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_Angle_aw", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_AppFactor_Ka {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_AppFactor_Ka", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_EqDiam_D {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_EqDiam_D", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_Factor_fG {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_Factor_fG", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_Factor_flHub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_Factor_flHub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_Factor_flShaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_Factor_flShaft", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_Factor_k1 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_Factor_k1", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_Factor_kFiBeta {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_Factor_kFiBeta", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_MidRadius_rm {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_MidRadius_rm", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Factors_WirkRadius_rw {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Factors_WirkRadius_rw", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_akax {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_akax", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_akb {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_akb", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_akfi {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_akfi", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_akk {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_akk", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_akomega {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_akomega", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_akt {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_akt", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_ch {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_ch", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_kax {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_kax", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_kfi {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_kfi", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_ks {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_ks", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_kt {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_kt", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_FormFactor_Ya {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_FormFactor_Ya", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_ActiveGearRimThick_c {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_ActiveGearRimThick_c", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_BaseDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_BaseDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_HubOuterDiam_D1 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_HubOuterDiam_D1", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_HubOuterDiam_D2 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_HubOuterDiam_D2", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_HubTipChamfer {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_HubTipChamfer", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_HubTipDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_HubTipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_Length_l {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_Length_l", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_PressureAngleDeg_a {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_PressureAngleDeg_a", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_RootDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_RootDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_ShaftTipChamfer {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_ShaftTipChamfer", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_ShaftTipDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_ShaftTipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_TeethNumber {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_TeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_ToothThick {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_ToothThick", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Geometry_WirkHeight_hw {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Geometry_WirkHeight_hw", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_GeomFactor_fG {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_GeomFactor_fG", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_HoleInShaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_HoleInShaft", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_HoleInShaftMaxDiam {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_HoleInShaftMaxDiam", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Hub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Hub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Huba {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Huba", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Hube {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Hube", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_HubOuterDiam {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_HubOuterDiam", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_HubOuterDiam1 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_HubOuterDiam1", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_HubOuterDiam2 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_HubOuterDiam2", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_HubOuterDiamMin {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_HubOuterDiamMin", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_HubRootDiam {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_HubRootDiam", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_HubTipChamfer {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_HubTipChamfer", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_HubTipDiam {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_HubTipDiam", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_IdealLever_H {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_IdealLever_H", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Length {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Length", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_LeverHeight_Hgr {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_LeverHeight_Hgr", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Loads_EqTorque {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Loads_EqTorque", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Loads_MaxTorque {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Loads_MaxTorque", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Loads_ReverseNumber {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Loads_ReverseNumber", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Loads_Torque {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Loads_Torque", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Material_Ductile {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Material_Ductile", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Material_Material {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Material_Material", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Material_SafetyFactor {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Material_SafetyFactor", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Material_Sprode {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Material_Sprode", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Material_TensileYield {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Material_TensileYield", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Material_Yield {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Material_Yield", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_MinRadius {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_MinRadius", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_MomentOfInertia_It2 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_MomentOfInertia_It2", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_PressureAngle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_PressureAngle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_PressureDiam {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_PressureDiam", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_ResistMoment_Wb {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_ResistMoment_Wb", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_ResistMoment_Wt {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_ResistMoment_Wt", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Result_LengthHub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Result_LengthHub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Result_LengthHubNone {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Result_LengthHubNone", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Result_LengthShaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Result_LengthShaft", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Result_LengthShaftNone {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Result_LengthShaftNone", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_RimThick {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_RimThick", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_SectionArea_Ah {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_SectionArea_Ah", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_SectionArea_Az {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_SectionArea_Az", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Niemann_Shaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Shaft", resourceCulture);
            }
        }
    }
}
