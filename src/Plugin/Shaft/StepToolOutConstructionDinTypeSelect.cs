/*
 * Selector over DINConstructionType with ShaftNames descriptions, reusing the step tool-out
 * construction type label from resources with AutoAddLabelColon on.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Тип выреза
    /// </summary>
    internal class StepToolOutConstructionDinTypeSelect : EnumSelectControl<DINConstructionType>
    {
        public StepToolOutConstructionDinTypeSelect() : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_StepToolOutConstructionType;
            AutoAddLabelColon = true;
        }
    }
}
