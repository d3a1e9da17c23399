/*
 * Builds a labelled group that holds an element list for one kind of wheel part (hub, rim, disk,
 * slot or spoke) and refreshes that list from the dialog handler. The constructor fixes the kind,
 * picks the group label for it and adds the list through ModelDialog. UpdateData reads the
 * handler's selected index and input for that kind once, then runs one local function per kind.
 * These local functions share the captured isSaved, index and input values. Except for slots, each
 * one disables the first list button while any matching 2D preview is misplaced and clears the
 * init flag of the selected element; every one refills the list only when the handler is not
 * saved.
 */
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Interface.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Wheel
{
  internal class ElementListDialog
  {
    /// <summary>
    /// ModelDialog.AddElementList creates this inside Parent, and it is the list whose rows and
    /// buttons the UpdateData local functions rewrite.
    /// </summary>
    internal TFlex.Dialogs.SimpleListControl ElementList { get; }

    internal TFlex.Dialogs.GroupControl Parent { get; } = new TFlex.Dialogs.GroupControl();

    /// <summary>
    /// Set once in the constructor; both the constructor and UpdateData switch on it, so one
    /// instance serves a single part kind.
    /// </summary>
    private WheelEntity WheelEntity { get; }

    internal ElementListDialog(
      DialogEvents dialogEvents,
      WheelEntity wheelEntity)
    {
      this.WheelEntity = wheelEntity;
      // An entity value that matches none of the five cases leaves the group label unset.
      switch (this.WheelEntity)
      {
        case WheelEntity.Hub:
          this.Parent.Label = Resources.IDS_Wheel_Model_Hub;
          break;
        case WheelEntity.Rim:
          this.Parent.Label = Resources.IDS_Wheel_Model_Rim;
          break;
        case WheelEntity.Disk:
          this.Parent.Label = Resources.IDS_Wheel_Model_Disk;
          break;
        case WheelEntity.Slot:
          this.Parent.Label = Resources.IDS_Wheel_Model_Slot;
          break;
        case WheelEntity.Spoke:
          this.Parent.Label = Resources.IDS_Wheel_Model_Spokes;
          break;
      }
      this.ElementList = ModelDialog.AddElementList(this.Parent, dialogEvents);
    }

    public void UpdateData(WheelDialogHandler handler)
    {
      // Read once, so every local function decides from the same saved state; while saved, the
      // list rows and the Delete button are left untouched.
      bool isSaved = handler.IsSaved;
      // These defaults remain only when WheelEntity matches no case, and then no local function
      // runs.
      int index = -1;
      WheelEntityInput input = null;
      switch (this.WheelEntity)
      {
        case WheelEntity.Hub:
          index = handler.SelectionData.Hub.SelectedElementIndex;
          input = handler.Input.Hub;
          UpdateHubList();
          break;
        case WheelEntity.Rim:
          index = handler.SelectionData.Rim.SelectedElementIndex;
          input = handler.Input.Rim;
          UpdateRimList();
          break;
        case WheelEntity.Disk:
          index = handler.SelectionData.Disk.SelectedElementIndex;
          input = handler.Input.Disk;
          UpdateDiskList();
          break;
        case WheelEntity.Slot:
          index = handler.SelectionData.Slot.SelectedElementIndex;
          input = handler.Input.Slot;
          UpdateSlotList();
          break;
        case WheelEntity.Spoke:
          index = handler.SelectionData.Spokes.SelectedElementIndex;
          input = handler.Input.Spokes;
          UpdateSpokeList();
          break;
      }

      // Enables the first button, then disables it if any hub preview is misplaced; for example,
      // three previews with one misplaced leave it disabled, and with no model data it stays
      // enabled.
      void UpdateHubList()
      {
        this.ElementList.Buttons.ElementAt<ListControlButton>(0).IsEnabled = true;
        if (handler.WheelModelData != null)
        {
          foreach (Preview2DEntity preview2DhHub in handler.WheelModelData.Preview2DHubs)
          {
            if (!preview2DhHub.IsPlacedCorrectly)
              this.ElementList.Buttons.ElementAt<ListControlButton>(0).IsEnabled = false;
          }
        }
        // The current index is published to the model data only for a valid index; an
        // out-of-range index returns before the init flag is indexed.
        if (!Utils.InRange(index, 0, input.Count))
          return;
        // Only the selected hub leaves its init stage; the other hubs keep their flags.
        if (input.IsInitStage[index])
          input.IsInitStage[index] = false;
        if (handler.WheelModelData != null)
          handler.WheelModelData.CurrentHubIndex = index;
        // A saved handler still gets the current index published above, but the list is not
        // refilled.
        if (isSaved)
          return;
        ModelDialog.FillElementList(this.ElementList, WheelEnumNames.GetDescription(ActiveElementType.Hub), input.Count);
        // Delete is enabled only while more than one hub exists: a count of 1 disables it and a
        // count of 2 enables it.
        this.ElementList.Buttons[ListControlStandardButton.Delete].IsEnabled = input.Count > 1;
      }

      void UpdateRimList()
      {
        this.ElementList.Buttons.ElementAt<ListControlButton>(0).IsEnabled = true;
        if (handler.WheelModelData != null)
        {
          foreach (Preview2DEntity preview2DeRim in handler.WheelModelData.Preview2DRims)
          {
            if (!preview2DeRim.IsPlacedCorrectly)
              this.ElementList.Buttons.ElementAt<ListControlButton>(0).IsEnabled = false;
          }
        }
        if (!Utils.InRange(index, 0, input.Count))
          return;
        if (input.IsInitStage[index])
          input.IsInitStage[index] = false;
        if (handler.WheelModelData != null)
          handler.WheelModelData.CurrentRimIndex = index;
        // Copies the rim id at the selected index into SelectedRimId, reading the rim list of
        // handler.Wheel.Input rather than the captured input.
        handler.Wheel.Input.Rim.SelectedRimId = (ulong) handler.Wheel.Input.Rim.IDs[index];
        if (!isSaved)
        {
          ModelDialog.FillElementList(this.ElementList, WheelEnumNames.GetDescription(ActiveElementType.Rim), input.Count);
          this.ElementList.Buttons[ListControlStandardButton.Delete].IsEnabled = input.Count > 1;
        }
      }

      void UpdateDiskList()
      {
        this.ElementList.Buttons.ElementAt<ListControlButton>(0).IsEnabled = true;
        if (handler.WheelModelData != null)
        {
          foreach (Preview2DEntity preview2DeDisk in handler.WheelModelData.Preview2DDisks)
          {
            if (!preview2DeDisk.IsPlacedCorrectly)
              this.ElementList.Buttons.ElementAt<ListControlButton>(0).IsEnabled = false;
          }
        }
        // The flag is read only when the init list has entries; unlike the hub and rim paths, this
        // path publishes no current index and does not touch the Delete button.
        if (input.IsInitStage.Count > 0 && input.IsInitStage[index])
          input.IsInitStage[index] = false;
        if (isSaved)
          return;
        ModelDialog.FillElementList(this.ElementList, WheelEnumNames.GetDescription(ActiveElementType.Disk), input.Count);
      }

      // The slot path changes no buttons and no init flags; it only refills the list when the
      // handler is not saved.
      void UpdateSlotList()
      {
        if (isSaved)
          return;
        ModelDialog.FillElementList(this.ElementList, WheelEnumNames.GetDescription(ActiveElementType.Slot), input.Count);
      }

      void UpdateSpokeList()
      {
        this.ElementList.Buttons.ElementAt<ListControlButton>(0).IsEnabled = true;
        if (handler.WheelModelData != null)
        {
          foreach (Preview2DEntity preview2DeSpoke in handler.WheelModelData.Preview2DSpokes)
          {
            if (!preview2DeSpoke.IsPlacedCorrectly)
              this.ElementList.Buttons.ElementAt<ListControlButton>(0).IsEnabled = false;
          }
        }
        // Follows the disk path: the first-button check uses the spoke previews, and the init flag
        // is cleared only when the flag list is nonempty.
        if (input.IsInitStage.Count > 0 && input.IsInitStage[index])
          input.IsInitStage[index] = false;
        if (isSaved)
          return;
        ModelDialog.FillElementList(this.ElementList, WheelEnumNames.GetDescription(ActiveElementType.Spokes), input.Count);
      }
    }
  }
}
