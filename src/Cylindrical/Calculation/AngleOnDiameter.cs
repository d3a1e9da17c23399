using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта угла на диаметре.
    /// </summary>
    internal class AngleOnDiameter
    {
        /// <summary>
        /// Вычисление угла на диаметре.
        /// </summary>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="diameters">Диаметры.</param>
        /// <param name="radius">Радиус.</param>
        /// <returns>угол на диаметре.</returns>
        public static double CalculateAngle(EstimatedParameters estimatedParameters,
                                            Diameters diameters, double radius)
        {
            // Scales the helix angle from the pinion reference radius to the given radius:
            // tan(angle) = tan(beta) * 2r / d. Example: beta 45°, r = d/4 gives atan(0.5).
            return Math.Atan(2 * radius * Math.Tan(estimatedParameters.RadToothLeaningAngle)
                             / diameters.PinionPitchDiameter);
        }
    }
}
