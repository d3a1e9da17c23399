/*
 * Builds the input panel for a disk shaft step: diameter, length, and a tab control with one tab
 * per slot side. Each tab is a SlotDimensionsTab holding outer and inner diameter, depth, angle,
 * an edge sub-dialog and a mirrored toggle. UpdateData loads the DiskStepInput into these controls
 * and, while not saved, re-resolves each side's edge dialog from the stored edge type. When the
 * disk is mirrored, the right slot's inputs are disabled, and once saved they are not reloaded. It
 * then recomputes ranges, checks the parameters and sets enabled states, in that order.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.Shaft
{
    class DiskBodyDimensionsDialog : ShaftStepDimensionsBase
    {
        internal override ShaftStepTypes Type { get { return ShaftStepTypes.DiskStepInput; } }
        internal NumericInputControl DiameterNumeric { get; }
        internal StaticTextControl DiameterLabel { get; }
        private Tab _leftTab;
        private Tab _rightTab;
        private TabControl _tabControl = new TabControl();
        internal SlotDimensionsTab LeftSlotDimensions;
        internal SlotDimensionsTab RightSlotDimensions;
        public DiskBodyDimensionsDialog(DialogEvents dialogEvents) : base(dialogEvents)
        {
            GridControl gridFirstRow = new GridControl("DiskBodyDimensionsGrid", 4, 2);
            LCSCreation = new PointLCSDialog(dialogEvents);

            TypeSelect.UpdateData(ShaftStepTypes.DiskStepInput, isSaved: false);
            SelectLabel = new StaticTextControl() { Label = Properties.Resources.IDS_Shaft_Geometry_StepType };

            LengthLabel = new StaticTextControl() { Label = Properties.Resources.IDS_ShaftGeometry_CylinderLength };
            DiameterNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_ShaftGeometry_CylinderDiameter);
            LengthNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_ShaftGeometry_CylinderLength);
            // The length input is locked only under the OnlyWhenMacroEditing behaviour, unlike the
            // diameter.
            LengthNumeric.LockBehavior = ControlLockBehavior.OnlyWhenMacroEditing;

            StartBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.Start);
            EndBindingGroup = new ShaftStepBindingFrame(dialogEvents, EdgeOfShaftStep.End);
            LeftSlotDimensions = new SlotDimensionsTab(dialogEvents, EditedEdge.Left);
            LeftSlotDimensions.Parrent.Label = Properties.Resources.IDS_Wheel_SpokeContactWithDiscSideLeft;
            // Only the right tab shows its mirrored toggle, and UpdateData loads data.Mirrored
            // into that toggle alone.
            LeftSlotDimensions.MirroredToggle.IsVisible = false;
            RightSlotDimensions = new SlotDimensionsTab(dialogEvents, EditedEdge.Right);
            RightSlotDimensions.Parrent.Label = Properties.Resources.IDS_Wheel_SpokeContactWithDiscSideRight;

            _leftTab = new Tab();
            _rightTab = new Tab();

            _leftTab.Control = LeftSlotDimensions.Parrent;
            _rightTab.Control = RightSlotDimensions.Parrent;

            gridFirstRow.SetControlsToGridRow(0, SelectLabel, TypeSelect);

            gridFirstRow.SetAutoWidth(0);

            dialogEvents.SubscribeControlsToChanges(TypeSelect);
            Parent.Add(gridFirstRow);
            Parent.Add(DiameterNumeric);
            Parent.Add(LengthNumeric);
            _tabControl.Tabs.Add(_leftTab);
            _tabControl.Tabs.Add(_rightTab);
            Parent.Add(_tabControl);
            Parent.Add(StartBindingGroup.Parent);
            Parent.Add(EndBindingGroup.Parent);
        }
        internal override void UpdateData(ShaftDialogHandler handler)
        {
            ShaftStepInput selected = handler.Shaft.CurrentStep;
            bool isSaved = handler.IsSaved;

            base.UpdateData(handler);
            if (!(selected.Body is DiskStepInput data))
                return;
            DiameterNumeric.UpdateData(data.Diameter, isSaved);
            LengthNumeric.UpdateData(data.Length, isSaved);
            RightSlotDimensions.MirroredToggle.Load(data.Mirrored);
            // Edge dialogs are rebuilt only in the unsaved state. There, UpdateEdgeTypeData takes
            // the edge type from the stored slot data instead of from the user's selection.
            if (!isSaved)
            {
                LeftSlotDimensions.UpdateEdgeTypeData(handler);
                RightSlotDimensions.UpdateEdgeTypeData(handler);
            }
            LeftSlotDimensions.UpdateData(data.LeftSlot, isSaved);
            // Both edges of the slot are loaded into the same EdgeDialog, so the inner edge's
            // values are loaded last.
            LeftSlotDimensions.EdgeDialog.UpdateData(data.LeftSlot.OuterDiameterEdge, isSaved);
            // The inner-diameter edge is passed the same saved state as the outer edge.
            LeftSlotDimensions.EdgeDialog.UpdateData(data.LeftSlot.InnerDiameterEdge, isSaved);
            // The right slot is reloaded unless the step is both saved and mirrored. For example,
            // with isSaved true and Mirrored true the right controls keep their displayed values.
            // With isSaved false they are reloaded even when mirrored.
            if (!isSaved || !data.Mirrored)
            {
                RightSlotDimensions.UpdateData(data.RightSlot, isSaved);
                RightSlotDimensions.EdgeDialog.UpdateData(data.RightSlot.OuterDiameterEdge, isSaved);
                RightSlotDimensions.EdgeDialog.UpdateData(data.RightSlot.InnerDiameterEdge, isSaved);
            }

            // Mirroring disables every right-slot value input and the edge group. Its own mirrored
            // toggle stays enabled, so the user can turn mirroring off again.
            RightSlotDimensions.OuterDiameterNumeric.IsEnabled = !data.Mirrored;
            RightSlotDimensions.InnerDiameterNumeric.IsEnabled = !data.Mirrored;
            RightSlotDimensions.DepthNumeric.IsEnabled = !data.Mirrored;
            RightSlotDimensions.AngleNumeric.IsEnabled = !data.Mirrored;
            RightSlotDimensions.EdgeDialog.Parent.IsEnabled = !data.Mirrored;
            // These three calls run only for a DiskStepInput body, because of the early return
            // above. Ranges are set before the parameters are checked.
            SetRanges(handler);
            CheckParameters(handler);
            SetEnable(handler);
        }
        /// <summary>
        /// Holds the controls for one slot side; _edgeSide decides whether LeftSlot or RightSlot of
        /// the step is edited.
        /// </summary>
        internal class SlotDimensionsTab
        {
            public GroupControl Parrent = new GroupControl();

            internal NumericInputControl OuterDiameterNumeric { get; }
            internal NumericInputControl InnerDiameterNumeric { get; }
            internal NumericInputControl DepthNumeric { get; }
            internal NumericInputControl AngleNumeric { get; }
            internal ToggleControl MirroredToggle { get; }

            /// <summary>
            /// EdgeDialog is a field rather than a property so it can be passed by ref to
            /// EdgeTypeCast, which may replace it with a dialog of another edge type.
            /// </summary>
            internal ShaftStepEdgeBaseDialog EdgeDialog;
            internal DialogEvents DialogEvents;
            private EditedEdge _edgeSide;

            public SlotDimensionsTab(DialogEvents dialogEvents, EditedEdge edgeSide)
            {
                _edgeSide = edgeSide;
                DialogEvents = dialogEvents;

                OuterDiameterNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_Shaft_StepDiskInput_GreaterDiameter);
                InnerDiameterNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_Shaft_StepDiskInput_SmallDiameter);
                DepthNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_Shaft_StepDiskInput_Depth);
                AngleNumeric = dialogEvents.AddNumeric(Properties.Resources.IDS_Angle);
                

                MirroredToggle = new ToggleControl() { Label = Properties.Resources.IDS_Shaft_DiskStepInput_Mirrored };
                // Each tab starts with a DiskStepNoEdgeDialog until an edge type is applied.
                EdgeDialog = new DiskStepNoEdgeDialog(dialogEvents, _edgeSide);
                RebuildGroup();
                dialogEvents.SubscribeControlsToChanges(MirroredToggle);
            }

            public void UpdateData(DiskStepInput.AngledRectangle data, bool isSaved)
            {
                OuterDiameterNumeric.UpdateData(data.OuterDiameter, isSaved);
                InnerDiameterNumeric.UpdateData(data.InnerDiameter, isSaved);
                DepthNumeric.UpdateData(data.Depth, isSaved);
                AngleNumeric.UpdateData(data.Angle, isSaved);
            }

            /// <summary>
            /// Does nothing if the shaft geometry list is empty or the current step is not a disk.
            /// Any side other than Left selects the right slot.
            /// </summary>
            public void UpdateEdgeTypeData(ShaftDialogHandler handler)
            {
                if (handler.Shaft.Input.Geometry.HandledList.List.Count == 0)
                    return;
                bool isSaved = handler.IsSaved;
                if (!(handler.Shaft.CurrentStep?.Body is DiskStepInput data))
                    return;
                DiskStepInput.AngledRectangle rectangle;
                switch (_edgeSide)
                {
                    case EditedEdge.Left:
                        rectangle = data.LeftSlot;
                        break;
                    default:
                        rectangle = data.RightSlot;
                        break;
                }
                // The edge type is read from the inner-diameter edge only. It is then applied both
                // to the dialog and, through CastSlotEdges, to the slot data.
                EdgeElements test = SelectEdgeType(rectangle.InnerDiameterEdge.Type, EdgeDialog.EdgeTypeSelect, isSaved);
                ShaftStepDialog.EdgeTypeCast(ref EdgeDialog, test, DialogEvents);
                data.CastSlotEdges(_edgeSide, test);
                RebuildGroup();
            }

            /// <summary>
            /// Clears and refills the group, because EdgeDialog may be a new instance after a cast.
            /// The new dialog's type selector is then subscribed to changes.
            /// </summary>
            private void RebuildGroup()
            {
                Parrent.Children.Clear();
                Parrent.Add(OuterDiameterNumeric);
                Parrent.Add(InnerDiameterNumeric);
                Parrent.Add(DepthNumeric);
                Parrent.Add(AngleNumeric);
                Parrent.Add(new SeparatorControl()); 
                Parrent.Add(EdgeDialog.Parent);
                Parrent.Add(new SeparatorControl());
                Parrent.Add(MirroredToggle);
                DialogEvents.SubscribeControlsToChanges(EdgeDialog.EdgeTypeSelect);
            }
            /// <summary>
            /// Replaces only the edge dialog and layout; unlike UpdateEdgeTypeData, it leaves the
            /// slot data untouched.
            /// </summary>
            internal void CastEdgeDialog(EdgeElements type)
            {
                ShaftStepDialog.EdgeTypeCast(ref EdgeDialog, type, DialogEvents);
                RebuildGroup();
            }
            /// <summary>
            /// Returns the user's selection once saved, otherwise the type stored in the model.
            /// </summary>
            private static EdgeElements SelectEdgeType(EdgeElements input, EdgeTypeSelect select, bool isSaved)
            {
                if (isSaved)
                    return select.SelectedEnum;
                return input;
            }
        }
    }
}
