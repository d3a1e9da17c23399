/*
 * Builds and owns every control of the single-row planetary gear editor and copies gear.Parameters
 * to and from them. The constructor builds five groups in a fixed order, then hooks the leaning
 * and shift-type events. Children built with this as IControlsData report edits through
 * TriggerInputChanged, which raises InputChanged. LoadData fills the controls and ends with
 * UpdateAvailability, which shows or hides dependent fields; SaveFromControls writes every control
 * back, visible or not. The groups are laid out either as separate forms by SetupPropertiesWindow
 * or on one grid page by SetupModalDialog.
 */
using System;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model.Model3D;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Mechanism
{
    class SinglePairMechanismControls : IPropertiesData<SingleRowPlanetaryGear>, IControlsData
    {
        /// <summary>
        /// Held only to hand to ContourInputGroupControl when BuildContourInput runs.
        /// </summary>
        StandardValuesLoader standardValuesLoader;

        public GroupControl GeometricalParametersGroup { get; private set; }

        public ContourStandardSelectControl ContourStandardSelectControl { get; private set; }
        public GeometricCalcStandardSelectControl GeometricCalcStandardSelectControl { get; private set; }
        public ModuleStandardSelectControl ModuleStandardSelectControl { get; private set; }
        public NumericInputControl CenterDistanceControl { get; private set; }
        public PlanetaryGearShiftTypeSelectControl ShiftType { get; private set; }
        public PlanetaryGearShiftGroup ShiftGroup { get; private set; }
        public NumericInputControl WorkingDepthControl { get; private set; }
        public NumericInputControl WorkingDepthSun { get; private set; }
        public NumericInputControl WorkingDepthSatellite { get; private set; }
        public NumericInputControl WorkingDepthCrown { get; private set; }
        public DepthForEachObjectToggleControl DepthForEachObjectToggleControl { get; private set; }
        public LeaningGroupControl LeaningGroupControl { get; private set; }
        public NumericInputControl CommonTransmissionRatio { get; private set; }
        public NumericInputControl ToleranceGeneralRatio { get; private set; }
        public IntersectionParameterToggle IntersectionParameterToggle { get; private set; }
        public NumericInputControl ChevronGrooveDepth { get; private set; }
        public FixedElementGearSelectControl InputElementSelectControl { get; private set; }
        public FixedElementGearSelectControl OutputElementSelectControl { get; private set; }
        public NumericInputControl SatelliteGearCount { get; private set; }
        public NumericInputControl LimitGeneralOverlopCoefficient { get; private set; }
        public ContourInputGroupControl ContourInputGroupControl { get; private set; }

        public GroupControl MainParametersGroup { get; private set; }

        public GroupControl BindingGroup { get; private set; }
        public BindingSelectControl BindingSelectControl { get; private set; }
        public CenterGearByDepthControl CenterGearByDepthControl { get; private set; }

        public SingleChamferToothGroup ChamferGroup { get; private set; }
        public IncludeNonToleranceToggleControl IncludeNonToleranceToggleControl { get; private set; }

        /// <summary>
        /// Raised by TriggerInputChanged for edits reported here or by children given this as
        /// IControlsData. The sender may be null.
        /// </summary>
        public event EventHandler InputChanged;

        public SinglePairMechanismControls(
                StandardValuesLoader standardValuesLoader)
        {
            this.standardValuesLoader = standardValuesLoader;

            // Order matters. BuildContourInput reads ContourStandardSelectControl, which
            // BuildGeometricalParameters creates, and BuildChamferGroup reads LeaningGroupControl,
            // which BuildMainParameters creates. Swapping these calls would pass null to those
            // constructors.
            BuildGeometricalParameters();
            BuildMainParameters();
            BuildContourInput();
            BuildBindingGroup();
            BuildChamferGroup();

            // Hooked after all Build calls because LeaningGroupControl and ShiftType exist only
            // once BuildMainParameters has run.
            LeaningGroupControl.LeaningAngleControl.ChangesApplied += OnValueChanged;
            LeaningGroupControl.LeaningAngleRadioButtons.SelectedItemChanged += OnRadioButtonsValueChanged;
            ShiftType.SelectedItemChanged += OnRadioButtonsValueChanged;
        }

        private void BuildBindingGroup()
        {
            BindingGroup = new GroupControl
            {
                Orientation = GroupControlOrientation.Vertical
            };
            // The assignment inside the Add call stores the control in the property and adds it to
            // the group in one step.
            BindingGroup.Add(BindingSelectControl = new BindingSelectControl
            {
                Label = Properties.Resources.IDS_PlanetaryMechanismBindingPoint
            });
            // Empties the object list of the binding control's LcsSelectControl right after
            // creation, before LoadData supplies the binding.
            BindingSelectControl.LcsSelectControl.Objects.Clear();
            // Add returns the control it was given, so the control is stored and placed under the
            // binding selector in one step.
            CenterGearByDepthControl = BindingGroup.Add(new CenterGearByDepthControl());
        }

        private void BuildChamferGroup()
        {
            // Built last because it needs the LeaningGroupControl made in BuildMainParameters.
            ChamferGroup = new SingleChamferToothGroup(this, LeaningGroupControl);
        }

        /// <summary>
        /// These handlers pass the original sender on, whereas the shift group and the depth toggle
        /// call TriggerInputChanged(null).
        /// </summary>
        void OnRadioButtonsValueChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            TriggerInputChanged(sender);
        }

        void OnValueChanged(object sender, BaseEventArgs e)
        {
            TriggerInputChanged(sender);
        }

        /// <summary>
        /// Recomputes visibility from the current control states. It is called at the end of
        /// LoadData and by the depth toggle whenever that toggle changes.
        /// </summary>
        public void UpdateAvailability()
        {
            ContourInputGroupControl.UpdateAvailability();
            ChamferGroup.UpdateAvailability();
            // Set after ChamferGroup.UpdateAvailability has run, so the chevron diameter stays
            // hidden whatever that call set.
            ChamferGroup.Chamfer.ChevronDiameter.IsVisible = false;


            // Exactly one depth layout is shown. Checked shows the sun, satellite and crown depths
            // and hides the common depth; unchecked or null shows only the common depth.
            if (DepthForEachObjectToggleControl.IsChecked == true)
            {
                WorkingDepthSun.IsVisible = true;
                WorkingDepthSatellite.IsVisible = true;
                WorkingDepthCrown.IsVisible = true;
                WorkingDepthControl.IsVisible = false;
            }
            else
            {
                WorkingDepthSun.IsVisible = false;
                WorkingDepthSatellite.IsVisible = false;
                WorkingDepthCrown.IsVisible = false;
                WorkingDepthControl.IsVisible = true;
            }

            // Both fields key on the same chevron check. True shows the groove depth and hides
            // center-by-depth, false does the reverse, and null hides both.
            ChevronGrooveDepth.IsVisible = LeaningGroupControl
                .ChevronButton.IsChecked == true;
            LeaningGroupControl.UpdateAvailability();
            CenterGearByDepthControl.IsVisible = LeaningGroupControl
                .ChevronButton.IsChecked == false;
            // The shift value and element are shown only for the Defined shift type; every other
            // type hides the whole grid.
            ShiftGroup.Parent.IsVisible = ShiftType.SelectedEnum == PlanetaryGearShiftType.Defined;
        }

        void BuildContourInput()
        {
            // Receives the contour standard selector, so it must be built after
            // BuildGeometricalParameters. Its availability is set once here, before any data is
            // loaded.
            ContourInputGroupControl = new ContourInputGroupControl(
                standardValuesLoader, this, ContourStandardSelectControl);
            ContourInputGroupControl.UpdateAvailability();
        }

        void BuildMainParameters()
        {
            // Children are added in display order, top to bottom. The three per-element depth
            // fields follow the common depth field and the toggle that switches between them.
            MainParametersGroup = new GroupControl
            {
                Orientation = GroupControlOrientation.Vertical
            };

            InputElementSelectControl = new FixedElementGearSelectControl
            {
                Label = Resources.IDS_InputElement
            };
            MainParametersGroup.Children.Add(InputElementSelectControl);

            OutputElementSelectControl = new FixedElementGearSelectControl
            {
                Label = Resources.IDS_OutputElement
            };
            MainParametersGroup.Children.Add(OutputElementSelectControl);

            // Linked only after both lists exist. Both lists start on SatellitGear until LoadData
            // sets them.
            FixedElementGearSelectControl.Link(
                InputElementSelectControl, OutputElementSelectControl);

            // The range starts at 1e-6, so a zero or negative overall ratio falls outside the
            // accepted values.
            CommonTransmissionRatio = new NumericInputControl
            {
                Label = Resources.IDS_CommonTransmissionRatio,
                Range = new Range(1e-6, Double.MaxValue)
            };
            MainParametersGroup.Children.Add(CommonTransmissionRatio);

            ToleranceGeneralRatio = new NumericInputControl
            {
                Label = Resources.IDS_RatioSearchTolerance
            };
            MainParametersGroup.Children.Add(ToleranceGeneralRatio);

            IncludeNonToleranceToggleControl = new IncludeNonToleranceToggleControl();
            MainParametersGroup.Children.Add(IncludeNonToleranceToggleControl);

            CenterDistanceControl = new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                Label = Resources.IDS_CenterDistanceInputItem
            };
            MainParametersGroup.Children.Add(CenterDistanceControl);

            ShiftType = new PlanetaryGearShiftTypeSelectControl();
            MainParametersGroup.Children.Add(ShiftType);

            // Its Parent grid is what is added here and what UpdateAvailability hides.
            ShiftGroup = new PlanetaryGearShiftGroup(this);
            MainParametersGroup.Children.Add(ShiftGroup.Parent);

            // The input is integral, but SaveFromControls still rounds its value before storing it
            // as an int.
            SatelliteGearCount = new NumericInputControl
            {
                Label = Resources.IDS_SatelliteGearNumber,
                IsIntegral = true
            };
            MainParametersGroup.Children.Add(SatelliteGearCount);

            LeaningGroupControl = new LeaningGroupControl(this);
            MainParametersGroup.Children.Add(LeaningGroupControl);

            DepthForEachObjectToggleControl = new DepthForEachObjectToggleControl(this);
            MainParametersGroup.Children.Add(DepthForEachObjectToggleControl);

            WorkingDepthControl = new NumericInputControl
            {
                Label = Resources.IDS_DepthLabel
            };
            MainParametersGroup.Children.Add(WorkingDepthControl);

            WorkingDepthSun = new NumericInputControl
            {
                Label = Resources.IDS_SunItem
            };
            MainParametersGroup.Children.Add(WorkingDepthSun);

            WorkingDepthSatellite = new NumericInputControl
            {
                Label = Resources.IDS_SatelliteItem
            };
            MainParametersGroup.Children.Add(WorkingDepthSatellite);

            WorkingDepthCrown = new NumericInputControl
            {
                Label = Resources.IDS_CrownItem
            };
            MainParametersGroup.Children.Add(WorkingDepthCrown);

            LimitGeneralOverlopCoefficient = new NumericInputControl
            {
                Label = Resources.IDS_LimitGeneralOverlapCoeff
                ,
                HintText = Resources.IDS_LimitGeneralOverlapCoeffDescription
            };
            MainParametersGroup.Children.Add(LimitGeneralOverlopCoefficient);

            IntersectionParameterToggle = new IntersectionParameterToggle();
            MainParametersGroup.Children.Add(IntersectionParameterToggle);

            // Add returns the control, so it is stored and placed last in one step. It is shown
            // only when the chevron option is checked.
            ChevronGrooveDepth = MainParametersGroup.Add(new NumericInputControl
            {
                Label = Resources.IDS_MainParams_ChevronGroove,
                Unit = StandardUnits.Length.Millimeter,
                AllowVariable = true,
            });
        }

        void BuildGeometricalParameters()
        {
            GeometricalParametersGroup = new GroupControl
            {
                Orientation = GroupControlOrientation.Vertical
            };

            ContourStandardSelectControl = new ContourStandardSelectControl(this);
            GeometricalParametersGroup.Children.Add(ContourStandardSelectControl);

            ModuleStandardSelectControl = new ModuleStandardSelectControl(this);
            GeometricalParametersGroup.Children.Add(ModuleStandardSelectControl);

            GeometricCalcStandardSelectControl = new GeometricCalcStandardSelectControl(this);
            GeometricalParametersGroup.Children.Add(GeometricCalcStandardSelectControl);
        }

        /// <summary>
        /// Copies gear.Parameters into the controls. UpdateAvailability runs last so that
        /// visibility matches the loaded toggle, chevron and shift type states.
        /// </summary>
        public void LoadData(SingleRowPlanetaryGear gear)
        {
            var p = gear.Parameters;

            ContourStandardSelectControl.SelectedEnum = p.ContourStandard;
            ModuleStandardSelectControl.SelectedEnum = p.ModuleStandard;
            GeometricCalcStandardSelectControl.SelectedEnum = p.GeometricCalculationStandard;
            InputElementSelectControl.SelectedEnum = p.InputElementOfPlanetaryGear;
            // Output is assigned after Input, so the stored Output value replaces any adjustment
            // the link makes to Output while Input changes.
            OutputElementSelectControl.SelectedEnum = p.OutputElementOfPlanetaryGear;

            LeaningGroupControl.LeaningAngleControl.Set(p.ToothLeaningAngle);
            LeaningGroupControl.LeaningAngleRadioButtons.SelectedEnum = p.AngleType;
            LeaningGroupControl.ChevronButton.IsChecked = p.HasChevron;

            // All four depths are loaded whatever the toggle says; the toggle only decides which
            // of them UpdateAvailability shows.
            WorkingDepthControl.Value = p.WorkingDepth;
            WorkingDepthSun.Value = p.WorkingDepthSunPinion;
            WorkingDepthSatellite.Value = p.WorkingDepthSatellitGear;
            WorkingDepthCrown.Value = p.WorkingDepthCrownInternalGear;

            DepthForEachObjectToggleControl.SelectedEnum = p.UserDepthForEachObj;
            CommonTransmissionRatio.Value = p.CrownInternalGearTransmissionRatio;

            CenterDistanceControl.Value = p.CenterDistance;
            SatelliteGearCount.Value = p.SatelliteGearCount;

            ShiftType.SelectedEnum = p.ShiftType;
            // Shift type first; then the shift group reads InputShiftElement and InputShiftValue
            // from the same gear.
            ShiftGroup.LoadData(gear);

            ContourInputGroupControl.LoadData(p.ContourInput);
            // The binding comes from gear.BindingObject.Value, not from Parameters.
            BindingSelectControl.LoadData(gear.BindingObject.Value);

            CenterGearByDepthControl.LoadData(p.CenterGearDepth);

            LimitGeneralOverlopCoefficient.Value = p.LimitGeneralOverlopCoefficient;
            ToleranceGeneralRatio.Value = p.ToleranceGeneralRatio;

            IntersectionParameterToggle.SelectedEnum
                = p.ControlIntersectionParamer;
            IncludeNonToleranceToggleControl.SelectedEnum = p.IncludeNonToleranceSolution;

            // Passes the left and right chamfer parameters and the enabled flag; the third
            // argument is null.
            ChamferGroup.LoadData(
                p.ChamferToothParameters, p.ChamferToothParametersRight,
                null, p.IsChamferEnabled);

            ChevronGrooveDepth.Set(p.GrooveDepth);
            UpdateAvailability();
        }

        /// <summary>
        /// Mirror of LoadData. Every control is written back to gear.Parameters, including fields
        /// UpdateAvailability hides, such as the depth layout that is not shown.
        /// </summary>
        public void SaveFromControls(SingleRowPlanetaryGear gear)
        {
            var p = gear.Parameters;

            p.ContourStandard = ContourStandardSelectControl.SelectedEnum;
            p.ModuleStandard = ModuleStandardSelectControl.SelectedEnum;
            p.GeometricCalculationStandard = GeometricCalcStandardSelectControl.SelectedEnum;
            p.InputElementOfPlanetaryGear = InputElementSelectControl.SelectedEnum;
            p.OutputElementOfPlanetaryGear = OutputElementSelectControl.SelectedEnum;

            p.ToothLeaningAngle = LeaningGroupControl.LeaningAngleControl.Value;
            p.AngleType = LeaningGroupControl.LeaningAngleRadioButtons
                .SelectedEnum;
            // A null chevron state is stored as false, as is a null center-by-depth state below.
            p.HasChevron = LeaningGroupControl.ChevronButton
                .IsChecked == true;

            p.WorkingDepth = WorkingDepthControl.Value;
            p.WorkingDepthSunPinion = WorkingDepthSun.Value;
            p.WorkingDepthSatellitGear = WorkingDepthSatellite.Value;
            p.WorkingDepthCrownInternalGear = WorkingDepthCrown.Value;
            p.UserDepthForEachObj = DepthForEachObjectToggleControl.SelectedEnum;
            p.CrownInternalGearTransmissionRatio = CommonTransmissionRatio.Value;

            p.CenterDistance = CenterDistanceControl.Value;
            // The value is rounded before the int cast. Math.Round's default rounds halves to
            // even, so 2.5 saves as 2 and 3.5 as 4.
            p.SatelliteGearCount = (int)Math.Round(SatelliteGearCount.Value);

            p.ShiftType = ShiftType.SelectedEnum;
            ShiftGroup.SaveFromControls(gear);

            // ContourInput is handed to the group to be written from its controls; no new object
            // is assigned.
            ContourInputGroupControl.LoadDataFromControls(p.ContourInput);
            // The selected binding object becomes the gear's binding reference.
            gear.BindingObject.SetReference(BindingSelectControl.SelectedObject);

            p.CenterGearDepth = CenterGearByDepthControl.IsChecked == true;

            p.LimitGeneralOverlopCoefficient = LimitGeneralOverlopCoefficient.Value;
            p.ToleranceGeneralRatio = ToleranceGeneralRatio.Value;

            p.ControlIntersectionParamer
                = IntersectionParameterToggle.SelectedEnum;
            p.IncludeNonToleranceSolution = IncludeNonToleranceToggleControl.SelectedEnum;

            // Starts false and is passed by ref; IsChamferEnabled receives whatever the chamfer
            // group leaves in it.
            bool enabled = false;
            ChamferGroup.LoadDataFromControls(
                p.ChamferToothParameters, p.ChamferToothParametersRight,
                ref enabled);
            p.IsChamferEnabled = enabled;

            p.GrooveDepth = ChevronGrooveDepth.Value;
        }

        /// <summary>
        /// Builds five separate forms in the order geometry, main, standardized, binding and
        /// chamfer. Each is captioned by its form rather than by a group label.
        /// </summary>
        public PropertiesWindow SetupPropertiesWindow()
        {
            PropertiesWindow propertiesWindow = new PropertiesWindow();
            var GeometricalParametersWindow = new ControlsWindowForm
            {
                Caption = Resources.IDS_GeomParamsDlg,
            };
            GeometricalParametersWindow.Controls.Add(GeometricalParametersGroup);
            propertiesWindow.AppendBaseForm(GeometricalParametersWindow);

            var MainParametersWindow = new ControlsWindowForm()
            {
                Caption = Resources.IDS_MainParamsGridLbl,
            };
            MainParametersWindow.Controls.Add(MainParametersGroup);
            propertiesWindow.AppendBaseForm(MainParametersWindow);

            var StandardizedParametersWindow = new ControlsWindowForm()
            {
                Caption = Resources.IDS_StandartizedParameters,
            };

            StandardizedParametersWindow.Controls.Add(ContourInputGroupControl);
            propertiesWindow.AppendBaseForm(StandardizedParametersWindow);

            var BindingWindow = new ControlsWindowForm()
            {
                Caption = Resources.IDS_BindingLabel,
            };
            BindingWindow.Controls.Add(BindingGroup);
            propertiesWindow.AppendBaseForm(BindingWindow);

            var ChamferWindow = new ControlsWindowForm()
            {
                Caption = Resources.IDS_ChamferGroupTitle,
            };
            ChamferWindow.Controls.Add(ChamferGroup);
            propertiesWindow.AppendBaseForm(ChamferWindow);

            return propertiesWindow;
        }

        /// <summary>
        /// Single-page layout. Group labels are set here because all the groups share one grid
        /// instead of sitting in captioned forms.
        /// </summary>
        public ModalDialog SetupModalDialog()
        {
            ModalDialog modalDialog = new ModalDialog(LorroRex.CurrentInstance.GetCommandPrompt(Commands.SingleRowPlanetary));
            // Only this modal layout locks the binding selector.
            BindingSelectControl.Lock();

            var propertiesWindow = new ControlsWindowForm();
            // Column 0 holds geometry, standardized, binding and chamfer in rows 0 to 3. The main
            // group sits in column 1 and spans all four rows.
            var gridControl = new GridControl
            {
                ColumnCount = 2,
                RowCount = 4,
            };
            // Both columns size automatically to their content.
            gridControl.SetAutoWidth(0);
            gridControl.SetAutoWidth(1);
            propertiesWindow.Controls.Add(gridControl);

            GeometricalParametersGroup.Label = Resources.IDS_GeomParamsDlg;
            gridControl.SetControl(0, 0, GeometricalParametersGroup);

            MainParametersGroup.Label = Resources.IDS_MainParamsGridLbl;
            gridControl.SetControl(0, 1, MainParametersGroup);
            gridControl.SetRowSpan(0, 1, 4);

            ContourInputGroupControl.Label = Resources.IDS_StandartizedParameters;
            gridControl.SetControl(1, 0, ContourInputGroupControl);

            BindingGroup.Label = Resources.IDS_BindingLabel;
            gridControl.SetControl(2, 0, BindingGroup);

            ChamferGroup.Label = Resources.IDS_ChamferGroupTitle;
            gridControl.SetControl(3, 0, ChamferGroup);

            modalDialog.Pages.Add(new ModalDialogPage(propertiesWindow)
            { Title = Resources.IDS_MechanismParameters });
            return modalDialog;
        }

        /// <summary>
        /// Returns the same binding selector that LoadData fills and SaveFromControls reads.
        /// </summary>
        public BindingSelectControl GetSelectControl()
        {
            return BindingSelectControl;
        }

        /// <summary>
        /// Nothing happens when there are no subscribers. The sender is passed on as given, which
        /// is null when the shift group or the depth toggle reports.
        /// </summary>
        public void TriggerInputChanged(object sender)
        {
            InputChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Edit mode disables the satellite count and lets the leaning group lock its own controls
        /// for the given build version.
        /// </summary>
        public void LockControlsForEditMode(
            CylindricalBuildVersion version)
        {
            SatelliteGearCount.IsEnabled = false;
            LeaningGroupControl.LockControlsForEditMode(version);
        }
    }
}
