/*
 * Selector over GOST10549ToolOutType with ShaftNames descriptions; the constructor sets its label
 * from resources and turns on AutoAddLabelColon.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Тип выреда ГОСТ 10549-80
    /// </summary>
    internal class GOST10549ToolOutTypeSelect : EnumSelectControl<GOST10549ToolOutType>
    {
        public GOST10549ToolOutTypeSelect() : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_TypeEdgeTooloutForm;
            AutoAddLabelColon = true;
        }
    }
}
