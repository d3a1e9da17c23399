using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Тип выреза
    /// </summary>
    internal class StepToolOutConstructionDinTypeSelect : EnumSelectControl<DINConstructionType>
    {
        /// <summary>
        /// DIN construction type selector, listing every DINConstructionType value.
        /// </summary>
        public StepToolOutConstructionDinTypeSelect() : base(GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_StepToolOutConstructionType;
            AutoAddLabelColon = true;
        }
    }
}
