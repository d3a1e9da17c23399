namespace TFlex.Gears.Plugin.Properties {
    public partial class Resources {
        
        public static string IDS_Report_Subtitle_Results {
            get {
                return ResourceManager.GetString("IDS_Report_Subtitle_Results", resourceCulture);
            }
        }
        
        public static string IDS_Report_Subtitle_Stressing {
            get {
                return ResourceManager.GetString("IDS_Report_Subtitle_Stressing", resourceCulture);
            }
        }
        
        public static string IDS_Report_Title_Accuracy {
            get {
                return ResourceManager.GetString("IDS_Report_Title_Accuracy", resourceCulture);
            }
        }
        
        public static string IDS_Report_Title_ControlParams {
            get {
                return ResourceManager.GetString("IDS_Report_Title_ControlParams", resourceCulture);
            }
        }
        
        public static string IDS_Report_Title_MainParams {
            get {
                return ResourceManager.GetString("IDS_Report_Title_MainParams", resourceCulture);
            }
        }
        
        public static string IDS_Report_Title_Strength {
            get {
                return ResourceManager.GetString("IDS_Report_Title_Strength", resourceCulture);
            }
        }
        
        public static string IDS_ReportGearingCalculationTitle {
            get {
                return ResourceManager.GetString("IDS_ReportGearingCalculationTitle", resourceCulture);
            }
        }
        
        public static string IDS_ReportStrengthCalculationTitle {
            get {
                return ResourceManager.GetString("IDS_ReportStrengthCalculationTitle", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Chapters {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Chapters", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Chapters_Accuracy {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Chapters_Accuracy", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Chapters_Control {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Chapters_Control", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Chapters_Main {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Chapters_Main", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Chapters_Strength {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Chapters_Strength", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Chapters_Strength_Analysis {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Chapters_Strength_Analysis", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Chapters_Strength_Calc {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Chapters_Strength_Calc", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Chapters_Strength_Materials {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Chapters_Strength_Materials", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Chapters_Strength_Stressing {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Chapters_Strength_Stressing", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_Gearings {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_Gearings", resourceCulture);
            }
        }
        
        public static string IDS_ReportWindow_StrengthAnalysis_InnerGearMessage {
            get {
                return ResourceManager.GetString("IDS_ReportWindow_StrengthAnalysis_InnerGearMessage", resourceCulture);
            }
        }
        
        public static string IDS_ResourcesLoadingError {
            get {
                return ResourceManager.GetString("IDS_ResourcesLoadingError", resourceCulture);
            }
        }
        
        public static string IDS_ResultMessage_InCorrectionToolParameters {
            get {
                return ResourceManager.GetString("IDS_ResultMessage_InCorrectionToolParameters", resourceCulture);
            }
        }
        
        public static string IDS_ResultMessage_IncorrectZerolTipToothThickness {
            get {
                return ResourceManager.GetString("IDS_ResultMessage_IncorrectZerolTipToothThickness", resourceCulture);
            }
        }
        
        public static string IDS_RevolutionsNumber {
            get {
                return ResourceManager.GetString("IDS_RevolutionsNumber", resourceCulture);
            }
        }
        
        public static string IDS_RightAngleDirection {
            get {
                return ResourceManager.GetString("IDS_RightAngleDirection", resourceCulture);
            }
        }
        
        public static string IDS_RightLeaningAngleLabel {
            get {
                return ResourceManager.GetString("IDS_RightLeaningAngleLabel", resourceCulture);
            }
        }
        
        public static string IDS_RollerDiameterSize {
            get {
                return ResourceManager.GetString("IDS_RollerDiameterSize", resourceCulture);
            }
        }
        
        public static string IDS_RollerDiameterSizeLabel {
            get {
                return ResourceManager.GetString("IDS_RollerDiameterSizeLabel", resourceCulture);
            }
        }
        
        public static string IDS_RollerDimension {
            get {
                return ResourceManager.GetString("IDS_RollerDimension", resourceCulture);
            }
        }
        
        public static string IDS_RollerDimensionLabel {
            get {
                return ResourceManager.GetString("IDS_RollerDimensionLabel", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_AdditionalTypeParameters_Title {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_AdditionalTypeParameters_Title", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_BallDiameterNumeric {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_BallDiameterNumeric", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_BasicStaticAxialLoad {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_BasicStaticAxialLoad", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_BasicStaticRadialLoad {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_BasicStaticRadialLoad", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_Calculate {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_Calculate", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_CalculationActual {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_CalculationActual", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_CalculationNonActual {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_CalculationNonActual", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_ContactAngleNumeric {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_ContactAngleNumeric", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_EffectiveRolerLengthNumeric {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_EffectiveRolerLengthNumeric", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_IsModelGeometryUsed {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_IsModelGeometryUsed", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_NumberOfRowsNumeric {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_NumberOfRowsNumeric", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_PitchDiameterNumeric {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_PitchDiameterNumeric", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_RollerDiameterNumeric {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_RollerDiameterNumeric", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_CalculationDialog_StaticSafetyFactor {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_CalculationDialog_StaticSafetyFactor", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Calculations_Title {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Calculations_Title", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_DatabaseType_SeriesBased {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_DatabaseType_SeriesBased", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_DatabaseType_TreeBased {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_DatabaseType_TreeBased", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_DatabaseTypeSelection {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_DatabaseTypeSelection", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_FragmentPrefix_Dummy {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_FragmentPrefix_Dummy", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_FragmentPrefix_Ring {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_FragmentPrefix_Ring", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_FragmentPrefix_RollingBody {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_FragmentPrefix_RollingBody", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_FragmentPrefix_Sealing {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_FragmentPrefix_Sealing", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_FragmentPrefix_Separator {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_FragmentPrefix_Separator", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_FragmentTransfName {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_FragmentTransfName", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Generator_Undo {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Generator_Undo", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_GeometryCalculationWithTolerances {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_GeometryCalculationWithTolerances", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_GeometryCalculationWithTolerances_ByLowerLimit {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_GeometryCalculationWithTolerances_ByLowerLimit", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_GeometryCalculationWithTolerances_ByMiddleOfToleranceRange {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_GeometryCalculationWithTolerances_ByMiddleOfToleranceRange", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_GeometryCalculationWithTolerances_ByNominal {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_GeometryCalculationWithTolerances_ByNominal", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_GeometryCalculationWithTolerances_ByUpperLimit {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_GeometryCalculationWithTolerances_ByUpperLimit", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_GOST18854_2013_InputDataOriginType_DirectInput {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_GOST18854_2013_InputDataOriginType_DirectInput", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_GOST18854_2013_InputDataOriginType_GetFromDataset {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_GOST18854_2013_InputDataOriginType_GetFromDataset", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_GOST18854_2013_InputDataOriginType_InternalCalculation {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_GOST18854_2013_InputDataOriginType_InternalCalculation", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_GOST18854_2013_InputDataOriginTypeSelect {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_GOST18854_2013_InputDataOriginTypeSelect", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_AdditionalRimWidth {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_AdditionalRimWidth", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_ConeAngle {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_ConeAngle", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_DynamicLoad {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_DynamicLoad", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_FilletRadius {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_FilletRadius", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_FlangeDiameter {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_FlangeDiameter", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_FlangeWidth {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_FlangeWidth", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_Length {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_Length", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_Mass {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_Mass", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_MinFilletRadius {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_MinFilletRadius", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_MountingLength {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_MountingLength", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_Name {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_Name", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_OuterDiameter {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_OuterDiameter", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_OuterDiameterTight {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_OuterDiameterTight", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_OuterRingLength {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_OuterRingLength", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_OuterRingTrackDiameter {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_OuterRingTrackDiameter", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_StaticLoad {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_StaticLoad", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_TotalLength {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_TotalLength", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainParameters_TrackDiameter {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainParameters_TrackDiameter", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainTypeParameters_DatabaseName {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainTypeParameters_DatabaseName", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainTypeParameters_DiameterSeries {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainTypeParameters_DiameterSeries", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainTypeParameters_InnerDiameter {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainTypeParameters_InnerDiameter", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainTypeParameters_StandardName {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainTypeParameters_StandardName", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainTypeParameters_Title {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainTypeParameters_Title", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_MainTypeParameters_WidthSeries {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_MainTypeParameters_WidthSeries", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_ModelOptions_Title {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_ModelOptions_Title", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Operating_Title {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Operating_Title", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_OperatingDialog_AreForcesFromLinkedEnityUsed {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_OperatingDialog_AreForcesFromLinkedEnityUsed", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_OperatingDialog_AxialForce {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_OperatingDialog_AxialForce", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_OperatingDialog_DynamicFactor {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_OperatingDialog_DynamicFactor", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_OperatingDialog_OperatingTemperature {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_OperatingDialog_OperatingTemperature", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_OperatingDialog_RadialForce {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_OperatingDialog_RadialForce", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_OperatingDialog_RingRotationSpeed {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_OperatingDialog_RingRotationSpeed", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_OperatingDialog_ServiceLife {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_OperatingDialog_ServiceLife", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_ParametersInfo_Title {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_ParametersInfo_Title", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_PerformanceCalculation_GOST18854_2013_TabName {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_PerformanceCalculation_GOST18854_2013_TabName", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_PerformanceCalculation_GOST18855_2013_TabName {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_PerformanceCalculation_GOST18855_2013_TabName", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_PerformanceCalculation_ISO_TS16281_2008_TabName {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_PerformanceCalculation_ISO_TS16281_2008_TabName", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Positioning_Binding {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Positioning_Binding", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Positioning_BindingEntity {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Positioning_BindingEntity", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Positioning_InnerRing {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Positioning_InnerRing", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Positioning_OuterRing {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Positioning_OuterRing", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Positioning_Title {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Positioning_Title", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_PositioningDialog_IsRollingBearingReversed {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_PositioningDialog_IsRollingBearingReversed", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_PositioningOffset {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_PositioningOffset", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_PositioningOnShaft {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_PositioningOnShaft", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_PositioningOnShaft_AlignStepEnd {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_PositioningOnShaft_AlignStepEnd", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_PositioningOnShaft_AlignStepStart {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_PositioningOnShaft_AlignStepStart", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_PrototypeFilePrefix {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_PrototypeFilePrefix", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_RollingBearingRotatingRing {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_RollingBearingRotatingRing", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_RollingBearingRotatingRing_Inner {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_RollingBearingRotatingRing_Inner", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_RollingBearingRotatingRing_Outer {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_RollingBearingRotatingRing_Outer", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_RollingBearingTypeOfOperation_Normal {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_RollingBearingTypeOfOperation_Normal", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_RollingBearingTypeOfOperation_Quiet {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_RollingBearingTypeOfOperation_Quiet", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_RollingBearingTypeOfOperation_WithShockLoads {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_RollingBearingTypeOfOperation_WithShockLoads", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Selection_ModalWindow {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Selection_ModalWindow", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_SelectionWindow_SelectionType_ByName {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_SelectionWindow_SelectionType_ByName", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_SelectionWindow_SelectionType_FromDatabases {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_SelectionWindow_SelectionType_FromDatabases", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_SelectionWindow_Title {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_SelectionWindow_Title", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_SpecificationName {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_SpecificationName", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_Tolerances_ModalWindow {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_Tolerances_ModalWindow", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_TolerancesWindow_Title {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_TolerancesWindow_Title", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_TypeOfCreation {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_TypeOfCreation", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_TypeOfCreation_Dummy {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_TypeOfCreation_Dummy", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_TypeOfCreation_FullCalculated {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_TypeOfCreation_FullCalculated", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_TypeOfCreation_FullFromMakerInfo {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_TypeOfCreation_FullFromMakerInfo", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_TypeOfCreation_Imported {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_TypeOfCreation_Imported", resourceCulture);
            }
        }
        
        public static string IDS_RollingBearing_TypeOfOperation {
            get {
                return ResourceManager.GetString("IDS_RollingBearing_TypeOfOperation", resourceCulture);
            }
        }
        
        public static string IDS_RollingManufacturingType {
            get {
                return ResourceManager.GetString("IDS_RollingManufacturingType", resourceCulture);
            }
        }
        
        public static string IDS_Roughness {
            get {
                return ResourceManager.GetString("IDS_Roughness", resourceCulture);
            }
        }
        
        public static string IDS_RoughnessLabel {
            get {
                return ResourceManager.GetString("IDS_RoughnessLabel", resourceCulture);
            }
        }
        
        public static string IDS_SameAsGear {
            get {
                return ResourceManager.GetString("IDS_SameAsGear", resourceCulture);
            }
        }
        
        public static string IDS_SameAsPinion {
            get {
                return ResourceManager.GetString("IDS_SameAsPinion", resourceCulture);
            }
        }
        
        public static string IDS_SatelliteAlias {
            get {
                return ResourceManager.GetString("IDS_SatelliteAlias", resourceCulture);
            }
        }
        
        public static string IDS_SatelliteCalculation {
            get {
                return ResourceManager.GetString("IDS_SatelliteCalculation", resourceCulture);
            }
        }
        
        public static string IDS_SatelliteCrownTransmissionRatio {
            get {
                return ResourceManager.GetString("IDS_SatelliteCrownTransmissionRatio", resourceCulture);
            }
        }
        
        public static string IDS_SatelliteCrownTransmissionRatioSymbol {
            get {
                return ResourceManager.GetString("IDS_SatelliteCrownTransmissionRatioSymbol", resourceCulture);
            }
        }
        
        public static string IDS_SatelliteGear {
            get {
                return ResourceManager.GetString("IDS_SatelliteGear", resourceCulture);
            }
        }
        
        public static string IDS_SatelliteGearNumber {
            get {
                return ResourceManager.GetString("IDS_SatelliteGearNumber", resourceCulture);
            }
        }
        
        public static string IDS_SatelliteGears {
            get {
                return ResourceManager.GetString("IDS_SatelliteGears", resourceCulture);
            }
        }
        
        public static string IDS_SatelliteItem {
            get {
                return ResourceManager.GetString("IDS_SatelliteItem", resourceCulture);
            }
        }
        
        public static string IDS_SaveDocSettingsAction {
            get {
                return ResourceManager.GetString("IDS_SaveDocSettingsAction", resourceCulture);
            }
        }
        
        public static string IDS_SaveFileMsg {
            get {
                return ResourceManager.GetString("IDS_SaveFileMsg", resourceCulture);
            }
        }
        
        public static string IDS_SchemeNotFound {
            get {
                return ResourceManager.GetString("IDS_SchemeNotFound", resourceCulture);
            }
        }
        
        public static string IDS_SecondCenterDistance {
            get {
                return ResourceManager.GetString("IDS_SecondCenterDistance", resourceCulture);
            }
        }
        
        public static string IDS_SecondGearingItem {
            get {
                return ResourceManager.GetString("IDS_SecondGearingItem", resourceCulture);
            }
        }
        
        public static string IDS_SecondGearingTransmissionRatio {
            get {
                return ResourceManager.GetString("IDS_SecondGearingTransmissionRatio", resourceCulture);
            }
        }
        
        public static string IDS_SecondShaftSkewAngle {
            get {
                return ResourceManager.GetString("IDS_SecondShaftSkewAngle", resourceCulture);
            }
        }
        
        public static string IDS_SettingsCommonTab {
            get {
                return ResourceManager.GetString("IDS_SettingsCommonTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDecoration_TableName {
            get {
                return ResourceManager.GetString("IDS_SettingsDecoration_TableName", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDecorationAdditionalFields {
            get {
                return ResourceManager.GetString("IDS_SettingsDecorationAdditionalFields", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDecorationOptionalFields {
            get {
                return ResourceManager.GetString("IDS_SettingsDecorationOptionalFields", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDialogTitle {
            get {
                return ResourceManager.GetString("IDS_SettingsDialogTitle", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_Bevel {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_Bevel", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_GearingsTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_GearingsTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_JointTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_JointTab", resourceCulture);
            }
        }
        
        public static string IDS_SettingsDocument_KeyCylindricalTab {
            get {
                return ResourceManager.GetString("IDS_SettingsDocument_KeyCylindricalTab", resourceCulture);
            }
        }
    }
}
