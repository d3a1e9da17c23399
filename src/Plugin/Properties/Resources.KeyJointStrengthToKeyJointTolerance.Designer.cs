namespace TFlex.Gears.Plugin.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class Resources {

        /// <summary>
        ///   Ищет локализованную строку, похожую на Friction torque:.
        /// </summary>
        public static string IDS_KeyJoint_Strength_FrictionTorque {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_FrictionTorque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Friction Torque Calculation.
        /// </summary>
        public static string IDS_KeyJoint_Strength_FrictionTorqueCalculation {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_FrictionTorqueCalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Friction torque by the current fit:.
        /// </summary>
        public static string IDS_KeyJoint_Strength_FrictionTViaCurrentFit {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_FrictionTViaCurrentFit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Friction torque by the maximum possible fit:.
        /// </summary>
        public static string IDS_KeyJoint_Strength_FrictionTViaMaxPossibleFit {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_FrictionTViaMaxPossibleFit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub large diameter D2.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubBigDiameter_D2 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubBigDiameter_D2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub keyway edge facet S2.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubKeywayEdgeFacet_S2 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubKeywayEdgeFacet_S2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub length c0.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubLength_c0 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubLength_c0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub length c1.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubLength_c1 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubLength_c1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub material tensile strength.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubMaterialTensileStrength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubMaterialTensileStrength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub material type.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubMaterialType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubMaterialType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub material yield point.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubMaterialYieldPoint {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubMaterialYieldPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub notch factor.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubNotchFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubNotchFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub safety factor.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubSafetyFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub small diameter D1.
        /// </summary>
        public static string IDS_KeyJoint_Strength_HubSmallDiameter_D1 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_HubSmallDiameter_D1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Inner shaft diameter d0.
        /// </summary>
        public static string IDS_KeyJoint_Strength_InnerShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_InnerShaftDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Preload is used.
        /// </summary>
        public static string IDS_KeyJoint_Strength_IsPreloadEnabled {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_IsPreloadEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft-hub sliding is allowed.
        /// </summary>
        public static string IDS_KeyJoint_Strength_IsShaftHubSlidingAllowed {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_IsShaftHubSlidingAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key material tensile strength.
        /// </summary>
        public static string IDS_KeyJoint_Strength_KeyMaterialTensileStrength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_KeyMaterialTensileStrength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key material type.
        /// </summary>
        public static string IDS_KeyJoint_Strength_KeyMaterialType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_KeyMaterialType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key material yield point.
        /// </summary>
        public static string IDS_KeyJoint_Strength_KeyMaterialYieldPoint {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_KeyMaterialYieldPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key notch factor.
        /// </summary>
        public static string IDS_KeyJoint_Strength_KeyNotchFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_KeyNotchFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key safety factor.
        /// </summary>
        public static string IDS_KeyJoint_Strength_KeySafetyFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_KeySafetyFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Load point position.
        /// </summary>
        public static string IDS_KeyJoint_Strength_LoadPointPosition {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_LoadPointPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Heavy shocks.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MachineLoadType_HeavyShocks {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MachineLoadType_HeavyShocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Light shocks.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MachineLoadType_LightShocks {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MachineLoadType_LightShocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Moderate shocks.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MachineLoadType_ModerateShocks {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MachineLoadType_ModerateShocks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Uniform load.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MachineLoadType_Uniform {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MachineLoadType_Uniform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Bright steel.
        /// </summary>
        public static string IDS_KeyJoint_Strength_Material_BrightSteel {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Material_BrightSteel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Carburized steel.
        /// </summary>
        public static string IDS_KeyJoint_Strength_Material_CarburizedSteel {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Material_CarburizedSteel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cast steel.
        /// </summary>
        public static string IDS_KeyJoint_Strength_Material_CastSteel {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Material_CastSteel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ductile iron.
        /// </summary>
        public static string IDS_KeyJoint_Strength_Material_DuctileIron {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Material_DuctileIron", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Flake graphite iron.
        /// </summary>
        public static string IDS_KeyJoint_Strength_Material_FlakeGraphiteIron {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Material_FlakeGraphiteIron", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Quenched steel.
        /// </summary>
        public static string IDS_KeyJoint_Strength_Material_QuenchedSteel {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Material_QuenchedSteel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Raw steel.
        /// </summary>
        public static string IDS_KeyJoint_Strength_Material_RawSteel {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Material_RawSteel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Brittle.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MaterialPlasticityType_Brittle {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MaterialPlasticityType_Brittle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Plastic.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MaterialPlasticityType_Plastic {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MaterialPlasticityType_Plastic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub material plasticity type.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MaterialPlasticityTypeHub {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MaterialPlasticityTypeHub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key material plasticity type.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MaterialPlasticityTypeKey {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MaterialPlasticityTypeKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft material plasticity type.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MaterialPlasticityTypeShaft {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MaterialPlasticityTypeShaft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maximum torque in the opposite direction:.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MaximumReverseTorque {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MaximumReverseTorque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Maximum torque:.
        /// </summary>
        public static string IDS_KeyJoint_Strength_MaximumTorque {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_MaximumTorque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Number of points.
        /// </summary>
        public static string IDS_KeyJoint_Strength_NumberOfPoints {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_NumberOfPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Overload factor.
        /// </summary>
        public static string IDS_KeyJoint_Strength_OverloadFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_OverloadFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Safety factor.
        /// </summary>
        public static string IDS_KeyJoint_Strength_SafetyFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_SafetyFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft keyway edge facet S1.
        /// </summary>
        public static string IDS_KeyJoint_Strength_ShaftKeywayEdgeFacet_S1 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_ShaftKeywayEdgeFacet_S1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft material tensile strength.
        /// </summary>
        public static string IDS_KeyJoint_Strength_ShaftMaterialTensileStrength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_ShaftMaterialTensileStrength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft material type.
        /// </summary>
        public static string IDS_KeyJoint_Strength_ShaftMaterialType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_ShaftMaterialType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft material yield point.
        /// </summary>
        public static string IDS_KeyJoint_Strength_ShaftMaterialYieldPoint {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_ShaftMaterialYieldPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft notch factor.
        /// </summary>
        public static string IDS_KeyJoint_Strength_ShaftNotchFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_ShaftNotchFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft safety factor.
        /// </summary>
        public static string IDS_KeyJoint_Strength_ShaftSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_ShaftSafetyFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Start analysis.
        /// </summary>
        public static string IDS_KeyJoint_Strength_StartAnalysis {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_StartAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Strength Analysis.
        /// </summary>
        public static string IDS_KeyJoint_Strength_Title {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Analysis results.
        /// </summary>
        public static string IDS_KeyJoint_Strength_TitleResults {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_TitleResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Moment of Force.
        /// </summary>
        public static string IDS_KeyJoint_Strength_TorquePlot_AxisX {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_TorquePlot_AxisX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Graph.
        /// </summary>
        public static string IDS_KeyJoint_Strength_TorquePlot_AxisY {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_TorquePlot_AxisY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Type of load.
        /// </summary>
        public static string IDS_KeyJoint_Strength_TypeOfLoad {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_TypeOfLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Without reverse.
        /// </summary>
        public static string IDS_KeyJoint_Strength_TypeOfLoad_WithoutReverse {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_TypeOfLoad_WithoutReverse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на With reverse.
        /// </summary>
        public static string IDS_KeyJoint_Strength_TypeOfLoad_WithReverse {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_TypeOfLoad_WithReverse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Use one safety factor value for the entire model.
        /// </summary>
        public static string IDS_KeyJoint_Strength_UseOneSafetyFactorToggle {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_UseOneSafetyFactorToggle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Use pressure on hub.
        /// </summary>
        public static string IDS_KeyJoint_Strength_UsePressureOnHub {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_UsePressureOnHub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Use pressure on key.
        /// </summary>
        public static string IDS_KeyJoint_Strength_UsePressureOnKey {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_UsePressureOnKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Use pressure on shaft.
        /// </summary>
        public static string IDS_KeyJoint_Strength_UsePressureOnShaft {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Strength_UsePressureOnShaft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key rotation angle.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Assembly_AngleOfKeyRotation {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Assembly_AngleOfKeyRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Is this joint crucial for entire assembly.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Assembly_IsCrucial {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Assembly_IsCrucial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key offset rel base.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Assembly_KeyOffsetAgainstBase {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Assembly_KeyOffsetAgainstBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Keys angle.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Assembly_KeysAngle {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Assembly_KeysAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key thickness.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Assembly_KeyThickness {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Assembly_KeyThickness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Length.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Assembly_Length {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Assembly_Length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Severe conditions:.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Assembly_SevereConditions {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Assembly_SevereConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft diameter.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Assembly_ShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Assembly_ShaftDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Edge removal.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Key_EdgeRemoval {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Key_EdgeRemoval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Standard:.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Model_Standard {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Model_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN268.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Model_Standard_Din268 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Model_Standard_Din268", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN271.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Model_Standard_Din271 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Model_Standard_Din271", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на GOST24069.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Model_Standard_Gost24069 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Model_Standard_Gost24069", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на GOST24070.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Model_Standard_Gost24070 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Model_Standard_Gost24070", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ISO3117.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Model_Standard_Iso3117 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Model_Standard_Iso3117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Native mode is not available.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_NativeModeIsNotAvailable {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_NativeModeIsNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Edge removal:.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Shaft_EdgeRemoval {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Shaft_EdgeRemoval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Diameter:.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Tool_CutterToolDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Tool_CutterToolDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cutter tool height:.
        /// </summary>
        public static string IDS_KeyJoint_Tangential_Tool_CutterToolHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tangential_Tool_CutterToolHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key rotation angle.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Assembly_AngleOfKeyRotation {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Assembly_AngleOfKeyRotation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Available gauges.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Assembly_AvailableGauges {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Assembly_AvailableGauges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Entity position according to tolerances.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Assembly_EntityPositionAccordingToTolerances {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Assembly_EntityPositionAccordingToTolerances", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Is this joint crucial for entire assembly.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Assembly_IsAssemblyCrucial {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Assembly_IsAssemblyCrucial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key length [mm].
        /// </summary>
        public static string IDS_KeyJoint_Taper_Assembly_KeyLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Assembly_KeyLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key offset rel base.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Assembly_KeyOffsetAgainstBase {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Assembly_KeyOffsetAgainstBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft diameter.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Assembly_ShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Assembly_ShaftDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Keyway height:.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Hub_KeywayHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Hub_KeywayHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key is reversed.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Key_IsReversed {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Key_IsReversed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Edge type.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Key_KeyEdgeType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Key_KeyEdgeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key slope.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Key_KeySlope {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Key_KeySlope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key version.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Key_Version {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Key_Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Key_Version_Din_Item {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Key_Version_Din_Item", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на GOST.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Key_Version_Gost_Item {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Key_Version_Gost_Item", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Standard:.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN6881.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_DIN6881 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_DIN6881", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN6883.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_DIN6883 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_DIN6883", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN6884.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_DIN6884 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_DIN6884", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN6886.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_DIN6886 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_DIN6886", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN6887.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_DIN6887 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_DIN6887", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DIN6889.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_DIN6889 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_DIN6889", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на GOST24068.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_GOST24068 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_GOST24068", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на GOSTR50536.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_GOSTR50536 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_GOSTR50536", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ISO2492.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_ISO2492 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_ISO2492", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ISOR774.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Model_Standard_ISOR774 {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Model_Standard_ISOR774", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Edge removal.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Shaft_EdgeRemoval {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Shaft_EdgeRemoval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Flat cut.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Shaft_IsFlatCut {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Shaft_IsFlatCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Keyway height:.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Shaft_KeywayHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Shaft_KeywayHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Full length.
        /// </summary>
        public static string IDS_KeyJoint_Taper_ShaftKeyway_FullLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_ShaftKeyway_FullLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Only positive direction is considered
        ///сalculation type.
        /// </summary>
        public static string IDS_KeyJoint_Taper_ShaftKeyway_LengthCalculationType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_ShaftKeyway_LengthCalculationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Length, mm.
        /// </summary>
        public static string IDS_KeyJoint_Taper_ShaftKeyway_OnlyPositiveDirectionLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_ShaftKeyway_OnlyPositiveDirectionLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Diameter:.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Tool_CutterToolDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Tool_CutterToolDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cutter tool height:.
        /// </summary>
        public static string IDS_KeyJoint_Taper_Tool_CutterToolHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_Tool_CutterToolHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Keyway cut type.
        /// </summary>
        public static string IDS_KeyJoint_Taper_ToolType {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Taper_ToolType", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Geometry calculation.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_GeometryCalculation {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_GeometryCalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Lower.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_GeometryCalculation_Lower {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_GeometryCalculation_Lower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Middle.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_GeometryCalculation_Middle {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_GeometryCalculation_Middle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Nominal.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_GeometryCalculation_Nominal {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_GeometryCalculation_Nominal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Upper.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_GeometryCalculation_Upper {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_GeometryCalculation_Upper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Bottom (Min).
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_HubEdgeFacetLower {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_HubEdgeFacetLower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Top (Max).
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_HubEdgeFacetUpper {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_HubEdgeFacetUpper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub edge facet parameter value.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_HubEdgeFacetValue {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_HubEdgeFacetValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Parameters.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_ParallelKeyJoint_Params {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_ParallelKeyJoint_Params", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub diameter, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_HubDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_HubDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub keyway diameter, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_HubKeywayDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_HubKeywayDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub keyway height, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_HubKeywayHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_HubKeywayHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub keyway length, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_HubKeywayLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_HubKeywayLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub keyway slope.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_HubKeywaySlope {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_HubKeywaySlope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Hub keyway width, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_HubKeywayWidth {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_HubKeywayWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key bottom radius, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_KeyBottomRadius {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_KeyBottomRadius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key diameter, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_KeyDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_KeyDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key height, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_KeyHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_KeyHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key length, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_KeyLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_KeyLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key slope.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_KeySlope {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_KeySlope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Key width, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_KeyWidth {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_KeyWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft diameter, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_ShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_ShaftDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft-Hub keyway diameter, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_ShaftHubKeywayDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_ShaftHubKeywayDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft keyway diameter, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_ShaftKeywayDiameter {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_ShaftKeywayDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft keyway height, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_ShaftKeywayHeight {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_ShaftKeywayHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft keyway length, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_ShaftKeywayLength {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_ShaftKeywayLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Shaft keyway width, mm.
        /// </summary>
        public static string IDS_KeyJoint_Tolerance_Param_ShaftKeywayWidth {
            get {
                return ResourceManager.GetString("IDS_KeyJoint_Tolerance_Param_ShaftKeywayWidth", resourceCulture);
            }
        }
    }
}
