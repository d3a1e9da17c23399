using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчета разности ординат эвольвенты и линии зацепления
    /// </summary>
    class EvolventaAndGearingLine
    {
        /// <summary>
        /// Функция для вычисления разности ординат эвольвенты и линии зацепления
        /// </summary>
        /// <param name="ped">Структура с необходимыми данными</param>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="rotationAngle">Угол вращения</param>
        /// <param name="radiusVector">Радиус-вектор</param>
        /// <param name="gearingAngle">Угол зацепления</param>
        /// <param name="pinionWorkingDiameter">Рабочий диаметр шестерни</param>
        /// <returns></returns>
        public static double[,] CalculateDifferent(EvolInputData ped, Type gearingType, double rotationAngle, double radiusVector,
            double gearingAngle, double pinionWorkingDiameter)
        {
            double[,] dits = new double[1, 3];

            // Always evaluates the pinion with Right rotation, whatever the caller's object is.
            double x1 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, rotationAngle, radiusVector)[0, 0];
            double y1 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, rotationAngle, radiusVector)[0, 1];

            // f is the vertical distance from the involute point to the line of action y =
            // tan(angle)*x + dw/2. It is zero at their intersection.
            double f = y1 - Math.Tan(gearingAngle) * x1 - pinionWorkingDiameter / 2.0;

            dits[0, 0] = x1;
            dits[0, 1] = y1;
            dits[0, 2] = f;

            return dits;
        }
    }
}
