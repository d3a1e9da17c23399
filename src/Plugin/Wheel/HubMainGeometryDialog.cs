/*
 * Builds and drives the dialog page that edits one wheel hub: its names, its bore shape (cylinder
 * or cone), its length, diameters and offset, and the start, end and inner-face bindings that
 * place it. The constructor lays out the controls on the inherited Parent container and registers
 * each one with the shared DialogEvents. The two lock handlers only raise flags, which UpdateData
 * consumes. UpdateData either copies control state into the handler's hub input and the wheel's
 * binding arrays (when the handler reports saved) or loads that state back into the controls. It
 * then reconciles the slope and angle locks, derives the dependent cone values and sets
 * visibility. The bore mode is applied last, so its enabled states win.
 */
namespace TFlex.Gears.Plugin.Wheel
{
    using Plugin.KeyJoints;
    using System;
    using System.Linq;
    using TFlex.Dialogs;
    using TFlex.Gears.GeneralUtils;
    using TFlex.Gears.Plugin.Key;
    using TFlex.Gears.Plugin.ProxyObjects;
    using TFlex.Gears.Plugin.Properties;
    using TFlex.Gears.Plugin.Shaft;
    using TFlex.Gears.Plugin.Spline;
    using TFlex.Gears.Plugin.Connector.Wheel;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    /// <summary>
    /// Page for the hub currently selected in the handler. Apart from the two lock-change flags,
    /// all persistent state lives in the handler's input, and UpdateData reads and writes it there.
    /// </summary>
    internal class HubMainGeometryDialog : WheelEntityAbstractDialog
    {
        internal TFlex.Dialogs.ToggleControl IsHubReversed { get; }

        internal HubBoreTypeSelect HubBoreTypeSelect { get; }

        internal ConeEnterSelect ConeEnterSelect { get; }
        
        internal ConeSideSelect ConeSideSelect { get; }
        
        internal NumericInputControl LengthNumeric { get; }
        
        internal NumericInputControl InnerDiameterNumeric { get; }
        
        internal NumericInputControl InnerLeftDiameterNumeric { get; }

        internal NumericInputControl InnerRightDiameterNumeric { get; }

        internal NumericInputControl AngleNumeric { get; }
        
        /// <summary>
        /// A three-column row holding the nominal slope, a ':' separator and the slope value. Its
        /// lock is always the opposite of AngleNumeric's lock, because both are derived from the
        /// stored cone-slope flag.
        /// </summary>
        internal GridControl BoreSlopeGrid { get; }

        internal NumericInputControl BoreSlopeNumeric { get; }

        internal NumericInputControl BoreSlopeNominalNumeric { get; }

        internal StaticTextControl SlopeText { get; }
        
        internal NumericInputControl OuterDiameterNumeric { get; }

        internal NumericInputControl OffsetXNumeric { get; }

        internal EntityBindingFrame EntityStartBindingGroup { get; }

        internal EntityBindingFrame EntityEndBindingGroup { get; }

        internal InnerHubFaceBindingFrame InnerHubFaceBindingGroup { get; }

        internal WheelNameControl HubNameControl { get; }

        internal WheelNameControl HubStepNameControl { get; }

        /// <summary>
        /// Set by the slope grid's lock handler. The next UpdateData consumes and resets it,
        /// storing whether the slope drives the cone.
        /// </summary>
        internal bool ConeSlopeLockIsChanged { get; set; }

        /// <summary>
        /// Same role as ConeSlopeLockIsChanged, but for the angle lock. UpdateData processes it
        /// second, so when both locks were toggled the angle lock decides the stored flag.
        /// </summary>
        internal bool AngleLockIsChanged { get; set; }

        /// <summary>
        /// Creates every control and registers it with the shared DialogEvents. The inner-face
        /// frame comes first and the start and end binding frames last. Where a control has its own
        /// handler, that handler is attached before the control is registered.
        /// </summary>
        public HubMainGeometryDialog(DialogEvents dialogEvents)
        {
            // The nested object initializer sets the header on the frame's Parent group rather
            // than on the frame itself; the binding frames below use the same pattern.
            this.InnerHubFaceBindingGroup = new InnerHubFaceBindingFrame(Parent, dialogEvents)
            {
                Parent = { HeaderText = Resources.IDS_Wheel_Model_Binding_Face }
            };

            this.HubNameControl = Parent.Add(new WheelNameControl()
            {
                Label = Resources.IDS_WheelHubName
            });
            // Each name control gets its own NameControl_TextChanged handler on its TextChanged
            // event before registration; the step-name control below repeats this.
            this.HubNameControl.TextChanged += this.HubNameControl.NameControl_TextChanged;
            dialogEvents.SubscribeToChanges(this.HubNameControl);

            this.HubStepNameControl = Parent.Add(new WheelNameControl()
            {
                Label = Resources.IDS_ShaftStepName
            });
            this.HubStepNameControl.TextChanged += this.HubStepNameControl.NameControl_TextChanged;
            dialogEvents.SubscribeToChanges(this.HubStepNameControl);

            // UpdateData hides this toggle on every pass, but its checked state is still saved to
            // and loaded from the input.
            this.IsHubReversed = Parent.Add(new TFlex.Dialogs.ToggleControl { Text = TFlex.Gears.Plugin.Properties.Resources.IDS_Wheel_Rim_IsHubReversed });
            dialogEvents.SubscribeToChanges(this.IsHubReversed);

            this.HubBoreTypeSelect = Parent.Add(new HubBoreTypeSelect());
            dialogEvents.SubscribeToChanges(this.HubBoreTypeSelect);

            this.ConeEnterSelect = Parent.Add(new ConeEnterSelect() { Label = Resources.IDS_Shaft_Geometry_ConeParameter });
            dialogEvents.SubscribeToChanges(this.ConeEnterSelect);

            this.LengthNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Hub_Length);

            this.InnerDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Hub_InnerDiameter);

            this.InnerLeftDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Hub_InnerLeftDiameter);

            this.InnerRightDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Hub_InnerRightDiameter);

            this.ConeSideSelect = Parent.Add(new ConeSideSelect() { Label = Resources.IDS_Wheel_Hub_Direction, LabelPosition = LabelPosition.Right });
            dialogEvents.SubscribeToChanges(this.ConeSideSelect);

            // Columns are filled below as nominal slope, ':' separator, then slope value. The grid
            // starts unlocked. Together with AngleNumeric starting locked, this matches the
            // pairing UpdateData uses when the slope is in use: grid Unchecked, angle Checked.
            this.BoreSlopeGrid = Parent.Add(new GridControl { ColumnCount = 3, RowCount = 1, LabelPosition = LabelPosition.Right, Label = Resources.IDS_Wheel_Hub_Slope, LockMode = ToolVisibility.Both, LockBehavior = ControlLockBehavior.Disable, LockState = CheckState.Unchecked });
            this.BoreSlopeNominalNumeric = Parent.Add(new NumericInputControl());
            this.BoreSlopeNumeric = Parent.Add(new NumericInputControl());
            this.SlopeText = Parent.Add(new StaticTextControl { Label = ":" });
            this.BoreSlopeGrid.SetControl(0, 0, this.BoreSlopeNominalNumeric);
            this.BoreSlopeGrid.SetControl(0, 1, this.SlopeText);
            this.BoreSlopeGrid.SetControl(0, 2, this.BoreSlopeNumeric);
            // Auto width is requested for column 1, the ':' separator cell.
            this.BoreSlopeGrid.SetAutoWidth(1);
            // A lock toggle only raises ConeSlopeLockIsChanged here; the stored flag changes on
            // the next UpdateData.
            this.BoreSlopeGrid.LockedChanged += this.BoreSlopeGrid_LockedChanged;
            dialogEvents.SubscribeToLockChanges(this.BoreSlopeGrid);

            dialogEvents.SubscribeToChanges(this.BoreSlopeNominalNumeric, false);
            dialogEvents.SubscribeToChanges(this.BoreSlopeNumeric, false);

            // The angle starts locked, the counterpart of the slope grid starting unlocked.
            this.AngleNumeric = AddNumericWithLock(dialogEvents, Resources.IDS_Wheel_Hub_Angle, CheckState.Checked);
            this.AngleNumeric.LockedChanged += this.AngleNumeric_LockedChanged;
            dialogEvents.SubscribeToLockChanges(this.AngleNumeric);
            dialogEvents.SubscribeToChanges(this.AngleNumeric, false);

            this.OuterDiameterNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Hub_OuterDiameter);

            this.OffsetXNumeric = AddNumeric(dialogEvents, Resources.IDS_Wheel_Hub_OffsetX);

            this.EntityStartBindingGroup = new EntityBindingFrame(Parent, dialogEvents, false)
            {
                Parent = { HeaderText = Resources.IDS_Wheel_Model_Start_Binding_Position }
            };

            // Every selector in the start frame targets the step start. The shaft-step selector is
            // marked as acting on a shaft entity and the hub selector is marked as not.
            this.EntityStartBindingGroup.MasterPartSelect.ShaftStepBinding = PositioningStepBinding.StepStart;
            this.EntityStartBindingGroup.ShaftStepBindingSelect.ShaftStepBinding = PositioningStepBinding.StepStart;
            this.EntityStartBindingGroup.ShaftStepBindingSelect.IsEntityShaft = true;
            this.EntityStartBindingGroup.HubBindingSelect.ShaftStepBinding = PositioningStepBinding.StepStart;
            this.EntityStartBindingGroup.HubBindingSelect.IsEntityShaft = false;
            
            this.EntityEndBindingGroup = new EntityBindingFrame(Parent, dialogEvents, false)
            {
                Parent = { HeaderText = Resources.IDS_Wheel_Model_End_Binding_Position }
            };
            // Mirror of the start frame, with every selector targeting the step end.
            this.EntityEndBindingGroup.MasterPartSelect.ShaftStepBinding = PositioningStepBinding.StepEnd;
            this.EntityEndBindingGroup.ShaftStepBindingSelect.ShaftStepBinding = PositioningStepBinding.StepEnd;
            this.EntityEndBindingGroup.ShaftStepBindingSelect.IsEntityShaft = true;
            this.EntityEndBindingGroup.HubBindingSelect.ShaftStepBinding = PositioningStepBinding.StepEnd;
            this.EntityEndBindingGroup.HubBindingSelect.IsEntityShaft = false;
        }

        /// <summary>
        /// Only flags the change; UpdateData turns the grid's lock state into the stored cone-slope
        /// flag.
        /// </summary>
        private void BoreSlopeGrid_LockedChanged(object sender, LockedChangedEventArgs e)
        {
            this.ConeSlopeLockIsChanged = true;
        }

        /// <summary>
        /// Only flags the change; UpdateData turns the angle's lock state into the stored
        /// cone-slope flag.
        /// </summary>
        private void AngleNumeric_LockedChanged(object sender, LockedChangedEventArgs e)
        {
            this.AngleLockIsChanged = true;
        }

        /// <summary>
        /// Synchronises the page with the selected hub in one pass. The binding frames refresh and
        /// leading-axis edits are pushed to the model. Then data is either saved from controls or
        /// loaded into them. After that, lock flags are reconciled and dependent values recomputed,
        /// and positioning and bore-mode visibility is applied. Later steps overwrite visible and
        /// enabled flags set by earlier ones, so the order of steps matters.
        /// </summary>
        public void UpdateData(WheelDialogHandler handler)
        {
            var saved = handler.IsSaved;
            var index = handler.SelectionData.Hub.SelectedElementIndex;
            // Only step 0 is used, so every per-step array below is read and written at this fixed
            // step.
            var stepIndex = 0;
            var input = handler.Input.Hub;
            // When the selected index fails the range check, the method returns before touching
            // any control or input.
            var isHubCorrect = index.InRange(0, input.Count);
            if (!isHubCorrect)
            {
                return;
            }
            // The hub id keys the start and end binding lookups in BindingMaster further down.
            var hubId = handler.Input.Hub.IDs[index];

            // After the early return isHubCorrect is true, so this chain simply shows these
            // controls. The inner-face frame is hidden again just below.
            this.LengthNumeric.IsVisible = 
            this.InnerDiameterNumeric.IsVisible = 
            this.OuterDiameterNumeric.IsVisible =
            this.OffsetXNumeric.IsVisible =
                this.EntityStartBindingGroup.Parent.IsVisible = 
                this.EntityEndBindingGroup.Parent.IsVisible = 
                this.InnerHubFaceBindingGroup.Parent.IsVisible = isHubCorrect;

            // The frames refresh from the handler before their IsLeadingAxisChanged flags are read
            // below.
            this.EntityStartBindingGroup.UpdateData(handler, BindingPosition.Start);
            this.EntityEndBindingGroup.UpdateData(handler, BindingPosition.End);
            
            this.InnerHubFaceBindingGroup.Parent.IsVisible = false;
            
            this.IsHubReversed.IsVisible = false;
            this.EntityStartBindingGroup.Parent.IsEnabled = true;
            this.EntityEndBindingGroup.Parent.IsEnabled = true;

            // Each leading-axis edit is consumed once: the model is marked as having a changed
            // leading reference and the frame flag is reset. The model's axis follows only when
            // the leading binding belongs to the hub. If both frames changed, the end frame writes
            // last and wins.
            if (this.EntityStartBindingGroup.IsLeadingAxisChanged)
            {
                handler.Input.Model.IsLeadingReferenceChanged = true;
                this.EntityStartBindingGroup.IsLeadingAxisChanged = false;
                if (handler.Input.Model.BindingMaster.LeadingBinding.Owner == WheelEntity.Hub)
                {
                    handler.Input.Model.LeadingAxis = this.EntityStartBindingGroup.LeadingAxisSelect.SelectedEnum;
                }
            }

            if (this.EntityEndBindingGroup.IsLeadingAxisChanged)
            {
                handler.Input.Model.IsLeadingReferenceChanged = true;
                this.EntityEndBindingGroup.IsLeadingAxisChanged = false;
                if (handler.Input.Model.BindingMaster.LeadingBinding.Owner == WheelEntity.Hub)
                {
                    handler.Input.Model.LeadingAxis = this.EntityEndBindingGroup.LeadingAxisSelect.SelectedEnum;
                }
            }

            // Finds the spline or key command linked to this hub step. The as-cast gives null when
            // the id resolves to nothing or to another type. A non-null result later locks the
            // bore type and the cone-entry controls.
            var connectedSplineOrKey = handler.Document.GetObjectById(input.CurrentConnectedCommandIds.Get(index, stepIndex)) as ExternalOperation;

            if (saved)
            {
                // Saved pass: control state flows into input and into the wheel's binding arrays.
                // Names are written only when the index exists in the name list.
                if (index.InRange(0, input.Names.Count))
                {
                    this.HubNameControl.SaveWheelElementName(input.Names[index]);
                }

                if (input.InnerStepNames.DoesStepIndexExist(index, stepIndex))
                {
                    this.HubStepNameControl.SaveWheelElementName(input.InnerStepNames.Get(index, stepIndex));
                }

                // The leading axis and the axis-direction flag are taken from the start frame
                // only.
                input.LeadingAxes.Set(index, stepIndex, this.EntityStartBindingGroup.LeadingAxisSelect.SelectedEnum);
                // An indeterminate toggle, where IsChecked is null, is stored as false.
                input.IsHubReversed.Set(index, stepIndex, this.IsHubReversed.IsChecked ?? false);
                input.IsAxisDirectionReversed.Set(index, stepIndex, this.EntityStartBindingGroup.IsChangeAxisDirectionButtonActive);
                // An empty selection makes FirstOrDefault return null, so the stored binding is
                // cleared. A selected object that is not an Object3D is also stored as null.
                handler.Wheel.HubStartBindingArray.SetValue(this.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.FirstOrDefault()?.ModelObject as Object3D, index, stepIndex);
                handler.Wheel.HubEndBindingArray.SetValue(this.EntityEndBindingGroup.CircleEdgeOrLCSSelect.Objects.FirstOrDefault()?.ModelObject as Object3D, index, stepIndex);
                handler.Wheel.HubConfigArray.SetValue(this.InnerHubFaceBindingGroup.CylinderOrConeFaceSelect.Objects.FirstOrDefault()?.ModelObject as Object3D, index, stepIndex);
                // Only StepLocation.Internal maps to EntitySide.Inner; every other location is
                // stored as Outer. Loading reverses this, mapping Inner to Internal and anything
                // else to External.
                input.ConnectedToStartPositioningMasters.Get(index, stepIndex).ShaftStepSide = this.EntityStartBindingGroup.ShaftStepSideSelect.SelectedEnum == StepLocation.Internal ? TFlex.Gears.Plugin.Connector.Wheel.EntitySide.Inner : EntitySide.Outer;
                input.ConnectedToStartPositioningMasters.Get(index, stepIndex).HubSide = this.EntityStartBindingGroup.HubSideSelect.SelectedEnum;
                input.ConnectedToStartPositioningMasters.Get(index, stepIndex).SelectedPartIndex = this.EntityStartBindingGroup.MasterPartSelect.SelectedIndex;
                input.ConnectedToStartPositioningMasters.Get(index, stepIndex).StepBindingOptions = this.EntityStartBindingGroup.ShaftStepBindingSelect.SelectedEnum;
                input.ConnectedToStartPositioningMasters.Get(index, stepIndex).HubBindingOptions = this.EntityStartBindingGroup.HubBindingSelect.SelectedEnum;
                // HubXOffset is written through its Value property, so the stored parameter object
                // is kept.
                input.ConnectedToStartPositioningMasters.Get(index, stepIndex).HubXOffset.Value = this.EntityStartBindingGroup.HubXOffset.Value;
                input.ConnectedToStartPositioningMasters.Get(index, stepIndex).BindingOption = this.EntityStartBindingGroup.PositioningOnShaftSelect.SelectedEnum;
                input.ConnectedToStartPositioningMasters.Get(index, stepIndex).IsEntityReversed = this.EntityStartBindingGroup.ReverseEntityDirection.IsChecked ?? false;

                // The end positioning master receives the same fields from the end frame.
                input.ConnectedToEndPositioningMasters.Get(index, stepIndex).ShaftStepSide = this.EntityEndBindingGroup.ShaftStepSideSelect.SelectedEnum == StepLocation.Internal ? TFlex.Gears.Plugin.Connector.Wheel.EntitySide.Inner : EntitySide.Outer;
                input.ConnectedToEndPositioningMasters.Get(index, stepIndex).HubSide = this.EntityEndBindingGroup.HubSideSelect.SelectedEnum;
                input.ConnectedToEndPositioningMasters.Get(index, stepIndex).SelectedPartIndex = this.EntityEndBindingGroup.MasterPartSelect.SelectedIndex;
                input.ConnectedToEndPositioningMasters.Get(index, stepIndex).StepBindingOptions = this.EntityEndBindingGroup.ShaftStepBindingSelect.SelectedEnum;
                input.ConnectedToEndPositioningMasters.Get(index, stepIndex).HubBindingOptions = this.EntityEndBindingGroup.HubBindingSelect.SelectedEnum;
                input.ConnectedToEndPositioningMasters.Get(index, stepIndex).HubXOffset.Value = this.EntityEndBindingGroup.HubXOffset.Value;
                input.ConnectedToEndPositioningMasters.Get(index, stepIndex).BindingOption = this.EntityEndBindingGroup.PositioningOnShaftSelect.SelectedEnum;
                input.ConnectedToEndPositioningMasters.Get(index, stepIndex).IsEntityReversed = this.EntityEndBindingGroup.ReverseEntityDirection.IsChecked ?? false;

                // Bore type and cone choices are stored here. The mode functions at the bottom
                // read the side and bore type from input, so they see the latest choice.
                input.HubBoreTypes.Set(index, stepIndex, this.HubBoreTypeSelect.SelectedEnum);
                input.ConeEnterSelects.Set(index, stepIndex, this.ConeEnterSelect.SelectedEnum);
                input.ConeSideSelects.Set(index, stepIndex, this.ConeSideSelect.SelectedEnum);
            }
            else
            {
                // Load pass: input drives the controls. The toggles and selection lists are
                // written inside SuppressEvents scopes so that loading does not fire their change
                // handlers.
                if (index.InRange(0, input.Names.Count))
                {
                    this.HubNameControl.LoadWheelElementName(input.Names[index]);
                }

                if (input.InnerStepNames.DoesStepIndexExist(index, stepIndex))
                {
                    this.HubStepNameControl.LoadWheelElementName(input.InnerStepNames.Get(index, stepIndex));
                }

                this.EntityStartBindingGroup.LeadingAxisSelect.Load(input.LeadingAxes.Get(index, stepIndex));
                // The direction state goes only to the start frame; its button icon is refreshed
                // from it further down.
                this.EntityStartBindingGroup.IsChangeAxisDirectionButtonActive = input.IsAxisDirectionReversed.Get(index, stepIndex);

                using (this.IsHubReversed.SuppressEvents())
                {
                    this.IsHubReversed.IsChecked = input.IsHubReversed.Get(index, stepIndex);
                }

                using (this.EntityStartBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
                {
                    this.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();
                }
                // The stored start binding, if present, replaces whatever the selector held; when
                // none is stored the selector stays empty.
                if (handler.Wheel.HubStartBindingArray.GetValue(index, stepIndex) != null)
                {
                    this.EntityStartBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.HubStartBindingArray.GetValue(index, stepIndex));
                }
                using (this.EntityEndBindingGroup.CircleEdgeOrLCSSelect.SuppressEvents())
                {
                    this.EntityEndBindingGroup.CircleEdgeOrLCSSelect.Objects.Clear();
                }
                if (handler.Wheel.HubEndBindingArray.GetValue(index, stepIndex) != null)
                {
                    this.EntityEndBindingGroup.CircleEdgeOrLCSSelect.Objects.Add(handler.Wheel.HubEndBindingArray.GetValue(index, stepIndex));
                }

                using (this.InnerHubFaceBindingGroup.CylinderOrConeFaceSelect.SuppressEvents())
                {
                    this.InnerHubFaceBindingGroup.CylinderOrConeFaceSelect.Objects.Clear();
                }
                // When an inner face is stored, the diameter read from it overwrites the hub's
                // inner-diameter parameter. A face that is not a cylindrical model face yields 0
                // from GetShaftDiameter.
                if (handler.Wheel.HubConfigArray.GetValue(index, stepIndex) != null)
                {
                    this.InnerHubFaceBindingGroup.CylinderOrConeFaceSelect.Objects.Add(handler.Wheel.HubConfigArray.GetValue(index, stepIndex));
                    handler.Input.Hub.InnerDiameters.Parameters[index].Value = this.GetShaftDiameter(handler.Wheel.HubConfigArray.GetValue(index, stepIndex));
                }

                // Inner maps to Internal; every other side loads as External.
                var startStepSideValue = input.ConnectedToStartPositioningMasters.Get(index, stepIndex).ShaftStepSide == EntitySide.Inner ? StepLocation.Internal : StepLocation.External;
                this.EntityStartBindingGroup.ShaftStepSideSelect.Load(startStepSideValue);
                this.EntityStartBindingGroup.HubSideSelect.Load(input.ConnectedToStartPositioningMasters.Get(index, stepIndex).HubSide);
                this.EntityStartBindingGroup.ShaftStepBindingSelect.Load(input.ConnectedToStartPositioningMasters.Get(index, stepIndex).StepBindingOptions);
                this.EntityStartBindingGroup.HubBindingSelect.Load(input.ConnectedToStartPositioningMasters.Get(index, stepIndex).HubBindingOptions);
                this.EntityStartBindingGroup.PositioningOnShaftSelect.Load(input.ConnectedToStartPositioningMasters.Get(index, stepIndex).BindingOption);
                using (this.EntityStartBindingGroup.ReverseEntityDirection.SuppressEvents())
                {
                    this.EntityStartBindingGroup.ReverseEntityDirection.IsChecked = input.ConnectedToStartPositioningMasters.Get(index, stepIndex).IsEntityReversed;
                }

                var endStepSideValue = input.ConnectedToEndPositioningMasters.Get(index, stepIndex).ShaftStepSide == EntitySide.Inner ? StepLocation.Internal : StepLocation.External;
                this.EntityEndBindingGroup.ShaftStepSideSelect.Load(endStepSideValue);
                this.EntityEndBindingGroup.HubSideSelect.Load(input.ConnectedToEndPositioningMasters.Get(index, stepIndex).HubSide);
                this.EntityEndBindingGroup.PositioningOnShaftSelect.Load(input.ConnectedToEndPositioningMasters.Get(index, stepIndex).BindingOption);
                this.EntityEndBindingGroup.ShaftStepBindingSelect.Load(input.ConnectedToEndPositioningMasters.Get(index, stepIndex).StepBindingOptions);
                this.EntityEndBindingGroup.HubBindingSelect.Load(input.ConnectedToEndPositioningMasters.Get(index, stepIndex).HubBindingOptions);
                using (this.EntityEndBindingGroup.ReverseEntityDirection.SuppressEvents())
                {
                    this.EntityEndBindingGroup.ReverseEntityDirection.IsChecked = input.ConnectedToEndPositioningMasters.Get(index, stepIndex).IsEntityReversed;
                }

                // The X offsets of both frames load after the frames' selectors.
                this.EntityStartBindingGroup.HubXOffset.Load(input.ConnectedToStartPositioningMasters.Get(index, stepIndex).HubXOffset);
                this.EntityEndBindingGroup.HubXOffset.Load(input.ConnectedToEndPositioningMasters.Get(index, stepIndex).HubXOffset);
                
                // Bore type and cone selections load last in this branch.
                this.HubBoreTypeSelect.Load(input.HubBoreTypes.Get(index, stepIndex));
                this.ConeEnterSelect.Load(input.ConeEnterSelects.Get(index, stepIndex));
                this.ConeSideSelect.Load(input.ConeSideSelects.Get(index, stepIndex));
            }

            // Lock toggles become the stored flag: an unlocked slope grid, or a locked angle,
            // means the slope drives the cone. The angle check runs second, so it prevails when
            // both locks changed since the last pass.
            if (this.ConeSlopeLockIsChanged)
            {
                input.IsConeSlopeUsed.Set(index, stepIndex, this.BoreSlopeGrid.LockState == CheckState.Unchecked);
                this.ConeSlopeLockIsChanged = false;
            }

            if (this.AngleLockIsChanged)
            {
                input.IsConeSlopeUsed.Set(index, stepIndex, this.AngleNumeric.LockState == CheckState.Checked);
                this.AngleLockIsChanged = false;
            }

            // Both locks are then rewritten from the stored flag with events suppressed. This
            // keeps them opposite and stops the sync from raising the change flags again. For
            // example, a flag of true gives grid Unchecked and angle Checked.
            using (this.BoreSlopeGrid.SuppressEvents())
            {
                this.BoreSlopeGrid.LockState = input.IsConeSlopeUsed.Get(index, stepIndex) ? CheckState.Unchecked : CheckState.Checked;
            }

            using (this.AngleNumeric.SuppressEvents())
            {
                this.AngleNumeric.LockState = input.IsConeSlopeUsed.Get(index, stepIndex) ? CheckState.Checked : CheckState.Unchecked;
            }

            // Edit-in-context buttons are hidden on all three frames. The start frame's direction
            // icon shows the clicked variant while its direction button is active.
            this.EntityStartBindingGroup.EditInContextButton.IsVisible = false;
            this.EntityStartBindingGroup.ChangeAxisDirectionButton.Icon = this.EntityStartBindingGroup.IsChangeAxisDirectionButtonActive ? CommonData.ReverseClick : CommonData.Reverse;
            this.EntityEndBindingGroup.EditInContextButton.IsVisible = false;
            this.InnerHubFaceBindingGroup.EditInContextButton.IsVisible = false;

            this.LengthNumeric.UpdateData(input.Lengths.GetParameter(index), saved, true);

            // With both end bindings stored, the length is the distance between the saved start
            // and end reference centre points. It is pushed into the Lengths parameter with the
            // saved flag true, overriding any loaded value. For example, centres (0,0,0) and
            // (0,0,50) give 50.
            if (handler.Wheel.HubStartBindingArray.GetValue(index, stepIndex) != null && handler.Wheel.HubEndBindingArray.GetValue(index, stepIndex) != null)
            {
                var startPoint = new Point3D(handler.Wheel.Input.Hub.ReferenceStartCenterPointX.Parameters[index].Value, handler.Wheel.Input.Hub.ReferenceStartCenterPointY.Parameters[index].Value, handler.Wheel.Input.Hub.ReferenceStartCenterPointZ.Parameters[index].Value);
                var endPoint = new Point3D(handler.Wheel.Input.Hub.ReferenceEndCenterPointX.Parameters[index].Value, handler.Wheel.Input.Hub.ReferenceEndCenterPointY.Parameters[index].Value, handler.Wheel.Input.Hub.ReferenceEndCenterPointZ.Parameters[index].Value);

                this.LengthNumeric.SetValue(startPoint.Distance(endPoint));
                this.LengthNumeric.UpdateData(input.Lengths.GetParameter(index), true, true);
            }
            this.InnerDiameterNumeric.UpdateData(input.InnerDiameters.GetParameter(index), saved, true);
            this.InnerLeftDiameterNumeric.UpdateData(input.InnerLeftDiameters.GetParameter(index), saved, true);
            this.InnerRightDiameterNumeric.UpdateData(input.InnerRightDiameters.GetParameter(index), saved, true);
            this.OuterDiameterNumeric.UpdateData(input.OuterDiameters.GetParameter(index), saved, true);
            this.OffsetXNumeric.UpdateData(input.OffsetsX.GetParameter(index), saved, true);
            // StartPoint follows OffsetX and EndPoint adds the length: offset 10 and length 50
            // give 10 and 60. Both use parameter values after the controls above were synced.
            input.StartPoint.Parameters.ElementAt(index).Value = input.OffsetsX.GetParameter(index).Value;
            input.EndPoint.Parameters.ElementAt(index).Value = input.OffsetsX.GetParameter(index).Value + input.Lengths.GetParameter(index).Value;

            this.AngleNumeric.UpdateData(input.ConeAngles.GetParameter(index), saved, true);
            this.BoreSlopeNumeric.UpdateData(input.ConeSlopes.Get(index, stepIndex), saved);
            // The nominal slope is synced only when that step exists in its array.
            if (input.ConeSlopeNominals.DoesStepIndexExist(index, stepIndex))
            {
                this.BoreSlopeNominalNumeric.UpdateData(input.ConeSlopeNominals.Get(index, stepIndex), saved);
            }

            // The nominal slope is always read-only.
            this.BoreSlopeNominalNumeric.IsEnabled = false;

            var startBinding = handler.Wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, hubId, BindingPosition.Start);
            var endBinding = handler.Wheel.Input.Model.BindingMaster.GetBindingByItemData(WheelEntity.Hub, hubId, BindingPosition.End);

            // Two bindings fix the length through positions, and the mode functions use this to
            // disable length entry.
            var areBothBindingsExist = startBinding != null && endBinding != null;

            // Cylinder bore: only the single inner diameter is shown. Length is editable only when
            // the hub lacks two bindings, and the bore type is locked while a spline or key is
            // connected.
            void SetCylinderMode()
            {
                this.LengthNumeric.IsEnabled = !areBothBindingsExist;

                this.ConeEnterSelect.IsVisible =
                this.ConeSideSelect.IsVisible = false;
                this.InnerDiameterNumeric.IsVisible = true;
                this.InnerLeftDiameterNumeric.IsVisible = 
                this.InnerRightDiameterNumeric.IsVisible = 
                this.AngleNumeric.IsVisible =
                this.BoreSlopeGrid.IsVisible = false;

                if (connectedSplineOrKey != null)
                {
                    this.HubBoreTypeSelect.IsEnabled = false;
                }
                else
                {
                    this.HubBoreTypeSelect.IsEnabled = true;
                }
            }

            // Cone bore: shows both inner diameters, the angle, the slope row and the entry and
            // side selectors. It derives the missing quantities according to the entry mode and
            // then applies connection locks.
            void SetConeMode()
            {
                ConeGeometry geometry = new ConeGeometry();

                this.ConeEnterSelect.IsVisible =
                this.ConeSideSelect.IsVisible = true;
                this.InnerDiameterNumeric.IsVisible = false;
                this.InnerLeftDiameterNumeric.IsVisible =
                this.InnerRightDiameterNumeric.IsVisible =
                this.AngleNumeric.IsVisible =
                this.BoreSlopeGrid.IsVisible = true;

                // Two bindings fix the length, so the mode that derives the length from diameters
                // and angle is disabled. A stored selection of that mode is switched to
                // diameters-and-height in input and reloaded into the selector.
                if (areBothBindingsExist)
                {
                    if (this.ConeEnterSelect.SelectedEnum == ConeEnter.DiamtersAndAngle)
                    {
                        input.ConeEnterSelects.Set(index, stepIndex, ConeEnter.DiamtersAndHeight);
                        this.ConeEnterSelect.Load(input.ConeEnterSelects.Get(index, stepIndex));
                    }

                    this.ConeEnterSelect.SetEnumItemEnabled(ConeEnter.DiamtersAndAngle, false);
                }
                else
                {
                    this.ConeEnterSelect.SetEnumItemEnabled(ConeEnter.DiamtersAndAngle, true);
                }

                // diameterDifference is the full difference between the inner diameters. The slope
                // is stored as length over that difference, and the half-angle uses half of it.
                double diameterDifference;
                switch (this.ConeEnterSelect.SelectedEnum)
                {
                    // Both diameters and the length are inputs; slope and angle are outputs. Left
                    // 40, right 30 and length 50 give a difference of 10 and a slope of 50/10 = 5.
                    // Equal diameters make the difference 0, and the double division then yields
                    // infinity. The angle from ConeGeometry is pushed into ConeAngles.
                    case ConeEnter.DiamtersAndHeight:
                        this.LengthNumeric.IsEnabled = !areBothBindingsExist;
                        this.InnerLeftDiameterNumeric.IsEnabled = true;
                        this.InnerRightDiameterNumeric.IsEnabled = true;
                        this.ConeSideSelect.IsEnabled = false;
                        this.BoreSlopeGrid.IsEnabled = false;
                        this.AngleNumeric.IsEnabled = false;

                        diameterDifference = Math.Abs(this.InnerLeftDiameterNumeric.Value - this.InnerRightDiameterNumeric.Value);
                        this.BoreSlopeNumeric.Set(this.LengthNumeric.Value / diameterDifference);
                        geometry.CalculateByDiametersAndHeight(this.InnerLeftDiameterNumeric.Value, this.InnerRightDiameterNumeric.Value, this.LengthNumeric.Value);
                        this.AngleNumeric.Set(geometry.Angle);
                        this.AngleNumeric.UpdateData(input.ConeAngles.GetParameter(index), true, true);
                        break;

                    // The left diameter, the length and either the slope or the angle are inputs;
                    // the right diameter is derived. With the slope in use, length 50 and slope 5
                    // give a difference of 10 and an angle of atan2(5, 50) ≈ 5.71°. With the angle
                    // in use, 5.71° and length 50 give 2·tan(5.71°)·50 ≈ 10, so the slope is ≈ 5.
                    case ConeEnter.Diamter1HeightAngle:
                        this.LengthNumeric.IsEnabled = !areBothBindingsExist;
                        this.InnerLeftDiameterNumeric.IsEnabled = true;
                        this.InnerRightDiameterNumeric.IsEnabled = false;
                        this.ConeSideSelect.IsEnabled = true;
                        this.BoreSlopeGrid.IsEnabled = true;
                        this.AngleNumeric.IsEnabled = true;

                        if (input.IsConeSlopeUsed.Get(index, stepIndex))
                        {
                            diameterDifference = this.LengthNumeric.Value / this.BoreSlopeNumeric.Value;
                            this.AngleNumeric.Set((Math.Atan2((diameterDifference) / 2, this.LengthNumeric.Value)).ToDegrees());
                        }
                        else
                        {
                            diameterDifference = 2 * Math.Tan(this.AngleNumeric.Value.DegreeToRadians()) * this.LengthNumeric.Value;
                            this.BoreSlopeNumeric.Set(this.LengthNumeric.Value / diameterDifference);
                        }

                        // With ConeSide.Left the right diameter is smaller by the difference, so
                        // left 40 and difference 10 give 30. Any other side gives 50.
                        if (input.ConeSideSelects.Get(index, stepIndex) == ConeSide.Left)
                        {
                            this.InnerRightDiameterNumeric.Set(this.InnerLeftDiameterNumeric.Value - diameterDifference);
                        }
                        else
                        {
                            this.InnerRightDiameterNumeric.Set(this.InnerLeftDiameterNumeric.Value + diameterDifference);
                        }

                        this.InnerRightDiameterNumeric.UpdateData(input.InnerRightDiameters.GetParameter(index), true, true);
                        break;

                    // Mirror of the previous case: the right diameter is an input and the left
                    // diameter is derived, using the same slope or angle computation.
                    case ConeEnter.Diamter2HeightAngle:
                        this.LengthNumeric.IsEnabled = !areBothBindingsExist;
                        this.InnerLeftDiameterNumeric.IsEnabled = false;
                        this.InnerRightDiameterNumeric.IsEnabled = true;
                        this.ConeSideSelect.IsEnabled = true;
                        this.BoreSlopeGrid.IsEnabled = true;
                        this.AngleNumeric.IsEnabled = true;

                        if (input.IsConeSlopeUsed.Get(index, stepIndex))
                        {
                            diameterDifference = this.LengthNumeric.Value / this.BoreSlopeNumeric.Value;
                            this.AngleNumeric.Set((Math.Atan2((diameterDifference) / 2, this.LengthNumeric.Value)).ToDegrees());
                        }
                        else
                        {
                            diameterDifference = 2 * Math.Tan(this.AngleNumeric.Value.DegreeToRadians()) * this.LengthNumeric.Value;
                            this.BoreSlopeNumeric.Set(this.LengthNumeric.Value / diameterDifference);
                        }

                        // With ConeSide.Left the left diameter is larger by the difference, so
                        // right 30 and difference 10 give 40. Any other side gives 20.
                        if (input.ConeSideSelects.Get(index, stepIndex) == ConeSide.Left)
                        {
                            this.InnerLeftDiameterNumeric.Set(this.InnerRightDiameterNumeric.Value + diameterDifference);
                        }
                        else
                        {
                            this.InnerLeftDiameterNumeric.Set(this.InnerRightDiameterNumeric.Value - diameterDifference);
                        }

                        this.InnerLeftDiameterNumeric.UpdateData(input.InnerLeftDiameters.GetParameter(index), true, true);
                        break;

                    // The length is always an output here, hence disabled. With the slope in use,
                    // difference 10 and slope 5 give length 50, and ConeGeometry recomputes the
                    // angle. Otherwise ConeGeometry gives the height from the diameters and angle,
                    // and the slope follows as length over difference.
                    case ConeEnter.DiamtersAndAngle:
                        this.LengthNumeric.IsEnabled = false;
                        this.InnerLeftDiameterNumeric.IsEnabled = true;
                        this.InnerRightDiameterNumeric.IsEnabled = true;
                        this.ConeSideSelect.IsEnabled = false;
                        this.BoreSlopeGrid.IsEnabled = true;
                        this.AngleNumeric.IsEnabled = true;

                        if (input.IsConeSlopeUsed.Get(index, stepIndex))
                        {
                            diameterDifference = Math.Abs(this.InnerLeftDiameterNumeric.Value - this.InnerRightDiameterNumeric.Value);
                            this.LengthNumeric.Set(diameterDifference * this.BoreSlopeNumeric.Value);
                            geometry.CalculateByDiametersAndHeight(this.InnerLeftDiameterNumeric.Value, this.InnerRightDiameterNumeric.Value, this.LengthNumeric.Value);
                            this.AngleNumeric.Set(geometry.Angle);
                        }
                        else
                        {
                            geometry.CalculateByDiametersAndAngle(this.InnerLeftDiameterNumeric.Value, this.InnerRightDiameterNumeric.Value, this.AngleNumeric.Value);
                            this.LengthNumeric.Set(geometry.Height);
                            diameterDifference = Math.Abs(this.InnerLeftDiameterNumeric.Value - this.InnerRightDiameterNumeric.Value);
                            this.BoreSlopeNumeric.Set(this.LengthNumeric.Value / diameterDifference);
                        }

                        this.LengthNumeric.UpdateData(input.Lengths.GetParameter(index), true, true);
                        break;

                    default:
                        // Any other entry value throws, naming the selected value.
                        throw new ArgumentOutOfRangeException(nameof(this.ConeEnterSelect.SelectedEnum), this.ConeEnterSelect.SelectedEnum.ToString());
                }

                // A connected spline or key freezes the bore type, the entry mode and both cone
                // diameters, and a key joint also freezes the length. Without a connection, only
                // the bore type and entry mode are re-enabled; the other controls keep the states
                // the switch set.
                if (connectedSplineOrKey != null)
                {
                    this.HubBoreTypeSelect.IsEnabled = false;
                    this.ConeEnterSelect.IsEnabled = false;
                    if (connectedSplineOrKey.ConstObject is KeyJoint)
                    {
                        this.LengthNumeric.IsEnabled = false;
                    }
                        
                    this.InnerLeftDiameterNumeric.IsEnabled = false;
                    this.InnerRightDiameterNumeric.IsEnabled = false;
                }
                else
                {
                    this.HubBoreTypeSelect.IsEnabled = true;
                    this.ConeEnterSelect.IsEnabled = true;
                }
            }

            void CheckIfStepExists()
            {
                var startBindingPartIndex = -1;
                if (startBinding != null)
                {
                    startBindingPartIndex = this.EntityStartBindingGroup.MasterPartSelect.SelectedIndex;
                }

                var endBindingPartIndex = -1;
                if (endBinding != null)
                {
                    endBindingPartIndex = this.EntityEndBindingGroup.MasterPartSelect.SelectedIndex;
                }
            }
            // Positioning masters are resolved by id. startPlg and endPlg are null when the id is
            // unknown or not an ExternalOperation. Both feed UpdateObjectSelected below, and
            // isEndPlg sets the end frame's plugin mode.
            var startPlg = handler.Document.GetObjectById(input.ConnectedToStartPositioningMasters.Get(index, stepIndex).Id) as ExternalOperation;
            var isStartPlg = startPlg?.ConstObject is TFlex.Gears.Plugin.ProxyObjects.WheelOperation;
            var endPlg = handler.Document.GetObjectById(input.ConnectedToEndPositioningMasters.Get(index, stepIndex).Id) as ExternalOperation;
            var isEndPlg = endPlg?.ConstObject is TFlex.Gears.Plugin.ProxyObjects.WheelOperation;
            CheckIfStepExists();

            // A non-zero master id means the hub start is positioned by another part. If
            // BindingMaster also holds a start binding for this hub, OffsetX is hidden and the
            // master selectors refresh. The saved part index is then restored without firing
            // events. Without such a binding, the stored start reference is cleared.
            if (input.ConnectedToStartPositioningMasters.Get(index, stepIndex).Id != 0)
            {
                if (startBinding != null)
                {
                    this.OffsetXNumeric.IsVisible = false;
                    this.EntityStartBindingGroup.MasterPartSelect.UpdateData(handler, index, stepIndex);
                    this.EntityStartBindingGroup.MasterWheelStepSelect.UpdateData(handler, index, stepIndex);
                    this.EntityStartBindingGroup.SetPluginEntityMode(false, false);
                    this.EntityStartBindingGroup.LeadingAxisSelect.IsVisible = false;

                    using (this.EntityStartBindingGroup.MasterPartSelect.SuppressEvents())
                    {
                        this.EntityStartBindingGroup.MasterPartSelect.SelectedIndex = input.ConnectedToStartPositioningMasters.Get(index, stepIndex).SelectedIndex;
                    }

                    handler.Wheel.UpdatePositioningMasterConnectionData(handler.Document, index, stepIndex);
   
                    // When the end is also tied to a master, the two positions determine the
                    // length. Any variable linked to the Lengths parameter is released, the
                    // control reloads from the parameter, and entry is disabled. The bore-mode
                    // function at the end overwrites these enabled states.
                    if (input.ConnectedToEndPositioningMasters.Get(index, stepIndex).Id != 0)
                    {
                        handler.Wheel.UpdatePositioningMasterConnectionData(handler.Document, index, stepIndex);
                        if (input.Lengths.GetParameter(index).VariableHolder.HasValue())
                        {
                            input.Lengths.GetParameter(index).VariableHolder.ReleaseReference();
                        }

                        this.LengthNumeric.UpdateData(input.Lengths.GetParameter(index), false, true);
                        this.LengthNumeric.IsEnabled = false;
                    }
                    else
                    {
                        this.LengthNumeric.UpdateData(input.Lengths.GetParameter(index), false, true);
                        this.LengthNumeric.IsEnabled = true;
                    }
                }
                else
                {
                    handler.Wheel.HubStartBindingArray.SetReference(null, index, stepIndex);
                }
            }
            else
            {
                // Without a master the frame returns to native mode and shows OffsetX. The
                // leading-axis selector appears only when the model's leading binding belongs to
                // the hub and the stored start binding at hub 0, step 0 is an LCS.
                this.EntityStartBindingGroup.Parent.HeaderText = Resources.IDS_Wheel_Model_Start_Binding_Position;
                this.EntityStartBindingGroup.SetNativeMode();
                this.EntityStartBindingGroup.LeadingAxisSelect.IsVisible = handler.Input.Model.BindingMaster.HasLeadingBinding() && handler.Input.Model.BindingMaster.LeadingBinding.Owner == WheelEntity.Hub && handler.Wheel.HubStartBindingArray.Count() != 0 && handler.Wheel.HubStartBindingArray.GetValue(0, stepIndex) is LCS;
                this.OffsetXNumeric.IsVisible = true;
                handler.Wheel.UpdatePositioningMasterConnectionData(handler.Document, index, stepIndex);
            }

            // The end side follows the same pattern. It passes isEndPlg, so the end frame's plugin
            // mode depends on the master being a wheel operation, while the start frame always
            // passes false.
            if (input.ConnectedToEndPositioningMasters.Get(index, stepIndex).Id != 0)
            {
                if (endBinding != null)
                {
                    this.OffsetXNumeric.IsVisible = false;
                    this.EntityEndBindingGroup.MasterPartSelect.UpdateData(handler, index, stepIndex);
                    this.EntityEndBindingGroup.MasterWheelStepSelect.UpdateData(handler, index, stepIndex);
                    this.EntityEndBindingGroup.SetPluginEntityMode(false, isEndPlg);
                    this.EntityEndBindingGroup.LeadingAxisSelect.IsVisible = false;

                    using (this.EntityEndBindingGroup.MasterPartSelect.SuppressEvents())
                    {
                        this.EntityEndBindingGroup.MasterPartSelect.SelectedIndex = input.ConnectedToEndPositioningMasters.Get(index, stepIndex).SelectedIndex;
                    }

                    handler.Wheel.UpdatePositioningMasterConnectionData(handler.Document, index, stepIndex);

                    this.LengthNumeric.UpdateData(input.Lengths.GetParameter(index), false, true);
                    this.LengthNumeric.IsEnabled = true;
                }
                else
                {
                    handler.Wheel.HubEndBindingArray.SetReference(null, index, stepIndex);
                }
            }
            else
            {
                this.EntityEndBindingGroup.Parent.HeaderText = Resources.IDS_Wheel_Model_End_Binding_Position;
                this.EntityEndBindingGroup.SetNativeMode();
                // Same visibility rule as the start frame, checked against the end binding array
                // at hub 0.
                this.EntityEndBindingGroup.LeadingAxisSelect.IsVisible = handler.Input.Model.BindingMaster.HasLeadingBinding() && handler.Input.Model.BindingMaster.LeadingBinding.Owner == WheelEntity.Hub && handler.Wheel.HubEndBindingArray.Count() != 0 && handler.Wheel.HubEndBindingArray.GetValue(0, stepIndex) is LCS;
                this.OffsetXNumeric.IsVisible = true;
            }

            // Any stored start or end binding hides OffsetX, overriding the branches above.
            if (handler.Wheel.HubStartBindingArray.GetValue(index, stepIndex) != null || handler.Wheel.HubEndBindingArray.GetValue(index, stepIndex) != null)
            {
                this.OffsetXNumeric.IsVisible = false;
            }

            // startPlg and endPlg may be null at this point.
            this.UpdateObjectSelected(startPlg, this.EntityStartBindingGroup.ObjectSelected);
            this.UpdateObjectSelected(endPlg, this.EntityEndBindingGroup.ObjectSelected);
            // The leading-binding marker shows on whichever end of this hub holds the model's
            // leading binding.
            this.EntityStartBindingGroup.LeadingBindingIndication.IsVisible = handler.Input.Model.BindingMaster.IsLeadingBinding(WheelEntity.Hub, hubId, BindingPosition.Start);
            this.EntityEndBindingGroup.LeadingBindingIndication.IsVisible = handler.Input.Model.BindingMaster.IsLeadingBinding(WheelEntity.Hub, hubId, BindingPosition.End);

            // The bore mode runs last, so its visibility and enabled states take precedence over
            // those set in the positioning blocks, LengthNumeric.IsEnabled included.
            if (input.HubBoreTypes.Get(index, stepIndex) == HubBoreType.Cylinder)
            {
                SetCylinderMode();
            }
            else
            {
                SetConeMode();
            }
        }

        /// <summary>
        /// Reports a binding unconditionally.
        /// </summary>
        public bool HasBinding()
        {
            return true;
        }

        /// <summary>
        /// Disables inner-diameter entry while a connection exists and enables it otherwise.
        /// UpdateData never sets this control's enabled state, though a bound face can overwrite
        /// its value.
        /// </summary>
        public void Update(bool hasConnection)
        {
            if (hasConnection)
            {
                this.InnerDiameterNumeric.IsEnabled = false;
            }
            else
            {
                this.InnerDiameterNumeric.IsEnabled = true;
            }
        }

        /// <summary>
        /// Returns twice the cylinder radius scaled by 1000 when the object is a topological
        /// reference to a model face on a cylinder surface; a radius of 0.02 gives 40. Any other
        /// object, including null, gives 0.
        /// </summary>
        public double GetShaftDiameter(Object3D object3D)
        {
            if (object3D is TopolReference topolReference)
            {
                if (topolReference.Topol is ModelFace modelFace)
                {
                    if (modelFace.Surface is CylinderSurface cylinder)
                    {
                        return cylinder.Radius * 2000;
                    }
                }
            }

            return 0;
        }
    }
}
