/*
 * Drop-down over LeadingAxis values that passes WheelEnumNames.GetDescription to the base, with a
 * fixed label.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class LeadingAxisSelect : EnumSelectControl<LeadingAxis>
	{
		public LeadingAxisSelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_LeadingAxis;
		}
	}
}
