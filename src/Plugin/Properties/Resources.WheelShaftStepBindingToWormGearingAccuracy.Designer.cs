namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_Wheel_ShaftStepBinding {
            get {
                return ResourceManager.GetString("IDS_Wheel_ShaftStepBinding", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_ShaftStepEndBinding {
            get {
                return ResourceManager.GetString("IDS_Wheel_ShaftStepEndBinding", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_ShaftStepSide {
            get {
                return ResourceManager.GetString("IDS_Wheel_ShaftStepSide", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_ShaftStepStartBinding {
            get {
                return ResourceManager.GetString("IDS_Wheel_ShaftStepStartBinding", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_BasicDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_BasicDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_EnableLeftOffset {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_EnableLeftOffset", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_EnableRightOffset {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_EnableRightOffset", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_LeftOffset {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_LeftOffset", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_RightOffset {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_RightOffset", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_SlotDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_SlotDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_Type {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_Type", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_Type_None {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_Type_None", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_Type_Round {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_Type_Round", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_Type_Segment {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_Type_Segment", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slot_Type_Tangential {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slot_Type_Tangential", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SlotDirectionAntiClockwise {
            get {
                return ResourceManager.GetString("IDS_Wheel_SlotDirectionAntiClockwise", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SlotDirectionClockwise {
            get {
                return ResourceManager.GetString("IDS_Wheel_SlotDirectionClockwise", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SlotPosition {
            get {
                return ResourceManager.GetString("IDS_Wheel_SlotPosition", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slots_Depth {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slots_Depth", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slots_NumberOfSlots {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slots_NumberOfSlots", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Slots_StartAngle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Slots_StartAngle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SpokeContactWithDiscSideBoth {
            get {
                return ResourceManager.GetString("IDS_Wheel_SpokeContactWithDiscSideBoth", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SpokeContactWithDiscSideDown {
            get {
                return ResourceManager.GetString("IDS_Wheel_SpokeContactWithDiscSideDown", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SpokeContactWithDiscSideLeft {
            get {
                return ResourceManager.GetString("IDS_Wheel_SpokeContactWithDiscSideLeft", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SpokeContactWithDiscSideNone {
            get {
                return ResourceManager.GetString("IDS_Wheel_SpokeContactWithDiscSideNone", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SpokeContactWithDiscSideRight {
            get {
                return ResourceManager.GetString("IDS_Wheel_SpokeContactWithDiscSideRight", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SpokeContactWithDiscSideSelect {
            get {
                return ResourceManager.GetString("IDS_Wheel_SpokeContactWithDiscSideSelect", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SpokeContactWithDiscSideUp {
            get {
                return ResourceManager.GetString("IDS_Wheel_SpokeContactWithDiscSideUp", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_BasicSlotDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_BasicSlotDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_EllipseThickness {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_EllipseThickness", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_InnerDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_InnerDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_InnerLength {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_InnerLength", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_InnerThickness {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_InnerThickness", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_NumberOfSpokes {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_NumberOfSpokes", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_OffsetX {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_OffsetX", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_OuterDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_OuterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_OuterLength {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_OuterLength", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_RiffHeight {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_RiffHeight", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_RotationAngle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_RotationAngle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_SlotDiameter {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_SlotDiameter", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_SlotFacet {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_SlotFacet", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_SlotGapToHub {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_SlotGapToHub", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_SlotGapToRim {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_SlotGapToRim", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_SlotRounding {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_SlotRounding", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_Thickness {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_Thickness", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_TiltAngle {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_TiltAngle", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_Type {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_Type", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_Type_Ellipsoidal {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_Type_Ellipsoidal", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_Type_Planar {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_Type_Planar", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_Spokes_Width {
            get {
                return ResourceManager.GetString("IDS_Wheel_Spokes_Width", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_SprocketGearEntitySelect {
            get {
                return ResourceManager.GetString("IDS_Wheel_SprocketGearEntitySelect", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TangentialSlotDirection {
            get {
                return ResourceManager.GetString("IDS_Wheel_TangentialSlotDirection", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_ThereIsNoLeadingBinding {
            get {
                return ResourceManager.GetString("IDS_Wheel_ThereIsNoLeadingBinding", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfBindingWithGear {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfBindingWithGear", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfBindingWithGear_MoveGearToWheel {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfBindingWithGear_MoveGearToWheel", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfBindingWithGear_MoveWheelToGear {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfBindingWithGear_MoveWheelToGear", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfCommandOnHub {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfCommandOnHub", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfCommandOnHub_Fit {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfCommandOnHub_Fit", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfCommandOnHub_Key {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfCommandOnHub_Key", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfCommandOnHub_None {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfCommandOnHub_None", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfCommandOnHub_Spline {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfCommandOnHub_Spline", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfDiskConnection_BySelection {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfDiskConnection_BySelection", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfDiskConnection_None {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfDiskConnection_None", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfDiskConnection_ToNearest {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfDiskConnection_ToNearest", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfDiskConnectionToHub {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfDiskConnectionToHub", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfDiskConnectionToRim {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfDiskConnectionToRim", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_Belt {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_Belt", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_ConicalWheel {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_ConicalWheel", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_ExternalWheel {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_ExternalWheel", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_Handwheel {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_Handwheel", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_InternalWheel {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_InternalWheel", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_None {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_None", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_Pulley {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_Pulley", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_Reel {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_Reel", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_Sprocket {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_Sprocket", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_TypeOfGearOnRim_WormWheel {
            get {
                return ResourceManager.GetString("IDS_Wheel_TypeOfGearOnRim_WormWheel", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_ViewSelector {
            get {
                return ResourceManager.GetString("IDS_Wheel_ViewSelector", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_WormGearEntity_Wheel {
            get {
                return ResourceManager.GetString("IDS_Wheel_WormGearEntity_Wheel", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_WormGearEntity_Worm {
            get {
                return ResourceManager.GetString("IDS_Wheel_WormGearEntity_Worm", resourceCulture);
            }
        }
        
        public static string IDS_Wheel_WormGearEntitySelect {
            get {
                return ResourceManager.GetString("IDS_Wheel_WormGearEntitySelect", resourceCulture);
            }
        }
        
        public static string IDS_WheelDiskName {
            get {
                return ResourceManager.GetString("IDS_WheelDiskName", resourceCulture);
            }
        }
        
        public static string IDS_WheelHubName {
            get {
                return ResourceManager.GetString("IDS_WheelHubName", resourceCulture);
            }
        }
        
        public static string IDS_WheelRimName {
            get {
                return ResourceManager.GetString("IDS_WheelRimName", resourceCulture);
            }
        }
        
        public static string IDS_WheelSlotsName {
            get {
                return ResourceManager.GetString("IDS_WheelSlotsName", resourceCulture);
            }
        }
        
        public static string IDS_WheelSpokesName {
            get {
                return ResourceManager.GetString("IDS_WheelSpokesName", resourceCulture);
            }
        }
        
        public static string IDS_WorkingDiameter {
            get {
                return ResourceManager.GetString("IDS_WorkingDiameter", resourceCulture);
            }
        }
        
        public static string IDS_WorkParameters {
            get {
                return ResourceManager.GetString("IDS_WorkParameters", resourceCulture);
            }
        }
        
        public static string IDS_WorkResource {
            get {
                return ResourceManager.GetString("IDS_WorkResource", resourceCulture);
            }
        }
        
        public static string IDS_WorkResourceLabel {
            get {
                return ResourceManager.GetString("IDS_WorkResourceLabel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_Parameter_Ess {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_Parameter_Ess", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_Parameter_jnmin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_Parameter_jnmin", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_Parameter_Ts1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_Parameter_Ts1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_Parameter_Ts2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_Parameter_Ts2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_ParameterEsi {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_ParameterEsi", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_ParameterEsi2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_ParameterEsi2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_ParameterEss {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_ParameterEss", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_ParameterEss2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_ParameterEss2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_ParameterTs {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_ParameterTs", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Backlash_ParameterTs2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Backlash_ParameterTs2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Contact_Parameter_fa {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Contact_Parameter_fa", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Contact_Parameter_fsumm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Contact_Parameter_fsumm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Contact_Parameter_fx {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Contact_Parameter_fx", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Din_GradeWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Din_GradeWorm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Din_SameAsWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Din_SameAsWorm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_3967Tab {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_3967Tab", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_3974Tab {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_3974Tab", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_3974Tab_WheelTab {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_3974Tab_WheelTab", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_3974Tab_WormTab {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_3974Tab_WormTab", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Asne {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Asne", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Asni {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Asni", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_AxialBacklashMax {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_AxialBacklashMax", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_AxialBacklashMin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_AxialBacklashMin", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMax {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMax", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_AxialToothThicknessMin", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_f_dashi1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_f_dashi1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_f_dashi2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_f_dashi2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_f_p2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_f_p2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Falfa1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Falfa1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Falfa2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Falfa2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Fdashi1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Fdashi1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Fdashi2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Fdashi2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_ffalfa1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_ffalfa1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_ffalfa2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_ffalfa2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_fHalfa1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_fHalfa1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_fHalfa2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_fHalfa2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Fp2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Fp2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_fpx {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_fpx", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Fpz {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Fpz", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Fr1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Fr1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Fr2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Fr2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_fu2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_fu2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_fux {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_fux", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_NormalBacklashMax {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_NormalBacklashMax", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_NormalBacklashMin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_NormalBacklashMin", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_NormalToothThicknessMax {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_NormalToothThicknessMax", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_NormalToothThicknessMin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_NormalToothThicknessMin", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_Parameter_Tsn {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_Parameter_Tsn", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_DinResults_ParamsWindowTitle {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_DinResults_ParamsWindowTitle", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_Backlash {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_Backlash", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_BacklashAccuracy {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_BacklashAccuracy", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_BacklashNorms {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_BacklashNorms", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_CommonGrade {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_CommonGrade", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_Contact {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_Contact", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_ContactGrade {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_ContactGrade", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_CouplingAccuracy {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_CouplingAccuracy", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_DifferentGrade {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_DifferentGrade", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_Kinematic {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_Kinematic", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_KinematicGrade {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_KinematicGrade", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_Params {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_Params", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_Smoothness {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_Smoothness", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_Accuracy_Gost_Smoothness_Wheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_Accuracy_Gost_Smoothness_Wheel", resourceCulture);
            }
        }
    }
}
