/*
 * Abstract base for spring dialogs, built on BaseProxyDialog, that creates seven GroupControl
 * fields visible across the assembly.
 */
namespace TFlex.Gears.Plugin.Spring
{
    using Dialogs;

    internal abstract class MachinerySpringDialog : BaseProxyDialog
    {
		/// <summary>
		/// Field initializers create every group before any derived constructor body runs, so
		/// subclasses can use them at once.
		/// </summary>
		internal GroupControl Geometry = new GroupControl();
		internal GroupControl OperationCharacteristics = new GroupControl();
		internal GroupControl Material = new GroupControl();
		internal GroupControl Loads = new GroupControl();
		internal GroupControl Stresses = new GroupControl();
		internal GroupControl CalculatedFactors = new GroupControl();
		internal GroupControl GeometryCalculated = new GroupControl();

		protected MachinerySpringDialog()
		{
		}

		internal void Recalculate(MachinerySpringDialogHandler handler)
		{
		}

		internal override void UpdateData(BaseDialogHandler handler)
		{
		}
	}
}
