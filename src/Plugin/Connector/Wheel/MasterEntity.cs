/*
 * Pairs a WheelEntity with an integer index, both freely settable.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    internal class MasterEntity
	{
		internal WheelEntity WheelEntity { get; set; }

		internal int Index { get; set; }
	}
}
