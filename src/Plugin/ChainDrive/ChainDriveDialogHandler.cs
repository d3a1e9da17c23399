/*
 * Chain drive dialog handler with no logic of its own; its constructor hands all four arguments to
 * BaseDialogHandler.
 */
using System.Xml.Serialization;

using TFlex.Model;


namespace TFlex.Gears.Plugin.ChainDrive
{
    internal class ChainDriveDialogHandler : BaseDialogHandler
    {
        internal ChainDriveDialogHandler(BaseProxyCommand command, BaseProxyOperation proxyOperation, BaseProxyDialog dialog, Document document)
            : base(command, proxyOperation, dialog, document)
        {

        }
    }
}
