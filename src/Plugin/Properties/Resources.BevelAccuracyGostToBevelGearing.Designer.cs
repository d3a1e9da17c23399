namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_BevelAccuracyGostBacklash {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_BacklashTitle {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_BacklashTitle", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_ChosenParams {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_ChosenParams", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_Escs {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_Escs", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_EscseOuter {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_EscseOuter", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_EssxMeasured {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_EssxMeasured", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_Esumm {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_Esumm", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_ETHsxMeasured {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_ETHsxMeasured", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_jnminParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_jnminParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_TH {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_TH", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostBacklash_THsceOuter {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostBacklash_THsceOuter", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Contact {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Contact", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Contact_faParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Contact_faParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Contact_MinContactDimensionByToothDepth {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Contact_MinContactDimensionByToothDepth", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Contact_MinContactDimensionByToothLength {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Contact_MinContactDimensionByToothLength", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic_FcParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic_FcParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic_FDashi0Param {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic_FDashi0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic_FDashiParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic_FDashiParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic_FDoubleDashiSumm0Param {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic_FDoubleDashiSumm0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic_FpkParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic_FpkParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic_FpParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic_FpParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic_FrParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic_FrParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic_FupsilonjParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic_FupsilonjParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Kinematic_kParameter {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Kinematic_kParameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_NonStandardValue {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_NonStandardValue", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_ParametersTitle {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_ParametersTitle", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Smothness {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Smothness", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Smothness_fAMParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Smothness_fAMParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Smothness_fcParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Smothness_fcParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Smothness_fDoubleDashiSumm0Param {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Smothness_fDoubleDashiSumm0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Smothness_fptParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Smothness_fptParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Smothness_fzk0Param {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Smothness_fzk0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Smothness_fzkParam {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Smothness_fzkParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyGostParameters_Smothness_fzz0Param {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyGostParameters_Smothness_fzz0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyIsoDeviations_MeanNormalBacklashMax {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyIsoDeviations_MeanNormalBacklashMax", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyIsoDeviations_MeanNormalBacklashMin {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyIsoDeviations_MeanNormalBacklashMin", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyIsoDeviations_MeanNormalThicknessMax {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyIsoDeviations_MeanNormalThicknessMax", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyIsoDeviations_MeanNormalThicknessMin {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyIsoDeviations_MeanNormalThicknessMin", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyIsoDeviations_OuterNormalBacklashMax {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyIsoDeviations_OuterNormalBacklashMax", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracyIsoDeviations_OuterNormalBacklashMin {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracyIsoDeviations_OuterNormalBacklashMin", resourceCulture);
            }
        }
        
        public static string IDS_BevelGear_CalcMethod {
            get {
                return ResourceManager.GetString("IDS_BevelGear_CalcMethod", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_CalcStandard_Din {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_CalcStandard_Din", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_CalcStandard_Gost {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_CalcStandard_Gost", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_CalcStandard_Gost19326 {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_CalcStandard_Gost19326", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_CalcStandard_Gost19624 {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_CalcStandard_Gost19624", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_CalcStandard_Iso {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_CalcStandard_Iso", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_ConeDistanceType_Mean {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_ConeDistanceType_Mean", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_ConeDistanceType_Outer {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_ConeDistanceType_Outer", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Correction {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Correction", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Correction_Chamfer {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Correction_Chamfer", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Correction_ChamferGear {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Correction_ChamferGear", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Correction_ChamferGearSameAsPinion {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Correction_ChamferGearSameAsPinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Correction_ChamferPinion {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Correction_ChamferPinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_GeometryAnalysis {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_GeometryAnalysis", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_AddendumAngle {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_AddendumAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Backlash_MeanNormal {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Backlash_MeanNormal", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Backlash_MeanTransverse {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Backlash_MeanTransverse", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Backlash_OuterNormal {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Backlash_OuterNormal", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Backlash_OuterTransverse {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Backlash_OuterTransverse", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Backlash_Reprot {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Backlash_Reprot", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_CoefficientKa {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_CoefficientKa", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_CoefficientKa_Type_Coefficient {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_CoefficientKa_Type_Coefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_CoefficientKa_Type_Formula {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_CoefficientKa_Type_Formula", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_CoefficientKa_Type_Name {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_CoefficientKa_Type_Name", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_CoefficientKl_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_CoefficientKl_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_ConeDistance {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_ConeDistance", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Diameter {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Diameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_DinToothFormType {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_DinToothFormType", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_DinToothFormType_Curved {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_DinToothFormType_Curved", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_DinToothFormType_Skew {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_DinToothFormType_Skew", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_DinToothFormType_Straight {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_DinToothFormType_Straight", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_GostInputType {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_GostInputType", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_GostInputType_ByTable {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_GostInputType_ByTable", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_GostInputType_Input {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_GostInputType_Input", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_GostToothFormType {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_GostToothFormType", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_GostToothFormType_Circle {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_GostToothFormType_Circle", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_GostToothFormType_Straight {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_GostToothFormType_Straight", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_HypoidShift {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_HypoidShift", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_HypoidShift_Down {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_HypoidShift_Down", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_HypoidShift_Up {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_HypoidShift_Up", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_MiddleSpiralAngle {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_MiddleSpiralAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_MiddleSpiralAnglePinion {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_MiddleSpiralAnglePinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_OffsetCoefPinionDin_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_OffsetCoefPinionDin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_OffsetCoefPinionGost_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_OffsetCoefPinionGost_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Ratio {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Ratio", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_ShaftAngle {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_ShaftAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_ThicknessCorrectionCoefPinion_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_ThicknessCorrectionCoefPinion_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_ToothType {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_ToothType", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_ToothType_HelicalSkew {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_ToothType_HelicalSkew", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_ToothType_Hypoid {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_ToothType_Hypoid", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_ToothType_Oblique {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_ToothType_Oblique", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_ToothType_Spiral {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_ToothType_Spiral", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_ToothType_Straight {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_ToothType_Straight", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Type {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Type", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Type_ConeDistance {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Type_ConeDistance", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Type_Diameter {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Type_Diameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Main_Type_Module {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Main_Type_Module", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_MainParams {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_MainParams", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_ModuleType_MeanNormal {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_ModuleType_MeanNormal", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_ModuleType_MeanTransverse {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_ModuleType_MeanTransverse", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_ModuleType_OuterTransverse {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_ModuleType_OuterTransverse", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_NominalParams {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_NominalParams", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Report_StrengthCoeff_Dynamic {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Report_StrengthCoeff_Dynamic", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Report_StrengthLoad_Additional {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Report_StrengthLoad_Additional", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Report_StrengthLoad_Load {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Report_StrengthLoad_Load", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Report_StrengthLoad_Title {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Report_StrengthLoad_Title", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Report_StrengthTitle_Title {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Report_StrengthTitle_Title", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_StandardGeomAnalysis {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_StandardGeomAnalysis", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToCheckedSection {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToCheckedSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_StandardGeomAnalysis_Control {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_StandardGeomAnalysis_Control", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_StandardGeomAnalysis_MeasureSectionDistance {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_StandardGeomAnalysis_MeasureSectionDistance", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_StandardGeomAnalysis_Results {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_StandardGeomAnalysis_Results", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_StandardGeomAnalysis_ResultTab {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_StandardGeomAnalysis_ResultTab", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_StandardGeomAnalysis_Standard {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_StandardGeomAnalysis_Standard", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_StandardGeomAnalysis_Start {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_StandardGeomAnalysis_Start", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DataType {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DataType", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DepthwiseTaper {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DepthwiseTaper", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DepthwiseTaper_ConstantSlotWidth {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DepthwiseTaper_ConstantSlotWidth", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DepthwiseTaper_ModifiedSlotWidth {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DepthwiseTaper_ModifiedSlotWidth", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DepthwiseTaper_Standard {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DepthwiseTaper_Standard", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DepthwiseTaper_UniformDepth {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DepthwiseTaper_UniformDepth", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DepthwiseTaperGost {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DepthwiseTaperGost", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DepthwiseTaperGost_FormI {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DepthwiseTaperGost_FormI", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DepthwiseTaperGost_FormII {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DepthwiseTaperGost_FormII", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_DepthwiseTaperGost_FormIII {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_DepthwiseTaperGost_FormIII", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_HapCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_HapCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_HfpCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_HfpCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_InfluenceFactor {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_InfluenceFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_InfluenceFactor_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_InfluenceFactor_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_PressureAngleCoastSide {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_PressureAngleCoastSide", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_PressureAngleDriveSide {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_PressureAngleDriveSide", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Standardized_XsCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Standardized_XsCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_AvailableMessage {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_AvailableMessage", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_AvailableMessageDin {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_AvailableMessageDin", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_AvailableMessageGost {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_AvailableMessageGost", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CutterDiameterGostWindow_CutterDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CutterDiameterGostWindow_CutterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CutterDiameterGostWindow_FaceWidth {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CutterDiameterGostWindow_FaceWidth", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CutterDiameterGostWindow_LimitConeDistance {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CutterDiameterGostWindow_LimitConeDistance", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CutterDiameterGostWindow_MeanSpiraleAngle {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CutterDiameterGostWindow_MeanSpiraleAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CutterDiameterGostWindow_NormalModule {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CutterDiameterGostWindow_NormalModule", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CutterDiameterGostWindow_NullRow {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CutterDiameterGostWindow_NullRow", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CutterDiameterGostWindow_OuterToothDepth {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CutterDiameterGostWindow_OuterToothDepth", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CutterRadius {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CutterRadius", resourceCulture);
            }
        }
    }
}
