namespace TFlex.Gears.Plugin.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class Resources {
        
        public static string IDS_BevelPsTableParameter_MeanNormalModule {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_MeanNormalModule", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_MeanNormalPressureAngle {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_MeanNormalPressureAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_MeanPitchConeDistance {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_MeanPitchConeDistance", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_MeanPitchDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_MeanPitchDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_MeanSpiralAngle {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_MeanSpiralAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_MeanTransverseCircularThickness {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_MeanTransverseCircularThickness", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_MeanTransverseModuleAdd {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_MeanTransverseModuleAdd", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_OuterAddendum {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_OuterAddendum", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_OuterConstantChord {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_OuterConstantChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_OuterNormalCircularToothThickness {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_OuterNormalCircularToothThickness", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_OuterNormalModule {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_OuterNormalModule", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_OuterPitchConeDistance {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_OuterPitchConeDistance", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_OuterSpiralAngle {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_OuterSpiralAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_OuterTransverseCircularThickness {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_OuterTransverseCircularThickness", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_OuterTransverseModule {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_OuterTransverseModule", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_OuterWholeDepth {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_OuterWholeDepth", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_PairDrawingTitle {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_PairDrawingTitle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_PitchAngle {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_PitchAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_PitchChordThicknessInMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_PitchChordThicknessInMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ProfileShiftCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ProfileShiftCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_RadialGapCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_RadialGapCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_RootAngle {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_RootAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ShaftAngle {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ShaftAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Smooth_fAMParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Smooth_fAMParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Smooth_fcParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Smooth_fcParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Smooth_fDoubleDashiSumm0Param {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Smooth_fDoubleDashiSumm0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Smooth_fptParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Smooth_fptParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Smooth_fzk0Param {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Smooth_fzk0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Smooth_fzkParam {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Smooth_fzkParam", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_Smooth_fzz0Param {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_Smooth_fzz0Param", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_SourceContourStandard {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_SourceContourStandard", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_SourceContourStandardDin {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_SourceContourStandardDin", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_SourceContourStandardGostCircle {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_SourceContourStandardGostCircle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_SourceContourStandardGostStraight {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_SourceContourStandardGostStraight", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_SourceContourStandardIso {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_SourceContourStandardIso", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_TeethNumber {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_TeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ThicknessCorrectionCoef {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ThicknessCorrectionCoef", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ToothAngleDirection {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ToothAngleDirection", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ToothAngleDirectionLeft {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ToothAngleDirectionLeft", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ToothAngleDirectionRight {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ToothAngleDirectionRight", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ToothFormStandard {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ToothFormStandard", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ToothFormType {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ToothFormType", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ToothFormTypeCircle {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ToothFormTypeCircle", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ToothFormTypeStraight {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ToothFormTypeStraight", resourceCulture);
            }
        }
        
        public static string IDS_BevelPsTableParameter_ToothFormTypeTangent {
            get {
                return ResourceManager.GetString("IDS_BevelPsTableParameter_ToothFormTypeTangent", resourceCulture);
            }
        }
        
        public static string IDS_BevelReport_Accuracy_Qualifiers {
            get {
                return ResourceManager.GetString("IDS_BevelReport_Accuracy_Qualifiers", resourceCulture);
            }
        }
        
        public static string IDS_BevelReport_Accuracy_Standard {
            get {
                return ResourceManager.GetString("IDS_BevelReport_Accuracy_Standard", resourceCulture);
            }
        }
        
        public static string IDS_BevelReport_Accuracy_Tolerances {
            get {
                return ResourceManager.GetString("IDS_BevelReport_Accuracy_Tolerances", resourceCulture);
            }
        }
        
        public static string IDS_BevelReport_GeomAnalysis {
            get {
                return ResourceManager.GetString("IDS_BevelReport_GeomAnalysis", resourceCulture);
            }
        }
        
        public static string IDS_BevelReport_GeomAnalysis_Results {
            get {
                return ResourceManager.GetString("IDS_BevelReport_GeomAnalysis_Results", resourceCulture);
            }
        }
        
        public static string IDS_BevelReport_GeomAnalysis_Source {
            get {
                return ResourceManager.GetString("IDS_BevelReport_GeomAnalysis_Source", resourceCulture);
            }
        }
        
        public static string IDS_BevelReport_GeomAnalysis_Standard {
            get {
                return ResourceManager.GetString("IDS_BevelReport_GeomAnalysis_Standard", resourceCulture);
            }
        }
        
        public static string IDS_BevelReport_Strength_StressParameters {
            get {
                return ResourceManager.GetString("IDS_BevelReport_Strength_StressParameters", resourceCulture);
            }
        }
        
        public static string IDS_BevelResultMessage_InCorrectionAxisAngle {
            get {
                return ResourceManager.GetString("IDS_BevelResultMessage_InCorrectionAxisAngle", resourceCulture);
            }
        }
        
        public static string IDS_BevelResultMessage_InCorrectionChamfer {
            get {
                return ResourceManager.GetString("IDS_BevelResultMessage_InCorrectionChamfer", resourceCulture);
            }
        }
        
        public static string IDS_BevelResultMessage_InCorrectionFaceWidth {
            get {
                return ResourceManager.GetString("IDS_BevelResultMessage_InCorrectionFaceWidth", resourceCulture);
            }
        }
        
        public static string IDS_BevelResultMessage_InCorrectionToothTransitonSurface {
            get {
                return ResourceManager.GetString("IDS_BevelResultMessage_InCorrectionToothTransitonSurface", resourceCulture);
            }
        }
        
        public static string IDS_BevelResultMessage_SimplifiedToothTransitonSurface {
            get {
                return ResourceManager.GetString("IDS_BevelResultMessage_SimplifiedToothTransitonSurface", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_ConeDistanceToMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_ConeDistanceToMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_Din_ConeDistanceToMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_Din_ConeDistanceToMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_Din_HeightToPitchChordInMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_Din_HeightToPitchChordInMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_Din_PitchChordThicknessInMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_Din_PitchChordThicknessInMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_Din_TransverseThicknessInMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_Din_TransverseThicknessInMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_DistanceToMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_DistanceToMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_HeightToMeanConstantChord {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_HeightToMeanConstantChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_HeightToMeanPitchChord {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_HeightToMeanPitchChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_HeightToOuterConstantChord {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_HeightToOuterConstantChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_HeightToOuterPitchChord {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_HeightToOuterPitchChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_HeightToPitchChordInMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_HeightToPitchChordInMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_Iso_ConeDistanceToCheckedSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_Iso_ConeDistanceToCheckedSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_Iso_MeanChordalAddendum {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_Iso_MeanChordalAddendum", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_Iso_MeanNormalChordalThickness {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_Iso_MeanNormalChordalThickness", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_Iso_ProfileShiftCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_Iso_ProfileShiftCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_MeanConstantChord {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_MeanConstantChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_MeanPitchChord {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_MeanPitchChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_OuterConstantChord {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_OuterConstantChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_OuterPitchChord {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_OuterPitchChord", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_PitchChordThicknessInMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_PitchChordThicknessInMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardGeom_TransverseThicknessInMeasureSection {
            get {
                return ResourceManager.GetString("IDS_BevelStandardGeom_TransverseThicknessInMeasureSection", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_BasicCrownGearAddendumFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_BasicCrownGearAddendumFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_BasicCrownGearDedendumFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_BasicCrownGearDedendumFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_ClearanceFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_ClearanceFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_DepthFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_DepthFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_FilletRadiusCoefficient_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_FilletRadiusCoefficient_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_FilletRadiusCoefficientType {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_FilletRadiusCoefficientType", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_FilletRadiusCoefficientType_Auto {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_FilletRadiusCoefficientType_Auto", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_FilletRadiusCoefficientType_Gost {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_FilletRadiusCoefficientType_Gost", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_FilletRadiusCoefficientType_Manual {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_FilletRadiusCoefficientType_Manual", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_HaCoefficient_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_HaCoefficient_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_HfCoefficient_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_HfCoefficient_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_HiCoefficient_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_HiCoefficient_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_HWCoefficient_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_HWCoefficient_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_Gost_RadialGapCoefficient_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_Gost_RadialGapCoefficient_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_MeanAddendumFactorOfWheel {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_MeanAddendumFactorOfWheel", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_ProfileShiftCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_ProfileShiftCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_ThicknessFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_ThicknessFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardized_ThicknessModificationCoefficient {
            get {
                return ResourceManager.GetString("IDS_BevelStandardized_ThicknessModificationCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ContactPattern {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ContactPattern", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ContactPattern_EachFullLoad {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ContactPattern_EachFullLoad", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ContactPattern_EachFullLoad_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ContactPattern_EachFullLoad_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ContactPattern_EachLightLoad {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ContactPattern_EachLightLoad", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ContactPattern_EachLightLoad_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ContactPattern_EachLightLoad_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ContactPattern_SampleFullLoad {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ContactPattern_SampleFullLoad", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ContactPattern_SampleFullLoad_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ContactPattern_SampleFullLoad_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_Gearing {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_Gearing", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_LoadStepNumber {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_LoadStepNumber", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_LubricantViscosity {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_LubricantViscosity", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_MountingConditions {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_MountingConditions", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_MountingConditions_BothMembers {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_MountingConditions_BothMembers", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_MountingConditions_NeitherMember {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_MountingConditions_NeitherMember", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_MountingConditions_OneMember {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_MountingConditions_OneMember", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_PitchError {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_PitchError", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ProfileCrowning {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ProfileCrowning", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ProfileCrowning_High {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ProfileCrowning_High", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_ProfileCrowning_Low {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_ProfileCrowning_Low", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_RootRoughness {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_RootRoughness", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_StressLimit {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_StressLimit", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_StressLimit_Hint {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_StressLimit_Hint", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_SurfaceRoughness {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_SurfaceRoughness", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_WheelTab {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_WheelTab", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_Iso_WorkParameters {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_Iso_WorkParameters", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_BendingHardness {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_BendingHardness", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_KFAlfaDynamicFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_KFAlfaDynamicFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_KFBetaDynamicFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_KFBetaDynamicFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_RootRadius {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_RootRadius", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_SigmaFlim {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_SigmaFlim", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YBSFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YBSFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YDeltaRelTFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YDeltaRelTFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YEpsilonFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YEpsilonFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YFAFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YFAFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YLSFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YLSFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YNTFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YNTFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YRRelTFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YRRelTFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YSaFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YSaFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YSTFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YSTFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoBendingCoeffs_YXFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoBendingCoeffs_YXFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoCoeff_TabTitle {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoCoeff_TabTitle", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoCoeff_WindowTitle {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoCoeff_WindowTitle", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoCoeffs_KADynamicFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoCoeffs_KADynamicFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoCoeffs_KvDynamicFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoCoeffs_KvDynamicFactor", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_ContactHardness {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_ContactHardness", resourceCulture);
            }
        }
        
        public static string IDS_BevelStandardStrength_IsoContactCoeffs_KHAlfaDynamicFactor {
            get {
                return ResourceManager.GetString("IDS_BevelStandardStrength_IsoContactCoeffs_KHAlfaDynamicFactor", resourceCulture);
            }
        }
    }
}
