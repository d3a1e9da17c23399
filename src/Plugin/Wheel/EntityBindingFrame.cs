/*
 * Builds the binding panel for a wheel hub or rim: object selectors, positioning selects, an
 * offset input and action buttons, all added to one frame and subscribed to the shared
 * DialogEvents. SetNativeMode and SetPluginEntityMode decide which of these controls are visible.
 * The plugin mode also distinguishes a read-only info mode and a master-wheel case. Two flags are
 * held as state for callers: a click toggle on the axis-direction button, and a mark set when the
 * leading-axis selection changes. UpdateData resolves the active hub or rim element to its binding
 * address and shows MakeBindingLeading only for a trailing binding that reports it can become
 * leading.
 */
using System.Linq;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class EntityBindingFrame
    {
        internal FrameControl Parent { get; }

        internal ObjectSelectControl CircleEdgeOrLCSSelect { get; set; }

        internal ObjectSelectControlButton SubCommandEvokeButton { get; set; }

        internal ObjectSelectControl ObjectSelected { get; set; }

        internal StaticTextControl LeadingBindingIndication { get; set; }

        internal GridControl AxisOptionsGroup { get; }

        internal LeadingAxisSelect LeadingAxisSelect { get; }

        internal ButtonControl ChangeAxisDirectionButton { get; }

        internal TFlex.Gears.Plugin.Shaft.ShaftStepLocationSelect ShaftStepSideSelect { get; }

        internal EntitySideSelect HubSideSelect { get; }

        internal PositioningMasterPartSelect MasterPartSelect { get; }

        internal PositioningInputWheelStepSelect MasterWheelStepSelect { get; }

        internal EntityBindingSelect ShaftStepBindingSelect { get; }

        internal EntityBindingSelect HubBindingSelect { get; }

        internal TFlex.Gears.Plugin.RollingBearing.PositioningOnShaftSelect PositioningOnShaftSelect { get; }

        internal NumericInputControl HubXOffset { get; }

        internal ButtonControl PluginEntityReleaseButton { get; }

        internal ButtonControl EditInContextButton { get; }

        internal ButtonControl MakeBindingLeading { get; set; }

        internal ToggleControl ReverseEntityDirection { get; set; }

        /// <summary>
        /// Flipped by each click of ChangeAxisDirectionButton, with the icon kept in step:
        /// ReverseClick when true, Reverse when false. Only that click handler writes it.
        /// </summary>
        internal bool IsChangeAxisDirectionButtonActive { get; set; }

        /// <summary>
        /// Set to true by the leading-axis selection handler. Nothing in this class sets it back to
        /// false.
        /// </summary>
        internal bool IsLeadingAxisChanged { get; set; }

        /// <summary>
        /// isReverseButtonAvailable decides whether the axis-direction button gets a grid cell next
        /// to the circle edge or LCS selector.
        /// </summary>
        public EntityBindingFrame(GroupControl parentGroup, DialogEvents dialogEvents, bool isReverseButtonAvailable)
        {
            Parent = parentGroup.Add(new FrameControl());
            SubCommandEvokeButton = new ObjectSelectControlButton { Icon = CommonData.LCSIcon, IsForSingleObjectMode = true, Tag = CommonData.AddEntityTag };
            dialogEvents.SubscribeToChanges(SubCommandEvokeButton);

            LeadingBindingIndication = Parent.Add(new StaticTextControl()
            {
                Text = Properties.Resources.IDS_Wheel_Model_Entity_Binding_LeadingBinding,
                Icon = CommonData.LeadingBinding,
            });
            EditInContextButton = Parent.Add(new ButtonControl()
            {
                Text = Properties.Resources.IDS_Wheel_Model_Entity_Binding_Edit,
            });
            dialogEvents.SubscribeToChanges(EditInContextButton);
            ObjectSelected = new ObjectSelectControl()
            {
                Label = Properties.Resources.IDS_Shaft_Geometry_BindingObject,
                IsRequired = false,
            };

            Parent.Add(ObjectSelected);
            dialogEvents.SubscribeToChanges(ObjectSelected);

            // Row for the circle edge or LCS selector and, optionally, the axis-direction button.
            AxisOptionsGroup = Parent.Add(new GridControl() { ColumnCount = 2, RowCount = 1 });

            CircleEdgeOrLCSSelect = new ObjectSelectControl()
            {
                Label = Properties.Resources.IDS_Shaft_Geometry_BindingObject,
                IsRequired = false,
            };
            dialogEvents.SubscribeToChanges(CircleEdgeOrLCSSelect);
            CircleEdgeOrLCSSelect.Buttons.Add(SubCommandEvokeButton);
            CircleEdgeOrLCSSelect.AllowUserCreate = ToolVisibility.Visible;
            CircleEdgeOrLCSSelect.StateUpdated += CircleEdgeOrLCSSelect_StateUpdated;


            // Create menu for the selector, with two system commands: Create3DLCS with item id 1
            // and Create3DNode with item id 2.
            TFlex.Dialogs.Menu createLCSMenu = new TFlex.Dialogs.Menu();
            MenuItem Create3DLCS = new MenuItem();
            MenuItem Create3DNode = new MenuItem();
            Create3DLCS.SystemCommandId = "Create3DLCS";
            Create3DNode.SystemCommandId = "Create3DNode";
            Create3DLCS.Id = 1;
            Create3DNode.Id = 2;
            createLCSMenu.Items.Add(Create3DLCS);
            createLCSMenu.Items.Add(Create3DNode);
            CircleEdgeOrLCSSelect.SetCreateMenu(createLCSMenu);
            CircleEdgeOrLCSSelect.IsAutoHandleCreateButton = true;


            ChangeAxisDirectionButton = new TFlex.Dialogs.ButtonControl
            {
                MaxWidth = CommonData.iconSizeRegular,
                MaxHeight = CommonData.iconSizeRegular,
                HorizontalAlignment = HorizontalAlignment.Right,
            };
            ChangeAxisDirectionButton.HintText = Properties.Resources.IDS_Wheel_Model_Entity_Binding_ChangeAxisDirection;
            ChangeAxisDirectionButton.Icon = CommonData.Reverse;
            // Each click inverts IsChangeAxisDirectionButtonActive and swaps the icon to match the
            // new state.
            ChangeAxisDirectionButton.Clicked += (object sender, BaseEventArgs args) =>
            {
                if (IsChangeAxisDirectionButtonActive)
                {
                    IsChangeAxisDirectionButtonActive = false;
                    ChangeAxisDirectionButton.Icon = CommonData.Reverse;
                }
                else
                {
                    IsChangeAxisDirectionButtonActive = true;
                    ChangeAxisDirectionButton.Icon = CommonData.ReverseClick;
                }
            };
            dialogEvents.SubscribeToChanges(ChangeAxisDirectionButton);

            // With the button, the selector takes column 0 and the button sits in auto-width
            // column 1. Without it, the selector spans both columns so no empty cell is left.
            if (isReverseButtonAvailable)
            {
                AxisOptionsGroup.SetControl(0, 0, CircleEdgeOrLCSSelect);
                AxisOptionsGroup.SetControl(0, 1, ChangeAxisDirectionButton);
                AxisOptionsGroup.SetAutoWidth(1);
            }
            else
            {
                AxisOptionsGroup.SetControl(0, 0, CircleEdgeOrLCSSelect);
                AxisOptionsGroup.SetColumnSpan(0, 0, 2);
            }


            LeadingAxisSelect = Parent.Add(new LeadingAxisSelect());
            LeadingAxisSelect.SelectedItemChanged += LeadingAxisSelect_SelectedItemChanged;
            dialogEvents.SubscribeToChanges(LeadingAxisSelect);
            ShaftStepSideSelect = Parent.Add(new TFlex.Gears.Plugin.Shaft.ShaftStepLocationSelect());
            dialogEvents.SubscribeToChanges(ShaftStepSideSelect);
            HubSideSelect = Parent.Add(new EntitySideSelect(Properties.Resources.IDS_Wheel_ShaftStepSide));
            dialogEvents.SubscribeToChanges(HubSideSelect);
            MasterPartSelect = Parent.Add(new PositioningMasterPartSelect(Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_Part));
            dialogEvents.SubscribeToChanges(MasterPartSelect);
            MasterWheelStepSelect = Parent.Add(new PositioningInputWheelStepSelect(Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_Part));
            dialogEvents.SubscribeToChanges(MasterPartSelect);
            PositioningOnShaftSelect = Parent.Add(new TFlex.Gears.Plugin.RollingBearing.PositioningOnShaftSelect());
            dialogEvents.SubscribeToChanges(PositioningOnShaftSelect);
            ShaftStepBindingSelect = Parent.Add(new EntityBindingSelect(Properties.Resources.IDS_Wheel_ShaftStepBinding));
            dialogEvents.SubscribeToChanges(ShaftStepBindingSelect);
            HubBindingSelect = Parent.Add(new EntityBindingSelect(Properties.Resources.IDS_Wheel_HubBinding));
            dialogEvents.SubscribeToChanges(HubBindingSelect);
            // Created through AddNumeric, so it accepts variables and uses the false argument when
            // subscribing.
            HubXOffset = AddNumeric(dialogEvents, Properties.Resources.IDS_Wheel_PositioningHubXOffset);
            ReverseEntityDirection = Parent.Add(new ToggleControl()
            {
                Text = Properties.Resources.IDS_Wheel_ReverseEntityDirection,
            });
            MakeBindingLeading = Parent.Add(new ButtonControl()
            {
                Text = Properties.Resources.IDS_Wheel_Model_Entity_Binding_MakeBindingLeading,
            });
            dialogEvents.SubscribeToChanges(MakeBindingLeading);
            PluginEntityReleaseButton = Parent.Add(new ButtonControl()
            {
                Text = Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_UndoSelect,
            });
            dialogEvents.SubscribeToChanges(PluginEntityReleaseButton);
        }

        private void CircleEdgeOrLCSSelect_StateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            if (e.HasCreatedObjects)
            {
                int CircleEdgeOrLCSId = e.CreatedObjects.FirstOrDefault();
            }
        }

        /// <summary>
        /// Creates a numeric input that allows variables, subscribes it with a second argument of
        /// false, and returns the control as given back by Parent.Add.
        /// </summary>
        private NumericInputControl AddNumeric(DialogEvents dialogEvents, string label)
        {
            NumericInputControl result = new NumericInputControl()
            {
                Label = label,
                AllowVariable = true,
            };
            dialogEvents.SubscribeToChanges(result, false);
            return Parent.Add(result);
        }

        /// <summary>
        /// Both modes hide the LCS selector, the leading-axis select and the direction button, and
        /// show ObjectSelected and HubXOffset. infoMode makes ObjectSelected read-only and hides
        /// the master-part, release and positioning controls. For example, infoMode false with
        /// isMasterWheel true shows MasterPartSelect, the wheel-step select, the release button and
        /// PositioningOnShaftSelect.
        /// </summary>
        public void SetPluginEntityMode(bool infoMode = false, bool isMasterWheel = false)
        {
            if (infoMode)
            {
                CircleEdgeOrLCSSelect.IsVisible = false;
                ObjectSelected.IsVisible = true;
                ObjectSelected.IsEnabled = false;
                LeadingAxisSelect.IsVisible = false;
                ChangeAxisDirectionButton.IsVisible = false;
                MasterPartSelect.IsVisible = false;
                MasterWheelStepSelect.IsVisible = false;
                PluginEntityReleaseButton.IsVisible = false;
                ShaftStepBindingSelect.IsVisible = false;
                HubBindingSelect.IsVisible = false;
                HubXOffset.IsVisible = true;
                PositioningOnShaftSelect.IsVisible = false;
            }
            else
            {
                CircleEdgeOrLCSSelect.IsVisible = false;
                ObjectSelected.IsVisible = true;
                ObjectSelected.IsEnabled = true;
                LeadingAxisSelect.IsVisible = false;
                ChangeAxisDirectionButton.IsVisible = false;
                MasterPartSelect.IsVisible = true;
                MasterWheelStepSelect.IsVisible = isMasterWheel;
                PluginEntityReleaseButton.IsVisible = true;
                ShaftStepBindingSelect.IsVisible = false;
                HubBindingSelect.IsVisible = false;
                HubXOffset.IsVisible = true;
                PositioningOnShaftSelect.IsVisible = true;
            }

            // These steps run in both modes. They always hide the side selects and the reverse
            // toggle. MasterWheelStepSelect is always disabled, so when it is shown it is
            // display-only.
            ShaftStepSideSelect.IsVisible = false;
            ShaftStepSideSelect.IsEnabled = false;
            HubSideSelect.IsEnabled = false;
            HubSideSelect.IsVisible = false;
            ReverseEntityDirection.IsVisible = false;
            MasterWheelStepSelect.IsEnabled = false;
            // A master wheel uses the entity label; otherwise the part label is used.
            MasterPartSelect.Label = isMasterWheel ? Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_Entity : Properties.Resources.IDS_KeyJoint_Parallel_Model_Binding_Part;
        }

        /// <summary>
        /// Shows the circle edge or LCS selector and hides the plugin-mode controls. It does not
        /// change LeadingAxisSelect, ChangeAxisDirectionButton, ObjectSelected.IsEnabled or any
        /// IsEnabled state, so those keep whatever state they last had.
        /// </summary>
        public void SetNativeMode()
        {
            CircleEdgeOrLCSSelect.IsVisible = true;
            ObjectSelected.IsVisible = false;
            MasterPartSelect.IsVisible = false;
            MasterWheelStepSelect.IsVisible = false;
            PluginEntityReleaseButton.IsVisible = false;
            ShaftStepBindingSelect.IsVisible = false;
            HubBindingSelect.IsVisible = false;
            HubXOffset.IsVisible = false;
            PositioningOnShaftSelect.IsVisible = false;

            ShaftStepSideSelect.IsVisible = false;
            HubSideSelect.IsVisible = false;
            ReverseEntityDirection.IsVisible = false;
        }

        private void LeadingAxisSelect_SelectedItemChanged(object sender, TFlex.Dialogs.SelectControlItemChangedEventArgs e)
        {
            IsLeadingAxisChanged = true;
        }

        public void UpdateData(WheelDialogHandler handler, Connector.Wheel.BindingPosition position)
        {
            // Hidden on every update, whatever the mode.
            SubCommandEvokeButton.IsVisible = false;
            // The active element type picks the entity, its selected index and its ID together.
            // For example, with Hub active and Hub.SelectedElementIndex 2, the ID is
            // Input.Hub.IDs[2]. The index must be within that IDs list.
            Connector.Wheel.WheelEntity entity = handler.SelectionData.ActiveElementType == ActiveElementType.Hub ? Connector.Wheel.WheelEntity.Hub : Connector.Wheel.WheelEntity.Rim;
            int activeElementIndex = handler.SelectionData.ActiveElementType == ActiveElementType.Hub ? handler.SelectionData.Hub.SelectedElementIndex : handler.SelectionData.Rim.SelectedElementIndex;
            int activeElementID = handler.SelectionData.ActiveElementType == ActiveElementType.Hub ? handler.Input.Hub.IDs[activeElementIndex] : handler.Input.Rim.IDs[activeElementIndex];
            var bindingAddress = handler.Input.Model.BindingMaster.GetBindingAddressByItemData(entity, activeElementID, position);
            // Short-circuiting ensures TrailingBindings.ElementAt is only reached for an existing,
            // non-leading binding, where TrailingBindingIndex is used as the position.
            if (bindingAddress.DoesExist && !bindingAddress.IsLeadingBinding &&
                handler.Input.Model.BindingMaster.TrailingBindings.ElementAt(bindingAddress.TrailingBindingIndex).CanBindingBecomeLeading)
            {
                MakeBindingLeading.IsVisible = true;
            }
            else
            {
                MakeBindingLeading.IsVisible = false;
            }
        }
    }
}
