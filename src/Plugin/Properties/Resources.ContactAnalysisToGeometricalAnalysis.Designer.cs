namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        public static string IDS_ContactAnalysisSigmaHmax {
            get {
                return ResourceManager.GetString("IDS_ContactAnalysisSigmaHmax", resourceCulture);
            }
        }
        public static string IDS_ContactAnalysisSigmaHmaxLabel {
            get {
                return ResourceManager.GetString("IDS_ContactAnalysisSigmaHmaxLabel", resourceCulture);
            }
        }
        public static string IDS_ContactAnalysisСyclesNumberNL {
            get {
                return ResourceManager.GetString("IDS_ContactAnalysisСyclesNumberNL", resourceCulture);
            }
        }
        public static string IDS_ContactAnalysisСyclesNumberNLLabel {
            get {
                return ResourceManager.GetString("IDS_ContactAnalysisСyclesNumberNLLabel", resourceCulture);
            }
        }
        public static string IDS_ContactCalculationType {
            get {
                return ResourceManager.GetString("IDS_ContactCalculationType", resourceCulture);
            }
        }
        public static string IDS_ContactCoefficientsTitle {
            get {
                return ResourceManager.GetString("IDS_ContactCoefficientsTitle", resourceCulture);
            }
        }
        public static string IDS_ContactLengthAxisLabel {
            get {
                return ResourceManager.GetString("IDS_ContactLengthAxisLabel", resourceCulture);
            }
        }
        public static string IDS_ContactLengthPlotLabel {
            get {
                return ResourceManager.GetString("IDS_ContactLengthPlotLabel", resourceCulture);
            }
        }
        public static string IDS_ContactLineBearingSkew {
            get {
                return ResourceManager.GetString("IDS_ContactLineBearingSkew", resourceCulture);
            }
        }
        public static string IDS_ContactPatternPositionVariantInAwayFromMidBearingSpan {
            get {
                return ResourceManager.GetString("IDS_ContactPatternPositionVariantInAwayFromMidBearingSpan", resourceCulture);
            }
        }
        public static string IDS_ContactPatternPositionVariantTowardsMidBearingSpan {
            get {
                return ResourceManager.GetString("IDS_ContactPatternPositionVariantTowardsMidBearingSpan", resourceCulture);
            }
        }
        public static string IDS_ContactQualityLabel {
            get {
                return ResourceManager.GetString("IDS_ContactQualityLabel", resourceCulture);
            }
        }
        public static string IDS_ContactStressAxisLabel {
            get {
                return ResourceManager.GetString("IDS_ContactStressAxisLabel", resourceCulture);
            }
        }
        public static string IDS_ContactStressItem {
            get {
                return ResourceManager.GetString("IDS_ContactStressItem", resourceCulture);
            }
        }
        public static string IDS_ContactStressPlotLabel {
            get {
                return ResourceManager.GetString("IDS_ContactStressPlotLabel", resourceCulture);
            }
        }
        public static string IDS_ContactStressSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_ContactStressSafetyFactor", resourceCulture);
            }
        }
        public static string IDS_ContactTableResultsTitle {
            get {
                return ResourceManager.GetString("IDS_ContactTableResultsTitle", resourceCulture);
            }
        }
        public static string IDS_ContextMenu_ChangePrototypeMode_Body {
            get {
                return ResourceManager.GetString("IDS_ContextMenu_ChangePrototypeMode_Body", resourceCulture);
            }
        }
        public static string IDS_ContextMenu_ChangePrototypeMode_Full {
            get {
                return ResourceManager.GetString("IDS_ContextMenu_ChangePrototypeMode_Full", resourceCulture);
            }
        }
        public static string IDS_ContextMenu_FreezeGearing {
            get {
                return ResourceManager.GetString("IDS_ContextMenu_FreezeGearing", resourceCulture);
            }
        }
        public static string IDS_ContextMenu_FreezeGearingUndo {
            get {
                return ResourceManager.GetString("IDS_ContextMenu_FreezeGearingUndo", resourceCulture);
            }
        }
        public static string IDS_ContourModuleStandardName {
            get {
                return ResourceManager.GetString("IDS_ContourModuleStandardName", resourceCulture);
            }
        }
        public static string IDS_ControlParameters {
            get {
                return ResourceManager.GetString("IDS_ControlParameters", resourceCulture);
            }
        }
        public static string IDS_ConvertToGearing {
            get {
                return ResourceManager.GetString("IDS_ConvertToGearing", resourceCulture);
            }
        }
        public static string IDS_CorrectionParams_AddendumAngle {
            get {
                return ResourceManager.GetString("IDS_CorrectionParams_AddendumAngle", resourceCulture);
            }
        }
        public static string IDS_CorrectionParams_ChevronDiameter {
            get {
                return ResourceManager.GetString("IDS_CorrectionParams_ChevronDiameter", resourceCulture);
            }
        }
        public static string IDS_CorrectionParams_DedendumAngle {
            get {
                return ResourceManager.GetString("IDS_CorrectionParams_DedendumAngle", resourceCulture);
            }
        }
        public static string IDS_Create2DModelDlg {
            get {
                return ResourceManager.GetString("IDS_Create2DModelDlg", resourceCulture);
            }
        }
        public static string IDS_CreateBevelGearingPair {
            get {
                return ResourceManager.GetString("IDS_CreateBevelGearingPair", resourceCulture);
            }
        }
        public static string IDS_CreateGearing {
            get {
                return ResourceManager.GetString("IDS_CreateGearing", resourceCulture);
            }
        }
        public static string IDS_CreateGearingPair {
            get {
                return ResourceManager.GetString("IDS_CreateGearingPair", resourceCulture);
            }
        }
        public static string IDS_CreateSingleRowMechanism {
            get {
                return ResourceManager.GetString("IDS_CreateSingleRowMechanism", resourceCulture);
            }
        }
        public static string IDS_CreateThreePinionChain {
            get {
                return ResourceManager.GetString("IDS_CreateThreePinionChain", resourceCulture);
            }
        }
        public static string IDS_CrownCalculation {
            get {
                return ResourceManager.GetString("IDS_CrownCalculation", resourceCulture);
            }
        }
        public static string IDS_CrownGear {
            get {
                return ResourceManager.GetString("IDS_CrownGear", resourceCulture);
            }
        }
        public static string IDS_CrownItem {
            get {
                return ResourceManager.GetString("IDS_CrownItem", resourceCulture);
            }
        }
        public static string IDS_CurrentGearingPositionSelection {
            get {
                return ResourceManager.GetString("IDS_CurrentGearingPositionSelection", resourceCulture);
            }
        }
        public static string IDS_CurvatureRadiusAtBoundaryPoints {
            get {
                return ResourceManager.GetString("IDS_CurvatureRadiusAtBoundaryPoints", resourceCulture);
            }
        }
        public static string IDS_CurvatureRadiusAtBoundaryPointsLabel {
            get {
                return ResourceManager.GetString("IDS_CurvatureRadiusAtBoundaryPointsLabel", resourceCulture);
            }
        }
        public static string IDS_CurvatureRadiusAtContactPoints {
            get {
                return ResourceManager.GetString("IDS_CurvatureRadiusAtContactPoints", resourceCulture);
            }
        }
        public static string IDS_CurvatureRadiusAtContactPointsLabel {
            get {
                return ResourceManager.GetString("IDS_CurvatureRadiusAtContactPointsLabel", resourceCulture);
            }
        }
        public static string IDS_CurvatureRadiusAtPointsDefiningChord {
            get {
                return ResourceManager.GetString("IDS_CurvatureRadiusAtPointsDefiningChord", resourceCulture);
            }
        }
        public static string IDS_CurvatureRadiusAtPointsDefiningChordLabel {
            get {
                return ResourceManager.GetString("IDS_CurvatureRadiusAtPointsDefiningChordLabel", resourceCulture);
            }
        }
        public static string IDS_CurvatureRadiusAtPointsDefiningNormal {
            get {
                return ResourceManager.GetString("IDS_CurvatureRadiusAtPointsDefiningNormal", resourceCulture);
            }
        }
        public static string IDS_CurvatureRadiusAtPointsDefiningNormalLabel {
            get {
                return ResourceManager.GetString("IDS_CurvatureRadiusAtPointsDefiningNormalLabel", resourceCulture);
            }
        }
        public static string IDS_CurveFactor {
            get {
                return ResourceManager.GetString("IDS_CurveFactor", resourceCulture);
            }
        }
        public static string IDS_CylGearing_Report_StrengthLoad_Additional {
            get {
                return ResourceManager.GetString("IDS_CylGearing_Report_StrengthLoad_Additional", resourceCulture);
            }
        }
        public static string IDS_CylGearing_Report_StrengthLoad_Title {
            get {
                return ResourceManager.GetString("IDS_CylGearing_Report_StrengthLoad_Title", resourceCulture);
            }
        }
        public static string IDS_CylGearing_Report_StrengthTitle_Title {
            get {
                return ResourceManager.GetString("IDS_CylGearing_Report_StrengthTitle_Title", resourceCulture);
            }
        }
        public static string IDS_CylGearing_Strength_Iso_Method_Title {
            get {
                return ResourceManager.GetString("IDS_CylGearing_Strength_Iso_Method_Title", resourceCulture);
            }
        }
        public static string IDS_CylGearing_Strength_Iso_MethodB {
            get {
                return ResourceManager.GetString("IDS_CylGearing_Strength_Iso_MethodB", resourceCulture);
            }
        }
        public static string IDS_CylGearing_Strength_StandardSelect_Name {
            get {
                return ResourceManager.GetString("IDS_CylGearing_Strength_StandardSelect_Name", resourceCulture);
            }
        }
        public static string IDS_Cylindrical_ConvertPrototypesMessage {
            get {
                return ResourceManager.GetString("IDS_Cylindrical_ConvertPrototypesMessage", resourceCulture);
            }
        }
        public static string IDS_Cylindrical_Operational {
            get {
                return ResourceManager.GetString("IDS_Cylindrical_Operational", resourceCulture);
            }
        }
        public static string IDS_Cylindrical_Operational_Gear {
            get {
                return ResourceManager.GetString("IDS_Cylindrical_Operational_Gear", resourceCulture);
            }
        }
        public static string IDS_Cylindrical_Operational_Pinion {
            get {
                return ResourceManager.GetString("IDS_Cylindrical_Operational_Pinion", resourceCulture);
            }
        }
        public static string IDS_CylindricalTwoShaftCentering_Gear {
            get {
                return ResourceManager.GetString("IDS_CylindricalTwoShaftCentering_Gear", resourceCulture);
            }
        }
        public static string IDS_CylindricalTwoShaftCentering_Label {
            get {
                return ResourceManager.GetString("IDS_CylindricalTwoShaftCentering_Label", resourceCulture);
            }
        }
        public static string IDS_CylindricalTwoShaftCentering_Pinion {
            get {
                return ResourceManager.GetString("IDS_CylindricalTwoShaftCentering_Pinion", resourceCulture);
            }
        }
        public static string IDS_Decoration {
            get {
                return ResourceManager.GetString("IDS_Decoration", resourceCulture);
            }
        }
        public static string IDS_DefaultValueColumnTitle {
            get {
                return ResourceManager.GetString("IDS_DefaultValueColumnTitle", resourceCulture);
            }
        }
        public static string IDS_DegreeEvolvent {
            get {
                return ResourceManager.GetString("IDS_DegreeEvolvent", resourceCulture);
            }
        }
        public static string IDS_DegreeThrohoid {
            get {
                return ResourceManager.GetString("IDS_DegreeThrohoid", resourceCulture);
            }
        }
        public static string IDS_DepthAnalysisParameter {
            get {
                return ResourceManager.GetString("IDS_DepthAnalysisParameter", resourceCulture);
            }
        }
        public static string IDS_DepthAnalysisParameterHint {
            get {
                return ResourceManager.GetString("IDS_DepthAnalysisParameterHint", resourceCulture);
            }
        }
        public static string IDS_DepthAnalysisParameterLabel {
            get {
                return ResourceManager.GetString("IDS_DepthAnalysisParameterLabel", resourceCulture);
            }
        }
        public static string IDS_DepthLabel {
            get {
                return ResourceManager.GetString("IDS_DepthLabel", resourceCulture);
            }
        }
        public static string IDS_DepthPerObject {
            get {
                return ResourceManager.GetString("IDS_DepthPerObject", resourceCulture);
            }
        }
        public static string IDS_Diagnostics {
            get {
                return ResourceManager.GetString("IDS_Diagnostics", resourceCulture);
            }
        }
        public static string IDS_Diagram_ComplexLoadNameLabel {
            get {
                return ResourceManager.GetString("IDS_Diagram_ComplexLoadNameLabel", resourceCulture);
            }
        }
        public static string IDS_Diagram_LoadDirectionLabel {
            get {
                return ResourceManager.GetString("IDS_Diagram_LoadDirectionLabel", resourceCulture);
            }
        }
        public static string IDS_Din3990 {
            get {
                return ResourceManager.GetString("IDS_Din3990", resourceCulture);
            }
        }
        public static string IDS_DinContourStandardName {
            get {
                return ResourceManager.GetString("IDS_DinContourStandardName", resourceCulture);
            }
        }
        public static string IDS_DinIso21771 {
            get {
                return ResourceManager.GetString("IDS_DinIso21771", resourceCulture);
            }
        }
        public static string IDS_DinIsoGeneralNormalLengthLabel {
            get {
                return ResourceManager.GetString("IDS_DinIsoGeneralNormalLengthLabel", resourceCulture);
            }
        }
        public static string IDS_DinIsoHeightChordLabel {
            get {
                return ResourceManager.GetString("IDS_DinIsoHeightChordLabel", resourceCulture);
            }
        }
        public static string IDS_DinIsoLengthChordLabel {
            get {
                return ResourceManager.GetString("IDS_DinIsoLengthChordLabel", resourceCulture);
            }
        }
        public static string IDS_DinIsoNumberTeethInGeneralNormalLabel {
            get {
                return ResourceManager.GetString("IDS_DinIsoNumberTeethInGeneralNormalLabel", resourceCulture);
            }
        }
        public static string IDS_DinIsoRollerDiameterSizeLabel {
            get {
                return ResourceManager.GetString("IDS_DinIsoRollerDiameterSizeLabel", resourceCulture);
            }
        }
        public static string IDS_DinIsoRollerDimensionLabel {
            get {
                return ResourceManager.GetString("IDS_DinIsoRollerDimensionLabel", resourceCulture);
            }
        }
        public static string IDS_DinModuleStandardName {
            get {
                return ResourceManager.GetString("IDS_DinModuleStandardName", resourceCulture);
            }
        }
        public static string IDS_DriveParameters {
            get {
                return ResourceManager.GetString("IDS_DriveParameters", resourceCulture);
            }
        }
        public static string IDS_DriveParameters_ByDiagram {
            get {
                return ResourceManager.GetString("IDS_DriveParameters_ByDiagram", resourceCulture);
            }
        }
        public static string IDS_EditBevelGearingPair {
            get {
                return ResourceManager.GetString("IDS_EditBevelGearingPair", resourceCulture);
            }
        }
        public static string IDS_EditGearFragments {
            get {
                return ResourceManager.GetString("IDS_EditGearFragments", resourceCulture);
            }
        }
        public static string IDS_EditGearingPropertiesWindowTitle {
            get {
                return ResourceManager.GetString("IDS_EditGearingPropertiesWindowTitle", resourceCulture);
            }
        }
        public static string IDS_EditSingleRowPlanetaryAction {
            get {
                return ResourceManager.GetString("IDS_EditSingleRowPlanetaryAction", resourceCulture);
            }
        }
        public static string IDS_EditThreePinionChain {
            get {
                return ResourceManager.GetString("IDS_EditThreePinionChain", resourceCulture);
            }
        }
        public static string IDS_EndOverlapCoefficient {
            get {
                return ResourceManager.GetString("IDS_EndOverlapCoefficient", resourceCulture);
            }
        }
        public static string IDS_EndOverlapCoefficientLabel {
            get {
                return ResourceManager.GetString("IDS_EndOverlapCoefficientLabel", resourceCulture);
            }
        }
        public static string IDS_EndSectionSelection {
            get {
                return ResourceManager.GetString("IDS_EndSectionSelection", resourceCulture);
            }
        }
        public static string IDS_EntitySide_Inner {
            get {
                return ResourceManager.GetString("IDS_EntitySide_Inner", resourceCulture);
            }
        }
        public static string IDS_EntitySide_Outer {
            get {
                return ResourceManager.GetString("IDS_EntitySide_Outer", resourceCulture);
            }
        }
        public static string IDS_EquallyDistributedItem {
            get {
                return ResourceManager.GetString("IDS_EquallyDistributedItem", resourceCulture);
            }
        }
        public static string IDS_Error {
            get {
                return ResourceManager.GetString("IDS_Error", resourceCulture);
            }
        }
        public static string IDS_EvolventCalculationTypeAnalytical {
            get {
                return ResourceManager.GetString("IDS_EvolventCalculationTypeAnalytical", resourceCulture);
            }
        }
        public static string IDS_EvolventCalculationTypeStandard {
            get {
                return ResourceManager.GetString("IDS_EvolventCalculationTypeStandard", resourceCulture);
            }
        }
        public static string IDS_ExpandView {
            get {
                return ResourceManager.GetString("IDS_ExpandView", resourceCulture);
            }
        }
        public static string IDS_ExternalDiameterGear {
            get {
                return ResourceManager.GetString("IDS_ExternalDiameterGear", resourceCulture);
            }
        }
        public static string IDS_ExternalDiameterPinion {
            get {
                return ResourceManager.GetString("IDS_ExternalDiameterPinion", resourceCulture);
            }
        }
        public static string IDS_ExternalItem {
            get {
                return ResourceManager.GetString("IDS_ExternalItem", resourceCulture);
            }
        }
        public static string IDS_ExtrudePrecision {
            get {
                return ResourceManager.GetString("IDS_ExtrudePrecision", resourceCulture);
            }
        }
        public static string IDS_FileCopyErrorMessage {
            get {
                return ResourceManager.GetString("IDS_FileCopyErrorMessage", resourceCulture);
            }
        }
        public static string IDS_FilletCoeff {
            get {
                return ResourceManager.GetString("IDS_FilletCoeff", resourceCulture);
            }
        }
        public static string IDS_FilletCoeffLabel {
            get {
                return ResourceManager.GetString("IDS_FilletCoeffLabel", resourceCulture);
            }
        }
        public static string IDS_FirstCenterDistance {
            get {
                return ResourceManager.GetString("IDS_FirstCenterDistance", resourceCulture);
            }
        }
        public static string IDS_FirstGearingItem {
            get {
                return ResourceManager.GetString("IDS_FirstGearingItem", resourceCulture);
            }
        }
        public static string IDS_FirstGearingTransmissionRatio {
            get {
                return ResourceManager.GetString("IDS_FirstGearingTransmissionRatio", resourceCulture);
            }
        }
        public static string IDS_FitJoint_ActiveLength {
            get {
                return ResourceManager.GetString("IDS_FitJoint_ActiveLength", resourceCulture);
            }
        }
        public static string IDS_FitJoint_ListOfConnectedPart {
            get {
                return ResourceManager.GetString("IDS_FitJoint_ListOfConnectedPart", resourceCulture);
            }
        }
        public static string IDS_FitJoint_ListOfConnectedPart_Both {
            get {
                return ResourceManager.GetString("IDS_FitJoint_ListOfConnectedPart_Both", resourceCulture);
            }
        }
        public static string IDS_FitJoint_ListOfConnectedPart_Hub {
            get {
                return ResourceManager.GetString("IDS_FitJoint_ListOfConnectedPart_Hub", resourceCulture);
            }
        }
        public static string IDS_FitJoint_ListOfConnectedPart_Shaft {
            get {
                return ResourceManager.GetString("IDS_FitJoint_ListOfConnectedPart_Shaft", resourceCulture);
            }
        }
        public static string IDS_FitJoint_MainDiameter {
            get {
                return ResourceManager.GetString("IDS_FitJoint_MainDiameter", resourceCulture);
            }
        }
        public static string IDS_ForgingManufacturingType {
            get {
                return ResourceManager.GetString("IDS_ForgingManufacturingType", resourceCulture);
            }
        }
        public static string IDS_FragmentEditErrorMessage {
            get {
                return ResourceManager.GetString("IDS_FragmentEditErrorMessage", resourceCulture);
            }
        }
        public static string IDS_FragmentName {
            get {
                return ResourceManager.GetString("IDS_FragmentName", resourceCulture);
            }
        }
        public static string IDS_FragmentPage {
            get {
                return ResourceManager.GetString("IDS_FragmentPage", resourceCulture);
            }
        }
        public static string IDS_FullReport {
            get {
                return ResourceManager.GetString("IDS_FullReport", resourceCulture);
            }
        }
        public static string IDS_GearBody {
            get {
                return ResourceManager.GetString("IDS_GearBody", resourceCulture);
            }
        }
        public static string IDS_GearBuildMessage {
            get {
                return ResourceManager.GetString("IDS_GearBuildMessage", resourceCulture);
            }
        }
        public static string IDS_GearCommand_Selector_ExternalOperation {
            get {
                return ResourceManager.GetString("IDS_GearCommand_Selector_ExternalOperation", resourceCulture);
            }
        }
        public static string IDS_GearCommand_Selector_Face {
            get {
                return ResourceManager.GetString("IDS_GearCommand_Selector_Face", resourceCulture);
            }
        }
        public static string IDS_GearCommand_Selector_LCS {
            get {
                return ResourceManager.GetString("IDS_GearCommand_Selector_LCS", resourceCulture);
            }
        }
        public static string IDS_GearCommand_Selector_Node {
            get {
                return ResourceManager.GetString("IDS_GearCommand_Selector_Node", resourceCulture);
            }
        }
        public static string IDS_GearCurvatureRadiusAtBottomPoint {
            get {
                return ResourceManager.GetString("IDS_GearCurvatureRadiusAtBottomPoint", resourceCulture);
            }
        }
        public static string IDS_GearCurvatureRadiusAtTopPoint {
            get {
                return ResourceManager.GetString("IDS_GearCurvatureRadiusAtTopPoint", resourceCulture);
            }
        }
        public static string IDS_GearCutterShiftCoefficientLabel {
            get {
                return ResourceManager.GetString("IDS_GearCutterShiftCoefficientLabel", resourceCulture);
            }
        }
        public static string IDS_GearCutterTeethNumber {
            get {
                return ResourceManager.GetString("IDS_GearCutterTeethNumber", resourceCulture);
            }
        }
        public static string IDS_GearCutterToolName {
            get {
                return ResourceManager.GetString("IDS_GearCutterToolName", resourceCulture);
            }
        }
        public static string IDS_Gearing {
            get {
                return ResourceManager.GetString("IDS_Gearing", resourceCulture);
            }
        }
        public static string IDS_GearingAnalysis {
            get {
                return ResourceManager.GetString("IDS_GearingAnalysis", resourceCulture);
            }
        }
        public static string IDS_GearingAngle {
            get {
                return ResourceManager.GetString("IDS_GearingAngle", resourceCulture);
            }
        }
        public static string IDS_GearingAnimation {
            get {
                return ResourceManager.GetString("IDS_GearingAnimation", resourceCulture);
            }
        }
        public static string IDS_GearingBrief {
            get {
                return ResourceManager.GetString("IDS_GearingBrief", resourceCulture);
            }
        }
        public static string IDS_GearingBuildMessage {
            get {
                return ResourceManager.GetString("IDS_GearingBuildMessage", resourceCulture);
            }
        }
        public static string IDS_GearingDialog_AccuracyCorrectionTab {
            get {
                return ResourceManager.GetString("IDS_GearingDialog_AccuracyCorrectionTab", resourceCulture);
            }
        }
        public static string IDS_GearingDialog_CalculatedParametersTab {
            get {
                return ResourceManager.GetString("IDS_GearingDialog_CalculatedParametersTab", resourceCulture);
            }
        }
        public static string IDS_GearingDialog_MainTab {
            get {
                return ResourceManager.GetString("IDS_GearingDialog_MainTab", resourceCulture);
            }
        }
        public static string IDS_GearingDialog_PrecisionTab {
            get {
                return ResourceManager.GetString("IDS_GearingDialog_PrecisionTab", resourceCulture);
            }
        }
        public static string IDS_GearingDialog_StrengthTab {
            get {
                return ResourceManager.GetString("IDS_GearingDialog_StrengthTab", resourceCulture);
            }
        }
        public static string IDS_GearingElementsGroupName {
            get {
                return ResourceManager.GetString("IDS_GearingElementsGroupName", resourceCulture);
            }
        }
        public static string IDS_GearingParameters {
            get {
                return ResourceManager.GetString("IDS_GearingParameters", resourceCulture);
            }
        }
        public static string IDS_GearingType {
            get {
                return ResourceManager.GetString("IDS_GearingType", resourceCulture);
            }
        }
        public static string IDS_GearingWorkflow {
            get {
                return ResourceManager.GetString("IDS_GearingWorkflow", resourceCulture);
            }
        }
        public static string IDS_GearLabel {
            get {
                return ResourceManager.GetString("IDS_GearLabel", resourceCulture);
            }
        }
        public static string IDS_GearLongBuildMessage {
            get {
                return ResourceManager.GetString("IDS_GearLongBuildMessage", resourceCulture);
            }
        }
        public static string IDS_GearMaterial {
            get {
                return ResourceManager.GetString("IDS_GearMaterial", resourceCulture);
            }
        }
        public static string IDS_GearMeasuringRollerDiameter {
            get {
                return ResourceManager.GetString("IDS_GearMeasuringRollerDiameter", resourceCulture);
            }
        }
        public static string IDS_GearPairEdit {
            get {
                return ResourceManager.GetString("IDS_GearPairEdit", resourceCulture);
            }
        }
        public static string IDS_GearParameters {
            get {
                return ResourceManager.GetString("IDS_GearParameters", resourceCulture);
            }
        }
        public static string IDS_GearPsSuffix {
            get {
                return ResourceManager.GetString("IDS_GearPsSuffix", resourceCulture);
            }
        }
        public static string IDS_GearRatioItem {
            get {
                return ResourceManager.GetString("IDS_GearRatioItem", resourceCulture);
            }
        }
        public static string IDS_Gears {
            get {
                return ResourceManager.GetString("IDS_Gears", resourceCulture);
            }
        }
        public static string IDS_GearSharpeningCoefficient {
            get {
                return ResourceManager.GetString("IDS_GearSharpeningCoefficient", resourceCulture);
            }
        }
        public static string IDS_GearShiftLabel {
            get {
                return ResourceManager.GetString("IDS_GearShiftLabel", resourceCulture);
            }
        }
        public static string IDS_GearsParametersTableTitle {
            get {
                return ResourceManager.GetString("IDS_GearsParametersTableTitle", resourceCulture);
            }
        }
        public static string IDS_General {
            get {
                return ResourceManager.GetString("IDS_General", resourceCulture);
            }
        }
        public static string IDS_GeneralGearingCoefficient {
            get {
                return ResourceManager.GetString("IDS_GeneralGearingCoefficient", resourceCulture);
            }
        }
        public static string IDS_GeneralNormalLengthLabel {
            get {
                return ResourceManager.GetString("IDS_GeneralNormalLengthLabel", resourceCulture);
            }
        }
        public static string IDS_GeneralNormalLimitHint {
            get {
                return ResourceManager.GetString("IDS_GeneralNormalLimitHint", resourceCulture);
            }
        }
        public static string IDS_GeneralOverlapCoefficient {
            get {
                return ResourceManager.GetString("IDS_GeneralOverlapCoefficient", resourceCulture);
            }
        }
        public static string IDS_GeneralOverlapCoefficientLabel {
            get {
                return ResourceManager.GetString("IDS_GeneralOverlapCoefficientLabel", resourceCulture);
            }
        }
        public static string IDS_GeneralRatio {
            get {
                return ResourceManager.GetString("IDS_GeneralRatio", resourceCulture);
            }
        }
        public static string IDS_GeomerticalAnalysisLabel {
            get {
                return ResourceManager.GetString("IDS_GeomerticalAnalysisLabel", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_BacklashJbnMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_BacklashJbnMax_Hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_BacklashJbnMean_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_BacklashJbnMean_Hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_BacklashJbnMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_BacklashJbnMin_Hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_CentralDistanceMax_hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_CentralDistanceMax_hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_CentralDistanceMin_hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_CentralDistanceMin_hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_DiameterDaMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DiameterDaMax_Hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_DiameterDaMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DiameterDaMin_Hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_DimensionMdkaMax_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DimensionMdkaMax_Hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_DimensionMdkaMin_Hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DimensionMdkaMin_Hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_Din_Jr_hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_Din_Jr_hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_Din_Jwt_hint {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_Din_Jwt_hint", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_DinDeviations_DimensionDaMi {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_DimensionDaMi", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_DinDeviations_DimensionDaMs {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_DimensionDaMs", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_DinDeviations_DimensionMdKi {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_DimensionMdKi", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_DinDeviations_DimensionMdKs {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_DimensionMdKs", resourceCulture);
            }
        }
        public static string IDS_GeometricalAnalysis_DinDeviations_GeneralNormalLengthWki {
            get {
                return ResourceManager.GetString("IDS_GeometricalAnalysis_DinDeviations_GeneralNormalLengthWki", resourceCulture);
            }
        }
    }
}
