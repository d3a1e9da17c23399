using TFlex.Dialogs;
using TFlex.Dialogs.Calculator;

namespace TFlex.Gears.Plugin.Interface.RopeDrive
{
    /// <summary>
    /// Adds nothing to BaseProxyDialog.
    /// </summary>
    internal class BeltDriveDialog : BaseProxyDialog
    {
    }
}
