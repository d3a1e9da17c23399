/*
 * Builds a dialog frame that links a wheel rim to a gear fragment. It uses a one-row, three-column
 * grid holding a fragment selector (with a create button in its button strip) and an update button
 * in column 2. UpdateData checks whether the first selected object is an ExternalOperation. If so,
 * it hides the create button and shows the update button, making column 2 auto-width; otherwise it
 * does the opposite with column 1. All controls are subscribed to the shared DialogEvents.
 */
using System.Linq;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Wheel
{
    internal class ConnectedGearMasterFrame
    {
        internal FrameControl Parent { get; }
        internal ObjectSelectControl GearFragmentSelect { get; }
        internal GridControl ConnectedEntityGroup { get; }
        internal ObjectSelectControlButton CreateConnectedEntityButton { get; }
        internal ButtonControl UpdateConnectedEntityButton { get; }
        public ConnectedGearMasterFrame(GroupControl parentGroup, DialogEvents dialogEvents)
        {
            Parent = parentGroup.Add(new FrameControl());
            CreateConnectedEntityButton = new ObjectSelectControlButton { Icon = CommonData.Create, IsForSingleObjectMode = true, Tag = CommonData.AddEntityTag };
            dialogEvents.SubscribeToChanges(CreateConnectedEntityButton);
            ConnectedEntityGroup = Parent.Add(new GridControl() { ColumnCount = 3, RowCount = 1 });

            GearFragmentSelect = new ObjectSelectControl()
            {
                Label = Properties.Resources.IDS_Wheel_Rim_GearFragment,
                IsRequired = false,
            };
            dialogEvents.SubscribeToChanges(GearFragmentSelect);

            UpdateConnectedEntityButton = new ButtonControl
            {
                MaxWidth = CommonData.iconSizeRegular,
                MaxHeight = CommonData.iconSizeRegular,
                HorizontalAlignment = HorizontalAlignment.Right,
            };
            UpdateConnectedEntityButton.HintText = Properties.Resources.IDS_Wheel_Rim_Update_ConnectedGear;
            UpdateConnectedEntityButton.Icon = CommonData.Update;
            dialogEvents.SubscribeToChanges(UpdateConnectedEntityButton);

            ConnectedEntityGroup.SetControl(0, 0, GearFragmentSelect);
            // Added to the selector's own buttons rather than a grid cell. UpdateData looks it up
            // again by AddEntityTag.
            GearFragmentSelect.Buttons.Add(CreateConnectedEntityButton);
            ConnectedEntityGroup.SetControl(0, 2, UpdateConnectedEntityButton);
            // Initial layout: the update button column is not auto-width, and column 1 is.
            ConnectedEntityGroup.SetAutoWidth(1);
        }

        public void UpdateData(WheelDialogHandler handler)
        {
            int rimIndex = handler.SelectionData.Rim.SelectedElementIndex;
            var rim = handler.Input.Rim;
            var tfworkplane = handler.IsSaved;
            // An empty selection yields null and falls to the else branch, which shows the create
            // button.
            ObjectSelectControlItem commandGearSelectId = GearFragmentSelect.Objects.FirstOrDefault();
            if (commandGearSelectId != null && commandGearSelectId.ModelObject is TFlex.Model.Model3D.ExternalOperation)
            {
                GearFragmentSelect.Buttons.Where(it => (string)it.Tag == CommonData.AddEntityTag).FirstOrDefault().IsVisible = false;
                UpdateConnectedEntityButton.IsVisible = true;
                // Column 0 keeps ratio 1 and the empty column 1 collapses to 0, leaving room for
                // the auto-width update button column.
                ConnectedEntityGroup.WidthRatios[0] = 1;
                ConnectedEntityGroup.WidthRatios[1] = 0;
                ConnectedEntityGroup.SetAutoWidth(2);
            }
            else
            {
                GearFragmentSelect.Buttons.Where(it => (string)it.Tag == CommonData.AddEntityTag).FirstOrDefault().IsVisible = true;
                UpdateConnectedEntityButton.IsVisible = false;
                // Collapses column 2 and lets column 1 auto-size, matching the constructor's
                // layout.
                ConnectedEntityGroup.WidthRatios[0] = 1;
                ConnectedEntityGroup.WidthRatios[2] = 0;
                ConnectedEntityGroup.SetAutoWidth(1);
            }


        }
    }
}
