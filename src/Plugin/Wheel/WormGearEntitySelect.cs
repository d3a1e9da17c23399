/*
 * Drop-down over WormGearEntity values that passes WheelEnumNames.GetDescription to the
 * EnumSelectControl base and uses a fixed resource label.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class WormGearEntitySelect : EnumSelectControl<WormGearEntity>
	{
		public WormGearEntitySelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_WormGearEntitySelect;
		}
	}
}
