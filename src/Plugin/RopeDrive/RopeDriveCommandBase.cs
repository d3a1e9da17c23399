/*
 * Declares an abstract base for rope-drive commands whose only constructor hands the document and
 * external operation to BaseProxyCommand.
 */
using Microsoft.Win32;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.RopeDrive
{
    abstract class RopeDriveCommandBase : BaseProxyCommand
    {
        protected RopeDriveCommandBase(Document document, ExternalOperation externalOperation)
            : base(document, externalOperation)
        {
        }
    }
}
