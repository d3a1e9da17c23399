using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    // Класс для предварительного расчета входных данных для построения эвольвенты
    internal class TypeModelData : ICloneable
    {
        /// <summary>
        /// Количество зубьев шестерни.
        /// </summary>
        public double PinionTeethNumber { get; set; }

        /// <summary>
        /// Количество зубьев колеса.
        /// </summary>
        public double GearTeethNumber { get; set; }

        /// <summary>
        /// Кол-во зубьев исходного контура.
        /// </summary>
        public double RackTeethNumber { get; set; }

        /// <summary>
        /// Длинна рейки.
        /// </summary>
        public double RackLenght { get; set; }

        /// <summary>
        /// Длина правой части рейки.
        /// </summary>
        public double RackLenghtRight { get; set; }

        /// <summary>
        /// Длинна левой части рейки.
        /// </summary>
        public double RackLenghtLeft { get; set; }

        /// <summary>
        /// Коэффициент смещения зубчатого колеса для построения шестерни.
        /// </summary>
        public double OffsetFirstObj { get; set; }

        /// <summary>
        /// Коэффициент смещения зубчатого колеса для построения колеса.
        /// </summary>
        public double OffsetSecondObj { get; set; }

        /// <summary>
        /// Centre distance of the pair.
        /// </summary>
        public double CenterDistance { get; set; }

        /// <summary>
        /// Межосевое расстояние зубчатой пары *прямозубые*
        /// </summary>
        public double RackCenterDistance { get; set; }

        /// <summary>
        /// Угол зацепления.
        /// </summary>
        public double GearingAngle { get; set; }

        /// <summary>
        /// Передаточное число.
        /// </summary>
        public double Ratio { get; set; }

        /// <summary>
        /// Передаточное число рейки
        /// </summary>
        public double RackRatio { get; set; } = 1;

        /// <summary>
        /// Передаточное число колеса реечного эквивалента.
        /// </summary>
        public double RackEquivalentRatio { get; set; }

        /// <summary>
        /// Смещение.
        /// </summary>
        public double GeneralOffset { get; set; }

        /// <summary>
        /// Рабочая глубина шестерни.
        /// </summary>
        public double WorkPinionDepth { get; set; }

        /// <summary>
        /// Рабочая глубина колеса.
        /// </summary>
        public double WorkGearDepth { get; set; }

        /// <summary>
        /// Общая рабочая глубина строения.
        /// </summary>
        public double WorkDepth { get; set; }

        /// <summary>
        /// Скругление на шестерни.
        /// </summary>
        public double RoundedRadiusPinion { get; set; }

        /// <summary>
        /// Скругление на колесе.
        /// </summary>
        public double RoundedRadiusGear { get; set; }

        /// <summary>
        /// Builds a new object and copies every property one by one, so a property added later has
        /// to be added here as well or the copy gets its default value.
        /// </summary>
        public object Clone()
        {
            return new TypeModelData
            {
                PinionTeethNumber = PinionTeethNumber,
                GearTeethNumber = GearTeethNumber,
                RackTeethNumber = RackTeethNumber,
                RackLenght = RackLenght,
                RackLenghtRight = RackLenghtRight,
                RackLenghtLeft = RackLenghtLeft,
                OffsetFirstObj = OffsetFirstObj,
                OffsetSecondObj = OffsetSecondObj,
                CenterDistance = CenterDistance,
                RackCenterDistance = RackCenterDistance,
                GearingAngle = this.GearingAngle,
                Ratio = Ratio,
                RackRatio = RackRatio,
                RackEquivalentRatio = RackEquivalentRatio,
                GeneralOffset = GeneralOffset,
                WorkPinionDepth = WorkPinionDepth,
                WorkGearDepth = WorkGearDepth,
                WorkDepth = WorkDepth,
                RoundedRadiusPinion = RoundedRadiusPinion,
                RoundedRadiusGear = RoundedRadiusGear
            };
        }
    }
}
