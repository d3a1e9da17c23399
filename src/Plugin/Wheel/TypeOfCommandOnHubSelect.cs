/*
 * Drop-down over TypeOfCommandOnHub values that passes WheelEnumNames.GetDescription to the
 * EnumSelectControl base and uses a fixed resource label.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class TypeOfCommandOnHubSelect : EnumSelectControl<TypeOfCommandOnHub>
	{
		public TypeOfCommandOnHubSelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_TypeOfCommandOnHub;
		}
	}
}
