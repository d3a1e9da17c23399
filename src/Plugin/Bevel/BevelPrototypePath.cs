/*
 * Holds a separate prototype path for the pinion and for the wheel.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class BevelPrototypePath
	{
		public PrototypePath Pinion { get; set; }

		public PrototypePath Wheel { get; set; }
	}
}
