namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_SplineJoint_GeomParams_Serration_ShaftTipDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_ShaftTipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_ShaftWithInvoluteProfile {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_ShaftWithInvoluteProfile", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_TeethNumber {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_TeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Serration_TeethWidth {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Serration_TeethWidth", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_GeomParams_Straight_DistanceH {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_DistanceH", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Straight_GrooveBottomDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_GrooveBottomDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Straight_GrooveWidth {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_GrooveWidth", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Straight_HeightN {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_HeightN", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Straight_InnerDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_InnerDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Straight_OuterDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_OuterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Straight_RoundingR2 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_RoundingR2", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Straight_TeethNumber {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_TeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Straight_ToothGrooveWidthHub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_ToothGrooveWidthHub", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_GeomParams_Straight_ToothThicknessShaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_ToothThicknessShaft", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Straight_WidthM {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Straight_WidthM", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_GeomParams_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_GeomParams_Title", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Info_ClosestCorrectDiameters {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Info_ClosestCorrectDiameters", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Info_MaxCorrectShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Info_MaxCorrectShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Info_MinCorrectShaftDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Info_MinCorrectShaftDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_DimensionsCharachteristics {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_DimensionsCharachteristics", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_HubSplineLength {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_HubSplineLength", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_Bottom {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_Bottom", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_Bottom_Flat {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_Bottom_Flat", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_Bottom_Rounded {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_Bottom_Rounded", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_Involute_CenteringType {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_CenteringType", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_CenteringType_InternalDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_CenteringType_InternalDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_CenteringType_OuterDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_CenteringType_OuterDiameter", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_Involute_CenteringType_ToothSides {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_CenteringType_ToothSides", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_DIN5480 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_DIN5480", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_GOST6033 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_GOST6033", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_ISO4156 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_ISO4156", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_Module {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_Module", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_OST1_00086 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_OST1_00086", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_RangeNumber_Diameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_RangeNumber_Diameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_RangeNumber_First {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_RangeNumber_First", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_RangeNumber_Module {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_RangeNumber_Module", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_RangeNumber_Second {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_RangeNumber_Second", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_RecommendedSizes {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_RecommendedSizes", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Involute_Standard {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Involute_Standard", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_MainParametersLabel {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_MainParametersLabel", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_MaterialInfo {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_MaterialInfo", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_ReportGeometry {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_ReportGeometry", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_DiameterBottom {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_DiameterBottom", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_DIN5481 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_DIN5481", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_HalfCircleBottom {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_HalfCircleBottom", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_OST1_00092 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_OST1_00092", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_RoundedBottom {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_RoundedBottom", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_ShaftSection {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_ShaftSection", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_ShaftSection_Involute {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_ShaftSection_Involute", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_ShaftSection_Serration {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_ShaftSection_Serration", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_Standard {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_Standard", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Serration_Version {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Serration_Version", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_ShaftEnd {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_ShaftEnd", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_ShaftSplineLength {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_ShaftSplineLength", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_ShowAllTypeSizes {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_ShowAllTypeSizes", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_SplineType {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_SplineType", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_SplineType_Involute {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_SplineType_Involute", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_SplineType_Serration {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_SplineType_Serration", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_SplineType_Straight {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_SplineType_Straight", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_StandardDimensions {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_StandardDimensions", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14_Heavy {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14_Heavy", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14_Light {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14_Light", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14_Medium {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_SeriesGost1139Iso14_Medium", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_Standard {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_Standard", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_Standard_Din5464 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_Standard_Din5464", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_Standard_Din5471 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_Standard_Din5471", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_Standard_Din5472 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_Standard_Din5472", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_Standard_Gost1139 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_Standard_Gost1139", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_Standard_IsoDin14 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_Standard_IsoDin14", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_VersionDin5464 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_VersionDin5464", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72 {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72_FormA {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72_FormA", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72_FormB {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72_FormB", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72_FormC {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_VersionDin5471Or72_FormC", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_Straight_VersionGostIso {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Straight_VersionGostIso", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_StrengthFactor {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_StrengthFactor", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_StrengthLoad {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_StrengthLoad", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_StrengthResult {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_StrengthResult", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_StrengthStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_StrengthStress", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_Title", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MainParams_TypeSize {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_TypeSize", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MainParams_TypeSize_ItemHint {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MainParams_TypeSize_ItemHint", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MountingFactorLittleShifts {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MountingFactorLittleShifts", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_MountingFactorMovingUnderLoad {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MountingFactorMovingUnderLoad", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_MountingFactorRigid {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_MountingFactorRigid", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_NonStandardDimensionsWarning {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_NonStandardDimensionsWarning", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Precision_Involute_PointNumber {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Precision_Involute_PointNumber", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Precision_Involute_SplineDegree {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Precision_Involute_SplineDegree", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Precision_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Precision_Title", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_PressureAngleHub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_PressureAngleHub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_StandardDimensionsTable_Common {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_StandardDimensionsTable_Common", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_StandardDimensionsTable_Hub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_StandardDimensionsTable_Hub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_StandardDimensionsTable_Shaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_StandardDimensionsTable_Shaft", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Allowed {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Allowed", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_ConnectionType_Fixed {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_ConnectionType_Fixed", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_ConnectionType_Movable_WithoutLoad {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_ConnectionType_Movable_WithoutLoad", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_ConnectionType_MovableWithLoad {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_ConnectionType_MovableWithLoad", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_Geometry_HubTipDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Geometry_HubTipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_Geometry_HubTipFacet {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Geometry_HubTipFacet", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_Geometry_Module {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Geometry_Module", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_Geometry_ShaftTipDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Geometry_ShaftTipDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_Geometry_ShaftTipFacet {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Geometry_ShaftTipFacet", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_Geometry_SplineLength {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Geometry_SplineLength", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_Geometry_TeethNumber {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Geometry_TeethNumber", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_Geometry_ToothRootAngle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Geometry_ToothRootAngle", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_HeatTreatment {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_HeatTreatment", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_LoadCondition_Heavy {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_LoadCondition_Heavy", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_LoadCondition_Light {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_LoadCondition_Light", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_LoadCondition_Middle {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_LoadCondition_Middle", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Anuriev_Material_ConnectionType {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Material_ConnectionType", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_Material_LoadCondition {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_Material_LoadCondition", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Anuriev_MaxStress {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Anuriev_MaxStress", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_BearingStressCheck {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_BearingStressCheck", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_BearingTorqueCheck {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_BearingTorqueCheck", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Loads_AngleVelocity {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_AngleVelocity", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Loads_AxialForce_Fa {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_AxialForce_Fa", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Din5466_Loads_BendingMoment_Mb {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_BendingMoment_Mb", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Din5466_Loads_MaxSideNormForce_Fmax {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_MaxSideNormForce_Fmax", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Loads_MaxSidePressure {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_MaxSidePressure", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Loads_RequirdForceUnderLoad {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_RequirdForceUnderLoad", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Loads_RotationMoment {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_RotationMoment", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Loads_SidePressure {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_SidePressure", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fm {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fm", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fq {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Loads_VectorForce_Fq", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Materials_AllowedStressHub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Materials_AllowedStressHub", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Materials_AllowedStressShaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Materials_AllowedStressShaft", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Materials_Density {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Materials_Density", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Din5466_Materials_ElastModulHub {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Materials_ElastModulHub", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Din5466_Materials_ElastModulShaft {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Din5466_Materials_ElastModulShaft", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Factors {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Factors", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Factors_MountingKoc {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Factors_MountingKoc", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Geometry_AverDiameter_dcp {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_AverDiameter_dcp", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Geometry_BottomDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_BottomDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Geometry_DoubleTooth {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_DoubleTooth", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Geometry_OuterDiameter {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_OuterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Geometry_SpecifTorsionalRigidity_C {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_SpecifTorsionalRigidity_C", resourceCulture);
            }
        }

        public static string IDS_SplineJoint_Strength_Geometry_SpecStaticMoment_Sf {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_SpecStaticMoment_Sf", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Geometry_SplineLength {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_SplineLength", resourceCulture);
            }
        }
        
        public static string IDS_SplineJoint_Strength_Geometry_Title {
            get {
                return ResourceManager.GetString("IDS_SplineJoint_Strength_Geometry_Title", resourceCulture);
            }
        }
    }
}
