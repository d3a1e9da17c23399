/*
 * Dialog base that exposes input-change events and is filled or read through UpdateData.
 */
namespace TFlex.Gears.Plugin
{
    internal abstract class BaseProxyDialog
    {
        internal DialogEvents DialogEvents { get; } = new DialogEvents();

        protected BaseProxyDialog()
        {
        }

        internal abstract void UpdateData(BaseDialogHandler handler);
    }
}
