using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта тангенса угла зацепления.
    /// </summary>
    internal class TanGearingAngleDinIso
    {
        /// <summary>
        /// Вычисление тангенса угла зацепления.
        /// </summary>
        /// <param name="gearingType">Тип зацепления.</param>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="pinionNumberTeeth">Количество зубьев шестерни.</param>
        /// <param name="gearNumberTeeth">Количество зубьев колеса.</param>
        /// <param name="centerDistance">Межосевое расстояние.</param>
        /// <returns>Тангенс угла зацепления.</returns>
        public static double Calculate(GeneralUtils.Type gearingType, EstimatedParameters estimatedParameters,
                                       double pinionNumberTeeth, double gearNumberTeeth,
                                       double centerDistance)
        {
            double teethNumber = 0;
            // External and rack pairs use the tooth sum; internal pairs use the difference.
            if (gearingType == GeneralUtils.Type.External || gearingType == GeneralUtils.Type.Rack)
            {
                teethNumber = pinionNumberTeeth + gearNumberTeeth;
            }
            else
            {
                teethNumber = Math.Abs(pinionNumberTeeth - gearNumberTeeth);
            }

            // Returns the angle itself, not its tangent: cos(alpha_w) =
            // z*m*cos(alpha)/(2*a*cos(beta)).
            return Math.Acos(teethNumber * estimatedParameters.Module * Math.Cos(estimatedParameters.TanPressureAngle)
                             / (2 * centerDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle)));
        }
    }
}
