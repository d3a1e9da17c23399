
/*
 * Holds the two views of the loads diagram dialog, the main tabs and the scheme window, which
 * share one DialogEvents source. UpdateData refreshes both from a handler.
 */
namespace TFlex.Gears.Plugin.LoadsDiagram
{
	/// <summary>
	/// Диалог команды "Построить схему нагружений"
	/// </summary>
	// ReSharper disable once InconsistentNaming
	internal class LoadsDiagramDialog : BaseProxyDialog
	{
		internal MainDialog MainDialog { get; }

		internal LoadsDiagramSchemeWindow DiagramSchemeWindow { get; }

		public LoadsDiagramDialog()
		{
			MainDialog = new MainDialog(DialogEvents);
			DiagramSchemeWindow = new LoadsDiagramSchemeWindow(DialogEvents);
		}

		internal override void UpdateData(BaseDialogHandler baseHandler)
		{
			// The explicit cast throws InvalidCastException if any other handler type is passed.
			var _handler = (LoadsDiagramDialogHandler)baseHandler;

			MainDialog.UpdateData(_handler);
			DiagramSchemeWindow.UpdateData(_handler);
		}

		internal void Recalculate(LoadsDiagramDialogHandler handler)
		{
		}
	}
}
