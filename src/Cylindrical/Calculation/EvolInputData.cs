using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    // Класс для описания исходных данных построения эвольвенты
    internal class EvolInputData : ICloneable
    {
        // Исходные данные для диаметра, делительного
        public DoublePair PitchDiameter { get; set; } = new DoublePair();

        // Исходные данные для диаметра, основного
        public DoublePair BasicDiameter { get; set; } = new DoublePair();

        // Тангенс угла профиля
        public DoublePair TanPresseAngle { get; set; } = new DoublePair();

        // Угол профиля
        public DoublePair PresseAngle { get; set; } = new DoublePair();

        // Угол половины номинальной толщины зуба
        public DoublePair ThicknessAngle { get; set; } = new DoublePair();

        // Диаметр вершин зубьев
        public DoublePair Da { get; set; } = new DoublePair();

        // Диаметр впадин
        public DoublePair Df { get; set; } = new DoublePair();

        // Расчитанный коэфициент смещения
        public DoublePair Offset { get; set; } = new DoublePair();

        /// <summary>
        /// Numbers of teeth of the pinion and of the gear.
        /// </summary>
        public DoublePair TeethNumber { get; set; } = new DoublePair();

        // Тип расчета для зуба на основе станд или коэффициента
        public TypeCalculationEvol TypeCalculationEvol { get; set; }

        // Станд. профиля гост или iso
        public Plugin.GeometricCalculationStandard GeometricCalculationStandard { get; set; }

        /// <summary>
        /// Makes new DoublePair objects and copies the Pinion and Gear values into them, so the
        /// copy shares no pair with its source.
        /// </summary>
        public object Clone()
        {
            // Nested initializers set the values on the DoublePair instances the new object
            // creates by default.
            return new EvolInputData
            {
                PitchDiameter = { Pinion = this.PitchDiameter.Pinion, Gear = this.PitchDiameter.Gear },
                BasicDiameter = { Pinion = BasicDiameter.Pinion, Gear = BasicDiameter.Gear },
                TanPresseAngle = { Pinion = TanPresseAngle.Pinion, Gear = TanPresseAngle.Gear },
                PresseAngle = { Pinion = PresseAngle.Pinion, Gear = PresseAngle.Gear },
                ThicknessAngle = { Pinion = ThicknessAngle.Pinion, Gear = ThicknessAngle.Gear },

                Da = { Pinion = Da.Pinion, Gear = Da.Gear },
                Df = { Pinion = Df.Pinion, Gear = Df.Gear },
                Offset = { Pinion = Offset.Pinion, Gear = Offset.Gear },
                TeethNumber = { Pinion = TeethNumber.Pinion, Gear = TeethNumber.Gear },
                TypeCalculationEvol = TypeCalculationEvol,
                GeometricCalculationStandard = GeometricCalculationStandard
            };
        }
    }
}
