using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    // Класс для описания исходных данных построения трохоиды
    internal class ThrohoidInputData : ICloneable
    {
        /// <summary>
        /// Pitch diameters of the pinion and of the gear.
        /// </summary>
        public DoublePair PitchDiameter { get; set; } = new DoublePair();

        // Диаметр впадин
        public DoublePair Df { get; set; } = new DoublePair();

        // Тангенс угла профиля
        public double TanPresseAngle { get; set; }

        // Угол наклона зуба
        public double RadToothLeaningAngle { get; set; }

        // Угол половины номинальной толщины зуба
        public DoublePair AngleThicknessPitch { get; set; } = new DoublePair();

        // Р. скругления
        public DoublePair RoundedRadius { get; set; } = new DoublePair();

        // Р. рабочей головки
        public DoublePair WorkDiameterObj { get; set; } = new DoublePair();

        // Р. рабочий инструмента
        public DoublePair WorkDiameterCutter { get; set; } = new DoublePair();

        // Диаметр вершин зубьев
        public DoublePair DaCutter { get; set; } = new DoublePair();

        // Расчитанное межосевое расстояние
        public DoublePair CutterCenerDistance { get; set; } = new DoublePair();

        // Угол половины рабочей толщины зуба
        public DoublePair AngleThicknessWork { get; set; } = new DoublePair();

        // Угол для построение окружности инструмента
        public DoublePair TetaCutter { get; set; } = new DoublePair();

        /// <summary>
        /// The DoublePair properties are assigned by reference, so the clone shares them with its
        /// source, and a change to a pair's value shows up in both objects. WorkDiameterCutter is
        /// copied the same way.
        /// </summary>
        public object Clone()
        {
            return new ThrohoidInputData
            {
                PitchDiameter = PitchDiameter,
                Df = Df,
                RadToothLeaningAngle = RadToothLeaningAngle,
                TanPresseAngle = TanPresseAngle,
                AngleThicknessPitch = AngleThicknessPitch,
                RoundedRadius = RoundedRadius,
                WorkDiameterObj = WorkDiameterObj,
                WorkDiameterCutter = WorkDiameterCutter,
                DaCutter = DaCutter,
                CutterCenerDistance = CutterCenerDistance,
                AngleThicknessWork = AngleThicknessWork,
                TetaCutter = TetaCutter
            };
        }
    }
}
