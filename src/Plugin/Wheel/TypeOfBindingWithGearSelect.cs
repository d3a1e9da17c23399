/*
 * Drop-down over TypeOfBindingWithGear values that passes WheelEnumNames.GetDescription to the
 * EnumSelectControl base and uses a fixed resource label.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class TypeOfBindingWithGearSelect : EnumSelectControl<TypeOfBindingWithGear>
	{
		public TypeOfBindingWithGearSelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_TypeOfBindingWithGear;
		}
	}
}
