/*
 * Drop-down over BeltGearEntity values that passes WheelEnumNames.GetDescription to the
 * EnumSelectControl base and uses a fixed resource label.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class BeltGearEntitySelect : EnumSelectControl<BeltGearEntity>
	{
		public BeltGearEntitySelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_PulleyGearEntitySelect;
		}
	}
}
