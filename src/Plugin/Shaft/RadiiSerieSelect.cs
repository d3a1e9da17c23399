using TFlex.Gears.Plugin.Properties;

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
        public RadiiSerieSelect() : base(ShaftNames.GetDescription)
        {
            Label = Resources.IDS_Shaft_Geometry_SerieRadiusLabel;
            AutoAddLabelColon = true;
        }
    }
}
