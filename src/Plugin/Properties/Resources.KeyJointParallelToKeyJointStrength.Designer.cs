namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Chamfered {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Chamfered", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Fixed {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Fixed", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Rounded {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Rounded", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Sliding {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_TypeOfConnection_Sliding", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_TypeOfFit {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_TypeOfFit", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Close {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Close", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Free {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Free", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Normal {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_TypeOfFit_Normal", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Assembly_Width {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Assembly_Width", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Hub_AutoHubLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Hub_AutoHubLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Key_KeyEdgeType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Key_KeyEdgeType", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Key_Version {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Key_Version", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Key_Version_Din6885 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Key_Version_Din6885", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Key_Version_Gost10748 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Key_Version_Gost10748", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Key_Version_Gost23360 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Key_Version_Gost23360", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Key_Version_IsoR773 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Key_Version_IsoR773", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_ChooseDetail {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_ChooseDetail", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_Edit {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_Edit", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_EndFace {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_EndFace", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_Entity {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_Entity", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_Hub {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_Hub", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_NoDetail {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_NoDetail", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_Part {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_Part", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_Shaft {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_Shaft", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_SideFace {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_SideFace", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_UndoSelect {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_UndoSelect", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Binding_UseSplineJointParams {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Binding_UseSplineJointParams", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_CreateOnlyKey {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_CreateOnlyKey", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_KeyBinding {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_KeyBinding", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_KeyBinding_ToHub {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_KeyBinding_ToHub", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_KeyBinding_ToShaft {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_KeyBinding_ToShaft", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_KeywaysToCreate {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_KeywaysToCreate", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_KeywaysToCreate_Both {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_KeywaysToCreate_Both", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_KeywaysToCreate_Hub {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_KeywaysToCreate_Hub", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_KeywaysToCreate_Shaft {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_KeywaysToCreate_Shaft", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_RotationStart {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_RotationStart", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard_DIN6885_1 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard_DIN6885_1", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard_DIN6885_2 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard_DIN6885_2", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard_DIN6885_3 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard_DIN6885_3", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard_GOST10748 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard_GOST10748", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard_GOST23360 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard_GOST23360", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard_GOST29175 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard_GOST29175", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard_GOST8790 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard_GOST8790", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard_ISO2491 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard_ISO2491", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Model_Standard_ISOR773 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Model_Standard_ISOR773", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_CutterToolDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_CutterToolDiameter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_CutterToolHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_CutterToolHeight", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_EdgeRemoval {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_EdgeRemoval", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_IsKeywaySameAsKeyDimentions {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_IsKeywaySameAsKeyDimentions", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_KeywayToolType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_KeywayToolType", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_KeywayToolType_EndmillCutter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_KeywayToolType_EndmillCutter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_KeywayToolType_EndmillCutterWithoutWayout {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_KeywayToolType_EndmillCutterWithoutWayout", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_KeywayToolType_EndmillCutterWithWayout {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_KeywayToolType_EndmillCutterWithWayout", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_KeywayToolType_FaceCutter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_KeywayToolType_FaceCutter", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_KeywayToolType_FaceCutterWithoutWayout {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_KeywayToolType_FaceCutterWithoutWayout", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_KeywayToolType_FaceCutterWithWayout {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_KeywayToolType_FaceCutterWithWayout", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_Length {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_Length", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_MinXOffset {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_MinXOffset", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_OffsetAgainstBase {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_OffsetAgainstBase", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Parallel_Shaft_UseConstrains {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Parallel_Shaft_UseConstrains", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Report_Strength_Torque_Note {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Report_Strength_Torque_Note", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Shaft_KeyEdgeType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Shaft_KeyEdgeType", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Shaft_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Shaft_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftAndHub_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftAndHub_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftHubKeywayTolerances {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftHubKeywayTolerances", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftKeyway_HubIsTooShort {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftKeyway_HubIsTooShort", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftKeyway_Input_WrongKeyLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftKeyway_Input_WrongKeyLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftKeyway_Input_WrongXOffset {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftKeyway_Input_WrongXOffset", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftKeyway_Length {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftKeyway_Length", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftKeyway_ShaftStepIsTooShort {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftKeyway_ShaftStepIsTooShort", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftKeyway_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftKeyway_Title", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftKeywayTolerances {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftKeywayTolerances", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_ShaftTolerances {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_ShaftTolerances", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_DIN {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_DIN", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_GOST {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_GOST", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_GOSTR {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_GOSTR", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_ISO {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_ISO", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Key_GOST_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Key_GOST_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Key_ISO_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Key_ISO_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Key_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Key_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Parallel_Key_DIN_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Parallel_Key_DIN_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Pin_GOST_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Pin_GOST_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Tangential_Key_DIN_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Tangential_Key_DIN_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Taper_FrictionKey_DIN_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Taper_FrictionKey_DIN_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Taper_GibHeadedFrictionKey_DIN_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Taper_GibHeadedFrictionKey_DIN_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Taper_GibHeadedKey_DIN_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Taper_GibHeadedKey_DIN_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Taper_GibHeadedLowKey_DIN_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Taper_GibHeadedLowKey_DIN_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Taper_Key_DIN_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Taper_Key_DIN_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Taper_LowKey_DIN_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Taper_LowKey_DIN_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Specification_Param_Woodruff_Key_DIN_Name {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Specification_Param_Woodruff_Key_DIN_Name", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_ActiveHubLength_c {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_ActiveHubLength_c", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_ActiveKeyLengthOnHub {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_ActiveKeyLengthOnHub", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_ActiveKeyLengthOnShaft {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_ActiveKeyLengthOnShaft", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_AnalysisActual {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_AnalysisActual", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_AnalysisNonActual {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_AnalysisNonActual", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MaxHubSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MaxHubSafetyFactor", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MaxHubStress {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MaxHubStress", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MaximalTorque {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MaximalTorque", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MaxKeySafetyFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MaxKeySafetyFactor", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MaxKeyStress {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MaxKeyStress", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MaxShaftSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MaxShaftSafetyFactor", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MaxShaftStress {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MaxShaftStress", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MaxTorque {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MaxTorque", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnHub {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnHub", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnShaft {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnShaft", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_MinHubWidth {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_MinHubWidth", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_NominalTorque {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_NominalTorque", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_NomTorque {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_NomTorque", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_NormalStress {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_NormalStress", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_ShearSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_ShearSafetyFactor", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_Calculated_ShearStress {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Calculated_ShearStress", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationMethod {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationMethod", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationMethod_Acherkan {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationMethod_Acherkan", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationMethod_Anuriev {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationMethod_Anuriev", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationMethod_Avdonchenkova {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationMethod_Avdonchenkova", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationMethod_DIN6892B {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationMethod_DIN6892B", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationMethod_DIN6892C {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationMethod_DIN6892C", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationMethod_Kulick {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationMethod_Kulick", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationMethod_Niemann4 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationMethod_Niemann4", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationMethod_Niemann5 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationMethod_Niemann5", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationPrecision {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationPrecision", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationTarget {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationTarget", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationTarget_HubWidth {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationTarget_HubWidth", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationTarget_KeyLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationTarget_KeyLength", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationTarget_MaximumStress {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationTarget_MaximumStress", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_CalculationTarget_MaximumTorque {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_CalculationTarget_MaximumTorque", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_DrivenLoadType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_DrivenLoadType", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_DrivingLoadType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_DrivingLoadType", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_DynamicFactor_KA {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_DynamicFactor_KA", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_DynamicFactor_KA_Hint {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_DynamicFactor_KA_Hint", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_FrequencyOfReverses {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_FrequencyOfReverses", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_FrequencyOfTorquePeaks {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_FrequencyOfTorquePeaks", resourceCulture);
            }
        }
        
        public static string IDS_KeyJoint_Strength_FrictionFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_FrictionFactor", resourceCulture);
            }
        }
    }
}
