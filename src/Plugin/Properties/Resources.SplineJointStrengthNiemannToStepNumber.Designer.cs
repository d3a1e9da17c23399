namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {

		public static string IDS_SplineJoint_Strength_Niemann_ShaftRootDiam {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_ShaftRootDiam", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Strength_Niemann_ShaftTipChamfer {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_ShaftTipChamfer", resourceCulture);
            }
        }

		public static string IDS_SplineJoint_Strength_Niemann_ShaftTipDiam {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_ShaftTipDiam", resourceCulture);
            }
        }

		public static string IDS_SplineJoint_Strength_Niemann_ShaftWasherStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_ShaftWasherStress", resourceCulture);
            }
        }
        		
		public static string IDS_SplineJoint_Strength_Niemann_Stress_FlankPressSafety_Sfmin {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Stress_FlankPressSafety_Sfmin", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Niemann_Stress_FlankPressure {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Stress_FlankPressure", resourceCulture);
            }
        }
        		
		public static string IDS_SplineJoint_Strength_Niemann_Stress_FlankPressure_peq {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Stress_FlankPressure_peq", resourceCulture);
            }
        }
        		
		public static string IDS_SplineJoint_Strength_Niemann_Stress_FlankPressuremax {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Stress_FlankPressuremax", resourceCulture);
            }
        }
        		
		public static string IDS_SplineJoint_Strength_Niemann_Stress_FlankPressureSafety {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Stress_FlankPressureSafety", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Niemann_Stress_LongTimeLoad_pgrenzmax {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Stress_LongTimeLoad_pgrenzmax", resourceCulture);
            }
        }
        		
		public static string IDS_SplineJoint_Strength_Niemann_TeethWidth {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_TeethWidth", resourceCulture);
            }
        }
        		
		public static string IDS_SplineJoint_Strength_Niemann_Tolerance {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_Tolerance", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Niemann_ToothThick {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_ToothThick", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Niemann_TorsionStress_max {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_TorsionStress_max", resourceCulture);
            }
        }
        		
		public static string IDS_SplineJoint_Strength_Niemann_TorsionStress_tn {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_TorsionStress_tn", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Niemann_VectorForceQ {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_VectorForceQ", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Niemann_WearFaktor_G {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_WearFaktor_G", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Niemann_WidthFaktor_kb {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_WidthFaktor_kb", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Niemann_WirkHeight_hw {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_WirkHeight_hw", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Niemann_WirkRadius_rw {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Niemann_WirkRadius_rw", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_NotAllowed {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_NotAllowed", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_NoWearCheck {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_NoWearCheck", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_RecalcBy_ForBearingStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_RecalcBy_ForBearingStress", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_RecalcBy_ForBearingTorque {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_RecalcBy_ForBearingTorque", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_RecalcBy_ForNoWearStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_RecalcBy_ForNoWearStress", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_RecalcBy_ForWearStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_RecalcBy_ForWearStress", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_RecalcBy_ForWearTorque {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_RecalcBy_ForWearTorque", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Results_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Results_Title", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_SafetyFactorHub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_SafetyFactorHub", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_SafetyFactorShaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_SafetyFactorShaft", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_SafetyGreaterThanRequired {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_SafetyGreaterThanRequired", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_SafetyLowerThanRequired {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_SafetyLowerThanRequired", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ShaftStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ShaftStress", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_ActingBearingStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_ActingBearingStress", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_AllowedStress_sigmasm {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_AllowedStress_sigmasm", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_BearingStressAllowedSigmaSm {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_BearingStressAllowedSigmaSm", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_RecalcBy {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_RecalcBy", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_Reverse {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_Reverse", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_Reverse_NoReverses {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_Reverse_NoReverses", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_Reverse_OftenReverses {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_Reverse_OftenReverses", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_StressAllowedSigmaUsl {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_StressAllowedSigmaUsl", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_StressCalculatedSigma {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_StressCalculatedSigma", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_Title", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_TorqueBearingAllowMax {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_TorqueBearingAllowMax", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_TorqueWearTkAllow {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_TorqueWearTkAllow", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_WearStressAllowedSigmaIzn {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_WearStressAllowedSigmaIzn", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_Stress_WearStressNoWear {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Stress_WearStressNoWear", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_StressHigherThanAllowed {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_StressHigherThanAllowed", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_StressInConnection {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_StressInConnection", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_StressLowerThanAllowed {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_StressLowerThanAllowed", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Foc {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Foc", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Fokr {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Fokr", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Frad {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_ActingForce_Frad", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection_Diff {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection_Diff", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection_Same {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection_Same", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_HubToothCentersDistance_e {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_HubToothCentersDistance_e", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_JointType {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_JointType", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_JointType_Fixed {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_JointType_Fixed", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_JointType_Movable {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_JointType_Movable", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide_Pic2a {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide_Pic2a", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide_Pic2b {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide_Pic2b", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_OilFactor {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_OilFactor", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_OilFaktor_AverOil {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_OilFaktor_AverOil", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_OilFaktor_PoorOilWithSlurry {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_OilFaktor_PoorOilWithSlurry", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_OilFaktor_RichOilWithoutSlurry {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_OilFaktor_RichOilWithoutSlurry", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_PitchDiameter_dw {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_PitchDiameter_dw", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_PressureAngle_aw {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_PressureAngle_aw", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_Title", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_ToothAngle_B {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_ToothAngle_B", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_ToothGearOptions_TotalActingForce_F {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_ToothGearOptions_TotalActingForce_F", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WearStressCheck {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WearStressCheck", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WearTorqueMaxCheck {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WearTorqueMaxCheck", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_CalcCoeffs {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_CalcCoeffs", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_CommLoadConcKizn {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_CommLoadConcKizn", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_CommonShearKcm {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_CommonShearKcm", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_CycleNumberFactorKtc {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_CycleNumberFactorKtc", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_Epsilon {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_Epsilon", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_Factor_fi {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_Factor_fi", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LifeFacktorKdolg {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LifeFacktorKdolg", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadConcMufacAccKp {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadConcMufacAccKp", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadConcShaftTwKkr {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadConcShaftTwKkr", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadDinamicKd {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadDinamicKd", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadDistIrregInfKz1 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadDistIrregInfKz1", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadDistIrregularity {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadDistIrregularity", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadLongConc {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadLongConc", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadShiftFaktor_Ke {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadShiftFaktor_Ke", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_AverEqualProb {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_AverEqualProb", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_AverNorm {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_AverNorm", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_Constant {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_Constant", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_Heavy {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_Heavy", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_Light {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor_Light", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_MountingFaktorKoc {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_MountingFaktorKoc", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_OilFactor_Kc {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_OilFactor_Kc", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_PsiFunction {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_PsiFunction", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_Radius_rcp {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_Radius_rcp", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_SafetyFactor_n {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_SafetyFactor_n", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_StressConcDeсGamma {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_StressConcDeсGamma", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_Title", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_ToothSideArea_F {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_ToothSideArea_F", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_Wearing {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_Wearing", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_Wearing_AfterWearVarCond {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_Wearing_AfterWearVarCond", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_Wearing_AfterWearСonstCond {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_Wearing_AfterWearСonstCond", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_Wearing_BeforeWear {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_Wearing_BeforeWear", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_WearRange_m {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_WearRange_m", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_Strength_WorkingCondition_WorkConditionFactorKp {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_WorkingCondition_WorkConditionFactorKp", resourceCulture);
            }
        }
        				
		public static string IDS_SplineJoint_StrengthLoads {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_StrengthLoads", resourceCulture);
            }
        }

		public static string IDS_SplineJoint_StrengthStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_StrengthStress", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Tool_TetaCutter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Tool_TetaCutter", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Tool_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Tool_Title", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Tool_ToolDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Tool_ToolDiameter", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Tool_ToolGeometry {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Tool_ToolGeometry", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Tool_ToolGeometry_GearWheelCutterGroove {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Tool_ToolGeometry_GearWheelCutterGroove", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Tool_ToolGeometry_None {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Tool_ToolGeometry_None", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Tool_ToolGeometry_Rack {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Tool_ToolGeometry_Rack", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Tool_ToolGeometry_WheelCutter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Tool_ToolGeometry_WheelCutter", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_ToothDeviationFactor {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_ToothDeviationFactor", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_ToothPitch {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_ToothPitch", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_TotalProfileDeviation {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_TotalProfileDeviation", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoint_Undo {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Undo", resourceCulture);
            }
        }
        
		public static string IDS_SplineJointCommand_FragmentPrefix {
            get {
                return ResourceManager.GetString("IDS_SplineJointCommand_FragmentPrefix", resourceCulture);
            }
        }
        
		public static string IDS_SplineJoints_Strength_MinCalculatedLength {
            get {
                return ResourceManager.GetString("IDS_SplineJoints_Strength_MinCalculatedLength", resourceCulture);
            }
        }
        
		public static string IDS_SplineMeasureChordTeethNumber {
            get {
                return ResourceManager.GetString("IDS_SplineMeasureChordTeethNumber", resourceCulture);
            }
        }
        
		public static string IDS_SplineSettingsDecorationStandard {
            get {
                return ResourceManager.GetString("IDS_SplineSettingsDecorationStandard", resourceCulture);
            }
        }
        
		public static string IDS_Spring_GeometryParametersTab {
            get {
                return ResourceManager.GetString("IDS_Spring_GeometryParametersTab", resourceCulture);
            }
        }
        
		public static string IDS_StandardGridCtrlLbl {
            get {
                return ResourceManager.GetString("IDS_StandardGridCtrlLbl", resourceCulture);
            }
        }
        
		public static string IDS_StandardizedAnalysis {
            get {
                return ResourceManager.GetString("IDS_StandardizedAnalysis", resourceCulture);
            }
        }
        
		public static string IDS_StandardizedGearingAnalysis {
            get {
                return ResourceManager.GetString("IDS_StandardizedGearingAnalysis", resourceCulture);
            }
        }
        
		public static string IDS_StandardTolerance {
            get {
                return ResourceManager.GetString("IDS_StandardTolerance", resourceCulture);
            }
        }
        
		public static string IDS_StandardUser {
            get {
                return ResourceManager.GetString("IDS_StandardUser", resourceCulture);
            }
        }
        
		public static string IDS_StandartizedParameters {
            get {
                return ResourceManager.GetString("IDS_StandartizedParameters", resourceCulture);
            }
        }
        
		public static string IDS_StartAnimation {
            get {
                return ResourceManager.GetString("IDS_StartAnimation", resourceCulture);
            }
        }
        
		public static string IDS_StartOptimisation {
            get {
                return ResourceManager.GetString("IDS_StartOptimisation", resourceCulture);
            }
        }
        
		public static string IDS_StartStanardizedAnalysis {
            get {
                return ResourceManager.GetString("IDS_StartStanardizedAnalysis", resourceCulture);
            }
        }
        
		public static string IDS_Step {
            get {
                return ResourceManager.GetString("IDS_Step", resourceCulture);
            }
        }
        
		public static string IDS_StepBackward {
            get {
                return ResourceManager.GetString("IDS_StepBackward", resourceCulture);
            }
        }
        
		public static string IDS_StepByStepSearch {
            get {
                return ResourceManager.GetString("IDS_StepByStepSearch", resourceCulture);
            }
        }
        
		public static string IDS_StepForward {
            get {
                return ResourceManager.GetString("IDS_StepForward", resourceCulture);
            }
        }
        
		public static string IDS_StepNumber {
            get {
                return ResourceManager.GetString("IDS_StepNumber", resourceCulture);
            }
        }
    }
}
