using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта напряжений изгиба.
    /// </summary>
    internal class BendingStress
    {
        /// <summary>
        /// Расчёт напряжения.
        /// </summary>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="typeObject">Тип объекта.</param>
        /// <param name="load">Нагрузка.</param>
        /// <param name="criticalRadius">Критический радиус.</param>
        /// <param name="minimunL">Минимальное L.</param>
        /// <param name="width">Ширина.</param>
        /// <param name="gearingAngle">Угол зацепления.</param>
        /// <param name="radius">Радиус.</param>
        /// <returns>Напряжение изгиба.</returns>
        public static double CalculateStress(GeneralUtils.Type gearingType, Plugin.AnalysisType typeObject,
                                             double load, double criticalRadius, double minimunL, double width,
                                             double gearingAngle, double radius)
        {
            double bendingStress;

            // A radius of zero or less yields zero stress instead of a value.
            if (radius > 0)
            {
                if (gearingType == GeneralUtils.Type.Internal && typeObject == Plugin.AnalysisType.Gear)
                {
                    // For the internal gear the lever arm is criticalRadius - radius, because its
                    // flank lies outside the load radius; the second term subtracts the
                    // compressive part of the load.
                    bendingStress = ((6 * load * (criticalRadius - radius)) / (width * Math.Pow(minimunL, 2)))
                        - ((load * Math.Sin(gearingAngle)) / (width * minimunL));
                }
                else
                {
                    // Bending term 6*F*h/(b*L^2) minus the compressive term F*sin(angle)/(b*L);
                    // width and minimunL must be non-zero.
                    bendingStress = ((6 * load * (radius - criticalRadius)) / (width * Math.Pow(minimunL, 2)))
                        - ((load * Math.Sin(gearingAngle)) / (width * minimunL));
                }
            }
            else
            {
                bendingStress = 0;
            }

            return bendingStress;
        }
    }
}
