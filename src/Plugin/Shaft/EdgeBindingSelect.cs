/*
 * Selector over BindingOptions, with each entry's text taken from ShaftNames.GetDescription.
 */
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class EdgeBindingSelect : EnumSelectControl<BindingOptions>
    {
        public EdgeBindingSelect() : base(ShaftNames.GetDescription)
        {
        }
    }
}
