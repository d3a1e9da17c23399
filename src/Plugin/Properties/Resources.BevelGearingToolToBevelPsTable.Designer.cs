namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {

        public static string IDS_BevelGearing_Tool_CuttingProcessType {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CuttingProcessType", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CuttingProcessType_FaceHobbing {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CuttingProcessType_FaceHobbing", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_CuttingProcessType_FaceMilling {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_CuttingProcessType_FaceMilling", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_DinCutterHeadDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_DinCutterHeadDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_GostCutterDiameterButton_Name {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_GostCutterDiameterButton_Name", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_GostCutterHeadDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_GostCutterHeadDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_GostWheelCutterWParameter_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_GostWheelCutterWParameter_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_NumberOfBladeGroups {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_NumberOfBladeGroups", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_WheelCutterCalcTypeGost {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_WheelCutterCalcTypeGost", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_WheelCutterCalcTypeGost_Calculate {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_WheelCutterCalcTypeGost_Calculate", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_WheelCutterCalcTypeGost_RoundByGost11902 {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_WheelCutterCalcTypeGost_RoundByGost11902", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_WheelCutterCalcTypeGost_UserInput {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_WheelCutterCalcTypeGost_UserInput", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_WheelCutterTypeGost {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_WheelCutterTypeGost", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_WheelCutterTypeGost_OneSided {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_WheelCutterTypeGost_OneSided", resourceCulture);
            }
        }
        
        public static string IDS_BevelGearing_Tool_WheelCutterTypeGost_TwoSided {
            get {
                return ResourceManager.GetString("IDS_BevelGearing_Tool_WheelCutterTypeGost_TwoSided", resourceCulture);
            }
        }
        
        public static string IDS_BevelGeometry_ModuleType {
            get {
                return ResourceManager.GetString("IDS_BevelGeometry_ModuleType", resourceCulture);
            }
        }
        
        public static string IDS_BevelGeometry_ModuleValue {
            get {
                return ResourceManager.GetString("IDS_BevelGeometry_ModuleValue", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_AddendumAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_AddendumAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Angles {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Angles", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_BasicDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_BasicDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Clearance {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Clearance", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Cone {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Cone", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_ConePlanarTeethNumber {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_ConePlanarTeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_CrossingPointToCrownAlongAxis {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_CrossingPointToCrownAlongAxis", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_CrossingPointToFrontCrownAlongAxis {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_CrossingPointToFrontCrownAlongAxis", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_DedendumAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_DedendumAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Diameters {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Diameters", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_EffectivePressureAngleCoast {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_EffectivePressureAngleCoast", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_EffectivePressureAngleDrive {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_EffectivePressureAngleDrive", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Equivalent {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Equivalent", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_EquivalentConicRatio {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_EquivalentConicRatio", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_EquivalentConicTeethNumberPinion {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_EquivalentConicTeethNumberPinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_FaceAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_FaceAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_FaceContactRatioCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_FaceContactRatioCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_FaceWidth {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_FaceWidth", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_GeneratedNormalPressureAngleCoast {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_GeneratedNormalPressureAngleCoast", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_GeneratedNormalPressureAngleDrive {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_GeneratedNormalPressureAngleDrive", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_InnerAddendum {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_InnerAddendum", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_InnerDedendum {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_InnerDedendum", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_InnerPitchConeDistance {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_InnerPitchConeDistance", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_InnerPitchDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_InnerPitchDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_InnerSpiralAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_InnerSpiralAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_InnerWholeDepth {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_InnerWholeDepth", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_InsideDiameterOfAddendumDai {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_InsideDiameterOfAddendumDai", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_InsideDiameterOfDedendumDfi {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_InsideDiameterOfDedendumDfi", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Main {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Main", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanAddendum {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanAddendum", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanDedendum {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanDedendum", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanNormalBacklash {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanNormalBacklash", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanNormalCircularToothThickness {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanNormalCircularToothThickness", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanNormalModule {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanNormalModule", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanNormalPressureAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanNormalPressureAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanPitchConeDistance {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanPitchConeDistance", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanPitchDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanPitchDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanSpiralAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanSpiralAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanTransverseBacklash {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanTransverseBacklash", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanTransverseCircularThickness {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanTransverseCircularThickness", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanTransverseModule {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanTransverseModule", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanWholeDepth {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanWholeDepth", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_MeanWorkingDepth {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_MeanWorkingDepth", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Offset {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Offset", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterAddendum {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterAddendum", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterDedendum {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterDedendum", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterNormalBacklash {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterNormalBacklash", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterNormalModule {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterNormalModule", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterPitchConeDistance {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterPitchConeDistance", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterPitchDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterPitchDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterSpiralAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterSpiralAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterTransverseBacklash {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterTransverseBacklash", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterTransverseModule {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterTransverseModule", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OuterWholeDepth {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OuterWholeDepth", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OutsideDiameterOfAddendumDae {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OutsideDiameterOfAddendumDae", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_OutsideDiameterOfDedendumDfe {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_OutsideDiameterOfDedendumDfe", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_PitchAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_PitchAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_PitchDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_PitchDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_PlaneGearTeethNumber {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_PlaneGearTeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_PressureAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_PressureAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_ProfileShiftCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_ProfileShiftCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Ratio {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Ratio", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_RatioOverlapCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_RatioOverlapCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_RootAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_RootAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_RootDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_RootDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_ShaftAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_ShaftAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_ShaftAngleDeparture {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_ShaftAngleDeparture", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_TeethNumber {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_TeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Thickness {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Thickness", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_ThicknessCorrectionCoef {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_ThicknessCorrectionCoef", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_TipDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_TipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Tooth {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Tooth", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_TotalOverlapCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_TotalOverlapCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_TransverseOverlapCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_TransverseOverlapCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_TransversePressureAngle {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_TransversePressureAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelNominal_Various {
            get {
                return ResourceManager.GetString("IDS_BevelNominal_Various", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_AxialForce {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_AxialForce", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_CircularForce {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_CircularForce", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_ForceGroupName {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_ForceGroupName", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_PinionMaterial {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_PinionMaterial", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_RadialForce {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_RadialForce", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_RotationDirection_Clockwise {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_RotationDirection_Clockwise", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_RotationDirection_CounterClockwise {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_RotationDirection_CounterClockwise", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_RotationDirection_Name {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_RotationDirection_Name", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_RotationDirection_Tip_Name {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_RotationDirection_Tip_Name", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_RotationDirection_Tip_StatusFalse {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_RotationDirection_Tip_StatusFalse", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_RotationDirection_Tip_StatusTrue {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_RotationDirection_Tip_StatusTrue", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_Title {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_Title", resourceCulture);
            }
        }
        
        public static string IDS_BevelOperating_WheelMaterial {
            get {
                return ResourceManager.GetString("IDS_BevelOperating_WheelMaterial", resourceCulture);
            }
        }
        
        public static string IDS_BevelPositioning_Binding {
            get {
                return ResourceManager.GetString("IDS_BevelPositioning_Binding", resourceCulture);
            }
        }
        
        public static string IDS_BevelPositioning_BindingPinion {
            get {
                return ResourceManager.GetString("IDS_BevelPositioning_BindingPinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelPositioning_BindingWheel {
            get {
                return ResourceManager.GetString("IDS_BevelPositioning_BindingWheel", resourceCulture);
            }
        }
        
        public static string IDS_BevelPositioning_FixInAssembly {
            get {
                return ResourceManager.GetString("IDS_BevelPositioning_FixInAssembly", resourceCulture);
            }
        }
        
        public static string IDS_BevelPositioning_FixInAssembly_None {
            get {
                return ResourceManager.GetString("IDS_BevelPositioning_FixInAssembly_None", resourceCulture);
            }
        }
        
        public static string IDS_BevelPositioning_FixInAssembly_Pinion {
            get {
                return ResourceManager.GetString("IDS_BevelPositioning_FixInAssembly_Pinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelPositioning_FixInAssembly_Wheel {
            get {
                return ResourceManager.GetString("IDS_BevelPositioning_FixInAssembly_Wheel", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_BevelGeneratorType {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_BevelGeneratorType", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_BevelGeneratorType_Spherical {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_BevelGeneratorType_Spherical", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_BevelGeneratorType_Tregold {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_BevelGeneratorType_Tregold", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_Evolvent {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_Evolvent", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_HypoidCalculationType {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_HypoidCalculationType", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_HypoidCalculationType_CommonLinearAngle {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_HypoidCalculationType_CommonLinearAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_HypoidCalculationType_DifferentLinearAngle {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_HypoidCalculationType_DifferentLinearAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_HypoidSolutionConvergenceType {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_HypoidSolutionConvergenceType", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_HypoidSolutionConvergenceType_Iso {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_HypoidSolutionConvergenceType_Iso", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_HypoidSolutionConvergenceType_Value {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_HypoidSolutionConvergenceType_Value", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_HypoidSolutionConvergenceValue {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_HypoidSolutionConvergenceValue", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_LoftPrecision {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_LoftPrecision", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_PinionProfileDegree {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_PinionProfileDegree", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_PinionSpiralDegree {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_PinionSpiralDegree", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_Section {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_Section", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_Section_Normal {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_Section_Normal", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_Section_Transverse {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_Section_Transverse", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_SectionCount {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_SectionCount", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_Throhoid {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_Throhoid", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_Title {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_Title", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_WheelProfileDegree {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_WheelProfileDegree", resourceCulture);
            }
        }
        
        public static string IDS_BevelPrecision_WheelSpiralDegree {
            get {
                return ResourceManager.GetString("IDS_BevelPrecision_WheelSpiralDegree", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_AccuracyGradeAndBacklashAccuracyType {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_AccuracyGradeAndBacklashAccuracyType", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Backlash_Escs {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Backlash_Escs", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Backlash_Esumm {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Backlash_Esumm", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Backlash_jnminParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Backlash_jnminParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Backlash_TH {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Backlash_TH", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Contact_faParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Contact_faParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Contact_MinContactDimensionByToothDepth {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Contact_MinContactDimensionByToothDepth", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Contact_MinContactDimensionByToothLength {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Contact_MinContactDimensionByToothLength", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_CutterHeadDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_CutterHeadDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_FcParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_FcParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_FDashi0Param {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_FDashi0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_FDashiParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_FDashiParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_FDoubleDashiSumm0Param {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_FDoubleDashiSumm0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_FilletRadiusCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_FilletRadiusCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_FpkParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_FpkParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_FpParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_FpParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_FrParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_FrParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_FupsilonjParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_FupsilonjParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_HaCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_HaCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_HeightToMeanConstantChord {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_HeightToMeanConstantChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_HeightToOuterConstantChord {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_HeightToOuterConstantChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_HeightToPitchChordInMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_HeightToPitchChordInMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_MeanConstantChord {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_MeanConstantChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_MeanNormalCircularToothThickness {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_MeanNormalCircularToothThickness", resourceCulture);
            }
        }
    }
}
