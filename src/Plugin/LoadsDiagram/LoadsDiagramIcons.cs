/*
 * Supplies the icons for the loads diagram table buttons. Each icon is built once from an SVG at
 * 16×16 pixels when the class is first used, and shared sizes are exposed for callers.
 */
using System.Drawing;
using TFlex.Dialogs;
using Icon = TFlex.Dialogs.Icon;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
	/// <summary>
	/// Контороллы интерфейса диалога "Построение схемы нагружений"
	/// </summary>
	internal static class LoadsDiagramIcons
	{
		#region Constants

		private const int IconSize16 = 16;
		private const int IconSize24 = 24;

		#endregion

		#region ObjectSelectControlButton

		internal static Size Size16 = new Size(IconSize16, IconSize16);
		internal static Size Size24 = new Size(IconSize24, IconSize24);

		/// <summary>
		/// Static readonly fields are initialized together at first access, so the SVG for an icon
		/// is loaded only once and every later use shares that same Icon instance.
		/// </summary>
		internal static readonly Icon AddInputObject =
			Icon.CreateByImagePath(Utils.GetSvgIcon("LoadsDiagramAddInputObject.svg", Size16));
		internal static readonly Icon ClearInputObjects =
			Icon.CreateByImagePath(Utils.GetSvgIcon("LoadsDiagramClearInputObjects.svg", Size16));
		internal static readonly Icon RemoveInputObject =
			Icon.CreateByImagePath(Utils.GetSvgIcon("LoadsDiagramRemoveInputObject.svg", Size16));

		#endregion

	}
}
