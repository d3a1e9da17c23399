/*
 * Computes the total offset coefficient of a pair from the tooth counts and the difference between
 * the involute functions of the working angle and the profile angle. For non-zero backlash it
 * subtracts the offset that corresponds to the given normal backlash.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта признака смещения.
    /// </summary>
    internal class GeneralOffsetDinIso
    {
        /// <summary>
        /// Вычисление признака смещения.
        /// </summary>
        /// <param name="typeBackLash">Тип бокового зазора.</param>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="gearingAngle">Угол зацепления.</param>
        /// <param name="teethNumberPininon">число зубьев шестерни.</param>
        /// <param name="teethNumberGear">Количество зубьев колеса.</param>
        /// <param name="normalBackLach">Нормаль бокового зазора.</param>
        /// <returns>Признак смещения.</returns>
        public static double Calculate(Plugin.TypeBackLash typeBackLash, GeneralUtils.Type gearingType,
                                       EstimatedParameters estimatedParameters, double gearingAngle,
                                       double teethNumberPininon, double teethNumberGear,
                                       double normalBackLach)
        {
            // External and rack pairs add the gear tooth count and internal pairs subtract it, so
            // an internal pair uses z1 − z2.
            double sign = 1;
            if (gearingType == GeneralUtils.Type.External || gearingType == GeneralUtils.Type.Rack)
            {
                sign = 1;
            }
            else
            {
                sign = -1;
            }

            // Shared part: (z1 ± z2)(inv gearingAngle − inv TanPressureAngle) / (2 tan
            // RadPressureAngle). It is zero when the two angles are equal.
            double constPart = (teethNumberPininon + sign * teethNumberGear)
                               * (Inv.CalculateInv(gearingAngle)
                                  - Inv.CalculateInv(estimatedParameters.TanPressureAngle))
                               / (2 * Math.Tan(estimatedParameters.RadPressureAngle));

            double generalOffset = 0;
            if (typeBackLash == Plugin.TypeBackLash.Zero)
            {
                generalOffset = constPart;
            }
            else if (typeBackLash == Plugin.TypeBackLash.NonZero)
            {
                // Backlash is turned into an offset by dividing by 2·module·sin of the pressure
                // angle, and removed from the total.
                generalOffset = constPart - normalBackLach / (2 * estimatedParameters.Module
                                                              * Math.Sin(estimatedParameters.RadPressureAngle));
            }

            // Any backlash type other than Zero or NonZero leaves the result at 0.
            return generalOffset;
        }
    }
}
