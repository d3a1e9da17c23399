/*
 * Shows one element list per wheel element type, each on a tab whose Tag is an ActiveElementType.
 * The selected tab and the handler's SelectionData.ActiveElementType are kept in sync. When
 * IsSaved is true, the tab decides the active type. Otherwise the active type selects the tab. The
 * static helpers build and refill the simple list controls that the element list dialogs use.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
  internal class ModelDialog
  {
    internal TabControl TabControl { get; }
    internal ElementListDialog HubListDialog { get; }
    internal ElementListDialog RimListDialog { get; }
    internal ElementListDialog DiskListDialog { get; }
    internal ElementListDialog SlotListDialog { get; }
    internal ElementListDialog SpokeListDialog { get; }

    internal GroupControl Parent { get; } = new GroupControl();

    internal ModelDialog(DialogEvents dialogEvents)
    {
      // Every tab Tag must be an ActiveElementType, because UpdateData casts Tag to that type
      // directly.
      TabControl = Parent.Add(new TabControl());

      HubListDialog = new ElementListDialog(dialogEvents, WheelEntity.Hub);
      TabControl.Tabs.Add(new Tab { Control = HubListDialog.Parent, Tag = ActiveElementType.Hub });

      RimListDialog = new ElementListDialog(dialogEvents, WheelEntity.Rim);
      TabControl.Tabs.Add(new Tab { Control = RimListDialog.Parent, Tag = ActiveElementType.Rim });

      DiskListDialog = new ElementListDialog(dialogEvents, WheelEntity.Disk);
      TabControl.Tabs.Add(new Tab { Control = DiskListDialog.Parent, Tag = ActiveElementType.Disk });

      SlotListDialog = new ElementListDialog(dialogEvents, WheelEntity.Slot);
      TabControl.Tabs.Add(new Tab { Control = SlotListDialog.Parent, Tag = ActiveElementType.Slot });

      SpokeListDialog = new ElementListDialog(dialogEvents, WheelEntity.Spoke);
      TabControl.Tabs.Add(new Tab { Control = SpokeListDialog.Parent, Tag = ActiveElementType.Spokes });

      dialogEvents.SubscribeToChanges(TabControl);
    }

    internal void UpdateData(WheelDialogHandler handler)
    {
      // Loading during preview disables the whole group and skips the refresh, as in the geometry
      // editor.
      if (!handler.IsSaved)
      {
        Parent.IsEnabled = !handler.InPreview;

        if (handler.InPreview)
          return;
      }

      _ = handler.Input.Model;

      HubListDialog.UpdateData(handler);
      RimListDialog.UpdateData(handler);
      SlotListDialog.UpdateData(handler);
      DiskListDialog.UpdateData(handler);
      SpokeListDialog.UpdateData(handler);

      if (handler.IsSaved)
      {    
        if (TabControl.SelectedTab != null)
        {
          handler.SelectionData.ActiveElementType = (ActiveElementType)TabControl.SelectedTab.Tag;
        }
      }
      else
      {
        using (TabControl.SuppressEvents())
        {
          // The matching tab is selected without raising events, so loading the selection does not
          // feed back into the handler as a user tab change.
          TabControl.SelectedTab = TabControl.Tabs.FirstOrDefault(it => (ActiveElementType)it.Tag == handler.SelectionData.ActiveElementType);
        }
      }
    }

    /// <summary>
    /// Builds a one-column list with Up and Down buttons, starting with a "..." placeholder row.
    /// Default button handlers are switched off, so button presses reach only the DialogEvents
    /// subscription.
    /// </summary>
    internal static SimpleListControl AddElementList(GroupControl parent, DialogEvents dialogEvents)
    {
      SimpleListControl control = new SimpleListControl
      {
        LabelPosition = LabelPosition.Top,
        ColumnCount = 1,
        RowCount = 0,
      };

      SimpleListControl elementList = parent.Add(control);
      elementList.AddRow("...");
      elementList.SetWidthCoefficient(0, 1.0);
      elementList.SetHeader(Resources.IDS_Wheel_Model_Elements);

      ListControlButtonCollection buttons = elementList.Buttons;
      buttons.Add(ListControlStandardButton.Up);
      buttons.Add(ListControlStandardButton.Down);

      elementList.IsDefaultButtonHandlersOn = false;

      dialogEvents.SubscribeToChanges(elementList);

      return elementList;
    }

    /// <summary>
    /// Rebuilds the rows as elementName followed by a 1-based index. For example, "Disk" with count
    /// 3 gives "Disk 1", "Disk 2" and "Disk 3". The previous selection is kept when InRange accepts
    /// it, and otherwise row 0 is selected.
    /// </summary>
    internal static void FillElementList(SimpleListControl elementList, string elementName, int count)
    {
      int selectedRow = elementList.SelectedRow;

      using (elementList.SuppressEvents())
      {
        elementList.RemoveAll();
        string name = elementName;

        for (int i = 0; i < count; ++i)
        {
          elementList.AddRow(string.Format("{0} {1}", name, i + 1));
        }

        // Only the Down button is switched here, and it is disabled when there are no elements.
        elementList.Buttons[ListControlStandardButton.Down].IsEnabled = count != 0;

        // With count 0 the list gets the "..." placeholder row instead of a selection, matching
        // the list's initial state.
        if (elementList.RowCount == 0)
          elementList.AddRow("...");
        else if (selectedRow.InRange(0, elementList.RowCount))
          elementList.SelectedRow = selectedRow;
        else
          elementList.SelectedRow = 0;
      }
    }
  }
}
