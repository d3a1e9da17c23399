namespace TFlex.Gears.Plugin.Properties {
    /// <summary>
    ///   Класс ресурса со строковыми ресурсами и т.д. Строгая типизация.
    /// </summary>
    // Этот класс был автоматически создан классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class Resources {

        public static string IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Parameter_fpb {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Gost_SmoothOperationRack_Parameter_fpb", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_AccuracyGrade_Gear {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_AccuracyGrade_Gear", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_Parameter_fDoubledashi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_Parameter_fDoubledashi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_Parameter_ffAlfaT {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_Parameter_ffAlfaT", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_Parameter_ffBetaT {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_Parameter_ffBetaT", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_Parameter_fHAlfaT {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_Parameter_fHAlfaT", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_Parameter_fpT {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_Parameter_fpT", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_Parameter_ParameterFrIso {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_Parameter_ParameterFrIso", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_ParameterFAlfaT {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_ParameterFAlfaT", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_ParameterFBetaT {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_ParameterFBetaT", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_ParameterFdoubleDashi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_ParameterFdoubleDashi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_ParameterFpkT {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_ParameterFpkT", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_ParameterFpT {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_ParameterFpT", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Iso_Results_ParameterFrT {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Iso_Results_ParameterFrT", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_IsoItem {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_IsoItem", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Kinematic {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Kinematic", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Kinematic_Fc {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Kinematic_Fc", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Kinematic_FDashI {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Kinematic_FDashI", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Kinematic_FdoubleDashi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Kinematic_FdoubleDashi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Kinematic_Fp {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Kinematic_Fp", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Kinematic_Fpk {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Kinematic_Fpk", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Kinematic_Fr {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Kinematic_Fr", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Kinematic_FupsilonW {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Kinematic_FupsilonW", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Kinematic_Gear {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Kinematic_Gear", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_MultipleGradeInput {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_MultipleGradeInput", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_OperNorm_fdashi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_OperNorm_fdashi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_OperNorm_fDoubledashi {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_OperNorm_fDoubledashi", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_OperNorm_ff {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_OperNorm_ff", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_OperNorm_fpb {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_OperNorm_fpb", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_OperNorm_fpt {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_OperNorm_fpt", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_OperNorm_fzk {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_OperNorm_fzk", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_OperNorm_fzz {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_OperNorm_fzz", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_OperNorm_fzz0 {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_OperNorm_fzz0", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_PairingType {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_PairingType", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_Results_Kinematic {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_Results_Kinematic", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_ResultsDialogTitle {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_ResultsDialogTitle", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_SmoothOperation {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_SmoothOperation", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyAnalysis_SmoothOperation_Gear {
            get {
                return ResourceManager.GetString("IDS_AccuracyAnalysis_SmoothOperation_Gear", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyDegree {
            get {
                return ResourceManager.GetString("IDS_AccuracyDegree", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyEvolvent {
            get {
                return ResourceManager.GetString("IDS_AccuracyEvolvent", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyGrade {
            get {
                return ResourceManager.GetString("IDS_AccuracyGrade", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyParameters_Gost_ViewBacklashNorms {
            get {
                return ResourceManager.GetString("IDS_AccuracyParameters_Gost_ViewBacklashNorms", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyParameters_Gost_ViewPrecision {
            get {
                return ResourceManager.GetString("IDS_AccuracyParameters_Gost_ViewPrecision", resourceCulture);
            }
        }
        
        public static string IDS_AccuracySliderLbl {
            get {
                return ResourceManager.GetString("IDS_AccuracySliderLbl", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyStandard {
            get {
                return ResourceManager.GetString("IDS_AccuracyStandard", resourceCulture);
            }
        }
        
        public static string IDS_AccuracyThrohoid {
            get {
                return ResourceManager.GetString("IDS_AccuracyThrohoid", resourceCulture);
            }
        }
        
        public static string IDS_ActionFillProductStructure {
            get {
                return ResourceManager.GetString("IDS_ActionFillProductStructure", resourceCulture);
            }
        }
        
        public static string IDS_Add {
            get {
                return ResourceManager.GetString("IDS_Add", resourceCulture);
            }
        }
        
        public static string IDS_AnalysisCorrectedCenterDistance {
            get {
                return ResourceManager.GetString("IDS_AnalysisCorrectedCenterDistance", resourceCulture);
            }
        }
        
        public static string IDS_AnalysisStandardChoice {
            get {
                return ResourceManager.GetString("IDS_AnalysisStandardChoice", resourceCulture);
            }
        }
        
        public static string IDS_Angle {
            get {
                return ResourceManager.GetString("IDS_Angle", resourceCulture);
            }
        }
        
        public static string IDS_AxialOverlapCoefficient {
            get {
                return ResourceManager.GetString("IDS_AxialOverlapCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_AxialOverlapCoefficientLabel {
            get {
                return ResourceManager.GetString("IDS_AxialOverlapCoefficientLabel", resourceCulture);
            }
        }
        
        public static string IDS_AxialPitchTolerance {
            get {
                return ResourceManager.GetString("IDS_AxialPitchTolerance", resourceCulture);
            }
        }
        
        public static string IDS_AxisAlignmentTolerance {
            get {
                return ResourceManager.GetString("IDS_AxisAlignmentTolerance", resourceCulture);
            }
        }
        
        public static string IDS_AxisYNotParallel {
            get {
                return ResourceManager.GetString("IDS_AxisYNotParallel", resourceCulture);
            }
        }
        
        public static string IDS_Backlash {
            get {
                return ResourceManager.GetString("IDS_Backlash", resourceCulture);
            }
        }
        
        public static string IDS_BaseThickness {
            get {
                return ResourceManager.GetString("IDS_BaseThickness", resourceCulture);
            }
        }
        
        public static string IDS_BasicDiameter {
            get {
                return ResourceManager.GetString("IDS_BasicDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BendingAnalysisSF {
            get {
                return ResourceManager.GetString("IDS_BendingAnalysisSF", resourceCulture);
            }
        }
        
        public static string IDS_BendingAnalysisSFLabel {
            get {
                return ResourceManager.GetString("IDS_BendingAnalysisSFLabel", resourceCulture);
            }
        }
        
        public static string IDS_BendingAnalysisSigmaF {
            get {
                return ResourceManager.GetString("IDS_BendingAnalysisSigmaF", resourceCulture);
            }
        }
        
        public static string IDS_BendingAnalysisSigmaFLabel {
            get {
                return ResourceManager.GetString("IDS_BendingAnalysisSigmaFLabel", resourceCulture);
            }
        }
        
        public static string IDS_BendingAnalysisSigmaFmax {
            get {
                return ResourceManager.GetString("IDS_BendingAnalysisSigmaFmax", resourceCulture);
            }
        }
        
        public static string IDS_BendingAnalysisSigmaFmaxLabel {
            get {
                return ResourceManager.GetString("IDS_BendingAnalysisSigmaFmaxLabel", resourceCulture);
            }
        }
        
        public static string IDS_BendingAnalysisСyclesNumberNL {
            get {
                return ResourceManager.GetString("IDS_BendingAnalysisСyclesNumberNL", resourceCulture);
            }
        }
        
        public static string IDS_BendingAnalysisСyclesNumberNLLabel {
            get {
                return ResourceManager.GetString("IDS_BendingAnalysisСyclesNumberNLLabel", resourceCulture);
            }
        }
        
        public static string IDS_BendingCoefficientsTitle {
            get {
                return ResourceManager.GetString("IDS_BendingCoefficientsTitle", resourceCulture);
            }
        }
        
        public static string IDS_BendingStressAxisLabel {
            get {
                return ResourceManager.GetString("IDS_BendingStressAxisLabel", resourceCulture);
            }
        }
        
        public static string IDS_BendingStressItem {
            get {
                return ResourceManager.GetString("IDS_BendingStressItem", resourceCulture);
            }
        }
        
        public static string IDS_BendingStressPlotLabel {
            get {
                return ResourceManager.GetString("IDS_BendingStressPlotLabel", resourceCulture);
            }
        }
        
        public static string IDS_BendingStressSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_BendingStressSafetyFactor", resourceCulture);
            }
        }
        
        public static string IDS_BendingTableResultsTitle {
            get {
                return ResourceManager.GetString("IDS_BendingTableResultsTitle", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din_GradePinion {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din_GradePinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din_GradeWheel {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din_GradeWheel", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din_StartAnalysis {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din_StartAnalysis", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results__fa {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results__fa", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results__fiDash {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results__fiDash", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results__fiDashGearing {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results__fiDashGearing", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results__fkDash {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results__fkDash", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results__flDash {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results__flDash", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results__fp {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results__fp", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results__fsumm {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results__fsumm", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results_Delta_a_max {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results_Delta_a_max", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results_Delta_a_min {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results_Delta_a_min", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results_FiDash {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results_FiDash", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results_FiDashGearing {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results_FiDashGearing", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results_Fp {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results_Fp", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results_Fr {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results_Fr", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results_Frd {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results_Frd", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results_Frs {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results_Frs", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3965Results_fu {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3965Results_fu", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_Asne {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_Asne", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_Asni {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_Asni", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_ChosenParams {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_ChosenParams", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_MeanNormalBacklashMax {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_MeanNormalBacklashMax", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_MeanNormalBacklashMin {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_MeanNormalBacklashMin", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_MeanNormalCircularToothThicknessMax {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_MeanNormalCircularToothThicknessMax", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_MeanNormalCircularToothThicknessMin {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_MeanNormalCircularToothThicknessMin", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_OuterNormalBacklashMax {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_OuterNormalBacklashMax", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_OuterNormalBacklashMin {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_OuterNormalBacklashMin", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Din3967Results_Tsn {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Din3967Results_Tsn", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_DinResults_WindowTitle {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_DinResults_WindowTitle", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_BacklashAccuracyTypePinion {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_BacklashAccuracyTypePinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_BacklashAccuracyTypeWheel {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_BacklashAccuracyTypeWheel", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_BacklashNorms {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_BacklashNorms", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_CommonGrade {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_CommonGrade", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_ContactGradeSelect {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_ContactGradeSelect", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_CouplingAccuracyType {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_CouplingAccuracyType", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_DifferentGrade {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_DifferentGrade", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_KinematicGradePinion {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_KinematicGradePinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_KinematicGradeWheel {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_KinematicGradeWheel", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_Params {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_Params", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_SmoothnessGradePinion {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_SmoothnessGradePinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Gost_SmoothnessGradeWheel {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Gost_SmoothnessGradeWheel", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_Deviation {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_Deviation", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_GradePinion {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_GradePinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_GradeWheel {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_GradeWheel", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_NonStandardValue {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_NonStandardValue", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_SingleFlankTypicalValues {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_SingleFlankTypicalValues", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_Aircraft {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_Aircraft", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_Industrial {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_Industrial", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_PassengerCar {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_PassengerCar", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_Truck {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_SingleFlankTypicalValues_Truck", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_StartAnalysis {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_StartAnalysis", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_ThicknessType {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_ThicknessType", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_ThicknessType_ByMeanNormalBacklash {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_ThicknessType_ByMeanNormalBacklash", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_ThicknessType_ByOuterNormalBacklash {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_ThicknessType_ByOuterNormalBacklash", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Iso_ThicknessType_ByThickness {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Iso_ThicknessType_ByThickness", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_CumulativePitchTolerance {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_CumulativePitchTolerance", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_Esni {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_Esni", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_Esns {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_Esns", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_RunoutTolerance {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_RunoutTolerance", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_SingleflankCompositeDeviationDesignTooth {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_SingleflankCompositeDeviationDesignTooth", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_SingleflankCompositeTolerance {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_SingleflankCompositeTolerance", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_SingleflankCompositeToleranceToothMax {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_SingleflankCompositeToleranceToothMax", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_SingleflankCompositeToleranceToothMin {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_SingleflankCompositeToleranceToothMin", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_SinglePitchDeviation {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_SinglePitchDeviation", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_SinglePitchTolerance {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_SinglePitchTolerance", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_ToleranceDiameter {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_ToleranceDiameter", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_Tsn {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_Tsn", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_IsoResults_WindowTitle {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_IsoResults_WindowTitle", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_SameAsPinion {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_SameAsPinion", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Standard {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Standard", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Standard_Din {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Standard_Din", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Standard_Gost {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Standard_Gost", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Standard_Iso {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Standard_Iso", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Title {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Title", resourceCulture);
            }
        }
        
        public static string IDS_BevelAccuracy_Unavailable {
            get {
                return ResourceManager.GetString("IDS_BevelAccuracy_Unavailable", resourceCulture);
            }
        }
    }
}
