/*
 * Builds the hub editor as a group holding four tabs: main geometry, left facet, right facet and
 * connections, each backed by its own dialog that shares dialogEvents. UpdateData checks the
 * selected hub index and clears that hub's init flag. It then publishes the index, enables the
 * connections tab only for a created hub and moves off that tab when it is disabled. Last, it
 * refreshes the sub-dialogs, and main geometry is told whether a connection exists.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using System.Linq;

namespace TFlex.Gears.Plugin.Wheel
{
  internal class HubDialog
  {
    internal HubMainGeometryDialog HubMainGeometryDialog { get; }

    internal HubConnectionsDialog HubConnectionsDialog { get; }

    internal HubLeftFacetDialog HubLeftFacetDialog { get; }

    internal HubRightFacetDialog HubRightFacetDialog { get; }

    internal TFlex.Dialogs.GroupControl Parent { get; } = new TFlex.Dialogs.GroupControl();

    /// <summary>
    /// Tabs are added in the order main, left facet, right facet, connections, so index 0 is the
    /// main geometry tab that UpdateData falls back to.
    /// </summary>
    internal TabControl TabControl = new TabControl();

    internal HubDialog(DialogEvents dialogEvents)
    {
      this.HubMainGeometryDialog = new HubMainGeometryDialog(dialogEvents);
      this.HubMainGeometryDialog.Parent.Label = Resources.IDS_Wheel_Hub_Tag_MainGeometry;
      this.TabControl.Tabs.Add(new Tab()
      {
        Control = this.HubMainGeometryDialog.Parent,
        Tag = CommonData.MainTabTag
      });
      this.HubLeftFacetDialog = new HubLeftFacetDialog(dialogEvents);
      this.HubLeftFacetDialog.Parent.Label = Resources.IDS_Wheel_Hub_Tag_LeftFacet;
      this.TabControl.Tabs.Add(new Tab()
      {
        Control = this.HubLeftFacetDialog.Parent,
        Tag = CommonData.LeftFacetTag
      });
      this.HubRightFacetDialog = new HubRightFacetDialog(dialogEvents);
      this.HubRightFacetDialog.Parent.Label = Resources.IDS_Wheel_Hub_Tag_RightFacet;
      this.TabControl.Tabs.Add(new Tab()
      {
        Control = this.HubRightFacetDialog.Parent,
        Tag = CommonData.RightFacetTag
      });
      this.HubConnectionsDialog = new HubConnectionsDialog(dialogEvents);
      this.HubConnectionsDialog.Parent.Label = Resources.IDS_Wheel_Hub_Tag_Connections;
      this.TabControl.Tabs.Add(new Tab()
      {
        Control = this.HubConnectionsDialog.Parent,
        Tag = CommonData.ConnectionTabTag
      });
      this.Parent.Add<TabControl>(this.TabControl);
    }

    public void UpdateData(WheelDialogHandler handler)
    {
      bool isSaved = handler.IsSaved;
      int selectedElementIndex = handler.SelectionData.Hub.SelectedElementIndex;
      HubInput hub = handler.Input.Hub;
      // An index outside the hub list returns before anything is indexed.
      if (!Utils.InRange(selectedElementIndex, 0, hub.Count))
        return;
      if (hub.IsInitStage[selectedElementIndex])
        hub.IsInitStage[selectedElementIndex] = false;
      if (handler.WheelModelData != null)
        handler.WheelModelData.CurrentHubIndex = selectedElementIndex;
      // A hub whose IsCreated entry at the selected index is false gets a disabled connections
      // group.
      this.HubConnectionsDialog.Parent.IsEnabled = handler.Wheel.Input.Hub.IsCreated.ElementAt<bool>(selectedElementIndex);
      // If the connections tab is open while its group is disabled, the selection moves to the
      // main geometry tab.
      if (this.TabControl.SelectedTab.Tag.Equals(CommonData.ConnectionTabTag) && !this.HubConnectionsDialog.Parent.IsEnabled)
        this.TabControl.SelectedTab = this.TabControl.Tabs.ElementAt<Tab>(0);
      this.HubMainGeometryDialog.UpdateData(handler);
      this.HubConnectionsDialog.UpdateData(handler);
      // Called after both UpdateData calls and passes whether the connections dialog reports a
      // connection.
      this.HubMainGeometryDialog.Update(this.HubConnectionsDialog.HasConnection());
      this.HubLeftFacetDialog.UpdateData(handler);
      this.HubRightFacetDialog.UpdateData(handler);
    }
  }
}
