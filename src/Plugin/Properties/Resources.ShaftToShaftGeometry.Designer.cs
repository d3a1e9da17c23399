namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_Shaft_Geometry_StepToolOutFaceAsWorkpiece {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepToolOutFaceAsWorkpiece", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepToolOutLocationCylinder {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepToolOutLocationCylinder", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepToolOutLocationCylinderAndFaceEnd {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepToolOutLocationCylinderAndFaceEnd", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepToolOutLocationFaceEnd {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepToolOutLocationFaceEnd", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepToolOutLocationLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepToolOutLocationLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StepType {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StepType", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_StraightToothType {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_StraightToothType", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_Thread {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_Thread", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ThreadPitchValueLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ThreadPitchValueLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_TightEdgeTooloutForm {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_TightEdgeTooloutForm", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_TooLongInternalStepsError {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_TooLongInternalStepsError", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOut {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOut", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOutAngleRoundingActiveLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOutAngleRoundingActiveLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOutLocationLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOutLocationLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOutStandardDIN509 {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOutStandardDIN509", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOutStandardGOST10549 {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOutStandardGOST10549", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOutStandardGOST14775 {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOutStandardGOST14775", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOutStandardGOST8820 {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOutStandardGOST8820", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOutStandardLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOutStandardLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOutStandardOST1_11144 {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOutStandardOST1_11144", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToolOutTypeLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToolOutTypeLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToothBottomDiameter {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToothBottomDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToothGearing {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToothGearing", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToothLoadStressLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToothLoadStressLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToothModuleOSTLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToothModuleOSTLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToothTypeLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToothTypeLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_ToothWidthLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_ToothWidthLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_TransformationName {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_TransformationName", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_TypeEdgeTooloutForm {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_TypeEdgeTooloutForm", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_UseAsMainShaftBinding {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_UseAsMainShaftBinding", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_VariableNameHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_VariableNameHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Geometry_WormOnShaftStep {
            get {
                return ResourceManager.GetString("IDS_Shaft_Geometry_WormOnShaftStep", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Main_ColumnEdge1 {
            get {
                return ResourceManager.GetString("IDS_Shaft_Main_ColumnEdge1", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Main_ColumnEdge2 {
            get {
                return ResourceManager.GetString("IDS_Shaft_Main_ColumnEdge2", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Main_ColumnElement {
            get {
                return ResourceManager.GetString("IDS_Shaft_Main_ColumnElement", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Main_ColumnType {
            get {
                return ResourceManager.GetString("IDS_Shaft_Main_ColumnType", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Main_Inner {
            get {
                return ResourceManager.GetString("IDS_Shaft_Main_Inner", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Main_Outer {
            get {
                return ResourceManager.GetString("IDS_Shaft_Main_Outer", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Main_Title {
            get {
                return ResourceManager.GetString("IDS_Shaft_Main_Title", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_NoProxyAvailable {
            get {
                return ResourceManager.GetString("IDS_Shaft_NoProxyAvailable", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_ProxyAutoFilter {
            get {
                return ResourceManager.GetString("IDS_Shaft_ProxyAutoFilter", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_RotationLoad {
            get {
                return ResourceManager.GetString("IDS_Shaft_RotationLoad", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_RotationPrototypePrefix {
            get {
                return ResourceManager.GetString("IDS_Shaft_RotationPrototypePrefix", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_SelectAvailable {
            get {
                return ResourceManager.GetString("IDS_Shaft_SelectAvailable", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_SelectOrCreateProxy {
            get {
                return ResourceManager.GetString("IDS_Shaft_SelectOrCreateProxy", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_SplineGeometry_RealParameterErrorMessage {
            get {
                return ResourceManager.GetString("IDS_Shaft_SplineGeometry_RealParameterErrorMessage", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StepDiskInput_Depth {
            get {
                return ResourceManager.GetString("IDS_Shaft_StepDiskInput_Depth", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StepDiskInput_GreaterDiameter {
            get {
                return ResourceManager.GetString("IDS_Shaft_StepDiskInput_GreaterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StepDiskInput_SmallDiameter {
            get {
                return ResourceManager.GetString("IDS_Shaft_StepDiskInput_SmallDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_AbsoluteCoordinate {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_AbsoluteCoordinate", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_AngleInput {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_AngleInput", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_AxialForce {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_AxialForce", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_BendingMoment {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_BendingMoment", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_BendingStress {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_BendingStress", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_CalculationButton {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_CalculationButton", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_CalculationGraphHeader {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_CalculationGraphHeader", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_CalculationTab {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_CalculationTab", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ComplexLoad {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ComplexLoad", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_Continious {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_Continious", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ContiniousLoadCenterLength {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ContiniousLoadCenterLength", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ContiniousLoadStartEnd {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ContiniousLoadStartEnd", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ContinuousLoadNameHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ContinuousLoadNameHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_Deflection {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_Deflection", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_DeflectionAngle {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_DeflectionAngle", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_Density {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_Density", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_DensityLoad {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_DensityLoad", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ElasticityModulus {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ElasticityModulus", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ElementListHeader {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ElementListHeader", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_FullLoad {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_FullLoad", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_FullLoadValue {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_FullLoadValue", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_LoadInputFrameHeader {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_LoadInputFrameHeader", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_LoadLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_LoadLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_LoadRemoveHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_LoadRemoveHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_LoadsAddHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_LoadsAddHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_LoadsSelect {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_LoadsSelect", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_LoadType {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_LoadType", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_LoadTypeFrameHeader {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_LoadTypeFrameHeader", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_LoadValue {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_LoadValue", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_PlaneXY {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_PlaneXY", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_PlaneXZ {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_PlaneXZ", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_Pointed {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_Pointed", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_RadialForce {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_RadialForce", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_RefreshStrengthCalc {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_RefreshStrengthCalc", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_RelativeCoordinate {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_RelativeCoordinate", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ResultSelect {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ResultSelect", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_RigidityModulus {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_RigidityModulus", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ShaftSchemeHeader {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ShaftSchemeHeader", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ShearForse {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ShearForse", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_ShearStress {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_ShearStress", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SpecificLoadValue {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SpecificLoadValue", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_StartCoordinate {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_StartCoordinate", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_StrengthElementCoordinate {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_StrengthElementCoordinate", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SummedEpure {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SummedEpure", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportAddHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportAddHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportAxialReaction {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportAxialReaction", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportFrameHeader {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportFrameHeader", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportLabel {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportLabel", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportNameHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportNameHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportRadialReaction_Fy {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportRadialReaction_Fy", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportRadialReaction_Fz {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportRadialReaction_Fz", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportRadialReaction_Summed {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportRadialReaction_Summed", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportReactions {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportReactions", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportRemoveHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportRemoveHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportSelect {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportSelect", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportTypeSelectFixed {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportTypeSelectFixed", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_SupportTypeSelectMoved {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_SupportTypeSelectMoved", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_TensionForce {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_TensionForce", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_TensionStress {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_TensionStress", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_Torque {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_Torque", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_TorsionalShear {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_TorsionalShear", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_TorsionalStress {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_TorsionalStress", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_TwistAngle {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_TwistAngle", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_Type {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_Type", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_Strength_UserInput {
            get {
                return ResourceManager.GetString("IDS_Shaft_Strength_UserInput", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthBendingAllowedDesignation {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthBendingAllowedDesignation", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthBendingAllowedHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthBendingAllowedHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthComplexLoad {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthComplexLoad", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthMessageOverage {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthMessageOverage", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthShearAllowedDesignation {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthShearAllowedDesignation", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthShearAllowedHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthShearAllowedHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthTensionAllowedDesignation {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthTensionAllowedDesignation", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthTensionAllowedHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthTensionAllowedHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthTorsionAllowedDesignation {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthTorsionAllowedDesignation", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_StrengthTorsionAllowedHint {
            get {
                return ResourceManager.GetString("IDS_Shaft_StrengthTorsionAllowedHint", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_SweepPrototypePrefix {
            get {
                return ResourceManager.GetString("IDS_Shaft_SweepPrototypePrefix", resourceCulture);
            }
        }
        
        public static string IDS_Shaft_TotalPitchDeviation {
            get {
                return ResourceManager.GetString("IDS_Shaft_TotalPitchDeviation", resourceCulture);
            }
        }
        
        public static string IDS_ShaftCommand_FragmentPrefix {
            get {
                return ResourceManager.GetString("IDS_ShaftCommand_FragmentPrefix", resourceCulture);
            }
        }
        
        public static string IDS_ShaftConeStep_Slope {
            get {
                return ResourceManager.GetString("IDS_ShaftConeStep_Slope", resourceCulture);
            }
        }
        
        public static string IDS_ShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_ShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_AddAfterHint {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_AddAfterHint", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_AddBeforeHint {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_AddBeforeHint", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_BevelWorkpiece {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_BevelWorkpiece", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_BlindHole {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_BlindHole", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole_AngleAlpha {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole_AngleAlpha", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole_Diameter_d {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole_Diameter_d", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole_Diameter_d1 {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole_Diameter_d1", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole_Diameter_d2 {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole_Diameter_d2", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole_Diameter_d3 {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole_Diameter_d3", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole_Length_l {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole_Length_l", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole_Length_l1 {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole_Length_l1", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole_Length_l2 {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole_Length_l2", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHole_Length_l3 {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHole_Length_l3", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CenterHoleCutterAngle {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CenterHoleCutterAngle", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_ConeAngle {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_ConeAngle", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_ConeDiameter1 {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_ConeDiameter1", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_ConeDiameter2 {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_ConeDiameter2", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_ConeLLeftSlope {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_ConeLLeftSlope", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_ConeLRightSlope {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_ConeLRightSlope", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_ConeStep {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_ConeStep", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CylinderDiameter {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CylinderDiameter", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CylinderLength {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CylinderLength", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_CylinderStep {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_CylinderStep", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_DeleteHint {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_DeleteHint", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_Dimensions {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_Dimensions", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_DiskStep {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_DiskStep", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_DivideStep {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_DivideStep", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_MoveDownHint {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_MoveDownHint", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_MoveUpHint {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_MoveUpHint", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_MultEnterType {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_MultEnterType", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_MultInternalDiam {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_MultInternalDiam", resourceCulture);
            }
        }
        
        public static string IDS_ShaftGeometry_MultOuterDiam {
            get {
                return ResourceManager.GetString("IDS_ShaftGeometry_MultOuterDiam", resourceCulture);
            }
        }
    }
}
