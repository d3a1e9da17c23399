namespace TFlex.Gears.Plugin.Properties {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class Resources {

        public static string IDS_KeyJoint_Tolerance_SetupFromDetails {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_SetupFromDetails", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_ShaftEdgeFacetLower {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_ShaftEdgeFacetLower", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_ShaftEdgeFacetUpper {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_ShaftEdgeFacetUpper", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_ShaftEdgeFacetValue {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_ShaftEdgeFacetValue", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_Window_LowerLimit {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Window_LowerLimit", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_Window_LowerToleranceLimit {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Window_LowerToleranceLimit", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_Window_Nominal {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Window_Nominal", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_Window_Tolerance {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Window_Tolerance", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_Window_UpperLimit {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Window_UpperLimit", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tolerance_Window_UpperToleranceLimit {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Window_UpperToleranceLimit", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ToleranceViewDeviations {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ToleranceViewDeviations", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ToleranceViewingMode {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ToleranceViewingMode", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ToleranceViewLimits {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ToleranceViewLimits", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ToleranceWindowTitle {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ToleranceWindowTitle", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tool_KeywayThrough {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tool_KeywayThrough", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tool_ReverseWayoff {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tool_ReverseWayoff", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tool_ThereIsNoTool {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tool_ThereIsNoTool", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Tool_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tool_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Undo {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Undo", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_AngleOfKeyRotation {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_AngleOfKeyRotation", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_AvailableGauges {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_AvailableGauges", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_Diameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_Diameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_DIN6888_Row {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_DIN6888_Row", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_DIN6888_Row_Item {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_DIN6888_Row_Item", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_KeyDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_KeyDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_KeyGaugeSelectionManual {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_KeyGaugeSelectionManual", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_KeyOffsetAgainstBase {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_KeyOffsetAgainstBase", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_ShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_ShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_ShaftSlopeAngle {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_ShaftSlopeAngle", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_TypeSeries {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_TypeSeries", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Assembly_TypeSeries_Item {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Assembly_TypeSeries_Item", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Key_KeyEdgeType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Key_KeyEdgeType", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Key_Version {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Key_Version", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Key_Version_DIN_Normal {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Key_Version_DIN_Normal", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Key_Version_Gost_Low {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Key_Version_Gost_Low", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Key_Version_Gost_Normal {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Key_Version_Gost_Normal", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Key_Version_ISO_Normal {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Key_Version_ISO_Normal", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Key_Version_ISO_Whitney {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Key_Version_ISO_Whitney", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Model_CreateKey {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Model_CreateKey", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Model_Standard {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Model_Standard", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Model_Standard_DIN6888 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Model_Standard_DIN6888", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Model_Standard_Gost24071 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Model_Standard_Gost24071", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Model_Standard_ISO3912 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Model_Standard_ISO3912", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Woodruff_Shaft_EdgeRemoval {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Woodruff_Shaft_EdgeRemoval", resourceCulture);
            }
        }
        
        public static string IDS_KeyLabel {
            get {
                return ResourceManager.GetString("IDS_KeyLabel", resourceCulture);
            }
        }

        public static string IDS_LCS {
            get {
                return ResourceManager.GetString("IDS_LCS", resourceCulture);
            }
        }
        
        public static string IDS_LeaningAngleItem {
            get {
                return ResourceManager.GetString("IDS_LeaningAngleItem", resourceCulture);
            }
        }
        
        public static string IDS_LeaningAngleSymbol {
            get {
                return ResourceManager.GetString("IDS_LeaningAngleSymbol", resourceCulture);
            }
        }
        
        public static string IDS_LeaningDirection {
            get {
                return ResourceManager.GetString("IDS_LeaningDirection", resourceCulture);
            }
        }
        
        public static string IDS_LeaningDirection_Left {
            get {
                return ResourceManager.GetString("IDS_LeaningDirection_Left", resourceCulture);
            }
        }
        
        public static string IDS_LeaningDirection_LeftRight {
            get {
                return ResourceManager.GetString("IDS_LeaningDirection_LeftRight", resourceCulture);
            }
        }
        
        public static string IDS_LeaningDirection_Right {
            get {
                return ResourceManager.GetString("IDS_LeaningDirection_Right", resourceCulture);
            }
        }
        
        public static string IDS_LeaningDirection_RightLeft {
            get {
                return ResourceManager.GetString("IDS_LeaningDirection_RightLeft", resourceCulture);
            }
        }
        
        public static string IDS_LeftAngleDirection {
            get {
                return ResourceManager.GetString("IDS_LeftAngleDirection", resourceCulture);
            }
        }
        
        public static string IDS_LeftLeaningAngleLabel {
            get {
                return ResourceManager.GetString("IDS_LeftLeaningAngleLabel", resourceCulture);
            }
        }
        
        public static string IDS_LengthChord {
            get {
                return ResourceManager.GetString("IDS_LengthChord", resourceCulture);
            }
        }
        
        public static string IDS_LengthChordLabel {
            get {
                return ResourceManager.GetString("IDS_LengthChordLabel", resourceCulture);
            }
        }
        
        public static string IDS_LengthNormalChord {
            get {
                return ResourceManager.GetString("IDS_LengthNormalChord", resourceCulture);
            }
        }
        
        public static string IDS_LengthNormalChordLabel {
            get {
                return ResourceManager.GetString("IDS_LengthNormalChordLabel", resourceCulture);
            }
        }
        
        public static string IDS_LessThanOrEqualSign {
            get {
                return ResourceManager.GetString("IDS_LessThanOrEqualSign", resourceCulture);
            }
        }
        
        public static string IDS_LessThanSign {
            get {
                return ResourceManager.GetString("IDS_LessThanSign", resourceCulture);
            }
        }
        
        public static string IDS_Limit {
            get {
                return ResourceManager.GetString("IDS_Limit", resourceCulture);
            }
        }
        
        public static string IDS_LimitGeneralOverlapCoeff {
            get {
                return ResourceManager.GetString("IDS_LimitGeneralOverlapCoeff", resourceCulture);
            }
        }

        public static string IDS_LimitGeneralOverlapCoeffDescription {
            get {
                return ResourceManager.GetString("IDS_LimitGeneralOverlapCoeffDescription", resourceCulture);
            }
        }
        
        public static string IDS_Load {
            get {
                return ResourceManager.GetString("IDS_Load", resourceCulture);
            }
        }
        
        public static string IDS_LoadsAnalisys_IsLoadTransferredFurther {
            get {
                return ResourceManager.GetString("IDS_LoadsAnalisys_IsLoadTransferredFurther", resourceCulture);
            }
        }

        public static string IDS_LoadsDiagram_InputObjects_Name {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_InputObjects_Name", resourceCulture);
            }
        }

        public static string IDS_LoadsDiagram_IntermediateObjects_Name {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_IntermediateObjects_Name", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_LoadLine_Name {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_LoadLine_Name", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_LoadLineVisible {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_LoadLineVisible", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_LoadsTab_Text {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_LoadsTab_Text", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_LoadsTab_Title {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_LoadsTab_Title", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_MainTab_Title {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_MainTab_Title", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_MergeObjects_Name {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_MergeObjects_Name", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_Message {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_Message", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_OutputObjects_Name {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_OutputObjects_Name", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_OutputTab_Text {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_OutputTab_Text", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_OutputTab_Title {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_OutputTab_Title", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_SchemeTab_Text {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_SchemeTab_Text", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_SchemeTab_Title {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_SchemeTab_Title", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_SchemeWindow_Title {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_SchemeWindow_Title", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_SelectionTip {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_SelectionTip", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_SelectionTipMerge {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_SelectionTipMerge", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_UserMovements {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_UserMovements", resourceCulture);
            }
        }
        
        public static string IDS_LoadsDiagram_WindowButton {
            get {
                return ResourceManager.GetString("IDS_LoadsDiagram_WindowButton", resourceCulture);
            }
        }
        
        public static string IDS_LoadStepNumber {
            get {
                return ResourceManager.GetString("IDS_LoadStepNumber", resourceCulture);
            }
        }
        
        public static string IDS_LoadType {
            get {
                return ResourceManager.GetString("IDS_LoadType", resourceCulture);
            }
        }
        
        public static string IDS_LoadTypeOnesided {
            get {
                return ResourceManager.GetString("IDS_LoadTypeOnesided", resourceCulture);
            }
        }
        
        public static string IDS_LoadTypeTwosided {
            get {
                return ResourceManager.GetString("IDS_LoadTypeTwosided", resourceCulture);
            }
        }
        
        public static string IDS_MainParameters_Reprot_TypeCalculationByNolerance_Title {
            get {
                return ResourceManager.GetString("IDS_MainParameters_Reprot_TypeCalculationByNolerance_Title", resourceCulture);
            }
        }
        
        public static string IDS_MainParameters_Reprot_TypeSingleObject_Title {
            get {
                return ResourceManager.GetString("IDS_MainParameters_Reprot_TypeSingleObject_Title", resourceCulture);
            }
        }

        public static string IDS_MainParams_ChevronGroove {
            get {
                return ResourceManager.GetString("IDS_MainParams_ChevronGroove", resourceCulture);
            }
        }

        public static string IDS_MainParamsGridLbl {
            get {
                return ResourceManager.GetString("IDS_MainParamsGridLbl", resourceCulture);
            }
        }
        
        public static string IDS_MainStepTolerance {
            get {
                return ResourceManager.GetString("IDS_MainStepTolerance", resourceCulture);
            }
        }
        
        public static string IDS_MakePdfReportLabel {
            get {
                return ResourceManager.GetString("IDS_MakePdfReportLabel", resourceCulture);
            }
        }
        
        public static string IDS_MakeReportLabel {
            get {
                return ResourceManager.GetString("IDS_MakeReportLabel", resourceCulture);
            }
        }
        
        public static string IDS_ManufacturingAccuracy {
            get {
                return ResourceManager.GetString("IDS_ManufacturingAccuracy", resourceCulture);
            }
        }
        
        public static string IDS_Mate {
            get {
                return ResourceManager.GetString("IDS_Mate", resourceCulture);
            }
        }
        
        public static string IDS_MaterialQualityGrade {
            get {
                return ResourceManager.GetString("IDS_MaterialQualityGrade", resourceCulture);
            }
        }
        
        public static string IDS_Materials {
            get {
                return ResourceManager.GetString("IDS_Materials", resourceCulture);
            }
        }
        
        public static string IDS_MaterialType {
            get {
                return ResourceManager.GetString("IDS_MaterialType", resourceCulture);
            }
        }
        
        public static string IDS_MaxBendingStressLabel {
            get {
                return ResourceManager.GetString("IDS_MaxBendingStressLabel", resourceCulture);
            }
        }
        
        public static string IDS_MaxContactStressLabel {
            get {
                return ResourceManager.GetString("IDS_MaxContactStressLabel", resourceCulture);
            }
        }
        
        public static string IDS_MaxEndSectionsControlHint {
            get {
                return ResourceManager.GetString("IDS_MaxEndSectionsControlHint", resourceCulture);
            }
        }
        
        public static string IDS_MaxGearingPositionsControlHint {
            get {
                return ResourceManager.GetString("IDS_MaxGearingPositionsControlHint", resourceCulture);
            }
        }
        
        public static string IDS_MaximumBendingStressAxisLabel {
            get {
                return ResourceManager.GetString("IDS_MaximumBendingStressAxisLabel", resourceCulture);
            }
        }
        
        public static string IDS_MaximumBendingStressPosition {
            get {
                return ResourceManager.GetString("IDS_MaximumBendingStressPosition", resourceCulture);
            }
        }
        
        public static string IDS_MaximumContactStressAxisLabel {
            get {
                return ResourceManager.GetString("IDS_MaximumContactStressAxisLabel", resourceCulture);
            }
        }
        
        public static string IDS_MaximumContactStressPosition {
            get {
                return ResourceManager.GetString("IDS_MaximumContactStressPosition", resourceCulture);
            }
        }
        
        public static string IDS_MaximumStepNumber {
            get {
                return ResourceManager.GetString("IDS_MaximumStepNumber", resourceCulture);
            }
        }
        
        public static string IDS_MaximumStress {
            get {
                return ResourceManager.GetString("IDS_MaximumStress", resourceCulture);
            }
        }
        
        public static string IDS_MaxTorque {
            get {
                return ResourceManager.GetString("IDS_MaxTorque", resourceCulture);
            }
        }
        
        public static string IDS_MeasuringStandardParameters {
            get {
                return ResourceManager.GetString("IDS_MeasuringStandardParameters", resourceCulture);
            }
        }
        
        public static string IDS_MechanismCreationError {
            get {
                return ResourceManager.GetString("IDS_MechanismCreationError", resourceCulture);
            }
        }
        
        public static string IDS_MechanismParameters {
            get {
                return ResourceManager.GetString("IDS_MechanismParameters", resourceCulture);
            }
        }
        
        public static string IDS_MechanismSelectionDialogTitle {
            get {
                return ResourceManager.GetString("IDS_MechanismSelectionDialogTitle", resourceCulture);
            }
        }
        
        public static string IDS_Meshing {
            get {
                return ResourceManager.GetString("IDS_Meshing", resourceCulture);
            }
        }
        
        public static string IDS_MessageCorrectedDiameter {
            get {
                return ResourceManager.GetString("IDS_MessageCorrectedDiameter", resourceCulture);
            }
        }
        
        public static string IDS_MessageGearRollerDiameterCorrected {
            get {
                return ResourceManager.GetString("IDS_MessageGearRollerDiameterCorrected", resourceCulture);
            }
        }
        
        public static string IDS_MessageInternalInternalGearingOuterIntersections {
            get {
                return ResourceManager.GetString("IDS_MessageInternalInternalGearingOuterIntersections", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidBinding {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidBinding", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidCalcParameters {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidCalcParameters", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidChamfer {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidChamfer", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidDaGear {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidDaGear", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidDaPinion {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidDaPinion", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidDepth {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidDepth", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidMainInputParameters {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidMainInputParameters", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidTool {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidTool", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidToothPointing {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidToothPointing", resourceCulture);
            }
        }
        
        public static string IDS_MessageInvalidToothShift {
            get {
                return ResourceManager.GetString("IDS_MessageInvalidToothShift", resourceCulture);
            }
        }
        
        public static string IDS_MessageOk {
            get {
                return ResourceManager.GetString("IDS_MessageOk", resourceCulture);
            }
        }
        
        public static string IDS_MessagePinionRollerDiameterCorrected {
            get {
                return ResourceManager.GetString("IDS_MessagePinionRollerDiameterCorrected", resourceCulture);
            }
        }
        
        public static string IDS_MicrometerSymbol {
            get {
                return ResourceManager.GetString("IDS_MicrometerSymbol", resourceCulture);
            }
        }
        
        public static string IDS_MillingCutterToolName {
            get {
                return ResourceManager.GetString("IDS_MillingCutterToolName", resourceCulture);
            }
        }
        
        public static string IDS_ModelCenterDistanceTeeth {
            get {
                return ResourceManager.GetString("IDS_ModelCenterDistanceTeeth", resourceCulture);
            }
        }
        
        public static string IDS_ModelRadioBtnsLbl {
            get {
                return ResourceManager.GetString("IDS_ModelRadioBtnsLbl", resourceCulture);
            }
        }
        
        public static string IDS_ModelTeethCenterDistance {
            get {
                return ResourceManager.GetString("IDS_ModelTeethCenterDistance", resourceCulture);
            }
        }
        
        public static string IDS_ModelTeethTeeth {
            get {
                return ResourceManager.GetString("IDS_ModelTeethTeeth", resourceCulture);
            }
        }
        
        public static string IDS_ModelTwoCenterDistance {
            get {
                return ResourceManager.GetString("IDS_ModelTwoCenterDistance", resourceCulture);
            }
        }
        
        public static string IDS_ModulComboBoxLbl {
            get {
                return ResourceManager.GetString("IDS_ModulComboBoxLbl", resourceCulture);
            }
        }
        
        public static string IDS_Module {
            get {
                return ResourceManager.GetString("IDS_Module", resourceCulture);
            }
        }
        
        public static string IDS_ModuleStandardLabel {
            get {
                return ResourceManager.GetString("IDS_ModuleStandardLabel", resourceCulture);
            }
        }
        
        public static string IDS_ModuleStandardSelectControlLbl {
            get {
                return ResourceManager.GetString("IDS_ModuleStandardSelectControlLbl", resourceCulture);
            }
        }
        
        public static string IDS_ModuleSymbol {
            get {
                return ResourceManager.GetString("IDS_ModuleSymbol", resourceCulture);
            }
        }
        
        public static string IDS_NegativeShiftLimit {
            get {
                return ResourceManager.GetString("IDS_NegativeShiftLimit", resourceCulture);
            }
        }
        
        public static string IDS_NextIntersectionActionName {
            get {
                return ResourceManager.GetString("IDS_NextIntersectionActionName", resourceCulture);
            }
        }
        
        public static string IDS_NextIntersectionButtonLabel {
            get {
                return ResourceManager.GetString("IDS_NextIntersectionButtonLabel", resourceCulture);
            }
        }
        
        public static string IDS_NoIntersections {
            get {
                return ResourceManager.GetString("IDS_NoIntersections", resourceCulture);
            }
        }
        
        public static string IDS_NoLicenseInfo {
            get {
                return ResourceManager.GetString("IDS_NoLicenseInfo", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_BacklashJbn {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_BacklashJbn", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_BacklashJr {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_BacklashJr", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_BacklashJwt {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_BacklashJwt", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_BaseDiameter {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_BaseDiameter", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_CentreDistance {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_CentreDistance", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_GearingAngle {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_GearingAngle", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_NormalPitch {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_NormalPitch", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_NormalPitchToothThickness {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_NormalPitchToothThickness", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_OverlapRatio {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_OverlapRatio", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_PitchDiameter {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_PitchDiameter", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_Report_Backlash {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_Report_Backlash", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_RootDiameter {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_RootDiameter", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_ShowDinIso21711Deviations {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_ShowDinIso21711Deviations", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_TipDiameter {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_TipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_TotalContactRatio {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_TotalContactRatio", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_TransverseContactRatio {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_TransverseContactRatio", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_TransversePitch {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_TransversePitch", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_TransversePitchToothThickness {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_TransversePitchToothThickness", resourceCulture);
            }
        }
        
        public static string IDS_NominalGeneralParams_WorkingPitchDiameter {
            get {
                return ResourceManager.GetString("IDS_NominalGeneralParams_WorkingPitchDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Normal {
            get {
                return ResourceManager.GetString("IDS_Normal", resourceCulture);
            }
        }
        
        public static string IDS_NormalContactCalculation {
            get {
                return ResourceManager.GetString("IDS_NormalContactCalculation", resourceCulture);
            }
        }
        
        public static string IDS_NormalThicknessTop {
            get {
                return ResourceManager.GetString("IDS_NormalThicknessTop", resourceCulture);
            }
        }
    }
}
