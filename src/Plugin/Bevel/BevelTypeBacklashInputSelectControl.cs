/*
 * Offers a selector over the backlash input kinds, showing each value's description.
 */
using TFlex.Gears.Plugin.Properties;


namespace TFlex.Gears.Plugin.Bevel
{      
	internal class BevelTypeBacklashInputSelectControl : EnumSelectControl<BevelTypeBacklashInput>
	{
		public BevelTypeBacklashInputSelectControl() : base(it => it.GetDescription())
		{
		}
	}
}
