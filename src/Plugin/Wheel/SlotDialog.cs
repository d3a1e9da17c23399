/*
 * Builds a two-tab slot panel, one tab for main geometry and one for the connection facet, and
 * refreshes both from the wheel dialog handler. The constructor subscribes the tab container to
 * the shared dialog events. UpdateData either hides the whole panel or passes the handler on to
 * both child dialogs.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
    class SlotDialog
    {
        internal GroupControl Parent { get; } = new GroupControl();

        internal TabControl TabControl = new TabControl();

        internal SlotMainGeometryDialog SlotMainGeometryDialog { get; }

        internal SlotConnectionFacetDialog SlotConnectionFacetDialog { get; }

        public SlotDialog(DialogEvents dialogEvents)
        {
            SlotMainGeometryDialog = new SlotMainGeometryDialog(dialogEvents);
            SlotMainGeometryDialog.Parent.Label = Resources.IDS_Wheel_Hub_Tag_MainGeometry;
            TabControl.Tabs.Add(new Tab() { Control = SlotMainGeometryDialog.Parent, Tag = SlotDialogTab.Main });

            SlotConnectionFacetDialog = new SlotConnectionFacetDialog(dialogEvents);
            TabControl.Tabs.Add(new Tab() { Control = SlotConnectionFacetDialog.Parent, Tag = SlotDialogTab.ConnectionEdge });

            dialogEvents.SubscribeToChanges(TabControl);
            Parent.Add(TabControl);
        }

        internal void UpdateData(WheelDialogHandler handler)
        {
            var isSaved = handler.IsSaved;

            // With no slots the panel is hidden and neither child dialog is updated, so their
            // controls keep whatever they last showed.
            if (handler.Input.Slot.Count == 0)
            {
                TabControl.IsVisible = false;
                return;
            }

            TabControl.IsVisible = true;

            SlotMainGeometryDialog.UpdateData(handler);
            SlotConnectionFacetDialog.UpdateData(handler);
        }
    }
}
