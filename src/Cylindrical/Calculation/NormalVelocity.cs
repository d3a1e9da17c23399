using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта скорости в направлении нормали.
    /// </summary>
    internal class NormalVelocity
    {
        /// <summary>
        /// Расчёт скорости.
        /// </summary>
        /// <param name="estimatedParameters">Расчётные параметры.</param>
        /// <param name="gearingBorders">Заходность и высота зуба.</param>
        /// <param name="typeObject">Тип анализируемого объекта.</param>
        /// <param name="revolutions">Обороты.</param>
        /// <param name="xCoordinate">Координата по оси х.</param>
        /// <param name="radius">Радиус.</param>
        /// <returns>Скорость в направлении нормали.</returns>
        public static double CalculateNV(EstimatedParameters estimatedParameters, GearingBorders gearingBorders,
                                         Plugin.AnalysisType typeObject,
                                         double revolutions, double xCoordinate, double radius)
        {
            double normalVelocity;
            double velocity;
            // Speed ratio of the gear to the pinion, taken from the working diameters.
            double ratio = gearingBorders.PinionWorkingDiameter / gearingBorders.GearWorkingDiameter;
            // Zero radius or zero x gives a zero velocity, matching the guard in the angle
            // calculation.
            if (radius > 0 && xCoordinate != 0)
            {
                if (typeObject == Plugin.AnalysisType.Pinion)
                {
                    // Revolutions per minute converted to rad/s, times the radius. Example: 60 rpm
                    // at r = 10 gives 2π*10 ≈ 62.8.
                    velocity = 2 * Math.PI * revolutions / 60 * radius;
                }
                else
                {
                    // The gear speed is the pinion speed scaled by the diameter ratio.
                    velocity = 2 * Math.PI * revolutions * ratio / 60 * radius;
                }

                normalVelocity = Math.Cos(AngleBetweenRadiusAndGearingLine.CalculateAngle(gearingBorders,
                    typeObject, xCoordinate,
                    radius)) * velocity;
            }
            else
            {
                normalVelocity = 0;
            }

            return normalVelocity;
        }
    }
}
