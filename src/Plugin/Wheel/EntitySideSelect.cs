/*
 * Drop-down over EntitySide values with a label chosen by the caller, plus a shaft flag that
 * defaults to true.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class EntitySideSelect : EnumSelectControl<EntitySide>
	{
		public bool IsEntityShaft { get; set; } = true;

		public EntitySideSelect(string name) : base(WheelEnumNames.GetDescription)
		{
			Label = name;
		}
	}
}
