/*
 * Dropdown for the basic relative-parameter input mode. Its item text comes from each enum value's
 * GetDescription, and it uses the same label as the GOST input selector.
 */
using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Выпадающий список базовых исходных данных.
    /// </summary>
    internal class WormBasicRelativeParametersInputType : EnumSelectControl<BasicRelativeParametersInputType>
    {
        public WormBasicRelativeParametersInputType() : base(a => a.GetDescription())
        {
            Label = Resources.IDS_WormGearing_Main_InputType;
        }
    }
}
