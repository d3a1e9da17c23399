namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_GeometricalAnalysis_DinDeviations_GeneralNormalLengthWks {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_GeneralNormalLengthWks", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinDeviations_LengthChordScni {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_LengthChordScni", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinDeviations_LengthChordScns {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_LengthChordScns", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinDeviations_OffsetXEm {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_OffsetXEm", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinDeviations_OffsetXEmi {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_OffsetXEmi", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinDeviations_OffsetXEms {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_OffsetXEms", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinDeviations_YLengthChordScnyi {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_YLengthChordScnyi", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinDeviations_YLengthChordScnys {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_YLengthChordScnys", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinIsoTolerance_DiameterDy {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinIsoTolerance_DiameterDy", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinJbnMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinJbnMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinJbnMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinJbnMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinJrMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinJrMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinJrMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinJrMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinJtMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinJtMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinJtMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinJtMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinJwtMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinJwtMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_DinJwtMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinJwtMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_JbnMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_JbnMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_JbnMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_JbnMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_MeasuredChordSy {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_MeasuredChordSy", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_MeasuredChordSyMax_hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_MeasuredChordSyMax_hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_MeasuredChordSyMin_hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_MeasuredChordSyMin_hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_OffsetXEMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_OffsetXEMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_OffsetXEMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_OffsetXEMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_SbnMax_hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_SbnMax_hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_SbnMin_hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_SbnMin_hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_Tolerance {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_Tolerance", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_ToothThicknessSbnAMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_ToothThicknessSbnAMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_ToothThicknessSbnAMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_ToothThicknessSbnAMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_WkaMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_WkaMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_WkaMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_WkaMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_YHeightChordHccy {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_YHeightChordHccy", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_YHeightChordHcy_hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_YHeightChordHcy_hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_YLengthChordScy {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_YLengthChordScy", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_YNormalChord {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_YNormalChord", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_YNormalChordMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_YNormalChordMax_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricalAnalysis_YNormalChordMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_YNormalChordMin_Hint", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_MiddleCalcVariant {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_MiddleCalcVariant", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_MiddleCalcVariant_GeneralNormal {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_MiddleCalcVariant_GeneralNormal", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_MiddleCalcVariant_Offset {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_MiddleCalcVariant_Offset", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_MiddleCalcVariant_ToothThickness {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_MiddleCalcVariant_ToothThickness", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceCalcType_Lower {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceCalcType_Lower", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceCalcType_Middle {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceCalcType_Middle", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceCalcType_Upper {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceCalcType_Upper", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType_DinIso {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType_DinIso", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType_DinIsoAppendix {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType_DinIsoAppendix", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType_Lower {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType_Lower", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType_Middle {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType_Middle", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType_Nominal {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType_Nominal", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType_PrecisionDin {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType_PrecisionDin", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType_PrecisionGost {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType_PrecisionGost", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType_PrecisionGost9178 {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType_PrecisionGost9178", resourceCulture);
            }
        }
        
        public static string IDS_GeometricParameters_ToleranceRangeType_Upper {
            get {
                return ResourceManager.GetString("IDS_GeometricParameters_ToleranceRangeType_Upper", resourceCulture);
            }
        }
        
        public static string IDS_GeomParamsDlg {
            get {
                return ResourceManager.GetString("IDS_GeomParamsDlg", resourceCulture);
            }
        }
        
        public static string IDS_GivenItem {
            get {
                return ResourceManager.GetString("IDS_GivenItem", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Backlash_Parameter_jnmin {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Backlash_Parameter_jnmin", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fa {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fa", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Contact_Parameter_ff1 {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Contact_Parameter_ff1", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Contact_Parameter_ff2 {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Contact_Parameter_ff2", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fsumm {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fsumm", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fx1 {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fx1", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fx2 {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Contact_Parameter_fx2", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFc {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFc", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFdashi {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFdashi", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFp {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFp", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFpk {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFpk", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFr {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFr", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFvj {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Kinematic_ParameterFvj", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fh {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fh", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fhk {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fhk", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPt2 {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPt2", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPx {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPx", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPxk {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fPxk", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fzk {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fzk", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fzzo {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Accuracy_Smoothness_Parameter_fzzo", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_Strength_StandardSelect_AGMA6135A02 {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_Strength_StandardSelect_AGMA6135A02", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zm {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zm", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zu {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zu", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zv {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zv", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zw {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_CoefficientsTab_Coefficient_Zw", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_Report_Information {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_Report_Information", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_Report_PowerLossGroup_Name {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_Report_PowerLossGroup_Name", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_Result_Name {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_Result_Name", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultCoeffTab_Name {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultCoeffTab_Name", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultForcesTab_Name {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultForcesTab_Name", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultLoadTab_Name {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultLoadTab_Name", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultsButton_Name {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultsButton_Name", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_Power_Loss {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_Power_Loss", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_SeporatingForce_Ws2 {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_SeporatingForce_Ws2", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_SlidingVelocity_vg {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_SlidingVelocity_vg", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_TangentionalForce_Wt2 {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_TangentionalForce_Wt2", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_ThrustForce_Wa2 {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_ThrustForce_Wa2", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_WormBendingSress_Sb {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_WormBendingSress_Sb", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_WormShaftBendingMoment_M {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_ResultsTab_WormShaftBendingMoment_M", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_WheelTorque {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_WheelTorque", resourceCulture);
            }
        }
        
        public static string IDS_GloboidWormGearing_StrengthAGMA_WormRotationalSpeed {
            get {
                return ResourceManager.GetString("IDS_GloboidWormGearing_StrengthAGMA_WormRotationalSpeed", resourceCulture);
            }
        }
        
        public static string IDS_Gost16532 {
            get {
                return ResourceManager.GetString("IDS_Gost16532", resourceCulture);
            }
        }
        
        public static string IDS_Gost19274 {
            get {
                return ResourceManager.GetString("IDS_Gost19274", resourceCulture);
            }
        }
        
        public static string IDS_Gost213254 {
            get {
                return ResourceManager.GetString("IDS_Gost213254", resourceCulture);
            }
        }
        
        public static string IDS_Gost9587ContourStandardName {
            get {
                return ResourceManager.GetString("IDS_Gost9587ContourStandardName", resourceCulture);
            }
        }
        
        public static string IDS_GostContourStandardName {
            get {
                return ResourceManager.GetString("IDS_GostContourStandardName", resourceCulture);
            }
        }
        
        public static string IDS_GreaterThanOrEqualSign {
            get {
                return ResourceManager.GetString("IDS_GreaterThanOrEqualSign", resourceCulture);
            }
        }
        
        public static string IDS_GreaterThanSign {
            get {
                return ResourceManager.GetString("IDS_GreaterThanSign", resourceCulture);
            }
        }
        
        public static string IDS_GroupName_Bearings {
            get {
                return ResourceManager.GetString("IDS_GroupName_Bearings", resourceCulture);
            }
        }
        
        public static string IDS_GroupName_Bevel {
            get {
                return ResourceManager.GetString("IDS_GroupName_Bevel", resourceCulture);
            }
        }
        
        public static string IDS_GroupName_Joint {
            get {
                return ResourceManager.GetString("IDS_GroupName_Joint", resourceCulture);
            }
        }
        
        public static string IDS_GroupName_Machinery {
            get {
                return ResourceManager.GetString("IDS_GroupName_Machinery", resourceCulture);
            }
        }
        
        public static string IDS_GroupName_MachinerySpring {
            get {
                return ResourceManager.GetString("IDS_GroupName_MachinerySpring", resourceCulture);
            }
        }
        
        public static string IDS_GroupName_Spur {
            get {
                return ResourceManager.GetString("IDS_GroupName_Spur", resourceCulture);
            }
        }
        
        public static string IDS_GroupName_Worm {
            get {
                return ResourceManager.GetString("IDS_GroupName_Worm", resourceCulture);
            }
        }
        
        public static string IDS_HardeningNitroUnits {
            get {
                return ResourceManager.GetString("IDS_HardeningNitroUnits", resourceCulture);
            }
        }
        
        public static string IDS_HardeningSurfaceUnits {
            get {
                return ResourceManager.GetString("IDS_HardeningSurfaceUnits", resourceCulture);
            }
        }
        
        public static string IDS_HardeningUnits {
            get {
                return ResourceManager.GetString("IDS_HardeningUnits", resourceCulture);
            }
        }
        
        public static string IDS_Hardness {
            get {
                return ResourceManager.GetString("IDS_Hardness", resourceCulture);
            }
        }
        
        public static string IDS_HardnessGear {
            get {
                return ResourceManager.GetString("IDS_HardnessGear", resourceCulture);
            }
        }
        
        public static string IDS_HardnessPinion {
            get {
                return ResourceManager.GetString("IDS_HardnessPinion", resourceCulture);
            }
        }
        
        public static string IDS_HeightChord {
            get {
                return ResourceManager.GetString("IDS_HeightChord", resourceCulture);
            }
        }
        
        public static string IDS_HeightChordLabel {
            get {
                return ResourceManager.GetString("IDS_HeightChordLabel", resourceCulture);
            }
        }
        
        public static string IDS_HeightNormalChord {
            get {
                return ResourceManager.GetString("IDS_HeightNormalChord", resourceCulture);
            }
        }
        
        public static string IDS_HeightNormalChordLabel {
            get {
                return ResourceManager.GetString("IDS_HeightNormalChordLabel", resourceCulture);
            }
        }
        
        public static string IDS_HideIntersectionAction {
            get {
                return ResourceManager.GetString("IDS_HideIntersectionAction", resourceCulture);
            }
        }
        
        public static string IDS_IgnoreIntersections {
            get {
                return ResourceManager.GetString("IDS_IgnoreIntersections", resourceCulture);
            }
        }
        
        public static string IDS_IncludeNonToleranceSolution {
            get {
                return ResourceManager.GetString("IDS_IncludeNonToleranceSolution", resourceCulture);
            }
        }
        
        public static string IDS_IncorrectDefineOperationMsg {
            get {
                return ResourceManager.GetString("IDS_IncorrectDefineOperationMsg", resourceCulture);
            }
        }
        
        public static string IDS_Increased {
            get {
                return ResourceManager.GetString("IDS_Increased", resourceCulture);
            }
        }
        
        public static string IDS_Info {
            get {
                return ResourceManager.GetString("IDS_Info", resourceCulture);
            }
        }
        
        public static string IDS_InformationParametersTitle {
            get {
                return ResourceManager.GetString("IDS_InformationParametersTitle", resourceCulture);
            }
        }
        
        public static string IDS_InputElement {
            get {
                return ResourceManager.GetString("IDS_InputElement", resourceCulture);
            }
        }
        
        public static string IDS_InterfaceLoadingMessage {
            get {
                return ResourceManager.GetString("IDS_InterfaceLoadingMessage", resourceCulture);
            }
        }
        
        public static string IDS_InterferentionParameter {
            get {
                return ResourceManager.GetString("IDS_InterferentionParameter", resourceCulture);
            }
        }
        
        public static string IDS_InterferentionParameterLabel {
            get {
                return ResourceManager.GetString("IDS_InterferentionParameterLabel", resourceCulture);
            }
        }
        
        public static string IDS_InternalItem {
            get {
                return ResourceManager.GetString("IDS_InternalItem", resourceCulture);
            }
        }
        
        public static string IDS_InternalStepDependent {
            get {
                return ResourceManager.GetString("IDS_InternalStepDependent", resourceCulture);
            }
        }
        
        public static string IDS_InterpolationBySplineChBoxLbl {
            get {
                return ResourceManager.GetString("IDS_InterpolationBySplineChBoxLbl", resourceCulture);
            }
        }
        
        public static string IDS_Intersections {
            get {
                return ResourceManager.GetString("IDS_Intersections", resourceCulture);
            }
        }
        
        public static string IDS_IntersectionsLabel {
            get {
                return ResourceManager.GetString("IDS_IntersectionsLabel", resourceCulture);
            }
        }
        
        public static string IDS_Iso6336 {
            get {
                return ResourceManager.GetString("IDS_Iso6336", resourceCulture);
            }
        }
        
        public static string IDS_IsoArrangementFigureTypeA {
            get {
                return ResourceManager.GetString("IDS_IsoArrangementFigureTypeA", resourceCulture);
            }
        }
        
        public static string IDS_IsoArrangementFigureTypeB {
            get {
                return ResourceManager.GetString("IDS_IsoArrangementFigureTypeB", resourceCulture);
            }
        }
        
        public static string IDS_IsoArrangementFigureTypeC {
            get {
                return ResourceManager.GetString("IDS_IsoArrangementFigureTypeC", resourceCulture);
            }
        }
        
        public static string IDS_IsoArrangementFigureTypeD {
            get {
                return ResourceManager.GetString("IDS_IsoArrangementFigureTypeD", resourceCulture);
            }
        }
        
        public static string IDS_IsoArrangementFigureTypeE {
            get {
                return ResourceManager.GetString("IDS_IsoArrangementFigureTypeE", resourceCulture);
            }
        }
        
        public static string IDS_IsoContourStandardName {
            get {
                return ResourceManager.GetString("IDS_IsoContourStandardName", resourceCulture);
            }
        }
        
        public static string IDS_ISOLubricantViscosity {
            get {
                return ResourceManager.GetString("IDS_ISOLubricantViscosity", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialEh {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialEh", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialGG {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialGG", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialGGGbai {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialGGGbai", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialGGGferr {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialGGGferr", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialGGGperl {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialGGGperl", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialGTSperl {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialGTSperl", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialIF {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialIF", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialNTNitr {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialNTNitr", resourceCulture);
            }
        }
    }
}
