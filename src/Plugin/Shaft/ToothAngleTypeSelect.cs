using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор типа зубанлы шлица
    /// </summary>
    internal class ToothAngleTypeSelect : EnumSelectControl<ToothAngleType>
    {
        /// <summary>
        /// Tooth type selector over ToothAngleType.
        /// </summary>
        public ToothAngleTypeSelect() : base(GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_ToothTypeLabel;

            AutoAddLabelColon = true;
        }
    }
}
