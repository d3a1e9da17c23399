/*
 * Drop-down over SlotPosition values that passes WheelEnumNames.GetDescription to the base, with a
 * fixed label.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class SlotPositionSelect : EnumSelectControl<SlotPosition>
	{
		public SlotPositionSelect() : base(WheelEnumNames.GetDescription)
		{
			Label = Resources.IDS_Wheel_SlotPosition;
		}
	}
}
