using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор типа радиуса скругления из рядов
    /// </summary>
    internal class RadiiSerieSelect : EnumSelectControl<RadiiSerie>
    {
        /// <summary>
        /// Radius series selector over RadiiSerie.
        /// </summary>
        public RadiiSerieSelect() : base(GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_SerieRadiusLabel;
            AutoAddLabelColon = true;
        }
    }
}
