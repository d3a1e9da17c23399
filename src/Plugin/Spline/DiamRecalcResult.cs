
/*
 * Pairs one size item for the shaft with one for the hub.
 */
namespace TFlex.Gears.Plugin.Spline
{
	public class DiamRecalcResult
	{
		public DialogSizeItem ShaftItem { get; set; } = new DialogSizeItem();
		public DialogSizeItem HubItem { get; set; } = new DialogSizeItem();
	}
}
