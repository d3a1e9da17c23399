using TFlex.Gears.Worm;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Выпадающий список базовых исходных данных по ГОСТ.
    /// </summary>
    internal class WormInputTypeGostSelect : EnumSelectControl<TFlex.Gears.Worm.Calculation.RelativeParametersInputGost>
    {
        /// <summary>
        /// GOST variant of the input-type list; captions come from each enum value's description.
        /// </summary>
        public WormInputTypeGostSelect() : base(a => a.GetDescription())
        {
            Label = Resources.IDS_WormGearing_Main_InputType;
        }
    }
}
