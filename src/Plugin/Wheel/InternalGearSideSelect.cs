/*
 * Drop-down over InternalGearSide values that passes WheelEnumNames.GetDescription to the
 * EnumSelectControl base and uses a fixed resource label.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class InternalGearSideSelect : EnumSelectControl<InternalGearSide>
	{
		public InternalGearSideSelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_InternalGearSide;
		}
	}
}
