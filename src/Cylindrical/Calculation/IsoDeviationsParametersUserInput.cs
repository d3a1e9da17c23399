using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Values the user enters for deviation checks. The min and max pairs bound a tolerance range,
    /// and each DoublePair holds the pinion and gear values separately.
    /// </summary>
    class IsoDeviationsParametersUserInput
    {
        /// <summary>
        /// Максимальное межосевое расстояние
        /// </summary>
        public double CentralDistanceMax { get; set; }
        /// <summary>
        /// Минимальное межосевое расстояние
        /// </summary>
        public double CentralDistanceMin { get; set; }
        /// <summary>
        /// Толщина зуба для измерения
        /// </summary>
        public DoublePair ToothThicknessSbnMax { get; set; } = new DoublePair();
        /// <summary>
        /// Толщина зуба для измерения
        /// </summary>
        public DoublePair ToothThicknessSbnMin { get; set; } = new DoublePair();
        /// <summary>
        /// Размер по мерительным тылькам
        /// </summary>
        public GearingStandardizedParameter MeasuredDiameterDy { get; set; } = new GearingStandardizedParameter();
        /// <summary>
        /// Измеренный диаметр вершин
        /// </summary>
        public DoublePair DiameterDaMax { get; set; } = new DoublePair();
        /// <summary>
        /// Измеренный диаметр вершин
        /// </summary>
        public DoublePair DiameterDaMin { get; set; } = new DoublePair();
    }
}
