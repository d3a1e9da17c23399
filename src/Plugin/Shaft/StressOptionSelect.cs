/*
 * Selector over StressOptionDIN509 with ShaftNames descriptions; the constructor sets the
 * tooth-load stress label from resources and turns on AutoAddLabelColon.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор распределения напряжений для DIN509
    /// </summary>
    internal class StressOptionSelect : EnumSelectControl<StressOptionDIN509>
    {
        public StressOptionSelect() : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_ToothLoadStressLabel;

            AutoAddLabelColon = true;
        }
    }
}
