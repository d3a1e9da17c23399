namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_WormGearing_Accuracy_Gost_Smoothness_Worm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_Smoothness_Worm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWheel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWorm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_GostResults_BacklashWindowTitle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_GostResults_BacklashWindowTitle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_GostResults_ParamsWindowTitle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_GostResults_ParamsWindowTitle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Kinematic_KParameterWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Kinematic_KParameterWheel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Kinematic_ParameterFc {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Kinematic_ParameterFc", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Kinematic_ParameterFdashi {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Kinematic_ParameterFdashi", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Kinematic_ParameterFdashio {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Kinematic_ParameterFdashio", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Kinematic_ParameterFdoubleDashi {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Kinematic_ParameterFdoubleDashi", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Kinematic_ParameterFp {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Kinematic_ParameterFp", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Kinematic_ParameterFpk {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Kinematic_ParameterFpk", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Kinematic_ParameterFr {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Kinematic_ParameterFr", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fdoubledashi {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fdoubledashi", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_ff1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_ff1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_ff2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_ff2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fh {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fh", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fhk {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fhk", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fhs {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fhs", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fPt {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fPt", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fPx {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fPx", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fPxk {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fPxk", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fr {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fr", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fzk {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fzk", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Smoothness_Parameter_fzzo {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Smoothness_Parameter_fzzo", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Standard {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Standard", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Standard_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Standard_Din", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Standard_GloboidGost {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Standard_GloboidGost", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Standard_Gost {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Standard_Gost", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Binding {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Binding", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Binding_Binding {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Binding_Binding", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Binding_Binding_CenterTeeth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Binding_Binding_CenterTeeth", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Binding_Binding_Hint {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Binding_Binding_Hint", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Binding_Binding_Wheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Binding_Binding_Wheel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Binding_Binding_Worm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Binding_Binding_Worm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Correction {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Correction", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Correction_AutoChamfer {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Correction_AutoChamfer", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Correction_Chamfer {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Correction_Chamfer", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Correction_ChamferWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Correction_ChamferWheel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Correction_ChamferWheelSameAsWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Correction_ChamferWheelSameAsWorm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Correction_ChamferWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Correction_ChamferWorm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Error_CalculationChamfer {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Error_CalculationChamfer", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Error_ChamferError {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Error_ChamferError", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Error_General {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Error_General", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Error_GeneralBuildError {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Error_GeneralBuildError", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Error_LoftFailed {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Error_LoftFailed", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Error_SectionLine {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Error_SectionLine", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Error_SectionNumber {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Error_SectionNumber", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_BuildType {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_BuildType", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_BuildType_Both {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_BuildType_Both", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_BuildType_Gear {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_BuildType_Gear", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_BuildType_Worm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_BuildType_Worm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_CalcStandard {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_CalcStandard", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_CalcStandard_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_CalcStandard_Din", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_CalcStandard_Gost {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_CalcStandard_Gost", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_CalcStandard_Iso {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_CalcStandard_Iso", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_GloboidCalcStandard_AGMA {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_GloboidCalcStandard_AGMA", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_GloboidCalcStandard_Gost {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_GloboidCalcStandard_Gost", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_Module {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_Module", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_PitchModuleInputType_ByModule {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_PitchModuleInputType_ByModule", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_PitchModuleInputType_ByPitch {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_PitchModuleInputType_ByPitch", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_PitchModuleType_AxialTransverse {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_PitchModuleType_AxialTransverse", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_PitchModuleType_Normal {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_PitchModuleType_Normal", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_ProfileType {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_ProfileType", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_Title", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_ToleranceCalcType {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_ToleranceCalcType", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_ToleranceCalcType_Lower {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_ToleranceCalcType_Lower", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_ToleranceCalcType_Middle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_ToleranceCalcType_Middle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_ToleranceCalcType_Nominal {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_ToleranceCalcType_Nominal", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_ToleranceCalcType_Upper {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_ToleranceCalcType_Upper", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_Type {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_Type", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_Type_Cylindrical {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_Type_Cylindrical", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Geometry_Type_Globoid {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Geometry_Type_Globoid", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_GloboidStandardized_C1Coefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_GloboidStandardized_C1Coefficient", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_GloboidStandardized_C2Coefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_GloboidStandardized_C2Coefficient", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_GloboidStandardized_H1Coefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_GloboidStandardized_H1Coefficient", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_GloboidStandardized_HaCoefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_GloboidStandardized_HaCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_GloboidStandardized_RofCoefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_GloboidStandardized_RofCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_GloboidStandardized_S1Coefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_GloboidStandardized_S1Coefficient", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_AxialBacklash {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_AxialBacklash", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_CenterDistance {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_CenterDistance", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_DiameterQuotient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_DiameterQuotient", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_GloboidWormEffHalfAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_GloboidWormEffHalfAngle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_GostProfileShiftCoefficient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_GostProfileShiftCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_InputType {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_InputType", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_InputType_ByCenterDistanceAndShift {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_InputType_ByCenterDistanceAndShift", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_InputType_ByCentereDistanceAndReferenceDiameter {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_InputType_ByCentereDistanceAndReferenceDiameter", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_InputType_ByReferenceDiameterAndShift {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_InputType_ByReferenceDiameterAndShift", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_InputType_ByReferenceLeadAngleAndShift {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_InputType_ByReferenceLeadAngleAndShift", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_InputType_Gost_ByCenterDistanceAndDiametersCoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_InputType_Gost_ByCenterDistanceAndDiametersCoeff", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_InputType_Gost_ByShiftAndDiametersKoeff {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_InputType_Gost_ByShiftAndDiametersKoeff", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_ProfileShiftCoefficientWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_ProfileShiftCoefficientWheel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_Ratio {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_Ratio", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_Title", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_WheelDepth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_WheelDepth", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_WormDepth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_WormDepth", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_WormReferenceDiameter {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_WormReferenceDiameter", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_WormReferenceLeadAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_WormReferenceLeadAngle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_WormReferenceLeadAngle_Left {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_WormReferenceLeadAngle_Left", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Main_WormReferenceLeadAngle_Right {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Main_WormReferenceLeadAngle_Right", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_MeasuringIsNotPossible {
            get {
                return ResourceManager.GetString("IDS_WormGearing_MeasuringIsNotPossible", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Angles {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Angles", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Angles_BaseLeadAngleForIProfile {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Angles_BaseLeadAngleForIProfile", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Angles_GloboidWormHalfGirthAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Angles_GloboidWormHalfGirthAngle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Angles_NormalPressureAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Angles_NormalPressureAngle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Angles_ReferenceHelixAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Angles_ReferenceHelixAngle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Angles_ReferenceLeadAngle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Angles_ReferenceLeadAngle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Common {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Common", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Diameter {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Diameter", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Diameter_BaseDiameterForIProfile {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Diameter_BaseDiameterForIProfile", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Diameter_OutsideDiameter {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Diameter_OutsideDiameter", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Diameter_PitchDiameter {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Diameter_PitchDiameter", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Diameter_ReferenceDiameter {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Diameter_ReferenceDiameter", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Diameter_RootDiameter {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Diameter_RootDiameter", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Diameter_ThroatFormRadius {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Diameter_ThroatFormRadius", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Diameter_TipDiameter {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Diameter_TipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_AxialModule {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_AxialModule", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_AxialPitch {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_AxialPitch", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_BaseNormalPitch {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_BaseNormalPitch", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_CentreDistance {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_CentreDistance", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_DiameterQuotient {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_DiameterQuotient", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_GearRatio {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_GearRatio", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_Lead {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_Lead", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_NormalModule {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_NormalModule", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_NormalPitch {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_NormalPitch", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_TeethNumber {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_TeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_ThreadsNumber {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_ThreadsNumber", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_TransverseModule {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_TransverseModule", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_TransversePitch {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_TransversePitch", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Main_UnitLead {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Main_UnitLead", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness_AxialBacklash {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness_AxialBacklash", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness_NormalSpaceWidth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness_NormalSpaceWidth", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness_NormalThreadThickness {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness_NormalThreadThickness", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness_ProfileShiftCoefficientWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness_ProfileShiftCoefficientWheel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness_ProfileShiftCoefficientWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness_ProfileShiftCoefficientWorm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness_ReferenceAxialSpaceWidth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness_ReferenceAxialSpaceWidth", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness_ReferenceAxialThreadThickness {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness_ReferenceAxialThreadThickness", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness_ReferenceTransverseSpaceWidth {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness_ReferenceTransverseSpaceWidth", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Thickness_ReferenceTransverseToothThickness {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Thickness_ReferenceTransverseToothThickness", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Tool {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tool", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Tool_CurvatureRadius {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tool_CurvatureRadius", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Tool_GrindingWheelCentreDistance {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tool_GrindingWheelCentreDistance", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Tool_GrindingWheelNominalRadius {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tool_GrindingWheelNominalRadius", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Nominal_Tool_TipDiameter {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Nominal_Tool_TipDiameter", resourceCulture);
            }
        }
    }
}
