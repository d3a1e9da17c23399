/*
 * Builds the plugin's modal gear dialog as six captioned tab forms: main, precision, standardized
 * gearing analysis, accuracy and correction, strength, and calculated parameters. The forms are
 * filled from one shared Controls instance created from the standard-values loader and the
 * document. The constructor creates that Controls object first, then each Build method wraps some
 * of its panels in group, grid or tab containers and stores the result in a property.
 * SetupHandlers is called separately once the dialog exists. It ties the calculated-parameters
 * table to the handler's recalculation event.
 */
namespace TFlex.Gears.Plugin
{
    using Dialogs;
    using TFlex.Model;
    using Properties;
    internal class ModalDialogControls
    {
        public GroupControl MainGrid { get; private set; }
        public GridControl OperatingCharacteristicsGrid { get; private set; }
        public ControlsWindowForm MainGroup { get; private set; }
        public ControlsWindowForm PrecisionGroup { get; private set; }
        public ControlsWindowForm StandardizedGearingAnalysisGroup { get; private set; }
        public ControlsWindowForm AccuracyCorrectionGroup { get; private set; }
        public ControlsWindowForm StrengthAnalysisGroup { get; private set; }
        public ControlsWindowForm CalculatedParametersGroup { get; private set; }
        public Controls Controls { get; private set; }
        public GeomParamsTableControl ModalGeomParamsTable { get; private set; }
        public ModalDialogControls(StandardValuesLoader standardValuesLoader, Document document)
        {
            // Controls must exist before any Build call, because every Build method reads its
            // panels from it. The only cross-step dependency is that
            // AccuracyAnalysisControl.Parent gets its label in BuildMainGroup and is placed later
            // in BuildAccuracyCorrectionGroup.
            this.Controls = new Controls(standardValuesLoader, document);
            this.BuildMainGroup();
            this.BuildPrecisionGroup();
            this.BuildStandardizedGearingAnalysisGroup();
            this.BuildAccuracyCorrectionGroup();
            this.BuildStrengthAnalysisGroup();
            this.BuildCalculatedParametersGroup();
        }
        private void BuildMainGroup()
        {
            // главная вертикальная группа на первой вкладке диалога: задание параметров шестерни ('Геометрические параметры зубчатого зацепления') и панель выполнения расчётов 
            MainGrid = new GroupControl{ Orientation = GroupControlOrientation.Vertical };
            // правая группа с панелями редактирования ('Геометрические параметры зубчатого зацепления', панель ввода величин из контура и расширения для инструментальных контуров и червячной фрезы)
            var rightGrid = new GroupControl { Orientation = GroupControlOrientation.Horizontal };
            Controls.GeometricParametersGroup.Label = Resources.IDS_GeomParamsDlg;
            rightGrid.Children.Add(Controls.GeometricParametersGroup);
            Controls.ContourInputGroupControl.Label = Resources.IDS_StandartizedParameters;
            rightGrid.Children.Add(Controls.ContourInputGroupControl);
            Controls.ToolGroup.Label = Resources.IDS_ToolTabName;
            rightGrid.Children.Add(Controls.ToolGroup);
            // The precision panel only gets its caption here and is not added to this tab.
            // BuildAccuracyCorrectionGroup places it at the top of the accuracy and correction
            // tab.
            Controls.AccuracyAnalysisControl.Parent.Label = Resources.IDS_PrecisionParameters;

            MainGrid.Children.Add(rightGrid);
            // нижняя левая группа с контролами расчета и панелью ошибок
            var leftGrid = new GroupControl { Orientation = GroupControlOrientation.Horizontal };
            // The main parameter panel shares a horizontal row with the diagnostics panel and the
            // gearing analysis group. A 400 minimum width keeps a lower bound on its share of that
            // row.
            Controls.MainParametersGroup.MinWidth = 400;
            Controls.MainParametersGroup.Label = Resources.IDS_MainParamsGridLbl;
            leftGrid.Children.Add(Controls.MainParametersGroup);
            Controls.MessageControl.Label = Resources.IDS_Diagnostics;
            Controls.MessageControl.LabelPosition = LabelPosition.Top;
            leftGrid.Children.Add(Controls.MessageControl);
            // The gearing analysis group sits third in the lower row, after the main parameters
            // and diagnostics, and has no caption set here.
            leftGrid.Children.Add(Controls.GearingAnalysisGroup);
            MainGrid.Children.Add(leftGrid);
            MainGroup = new ControlsWindowForm { Caption = Resources.IDS_GearingDialog_MainTab };
            MainGroup.Controls.Add(MainGrid);
        }
        private void BuildPrecisionGroup()
        {
            // Группа, содержащая панель ввода механизма и класса точности из полей контура
            PrecisionGroup = new ControlsWindowForm { Caption = Resources.IDS_GearingDialog_PrecisionTab };
            PrecisionGroup.Controls.Add(Controls.PrecisionParametersGroupControl);
        }
        private void BuildStandardizedGearingAnalysisGroup()
        {
            StandardizedGearingAnalysisGroup = new ControlsWindowForm { Caption = Resources.IDS_StandardizedGearingAnalysis };
            // Only the parent container of the standardized analysis controls goes on the tab, so
            // its label is what the user sees as the group title.
            Controls.StandardGeomAnalysisControls.Parent.Label = Resources.IDS_GearingAnalysis;
            StandardizedGearingAnalysisGroup.Controls.Add(Controls.StandardGeomAnalysisControls.Parent);
        }
        private void BuildAccuracyCorrectionGroup()
        {
            // группа, содержащая анализ точности и коррекцию параметров
            AccuracyCorrectionGroup = new ControlsWindowForm() { Caption = Resources.IDS_GearingDialog_AccuracyCorrectionTab };
            // The vertical stack puts accuracy analysis above parameter correction, so the
            // correction inputs are read below the analysis results.
            GroupControl groupControl = new GroupControl() { Orientation = GroupControlOrientation.Vertical };
            groupControl.Children.Add(Controls.AccuracyAnalysisControl.Parent);
            Controls.CorrectionParametersGroup.Label = Resources.IDS_ParameterCorrection;
            groupControl.Children.Add(Controls.CorrectionParametersGroup);
            AccuracyCorrectionGroup.Controls.Add(groupControl);
        }
        private void BuildStrengthAnalysisGroup()
        {
            // Группа, содержащая вкладки рабочих характеристик, графиков и режимов
            StrengthAnalysisGroup = new ControlsWindowForm() { Caption = Resources.IDS_GearingDialog_StrengthTab };
            var tabs = new TabControl();
            StrengthAnalysisGroup.Controls.Add(tabs);

            // вкладка с группами рабочих характеристик: зубчатого зацепления и привода и материала
            OperatingCharacteristicsGrid = new GridControl { RowCount = 1, ColumnCount = 2, Label = Resources.IDS_OperatingCharacteristics };
            OperatingCharacteristicsGrid.SetControl(0, 0, Controls.DriveParametersControl.Parent);
            OperatingCharacteristicsGrid.SetControl(0, 1, Controls.GearMaterialGroup);
            StrengthAnalysisGroup.Controls.Add(OperatingCharacteristicsGrid);
            tabs.Tabs.Add(new Tab { Control = OperatingCharacteristicsGrid });

            // The chained assignment sets all four plots' Enabled to false when the dialog is
            // built. Nothing in this class turns them back on.
            Controls.BendingStressPlot.Enabled = Controls.ContactLinePlot.Enabled
                = Controls.ContactStressPlot.Enabled = Controls.SlipSpeedPlot.Enabled = false;

            // вкладка с графиками для линии и точек контакта
            Controls.PlotPrecisionControl.Mode = Controls.SlipSpeedSelectControl.Mode = SelectControlMode.DropDownList;
            tabs.Tabs.Add(new Tab { Control = Controls.PlotGroupControl });

            // вкладка со стандартизированными параметрами
            tabs.Tabs.Add(new Tab { Control = Controls.StandardizedOperatingGroup });
        }
        private void BuildCalculatedParametersGroup()
        {
            CalculatedParametersGroup = new ControlsWindowForm() { Caption = Resources.IDS_GearingDialog_CalculatedParametersTab };
            // The table is created here, so ModalGeomParamsTable stays null until the constructor
            // has run. SetupHandlers depends on that.
            ModalGeomParamsTable = new GeomParamsTableControl();
            CalculatedParametersGroup.Controls.Add(ModalGeomParamsTable.ParametersList);
        }
        /// <summary>
        /// Registers the table refresh and fills the table once right away. The lambda reads
        /// handler.GearPair and handler.GearData each time the event fires, so later changes to
        /// those values are picked up without subscribing again.
        /// </summary>
        internal void SetupHandlers(ControlsHandler handler)
        {
            handler.OnRecalculate += (status) =>
            {
                // When the status reports a locked calculation, the update is skipped and the
                // table keeps its previous values.
                if (!status.LockCalculation)
                {
                    ModalGeomParamsTable.Update(handler.GearPair, handler.GearData);
                }
            };
            // This first fill shows the current gear data before any recalculation event has
            // fired.
            ModalGeomParamsTable.Update(handler.GearPair, handler.GearData);
        }
    }
}
