/*
 * Builds the full set of dialog controls for a gear-pair calculation and moves data between those
 * controls and a GearPair. The constructor creates the groups in a fixed order, because later
 * groups take sub-controls of earlier ones, and each group receives this object as its
 * IControlsData. LoadDialogData and LoadData fill the controls from a GearPair.
 * LoadDialogDataFromControls and UpdateGearPairFromControls write the controls back into it, and
 * LoadFromIntermediate and RedrawPlots show computed results in read-only inputs and four plots.
 * Edits to the plot selectors, sliders, pairing type and animation speed are all reported through
 * the single InputChanged event, and UpdateAvailability hides or shows whole groups according to
 * the selected pairing type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using TFlex.Dialogs;
using TFlex.Drawing;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Units;
using Point = TFlex.Drawing.Point;
using TabControl = TFlex.Dialogs.TabControl;
using System.Windows.Controls.Primitives;
using Utils = TFlex.Gears.GeneralUtils.Utils;

#nullable enable

namespace TFlex.Gears.Plugin
{

/// <summary>
/// Central holder of every dialog control. Sub-groups receive this instance through IControlsData
/// so they can reach sibling controls and raise TriggerInputChanged.
/// </summary>
internal class Controls : IControlsData
{

    /// <summary>
    /// Built first in the constructor. Its PairingTypeRadioBtns, ModelRadioBtns, CalcOffsetsGroup
    /// and SourceContourComboBox are handed to most of the groups created after it.
    /// </summary>
    public GeometricParametersGroup GeometricParametersGroup { get; private set; }

    public GearingBindingObjectSelectConrol BindingObjectSelectConrol { get; private set; }


    public MainParametersGroup MainParametersGroup { get; private set; }

    public NominalGeneralParametersControls NominalGeneralParametersControls { get; private set; }


    public ContourInputGroupControl ContourInputGroupControl { get; private set; }



    public AccuracyAnalysisControls AccuracyAnalysisControl { get; private set; }


    public PrecisionParametersGroup PrecisionParametersGroupControl { get; private set; }

    public CorrectionParametersGroup CorrectionParametersGroup { get; private set; }

    public ToolControlsGroup ToolGroup { get; private set; }

    public TabControl GearingAnalysisTab { get; private set; }

    public GroupControl GearingAnalysisGroup { get; private set; }

    public GearingBindingGroup BindingGridControl { get; private set; }

    /// <summary>
    /// Preview surface hosted through PreviewNativeControl. Its height is changed by the splitter
    /// drag and the resize button, and its Document and Page are set by UpdatePreview.
    /// </summary>
    public Control GearingPreviewControl { get; private set; }

    public NativeControl PreviewNativeControl { get; private set; }

    public ButtonControl NextIntersection { get; private set; }

    public NumericInputControl GearingAngleControl { get; private set; }

    public NumericInputControl TransverseGearingCoefficientControl { get; private set; }

    public NumericInputControl GeneralGearingCoefficientControl { get; private set; }

    public ButtonControl Build2DModelControl { get; private set; }

    public ButtonControl ToggleAnimationZoomControl { get; private set; }

    public ButtonControl StartForwardAnimationControl { get; private set; }

    public ButtonControl StopForwardAnimationControl { get; private set; }

    public ButtonControl ResizePreviewControl { get; private set; }

    public SelectControl AnimationSpeedControl { get; private set; }

    public ButtonControl NextStepAnimationControl { get; private set; }

    public ButtonControl PreviousStepAnimationControl { get; private set; }

    public Interface.DriveParametersControl DriveParametersControl { get; private set; }

    public PowerCharacteristicControls PowerCharacteristicControls { get; private set; }

    public GroupControl GearMaterialGroup { get; private set; }


    public GroupControl PlotGroupControl { get; private set; }

    public MaterialControl PinionMaterialControl { get; private set; }

    public MaterialControl GearMaterialControl { get; private set; }

    /// <summary>
    /// These select items are kept as fields because the load and save paths map each enum value to
    /// an item, and back, by comparing item references rather than indexes.
    /// </summary>
    private SelectControlItem _halfSpeedItemItem;
    private SelectControlItem _regularSpeedItem;
    private SelectControlItem _doubleSpeedItem;
    /// <summary>
    /// The two spur-contact items are compared by reference in LoadDialogDataFromControls to choose
    /// between Normal and OnlyOneTooth.
    /// </summary>
    public SelectControlItem _normalContactCalculcationItem;
    public SelectControlItem _singleToothContactCalculcationItem;
    private SelectControlItem _absoluteSpeedSelectItem;
    private SelectControlItem _slipCoefficientSelectItem;
    private SelectControlItem _normalPrecisionSelectItem;
    private SelectControlItem _increasedPrecisionSelectItem;

    public AnalysisGearSelection AnalysisGearSelection { get; private set; }

    public ButtonControl AnalyseButton { get; private set; }

    public ButtonControl ViewContactStressButton { get; private set;  }
    public ButtonControl ViewBendingStressButton { get; private set;  }

    public SliderControl ContactQualitySlider { get; private set; }

    public SelectControl SpurContactCalculationType { get; private set; }

    public SelectControl SlipSpeedSelectControl { get; private set; }

    public SelectControl PlotPrecisionControl { get; private set; }

    public PlotControl ContactLinePlot { get; private set; }

    public PlotControl ContactStressPlot { get; private set; }

    public PlotControl SlipSpeedPlot { get; private set; }

    public PlotControl BendingStressPlot { get; private set; }

    /// <summary>
    /// A 2x2 WinForms table holding the four plots: contact line at column 0 row 0, slip speed at
    /// column 1 row 0, bending stress at column 0 row 1 and contact stress at column 1 row 1.
    /// </summary>
    public System.Windows.Forms.TableLayoutPanel GraphPanel { get; private set; }

    /// <summary>
    /// The range is replaced by LoadDialogData and UpdateSliderLimits with 0 to EndSectionsCount -
    /// 1. The construction-time range only lasts until the first load.
    /// </summary>
    public SliderControl EndSectionSlider { get; private set; }

    public SliderControl GearingPositionSlider { get; private set; }

    public NumericInputControl MaxEndSectionsControl { get; private set; }

    public NumericInputControl MaxGearingPositionsControl { get; private set; }

    public StandardGeomAnalysisControls StandardGeomAnalysisControls { get; private set; }

    /// <summary>
    /// Passed to MainParametersGroup at construction and to the binding group on each LoadData and
    /// save.
    /// </summary>
    private readonly Document _document;

    public NativeControl MessageControl { get; private set; }
    /// <summary>
    /// Its VM is replaced with a new CalculationMessageVM on every LoadMessage rather than being
    /// mutated.
    /// </summary>
    public Interface.CalculationMessage CalculationMessageWpfControl { get; private set; }

    public StandardizedOperatingGroup StandardizedOperatingGroup { get; private set; }

    public TabControl StrengthTabs { get; private set; }




    /// <summary>
    /// The Build calls run in dependency order. Reordering them would hand a null sub-control to a
    /// group that reads one from an earlier group.
    /// </summary>
    public Controls(StandardValuesLoader standardValuesLoader, Document document)
    {
        // Must be assigned before BuildStandardGrid and BuildContourCharacteristicsGrid, which
        // pass it on.
        _standardValuesLoader = standardValuesLoader;
        _document = document;
        BuildStandardGrid();
        BuildBindingSelectConrol();
        // Needs BindingObjectSelectConrol.Pinion and Gear, so BuildBindingSelectConrol has to run
        // just before it.
        BuildMainParametersGrid();
        NominalGeneralParametersControls = new NominalGeneralParametersControls();

        // Needs the geometric, binding-select and main groups. It also installs itself as the
        // provider for CenterDistanceAvailable and ModelTypesAvailable.
        BuildBindingControl();
        BuildContourCharacteristicsGrid();
        BuildToolControl();

        BuildDiagnosticsControl();
        // Creates AnimationSpeedControl, ResizePreviewControl and both tab controls, which the
        // event subscriptions at the end of the constructor and UpdateAvailability depend on.
        BuildMeshingAnalysisGridControl();

        BuildOperatingCharacteristicsControl();
        BuildPlotGrid();
        BuildStandardizedAnalysisGrid();
        BuildPrecisionParametersControl();


        // Created after the Build calls because it reads
        // GeometricParametersGroup.ToleranceRangeType and BuildType3DSelectControl, and the
        // correction group needs MainParametersGroup.LeaningGroupControl.
        AccuracyAnalysisControl = new AccuracyAnalysisControls(this, GeometricParametersGroup.ToleranceRangeType, new MainGearEditModeProvider(GeometricParametersGroup.BuildType3DSelectControl));
        CorrectionParametersGroup = new CorrectionParametersGroup(this, MainParametersGroup.LeaningGroupControl);
        // Handlers are attached last, so the defaults chosen while building do not raise
        // InputChanged.
        GeometricParametersGroup.PairingTypeRadioBtns.SelectedItemChanged += OnPairingChanged;
        AnimationSpeedControl.SelectedItemChanged += OnRadioButtonsValueChanged;
        ResizePreviewControl.Clicked += OnResizePreviewControlClicked;
    }

    private void BuildPrecisionParametersControl()
    {
        PrecisionParametersGroupControl = new PrecisionParametersGroup();
    }

    private void BuildDiagnosticsControl()
    {
        // The message view starts out showing ResultMessage.OK until LoadMessage supplies a
        // calculation result.
        CalculationMessageWpfControl = new Interface.CalculationMessage
                                       {
                                           VM = new CalculationMessageVM(ResultMessage.OK)
                                       };

        MessageControl = new NativeControl { Window = new WPFWindow(CalculationMessageWpfControl) };
    }

    /// <summary>
    /// Moves both analysis sliders to a given graph position. With both controls' events
    /// suppressed, the move does not raise InputChanged through OnSliderValueChanged.
    /// </summary>
    internal void UpdateAnalysisSliders(GraphPosition position)
    {
        using (EndSectionSlider.SuppressEvents())
        {
            using (GearingPositionSlider.SuppressEvents())
            {
                EndSectionSlider.Value = position.EndSection;
                GearingPositionSlider.Value = position.GearingPosition;
            }
        }
    }

    private void BuildStandardizedAnalysisGrid()
    {
        StandardGeomAnalysisControls = new StandardGeomAnalysisControls(this, GeometricParametersGroup);
    }

    /// <summary>
    /// The preview height floor is shared by the initial MinimumSize, the resize toggle and the
    /// splitter drag clamp. The ceiling is used only by the toggle.
    /// </summary>
    const int MinimumPreviewHeight = 150;
    const int MaximumPreviewHeight = 300;

    /// <summary>
    /// Toggles between the two fixed heights. Any height other than exactly 150, for example 230
    /// after a drag, collapses to 150, and only an exact 150 expands to 300.
    /// </summary>
    private void OnResizePreviewControlClicked(object? sender, BaseEventArgs e)
    {
        if (GearingPreviewControl.Size.Height != MinimumPreviewHeight)
        {
            GearingPreviewControl.Size =
                new Size(GearingPreviewControl.Size.Width, MinimumPreviewHeight);
        }
        else
        {
            GearingPreviewControl.Size =
                new Size(GearingPreviewControl.Size.Width, MaximumPreviewHeight);
        }
    }

    /// <summary>
    /// Builds the drive and power controls, then a horizontal group holding the pinion material
    /// picker followed by the gear material picker, and finally the standardized operating group.
    /// </summary>
    private void BuildOperatingCharacteristicsControl()
    {
        DriveParametersControl = new Interface.DriveParametersControl(this);
        PowerCharacteristicControls = new PowerCharacteristicControls(this);
        GearMaterialGroup = new GroupControl { Orientation = GroupControlOrientation.Horizontal };
        PinionMaterialControl = new MaterialControl();
        PinionMaterialControl.Label = Resources.IDS_PinionMaterial;
        GearMaterialGroup.Children.Add(PinionMaterialControl.CompoundControl);
        GearMaterialControl = new MaterialControl();
        GearMaterialControl.Label = Resources.IDS_GearMaterial;
        GearMaterialGroup.Children.Add(GearMaterialControl.CompoundControl);
        BuildStandardizedOperatingCharacteristics();
    }

    /// <summary>
    /// Receives the pairing radio buttons so the standardized group can react to the pairing type
    /// on its own.
    /// </summary>
    private void BuildStandardizedOperatingCharacteristics()
    {
        StandardizedOperatingGroup =
            new StandardizedOperatingGroup(this, GeometricParametersGroup.PairingTypeRadioBtns);
    }


    /// <summary>
    /// Builds the plot tab: the quality slider, the contact-type and precision selectors, the
    /// section and position sliders with their count inputs, the analyse row, the 2x2 plot table
    /// and the extremum buttons.
    /// </summary>
    private void BuildPlotGrid()
    {
        PlotGroupControl = new GroupControl { Orientation = GroupControlOrientation.Horizontal, Label = Resources.IDS_Plots };
        // Contact quality runs from 10 to 100 in whole steps. It starts at 100, and that value is
        // set before ValueChanged is subscribed, so it raises no event.
        ContactQualitySlider = new SliderControl
                               {
                                   Label = Resources.IDS_ContactQualityLabel,
                                   Range = new Range(10, 100),
                                   Step = 1,
                                   Value = 100
                               };
        PlotGroupControl.Children.Add(ContactQualitySlider);
        ContactQualitySlider.ValueChanged += OnSliderValueChanged;


        SpurContactCalculationType = new SelectControl();
        SpurContactCalculationType.Label = Resources.IDS_ContactCalculationType;
        _normalContactCalculcationItem = new SelectControlItem();
        _normalContactCalculcationItem.Text = Resources.IDS_NormalContactCalculation;
        SpurContactCalculationType.Items.Add(_normalContactCalculcationItem);
        _singleToothContactCalculcationItem = new SelectControlItem();
        _singleToothContactCalculcationItem.Text = Resources.IDS_SingleToothContactCalculation;
        SpurContactCalculationType.Items.Add(_singleToothContactCalculcationItem);
        // The default is selected before SelectedItemChanged is subscribed, so building the list
        // does not raise InputChanged.
        SpurContactCalculationType.SelectedItem = _normalContactCalculcationItem;
        PlotGroupControl.Children.Add(SpurContactCalculationType);
        SpurContactCalculationType.SelectedItemChanged += OnSelectedItemChanged;

        // The layout grid for the two slider rows: count input, slider and read-only readout.
        // Columns 0 and 2 size to their content.
        GridControl plotGroup = new GridControl();
        plotGroup.RowCount = 4;
        plotGroup.ColumnCount = 4;

        plotGroup.SetAutoWidth(0);
        plotGroup.SetAutoWidth(2);
        plotGroup.WidthRatios[3] = -1;

        PlotGroupControl.Children.Add(plotGroup);

        // Read-only display that the end-section slider writes its current value into through
        // LinkedInputControl.
        NumericInputControl MaxEndSectionsLabel =
            new NumericInputControl
            {
                IsReadOnly = true,
                MinWidth = 40,
                MaxWidth = 40,
                LabelPadding = LabelPadding.None,
                LabelPosition = LabelPosition.Right
            };

        plotGroup.SetControl(0, 2, MaxEndSectionsLabel);

        // The user-editable number of end sections. It is integral with a minimum of 20.
        // UpdateSliderLimits turns it into the slider's upper bound, so 20 gives a slider range of
        // 0 to 19.
        MaxEndSectionsControl = new NumericInputControl
                                {
                                    Label = Resources.IDS_AccuracySliderLbl,
                                    HintText = Resources.IDS_MaxEndSectionsControlHint,
                                    LabelPosition = LabelPosition.Right,
                                    MinWidth = 60,
                                    MaxWidth = 60,
                                    Min = 20,
                                    IsIntegral = true
                                };
        plotGroup.SetControl(0, 0, MaxEndSectionsControl);

        // The section slider is placed next to its count input (index 0) and its readout (index 2)
        // under the same first index, 0. The gearing-position trio below uses 1.
        EndSectionSlider = new SliderControl
                           {
                               Label = Resources.IDS_EndSectionSelection,
                               LabelPosition = LabelPosition.Right,
                               Range = new Range(1, 100),
                               Step = 1,
                               Value = 0,
                               LinkedInputControl = MaxEndSectionsLabel
                           };
        plotGroup.SetControl(0, 1, EndSectionSlider);
        EndSectionSlider.ValueChanged += OnSliderValueChanged;

        NumericInputControl gearingPositionLabel = new NumericInputControl
        {
           IsReadOnly = true,
           MinWidth = 40,
           MaxWidth = 40,
           LabelPadding = LabelPadding.None,
           LabelPosition = LabelPosition.Right
        };
        plotGroup.SetControl(1, 2, gearingPositionLabel);
        // Same rules as MaxEndSectionsControl: integral, minimum 20. It drives
        // GearingPositionSlider's upper bound through UpdateSliderLimits.
        MaxGearingPositionsControl = new NumericInputControl
                                   {
                                       Label = Resources.IDS_AccuracySliderLbl,
                                       HintText = Resources.IDS_MaxGearingPositionsControlHint,
                                       LabelPosition = LabelPosition.Right,
                                       MinWidth = 60,
                                       MaxWidth = 60,
                                       Min = 20,
                                       IsIntegral = true
                                   };
        plotGroup.SetControl(1, 0, MaxGearingPositionsControl);
        // The 0 to 30 range is replaced by 0 to GearingPositionCount - 1 on load and save.
        GearingPositionSlider = new SliderControl
                                {
                                    Label = Resources.IDS_CurrentGearingPositionSelection,
                                    LabelPosition = LabelPosition.Right,
                                    Range = new Range(0, 30),
                                    Step = 1,
                                    Value = 0,
                                    LinkedInputControl = gearingPositionLabel
                                };
        plotGroup.SetControl(1, 1, GearingPositionSlider);
        GearingPositionSlider.ValueChanged += OnSliderValueChanged;

        // A one-row strip of five columns. The gear selection and analyse button size to content
        // in columns 0 and 1, and the last column gets ratio -1.
        GridControl analyseGroup =
            new GridControl
            {
                RowCount = 1,
                ColumnCount = 5
            };
        PlotGroupControl.Children.Add(analyseGroup);
        AnalysisGearSelection = new AnalysisGearSelection();
        analyseGroup.SetControl(0, 0, AnalysisGearSelection);
        analyseGroup.SetAutoWidth(0);
        analyseGroup.WidthRatios[analyseGroup.ColumnCount - 1] = -1;
        AnalyseButton = new ButtonControl
                        {
                            Icon = Utils.LoadIcon("document_refresh"),
                            HintText = Resources.IDS_RefreshAnimationWindow,
                            MaxWidth = 200
                        };
        analyseGroup.SetControl(0, 1, AnalyseButton);
        analyseGroup.SetAutoWidth(1);

        // Plot precision has two entries. Index 0 (normal) maps to TypeCalculationPlot.Normal and
        // index 1 to TypeCalculationPlot.Specified.
        PlotPrecisionControl =
            new SelectControl
            {
                Label = Resources.IDS_BorderPrecision,
                LabelPosition = LabelPosition.OnTop,
                Mode = SelectControlMode.DropdownList
            };
        _normalPrecisionSelectItem = new SelectControlItem { Text = Resources.IDS_Normal };
        PlotPrecisionControl.Items.Add(_normalPrecisionSelectItem);
        _increasedPrecisionSelectItem = new SelectControlItem { Text = Resources.IDS_Increased };
        PlotPrecisionControl.Items.Add(_increasedPrecisionSelectItem);
        PlotGroupControl.Children.Add(PlotPrecisionControl);
        // Selecting index 0 before subscribing keeps the initial choice from raising InputChanged.
        // The slip-speed selector below follows the same order.
        PlotPrecisionControl.SelectedIndex = 0;
        PlotPrecisionControl.SelectedItemChanged += OnSelectedItemChanged;


        // The slip-speed plot type decides which data series and axis label UpdateSlipSpeedPlot
        // uses.
        SlipSpeedSelectControl =
            new SelectControl
            {
                Label = Resources.IDS_SlipSpeedPlotTypeLabel,
                LabelPosition = LabelPosition.OnTop,
                Mode = SelectControlMode.DropdownList
            };
        _absoluteSpeedSelectItem = new SelectControlItem { Text = Resources.IDS_AbsoluteSpeedPlotType };
        SlipSpeedSelectControl.Items.Add(_absoluteSpeedSelectItem);
        _slipCoefficientSelectItem = new SelectControlItem { Text = Resources.IDS_SlipCoefficientPlotType };
        SlipSpeedSelectControl.Items.Add(_slipCoefficientSelectItem);
        PlotGroupControl.Children.Add(SlipSpeedSelectControl);
        SlipSpeedSelectControl.SelectedIndex = 0;
        SlipSpeedSelectControl.SelectedItemChanged += OnSelectedItemChanged;

        // Only each unit's ShortName is used, as the axis unit text on the plots. No values are
        // converted here.
        Unit timeUnit = StandardUnits.Time.Second;
        Unit slipSpeedUnit = StandardUnits.Velocity.MillimeterPerSecond;
        Unit stressUnit = StandardUnits.Pressure.Megapascal;
        Unit lengthUnit = StandardUnits.Length.Millimeter;

        // Dock.Fill lets the table stretch with its host, and the 100x100 size is only a starting
        // size.
        GraphPanel = new TableLayoutPanel
                     {
                         Size = new System.Drawing.Size(100, 100),
                         RowCount = 2,
                         ColumnCount = 2,
                         Dock = DockStyle.Fill
                     };

        ContactLinePlot = new PlotControl(Resources.IDS_TimeLabel
                                          , timeUnit.ShortName
                                          , Resources.IDS_ContactLengthAxisLabel
                                          , lengthUnit.ShortName
                                         ) {Dock = DockStyle.Fill };
        GraphPanel.Controls.Add(ContactLinePlot, 0, 0);
        ContactStressPlot = new PlotControl(Resources.IDS_TimeLabel
                                            , timeUnit.ShortName
                                            , Resources.IDS_ContactStressAxisLabel
                                            , stressUnit.ShortName
                                            ) { Dock = DockStyle.Fill };
        GraphPanel.Controls.Add(ContactStressPlot, 1, 1);
        SlipSpeedPlot = new PlotControl(Resources.IDS_TimeLabel
                                        , timeUnit.ShortName
                                        , Resources.IDS_SlipSpeedAbsoluteAxisLabel
                                        , slipSpeedUnit.ShortName
                                        ) { Dock = DockStyle.Fill };
        GraphPanel.Controls.Add(SlipSpeedPlot, 1, 0);
        BendingStressPlot = new PlotControl(Resources.IDS_TimeLabel
                                            , timeUnit.ShortName
                                            , Resources.IDS_BendingStressAxisLabel
                                            , stressUnit.ShortName
                                            ) { Dock = DockStyle.Fill };
        GraphPanel.Controls.Add(BendingStressPlot, 0, 1);

        // Two equal 50% column styles split the width evenly between the plot columns. No row
        // styles are added.
        GraphPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        GraphPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        // The WinForms table is wrapped in a WinFormsWindow inside a NativeControl so it can sit
        // in the dialog's group children.
        NativeControl nativeGraphControl =
            new NativeControl
            {
                Label = Resources.IDS_Plots,
                LabelPosition = LabelPosition.Right,
                Window = new WinFormsWindow(GraphPanel)
            };
        PlotGroupControl.Children.Add(nativeGraphControl);
        // One row, two columns: the bending-stress extremum button is in column 0 and the
        // contact-stress one in column 1, both right-aligned.
        GridControl stressQualityPanel = new GridControl { ColumnCount = 2, RowCount = 1 };

        ViewBendingStressButton = new ButtonControl
                                  {
                                      Icon = Utils.LoadIcon("ShowExtremum"),
                                      HintText = Resources.IDS_MaximumBendingStressPosition,
                                      HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Right
                                  };

        stressQualityPanel.SetControl(0, 0, ViewBendingStressButton);

        ViewContactStressButton = new ButtonControl
                                  {
                                      Icon = Utils.LoadIcon("ShowExtremum"),
                                      HintText = Resources.IDS_MaximumContactStressPosition,
                                      HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Right
                                  };

        stressQualityPanel.SetControl(0, 1, ViewContactStressButton);
        PlotGroupControl.Children.Add(stressQualityPanel);
    }


    /// <summary>
    /// The slider, radio-button and select handlers all drop their arguments and raise InputChanged
    /// with this as sender, so subscribers cannot tell which control changed.
    /// </summary>
    private void OnSliderValueChanged(object? sender, SliderControlValueChangedEventArgs e)
    {
        InputChanged?.Invoke(this, EventArgs.Empty);
    }

    private void OnRadioButtonsValueChanged(object? sender, SelectControlItemChangedEventArgs e)
    {
        InputChanged?.Invoke(this, EventArgs.Empty);
    }


    /// <summary>
    /// Sets visibility from the pairing type and then has every group refresh its own state. For a
    /// rack pairing, the geometric analysis and plot groups are hidden and both tab controls jump
    /// to their second tab.
    /// </summary>
    public void UpdateAvailability()
    {
        bool isRack = GeometricParametersGroup.PairingTypeRadioBtns.SelectedEnum == GeneralUtils.Type.Rack;
        if (isRack)
        {
            GearingAnalysisGroup.IsVisible = false;
            using (GearingAnalysisTab.SuppressEvents())
            {
                // The tabs are not filled in this class. The count guard means that with fewer
                // than two tabs the selection is left alone instead of indexing out of range.
                if (GearingAnalysisTab.Tabs.Count >= 2)
                {
                    // Switching tabs while events are suppressed keeps the forced selection from
                    // reaching tab-change handlers.
                    GearingAnalysisTab.SelectedTab = GearingAnalysisTab.Tabs[1];
                }
            }
        }
        else
        {
            // Returning to a non-rack pairing only makes the group visible again. It does not
            // restore the tab that was selected before.
            GearingAnalysisGroup.IsVisible = true;
        }

        StandardGeomAnalysisControls.UpdateAvailability();
        // Geometric availability depends on the standard chosen in the accuracy controls, with the
        // 3D build mode fixed to Both as it was at construction.
        GeometricParametersGroup.UpdateAvalability(AccuracyAnalysisControl.StandardControl.SelectedEnum, BuildType3DSelectControl.BuildMode.Both);
        NominalGeneralParametersControls.UpdateAvailability();
        MainParametersGroup.UpdateAvailability();
        AccuracyAnalysisControl.UpdateAvailability();
        CorrectionParametersGroup.UpdateAvailability(isRack);
        ContourInputGroupControl.UpdateAvailability();
        BindingGridControl.UpdateAvailability();
        if (isRack)
        {
            PlotGroupControl.IsVisible = false;
            using (StrengthTabs.SuppressEvents())
            {
                if (StrengthTabs.Tabs.Count >= 2)
                {
                    StrengthTabs.SelectedTab = StrengthTabs.Tabs[1];
                }
            }
        }
        else
        {
            PlotGroupControl.IsVisible = true;
        }

        StandardizedOperatingGroup.UpdateAvailability(isRack);
        PrecisionParametersGroupControl.UpdateAvailability(isRack);
    }

    /// <summary>
    /// The tool parameter lists and the standard items are rebuilt before InputChanged is raised,
    /// so handlers read choices that match the new pairing. Passing null to
    /// PopulateStandardControlItems is what this handler does on every pairing change.
    /// </summary>
    private void OnPairingChanged(object? sender, SelectControlItemChangedEventArgs e)
    {
        PopulateToolParameters();
        StandardGeomAnalysisControls.PopulateStandardControlItems(null);
        InputChanged?.Invoke(this, EventArgs.Empty);
    }

    private void BuildToolControl()
    {
        ToolGroup = new ToolControlsGroup(this, GeometricParametersGroup);
    }


    private void OnSelectedItemChanged(object? sender, SelectControlItemChangedEventArgs e)
    {
        InputChanged?.Invoke(this, EventArgs.Empty);
    }


    private void PopulateToolParameters()
    {
        ToolGroup.PopulateToolParameters();
    }

    /// <summary>
    /// Fills the controls from the GearPair's stored parameters. Each selector, slider and count
    /// input is set inside SuppressEvents, so loading does not raise InputChanged through this
    /// class's handlers.
    /// </summary>
    internal void LoadDialogData(GearPair gearPair)
    {
        DialogData dialogData = gearPair.Parameters;
        GeometricParametersGroup.LoadData(gearPair);
        MainParametersGroup.LoadData(gearPair);
        using (PlotPrecisionControl.SuppressEvents())
        {
            // Enum values outside the two handled cases leave the current precision selection
            // unchanged. The same holds for the other switches in this method.
            switch (dialogData.TypeCalculationPlot)
            {
                case TypeCalculationPlot.Normal:
                    PlotPrecisionControl.SelectedItem = _normalPrecisionSelectItem;
                    break;
                case TypeCalculationPlot.Specified:
                    PlotPrecisionControl.SelectedItem = _increasedPrecisionSelectItem;
                    break;
            }
        }

        ToolGroup.LoadInput(gearPair);

        AccuracyAnalysisControl.LoadData(dialogData);

        CorrectionParametersGroup.LoadData(dialogData);

        ContourInputGroupControl.LoadData(dialogData.ContourInput);

        PrecisionParametersGroupControl.LoadData(gearPair);


        // The pair counts as an assembly when either the pinion's or the gear's parent load is
        // defined in an assembly. The same test is repeated in LoadDialogDataFromControls.
        bool isAssembly = false;
        if (dialogData.OnPluginBindingParam.PinionParent.OwnerLoad.IsDefineInAssembly
            || dialogData.OnPluginBindingParam.GearParent.OwnerLoad.IsDefineInAssembly)
        {
            isAssembly = true;
        }

        using (DriveParametersControl.ByDiagram.SuppressEvents())
        {
            using (DriveParametersControl.LoadObject.SuppressEvents())
            {
                // Both the checkbox and the enum selector are set with events off, before
                // UpdateData and SelectedAnalysisParameters are applied.
                DriveParametersControl.ByDiagram.IsChecked =
                    dialogData.OperatingCharacteristics.IsByDiagram ? true : false;
                DriveParametersControl.LoadObject.SelectedEnum = dialogData.OperatingCharacteristics.LoadObject;
            }
        }

        DriveParametersControl.SelectedAnalysisParameters =
            dialogData.OperatingCharacteristics.SelectedAnalysisParameters;
        // The fifth argument is false on this load path, while LoadDialogDataFromControls passes
        // true.
        DriveParametersControl.UpdateData(dialogData.OperatingCharacteristics.Power,
                                          dialogData.OperatingCharacteristics.Revolutions,
                                          dialogData.OperatingCharacteristics.Torque,
                                          dialogData.OperatingCharacteristics.IsByDiagram, false, isAssembly);

        using (ContactQualitySlider.SuppressEvents())
        {
            ContactQualitySlider.Value = dialogData.OperatingCharacteristics.ContactQuality;
        }

        using (SpurContactCalculationType.SuppressEvents())
        {
            switch (dialogData.TypeCalculationSpurGearContact)
            {
                case TypeCalculationSpurGearContact.Normal:
                    SpurContactCalculationType.SelectedItem = _normalContactCalculcationItem;
                    break;
                case TypeCalculationSpurGearContact.OnlyOneTooth:
                    SpurContactCalculationType.SelectedItem = _singleToothContactCalculcationItem;
                    break;

            }
        }



        StandardizedOperatingGroup.LoadData(dialogData);

        // The range is set before the value, so the stored selection is assigned against the saved
        // count. For example, 20 sections gives a range of 0 to 19 before SelectedEndSection is
        // applied.
        using (EndSectionSlider.SuppressEvents())
        {
            EndSectionSlider.Range =
                new Range(0, (double)dialogData.OperatingCharacteristics.EndSectionsCount - 1);
            EndSectionSlider.Value = dialogData.OperatingCharacteristics.SelectedEndSection;
        }

        using (GearingPositionSlider.SuppressEvents())
        {
            GearingPositionSlider.Range =
                new Range(0, (double)dialogData.OperatingCharacteristics.GearingPositionCount - 1);
            GearingPositionSlider.Value = dialogData.OperatingCharacteristics.SelectedGearingPosition;
        }

        // The count inputs are written after the slider ranges but hold the same counts the ranges
        // were built from.
        using (MaxEndSectionsControl.SuppressEvents())
        {
            using (MaxGearingPositionsControl.SuppressEvents())
            {
                MaxEndSectionsControl.Value = dialogData.OperatingCharacteristics.EndSectionsCount;
                MaxGearingPositionsControl.Value = dialogData.OperatingCharacteristics.GearingPositionCount;
            }
        }

        using (SlipSpeedSelectControl.SuppressEvents())
        {
            switch (dialogData.OperatingCharacteristics.SlipSpeedPlotType)
            {
                case SlipSpeedPlotType.AbsoluteSpeed:
                    SlipSpeedSelectControl.SelectedItem = _absoluteSpeedSelectItem;
                    break;
                case SlipSpeedPlotType.SlipSpeedCoefficient:
                    SlipSpeedSelectControl.SelectedItem = _slipCoefficientSelectItem;
                    break;
            }
        }

        // Each material picker shows the stored name, or falls back to the material of the
        // matching 3D fragment.
        LoadMaterial(PinionMaterialControl, gearPair.Pinion.Value,
                     gearPair.Parameters.OperatingCharacteristics.PinionMaterial);
        LoadMaterial(GearMaterialControl, gearPair.Gear.Value,
                     gearPair.Parameters.OperatingCharacteristics.GearMaterial);

        // Standard geometry analysis controls load from the whole GearPair, not just from
        // DialogData.
        StandardGeomAnalysisControls.LoadDialogData(gearPair);

        using (AnalysisGearSelection.SuppressEvents())
        {
            AnalysisGearSelection.SelectedEnum = dialogData.OperatingCharacteristics.AnalysisType;
        }

        // Maps the stored animation speed to one of the three icon items.
        switch (dialogData.AnimationSpeed)
        {
            case AnimationSpeed.HalfSpeed:
                AnimationSpeedControl.SelectedItem = _halfSpeedItemItem;
                break;
            case AnimationSpeed.Regular:
                AnimationSpeedControl.SelectedItem = _regularSpeedItem;
                break;
            case AnimationSpeed.Double:
                AnimationSpeedControl.SelectedItem = _doubleSpeedItem;
                break;
        }
    }




    /// <summary>
    /// Prefers the name saved in the dialog data. If that is null or empty, it uses the name of the
    /// fragment's material. A null fragment or a missing material gives an empty string. The direct
    /// cast to Operation throws for a non-null fragment of another type.
    /// </summary>
    private void LoadMaterial(MaterialControl materialControl, Fragment3D fragment, GearMaterial gearMaterial)
    {
        string? name = gearMaterial.Name;
        if (string.IsNullOrEmpty(gearMaterial.Name))
        {
            name = ((Operation) fragment)?.Material?.Name ?? "";

        }

        materialControl.SetMaterialName(name, true);
    }

    /// <summary>
    /// The reverse of LoadDialogData: reads every control back into the GearPair's DialogData and
    /// related objects. Selector mappings compare item references, so an unmatched selection leaves
    /// the stored value as it was.
    /// </summary>
    internal void LoadDialogDataFromControls(GearPair gearPair)
    {
        DialogData dialogData = gearPair.Parameters;
        // The main parameters are saved before the geometric ones, which is the reverse of the
        // load order.
        MainParametersGroup.SaveFromControls(gearPair);
        GeometricParametersGroup.SaveFromControls(gearPair);
        if (PlotPrecisionControl.SelectedItem == _normalPrecisionSelectItem)
        {
            dialogData.TypeCalculationPlot = TypeCalculationPlot.Normal;
        }
        else if (PlotPrecisionControl.SelectedItem == _increasedPrecisionSelectItem)
        {
            dialogData.TypeCalculationPlot = TypeCalculationPlot.Specified;
        }
       
        AccuracyAnalysisControl.LoadDataFromControls(dialogData);
        CorrectionParametersGroup.LoadDataFromControls(dialogData);
        ContourInputGroupControl.LoadDataFromControls(dialogData.ContourInput);
        ToolGroup.SaveFromControls(gearPair);
        PrecisionParametersGroupControl.SaveFromControls(gearPair);
       
        // Both materials are replaced with new GearMaterial instances carrying only the picker's
        // name.
        dialogData.OperatingCharacteristics.PinionMaterial = new GearMaterial { Name = PinionMaterialControl.MaterialName };
        dialogData.OperatingCharacteristics.GearMaterial = new GearMaterial { Name = GearMaterialControl.MaterialName };


        bool isAssembly = false;
        if (dialogData.OnPluginBindingParam.PinionParent.OwnerLoad.IsDefineInAssembly
            || dialogData.OnPluginBindingParam.GearParent.OwnerLoad.IsDefineInAssembly)
        {
            isAssembly = true;
        }


        // An indeterminate (null) checkbox state is stored as false.
        dialogData.OperatingCharacteristics.IsByDiagram = DriveParametersControl.ByDiagram.IsChecked.GetValueOrDefault();
        dialogData.OperatingCharacteristics.LoadObject = DriveParametersControl.LoadObject.SelectedEnum;
        // The slider value is stored as it stands, within the 10 to 100 range set at construction.
        dialogData.OperatingCharacteristics.ContactQuality = ContactQualitySlider.Value;
        dialogData.OperatingCharacteristics.SelectedAnalysisParameters =
            DriveParametersControl.SelectedAnalysisParameters;
        DriveParametersControl.UpdateData(dialogData.OperatingCharacteristics.Power,
                                          dialogData.OperatingCharacteristics.Revolutions,
                                          dialogData.OperatingCharacteristics.Torque,
                                          dialogData.OperatingCharacteristics.IsByDiagram, true, isAssembly);

        if (SpurContactCalculationType.SelectedItem == _normalContactCalculcationItem)
        {
            dialogData.TypeCalculationSpurGearContact = TypeCalculationSpurGearContact.Normal;
        }
        else if (SpurContactCalculationType.SelectedItem == _singleToothContactCalculcationItem)
        {
            dialogData.TypeCalculationSpurGearContact = TypeCalculationSpurGearContact.OnlyOneTooth;
        }

        StandardizedOperatingGroup.LoadDialogDataFromControls(dialogData);

        // The slider ranges are re-derived from the current count inputs before the counts and
        // selected positions are read below, so the stored range matches the stored count.
        UpdateSliderLimits();
               

        // Values are rounded before the int cast. Math.Round rounds halves to even, so 20.6
        // becomes 21 and 20.5 becomes 20.
        dialogData.OperatingCharacteristics.EndSectionsCount = (int)System.Math.Round(MaxEndSectionsControl.Value);
        dialogData.OperatingCharacteristics.SelectedEndSection = (int)System.Math.Round(EndSectionSlider.Value);
        dialogData.OperatingCharacteristics.GearingPositionCount = (int)System.Math.Round(MaxGearingPositionsControl.Value);
        dialogData.OperatingCharacteristics.SelectedGearingPosition = (int)System.Math.Round(GearingPositionSlider.Value);

        if (SlipSpeedSelectControl.SelectedItem == _absoluteSpeedSelectItem)
        {
            dialogData.OperatingCharacteristics.SlipSpeedPlotType = SlipSpeedPlotType.AbsoluteSpeed;
        }
        else if (SlipSpeedSelectControl.SelectedItem == _slipCoefficientSelectItem)
        {
            dialogData.OperatingCharacteristics.SlipSpeedPlotType = SlipSpeedPlotType.SlipSpeedCoefficient;
        }
        // The analysis type is read from the gear selection control as an enum, without reference
        // mapping.
        dialogData.OperatingCharacteristics.AnalysisType = AnalysisGearSelection.SelectedEnum;

        StandardGeomAnalysisControls.LoadDialogDataFromControls(gearPair);

        if (AnimationSpeedControl.SelectedItem == _halfSpeedItemItem)
        {
            dialogData.AnimationSpeed = AnimationSpeed.HalfSpeed;
        }
        else if (AnimationSpeedControl.SelectedItem == _regularSpeedItem)
        {
            dialogData.AnimationSpeed = AnimationSpeed.Regular;
        }
        else if (AnimationSpeedControl.SelectedItem == _doubleSpeedItem)
        {
            dialogData.AnimationSpeed = AnimationSpeed.Double;
        }
    }

    /// <summary>
    /// The binding group is given the geometric, select and main groups. It then serves as both the
    /// center-distance and the model-type availability source for those groups.
    /// </summary>
    private void BuildBindingControl()
    {
        BindingGridControl = new GearingBindingGroup(GeometricParametersGroup, BindingObjectSelectConrol, MainParametersGroup, this);
        MainParametersGroup.CenterDistanceAvailable = BindingGridControl;
        GeometricParametersGroup.ModelTypesAvailable = BindingGridControl;
    }

    /// <summary>
    /// The contour group is tied to the geometric group's source-contour combo box.
    /// </summary>
    private void BuildContourCharacteristicsGrid()
    {
        ContourInputGroupControl = new ContourInputGroupControl(_standardValuesLoader, this, GeometricParametersGroup.SourceContourComboBox);
    }


    private void BuildStandardGrid()
    {
        // The geometric group uses BuildMode.Both here, matching the mode passed in
        // UpdateAvailability.
        GeometricParametersGroup = new GeometricParametersGroup(_standardValuesLoader, this, BuildType3DSelectControl.BuildMode.Both);
    }

    private void BuildBindingSelectConrol()
    {
        BindingObjectSelectConrol = new GearingBindingObjectSelectConrol();
    }

    private void BuildMainParametersGrid()
    {
        MainParametersGroup = new MainParametersGroup(this, _document, GeometricParametersGroup.ModelRadioBtns,
                                                      GeometricParametersGroup.CalcOffsetsGroup,
                                                      GeometricParametersGroup.GeometricCalcStandardSelectControl,
                                                      GeometricParametersGroup.PairingTypeRadioBtns, BindingObjectSelectConrol.Pinion,
                                                      BindingObjectSelectConrol.Gear);
    }

    /// <summary>
    /// Builds the geometric analysis group: three disabled result fields, the preview and its drag
    /// splitter, a row of four animation buttons, a row of four action buttons and the speed
    /// selector. It also creates both tab controls, which stay empty here.
    /// </summary>
    private void BuildMeshingAnalysisGridControl()
    {
        GearingAnalysisTab = new TabControl();
        StrengthTabs = new TabControl();


        GearingAnalysisGroup = new GroupControl
                               {
                                   Orientation = GroupControlOrientation.Horizontal,
                                   Label = Resources.IDS_GeomerticalAnalysisLabel,
                                   MinWidth = 50,
                               };

        // Displays the gearing angle in degrees. LoadFromIntermediate converts it from radians
        // before setting it.
        GearingAngleControl =
            new NumericInputControl { Label = Resources.IDS_GearingAngle, IsEnabled = false, Unit = StandardUnits.Angle.Degree, };
        Utils.SetNumericPrecisionByGeneralSettings(GearingAngleControl);
        GearingAnalysisGroup.Add(GearingAngleControl);
        // Both gearing coefficients are display-only and accept values from 1 upward, with numeric
        // precision taken from the general settings.
        TransverseGearingCoefficientControl =
            new NumericInputControl
            {
                Label = Resources.IDS_TransverseGearingCoefficient, IsEnabled = false, Range = new Range(1, double.MaxValue)
            };
        Utils.SetNumericPrecisionByGeneralSettings(TransverseGearingCoefficientControl);
        GearingAnalysisGroup.Children.Add(TransverseGearingCoefficientControl);
        GeneralGearingCoefficientControl =
            new NumericInputControl
            {
                Label = Resources.IDS_GeneralGearingCoefficient, IsEnabled = false, Range = new Range(1, double.MaxValue)
            };
        Utils.SetNumericPrecisionByGeneralSettings(GeneralGearingCoefficientControl);
        GearingAnalysisGroup.Children.Add(GeneralGearingCoefficientControl);
        // The preview's minimum height equals MinimumPreviewHeight, matching the floor used by the
        // drag and toggle handlers.
        GearingPreviewControl = new Control { MinimumSize = new Size(50, MinimumPreviewHeight), DrawPaperBorder = false , Border = false};
        WinFormsWindow gearingPreviewControlWindow = new WinFormsWindow(GearingPreviewControl);
        PreviewNativeControl = new NativeControl { Window = gearingPreviewControlWindow };
        GearingAnalysisGroup.Children.Add(PreviewNativeControl);
        // A 3-pixel WPF thumb with a vertical-resize cursor acts as the splitter under the
        // preview.
        Thumb splitter = new Thumb();
        splitter.Height = 3;
        splitter.Cursor = System.Windows.Input.Cursors.SizeNS;
        splitter.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
        // WeakEventManager keeps only a weak reference to the handler's target, so the splitter's
        // subscription does not keep this object alive.
        System.Windows.WeakEventManager<Thumb, DragDeltaEventArgs>.AddHandler(splitter, nameof(Thumb.DragDelta), OnThumbDragDelta);
        NativeControl splitterControl =
            new NativeControl()
            {
                Window = new WPFWindow(splitter)
            };

        GearingAnalysisGroup.Children.Add(splitterControl);

        StartForwardAnimationControl =
            new ButtonControl { Icon = Utils.LoadIcon("startsimulation"), HintText = Resources.IDS_StartAnimation };

        StopForwardAnimationControl =
            new ButtonControl { Icon = Utils.LoadIcon("stopsimulation"), HintText = Resources.IDS_StopAnimation };
        PreviousStepAnimationControl =
            new ButtonControl
            {
                Icon = Utils.LoadIcon("stepbacksimulation"),
                HintText = Resources.IDS_StepBackward
            };
        NextStepAnimationControl =
            new ButtonControl { Icon = Utils.LoadIcon("stepsimulation"), HintText = Resources.IDS_StepForward };
        // The four animation buttons are packed into one compact, left-aligned horizontal grid.
        GridControl resolveButtonGroupControl =
            TFlexUtils.GetCompactHorizontalGridControl(StartForwardAnimationControl, StopForwardAnimationControl,
                                                  PreviousStepAnimationControl, NextStepAnimationControl);
        resolveButtonGroupControl.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Left;
        GearingAnalysisGroup.Children.Add(resolveButtonGroupControl);
        Build2DModelControl =
            new ButtonControl { Icon = Utils.LoadIcon("document_refresh"), HintText = Resources.IDS_RefreshAnimationWindow };
        ToggleAnimationZoomControl =
            new ButtonControl
            {
                Icon = Utils.LoadIcon("zoom"),
                HintText = Resources.IDS_Zoom
            };
        NextIntersection = new ButtonControl();
        ResizePreviewControl = new ButtonControl()
                               {
                                   Icon = Utils.LoadIcon("expand"),
                                   HintText = Resources.IDS_ExpandView
                               };

        // The refresh, zoom, NextIntersection and resize buttons share a second compact row.
        GridControl actionButtonGroupControl =
            TFlexUtils.GetCompactHorizontalGridControl(Build2DModelControl, ToggleAnimationZoomControl,
                                                  NextIntersection, ResizePreviewControl);
        actionButtonGroupControl.HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Left;

        GearingAnalysisGroup.Children.Add(actionButtonGroupControl);

        // An icon-only list with half, regular and double speed. Regular is selected as soon as it
        // is added, before the double item exists, and the handler is only attached in the
        // constructor.
        AnimationSpeedControl = new SelectControl
                                {
                                    Mode = SelectControlMode.IconList,
                                    HorizontalAlignment = TFlex.Dialogs.HorizontalAlignment.Left
                                };
        _halfSpeedItemItem = new SelectControlItem
                             {
                                 Icon = Utils.LoadIcon("speedx05")
                             };

        AnimationSpeedControl.Items.Add(_halfSpeedItemItem);
        _regularSpeedItem = new SelectControlItem
                            {
                                Icon = Utils.LoadIcon("speedx1")
                            };

        AnimationSpeedControl.Items.Add(_regularSpeedItem);
        AnimationSpeedControl.SelectedItem = _regularSpeedItem;
        _doubleSpeedItem = new SelectControlItem()
                           {
                                Icon = Utils.LoadIcon("speedx2"),
                           };

        AnimationSpeedControl.Items.Add(_doubleSpeedItem);

        GearingAnalysisGroup.Children.Add(AnimationSpeedControl);
    }

    /// <summary>
    /// Grows or shrinks the preview by the drag amount rounded up, clamped below at 150 but with no
    /// upper limit. From 150, a drag of -3.4 gives 147, which is clamped to 150, and a drag of +2.2
    /// gives 153.
    /// </summary>
    private void OnThumbDragDelta(object sender, DragDeltaEventArgs e)
    {
        int newHeight = GearingPreviewControl.Size.Height + (int)System.Math.Ceiling(e.VerticalChange);
        if (newHeight < MinimumPreviewHeight)
        {
            newHeight = MinimumPreviewHeight;
        }
        GearingPreviewControl.Size = 
            new Size(GearingPreviewControl.Size.Width, newHeight );
    }

    /// <summary>
    /// Loads the binding controls. The preview is updated only when both 2D fragments exist, even
    /// though UpdatePreview itself reads only the pinion.
    /// </summary>
    public void LoadData(GearPair pair)
    {
        BindingGridControl.LoadData(pair, _document);
        if (pair.Pinion2D.GetValue() != null && pair.Gear2D.GetValue() != null)
        {
            UpdatePreview(pair);
        }
    }

    /// <summary>
    /// Wraps the writes in BeginChanges and ApplyChanges when the pair has a change handler.
    /// Without a handler, the writes still happen and the method returns early.
    /// </summary>
    internal void UpdateGearPairFromControls(GearPair gearPair)
    {
        DocumentChangesHandler? handler = gearPair.DocumentChangeHandler;
        handler?.BeginChanges();
        // Binding objects are written before the dialog parameters.
        BindingGridControl.UpdataGearPairFromControls(gearPair, _document);
        LoadDialogDataFromControls(gearPair);

        if (handler == null)
        {
            return;
        }

        handler.ApplyChanges();
    }

    /// <summary>
    /// Locks the geometric, main and binding controls that apply to a pair being edited.
    /// </summary>
    internal void LockControlsForEditMode(GearPair gearPair)
    {
        GeometricParametersGroup.LockControlsForEditMode(gearPair);
        MainParametersGroup.LockControlsForEditMode(gearPair);
        BindingGridControl.LockControlsForEditMode();
    }

    /// <summary>
    /// Points the preview at the document and page that hold the pinion's 2D fragment, then fits
    /// the view. A null pair, a missing pinion or a disposed fragment clears both, leaving the
    /// preview blank.
    /// </summary>
    internal void UpdatePreview(GearPair gearPair)
    {
        void Exit()
        {
            GearingPreviewControl.Document = null;
            GearingPreviewControl.Page = null;
        }

        if (gearPair != null && gearPair.Pinion2D.GetValue() != null)
        {
            TFlex.Model.Model2D.Fragment pinion = gearPair.Pinion2D.Value;
            if (!pinion.IsDisposed)
            {
                GearingPreviewControl.Document = pinion.Document;
                GearingPreviewControl.Page = pinion.Page;
                GearingPreviewControl.ZoomLimits();
                
            }
            else
            {
                Exit();
            }
        }
        else
        {
            Exit();
        }
    }

    /// <summary>
    /// Shows the results of a calculation: the message, the gearing angle and coefficients, and
    /// power values, followed by each group's own result loading. Sections whose result objects are
    /// null are skipped and keep their previous display.
    /// </summary>
    internal void LoadFromIntermediate(GearData gearData, InputParametersGostDefine? standardizedInputParameters,
                                       DialogData data)
    {
        LoadMessage(gearData.ResultMessage);
        GearingBorders? gearingBorders = gearData.GearingBorders;
        if (gearingBorders != null)
        {
            GearingAngleControl.Set(gearingBorders.GearingAngle.RadiansToDegree(), false);
        }
        if (gearData.GearingCoefficients != null)
        {
            // The coefficients are written with events off and any variable binding cleared, so
            // the fields show the computed numbers.
            using (TransverseGearingCoefficientControl.SuppressEvents())
            {
                using (GeneralGearingCoefficientControl.SuppressEvents())
                {
                    TransverseGearingCoefficientControl.Value = gearData.GearingCoefficients.TransverseGearingCoefficient;
                    TransverseGearingCoefficientControl.Variable = null;
                    GeneralGearingCoefficientControl.Value = gearData.GearingCoefficients.GeneralGearingCoefficient;
                    GeneralGearingCoefficientControl.Variable = null;
                }
            }
        }

        if (gearData.PowerCharacteristics != null)
        {
            // Power, torque and speed arrive in watts, newton-metres and rpm. They are converted
            // into whatever unit each control currently uses before SetIfUnchecked.
            DriveParametersControl.DrivePowerControl.SetIfUnchecked(
                StandardUnits.Power.Watt.ConvertTo(DriveParametersControl.DrivePowerControl.Unit, gearData.PowerCharacteristics.Power), true);
            DriveParametersControl.TorqueControl.SetIfUnchecked(
                StandardUnits.Torque.NewtonMeter.ConvertTo(DriveParametersControl.TorqueControl.Unit, gearData.PowerCharacteristics.Torque), true);
            DriveParametersControl.RevolutionsControl.SetIfUnchecked(
                StandardUnits.AngularVelocity.RevolutionsPerMinute.ConvertTo(DriveParametersControl.RevolutionsControl.Unit, gearData.PowerCharacteristics.Revolution), true);
        }


        // The groups receive both the computed GearData and the DialogData.
        AccuracyAnalysisControl.LoadFromIntermediate(gearData, data);

        StandardizedOperatingGroup.LoadFromIntermediate(gearData, data);

        MainParametersGroup.LoadFromIntermediate(gearData);

        CorrectionParametersGroup.LoadFromIntermediate(gearData, data);

        PowerCharacteristicControls.LoadFromIntermediate(gearData, data);

        StandardGeomAnalysisControls.LoadFromIntermediate(gearData, standardizedInputParameters, data);

        NominalGeneralParametersControls.LoadFromData(data, gearData);

        BindingGridControl.LoadFromIntermediate(data, gearData);

        GeometricParametersGroup.LoadFromIntermediate(gearData);

    }

    /// <summary>
    /// A null message is shown as ResultMessage.OK. A new view model is created on each call in
    /// both cases.
    /// </summary>
    public void LoadMessage(ResultMessage message)
    {
        if (message != null)
        {
            CalculationMessageWpfControl.VM = new CalculationMessageVM(message);
        }
        else
        {
            CalculationMessageWpfControl.VM = new CalculationMessageVM(ResultMessage.OK);
        }
    }

    /// <summary>
    /// Each label is set before its graph because UpdateGraph ends with Redraw. The selected
    /// gearing position is highlighted on all four plots.
    /// </summary>
    internal void RedrawPlots(AnalysisPlotData plotData, OperatingCharacteristics operatingCharacteristics)
    {
        UpdateGraph(ContactLinePlot, plotData.ContactLineLength, operatingCharacteristics.SelectedGearingPosition);
        UpdateGraphLabel(ContactStressPlot, Resources.IDS_MaximumContactStressAxisLabel, plotData.MaximumContactStress);
        UpdateGraph(ContactStressPlot, plotData.ContactStress, operatingCharacteristics.SelectedGearingPosition);
        UpdateSlipSpeedPlot(plotData, operatingCharacteristics);
        UpdateGraphLabel(BendingStressPlot, Resources.IDS_MaximumBendingStressAxisLabel, plotData.MaximumBendingStress);
        UpdateGraph(BendingStressPlot, plotData.BendingStress, operatingCharacteristics.SelectedGearingPosition);
    }

    /// <summary>
    /// Any plot type other than AbsoluteSpeed draws the slip coefficients with no unit on the axis.
    /// AbsoluteSpeed draws SlipSpeed in mm/s.
    /// </summary>
    private void UpdateSlipSpeedPlot(AnalysisPlotData plotData, OperatingCharacteristics operatingCharacteristics)
    {
        Unit slipSpeedUnit = StandardUnits.Velocity.MillimeterPerSecond;

        switch (operatingCharacteristics.SlipSpeedPlotType)
        {
            case SlipSpeedPlotType.AbsoluteSpeed:
            {
                SlipSpeedPlot.SetVerticalAxisLabels(Resources.IDS_SlipSpeedAbsoluteAxisLabel, slipSpeedUnit.ShortName);
                UpdateGraph(SlipSpeedPlot, plotData.SlipSpeed, operatingCharacteristics.SelectedGearingPosition);
                break;
            }
            default:
            {
                SlipSpeedPlot.SetVerticalAxisLabels(Resources.IDS_SlipSpeedCoefficientAxisLabel, null);
                UpdateGraph(SlipSpeedPlot, plotData.SlipSpeedCoefficients, operatingCharacteristics.SelectedGearingPosition);
                break;
            }
        }
    }

    /// <summary>
    /// A value of exactly 0 clears the label. Other values are shown as "label=" followed by the
    /// value formatted by ToString(2, false). A null control is ignored.
    /// </summary>
    private void UpdateGraphLabel(PlotControl control, string label, double value)
    {
        if (control != null)
        {
            if (value != 0)
            {
                control.DisplayedLabelText = $"{label}={value.ToString(2, false)}";
            }
            else
            {
                control.DisplayedLabelText = "";
            }
        }
    }

    /// <summary>
    /// Replaces each coordinate that fails IsValid with 0 and keeps the other. A point whose X
    /// fails IsValid becomes (0, Y).
    /// </summary>
    private Drawing.Point ClampPoint(Drawing.Point point)
    {
        double x = point.X;
        double y = point.Y;
        if (!x.IsValid())
        {
            x = 0.0;
        }
        if (!y.IsValid())
        {
            y = 0.0;
        }

        return new Point(x, y);
    }

    /// <summary>
    /// Copies the graph's points and extremum through ClampPoint and highlights the point at
    /// highlightedIndex if it exists. With 30 points, index 30 or the default -1 sets no highlight,
    /// and HighlightedPoint keeps its old value. A null graph empties the plot, and Redraw runs in
    /// both cases.
    /// </summary>
    private void UpdateGraph(PlotControl control, AnalysisGraph graph, int highlightedIndex = -1)
    {
        if (graph != null)
        {
            control.Points = graph.Points.Select(p => ClampPoint(p)).ToList();
            control.Extremum = ClampPoint(graph.Extremum);
            if (0 <= highlightedIndex && highlightedIndex < control.Points.Count)
            {
                control.HighlightedPoint = control.Points[highlightedIndex];
            }
        }
        else
        {
            control.Points = new List<Point>();
            control.Extremum = new Point();
            control.HighlightedPoint = new Point();
        }

        control.Redraw();
    }

    /// <summary>
    /// Each slider runs from 0 to its count minus 1, so a count of 20 gives positions 0 to 19.
    /// </summary>
    internal void UpdateSliderLimits()
    {
        EndSectionSlider.Range = new Range(0, (double) MaxEndSectionsControl.Value - 1);
        GearingPositionSlider.Range = new Range(0, (double) MaxGearingPositionsControl.Value - 1);
    }

    /// <summary>
    /// The dialog data is loaded first, then the binding and preview, and availability is
    /// recomputed last from the loaded pairing.
    /// </summary>
    internal void UpdateFromModel(GearPair gearPair)
    {
        LoadDialogData(gearPair);

        LoadData(gearPair);
        UpdateAvailability();
    }

    internal void ShowCalculatedShifts(GearData gearData)
    {
        MainParametersGroup.ShowCalculateedShifts(gearData);
    }

    private readonly StandardValuesLoader _standardValuesLoader;

    /// <summary>
    /// Raised with this as sender by the internal control handlers, and with the caller's sender by
    /// TriggerInputChanged.
    /// </summary>
    public event EventHandler InputChanged;

    /// <summary>
    /// Availability is refreshed before raising, so handlers see visibility that matches the
    /// current inputs. It is refreshed again afterwards so that any control changes the handlers
    /// made are reflected.
    /// </summary>
    public void TriggerInputChanged(object sender)
    {

        UpdateAvailability();
        InputChanged?.Invoke(sender, EventArgs.Empty);
        UpdateAvailability();
    }
}
}
