using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта рабочего диаметра.
    /// </summary>
    internal class WorkingDiameterDinIso
    {
        /// <summary>
        /// Вычисление рабочего диаметра.
        /// </summary>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="gearingAngle">Угол зацепления.</param>
        /// <param name="teethNumber">Количество зубьев колеса.</param>
        /// <returns>Рабочий диаметр.</returns>
        public static double TeethNumberModel(EstimatedParameters estimatedParameters,
                                              double gearingAngle, double teethNumber)
        {
            // d_w = d_b / cos(alpha_w).
            return EstimatedDiametersDinIso.BasicDiameter(estimatedParameters, teethNumber)
                   / Math.Cos(gearingAngle);
        }

        /// <summary>
        /// Вычисление рабочего диаметра.
        /// </summary>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="analysisType">Тип анализируемого объекта.</param>
        /// <param name="centerDistance">Межосевое расстояние.</param>
        /// <param name="teethNumberPinion">Количество зубьев шестерни.</param>
        /// <param name="teethNumberGear">Количество зубьев колеса.</param>
        /// <returns>Рабочий диаметр.</returns>
        public static double CenterDistanceModel(GeneralUtils.Type gearingType, Plugin.AnalysisType analysisType,
                                                 double centerDistance, double teethNumberPinion,
                                                 double teethNumberGear)
        {
            double workingDiameter = 0;
            double sign = 1;
            // The sign is -1 for internal gearing, so the denominator becomes z2 - z1.
            if (gearingType == GeneralUtils.Type.External || gearingType == GeneralUtils.Type.Rack)
            {
                sign = 1;
            }
            else
            {
                sign = -1;
            }

            if (analysisType == Plugin.AnalysisType.Pinion)
            {
                // d_w1 = 2a*z1/(z2 ± z1). Example: a = 60, z1 = 20, z2 = 40 external gives 40.
                workingDiameter = 2 * centerDistance * teethNumberPinion
                    / (teethNumberGear + sign * teethNumberPinion);
            }
            else if (analysisType == Plugin.AnalysisType.Gear)
            {
                workingDiameter = 2 * centerDistance * teethNumberGear
                    / (teethNumberGear + sign * teethNumberPinion);
            }

            return workingDiameter;
        }
    }
}
