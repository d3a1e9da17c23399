namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_SettingsDocument_KeyPrismaticTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_KeyPrismaticTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_KeySegmentalTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_KeySegmentalTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_KeyTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_KeyTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_KeyTangentTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_KeyTangentTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_KeyWedgeTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_KeyWedgeTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_MachineryTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_MachineryTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_ShaftTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_ShaftTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_SplineInvoluteTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_SplineInvoluteTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_SplineStraightTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_SplineStraightTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_SplineTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_SplineTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_SplineTriangularTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_SplineTriangularTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_Spur {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_Spur", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_WheelTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_WheelTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_Worm {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_Worm", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_Worm_WheelTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_Worm_WheelTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_Worm_WormTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_Worm_WormTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsNotFound {
            get {
                return ResourceManager.GetString("IDS_SettingsNotFound", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Bevel {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Bevel", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Bevel_AccuracyStandard {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Bevel_AccuracyStandard", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Bevel_CalcStandard {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Bevel_CalcStandard", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Bevel_GeometryAnalysisStandard {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Bevel_GeometryAnalysisStandard", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Common {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Common", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_ControlPrecisionValue {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_ControlPrecisionValue", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Kye_Type {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Kye_Type", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_RebuildOnUndo {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_RebuildOnUndo", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Spur {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Spur", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_SystemLCSIsNonVisible {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_SystemLCSIsNonVisible", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Worm {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Worm", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Worm_AccuracyStandard {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Worm_AccuracyStandard", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Worm_CalcStandard {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Worm_CalcStandard", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Worm_GloboidCalcStandard {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Worm_GloboidCalcStandard", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Worm_StandardControll {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Worm_StandardControll", resourceCulture);
            }
        }
        
        public static string IDS_SettingsWindow_Worm_StrengthStandard {
            get {
                return ResourceManager.GetString("IDS_SettingsWindow_Worm_StrengthStandard", resourceCulture);
            }
        }
        
        public static string IDS_SFmin {
            get {
                return ResourceManager.GetString("IDS_SFmin", resourceCulture);
            }
        }
        
        public static string IDS_SFminLabel {
            get {
                return ResourceManager.GetString("IDS_SFminLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_ConeDiameterBindToNearStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_ConeDiameterBindToNearStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_DiskStepInput_Mirrored {
            get {
                return ResourceManager.GetString("IDS_Shaft_DiskStepInput_Mirrored", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_FragmentPrefix_Shaft {
            get {
                return ResourceManager.GetString("IDS_Shaft_FragmentPrefix_Shaft", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_FragmentPrefix_Spring {
            get {
                return ResourceManager.GetString("IDS_Shaft_FragmentPrefix_Spring", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_FragmentTransfName {
            get {
                return ResourceManager.GetString("IDS_Shaft_FragmentTransfName", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_GearRelationDisabled {
            get {
                return ResourceManager.GetString("IDS_Shaft_GearRelationDisabled", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Generator_Undo {
            get {
                return ResourceManager.GetString("IDS_Shaft_Generator_Undo", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_AddPointLCS {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_AddPointLCS", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BackwardConeHeight {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BackwardConeHeight", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BevelFullThickness {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BevelFullThickness", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BevelOnShaftStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BevelOnShaftStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BevelWorkpieceBackConeHeight {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BevelWorkpieceBackConeHeight", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BevelWorkpieceFrontConeAngle {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BevelWorkpieceFrontConeAngle", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BevelWorkpieceFrontConeGreaterDiameter {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BevelWorkpieceFrontConeGreaterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BevelWorkpieceFrontConeHeight {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BevelWorkpieceFrontConeHeight", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BevelWorkpieceFrontConeSmallDiameter {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BevelWorkpieceFrontConeSmallDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BevelWorkpieceInnerConeDepth {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BevelWorkpieceInnerConeDepth", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BindingCoordinate {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BindingCoordinate", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BindingObject {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BindingObject", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BindingTabLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BindingTabLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BindModificationToShaft {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BindModificationToShaft", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_BindShaftToModification {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_BindShaftToModification", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CalculateStepStart {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CalculateStepStart", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_Din322_1FormA {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_Din322_1FormA", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_Din322_1FormB {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_Din322_1FormB", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_Din322_1FormC {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_Din322_1FormC", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_Din322_1FormR {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_Din322_1FormR", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_Din322_2 {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_Din322_2", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_GOST14034FormA {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_GOST14034FormA", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_GOST14034FormB {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_GOST14034FormB", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_GOST14034FormC {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_GOST14034FormC", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_GOST14034FormE {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_GOST14034FormE", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_GOST14034FormF {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_GOST14034FormF", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_GOST14034FormH {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_GOST14034FormH", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_GOST14034FormR {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_GOST14034FormR", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHole_GOST14034FormT {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHole_GOST14034FormT", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_CenterHoleStandard {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_CenterHoleStandard", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_Chamfer {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_Chamfer", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ChamferOption {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ChamferOption", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ConeDiameter1HeightAngle {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ConeDiameter1HeightAngle", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ConeDiameter2HeightAngle {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ConeDiameter2HeightAngle", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ConeDiametersAndAngle {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ConeDiametersAndAngle", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ConeDiametersAndHeight {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ConeDiametersAndHeight", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ConeParameter {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ConeParameter", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_DesignMode {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_DesignMode", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_EdgeBindingLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_EdgeBindingLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_EdgeModNone {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_EdgeModNone", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_EdgeSelectionLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_EdgeSelectionLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_EdgeType {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_EdgeType", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_FirstSerieRadius {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_FirstSerieRadius", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_FitOnShaftStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_FitOnShaftStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_Flat {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_Flat", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_FullRecalculationChangesName {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_FullRecalculationChangesName", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_Gear {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_Gear", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_GearingEntitySelectLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_GearingEntitySelectLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_GearOnShaftStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_GearOnShaftStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_GeometryBeginOffset {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_GeometryBeginOffset", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_Groove {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_Groove", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_GrooveDepthOnCylinder {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_GrooveDepthOnCylinder", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_GrooveDepthOnFace {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_GrooveDepthOnFace", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_GrooveWidthOnCylinder {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_GrooveWidthOnCylinder", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_GrooveWidthOnFace {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_GrooveWidthOnFace", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_HelixToothType {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_HelixToothType", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_HighLoadStress {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_HighLoadStress", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_InnerSteps {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_InnerSteps", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_IsUsedInCalculation {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_IsUsedInCalculation", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_IsVisibleOnGraph {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_IsVisibleOnGraph", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_KeyOnShaftStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_KeyOnShaftStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_LCSCoordinate {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_LCSCoordinate", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_LeanAngleOnCylinder {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_LeanAngleOnCylinder", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_LeanAngleOnFace {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_LeanAngleOnFace", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_LeftEdge {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_LeftEdge", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_LeftEdgeBinding {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_LeftEdgeBinding", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_MachiningAllowanceCylinder {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_MachiningAllowanceCylinder", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_MachiningAllowanceFace {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_MachiningAllowanceFace", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_MainGeometry {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_MainGeometry", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ModificationJointHub {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ModificationJointHub", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ModificationJointShaft {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ModificationJointShaft", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_Modifications {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_Modifications", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_MultInner {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_MultInner", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_MultInnerDiam {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_MultInnerDiam", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_MultOuterDiam {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_MultOuterDiam", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_MultyangleEdgeRounding {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_MultyangleEdgeRounding", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_NoConnection {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_NoConnection", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_NoneOnShaftStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_NoneOnShaftStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_NormalEdgeTooloutForm {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_NormalEdgeTooloutForm", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_NormalStress {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_NormalStress", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_NumberA1GOST14775Label {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_NumberA1GOST14775Label", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_NumberA2FactorGOST14775Label {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_NumberA2FactorGOST14775Label", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ObjectRecalculationChangesName {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ObjectRecalculationChangesName", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_OffsetValueLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_OffsetValueLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_OperationEditChangesName {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_OperationEditChangesName", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_OperationRemoval {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_OperationRemoval", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_OuterSteps {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_OuterSteps", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_Preview {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_Preview", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ProxyOperationCreateChangesName {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ProxyOperationCreateChangesName", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ProxyOperationReleaseByRemoval {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ProxyOperationReleaseByRemoval", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_RealParameterErrorMessage {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_RealParameterErrorMessage", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ReversedDirection {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ReversedDirection", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_RightEdge {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_RightEdge", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_RigthEdgeBinding {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_RigthEdgeBinding", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_RoundingOnCylinderLean {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_RoundingOnCylinderLean", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_RoundingOnFaceLean {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_RoundingOnFaceLean", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_RoundingOnMainAngle {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_RoundingOnMainAngle", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_SecondSerieRadius {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_SecondSerieRadius", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_SelectProxyOnShaftStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_SelectProxyOnShaftStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_SerieRadiusLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_SerieRadiusLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ShaftNoneInternalStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ShaftNoneInternalStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_SplineConnection {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_SplineConnection", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_SplineJointShaftStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_SplineJointShaftStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_SplineKeyUnloadPrepare {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_SplineKeyUnloadPrepare", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_SplineOnShaftStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_SplineOnShaftStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StandardDimensionsFrameLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StandardDimensionsFrameLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepCenterBinding {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepCenterBinding", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepEndPoint {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepEndPoint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepLocationExternal {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepLocationExternal", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepLocationInternal {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepLocationInternal", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepStartPoint {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepStartPoint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepToolOutConstructionType {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepToolOutConstructionType", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepToolOutConstructionTypeLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepToolOutConstructionTypeLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepToolOutCylinderAsWorkpiece {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepToolOutCylinderAsWorkpiece", resourceCulture);
            }
        }
    }
}
