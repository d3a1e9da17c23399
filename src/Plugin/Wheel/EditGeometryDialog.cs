/*
 * Hosts the per-element geometry editors for hub, rim, disk, slot and spokes in one group, but
 * shows only the editor for the handler's active element type. A message replaces the editor when
 * the active collection is empty. Each editor is refreshed on every update so hidden editors stay
 * in sync.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
  internal class EditGeometryDialog
  {
    internal HubDialog HubDialog { get; }
    internal RimDialog RimDialog { get; }
    internal DiskDialog DiskDialog { get; }
    internal SlotDialog SlotDialog { get; }
    internal SpokesDialog SpokesDialog { get; }
    internal StaticTextControl NoElementMessageText { get; }
    
    internal GroupControl Parent { get; } = new GroupControl();

    /// <summary>
    /// All five editors share the same DialogEvents, so a change in any of them reaches the same
    /// handler.
    /// </summary>
    internal EditGeometryDialog(DialogEvents dialogEvents)
    {
      HubDialog = new HubDialog(dialogEvents);
      RimDialog = new RimDialog(dialogEvents);
      DiskDialog = new DiskDialog(dialogEvents);
      SlotDialog = new SlotDialog(dialogEvents);
      SpokesDialog = new SpokesDialog(dialogEvents);

      _ = Parent.Add(HubDialog.Parent);
      _ = Parent.Add(RimDialog.Parent);
      _ = Parent.Add(DiskDialog.Parent);
      _ = Parent.Add(SlotDialog.Parent);
      _ = Parent.Add(SpokesDialog.Parent);

      // The message is added after the editors, so it appears below them in the group.
      NoElementMessageText = Parent.Add(new StaticTextControl() { Text = Resources.IDS_Wheel_NoElementMessageText });
    }

    /// <summary>
    /// Editors are refreshed before visibility is set, so a newly shown editor already holds
    /// current data.
    /// </summary>
    internal void UpdateData(WheelDialogHandler handler)
    {
      ActiveElementType type = handler.SelectionData.ActiveElementType;

      // While loading (IsSaved false) during preview, the whole group is disabled and nothing else
      // is refreshed. In the saving direction, the enabled state is left as it is.
      if (!handler.IsSaved)
      {
        Parent.IsEnabled = !handler.InPreview;

        if (handler.InPreview)
          return;
      }

      _ = handler.Input.Model;

      HubDialog.UpdateData(handler);
      RimDialog.UpdateData(handler);
      SlotDialog.UpdateData(handler);
      DiskDialog.UpdateData(handler);
      SpokesDialog.UpdateData(handler);

      HubDialog.Parent.IsVisible = type == ActiveElementType.Hub;
      RimDialog.Parent.IsVisible = type == ActiveElementType.Rim;
      DiskDialog.Parent.IsVisible = type == ActiveElementType.Disk;
      SlotDialog.Parent.IsVisible = type == ActiveElementType.Slot;
      SpokesDialog.Parent.IsVisible = type == ActiveElementType.Spokes;
      
      // Only Disk, Slot and Spokes can be empty. For example, Slot active with Input.Slot.Count 0
      // shows the message under a hidden slot editor. Hub and Rim always hide it.
      switch (type)
      {
      case ActiveElementType.Disk:
        NoElementMessageText.IsVisible = handler.Input.Disk.Count == 0;
        break;

      case ActiveElementType.Slot:
        NoElementMessageText.IsVisible = handler.Input.Slot.Count == 0;
        break;

      case ActiveElementType.Spokes:
        NoElementMessageText.IsVisible = handler.Input.Spokes.Count == 0;
        break;

      default:
        NoElementMessageText.IsVisible = false;
        break;
      }
    }
  }
}
