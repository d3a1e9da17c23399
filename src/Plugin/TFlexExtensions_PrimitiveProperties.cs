/*
 * Sets a toggle's checked state with its events suppressed, so loading fires no change handlers.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	internal static partial class TFlexExtensions
	{
		internal static void Load(this ToggleControl toggle, bool check)
		{
			using (toggle.SuppressEvents())
				toggle.IsChecked = check;
		}
	}

}
