/*
 * Dialog handler for the belt drive that adds no behaviour of its own. Its constructor passes the
 * command, proxy operation, dialog and document straight to BaseDialogHandler.
 */
using System.Windows;


using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.RopeDrive;
using TFlex.Model;





namespace TFlex.Gears.Plugin.BeltDrive
{
    internal class BeltDriveDialogHandler : BaseDialogHandler
    {
        internal BeltDriveDialogHandler(BaseProxyCommand command, BaseProxyOperation proxyOperation, BaseProxyDialog dialog, Document document)
            : base(command, proxyOperation, dialog, document)
        {

        }
    }
}
