namespace TFlex.Gears.Plugin.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class Resources {
        
        public static string IDS_Wheel_Disk_OffsetX {
            get {
                return ResourceManager.GetString("IDS_Wheel_Disk_OffsetX", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Disk_OffsetXFromHubStart {
            get {
                return ResourceManager.GetString("IDS_Wheel_Disk_OffsetXFromHubStart", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Disk_OffsetXFromRimStart {
            get {
                return ResourceManager.GetString("IDS_Wheel_Disk_OffsetXFromRimStart", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Disk_Thickness {
            get {
                return ResourceManager.GetString("IDS_Wheel_Disk_Thickness", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Disk_Tilt {
            get {
                return ResourceManager.GetString("IDS_Wheel_Disk_Tilt", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_DiskFragmentTransfName {
            get {
                return ResourceManager.GetString("IDS_Wheel_DiskFragmentTransfName", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_DiskRibs_Height {
            get {
                return ResourceManager.GetString("IDS_Wheel_DiskRibs_Height", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_EditGeometry_Title {
            get {
                return ResourceManager.GetString("IDS_Wheel_EditGeometry_Title", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_EllipseSpokeInnerRadiusType {
            get {
                return ResourceManager.GetString("IDS_Wheel_EllipseSpokeInnerRadiusType", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_EllipseSpokeInnerRadiusTypeC {
            get {
                return ResourceManager.GetString("IDS_Wheel_EllipseSpokeInnerRadiusTypeC", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_EllipseSpokeInnerRadiusTypeS {
            get {
                return ResourceManager.GetString("IDS_Wheel_EllipseSpokeInnerRadiusTypeS", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_EntityBinding {
            get {
                return ResourceManager.GetString("IDS_Wheel_EntityBinding", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FacetDialog_Angle {
            get {
                return ResourceManager.GetString("IDS_Wheel_FacetDialog_Angle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FacetDialog_Chamfer {
            get {
                return ResourceManager.GetString("IDS_Wheel_FacetDialog_Chamfer", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FacetDialog_Offset {
            get {
                return ResourceManager.GetString("IDS_Wheel_FacetDialog_Offset", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FacetDialog_Radius {
            get {
                return ResourceManager.GetString("IDS_Wheel_FacetDialog_Radius", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_Disk {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_Disk", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_DiskAssembly {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_DiskAssembly", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_Hub {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_Hub", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_HubAssembly {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_HubAssembly", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_HubSubAssembly {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_HubSubAssembly", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_Ribs {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_Ribs", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_Rim {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_Rim", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_RimAssembly {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_RimAssembly", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_Slots {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_Slots", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentPrefix_Spokes {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentPrefix_Spokes", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_FragmentTransfName {
            get {
                return ResourceManager.GetString("IDS_Wheel_FragmentTransfName", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_GearPositioningType {
            get {
                return ResourceManager.GetString("IDS_Wheel_GearPositioningType", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_GearPositioningType_None {
            get {
                return ResourceManager.GetString("IDS_Wheel_GearPositioningType_None", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_GearPositioningType_RotateCrown {
            get {
                return ResourceManager.GetString("IDS_Wheel_GearPositioningType_RotateCrown", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_GearPositioningType_RotateWheel {
            get {
                return ResourceManager.GetString("IDS_Wheel_GearPositioningType_RotateWheel", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_GeneralSettings_Title {
            get {
                return ResourceManager.GetString("IDS_Wheel_GeneralSettings_Title", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Generator_Error_Calc {
            get {
                return ResourceManager.GetString("IDS_Wheel_Generator_Error_Calc", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Generator_Error_General {
            get {
                return ResourceManager.GetString("IDS_Wheel_Generator_Error_General", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Generator_Undo {
            get {
                return ResourceManager.GetString("IDS_Wheel_Generator_Undo", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_GeometryTypeMirrored {
            get {
                return ResourceManager.GetString("IDS_Wheel_GeometryTypeMirrored", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_GeometryTypeOriginal {
            get {
                return ResourceManager.GetString("IDS_Wheel_GeometryTypeOriginal", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_GeometryTypeSelect {
            get {
                return ResourceManager.GetString("IDS_Wheel_GeometryTypeSelect", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Angle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Angle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_CommandFragment {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_CommandFragment", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Create_ConnectedCommand {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Create_ConnectedCommand", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Direction {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Direction", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_EnableRib {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_EnableRib", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Facet_Simmetrical {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Facet_Simmetrical", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_FacetValueOnShaftSurface {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_FacetValueOnShaftSurface", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_InnerDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_InnerDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_InnerLeftDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_InnerLeftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_InnerRightDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_InnerRightDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Length {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Length", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_OffsetX {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_OffsetX", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_OuterDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_OuterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Slope {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Slope", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Tag_Connections {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Tag_Connections", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Tag_LeftFacet {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Tag_LeftFacet", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Tag_LeftRibs {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Tag_LeftRibs", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Tag_MainGeometry {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Tag_MainGeometry", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Tag_RightFacet {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Tag_RightFacet", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Tag_RightRibs {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Tag_RightRibs", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Hub_Update_ConnectedCommand {
            get {
                return ResourceManager.GetString("IDS_Wheel_Hub_Update_ConnectedCommand", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_HubAssemblyFragmentTransfName {
            get {
                return ResourceManager.GetString("IDS_Wheel_HubAssemblyFragmentTransfName", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_HubBinding {
            get {
                return ResourceManager.GetString("IDS_Wheel_HubBinding", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_HubBoreParametersSelect {
            get {
                return ResourceManager.GetString("IDS_Wheel_HubBoreParametersSelect", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_HubBoreType_Cone {
            get {
                return ResourceManager.GetString("IDS_Wheel_HubBoreType_Cone", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_HubBoreType_Cylinder {
            get {
                return ResourceManager.GetString("IDS_Wheel_HubBoreType_Cylinder", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_HubBoreTypeSelect {
            get {
                return ResourceManager.GetString("IDS_Wheel_HubBoreTypeSelect", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_HubFragmentTransfName {
            get {
                return ResourceManager.GetString("IDS_Wheel_HubFragmentTransfName", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_InnerInsideConeDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_InnerInsideConeDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_InnerOutsideConeDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_InnerOutsideConeDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_BindingLCSError {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_BindingLCSError", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_CheckConnectedElement {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_CheckConnectedElement", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_Disk_Is_Broken {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_Disk_Is_Broken", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_EllipsoidalSpokesAreTooShort {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_EllipsoidalSpokesAreTooShort", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_EllipsoidalSpokesCreationError {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_EllipsoidalSpokesCreationError", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_EllipsoidalSpokesGenerationError {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_EllipsoidalSpokesGenerationError", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_EllipsoidalSpokesGeometryCalculationFailed {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_EllipsoidalSpokesGeometryCalculationFailed", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_EllipsoidalSpokesTooFew {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_EllipsoidalSpokesTooFew", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_FacetError {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_FacetError", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_Hub_InnerDiameterIsTooBig {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_Hub_InnerDiameterIsTooBig", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_Hub_Is_Broken {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_Hub_Is_Broken", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_InvalidGeometry {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_InvalidGeometry", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_LCSFailure {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_LCSFailure", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_LinkingError {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_LinkingError", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_PatternSlopeError {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_PatternSlopeError", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_Rim_InnerDiameterIsTooBig {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_Rim_InnerDiameterIsTooBig", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_Rim_Is_Broken {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_Rim_Is_Broken", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_Rim_MiddleDiameterIsTooBig {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_Rim_MiddleDiameterIsTooBig", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_Rim_MiddleDiameterIsTooSmall {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_Rim_MiddleDiameterIsTooSmall", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_SlotCreationError {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_SlotCreationError", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_TooFewSpokes {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_TooFewSpokes", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Input_TooManySpokes {
            get {
                return ResourceManager.GetString("IDS_Wheel_Input_TooManySpokes", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_InternalGearSide {
            get {
                return ResourceManager.GetString("IDS_Wheel_InternalGearSide", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_InternalGearSide_OppositeSide {
            get {
                return ResourceManager.GetString("IDS_Wheel_InternalGearSide_OppositeSide", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_InternalGearSide_OriginSide {
            get {
                return ResourceManager.GetString("IDS_Wheel_InternalGearSide_OriginSide", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_LeadingAxis {
            get {
                return ResourceManager.GetString("IDS_Wheel_LeadingAxis", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_LeadingBindingWheelEntity {
            get {
                return ResourceManager.GetString("IDS_Wheel_LeadingBindingWheelEntity", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_MainNameForSpec {
            get {
                return ResourceManager.GetString("IDS_Wheel_MainNameForSpec", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Messages_GeometryIsSimplified {
            get {
                return ResourceManager.GetString("IDS_Wheel_Messages_GeometryIsSimplified", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_AreWeldingSeamsCreated {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_AreWeldingSeamsCreated", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_BaseLCS {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_BaseLCS", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Binding_Face {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Binding_Face", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Binding_Position {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Binding_Position", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_ChamferRadius {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_ChamferRadius", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_ConnectionFacet {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_ConnectionFacet", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_ConnectionRadius {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_ConnectionRadius", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_ConstructionFacet {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_ConstructionFacet", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Disk {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Disk", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Elements {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Elements", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_End_Binding_Position {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_End_Binding_Position", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Entity_Binding_ChangeAxisDirection {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Entity_Binding_ChangeAxisDirection", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Entity_Binding_CircleEdgeOrLCS {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Entity_Binding_CircleEdgeOrLCS", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Entity_Binding_CylinderOrConeFace {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Entity_Binding_CylinderOrConeFace", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Entity_Binding_Edit {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Entity_Binding_Edit", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Entity_Binding_LeadingBinding {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Entity_Binding_LeadingBinding", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Entity_Binding_MakeBindingLeading {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Entity_Binding_MakeBindingLeading", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_ForGearLCS {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_ForGearLCS", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Hub {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Hub", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_HubLCS {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_HubLCS", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_LeadingBindingReverse {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_LeadingBindingReverse", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_PatternTaper {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_PatternTaper", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_PermanentLCS {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_PermanentLCS", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Rim {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Rim", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_RimLCS {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_RimLCS", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Slot {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Slot", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_SnapDiskToHubMiddleToggle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_SnapDiskToHubMiddleToggle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_SnapDiskToNearestHubToggle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_SnapDiskToNearestHubToggle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_SnapDiskToNearestRimToggle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_SnapDiskToNearestRimToggle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_SnapDiskToRimMiddleToggle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_SnapDiskToRimMiddleToggle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_SnapToHubToggle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_SnapToHubToggle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_SnapToRimToggle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_SnapToRimToggle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Spokes {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Spokes", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Start_Binding_Position {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Start_Binding_Position", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Title {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Title", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_WeldConstruction {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_WeldConstruction", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Welding {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Welding", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Model_Wheel_Binding_Position {
            get {
                return ResourceManager.GetString("IDS_Wheel_Model_Wheel_Binding_Position", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_NoElementMessageText {
            get {
                return ResourceManager.GetString("IDS_Wheel_NoElementMessageText", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_OuterInsideConeDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_OuterInsideConeDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_OuterOutsideConeDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_OuterOutsideConeDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_PositioningHubXOffset {
            get {
                return ResourceManager.GetString("IDS_Wheel_PositioningHubXOffset", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_PositioningPreview_Title {
            get {
                return ResourceManager.GetString("IDS_Wheel_PositioningPreview_Title", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_PreviewDrawingModeSelect {
            get {
                return ResourceManager.GetString("IDS_Wheel_PreviewDrawingModeSelect", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_ProfileSelfIntersection {
            get {
                return ResourceManager.GetString("IDS_Wheel_ProfileSelfIntersection", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_ProfileViewSelect {
            get {
                return ResourceManager.GetString("IDS_Wheel_ProfileViewSelect", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_PrototypeFilePrefix {
            get {
                return ResourceManager.GetString("IDS_Wheel_PrototypeFilePrefix", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_PulleyGearEntitySelect {
            get {
                return ResourceManager.GetString("IDS_Wheel_PulleyGearEntitySelect", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_ReverseEntityDirection {
            get {
                return ResourceManager.GetString("IDS_Wheel_ReverseEntityDirection", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_Create_ConnectedGear {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_Create_ConnectedGear", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_EndOffsetX {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_EndOffsetX", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_GearFragment {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_GearFragment", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_InnerDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_InnerDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_IsCompound {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_IsCompound", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_IsGearCrownReversed {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_IsGearCrownReversed", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_IsHubReversed {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_IsHubReversed", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_Length {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_Length", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_MiddleDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_MiddleDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_OffsetX {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_OffsetX", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_OuterDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_OuterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_SimlifiedPreview {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_SimlifiedPreview", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_StartOffsetX {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_StartOffsetX", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_ToolGapNumeric {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_ToolGapNumeric", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_ToothDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_ToothDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_ToothFaceLength {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_ToothFaceLength", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Rim_Update_ConnectedGear {
            get {
                return ResourceManager.GetString("IDS_Wheel_Rim_Update_ConnectedGear", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_RimFragmentTransfName {
            get {
                return ResourceManager.GetString("IDS_Wheel_RimFragmentTransfName", resourceCulture);
            }
        }
    }
}
