namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {

        public static string IDS_Commands_PinionExternal_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_PinionExternal_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_PinionInternal {
            get {
                return ResourceManager.GetString("IDS_Commands_PinionInternal", resourceCulture);
            }
        }
        
        public static string IDS_Commands_PinionInternal_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_PinionInternal_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_PinionInternal_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_PinionInternal_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_ProductStructure {
            get {
                return ResourceManager.GetString("IDS_Commands_ProductStructure", resourceCulture);
            }
        }
        
        public static string IDS_Commands_ProductStructure_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_ProductStructure_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_ProductStructure_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_ProductStructure_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_RackGearing {
            get {
                return ResourceManager.GetString("IDS_Commands_RackGearing", resourceCulture);
            }
        }
        
        public static string IDS_Commands_RackGearing_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_RackGearing_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Report {
            get {
                return ResourceManager.GetString("IDS_Commands_Report", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Report_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_Report_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Report_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_Report_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_RollingBearing {
            get {
                return ResourceManager.GetString("IDS_Commands_RollingBearing", resourceCulture);
            }
        }
        
        public static string IDS_Commands_RollingBearing_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_RollingBearing_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_RollingBearing_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_RollingBearing_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Settings {
            get {
                return ResourceManager.GetString("IDS_Commands_Settings", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Settings_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_Settings_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Settings_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_Settings_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Shaft {
            get {
                return ResourceManager.GetString("IDS_Commands_Shaft", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Shaft_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_Shaft_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Shaft_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_Shaft_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_ShowHelp {
            get {
                return ResourceManager.GetString("IDS_Commands_ShowHelp", resourceCulture);
            }
        }
        
        public static string IDS_Commands_SingleRowPlanetary {
            get {
                return ResourceManager.GetString("IDS_Commands_SingleRowPlanetary", resourceCulture);
            }
        }
        
        public static string IDS_Commands_SingleRowPlanetary_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_SingleRowPlanetary_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_SingleRowPlanetary_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_SingleRowPlanetary_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_SplineJoint {
            get {
                return ResourceManager.GetString("IDS_Commands_SplineJoint", resourceCulture);
            }
        }
        
        public static string IDS_Commands_SplineJoint_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_SplineJoint_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_SplineJoint_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_SplineJoint_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_SymbolDrawing {
            get {
                return ResourceManager.GetString("IDS_Commands_SymbolDrawing", resourceCulture);
            }
        }
        
        public static string IDS_Commands_SymbolDrawing_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_SymbolDrawing_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_SymbolDrawing_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_SymbolDrawing_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Table {
            get {
                return ResourceManager.GetString("IDS_Commands_Table", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Table_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_Table_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Table_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_Table_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_ThreePinionChain {
            get {
                return ResourceManager.GetString("IDS_Commands_ThreePinionChain", resourceCulture);
            }
        }
        
        public static string IDS_Commands_ThreePinionChain_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_ThreePinionChain_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_ThreePinionChain_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_ThreePinionChain_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Wheel {
            get {
                return ResourceManager.GetString("IDS_Commands_Wheel", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Wheel_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_Wheel_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_Wheel_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_Wheel_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_Commands_WormGearing {
            get {
                return ResourceManager.GetString("IDS_Commands_WormGearing", resourceCulture);
            }
        }
        
        public static string IDS_Commands_WormGearing_Button {
            get {
                return ResourceManager.GetString("IDS_Commands_WormGearing_Button", resourceCulture);
            }
        }
        
        public static string IDS_Commands_WormGearing_Tooltip {
            get {
                return ResourceManager.GetString("IDS_Commands_WormGearing_Tooltip", resourceCulture);
            }
        }
        
        public static string IDS_CommonCenterDistance {
            get {
                return ResourceManager.GetString("IDS_CommonCenterDistance", resourceCulture);
            }
        }
        
        public static string IDS_CommonNormalSize {
            get {
                return ResourceManager.GetString("IDS_CommonNormalSize", resourceCulture);
            }
        }
        
        public static string IDS_CommonParameters {
            get {
                return ResourceManager.GetString("IDS_CommonParameters", resourceCulture);
            }
        }
        
        public static string IDS_CommonShiftCoefficient {
            get {
                return ResourceManager.GetString("IDS_CommonShiftCoefficient", resourceCulture);
            }
        }
        
        public static string IDS_CommonTransmissionRatio {
            get {
                return ResourceManager.GetString("IDS_CommonTransmissionRatio", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_CalculatedGeometry {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_CalculatedGeometry", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Factors_CurvenessFactor_c {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Factors_CurvenessFactor_c", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Factors_Index_i {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Factors_Index_i", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Factors_MaxStoredEnergy_U {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Factors_MaxStoredEnergy_U", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Factors_Rigidity_c {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Factors_Rigidity_c", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Factors_RopeSqueeze_delta {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Factors_RopeSqueeze_delta", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Factors_SingleTurnRigidity_c1 {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Factors_SingleTurnRigidity_c1", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Factors_SpringMass {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Factors_SpringMass", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Factors_SpringVolume {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Factors_SpringVolume", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_ClosedCoils {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_ClosedCoils", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_CustomLength {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_CustomLength", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_DiameterInputMode {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_DiameterInputMode", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_EndDiameter {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_EndDiameter", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_EndTurns {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_EndTurns", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_ExtendedLength_l {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_ExtendedLength_l", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_GeometryInputMode {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_GeometryInputMode", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_GroundCoils {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_GroundCoils", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_InnerDiameter {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_InnerDiameter", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_LengthWithoutLoad_l0 {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_LengthWithoutLoad_l0", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_LengthWithoutLoadExtension_l0tick {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_LengthWithoutLoadExtension_l0tick", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_LoosePitch_t {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_LoosePitch_t", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_LooseSpringLength {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_LooseSpringLength", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_LooseSpringLengthLabel {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_LooseSpringLengthLabel", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_MaxDeflectionOfSingleTurns3tick {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_MaxDeflectionOfSingleTurns3tick", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_MaxDeformation {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_MaxDeformation", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_MaxDeformationLength {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_MaxDeformationLength", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_MaxLoadLength {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_MaxLoadLength", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_MeanDiameter {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_MeanDiameter", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_MinDeformationForce {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_MinDeformationForce", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_MinLoadLength {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_MinLoadLength", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_OperatingRun {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_OperatingRun", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_OuterDiameter {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_OuterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_Pitch {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_Pitch", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_PitchAndDiam {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_PitchAndDiam", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_PitchAndLength {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_PitchAndLength", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_Predeformation {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_Predeformation", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_Predeformation_l1 {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_Predeformation_l1", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_PretensionDeformationForce {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_PretensionDeformationForce", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_SpringLengthMode {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_SpringLengthMode", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_StartAngle {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_StartAngle", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_StartDiameter {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_StartDiameter", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_StartTurns {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_StartTurns", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_ThreadLeftDirection {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_ThreadLeftDirection", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_ThreadRightDirection {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_ThreadRightDirection", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_ThreeWireAngle {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_ThreeWireAngle", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_TotalTurns {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_TotalTurns", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_TurnsAndLength {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_TurnsAndLength", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_TurnsDirection {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_TurnsDirection", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_TurnsNumber {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_TurnsNumber", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_WireDiameter {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_WireDiameter", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_WorkingDeformation {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_WorkingDeformation", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_WorkingDeformationForce {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_WorkingDeformationForce", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_WorkingDeformationLength {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_WorkingDeformationLength", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_WorkingLoadLength {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_WorkingLoadLength", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Geometry_WorkingTurns {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Geometry_WorkingTurns", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Loads_MaxDeformationForce_F3 {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Loads_MaxDeformationForce_F3", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Loads_PredeformationForce_F1 {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Loads_PredeformationForce_F1", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Loads_PreStressForce_F0 {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Loads_PreStressForce_F0", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Loads_WorkingDeformationForce_F2 {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Loads_WorkingDeformationForce_F2", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Material_DynamicDensity {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Material_DynamicDensity", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Operation_Endurance {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Operation_Endurance", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Operation_MaxVelocity_vmax {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Operation_MaxVelocity_vmax", resourceCulture);
            }
        }
        
        public static string IDS_CompressionSpring_Operational_CriticalVelocity_vk {
            get {
                return ResourceManager.GetString("IDS_CompressionSpring_Operational_CriticalVelocity_vk", resourceCulture);
            }
        }
        
        public static string IDS_ConsiderIntersections {
            get {
                return ResourceManager.GetString("IDS_ConsiderIntersections", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Cylindrical_GearAnimationPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Cylindrical_GearAnimationPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Cylindrical_GearPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Cylindrical_GearPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Cylindrical_InternalGearAnimationPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Cylindrical_InternalGearAnimationPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Cylindrical_PinionAnimationPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Cylindrical_PinionAnimationPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Cylindrical_RackPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Cylindrical_RackPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_KeyJoint_KeyPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_KeyJoint_KeyPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_KeyJoint_PrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_KeyJoint_PrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_ProductStructureSchemeFileName {
            get {
                return ResourceManager.GetString("IDS_Constants_ProductStructureSchemeFileName", resourceCulture);
            }
        }
        
        public static string IDS_Constants_PrototypePrefixGear {
            get {
                return ResourceManager.GetString("IDS_Constants_PrototypePrefixGear", resourceCulture);
            }
        }
        
        public static string IDS_Constants_PrototypePrefixPinion {
            get {
                return ResourceManager.GetString("IDS_Constants_PrototypePrefixPinion", resourceCulture);
            }
        }
        
        public static string IDS_Constants_PrototypePrefixWheel {
            get {
                return ResourceManager.GetString("IDS_Constants_PrototypePrefixWheel", resourceCulture);
            }
        }
        
        public static string IDS_Constants_PrototypePrefixWorm {
            get {
                return ResourceManager.GetString("IDS_Constants_PrototypePrefixWorm", resourceCulture);
            }
        }
        
        public static string IDS_Constants_PrototypePrefixWormWheel {
            get {
                return ResourceManager.GetString("IDS_Constants_PrototypePrefixWormWheel", resourceCulture);
            }
        }
        
        public static string IDS_Constants_RollingBearing_DummyPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_RollingBearing_DummyPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_RollingBearing_RingPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_RollingBearing_RingPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_RollingBearing_RollingBodyPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_RollingBearing_RollingBodyPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_RollingBearing_SealingsPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_RollingBearing_SealingsPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_RollingBearing_SeparatorPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_RollingBearing_SeparatorPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Shaft_RotationPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Shaft_RotationPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Shaft_SweepPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Shaft_SweepPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_SplineJoint_KeyPrototypeExternalPath {
            get {
                return ResourceManager.GetString("IDS_Constants_SplineJoint_KeyPrototypeExternalPath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_SplineJoint_KeyPrototypeInternalPath {
            get {
                return ResourceManager.GetString("IDS_Constants_SplineJoint_KeyPrototypeInternalPath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_SymbolDrawingGearFileName {
            get {
                return ResourceManager.GetString("IDS_Constants_SymbolDrawingGearFileName", resourceCulture);
            }
        }
        
        public static string IDS_Constants_SymbolDrawingGearingFileName {
            get {
                return ResourceManager.GetString("IDS_Constants_SymbolDrawingGearingFileName", resourceCulture);
            }
        }
        
        public static string IDS_Constants_SymbolDrawingGearingInternalFileName {
            get {
                return ResourceManager.GetString("IDS_Constants_SymbolDrawingGearingInternalFileName", resourceCulture);
            }
        }
        
        public static string IDS_Constants_SymbolDrawingGearInternalFileName {
            get {
                return ResourceManager.GetString("IDS_Constants_SymbolDrawingGearInternalFileName", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Wheel_EllipseSpokePrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Wheel_EllipseSpokePrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Wheel_HubPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Wheel_HubPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Wheel_SlotPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Wheel_SlotPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Wheel_SpokePrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Wheel_SpokePrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Worm_GearPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Worm_GearPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_Constants_Worm_WormPrototypePath {
            get {
                return ResourceManager.GetString("IDS_Constants_Worm_WormPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsBevelPinionPrototypePath {
            get {
                return ResourceManager.GetString("IDS_ConstantsBevelPinionPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsChamferProfileName {
            get {
                return ResourceManager.GetString("IDS_ConstantsChamferProfileName", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsChevronGearPrototypePath {
            get {
                return ResourceManager.GetString("IDS_ConstantsChevronGearPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsChevronInternalGearPrototypePath {
            get {
                return ResourceManager.GetString("IDS_ConstantsChevronInternalGearPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsChevronPinionPrototypePath {
            get {
                return ResourceManager.GetString("IDS_ConstantsChevronPinionPrototypePath", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsDefaultFragmentMaterial {
            get {
                return ResourceManager.GetString("IDS_ConstantsDefaultFragmentMaterial", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsEnd3DNodeName {
            get {
                return ResourceManager.GetString("IDS_ConstantsEnd3DNodeName", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsFragmentFrontWorkplanePage {
            get {
                return ResourceManager.GetString("IDS_ConstantsFragmentFrontWorkplanePage", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsFragmentLeftWorkplanePage {
            get {
                return ResourceManager.GetString("IDS_ConstantsFragmentLeftWorkplanePage", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsGearFileName {
            get {
                return ResourceManager.GetString("IDS_ConstantsGearFileName", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsGearProfileName {
            get {
                return ResourceManager.GetString("IDS_ConstantsGearProfileName", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsHelpFileName {
            get {
                return ResourceManager.GetString("IDS_ConstantsHelpFileName", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsInternalGearFileName {
            get {
                return ResourceManager.GetString("IDS_ConstantsInternalGearFileName", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsPinionFileName {
            get {
                return ResourceManager.GetString("IDS_ConstantsPinionFileName", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsStart3DNodeName {
            get {
                return ResourceManager.GetString("IDS_ConstantsStart3DNodeName", resourceCulture);
            }
        }
        
        public static string IDS_ConstantsSweepOperation {
            get {
                return ResourceManager.GetString("IDS_ConstantsSweepOperation", resourceCulture);
            }
        }
        
        public static string IDS_ContactAnalysisSH {
            get {
                return ResourceManager.GetString("IDS_ContactAnalysisSH", resourceCulture);
            }
        }
        
        public static string IDS_ContactAnalysisSHLabel {
            get {
                return ResourceManager.GetString("IDS_ContactAnalysisSHLabel", resourceCulture);
            }
        }
        
        public static string IDS_ContactAnalysisSigmaH {
            get {
                return ResourceManager.GetString("IDS_ContactAnalysisSigmaH", resourceCulture);
            }
        }
        
        public static string IDS_ContactAnalysisSigmaHLabel {
            get {
                return ResourceManager.GetString("IDS_ContactAnalysisSigmaHLabel", resourceCulture);
            }
        }
    }
}
