using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта угла профиля исходного контура на начальной цилиндре.
    /// </summary>
    internal class AdjustedPressureAngleDinIso
    {
        /// <summary>
        /// Вычисление угла профиля исходного контура на начальной цилиндре.
        /// </summary>
        /// <param name="tanPressureAngle">Instance tan pressure angle.</param>
        /// <param name="pithDiameter">Instance pitch diameter.</param>
        /// <param name="adjustedDiameter">Instance Adjusted Diameter.</param>
        /// <returns>Угол профиля исходного контура на начальном цилиндре.</returns>
        public static double Calculate(double tanPressureAngle, double pithDiameter, double adjustedDiameter)
        {
            // cos(alpha_w) = cos(alpha) * d / d_w; NaN when the ratio exceeds 1.
            return Math.Acos(Math.Cos(tanPressureAngle) * pithDiameter / adjustedDiameter);
        }
    }
}
