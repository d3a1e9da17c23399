/*
 * Builds and manages the input controls for a three-gear chain of a pinion and two gears, covering
 * ratio, center distance, teeth number, offset, depth, module, contour standard, binding and
 * chamfer. The constructor creates every control once and arranges them into five groups.
 * SetupModalDialog or SetupPropertiesWindow then places those same group objects on pages.
 * LoadData copies a chain's parameters into the controls and SaveFromControls writes them back.
 * Both finish with UpdateAvailability, which shows or hides inputs by the selected chain model
 * type and toggles and narrows the module list to the selected contour standard; leaning-angle
 * changes surface through InputChanged.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Mechanism;
using TFlex.Model.Units;
using System.Windows;
using System.Windows.Data;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Every control property has a private setter and is assigned only inside the Build methods,
    /// so after construction the control instances never change and callers only read them.
    /// </summary>
    class ThreePinionChainControls : IPropertiesData<ThreePinionChain>, IControlsData
    {

        #region Contols

        /// <summary>
        /// Vertical container for the contour, module and geometric-calculation standard selectors;
        /// it is the top-left cell of the modal dialog and the first properties page.
        /// </summary>
        public GroupControl GeometricalParametersGroup { get; private set; }
        public ContourStandardSelectControl ContourStandardSelectControl { get; private set; }
        public ModuleStandardSelectControl ModuleStandardSelectControl { get; private set; }
        public GeometricCalcStandardSelectControl GeometricCalcStandardSelectControl { get; private set; }
        public DepthForEachObjectToggleControl DepthForEachObjectToggleControl { get; private set; }
        /// <summary>
        /// Single working depth, shown only while the per-object depth toggle is not checked;
        /// DepthPerObjectGroup holds the three per-object alternatives.
        /// </summary>
        public NumericInputControl WorkingDepthControl { get; private set; }

        /// <summary>
        /// The only control kept in a private field: it frames the general, first and second ratio
        /// inputs, and UpdateAvailability switches its visibility per model type.
        /// </summary>
        private FrameControl RatioGroup;
        public NumericInputControl GeneralRatioControl { get; private set; }
        public NumericInputControl FirstRatioControl { get; private set; }
        public NumericInputControl SecondRatioControl { get; private set; }

        public ThreeTypeChainModelSelectControl ThreeTypeChainModelSelectControl { get; private set; }

        public IncludeNonToleranceToggleControl IncludeNonToleranceToggleControl { get; private set; }

        public NumericInputControl FirstCenterDistanceControl { get; private set; }
        public NumericInputControl SecondCenterDistanceControl { get; private set; }
        public NumericInputControl SecondShaftSkewAngleControl { get; private set; }

        /// <summary>
        /// Teeth number inputs; the pinion input is added to TeethNumberGroup first, so the visual
        /// order is pinion, first gear, second gear regardless of the declaration order here.
        /// </summary>
        public NumericInputControl FirstGearTeethNumberControl { get; private set; }
        public NumericInputControl SecondTeethNumberControl { get; private set; }
        public NumericInputControl PinionTeethNumberControl { get; private set; }
        public NumericInputControl PinionOffset { get; private set; }
        public NumericInputControl FirstGearOffset { get; private set; }
        public NumericInputControl SecondGearOffset { get; private set; }

        /// <summary>
        /// Per-object working depths, shown instead of WorkingDepthControl when
        /// DepthForEachObjectToggleControl is checked.
        /// </summary>
        public NumericInputControl WorkingPinionDepth { get; private set; }
        public NumericInputControl WorkingFirstGearDepth { get; private set; }
        public NumericInputControl WorkingSecondGearDepth { get; private set; }

        /// <summary>
        /// Supplies the leaning angle, the angle-type radio buttons and the chevron button; the
        /// chevron state also drives the visibility of ChevronGrooveDepth and
        /// CenterGearByDepthControl, and the group is handed to the chamfer group.
        /// </summary>
        public LeaningGroupControl LeaningGroupControl { get; private set; }

        public NumericInputControl ToleranceGeneralRatio { get; private set; }

        /// <summary>
        /// Module selection, built with a reference to ModuleStandardSelectControl;
        /// UpdateAvailability enables, disables and may reselect its items while no custom value is
        /// chosen.
        /// </summary>
        public ModuleGroup ModuleGroup { get; private set; }

        public IntersectionParameterToggle IntersectionParameterToggle { get; private set; }

        public NumericInputControl ChevronGrooveDepth { get; private set; }

        public ContourInputGroupControl ContourInputGroupControl { get; private set; }

        public GroupControl MainParametersGroup { get; private set; }

        public NumericInputControl LimitGeneralOverlopCoefficient { get; private set; }

        public GroupControl BindingGroup { get; private set; }
        public BindingSelectControl BindingSelectControl { get; private set; }
        public CenterGearByDepthControl CenterGearByDepthControl { get; private set; }

        public SingleChamferToothGroup ChamferGroup { get; private set; }
        public FrameControl CenterDistanceGroup { get; private set; }
        public FrameControl TeethNumberGroup { get; private set; }
        public FrameControl OffsetGroup { get; private set; }
        public FrameControl DepthPerObjectGroup { get; private set; }
        #endregion

        /// <summary>
        /// Kept only to hand to ContourInputGroupControl when that group is built.
        /// </summary>
        private StandardValuesLoader standardValuesLoader;


        /// <summary>
        /// Raised by TriggerInputChanged with the original sender and EventArgs.Empty.
        /// </summary>
        public event EventHandler InputChanged;


        /// <summary>
        /// The Build calls depend on each other's results: BuildMainParameters passes
        /// ModuleStandardSelectControl from BuildGeometricalParameters to ModuleGroup,
        /// BuildContourInput needs ContourStandardSelectControl, and BuildChamferGroup needs
        /// LeaningGroupControl. Reordering them would pass still-null properties into those
        /// constructors.
        /// </summary>
        public ThreePinionChainControls(StandardValuesLoader standardValuesLoader)
        {
            this.standardValuesLoader = standardValuesLoader;

    
            BuildGeometricalParameters();
            BuildMainParameters();
            BuildContourInput();
            BuildBindingGroup();
            BuildChamferGroup();

            // Subscribed only after BuildMainParameters has created LeaningGroupControl; both the
            // angle value and the angle-type selection are forwarded to TriggerInputChanged.
            LeaningGroupControl.LeaningAngleControl.ChangesApplied += OnValueChanged;
            LeaningGroupControl.LeaningAngleRadioButtons.SelectedItemChanged += OnRadioButtonsValueChanged;
        }


        /// <summary>
        /// Drops the selection event arguments and reports the change through InputChanged with the
        /// same sender.
        /// </summary>
        void OnRadioButtonsValueChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            TriggerInputChanged(sender);
        }



        /// <summary>
        /// Same forwarding for value-change notifications, which carry BaseEventArgs instead.
        /// </summary>
        void OnValueChanged(object sender, BaseEventArgs e)
        {
            TriggerInputChanged(sender);
        }

        /// <summary>
        /// Each selector receives this instance; the module selector made here is later shared with
        /// ModuleGroup, and the contour selector with ContourInputGroupControl.
        /// </summary>
        void BuildGeometricalParameters()
        {
            GeometricalParametersGroup = new GroupControl() { Orientation = GroupControlOrientation.Vertical };

            ContourStandardSelectControl = new ContourStandardSelectControl(this);
            GeometricalParametersGroup.Children.Add(ContourStandardSelectControl);

            ModuleStandardSelectControl = new ModuleStandardSelectControl(this);
            GeometricalParametersGroup.Children.Add(ModuleStandardSelectControl);

            GeometricCalcStandardSelectControl = new GeometricCalcStandardSelectControl(this);
            GeometricalParametersGroup.Children.Add(GeometricCalcStandardSelectControl);
        }

        /// <summary>
        /// Fills MainParametersGroup top to bottom in the order children are added; in the depth
        /// section the creation order differs from the display order.
        /// </summary>
        void BuildMainParameters()
        {
            MainParametersGroup = new GroupControl() { Orientation = GroupControlOrientation.Vertical };

            ThreeTypeChainModelSelectControl = new ThreeTypeChainModelSelectControl(this);
            MainParametersGroup.Children.Add(ThreeTypeChainModelSelectControl);

            RatioGroup = new FrameControl() { HeaderText = Properties.Resources.IDS_GearRatioItem, Orientation = GroupControlOrientation.Vertical };
            MainParametersGroup.Children.Add(RatioGroup);

            GeneralRatioControl = new NumericInputControl() { Label = Properties.Resources.IDS_General };
            RatioGroup.Children.Add(GeneralRatioControl);

            FirstRatioControl = new NumericInputControl() { Label = Properties.Resources.IDS_FirstGearingItem };
            RatioGroup.Children.Add(FirstRatioControl);

            SecondRatioControl = new NumericInputControl() { Label = Properties.Resources.IDS_SecondGearingItem };
            RatioGroup.Children.Add(SecondRatioControl);

            CenterDistanceGroup = new FrameControl() { HeaderText = Properties.Resources.IDS_CenterDistanceInputItem };
            MainParametersGroup.Children.Add(CenterDistanceGroup);

            FirstCenterDistanceControl = new NumericInputControl() { Label = Properties.Resources.IDS_FirstGearingItem };
            CenterDistanceGroup.Children.Add(FirstCenterDistanceControl);

            SecondCenterDistanceControl = new NumericInputControl() { Label = Properties.Resources.IDS_SecondGearingItem };
            CenterDistanceGroup.Children.Add(SecondCenterDistanceControl);


            // Teeth numbers and offsets reuse the same three labels, so in both frames the first
            // entry is the pinion, the second the first gear and the third the second gear.
            TeethNumberGroup = new FrameControl() { HeaderText = Properties.Resources.IDS_TeethNumberLabel  };
            MainParametersGroup.Children.Add(TeethNumberGroup);

            PinionTeethNumberControl = new NumericInputControl() { Label = Properties.Resources.IDS_Pinion1Item };
            TeethNumberGroup.Children.Add(PinionTeethNumberControl);

            FirstGearTeethNumberControl = new NumericInputControl() { Label = Properties.Resources.IDS_Pinion2Item };
            TeethNumberGroup.Children.Add(FirstGearTeethNumberControl);

            SecondTeethNumberControl = new NumericInputControl() { Label = Properties.Resources.IDS_Pinion3Item };
            TeethNumberGroup.Children.Add(SecondTeethNumberControl);

            OffsetGroup = new FrameControl() { HeaderText = Properties.Resources.IDS_Shift };
            MainParametersGroup.Children.Add(OffsetGroup);

            PinionOffset = new NumericInputControl() { Label = Properties.Resources.IDS_Pinion1Item };
            OffsetGroup.Children.Add(PinionOffset);

            FirstGearOffset = new NumericInputControl() { Label = Properties.Resources.IDS_Pinion2Item };
            OffsetGroup.Children.Add(FirstGearOffset);

            SecondGearOffset = new NumericInputControl() { Label = Properties.Resources.IDS_Pinion3Item };
            OffsetGroup.Children.Add(SecondGearOffset);

            SecondShaftSkewAngleControl = new NumericInputControl() { Label = Properties.Resources.IDS_SecondShaftSkewAngle };
            MainParametersGroup.Children.Add(SecondShaftSkewAngleControl);

            LeaningGroupControl = new LeaningGroupControl(this);
            MainParametersGroup.Children.Add(LeaningGroupControl);

            ModuleGroup = new ModuleGroup(this, ModuleStandardSelectControl);
            MainParametersGroup.Children.Add(ModuleGroup);

            // Created here but added to the group only after the depth toggle, so the toggle
            // appears above both the single depth input and the per-object frame.
            WorkingDepthControl = new NumericInputControl() { Label = Properties.Resources.IDS_DepthLabel };

            // Has no header text, unlike the other frames.
            DepthPerObjectGroup = new FrameControl();

            WorkingPinionDepth = new NumericInputControl() { Label = Properties.Resources.IDS_Pinion1Label };
            DepthPerObjectGroup.Children.Add(WorkingPinionDepth);

            WorkingFirstGearDepth = new NumericInputControl() { Label = Properties.Resources.IDS_Pinion2Label };
            DepthPerObjectGroup.Children.Add(WorkingFirstGearDepth);

            WorkingSecondGearDepth = new NumericInputControl() { Label = Properties.Resources.IDS_Pinion3Label };
            DepthPerObjectGroup.Children.Add(WorkingSecondGearDepth);

            DepthForEachObjectToggleControl = new DepthForEachObjectToggleControl(this);
            MainParametersGroup.Children.Add(DepthForEachObjectToggleControl);
            MainParametersGroup.Children.Add(WorkingDepthControl);
            MainParametersGroup.Children.Add(DepthPerObjectGroup);

            ToleranceGeneralRatio = new NumericInputControl() { Label = Properties.Resources.IDS_RatioSearchTolerance };
            MainParametersGroup.Children.Add(ToleranceGeneralRatio);

            IncludeNonToleranceToggleControl = new IncludeNonToleranceToggleControl();
            MainParametersGroup.Children.Add(IncludeNonToleranceToggleControl);

            LimitGeneralOverlopCoefficient = new NumericInputControl() { Label = Properties.Resources.IDS_LimitGeneralOverlapCoeff, HintText = Properties.Resources.IDS_LimitGeneralOverlapCoeffDescription };
            MainParametersGroup.Children.Add(LimitGeneralOverlopCoefficient);

            IntersectionParameterToggle = new IntersectionParameterToggle();
            MainParametersGroup.Children.Add(IntersectionParameterToggle);

            // Add returns the control it adds, which is stored directly; the groove depth is in
            // millimeters with AllowVariable set, and UpdateAvailability shows it only when the
            // chevron button is checked.
            ChevronGrooveDepth = MainParametersGroup.Add(new NumericInputControl
            {
                Label = Properties.Resources.IDS_MainParams_ChevronGroove,
                Unit = StandardUnits.Length.Millimeter,
                AllowVariable = true
            });
        }

        void BuildContourInput()
        {
            // Runs the contour group's own availability update at once so its initial state is set
            // before any LoadData call.
            ContourInputGroupControl = new ContourInputGroupControl(standardValuesLoader, this, ContourStandardSelectControl);
            ContourInputGroupControl.UpdateAvailability();
        }

        void BuildBindingGroup()
        {
            BindingGroup = new GroupControl() { Orientation = GroupControlOrientation.Vertical };
            // The control is assigned inside the Add call, and its LCS selector's object list is
            // emptied right after creation.
            BindingGroup.Add(BindingSelectControl = new BindingSelectControl() { Label = Properties.Resources.IDS_ThreePinionChainBindingPoint });
            BindingSelectControl.LcsSelectControl.Objects.Clear();
            CenterGearByDepthControl = BindingGroup.Add(new CenterGearByDepthControl());
        }

        void BuildChamferGroup()
        {
            // Needs LeaningGroupControl, so this must run after BuildMainParameters.
            ChamferGroup = new SingleChamferToothGroup(this, LeaningGroupControl);
        }


        /// <summary>
        /// Gives callers direct access to the binding point selector.
        /// </summary>
        public BindingSelectControl GetSelectControl()
        {
            return BindingSelectControl;
        }




        /// <summary>
        /// Copies each parameter of the chain into its control, then calls UpdateAvailability so
        /// visibility and the module list match the loaded model type, toggles and standards. The
        /// binding object comes from the chain itself rather than from its parameters.
        /// </summary>
        public void LoadData(ThreePinionChain chain)
        {
            ThreePinionChainParameters param = chain.Parameters;

            ThreeTypeChainModelSelectControl.SelectedEnum = param.ThreePinionChainType;
            ContourStandardSelectControl.SelectedEnum = param.ContourStandard;
            ModuleStandardSelectControl.SelectedEnum = param.ModuleStandard;
            GeometricCalcStandardSelectControl.SelectedEnum = param.GeometricCalculationStandard;

            GeneralRatioControl.Value = param.GeneralRatio;
            FirstRatioControl.Value = param.FirstRatio;
            SecondRatioControl.Value = param.SecondRatio;

            FirstCenterDistanceControl.Value = param.FirstCenterDistance;
            SecondCenterDistanceControl.Value = param.SecondCenterDistance;

            SecondShaftSkewAngleControl.Value = param.SkewAngle;

            // Set is called with false as its second argument, as for ChevronGrooveDepth below;
            // the other numeric inputs are assigned through Value.
            LeaningGroupControl.LeaningAngleControl.Set(param.ToothLeaningAngle, false);
            LeaningGroupControl.LeaningAngleRadioButtons.SelectedEnum = param.AngleType;
            LeaningGroupControl.ChevronButton.IsChecked = param.HasChevron;

            WorkingDepthControl.Value = param.WorkingDepth;

            WorkingPinionDepth.Value = param.WorkingDepthPinion;
            WorkingFirstGearDepth.Value = param.WorkingDepthFirstGear;
            WorkingSecondGearDepth.Value = param.WorkingDepthSecondGear;
            DepthForEachObjectToggleControl.SelectedEnum = param.UserDepthForEachObj;

            ContourInputGroupControl.LoadData(param.ContourInput);

            BindingSelectControl.LoadData(chain.BindingObject.Value);
            CenterGearByDepthControl.LoadData(param.CenterGearDepth);

            FirstGearTeethNumberControl.Value = param.FirstGearTeethNumber;
            SecondTeethNumberControl.Value = param.SecondGearTeethNumber;
            PinionTeethNumberControl.Value = param.PinionTeethNumber;

            FirstGearOffset.Value = param.FirstGearOffset;
            PinionOffset.Value = param.PinionOffset;
            SecondGearOffset.Value = param.SecondGearOffset;

            // The second argument is true only when the stored UserModule is Using, matching how
            // SaveFromControls derives UserModule from CustomValueSelected.
            ModuleGroup.LoadData(param.InputModule, param.UserModule == UserModuleInTwoTeethNumberModel.Using);

            ToleranceGeneralRatio.Value = param.ToleranceGeneralRatio;

            IntersectionParameterToggle.SelectedEnum = param.ControlIntersectionParamer;

            LimitGeneralOverlopCoefficient.Value = param.LimitGeneralOverlopCoefficient;

            IncludeNonToleranceToggleControl.SelectedEnum = param.IncludeNonToleranceSolution;

            // No value is supplied for the third argument; the enabled flag comes from
            // IsChamferEnabled.
            ChamferGroup.LoadData(param.ChamferToothParameters, param.ChamferToothParametersRight, null, param.IsChamferEnabled);

            ChevronGrooveDepth.Set(param.GrooveDepth, false);

            UpdateAvailability();
        }

        /// <summary>
        /// Reverse of LoadData: writes each control's value into the chain's existing parameter
        /// object, then refreshes availability. Nullable check states are read with ?? false, so an
        /// indeterminate checkbox saves as false.
        /// </summary>
        public void SaveFromControls(ThreePinionChain chain)
        {
            ThreePinionChainParameters param = chain.Parameters;

            param.ThreePinionChainType = ThreeTypeChainModelSelectControl.SelectedEnum;

            param.ContourStandard = ContourStandardSelectControl.SelectedEnum;
            param.ModuleStandard = ModuleStandardSelectControl.SelectedEnum;
            param.GeometricCalculationStandard = GeometricCalcStandardSelectControl.SelectedEnum;

            param.GeneralRatio = GeneralRatioControl.Value;
            param.FirstRatio = FirstRatioControl.Value;
            param.SecondRatio = SecondRatioControl.Value;

            param.FirstCenterDistance = FirstCenterDistanceControl.Value;
            param.SecondCenterDistance = SecondCenterDistanceControl.Value;

            param.SkewAngle = SecondShaftSkewAngleControl.Value;

            param.ToothLeaningAngle = LeaningGroupControl.LeaningAngleControl.Value;
            param.AngleType = LeaningGroupControl.LeaningAngleRadioButtons.SelectedEnum;
            param.HasChevron = LeaningGroupControl.ChevronButton.IsChecked ?? false;

            param.WorkingDepth = WorkingDepthControl.Value;

            param.WorkingDepthPinion = WorkingPinionDepth.Value;
            param.WorkingDepthFirstGear = WorkingFirstGearDepth.Value;
            param.WorkingDepthSecondGear = WorkingSecondGearDepth.Value;

            param.UserDepthForEachObj = DepthForEachObjectToggleControl.SelectedEnum;

            param.SecondRatio = SecondRatioControl.Value;

            param.FirstGearTeethNumber = FirstGearTeethNumberControl.Value;
            param.SecondGearTeethNumber = SecondTeethNumberControl.Value;
            param.PinionTeethNumber = PinionTeethNumberControl.Value;

            param.PinionOffset = PinionOffset.Value;
            param.FirstGearOffset = FirstGearOffset.Value;
            param.SecondGearOffset = SecondGearOffset.Value;

            // UserModule is derived rather than read from a control: a custom module value maps to
            // Using, a list choice to NonUsing.
            param.InputModule = ModuleGroup.GetSelectedValue();
            if (ModuleGroup.CustomValueSelected)
                param.UserModule = UserModuleInTwoTeethNumberModel.Using;
            else
                param.UserModule = UserModuleInTwoTeethNumberModel.NonUsing;

            // The contour group writes into the existing ContourInput object instead of returning
            // a new one.
            ContourInputGroupControl.LoadDataFromControls(param.ContourInput);

            // The binding is stored as a reference on the chain, not among the parameters.
            chain.BindingObject.SetReference(BindingSelectControl.SelectedObject);
            param.CenterGearDepth = CenterGearByDepthControl.IsChecked ?? false;

            param.ToleranceGeneralRatio = ToleranceGeneralRatio.Value;

            param.ControlIntersectionParamer = IntersectionParameterToggle.SelectedEnum;

            param.LimitGeneralOverlopCoefficient = LimitGeneralOverlopCoefficient.Value;

            param.IncludeNonToleranceSolution = IncludeNonToleranceToggleControl.SelectedEnum;

            // Starts as false and is passed by ref; whatever the chamfer group leaves in it
            // becomes IsChamferEnabled.
            bool HasChamferCross1 = false;
            ChamferGroup.LoadDataFromControls(param.ChamferToothParameters, param.ChamferToothParametersRight, ref HasChamferCross1);
            param.IsChamferEnabled = HasChamferCross1;

            param.GrooveDepth = ChevronGrooveDepth.Value;

            UpdateAvailability();
        }

        /// <summary>
        /// Lays out the five groups on one page in a four-row, two-column grid: column 0 stacks
        /// geometrical parameters, contour input, binding and chamfer in rows 0 to 3, while main
        /// parameters fill column 1 across all four rows.
        /// </summary>
        public ModalDialog SetupModalDialog()
        {
            // Gives a group a title placed above it; the contour group's label is set directly
            // instead, so its label position is left unchanged.
            void SetLabel(BaseControl control, string label) 
            { 
                control.Label = label;
                control.LabelPosition = LabelPosition.Vertical;
            }

            // The prompt is taken from the one registered for the ThreePinionChain command, and
            // the binding selector is locked before the page is built.
            ModalDialog modalDialog = new ModalDialog(LorroRex.CurrentInstance.GetCommandPrompt(Commands.ThreePinionChain));
            BindingSelectControl.Lock();

            ControlsWindowForm mechanismPage = new ControlsWindowForm();
            mechanismPage.MinWidth = 450;
            GridControl gridControl = new GridControl()
            {
                RowCount = 4,
                ColumnCount = 2,
            };
            // Both columns size to their content; only the page minimum width of 450 is fixed.
            gridControl.SetAutoWidth(0);
            gridControl.SetAutoWidth(1);

            mechanismPage.Controls.Add(gridControl);

            SetLabel(GeometricalParametersGroup, Properties.Resources.IDS_GeomParamsDlg);
            gridControl.SetControl(0, 0, GeometricalParametersGroup);

            SetLabel(MainParametersGroup, Properties.Resources.IDS_MainParamsGridLbl);
            gridControl.SetControl(0, 1, MainParametersGroup);
            // Row span 4 lets the main parameters run alongside all four left-hand groups.
            gridControl.SetRowSpan(0, 1, 4);

            ContourInputGroupControl.Label = Properties.Resources.IDS_StandartizedParameters;
            gridControl.SetControl(1, 0, ContourInputGroupControl);

            SetLabel(BindingGroup, Properties.Resources.IDS_BindingLabel);
            gridControl.SetControl(2, 0, BindingGroup);

            SetLabel(ChamferGroup, Properties.Resources.IDS_ChamferGroupTitle);
            gridControl.SetControl(3, 0, ChamferGroup);

            modalDialog.Pages.Add(new ModalDialogPage(mechanismPage) { Title = Properties.Resources.IDS_MechanismParameters });

            return modalDialog;
        }

        /// <summary>
        /// Puts each of the five groups on its own page: geometrical parameters, main parameters,
        /// contour input, binding, chamfer. The same control objects as in SetupModalDialog are
        /// used; no new controls are created.
        /// </summary>
        public PropertiesWindow SetupPropertiesWindow()
        {
            PropertiesWindow propertiesWindow = new PropertiesWindow();

            ControlsWindowForm mechanismPage = new ControlsWindowForm() { Caption = Properties.Resources.IDS_GeomParamsDlg };
            mechanismPage.Controls.Add(GeometricalParametersGroup);
            propertiesWindow.AppendBaseForm(mechanismPage);

            ControlsWindowForm topPage = new ControlsWindowForm() { Caption = Properties.Resources.IDS_MainParamsGridLbl };
            topPage.Controls.Add(MainParametersGroup);
            propertiesWindow.AppendBaseForm(topPage);

            ControlsWindowForm leftPage = new ControlsWindowForm() { Caption = Properties.Resources.IDS_StandartizedParameters };
            leftPage.Controls.Add(ContourInputGroupControl);
            propertiesWindow.AppendBaseForm(leftPage);

            ControlsWindowForm rightPage = new ControlsWindowForm() { Caption = Properties.Resources.IDS_BindingLabel };
            rightPage.Controls.Add(BindingGroup);
            propertiesWindow.AppendBaseForm(rightPage);

            ControlsWindowForm downPage = new ControlsWindowForm() { Caption = Properties.Resources.IDS_ChamferGroupTitle };
            downPage.Controls.Add(ChamferGroup);
            propertiesWindow.AppendBaseForm(downPage);

            return propertiesWindow;
        }

        /// <summary>
        /// Recomputes visibility and enabled states from the current control values only, never
        /// from the chain, so it can follow LoadData, SaveFromControls or any change.
        /// </summary>
        public void UpdateAvailability()
        {
            ContourInputGroupControl.UpdateAvailability();
            ChamferGroup.UpdateAvailability();
            // Set after the chamfer group's own update, so that update cannot leave the chevron
            // diameter visible.
            ChamferGroup.Chamfer.ChevronDiameter.IsVisible = false;

            // The same toggle gets a different caption for the two-teeth-number model.
            if (ThreeTypeChainModelSelectControl.SelectedEnum == ThreePinionChainTypeModel.TwoTeethNumber)
                IncludeNonToleranceToggleControl.Text = Properties.Resources.IDS_ShowAllModulesSolution;
            else
                IncludeNonToleranceToggleControl.Text = Properties.Resources.IDS_IncludeNonToleranceSolution;
            
            // An indeterminate toggle counts as unchecked, so the single depth input is shown.
            if (DepthForEachObjectToggleControl.IsChecked ?? false)
            {
                DepthPerObjectGroup.IsVisible = true;
                WorkingDepthControl.IsVisible = false;
            }
            else
            {
                DepthPerObjectGroup.IsVisible = false;
                WorkingDepthControl.IsVisible = true;
            }

            // These two use opposite null defaults: with IsChecked null, groove depth is hidden
            // (null ?? false) and the center-gear control is hidden too (!(null ?? true)); checked
            // shows only groove depth, unchecked shows only the center-gear control.
            ChevronGrooveDepth.IsVisible = LeaningGroupControl.ChevronButton.IsChecked ?? false;

            LeaningGroupControl.UpdateAvailability();

            CenterGearByDepthControl.IsVisible = !(LeaningGroupControl.ChevronButton.IsChecked ?? true);
            // Every case sets the visibility of all twelve individual inputs and all five groups,
            // so the result never depends on the previously selected model; an enum value outside
            // these four cases leaves them as they were.
            switch (ThreeTypeChainModelSelectControl.SelectedEnum)
            {
                // Shows the general ratio and both center distances; teeth numbers, offsets and
                // the module are hidden.
                case ThreePinionChainTypeModel.TwoCentralDistance:

                    ToleranceGeneralRatio.IsVisible = true;

                    FirstCenterDistanceControl.IsVisible = true;
                    SecondCenterDistanceControl.IsVisible = true;

                    GeneralRatioControl.IsVisible = true;

                    RatioGroup.IsVisible = true;
                    CenterDistanceGroup.IsVisible = true;
                    TeethNumberGroup.IsVisible = false;
                    OffsetGroup.IsVisible = false;
                    ModuleGroup.IsVisible = false;

                    FirstRatioControl.IsVisible = false;
                    SecondRatioControl.IsVisible = false;

                    FirstGearTeethNumberControl.IsVisible = false;
                    SecondTeethNumberControl.IsVisible = false;

                    PinionOffset.IsVisible = false;
                    FirstGearOffset.IsVisible = false;
                    SecondGearOffset.IsVisible = false;

                    PinionTeethNumberControl.IsVisible = false;
                    break;

                // Shows the first center distance, first ratio, and first and second gear teeth
                // numbers and offsets; pinion teeth and offset, second center distance and the
                // other ratios are hidden.
                case ThreePinionChainTypeModel.CentralDistanceTeethNumber:


                    FirstCenterDistanceControl.IsVisible = true;
                    
                    FirstGearTeethNumberControl.IsVisible = true;
                    SecondTeethNumberControl.IsVisible = true;

                    FirstGearOffset.IsVisible = true;
                    SecondGearOffset.IsVisible = true;

                    FirstRatioControl.IsVisible = true;

                    ToleranceGeneralRatio.IsVisible = true;

                    RatioGroup.IsVisible = true;
                    CenterDistanceGroup.IsVisible = true;
                    TeethNumberGroup.IsVisible = true;
                    OffsetGroup.IsVisible = true;
                    ModuleGroup.IsVisible = false;


                    SecondRatioControl.IsVisible = false;
                    GeneralRatioControl.IsVisible = false;

                    PinionOffset.IsVisible = false;

                    SecondCenterDistanceControl.IsVisible = false;
                    PinionTeethNumberControl.IsVisible = false;
                    break;

                // Mirror of the previous case: second ratio, second center distance, and the
                // pinion and first gear teeth numbers and offsets.
                case ThreePinionChainTypeModel.TeethNumberCetralDistance:

                    SecondRatioControl.IsVisible = true;

                    PinionTeethNumberControl.IsVisible = true;
                    FirstGearTeethNumberControl.IsVisible = true;

                    PinionOffset.IsVisible = true;
                    FirstGearOffset.IsVisible = true;

                    SecondCenterDistanceControl.IsVisible = true;

                    RatioGroup.IsVisible = true;
                    CenterDistanceGroup.IsVisible = true;
                    TeethNumberGroup.IsVisible = true;
                    OffsetGroup.IsVisible = true;
                    ModuleGroup.IsVisible = false;

                    FirstRatioControl.IsVisible = false;
                    FirstCenterDistanceControl.IsVisible = false;
                    SecondTeethNumberControl.IsVisible = false;
                    ToleranceGeneralRatio.IsVisible = true;
                    GeneralRatioControl.IsVisible = false;
                    SecondGearOffset.IsVisible = false;
                    break;
                // Shows only teeth numbers, offsets and the module; ratio and center distance
                // frames and the ratio tolerance are hidden.
                case ThreePinionChainTypeModel.TwoTeethNumber:

                    ModuleGroup.IsVisible = true;

                    PinionOffset.IsVisible = true;
                    FirstGearOffset.IsVisible = true;
                    SecondGearOffset.IsVisible = true;

                    PinionTeethNumberControl.IsVisible = true;
                    SecondTeethNumberControl.IsVisible = true;
                    FirstGearTeethNumberControl.IsVisible = true;

                    RatioGroup.IsVisible = false;
                    CenterDistanceGroup.IsVisible = false;
                    TeethNumberGroup.IsVisible = true;
                    OffsetGroup.IsVisible = true;

                    FirstRatioControl.IsVisible = false;
                    SecondRatioControl.IsVisible = false;
                    GeneralRatioControl.IsVisible = false;
                    ToleranceGeneralRatio.IsVisible = false;

                    FirstCenterDistanceControl.IsVisible = false;
                    SecondCenterDistanceControl.IsVisible = false;

                    break;
            }
            // Filtering runs only when the module is chosen from the list; with a custom value,
            // items keep their previous enabled state. Every item is re-enabled first so
            // restrictions from a previous standard do not persist.
            if (!ModuleGroup.CustomValueSelected)
            {

                foreach (SelectControlItem item in ModuleGroup.SelectControl.Items)
                {
                    item.IsEnabled = true;
                }

                // ISO keeps modules of 1 and above, Gost9587 keeps those below 1; any other
                // contour standard leaves all items enabled.
                if (ContourStandardSelectControl.SelectedEnum == ContourStandard.ISO || ContourStandardSelectControl.SelectedEnum == ContourStandard.Gost9587)
                {
                    bool AddLarger = true;
                    bool AddSmaller = true;

                    double currentModuleValue;
                    // Texts are parsed with the invariant culture, so a decimal point is expected.
                    // With no selection or unparsable text both flags stay true, nothing is
                    // reselected and only disabling happens.
                    if (ModuleGroup.SelectControl.SelectedItem != null && double.TryParse(ModuleGroup.SelectControl.SelectedItem.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out currentModuleValue))
                    {
                        // The flag for the side the current module lies on becomes false, so a
                        // replacement is picked only if that side is the one the standard
                        // disables.
                        if (currentModuleValue >= 1)
                            AddLarger = false;
                        else
                            AddSmaller = false;
                    }

                    // Example with ISO, items 0.5, 1 and 1.25, and 0.5 selected: AddSmaller is
                    // false, so 0.5 is disabled, 1 is selected and AddSmaller turns true, leaving
                    // 1.25 alone. Items whose text does not parse stay enabled.
                    foreach (SelectControlItem item in ModuleGroup.SelectControl.Items)
                    {
                        double value;
                        if (double.TryParse(item.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out value))
                        {
                            if (ContourStandardSelectControl.SelectedEnum == ContourStandard.ISO)
                            {
                                if (value < 1)
                                    item.IsEnabled = false;
                                else
                                    if (!AddSmaller)
                                {
                                    item.Select();
                                    AddSmaller = true;
                                }
                            }
                            // Mirror for Gost9587: items of 1 and above are disabled, and if the
                            // current module was 1 or more, the first item below 1 in list order
                            // is selected.
                            if (ContourStandardSelectControl.SelectedEnum == ContourStandard.Gost9587)
                            {
                                if (value >= 1)
                                    item.IsEnabled = false;
                                else
                                    if (!AddLarger)
                                {
                                    item.Select();
                                    AddLarger = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point used by the leaning-angle handlers here and open to any holder of
        /// this instance; the null-conditional call does nothing without subscribers.
        /// </summary>
        public void TriggerInputChanged(object sender)
        {
            InputChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Only the leaning group is locked for the given version; every other control stays as it
        /// is.
        /// </summary>
        public void LockControlsForEditMode(CylindricalBuildVersion version)
        {
            LeaningGroupControl.LockControlsForEditMode(version);
        }
    }
}
