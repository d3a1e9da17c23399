namespace TFlex.Gears.Plugin.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    public partial class Resources {
        
        public static string IDS_ShaftGeometry_MultStep {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_MultStep", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_RotationAngle {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_RotationAngle", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_SideNumber {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_SideNumber", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_StepType {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_StepType", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_StepTypeTitle {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_StepTypeTitle", resourceCulture);
            }
        }
        
        public static string IDS_ShaftParameterL {
            get {
                return ResourceManager.GetString("IDS_ShaftParameterL", resourceCulture);
            }
        }
        
        public static string IDS_ShaftParameterS {
            get {
                return ResourceManager.GetString("IDS_ShaftParameterS", resourceCulture);
            }
        }
        
        public static string IDS_ShaftStepName {
            get {
                return ResourceManager.GetString("IDS_ShaftStepName", resourceCulture);
            }
        }
        
        public static string IDS_ShevronLeaningAngleLabel {
            get {
                return ResourceManager.GetString("IDS_ShevronLeaningAngleLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shift {
            get {
                return ResourceManager.GetString("IDS_Shift", resourceCulture);
            }
        }
        
        public static string IDS_ShiftCoefficientLabel {
            get {
                return ResourceManager.GetString("IDS_ShiftCoefficientLabel", resourceCulture);
            }
        }
        
        public static string IDS_ShiftSymbol {
            get {
                return ResourceManager.GetString("IDS_ShiftSymbol", resourceCulture);
            }
        }
        
        public static string IDS_SHmin {
            get {
                return ResourceManager.GetString("IDS_SHmin", resourceCulture);
            }
        }
        
        public static string IDS_SHminLabel {
            get {
                return ResourceManager.GetString("IDS_SHminLabel", resourceCulture);
            }
        }
        
        public static string IDS_ShowAllModulesSolution {
            get {
                return ResourceManager.GetString("IDS_ShowAllModulesSolution", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFlimb0 {
            get {
                return ResourceManager.GetString("IDS_SigmaFlimb0", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFlimb0Label {
            get {
                return ResourceManager.GetString("IDS_SigmaFlimb0Label", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFPmax {
            get {
                return ResourceManager.GetString("IDS_SigmaFPmax", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFPmaxLabel {
            get {
                return ResourceManager.GetString("IDS_SigmaFPmaxLabel", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFSt {
            get {
                return ResourceManager.GetString("IDS_SigmaFSt", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFSt0 {
            get {
                return ResourceManager.GetString("IDS_SigmaFSt0", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFSt0Label {
            get {
                return ResourceManager.GetString("IDS_SigmaFSt0Label", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFSTApproximateCalcType {
            get {
                return ResourceManager.GetString("IDS_SigmaFSTApproximateCalcType", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFStLabel {
            get {
                return ResourceManager.GetString("IDS_SigmaFStLabel", resourceCulture);
            }
        }
        
        public static string IDS_SigmaFSTSpecifiedCalcType {
            get {
                return ResourceManager.GetString("IDS_SigmaFSTSpecifiedCalcType", resourceCulture);
            }
        }
        
        public static string IDS_SigmaHlim {
            get {
                return ResourceManager.GetString("IDS_SigmaHlim", resourceCulture);
            }
        }
        
        public static string IDS_SigmaHlimLabel {
            get {
                return ResourceManager.GetString("IDS_SigmaHlimLabel", resourceCulture);
            }
        }
        
        public static string IDS_SigmaHPmax {
            get {
                return ResourceManager.GetString("IDS_SigmaHPmax", resourceCulture);
            }
        }
        
        public static string IDS_SigmaHPmaxLabel {
            get {
                return ResourceManager.GetString("IDS_SigmaHPmaxLabel", resourceCulture);
            }
        }
        
        public static string IDS_SingleRowMechanism {
            get {
                return ResourceManager.GetString("IDS_SingleRowMechanism", resourceCulture);
            }
        }
        
        public static string IDS_SingleToothContactCalculation {
            get {
                return ResourceManager.GetString("IDS_SingleToothContactCalculation", resourceCulture);
            }
        }
        
        public static string IDS_SkewGearingType {
            get {
                return ResourceManager.GetString("IDS_SkewGearingType", resourceCulture);
            }
        }
        
        public static string IDS_SlipCoefficientPlotType {
            get {
                return ResourceManager.GetString("IDS_SlipCoefficientPlotType", resourceCulture);
            }
        }
        
        public static string IDS_SlipSpeedAbsoluteAxisLabel {
            get {
                return ResourceManager.GetString("IDS_SlipSpeedAbsoluteAxisLabel", resourceCulture);
            }
        }
        
        public static string IDS_SlipSpeedCoefficientAxisLabel {
            get {
                return ResourceManager.GetString("IDS_SlipSpeedCoefficientAxisLabel", resourceCulture);
            }
        }
        
        public static string IDS_SlipSpeedPlotLabel {
            get {
                return ResourceManager.GetString("IDS_SlipSpeedPlotLabel", resourceCulture);
            }
        }
        
        public static string IDS_SlipSpeedPlotTypeLabel {
            get {
                return ResourceManager.GetString("IDS_SlipSpeedPlotTypeLabel", resourceCulture);
            }
        }
        
        public static string IDS_SlotPosition_LeftSide {
            get {
                return ResourceManager.GetString("IDS_SlotPosition_LeftSide", resourceCulture);
            }
        }
        
        public static string IDS_SlotPosition_RightSide {
            get {
                return ResourceManager.GetString("IDS_SlotPosition_RightSide", resourceCulture);
            }
        }
        
        public static string IDS_SlotPosition_ThroughSide {
            get {
                return ResourceManager.GetString("IDS_SlotPosition_ThroughSide", resourceCulture);
            }
        }
        
        public static string IDS_SourceContourComboBoxLbl {
            get {
                return ResourceManager.GetString("IDS_SourceContourComboBoxLbl", resourceCulture);
            }
        }
        
        public static string IDS_Spline_StraightCentering_InnerDiameter {
            get {
                return ResourceManager.GetString("IDS_Spline_StraightCentering_InnerDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Spline_StraightCentering_OuterDiameter {
            get {
                return ResourceManager.GetString("IDS_Spline_StraightCentering_OuterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Spline_StraightCentering_ToothSides {
            get {
                return ResourceManager.GetString("IDS_Spline_StraightCentering_ToothSides", resourceCulture);
            }
        }
        
        public static string IDS_SplineDegree {
            get {
                return ResourceManager.GetString("IDS_SplineDegree", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyButton {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyButton", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_AccuracyClass {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_AccuracyClass", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ActualToothThick {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ActualToothThick", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_DIN5481_Fine {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_DIN5481_Fine", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_DIN5481_Grob {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_DIN5481_Grob", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_DisplayDeviations {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_DisplayDeviations", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_DisplayLimits {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_DisplayLimits", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_EffectiveToothThick {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_EffectiveToothThick", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_Fit {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_Fit", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_GeometryBuild {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_GeometryBuild", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Lower {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Lower", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Middle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Middle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Nominal {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Nominal", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Upper {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_GeometryBuild_Upper", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_HubDeviation {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_HubDeviation", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_HubTitle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_HubTitle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_LowerDeviationTiltle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_LowerDeviationTiltle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_LowerLimitTiltle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_LowerLimitTiltle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_NominalTiltle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_NominalTiltle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ProfilShift {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ProfilShift", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_RootDiamTitle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_RootDiamTitle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ShaftDeviation {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ShaftDeviation", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ShaftTitle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ShaftTitle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_TipDiamTitle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_TipDiamTitle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ToleranceDisplayType {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ToleranceDisplayType", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ToleranceTiltle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ToleranceTiltle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ToothGrooveWidthTiltle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ToothGrooveWidthTiltle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ToothShift {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ToothShift", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ToothThickHubTitle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ToothThickHubTitle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ToothThickTitle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_ToothWidthTiltle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_ToothWidthTiltle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_UpperDeviationTiltle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_UpperDeviationTiltle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindow_UpperLimitTiltle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindow_UpperLimitTiltle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_AccuracyModalWindowHeader {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_AccuracyModalWindowHeader", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_BlindHole_MainDiameterLength {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_BlindHole_MainDiameterLength", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_Angle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_Angle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_FirstOffset {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_FirstOffset", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_Hub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_Hub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_Length {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_Length", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_Radius {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_Radius", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_SecondOffset {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_SecondOffset", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_Shaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_Shaft", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_Title", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_ToothRoot {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_ToothRoot", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_ToothTip {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_ToothTip", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_Type_LengthAngle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_Type_LengthAngle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_Type_Offsets {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_Type_Offsets", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Chamfer_Type_Rounding {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Chamfer_Type_Rounding", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_DeviationAllowance {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_DeviationAllowance", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_DialogMode_Geometry {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_DialogMode_Geometry", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_DialogMode_Strength {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_DialogMode_Strength", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_DialogMode_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_DialogMode_Title", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Error_CorrectHubDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Error_CorrectHubDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Error_CorrectShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Error_CorrectShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Error_IncorrectHubDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Error_IncorrectHubDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Error_IncorrectShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Error_IncorrectShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Error_NoHubInfo {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Error_NoHubInfo", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Error_NoShaftInfo {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Error_NoShaftInfo", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Error_RequiredShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Error_RequiredShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_Angle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_Angle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_ConnectedPart {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_ConnectedPart", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_ConnectedPart_Hub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_ConnectedPart_Hub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_ConnectedPart_Shaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_ConnectedPart_Shaft", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_ConnectedPart_ShaftAndHub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_ConnectedPart_ShaftAndHub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_Cylinder {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_Cylinder", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_EditBinding {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_EditBinding", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_End {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_End", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_Hub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_Hub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_Shaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_Shaft", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_FaceSelection_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_FaceSelection_Title", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_BaseCircleDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_BottomClearance {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_BottomClearance", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_CircularPitch {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_CircularPitch", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_FilletSurfaceRadii {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_FilletSurfaceRadii", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_HubAddendum {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_HubAddendum", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_HubDedendum {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_HubDedendum", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_HubFilletStartDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_HubFilletStartDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_HubRootDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_HubRootDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_HubTipDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_HubTipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_HubToothHeight {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_HubToothHeight", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_InvoluteModule {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_InvoluteModule", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_PitchDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_PitchDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_PressureAngle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_PressureAngle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_RangeDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_RangeDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_RangePitchGrooveWidth {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_RangePitchGrooveWidth", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_RangePitchToothThick {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_RangePitchToothThick", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_ShaftAddendum {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_ShaftAddendum", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_ShaftDedendum {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_ShaftDedendum", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_ShaftFilletStartDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_ShaftFilletStartDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_ShaftRootDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_ShaftTipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_ShaftToothHeight {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_ShaftToothHeight", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Involute_TeethNumber {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Involute_TeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_ProfileSize {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_ProfileSize", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_HubGrooveRoundDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_HubGrooveRoundDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_HubIntersectDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_HubIntersectDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_HubRoundStartDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_HubRoundStartDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_HubTeethAngle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_HubTeethAngle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_HubTipDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_HubTipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_InvoluteModule {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_InvoluteModule", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_InvoluteToothWidth {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_InvoluteToothWidth", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_Module {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_Module", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_PressureAngle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_PressureAngle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_ReferenceDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_ReferenceDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_ShaftGrooveRoundDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_ShaftGrooveRoundDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_ShaftIntersectDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_ShaftIntersectDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_ShaftRoundStartDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_ShaftRoundStartDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_ShaftTeethAngle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_ShaftTeethAngle", resourceCulture);
            }
        }
    }
}
