/*
 * Builds the disk section of the wheel dialog as a tab control with four tabs: main geometry, left
 * ribs, right ribs and connection facet. Each tab holds the Parent group of a sub-dialog, and all
 * the sub-dialogs are built with the same DialogEvents. UpdateData clears the current disk's init
 * flag and then refreshes every sub-dialog from the handler. It then shows or hides the tabs by
 * whether the model has disks, and moves off the connection-edge tab for weld constructions.
 */
using System;
using System.Linq;

using TFlex.Dialogs;

using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Interface.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
  internal class DiskDialog
  {
    internal GroupControl Parent { get; } = new GroupControl();

    /// <summary>
    /// Each tab carries a DiskDialogTab value in Tag, and UpdateData compares these values to find
    /// and switch tabs.
    /// </summary>
    internal TabControl TabControl = new TabControl();
    internal DiskMainGeometryDialog DiskMainGeometryDialog { get; }

    internal DiskLeftRibDialog DiskLeftRibDialog { get; }

    internal DiskRightRibDialog DiskRightRibDialog { get; }

    internal DiskConnectionFacetDialog DiskConnectionFacetDialog { get; }
    public DiskDialog(DialogEvents dialogEvents)
    {
      // Подгруппа MainGeometry
      DiskMainGeometryDialog = new DiskMainGeometryDialog(dialogEvents);
      DiskMainGeometryDialog.Parent.Label = Properties.Resources.IDS_Wheel_Hub_Tag_MainGeometry;
      TabControl.Tabs.Add(new Tab() { Control = DiskMainGeometryDialog.Parent, Tag = DiskDialogTab.Main });

      // Подгруппа LeftRib
      DiskLeftRibDialog = new DiskLeftRibDialog(dialogEvents);
      DiskLeftRibDialog.Parent.Label = Properties.Resources.IDS_Wheel_Hub_Tag_LeftRibs;
      TabControl.Tabs.Add(new Tab() { Control = DiskLeftRibDialog.Parent, Tag = DiskDialogTab.LeftRibs });

      // Подгруппа RightRib
      DiskRightRibDialog = new DiskRightRibDialog(dialogEvents);
      DiskRightRibDialog.Parent.Label = Properties.Resources.IDS_Wheel_Hub_Tag_RightRibs;
      TabControl.Tabs.Add(new Tab() { Control = DiskRightRibDialog.Parent, Tag = DiskDialogTab.RightRibs });
      // Registers the tab control itself with dialogEvents, the same instance each sub-dialog
      // received.
      dialogEvents.SubscribeToChanges(TabControl);

      DiskConnectionFacetDialog = new DiskConnectionFacetDialog(dialogEvents);
      TabControl.Tabs.Add(new Tab() { Control = DiskConnectionFacetDialog.Parent, Tag = DiskDialogTab.ConnectionEdge });

      Parent.Add(TabControl);
    }
    public void UpdateData(WheelDialogHandler handler)
    {
      bool isSaved = handler.IsSaved;

      int currentDisk = handler.SelectionData.Disk.SelectedElementIndex;

      DiskInput diskInput = handler.Input.Disk;

      if (handler.WheelModelData != null)
      {
        foreach (var disk in handler.WheelModelData.Preview2DDisks)
        {
        }
      }

      // The Count check stops an empty list from being indexed; otherwise currentDisk must be a
      // valid index, and the flag is cleared the first time the disk is shown.
      if (diskInput.IsInitStage.Count > 0 && diskInput.IsInitStage[currentDisk])
        diskInput.IsInitStage[currentDisk] = false;

      DiskMainGeometryDialog.UpdateData(handler);
      DiskLeftRibDialog.UpdateData(handler);
      DiskRightRibDialog.UpdateData(handler);
      DiskConnectionFacetDialog.UpdateData(handler);

      // When WheelModelData is null, the null-conditional gives null, null == 0 is false, and the
      // else branch makes the tabs visible; only a present but empty DiskModelDatas array hides
      // them.
      if (handler.WheelModelData?.DiskModelDatas.Length == 0)
      {
        TabControl.IsVisible = false;
        DiskMainGeometryDialog.Parent.IsVisible = false;
        DiskLeftRibDialog.Parent.IsVisible = false;
      }
      else
      {
        TabControl.IsVisible = true;
        DiskMainGeometryDialog.Parent.IsVisible = true;
        DiskLeftRibDialog.Parent.IsVisible = true;
      }

      // For weld constructions the connection-edge tab is not kept selected and selection falls
      // back to Main, which the constructor always adds, so FirstOrDefault finds it.
      if (TabControl.SelectedTab.Tag.Equals(DiskDialogTab.ConnectionEdge) && handler.Input.Model.IsWeldConstruction)
        TabControl.SelectedTab =
          TabControl.Tabs.Where(it => it.Tag.Equals(DiskDialogTab.Main)).FirstOrDefault();
    }
  }
}
