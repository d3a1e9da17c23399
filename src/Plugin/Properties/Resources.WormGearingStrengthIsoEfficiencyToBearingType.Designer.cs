namespace TFlex.Gears.Plugin.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан системой StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ресурса .ResX, а затем перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class Resources {
        #region Константы ресурсов локализации Resources.resx
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_PowerLossGroup_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_PowerLossGroup_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_SealingPowerLoss_PVD {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_SealingPowerLoss_PVD", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffEfficiency_SizeFactor_YS {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffEfficiency_SizeFactor_YS", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_ElasticityEquivalentModulus_Ered {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_ElasticityEquivalentModulus_Ered", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_GearRatioFactor_Zu {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_GearRatioFactor_Zu", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_LifeFactor_Zh {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_LifeFactor_Zh", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_LubricantFactor_Zoil {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_LubricantFactor_Zoil", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_MeanContactStressLimit_SigmaHG {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_MeanContactStressLimit_SigmaHG", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_MeanHertzianStress_pstarm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_MeanHertzianStress_pstarm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_PittingStrength_SigmaHlimT {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_PittingStrength_SigmaHlimT", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_SizeFactor_Zs {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_SizeFactor_Zs", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_Stress_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_Stress_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_StressLimit_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_StressLimit_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_VelocityFactor_Zv {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_VelocityFactor_Zv", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_WheelElasticityModulus_E2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_WheelElasticityModulus_E2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_WheelPoissonRatio_nu2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_WheelPoissonRatio_nu2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_WormElasticityModulus_E1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_WormElasticityModulus_E1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffPittingResistance_WormPoissonRatio_nu1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffPittingResistance_WormPoissonRatio_nu1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffsButton_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffsButton_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffTemperature_CoolingCapacity_PK {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffTemperature_CoolingCapacity_PK", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffTemperature_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffTemperature_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffTemperature_OilSumpTemperatureLimilt_ThetaSlim {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffTemperature_OilSumpTemperatureLimilt_ThetaSlim", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ContactFactor_Yepsilon {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ContactFactor_Yepsilon", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_FormFactor_YF {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_FormFactor_YF", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_LeadFactor_Ygamma {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_LeadFactor_Ygamma", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_LifeFactor_YNL {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_LifeFactor_YNL", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Limits_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Limits_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_MeanToothRootThickness_sft2 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_MeanToothRootThickness_sft2", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_RimThicknessFactor_YK {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_RimThicknessFactor_YK", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimit_tauFlimT {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimit_tauFlimT", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Normal {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Normal", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Reduced {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Reduced", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearStressLimitAtToothRoot_tauFG {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearStressLimitAtToothRoot_tauFG", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Stress_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Stress_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Limits_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Limits_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_LubricantStructureFactor_WML {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_LubricantStructureFactor_WML", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_LubricantStructureFactor_WS {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_LubricantStructureFactor_WS", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_MaterialLossLimit_deltamlim {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_MaterialLossLimit_deltamlim", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_MeanLubricantFilmThicknessMin_hminm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_MeanLubricantFilmThicknessMin_hminm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_MeanSlidingPath_sstar {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_MeanSlidingPath_sstar", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_a {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_a", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_b {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_b", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_c {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_c", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_d {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_d", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PressureFactor_WH {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PressureFactor_WH", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_ReferenceWearIntensity_JOT {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_ReferenceWearIntensity_JOT", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_StartFactor_WNS {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_StartFactor_WNS", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Values_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Values_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_WheelNormalFlankLoss_deltaWlimn {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_WheelNormalFlankLoss_deltaWlimn", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_DrivingType_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_DrivingType_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_DrivingTypeWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_DrivingTypeWheel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_DrivingTypeWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_DrivingTypeWorm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_DynamicFactor {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_DynamicFactor", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_InputType_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_InputType_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_InputTypeWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_InputTypeWheel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_InputTypeWorm {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_InputTypeWorm", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_LifeTime {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_LifeTime", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_NominalOutputTorque {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_NominalOutputTorque", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_RotationalSpeed {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_RotationalSpeed", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_StartPerHourNumber {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_StartPerHourNumber", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LoadTab_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LoadTab_Title", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_HousingWithFan {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_HousingWithFan", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_ImmersedWheel {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_ImmersedWheel", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity100 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity100", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity40 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity40", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_LubricantDensity {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_LubricantDensity", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_MineralOil {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_MineralOil", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Polyalphaolefin {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Polyalphaolefin", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Polyglycol {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Polyglycol", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_SplashLubrication {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_SplashLubrication", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_SprayLubrication {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_SprayLubrication", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_OilEntranceTemperatureIn {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_OilEntranceTemperatureIn", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_OilEntranceTemperatureOut {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_OilEntranceTemperatureOut", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_SprayQuantity {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_SprayQuantity", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_Title", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_LubricantTab_WellRibbedHousingMadeOutOfCastIron {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_LubricantTab_WellRibbedHousingMadeOutOfCastIron", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Title", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_AluminiumBronze {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_AluminiumBronze", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_AluminiumBronze_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_AluminiumBronze_Din", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Bronze {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Bronze", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Bronze_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Bronze_Din", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_GreyCastIron {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_GreyCastIron", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_GreyCastIron_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_GreyCastIron_Din", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Material {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Material", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGC {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGC", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGC_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGC_Din", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGZ {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGZ", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGZ_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_NickelBronzeGZ_Din", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_SpheroidalGraphiteCastIron {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_SpheroidalGraphiteCastIron", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_SpheroidalGraphiteCastIron_Din {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_SpheroidalGraphiteCastIron_Din", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Title", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Worm_Material {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Worm_Material", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MaterialTab_Worm_Title {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MaterialTab_Worm_Title", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MethodSelect_C {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MethodSelect_C", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MethodSelect_CB {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MethodSelect_CB", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_MethodSelect_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_MethodSelect_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_NonValidRangeByStandard {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_NonValidRangeByStandard", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din10 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din10", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din11 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din11", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din12 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din12", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din8 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din8", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din9 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Din9", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_DinUpTo7 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_DinUpTo7", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Name {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Name", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_AmbientTemperature {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_AmbientTemperature", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l1 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l1", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l11 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l11", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l12 {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l12", resourceCulture);
            }
        }
        
        public static string IDS_WormGearing_StrengthIso_OtherTab_BearingType_Adjusted {
            get {
                return ResourceManager.GetString("IDS_WormGearing_StrengthIso_OtherTab_BearingType_Adjusted", resourceCulture);
            }
        }
        #endregion
    }
}
