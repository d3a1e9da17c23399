/*
 * Drop-down over ChainGearEntity values that passes WheelEnumNames.GetDescription to the
 * EnumSelectControl base and uses a fixed resource label.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class ChainGearEntitySelect : EnumSelectControl<ChainGearEntity>
	{
		public ChainGearEntitySelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_SprocketGearEntitySelect;
		}
	}
}
