/*
 * Drop-down over BindingOptions with a label chosen by the caller. Unlike the wheel selectors, it
 * passes ShaftNames.GetDescription to its base. It also carries a step binding and a shaft flag
 * that defaults to true.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class EntityBindingSelect : EnumSelectControl<BindingOptions>
	{
		public PositioningStepBinding ShaftStepBinding { get; set; }
		public bool IsEntityShaft { get; set; } = true;

		public EntityBindingSelect(string name) : base(ShaftNames.GetDescription)
		{
			Label = name;
		}
	}
}
