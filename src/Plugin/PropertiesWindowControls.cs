/*
 * Builds the property-window version of the gear plugin UI as thirteen separately collapsible
 * ControlsWindowForm groups, one for each string id constant. Each group is built from its own
 * Controls instance. Unlike the modal dialog, which combines panels into a few tabs, most panels
 * here get a group of their own. The gearing analysis and strength groups receive tab controls
 * whose tabs are filled in the constructor before they are wrapped.
 */
namespace TFlex.Gears.Plugin
{
    using Dialogs;
    using TFlex.Model;
    using Properties;
    internal class PropertiesWindowControls
    {
        /// <summary>
        /// Each of the thirteen constants below is passed to exactly one ControlsWindowForm
        /// constructor, and no two are equal, so each group has a distinct identifier.
        /// </summary>
        private static readonly string AnalysisFloatingWindowId = "TFlexGearsPluginGearingAnalysisGroup";
        private static readonly string StrengthTabsGroupWindowId = "TFlexGearsPluginStrengthTabsGroup";
        private static readonly string GeometricParametersGroupId = "TFlexGearsPluginGeometricParameters";
        private static readonly string MainGearParametersGroupId = "TFlexGearsPluginMainGearParameters";
        private static readonly string NominalGeneralParametersGroupId = "TFlexGearsPluginNominalGeneralParameters";
        private static readonly string BindingGroupId = "TFlexGearsPluginBinding";
        private static readonly string StandartizedParametersGroupId = "TFlexGearsPluginStandartizedParameters";
        private static readonly string ToolGroupId = "TFlexGearsPluginTool";
        private static readonly string ResultMessageId = "TFlexGearsPluginResultMessage";
        private static readonly string OperatingCharacteristicsGroupId = "TFlexGearsPluginOperatingCharacteristicsGroup";
        private static readonly string PrecisionAnalysisGroupId = "TFlexGearsPluginPrecisionAnalysisGroup";
        private static readonly string PrecisionParametersGroupId = "TFlexGearsPluginPrecisionParametersGroup";
        private static readonly string CorrectionParametersGroupId = "TFlexGearsPluginCorrectionParametersGroup";
        public Controls Controls { get; private set; }
        public ControlsWindowForm MainGroup { get; private set; }
        public ControlsWindowForm MainGearParametersGroup { get; private set; }
        public ControlsWindowForm NominalGeneralParametersGroup { get; private set; }
        public ControlsWindowForm BindingGroup { get; private set; }
        public ControlsWindowForm StandartizedParametersGroup { get; private set; }
        public ControlsWindowForm ToolGroup { get; private set; }
        public ControlsWindowForm ResultMessageGroup { get; private set; }
        public ControlsWindowForm GearingAnalysisGroup { get; private set; }
        public ControlsWindowForm StrengthTabsGroup { get; private set; }
        public ControlsWindowForm OperatingCharacteristicsGroup { get; private set; }
        public ControlsWindowForm PrecisionAnalysisGroup { get; private set; }
        public ControlsWindowForm PrecisionParametersGroup { get; private set; }
        public ControlsWindowForm CorrectionParametersGroup { get; private set; }

        public PropertiesWindowControls(StandardValuesLoader standardValuesLoader, Document document)
        {
            // Each instance creates a new Controls object, so panels built here are separate from
            // those built by any other Controls instance.
            this.Controls = new Controls(standardValuesLoader, document);
            // The geometric, main gear and binding groups leave Expanded unset. Every other group
            // here is created with Expanded = false and starts collapsed.
            this.MainGroup = new ControlsWindowForm(GeometricParametersGroupId) { Caption = Resources.IDS_GeomParamsDlg };
            this.MainGroup.Controls.Add(this.Controls.GeometricParametersGroup);
            this.MainGearParametersGroup = new ControlsWindowForm(MainGearParametersGroupId) { Caption = Resources.IDS_MainParamsGridLbl };
            this.MainGearParametersGroup.Controls.Add(this.Controls.MainParametersGroup);
            // This group can float out as a separate window. Its content is only the coefficient
            // grid of the nominal general parameter controls.
            this.NominalGeneralParametersGroup = new ControlsWindowForm(NominalGeneralParametersGroupId) { Caption = Resources.IDS_NominalGeneralParams, SupportsFloatingWindow = true, Expanded = false };
            this.NominalGeneralParametersGroup.Controls.Add(this.Controls.NominalGeneralParametersControls.CoeffGrid);
            this.BindingGroup = new ControlsWindowForm(BindingGroupId) { Caption = Resources.IDS_Binding_Title };
            this.BindingGroup.Controls.Add(this.Controls.BindingGridControl);
            this.StandartizedParametersGroup = new ControlsWindowForm(StandartizedParametersGroupId) { Caption = Resources.IDS_StandartizedParameters, Expanded = false };
            this.StandartizedParametersGroup.Controls.Add(this.Controls.ContourInputGroupControl);
            this.ToolGroup = new ControlsWindowForm(ToolGroupId) { Caption = Resources.IDS_ToolTabName, Expanded = false };
            this.ToolGroup.Controls.Add(this.Controls.ToolGroup);
            this.ResultMessageGroup = new ControlsWindowForm(ResultMessageId) { Caption = Resources.IDS_Diagnostics, Expanded = false };
            this.ResultMessageGroup.Controls.Add(this.Controls.MessageControl);
            // Two tabs are added to the shared analysis tab control before it is wrapped, with the
            // gearing analysis group first and the standardized analysis second. In the modal
            // dialog these two sit on different tabs.
            this.Controls.GearingAnalysisTab.Tabs.Add(new Tab { Control = this.Controls.GearingAnalysisGroup });
            this.Controls.GearingAnalysisTab.Tabs.Add(new Tab{ Control = this.Controls.StandardGeomAnalysisControls.Parent });
            this.GearingAnalysisGroup = new ControlsWindowForm(AnalysisFloatingWindowId) { Caption = Resources.IDS_GearingAnalysis, SupportsFloatingWindow = true, Expanded = false };
            this.GearingAnalysisGroup.Controls.Add(this.Controls.GearingAnalysisTab);
            // Three panels are stacked in order: drive parameters, power characteristics, then
            // gear material. The modal dialog's grid holds only the drive and material panels.
            this.OperatingCharacteristicsGroup = new ControlsWindowForm(OperatingCharacteristicsGroupId) { Caption = Resources.IDS_OperatingCharacteristics, Expanded = false};
            this.OperatingCharacteristicsGroup.Controls.Add(this.Controls.DriveParametersControl.Parent);
            this.OperatingCharacteristicsGroup.Controls.Add(this.Controls.PowerCharacteristicControls.Parent);
            this.OperatingCharacteristicsGroup.Controls.Add(this.Controls.GearMaterialGroup);
            // The strength tab control receives the plot group and then the standardized operating
            // group. The operating characteristics appear in their own group above rather than as
            // a tab.
            this.Controls.StrengthTabs.Tabs.Add(new Tab { Control = this.Controls.PlotGroupControl });
            this.Controls.StrengthTabs.Tabs.Add(new Tab { Control = this.Controls.StandardizedOperatingGroup });
            // The strength group can float out as a separate window and has a minimum width of
            // 350. It starts collapsed like the analysis group.
            this.StrengthTabsGroup = new ControlsWindowForm(StrengthTabsGroupWindowId) { Caption = Resources.IDS_StrengthAnalysis, MinWidth = 350, SupportsFloatingWindow = true, Expanded = false};
            this.StrengthTabsGroup.Controls.Add(this.Controls.StrengthTabs);
            // Accuracy analysis and the precision building parameters each get their own collapsed
            // group. The modal dialog instead puts accuracy analysis together with correction.
            this.PrecisionAnalysisGroup = new ControlsWindowForm(PrecisionAnalysisGroupId) { Caption = Resources.IDS_PrecisionParameters, Expanded = false };
            this.PrecisionAnalysisGroup.Controls.Add(this.Controls.AccuracyAnalysisControl.Parent);
            this.PrecisionParametersGroup = new ControlsWindowForm(PrecisionParametersGroupId) { Caption = Resources.IDS_PrecisionBuildingParameters, Expanded = false };
            this.PrecisionParametersGroup.Controls.Add(this.Controls.PrecisionParametersGroupControl);
            this.CorrectionParametersGroup = new ControlsWindowForm(CorrectionParametersGroupId) { Caption = Resources.IDS_ParameterCorrection, Expanded = false };
            this.CorrectionParametersGroup.Controls.Add(this.Controls.CorrectionParametersGroup);
        }
    }
}
