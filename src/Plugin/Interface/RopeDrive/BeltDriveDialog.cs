
namespace TFlex.Gears.Plugin.Interface.RopeDrive
{
    /// <summary>
    /// Adds nothing to BaseProxyDialog; it has no controls, so there is no data to update.
    /// </summary>
    internal class BeltDriveDialog : BaseProxyDialog
    {
        internal override void UpdateData(BaseDialogHandler handler)
        {
        }
    }
}
