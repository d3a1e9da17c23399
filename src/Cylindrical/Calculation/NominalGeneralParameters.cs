using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Nominal geometry of the pair. The diameters and thicknesses are per tooth (pinion and gear),
    /// while the pitches, centre distance, working angle and contact ratios are shared by both.
    /// Every DoublePair starts as a new instance, so no member is ever null after construction.
    /// </summary>
    class NominalGeneralParameters
    {
        /// <summary>
        /// Делительный диаметр
        /// </summary>
        public DoublePair PitchDiameter { get; set; } = new DoublePair();
        /// <summary>
        /// Основной диаметр
        /// </summary>
        public DoublePair BasicDiameter { get; set; } = new DoublePair();
        /// <summary>
        /// Диаметр окружности вершин
        /// </summary>
        public DoublePair DaDiameter { get; set; } = new DoublePair();
        /// <summary>
        /// Диаметр окружности впадин
        /// </summary>
        public DoublePair DfDiameter { get; set; } = new DoublePair();
        /// <summary>
        /// Нормальный шаг
        /// </summary>
        public double NormalPitch { get; set; }
        /// <summary>
        /// Торцевый шаг
        /// </summary>
        public double TransversePitch { get; set; }
        /// <summary>
        /// Нормальная толщина зуба
        /// </summary>
        public DoublePair NormalPitchToothThickness { get; set; } = new DoublePair();
        /// <summary>
        /// Торцевая толщина зуба на делительном цилиндре
        /// </summary>
        public DoublePair TransversePitchToothThickness { get; set; } = new DoublePair();
        /// <summary>
        /// Межосевое расстояние
        /// </summary>
        public double CentralDistance { get; set; }
        /// <summary>
        /// Диаметр начальной окружности
        /// </summary>
        public DoublePair WorkDiameter { get; set; } = new DoublePair();
        /// <summary>
        /// Угол зацепления
        /// </summary>
        public double GearingAngle { get; set; }
        /// <summary>
        /// Коэффициент торцевого перекрытия
        /// </summary>
        public double EpsilonAlfa { get; set; }
        /// <summary>
        /// Коэффициент осевого перекрытия
        /// </summary>
        public double EpsilonBeta { get; set; }
        /// <summary>
        /// Коэффициент суммарного перекрытия
        /// </summary>
        public double EpsilonGamma { get; set; }
    }
}
