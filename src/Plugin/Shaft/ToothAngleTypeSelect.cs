/*
 * Selector over ToothAngleType with ShaftNames descriptions; the constructor sets the tooth type
 * label from resources and turns on AutoAddLabelColon.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор типа зубанлы шлица
    /// </summary>
    internal class ToothAngleTypeSelect : EnumSelectControl<ToothAngleType>
    {
        public ToothAngleTypeSelect() : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_ToothTypeLabel;

            AutoAddLabelColon = true;
        }
    }
}
