using TFlex.Gears.Plugin.Machinery;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Selector for BindingOptions, with item text taken from GetDescription.
    /// </summary>
    internal class EdgeBindingSelect : EnumSelectControl<BindingOptions>
    {
        public EdgeBindingSelect() : base(GetDescription)
        {
        }
    }
}
