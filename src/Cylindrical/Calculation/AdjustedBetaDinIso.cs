using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта угла на расчётном диаметре.
    /// </summary>
    internal class AdjustedBetaDinIso
    {
        /// <summary>
        /// Вычисление cкорректированного угла.
        /// </summary>
        /// <param name="radToothLeaningAngle">Угол наклона зуба.</param>
        /// <param name="pithDiameter">Делительный диаметр.</param>
        /// <param name="adjustedDiameter">Расчётный диаметр.</param>
        /// <returns>Скорректированный угол.</returns>
        public static double Calculate(double radToothLeaningAngle, double pithDiameter, double adjustedDiameter)
        {
            // tan(beta_y) = tan(beta) * d_y / d.
            return Math.Atan(Math.Tan(radToothLeaningAngle) * adjustedDiameter / pithDiameter);
        }
    }
}
