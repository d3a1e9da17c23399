/*
 * Builds the taper-key dialog pages of a key joint calculation, plus a line chart control and a
 * set of labelled enum selectors used by those pages. KeyJointTaperDialog creates its assembly,
 * tool, geometry and strength sub-dialogs with one shared DialogEvents and adds their parents as
 * properties-window tabs. UpdateData calls pass down that tree, and each level checks
 * handler.IsSaved to choose the direction. When it is true, control values are written into
 * handler.Input.Taper; otherwise model values are loaded into the controls and visibility is
 * recomputed. The chart is used in a fixed order: fill Series and the axis texts, call
 * FinishSetup, then call Redraw whenever the points change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using TFlex.Command;
using TFlex.Drawing;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Point = TFlex.Drawing.Point;
using ScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility;
using TabControl = TFlex.Dialogs.TabControl;
using UserControl = System.Windows.Controls.UserControl;
namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// One curve of the chart. Redraw copies Points into the matching OxyPlot line series and draws
    /// a triangle marker in Color at Points[ExtremumIndex]. The default of -1, or any index outside
    /// Points, means no marker is drawn.
    /// </summary>
    internal class PlotSeries
    {
        internal OxyColor Color { get; set; } = OxyColors.Blue;

        internal List<Point> Points { get; set; } = new List<Point>();

        internal int ExtremumIndex { get; set; } = -1;
    }

    /// <summary>
    /// Text for one chart axis. FinishSetup copies Title and UnitLabel into the OxyPlot axis once,
    /// so changes made after FinishSetup do not reach the chart.
    /// </summary>
    internal class PlotAxis
    {
        internal string Title { get; set;}

        internal string UnitLabel { get; set; }
    }

    /// <summary>
    /// WinForms OxyPlot view that draws the PlotSeries list with arrow-tipped axes and no zoom or
    /// pan. CreateNative wraps the view so a TFlex dialog can host it.
    /// </summary>
    internal class PlotWinFormsControl : BasePlotView
    {
        #region Properties

        /// <summary>
        /// Must be complete before FinishSetup, because FinishSetup creates one LineSeries per
        /// entry and Redraw pairs Series[i] with Model.Series[i] by position.
        /// </summary>
        internal List<PlotSeries> Series { get; } = new List<PlotSeries>();

        internal PlotAxis HorizontalAxis { get; } = new PlotAxis();

        internal PlotAxis VerticalAxis { get; set; } = new PlotAxis();

        #endregion

        public PlotWinFormsControl()
        {
            // The OxyThickness order is left, top, right, bottom, so the 60 units on the left
            // leave room for the vertical axis labels and title. A zero border removes the frame
            // around the plot area, leaving only the two arrow axis lines.
            Model = new PlotModel
            {
                PlotMargins = new OxyThickness(60, 25, 10, 35),
                PlotAreaBorderThickness = new OxyThickness(0)
            };
        }

        #region Methods

        /// <summary>
        /// Creates the bottom and left axes from HorizontalAxis and VerticalAxis and one line
        /// series per PlotSeries, then sets the docking and size. Axes are appended without
        /// clearing Model.Axes, while Model.Series is cleared before the series are rebuilt.
        /// </summary>
        internal void FinishSetup()
        {
            var horizontalAxis = new ArrowAxis
                                 {
                                     Title = HorizontalAxis.Title,
                                     Unit = HorizontalAxis.UnitLabel,
                                     Position = AxisPosition.Bottom,
                                     AxislineThickness = 1,
                                     AxislineStyle = LineStyle.Solid,
                                     ClipTitle = false,
                                     IsPanEnabled = false,
                                     IsZoomEnabled = false,
                                     MaximumPadding = .1,
                                     MinimumPadding = .1
                                 };
            Model.Axes.Add(horizontalAxis);

            var verticalAxis = new ArrowAxis
                               {
                                   Title = VerticalAxis.Title,
                                   Unit = VerticalAxis.UnitLabel,
                                   ClipTitle = false,
                                   Position = AxisPosition.Left,
                                   AxislineThickness = 1,
                                   AxislineStyle = LineStyle.Solid,
                                   IsPanEnabled = false,
                                   IsZoomEnabled = false,
                                   MaximumPadding = .2,
                                   MinimumPadding = .1
                               };

            Model.Axes.Add(verticalAxis);

            Model.Series.Clear();
            foreach (var series in Series)
            {
                // Each series gets only its color here; its points arrive later in Redraw.
                Model.Series.Add(new LineSeries
                                 {
                                     Color = series.Color,
                                     TrackerFormatString = "({2:0.##}; {4:0.##})"
                                 });
            }

            // Docking to the bottom makes the parent set the width, so only the 300 height of the
            // initial size persists in practice.
            Dock = DockStyle.Bottom;
            Location = new System.Drawing.Point(0, 0);
            Size = new System.Drawing.Size(200, 300);
            TabIndex = 0;
        }

        /// <summary>
        /// Each call creates a new NativeControl and WinFormsWindow around this same view instance.
        /// </summary>
        internal NativeControl CreateNative()
        {
            return new NativeControl
                   {
                       Window = new WinFormsWindow(this)
                   };
        }

        /// <summary>
        /// Rebuilds all chart content from Series: annotations are cleared first so markers from a
        /// previous call do not remain, and each line's points are replaced rather than appended.
        /// </summary>
        internal void Redraw()
        {
            Model.Annotations.Clear();
            for (var i = 0; i < Series.Count; i++)
            {
                var series = Series[i];

                // fill data points
                if (Model.Series[i] is LineSeries lineSeries)
                {
                    lineSeries.Points.Clear();
                    foreach (var point in series.Points)
                    {
                        lineSeries.Points.Add(new DataPoint(point.X, point.Y));
                    }
                }

                // create extremum point
                if (0 <= series.ExtremumIndex && series.ExtremumIndex < series.Points.Count)
                {
                    var pointAnnotation = new PointAnnotation
                                          {
                                              X = series.Points[series.ExtremumIndex].X,
                                              Y = series.Points[series.ExtremumIndex].Y,
                                              Shape = MarkerType.Triangle,
                                              Fill = series.Color
                                          };
                    Model.Annotations.Add(pointAnnotation);
                }
            }

            // Passing true makes OxyPlot re-read the series data before repainting, which is
            // needed because Points were changed in place.
            Model.InvalidatePlot(true);
        }

        #endregion
    }

    /// <summary>
    /// Like the other selectors below, it only fixes the enum type, passes
    /// KeyJointNames.GetDescription as the text source for items and sets the label from resources.
    /// </summary>
    internal class CalculationTargetSelectControl : EnumSelectControl<CalculationTarget>
    {
        public CalculationTargetSelectControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget;
        }
    }

    internal class WoodruffCalculationTargetSelectControl : EnumSelectControl<CalculationTargetForWoodruffKey>
    {
        public WoodruffCalculationTargetSelectControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget;
        }
    }

    internal class TangentialCalculationTargetSelectControl : EnumSelectControl<CalculationTargetForTangentialKey>
    {
        public TangentialCalculationTargetSelectControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_CalculationTarget;
        }
    }

    internal class ParallelCalculationMethodSelectControl : EnumSelectControl<CalculationMethodForParallelKey>
    {
        /// <summary>
        /// Unlike the target and load selectors, the calculation-method selectors pass a second
        /// base argument: an item set obtained from EnumItemUtils for their key type.
        /// </summary>
        public ParallelCalculationMethodSelectControl() : base(KeyJointNames.GetDescription, EnumItemUtils.GetParallelKeyCalc())
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod;
        }
    }

    internal class WoodruffCalculationMethodSelectControl : EnumSelectControl<CalculationMethodForWoodruffKey>
    {
        public WoodruffCalculationMethodSelectControl() : base(KeyJointNames.GetDescription, EnumItemUtils.GetWoodruffKeyCalc())
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod;
        }
    }

    internal class TaperCalculationMethodSelectControl : EnumSelectControl<CalculationMethodForTaperKey>
    {
        public TaperCalculationMethodSelectControl() : base(KeyJointNames.GetDescription, EnumItemUtils.GetTaperKeyCalc())
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod;
        }
    }

    internal class TangentialCalculationMethodSelectControl : EnumSelectControl<CalculationMethodForTangentialKey>
    {
        public TangentialCalculationMethodSelectControl() : base(KeyJointNames.GetDescription, EnumItemUtils.GetTangentialKeyCalc())
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod;
        }
    }

    internal class CylindricalCalculationMethodSelectControl : EnumSelectControl<CalculationMethodForCylindricalKey>
    {
        public CylindricalCalculationMethodSelectControl() : base(KeyJointNames.GetDescription, EnumItemUtils.GetCylindricalKeyCalc())
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_CalculationMethod;
        }
    }

    internal class MaxInterferenceFitCalculationPrincipleControl : EnumSelectControl<MaxInterferenceFitCalculationPrinciple>
    {
        public MaxInterferenceFitCalculationPrincipleControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_FrictionTorqueCalculation;
        }
    }

    internal class TypeOfLoadOfDrivingMachineSelectControl : EnumSelectControl<TypeOfLoadOfDrivingMachine>
    {
        public TypeOfLoadOfDrivingMachineSelectControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_DrivingLoadType;
        }
    }

    internal class TypeOfLoadOfDrivenMachineSelectControl : EnumSelectControl<TypeOfLoadOfDrivenMachine>
    {
        public TypeOfLoadOfDrivenMachineSelectControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_DrivenLoadType;
        }
    }

    internal class TypeOfLoadSelectControl : EnumSelectControl<TypeOfLoad>
    {
        public TypeOfLoadSelectControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_TypeOfLoad;
        }
    }

    internal class KeyMaterialTypeSelectControl : EnumSelectControl<KeyMaterialType>
    {
        public KeyMaterialTypeSelectControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_KeyMaterialType;
        }
    }

    internal class ShaftMaterialTypeSelectControl : EnumSelectControl<ShaftMaterialType>
    {
        public ShaftMaterialTypeSelectControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_ShaftMaterialType;
        }
    }

    internal class HubMaterialTypeSelectControl : EnumSelectControl<HubMaterialType>
    {
        public HubMaterialTypeSelectControl() : base(KeyJointNames.GetDescription)
        {
            Label = Properties.Resources.IDS_KeyJoint_Strength_HubMaterialType;
        }
    }

    internal class MaterialPlasticityTypeSelectControl : EnumSelectControl<MaterialPlasticityType>
    {
        /// <summary>
        /// This selector sets no Label, unlike the others in this group.
        /// </summary>
        public MaterialPlasticityTypeSelectControl() : base(KeyJointNames.GetDescription) { }
    }

    /// <summary>
    /// Top-level dialog for a taper key joint. It owns the assembly, tool, geometry and strength
    /// pages and ties them to the properties window and to recalculation options.
    /// </summary>
    internal class KeyJointTaperDialog : KeyJointDialog
    {
        #region Properties

        public KeyJointTaperAssemblyDialog AssemblyBlockDialog { get; }

        internal TaperToolDialog ToolDialog { get; }

        public TaperGeometryDialog GeometryDialog { get; }

        #endregion

        internal KeyJointTaperDialog(KeyJointInput input)
        {
            // All sub-dialogs receive the same DialogEvents, so a change in any of their controls
            // goes through one shared event path. StrengthDialog is a base-class member and is set
            // to the taper strength page here.
            AssemblyBlockDialog = new KeyJointTaperAssemblyDialog(DialogEvents);
            ToolDialog = new TaperToolDialog(DialogEvents);
            GeometryDialog = new TaperGeometryDialog(DialogEvents);
            StrengthDialog = new KeyJointTaperKeyStrengthDialog(DialogEvents);
        }

        private KeyJointStrengthDialog GetTaperStrengthDialog(KeyJointInput input)
        {
            switch (input.Strength.CalculationMethodForTaperKey)
            {
                case CalculationMethodForTaperKey.Acherkan:
                    return new AcherkanTaperKeyStrengthDialog(DialogEvents);

                case CalculationMethodForTaperKey.Avdonchenkova:
                    return new AvdonchenkovaTaperKeyStrengthDialog(DialogEvents);

                default:
                    throw new ArgumentOutOfRangeException(nameof(input.Strength.CalculationMethodForTaperKey), input.Strength.CalculationMethodForTaperKey, null);
            }
        }

        #region KeyJointDialog members

        /// <summary>
        /// The base update runs first, then the taper pages in the order assembly, tool, geometry,
        /// all with the same handler and therefore the same direction.
        /// </summary>
        internal override void UpdateData(KeyJointDialogHandler handler)
        {
            base.UpdateData(handler);

            AssemblyBlockDialog.UpdateData(handler);
            ToolDialog.UpdateData(handler);
            GeometryDialog.UpdateData(handler);
        }

        /// <summary>
        /// Sets the tab order: main parameters, tool, tolerances, geometry, the base strength tabs,
        /// the strength page and finally the strength results page. The last two pass different
        /// flag values to AppendTab.
        /// </summary>
        internal override void SetupPropertiesWindow(PropertiesWindow window)
        {
            base.SetupPropertiesWindow(window);

            window.AppendTab(AssemblyGroupId, AssemblyBlockDialog.Parent, Properties.Resources.IDS_KeyJoint_MainParameters_Title);
            window.AppendTab(ToolGroupId, ToolDialog.Parent, Properties.Resources.IDS_KeyJoint_Tool_Title);
            AppendToleranceTab(window);
            window.AppendTab(GeometryGroupId, GeometryDialog.Parent, Properties.Resources.IDS_KeyJoint_Geometry_Title);
            AppendStrengthTabs(window);
            window.AppendTab(StrengthGroupId, StrengthDialog.Parent, Properties.Resources.IDS_KeyJoint_Strength_Title, false, false);
            window.AppendTab(StrengthResultsGroupId, StrengthResultsDialog.Parent, Properties.Resources.IDS_KeyJoint_Strength_TitleResults, true, false);
        }

        /// <summary>
        /// Sender is compared by reference. Only the shaft diameter numeric raises
        /// ShaftDiameterChanged, and only the shaft keyway height numeric raises
        /// ShaftKeywayHeightChanged; any other sender sets both flags to false.
        /// </summary>
        internal override void FillOptions(KeyJointRecalculateOptions options, object sender)
        {
            base.FillOptions(options, sender);

            options.ShaftDiameterChanged = sender == AssemblyBlockDialog.AssemblyDialog.ShaftDiameterNumeric;
            options.ShaftKeywayHeightChanged = sender == AssemblyBlockDialog.ShaftDialog.KeywayHeightNumeric;
        }

        #endregion
    }

    /// <summary>
    /// Tabbed page grouping the assembly, key, shaft and hub sub-dialogs. It hides the pages for
    /// parts that will not be created.
    /// </summary>
    internal class KeyJointTaperAssemblyDialog : KeyJointAbstractDialog
    {
        #region Properties

        internal TaperAssemblyDialog AssemblyDialog { get; }

        internal TaperKeyDialog KeyDialog { get; }

        internal TaperShaftDialog ShaftDialog { get; }

        internal TaperHubDialog HubDialog { get; }

        /// <summary>
        /// Tabs are identified by their CommonData tag strings rather than their position, which
        /// lets UpdateData check and reselect tabs by tag.
        /// </summary>
        internal TabControl TabControl = new TabControl();

        #endregion

        internal KeyJointTaperAssemblyDialog(DialogEvents dialogEvents)
        {
            AssemblyDialog = new TaperAssemblyDialog(dialogEvents);
            AssemblyDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Assembly_Title;

            KeyDialog = new TaperKeyDialog(dialogEvents);
            KeyDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Key_Title;

            ShaftDialog = new TaperShaftDialog(dialogEvents);
            ShaftDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Shaft_Title;

            HubDialog = new TaperHubDialog(dialogEvents);
            HubDialog.Parent.Label = Properties.Resources.IDS_KeyJoint_Hub_Title;

            // Tabs are added in the order assembly, key, shaft, hub. The assembly tab always
            // exists, so UpdateData can fall back to it.
            TabControl.Tabs.Add(new Tab
                                {
                                    Control = AssemblyDialog.Parent,
                                    Tag = CommonData.AssemblyTabTag
                                });
            TabControl.Tabs.Add(new Tab
                                {
                                    Control = KeyDialog.Parent,
                                    Tag = CommonData.KeyTabTag
                                });
            TabControl.Tabs.Add(new Tab
                                {
                                    Control = ShaftDialog.Parent,
                                    Tag = CommonData.ShaftTabTag
                                });
            TabControl.Tabs.Add(new Tab
                                {
                                    Control = HubDialog.Parent,
                                    Tag = CommonData.HubTabTag
                                });
            Parent.Add(TabControl);
        }

        #region Methods

        /// <summary>
        /// The key page follows IsKeyToBeCreated. The shaft and hub pages show only when
        /// CreateOnlyKey is false and KeywaysToCreate is Both or names that part. For example,
        /// ShaftKeyway shows the shaft page and hides the hub page.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler handler)
        {
            // ReSharper disable once IdentifierTypo
            var taperHandler = handler.Input.Taper;

            var isKeyToBeCreated = taperHandler.Model.IsKeyToBeCreated;
            var isShaftToBeCreated = !taperHandler.Model.CreateOnlyKey && (taperHandler.Model.KeywaysToCreate == KeywaysToCreate.Both || taperHandler.Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway);
            var isHubToBeCreated = !taperHandler.Model.CreateOnlyKey && (taperHandler.Model.KeywaysToCreate == KeywaysToCreate.Both || taperHandler.Model.KeywaysToCreate == KeywaysToCreate.HubKeyway);

            // Every sub-dialog exchanges data before visibility changes, so hidden pages still
            // save and load their values.
            AssemblyDialog.UpdateData(handler);
            KeyDialog.UpdateData(handler);
            ShaftDialog.UpdateData(handler);
            HubDialog.UpdateData(handler);

            KeyDialog.Parent.IsVisible = isKeyToBeCreated;
            ShaftDialog.Parent.IsVisible = isShaftToBeCreated;
            HubDialog.Parent.IsVisible = isHubToBeCreated;

            var selectedTab = TabControl.SelectedTab;

            // If the selected tab has just been hidden, selection moves to the assembly tab so the
            // user is not left on an invisible page.
            if (((string)selectedTab.Tag == CommonData.KeyTabTag && !isKeyToBeCreated) ||
                ((string)selectedTab.Tag == CommonData.ShaftTabTag && !isShaftToBeCreated) ||
                ((string)selectedTab.Tag == CommonData.HubTabTag && !isHubToBeCreated))
            {
                TabControl.SelectedTab = TabControl.Tabs.Where(it => (string)it.Tag == CommonData.AssemblyTabTag).FirstOrDefault();
            }
        }

        #endregion
    }

    /// <summary>
    /// Assembly parameters of the taper joint. A standard key is chosen from gauge and length
    /// lists, while a custom key is entered as height, width and length numerics. It also holds the
    /// shaft diameter and option toggles.
    /// </summary>
    internal class TaperAssemblyDialog : KeyJointAbstractDialog
    {
        #region Properties

        internal AvailableGaugeSelectControl AvailableGaugesSelect { get; }

        internal TaperKeyJointLengthSelect KeyLengthSelect { get; }

        public ToggleControl IgnoreKeyLengthCalculation { get; }

        internal NumericInputControl ShaftDiameterNumeric { get; }

        public NumericInputControl KeyHeightNumeric { get; }

        public NumericInputControl KeyWidthNumeric { get; }

        public NumericInputControl KeyLengthNumeric { get; }

        internal ToggleControl IsAssemblyCrucialToggle { get; }

        internal ToggleControl EntityPositionAccordingToTolerances { get; }

        /// <summary>
        /// Set when the ignore-key-length toggle changes. It is cleared only after a later
        /// UpdateData re-resolves the length index from the model's current length.
        /// </summary>
        private bool IsIgnoreKeyLengthCalculationChanged { get; set; }

        /// <summary>
        /// Copied between the dialog and Assembly on every update: taken from the model on load and
        /// written back on save.
        /// </summary>
        public bool IsLengthsActual { get; set; }

        public double MinLength { get; set; }

        #endregion

        internal TaperAssemblyDialog(DialogEvents dialogEvents)
        {
            // Controls appear in the order they are added. Each select and toggle is also
            // subscribed to the shared DialogEvents, so changing one reports a change through that
            // path.
            KeyHeightNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyHeight);
            KeyWidthNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyWidth);
            KeyLengthNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyLength);

            // DIALOGS-10245
            AvailableGaugesSelect = Parent.Add(new AvailableGaugeSelectControl { Label = Properties.Resources.IDS_KeyJoint_Taper_Assembly_AvailableGauges });
            dialogEvents.SubscribeToChanges(AvailableGaugesSelect);

            KeyLengthSelect = Parent.Add(new TaperKeyJointLengthSelect());
            dialogEvents.SubscribeToChanges(KeyLengthSelect);

            IgnoreKeyLengthCalculation = Parent.Add(new ToggleControl { Text = Properties.Resources.IDS_KeyJoint_Parallel_Assembly_IgnoreKeyLengthCalculation });
            IgnoreKeyLengthCalculation.CheckedChanged += IgnoreKeyLengthCalculation_CheckedChanged;
            dialogEvents.SubscribeToChanges(IgnoreKeyLengthCalculation);

            ShaftDiameterNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Taper_Assembly_ShaftDiameter);

            IsAssemblyCrucialToggle = Parent.Add(new ToggleControl { Text = Properties.Resources.IDS_KeyJoint_Taper_Assembly_IsAssemblyCrucial });
            dialogEvents.SubscribeToChanges(IsAssemblyCrucialToggle);

            EntityPositionAccordingToTolerances = Parent.Add(new ToggleControl { Text = Properties.Resources.IDS_KeyJoint_Taper_Assembly_EntityPositionAccordingToTolerances });
            dialogEvents.SubscribeToChanges(EntityPositionAccordingToTolerances);
        }

        /// <summary>
        /// Marks the lengths as stale. The length list is re-resolved in UpdateData only once a
        /// later load brings IsLengthsActual back as true from the model.
        /// </summary>
        private void IgnoreKeyLengthCalculation_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            IsIgnoreKeyLengthCalculationChanged = true;
            IsLengthsActual = false;
        }

        /// <summary>
        /// When IsSaved is true, the current selections and toggle states are copied into
        /// handler.Input.Taper.Assembly. Otherwise the lists and toggles are loaded from it. In
        /// both cases visibility is then recomputed for standard or custom keys and for key-only
        /// creation.
        /// </summary>
        internal void UpdateData(KeyJointDialogHandler handler)
        {
            // ReSharper disable once IdentifierTypo
            var parallelHandler = handler.Input.Taper;

            var isStandart = handler.Input.Taper.Model.KeyCreationType == KeyCreationType.Standard;
            var isAvailableToEditShaft = IsShaftDiameterAvailableToEditing(handler);

            // The numerics receive IsSaved and handle the direction themselves, so this step is
            // shared by both branches.
            ShaftDiameterNumeric.UpdateData(parallelHandler.Assembly.ShaftDiameter, handler.IsSaved);
            KeyHeightNumeric.UpdateData(parallelHandler.Assembly.CustomHeight, handler.IsSaved);
            KeyWidthNumeric.UpdateData(parallelHandler.Assembly.CustomWidth, handler.IsSaved);
            KeyLengthNumeric.UpdateData(parallelHandler.Assembly.CustomLength, handler.IsSaved);
            if (handler.IsSaved)
            {
                parallelHandler.Assembly.GaugeNumber = AvailableGaugesSelect.SelectedIndex;
                parallelHandler.Assembly.LengthIndex = KeyLengthSelect.SelectedIndex;
                // GetValueOrDefault turns an indeterminate (null) toggle state into false before
                // it is stored.
                parallelHandler.Assembly.IsAssemblyCrucial = IsAssemblyCrucialToggle.IsChecked.GetValueOrDefault();
                parallelHandler.Assembly.EntityPositionAccordingToTolerances = EntityPositionAccordingToTolerances.IsChecked.GetValueOrDefault();
                parallelHandler.Assembly.IgnoreKeyLengthCalculation = IgnoreKeyLengthCalculation.IsChecked.GetValueOrDefault();
                parallelHandler.Assembly.IsLengthsActual = IsLengthsActual;
                parallelHandler.Assembly.MinLength = MinLength;
            }
            else
            {
                AvailableGaugesSelect.Load(parallelHandler.Assembly.AvailableGauges, parallelHandler.Assembly.GaugeNumber);
                KeyLengthSelect.Load(parallelHandler.Assembly.AvailableLengths, parallelHandler.Assembly.LengthIndex);
                EntityPositionAccordingToTolerances.IsChecked = parallelHandler.Assembly.EntityPositionAccordingToTolerances;
                IgnoreKeyLengthCalculation.IsChecked = parallelHandler.Assembly.IgnoreKeyLengthCalculation;

                // The ignore option is only shown when the strength calculation target is the key
                // length.
                IgnoreKeyLengthCalculation.IsVisible = handler.Input.Strength.CalculationTarget == CalculationTarget.KeyLength;
                IsLengthsActual = parallelHandler.Assembly.IsLengthsActual;
                MinLength = parallelHandler.Assembly.MinLength;

                // Only this assignment is made with the toggle's events suppressed, so loading the
                // stored value does not report a change.
                using (IsAssemblyCrucialToggle.SuppressEvents())
                {
                    IsAssemblyCrucialToggle.IsChecked = parallelHandler.Assembly.IsAssemblyCrucial;
                }
            }

            // On save, IsLengthsActual is still false after a toggle change, so this block runs on
            // a later load, once the model reports the lengths as actual. It finds CurrentLength
            // in the new list, selects it and writes the index back.
            if (IsIgnoreKeyLengthCalculationChanged && IsLengthsActual)
            {
                KeyLengthSelect.SelectedIndex = parallelHandler.FindCurrentKeyLengthNewIndex(parallelHandler.Assembly.CurrentLength);
                parallelHandler.Assembly.LengthIndex = KeyLengthSelect.SelectedIndex;

                IsIgnoreKeyLengthCalculationChanged = false;
            }

            // For standard keys the length selector runs its own update after the index handling
            // above. On save it also copies the chosen length into CurrentLength; on load it
            // reloads the list around CurrentLength.
            if (isStandart) // DIALOGS-10245
            {
                KeyLengthSelect.UpdateData(handler);
            }

            // Shown only when geometry is calculated by the middle of the tolerance range.
            EntityPositionAccordingToTolerances.IsVisible = handler.Input.ParallelKey.Tolerances.GeometryCalculationWithTolerances == GeometryCalculationWithTolerances.ByMiddleOfToleranceRange;
            IsAssemblyCrucialToggle.IsVisible = parallelHandler.Model.Standard == StandardForTaperKey.GOST24068 || parallelHandler.Model.Standard == StandardForTaperKey.GOSTR50536;

            // Standard keys use the gauge and length lists, and custom keys use free numeric
            // sizes. Exactly one of the two groups is visible.
            if (isStandart) // DIALOGS-10245
            {
                KeyHeightNumeric.IsVisible = false;
                KeyWidthNumeric.IsVisible = false;
                KeyLengthNumeric.IsVisible = false;

                AvailableGaugesSelect.IsVisible = true;
                KeyLengthSelect.IsVisible = true;
                IsAssemblyCrucialToggle.IsVisible = true;
            }
            else
            {
                KeyHeightNumeric.IsVisible = true;
                KeyWidthNumeric.IsVisible = true;
                KeyLengthNumeric.IsVisible = true;

                AvailableGaugesSelect.IsVisible = false;
                KeyLengthSelect.IsVisible = false;
                IsAssemblyCrucialToggle.IsVisible = false;
            }

            if (parallelHandler.Model.CreateOnlyKey)
            {
                ShaftDiameterNumeric.IsVisible = false;
            }
            else
            {
                ShaftDiameterNumeric.IsVisible = true;
            }

            // Enabling is decided separately from visibility, so the shaft diameter can be shown
            // but read-only.
            ShaftDiameterNumeric.IsEnabled = isAvailableToEditShaft;
        }
    }

    /// <summary>
    /// Length list for a standard taper key. It maps between the model's CurrentLength value and
    /// the list position.
    /// </summary>
    internal class TaperKeyJointLengthSelect : DoubleEnumerableSelectControl
    {
        internal TaperKeyJointLengthSelect()
        {
            Label = Properties.Resources.IDS_KeyJoint_Taper_Assembly_KeyLength;
        }

        /// <summary>
        /// When IsSaved is true, the selected index is stored, and if it is not negative the length
        /// at that index becomes CurrentLength; with no selection (-1), CurrentLength is left as it
        /// was. On load, the index is found again from CurrentLength and the list is reloaded with
        /// it selected.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler dialogHandler)
        {
            // ReSharper disable once IdentifierTypo
            var taperKeyHandler = dialogHandler.Input.Taper;

            if (dialogHandler.IsSaved)
            {
                taperKeyHandler.Assembly.LengthIndex = SelectedIndex;

                if (taperKeyHandler.Assembly.LengthIndex >= 0)
                {
                    taperKeyHandler.Assembly.CurrentLength = taperKeyHandler.Assembly.AvailableLengths[taperKeyHandler.Assembly.LengthIndex];
                }
            }
            else
            {
                taperKeyHandler.Assembly.LengthIndex = GetLengthNumber(taperKeyHandler.Assembly.AvailableLengths, taperKeyHandler.Assembly.CurrentLength);
                Load(taperKeyHandler.Assembly.AvailableLengths, taperKeyHandler.Assembly.LengthIndex);
            }
        }

        /// <summary>
        /// Uses exact double equality and returns 0 when no entry matches, including for an empty
        /// list. For lengths 20, 25, 28, a current length of 25 gives 1, while 26 gives 0, which
        /// selects the first length.
        /// </summary>
        public int GetLengthNumber(List<double> lengths, double currentLength)
        {
            for (var i = 0; i < lengths.Count; i++)
            {
                if (lengths[i] == currentLength)
                {
                    return i;
                }
            }

            return 0;
        }
    }
}
