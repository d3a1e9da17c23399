/*
 * Selector over StepToolOutLocation with ShaftNames descriptions; the constructor sets the
 * tool-out location label from resources and turns on AutoAddLabelColon.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Позиция выреза
    /// </summary>
    internal class StepToolOutLocationSelect : EnumSelectControl<StepToolOutLocation>
    {
        public StepToolOutLocationSelect() : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_StepToolOutLocationLabel;
            AutoAddLabelColon = true;
        }
    }
}
