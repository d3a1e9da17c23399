/*
 * Top-level wheel dialog that builds five sub-dialogs on the base dialog's shared DialogEvents and
 * refreshes them in a fixed order. UpdateData casts its handler to WheelDialogHandler, so any
 * other handler type throws InvalidCastException.
 */
using TFlex.Gears.Plugin.Interface.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Wheel
{
  internal class WheelDialog : BaseProxyDialog
  {
    internal ModelDialog ModelDialog { get; }
    internal GeneralSettingsDialog GeneralSettingsDialog { get; }
    internal EditGeometryDialog EditGeometryDialog { get; }
    internal WheelPositioningPreviewDialog PositioningPreviewDialog { get; }
    internal WheelLeadingBindingDialog LeadingBindingDialog { get; }

    internal WheelDialog()
    {
      ModelDialog = new ModelDialog(DialogEvents);
      EditGeometryDialog = new EditGeometryDialog(DialogEvents);
      GeneralSettingsDialog = new GeneralSettingsDialog(DialogEvents);
      PositioningPreviewDialog = new WheelPositioningPreviewDialog(DialogEvents);
      LeadingBindingDialog = new WheelLeadingBindingDialog(DialogEvents);
    }

    internal override void UpdateData(BaseDialogHandler baseHandler)
    {
      WheelDialogHandler handler = (WheelDialogHandler)baseHandler;

      // On the save pass, the preview hint is reset before the sub-dialogs write their values.
      if (handler.IsSaved)
        handler.Input.Model.PreviewHint.ResetHint();

      // ModelDialog runs first because, when saving, it writes SelectionData.ActiveElementType.
      // EditGeometryDialog then reads that value to choose its visible editor.
      ModelDialog.UpdateData(handler);
      EditGeometryDialog.UpdateData(handler);
      GeneralSettingsDialog.UpdateData(handler);
      PositioningPreviewDialog.UpdateData(handler);
      LeadingBindingDialog.UpdateData(handler);
    }
  }
}
