namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_IsoMaterialNVNitr {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialNVNitr", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialNVNitrocar {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialNVNitrocar", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialSt {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialSt", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialStCast {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialStCast", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialVAlloySteels {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialVAlloySteels", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialVCarbonSteels {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialVCarbonSteels", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialVCastAlloySteels {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialVCastAlloySteels", resourceCulture);
            }
        }
        
        public static string IDS_IsoMaterialVCastCarbonSteels {
            get {
                return ResourceManager.GetString("IDS_IsoMaterialVCastCarbonSteels", resourceCulture);
            }
        }
        
        public static string IDS_IsoModuleStandardName {
            get {
                return ResourceManager.GetString("IDS_IsoModuleStandardName", resourceCulture);
            }
        }
        
        public static string IDS_IsoPitsBrief {
            get {
                return ResourceManager.GetString("IDS_IsoPitsBrief", resourceCulture);
            }
        }
        
        public static string IDS_IsoPitsNonPermissible {
            get {
                return ResourceManager.GetString("IDS_IsoPitsNonPermissible", resourceCulture);
            }
        }
        
        public static string IDS_IsoPitsPermissible {
            get {
                return ResourceManager.GetString("IDS_IsoPitsPermissible", resourceCulture);
            }
        }
        
        public static string IDS_IsoStrengthCyl_MaterialDetermination_ByBase {
            get {
                return ResourceManager.GetString("IDS_IsoStrengthCyl_MaterialDetermination_ByBase", resourceCulture);
            }
        }
        
        public static string IDS_IsoStrengthCyl_MaterialDetermination_ByIsoTable {
            get {
                return ResourceManager.GetString("IDS_IsoStrengthCyl_MaterialDetermination_ByIsoTable", resourceCulture);
            }
        }
        
        public static string IDS_IsoStrengthCyl_MaterialDetermination_Hint {
            get {
                return ResourceManager.GetString("IDS_IsoStrengthCyl_MaterialDetermination_Hint", resourceCulture);
            }
        }
        
        public static string IDS_IsoStrengthCyl_MaterialDetermination_Name {
            get {
                return ResourceManager.GetString("IDS_IsoStrengthCyl_MaterialDetermination_Name", resourceCulture);
            }
        }
        
        public static string IDS_IsoStrengthTypeQualityME {
            get {
                return ResourceManager.GetString("IDS_IsoStrengthTypeQualityME", resourceCulture);
            }
        }
        
        public static string IDS_IsoStrengthTypeQualityML {
            get {
                return ResourceManager.GetString("IDS_IsoStrengthTypeQualityML", resourceCulture);
            }
        }
        
        public static string IDS_IsoStrengthTypeQualityMQ {
            get {
                return ResourceManager.GetString("IDS_IsoStrengthTypeQualityMQ", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Assembly_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Assembly_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Common_LeftDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Common_LeftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Common_Length {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Common_Length", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Common_RightDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Common_RightDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Connection_AutoCylinderConeSearch {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Connection_AutoCylinderConeSearch", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Connection_AutoCylinderSearch {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Connection_AutoCylinderSearch", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Connection_CreateBore {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Connection_CreateBore", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Connection_KeyIsNotConnected {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Connection_KeyIsNotConnected", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Connection_TableDataText {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Connection_TableDataText", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Connection_ThereIsNoEntityText {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Connection_ThereIsNoEntityText", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Connection_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Connection_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Assembly_AngleOfKeyRotation {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Assembly_AngleOfKeyRotation", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Assembly_AvailableGauges {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Assembly_AvailableGauges", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Assembly_KeyLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Assembly_KeyLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Assembly_KeyOffsetAgainstBase {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Assembly_KeyOffsetAgainstBase", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Assembly_NumberOfKeys {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Assembly_NumberOfKeys", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Assembly_ShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Assembly_ShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Hub_AutoHubBoreLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Hub_AutoHubBoreLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Key_Version_Gost12207_Item {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Key_Version_Gost12207_Item", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Key_Version_Gost12207_Item2Variant {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Key_Version_Gost12207_Item2Variant", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Key_Version_Gost3128 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Key_Version_Gost3128", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Key_Version_Gost3128_Item {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Key_Version_Gost3128_Item", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_ManualInput {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_ManualInput", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Model_Standard {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Model_Standard", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Model_Standard_Gost12207 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Model_Standard_Gost12207", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Model_Standard_Gost3128 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Model_Standard_Gost3128", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Shaft_BoreLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Shaft_BoreLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Cylindrical_Tool_Length {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Cylindrical_Tool_Length", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_EditFragmentUndo {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_EditFragmentUndo", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_FaceSelection_CylinderOrCone {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_FaceSelection_CylinderOrCone", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_FragmentPrefix_Hub {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_FragmentPrefix_Hub", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_FragmentPrefix_HubKeyway {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_FragmentPrefix_HubKeyway", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_FragmentPrefix_Key {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_FragmentPrefix_Key", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_FragmentPrefix_Keyway {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_FragmentPrefix_Keyway", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_FragmentPrefix_Shaft {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_FragmentPrefix_Shaft", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_FragmentPrefix_ShaftKeyway {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_FragmentPrefix_ShaftKeyway", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Geometry_Diameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Geometry_Diameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Geometry_Height {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Geometry_Height", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Geometry_Length {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Geometry_Length", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Geometry_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Geometry_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Geometry_Width {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Geometry_Width", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Hub_EdgeChamferRadius {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Hub_EdgeChamferRadius", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Hub_KeyEdgeType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Hub_KeyEdgeType", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Hub_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Hub_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_HubKeyway_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_HubKeyway_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_HubKeywayTolerances {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_HubKeywayTolerances", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_HubTolerances {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_HubTolerances", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_EdgeChamferRadius {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_EdgeChamferRadius", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_CalculationPrecisionLimitIsReached {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_CalculationPrecisionLimitIsReached", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_CannotCalculateCylindricalKeywayLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_CannotCalculateCylindricalKeywayLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_CannotCalculateShaftKeywayLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_CannotCalculateShaftKeywayLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_ChooseHub {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_ChooseHub", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_ChooseShaft {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_ChooseShaft", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_ConeIsUnaccetable {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_ConeIsUnaccetable", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_FrictionTorqueIsTooHigh {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_FrictionTorqueIsTooHigh", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_HubIsWeak {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_HubIsWeak", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_InvalidKeyLengthForDIN6892 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_InvalidKeyLengthForDIN6892", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_InvalidKeyNumberForDIN6892 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_InvalidKeyNumberForDIN6892", resourceCulture);
            }
        }
        
        public static string IDS_Keyjoint_Key_Input_LCSsPositioningError {
            get {
                return ResourceManager.GetString("IDS_Keyjoint_Key_Input_LCSsPositioningError", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_Max_Shaft_Diameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_Max_Shaft_Diameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_Min_Shaft_Diameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_Min_Shaft_Diameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_NoStandardKeyLengthAvailable {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_NoStandardKeyLengthAvailable", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_ShaftIsWeak {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_ShaftIsWeak", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_ShaftKeywayLengthTooShort {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_ShaftKeywayLengthTooShort", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_SuggestionMessage {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_SuggestionMessage", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_TaperKeyWithHeadWrongOffset {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_TaperKeyWithHeadWrongOffset", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_UnrecommendedKeyLengthForDIN6892 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_UnrecommendedKeyLengthForDIN6892", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongCustomHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongCustomHeight", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongCustomLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongCustomLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongCustomWidth {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongCustomWidth", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongCutterToolDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongCutterToolDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongCutterToolHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongCutterToolHeight", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongCylindricalCustomLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongCylindricalCustomLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongNumberOfKeys {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongNumberOfKeys", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongWoodruffCustomDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongWoodruffCustomDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongWoodruffCustomHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongWoodruffCustomHeight", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongWoodruffCustomWidth {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongWoodruffCustomWidth", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Input_WrongXOffset {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Input_WrongXOffset", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Key_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Key_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_KeyTolerances {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_KeyTolerances", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_KeyTypeUnknown {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_KeyTypeUnknown", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_MainParameters_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_MainParameters_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_Binding_PluginEntity {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_Binding_PluginEntity", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_KeyCreationType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_KeyCreationType", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_KeyCreationType_Custom {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_KeyCreationType_Custom", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_KeyCreationType_Standard {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_KeyCreationType_Standard", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_KeyType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_KeyType", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_KeyType_Cylindrical {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_KeyType_Cylindrical", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_KeyType_Parallel {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_KeyType_Parallel", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_KeyType_Tangential {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_KeyType_Tangential", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_KeyType_Taper {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_KeyType_Taper", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_KeyType_Woodruff {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_KeyType_Woodruff", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_MainParameters {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_MainParameters", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Model_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Model_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_NonStandardValue {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_NonStandardValue", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Operating_HubMaterial {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Operating_HubMaterial", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Operating_KeyJointMaterial {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Operating_KeyJointMaterial", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Operating_ShaftMaterial {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Operating_ShaftMaterial", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Operating_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Operating_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_Facet {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_Facet", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_Height {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_Height", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_IgnoreKeyLengthCalculation {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_IgnoreKeyLengthCalculation", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_IsAssemblyCrucial {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_IsAssemblyCrucial", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_IsJackingScrewUsed {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_IsJackingScrewUsed", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_IsSetupAnotherAssemblyToggle {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_IsSetupAnotherAssemblyToggle", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyAssembliesAngle {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyAssembliesAngle", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyDirectionBinding {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyDirectionBinding", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyDirectionBinding_ToAxis {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyDirectionBinding_ToAxis", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyDirectionBinding_ToSurface {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyDirectionBinding_ToSurface", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyFormTypeCustom_NoRadiuses {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyFormTypeCustom_NoRadiuses", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyFormTypeCustom_OneRadius {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyFormTypeCustom_OneRadius", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyFormTypeCustom_TwoRadiuses {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyFormTypeCustom_TwoRadiuses", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyHeight", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyOffsetAgainstBase {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyOffsetAgainstBase", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyOffsetAgainstHubEnd {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyOffsetAgainstHubEnd", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyOffsetAgainstShaftEnd {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyOffsetAgainstShaftEnd", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyRotation {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyRotation", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_KeyWidth {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_KeyWidth", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_Length {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_Length", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_ManualKeyGaugeSelection {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_ManualKeyGaugeSelection", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_NominalSize {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_NominalSize", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_NumberOfKeyAssemblies {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_NumberOfKeyAssemblies", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_Radius {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_Radius", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_ShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_ShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_ShaftSlope {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_ShaftSlope", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_TypeOfConnection {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_TypeOfConnection", resourceCulture);
            }
        }
    }
}
