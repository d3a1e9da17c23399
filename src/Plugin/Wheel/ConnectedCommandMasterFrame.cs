/*
 * Builds a dialog frame that links a wheel hub to a command fragment. It lays out a one-row,
 * three-column grid with an object selector in column 0 and an update button in column 2. A create
 * button sits inside the selector's own button strip. UpdateData looks at the first object in the
 * selector: if it is an ExternalOperation, it shows the update button; otherwise it shows the
 * create button. Every control is subscribed to the shared DialogEvents, so user changes reach the
 * dialog's handling.
 */
using System.Linq;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class ConnectedCommandMasterFrame
    {
        internal FrameControl Parent { get; }

        internal ObjectSelectControl CommandProxySelect { get; }

        internal GridControl ConnectedEntityGroup { get; }

        internal ObjectSelectControlButton CreateConnectedEntityButton { get; }

        internal ButtonControl UpdateConnectedEntityButton { get; }

        public ConnectedCommandMasterFrame(GroupControl parentGroup, DialogEvents dialogEvents)
        {
            Parent = parentGroup.Add(new FrameControl());
            CreateConnectedEntityButton = new ObjectSelectControlButton { Icon = CommonData.Create, IsForSingleObjectMode = true, Tag = CommonData.AddEntityTag };
            dialogEvents.SubscribeToChanges(CreateConnectedEntityButton);
            // Three columns: the selector in column 0, an empty column 1, and the update button in
            // column 2.
            ConnectedEntityGroup = Parent.Add(new GridControl() { ColumnCount = 3, RowCount = 1 });

            CommandProxySelect = new ObjectSelectControl()
            {
                Label = Properties.Resources.IDS_Wheel_Hub_CommandFragment,
                IsRequired = false,
            };
            dialogEvents.SubscribeToChanges(CommandProxySelect);

            UpdateConnectedEntityButton = new ButtonControl
            {
                MaxWidth = CommonData.iconSizeRegular,
                MaxHeight = CommonData.iconSizeRegular,
                HorizontalAlignment = HorizontalAlignment.Right,
            };
            UpdateConnectedEntityButton.HintText = Properties.Resources.IDS_Wheel_Hub_Update_ConnectedCommand;
            UpdateConnectedEntityButton.Icon = CommonData.Update;
            dialogEvents.SubscribeToChanges(UpdateConnectedEntityButton);

            ConnectedEntityGroup.SetControl(0, 0, CommandProxySelect);
            // The create button is added to the selector's button collection, not to the grid.
            // SetConnectedEntityButtons later finds it there by its AddEntityTag tag.
            CommandProxySelect.Buttons.Add(CreateConnectedEntityButton);
            ConnectedEntityGroup.SetControl(0, 2, UpdateConnectedEntityButton);
            // Column 1 is auto-width at start. This is the same layout
            // SetConnectedEntityButtons(false) produces.
            ConnectedEntityGroup.SetAutoWidth(1);
        }

        public void UpdateData(WheelDialogHandler handler)
        {
            int hubIndex = handler.SelectionData.Hub.SelectedElementIndex;
            var hubIds = handler.Input.Hub;
            var tfworkplane = handler.IsSaved;
            // Only the first selected object is checked. An empty selector gives null and is
            // treated the same as a non-ExternalOperation object.
            ObjectSelectControlItem commandProxySelectId = CommandProxySelect.Objects.FirstOrDefault();
            if (commandProxySelectId != null && commandProxySelectId.ModelObject is TFlex.Model.Model3D.ExternalOperation)
            {
                SetConnectedEntityButtons(true);
            }
            else
            {
                SetConnectedEntityButtons(false);
            }
        }

        /// <summary>
        /// Swaps which button is visible and rebalances the grid. For example, true hides the
        /// create button, shows the update button, sets column 1 width to 0 and makes column 2
        /// auto-width. False does the reverse, with column 2 width set to 0 and column 1
        /// auto-width.
        /// </summary>
        public void SetConnectedEntityButtons(bool isEntityChosen)
        {
            if (isEntityChosen)
            {
                CommandProxySelect.Buttons.Where(it => (string)it.Tag == CommonData.AddEntityTag).FirstOrDefault().IsVisible = false;
                UpdateConnectedEntityButton.IsVisible = true;
                ConnectedEntityGroup.WidthRatios[0] = 1;
                ConnectedEntityGroup.WidthRatios[1] = 0;
                ConnectedEntityGroup.SetAutoWidth(2);
            }
            else
            {
                CommandProxySelect.Buttons.Where(it => (string)it.Tag == CommonData.AddEntityTag).FirstOrDefault().IsVisible = true;
                UpdateConnectedEntityButton.IsVisible = false;
                ConnectedEntityGroup.WidthRatios[0] = 1;
                ConnectedEntityGroup.WidthRatios[2] = 0;
                ConnectedEntityGroup.SetAutoWidth(1);
            }

        }

    }
}
