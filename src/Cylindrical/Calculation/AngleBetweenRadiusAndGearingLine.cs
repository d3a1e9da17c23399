using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчёта угла между радиусом и линией зкцепления.
    /// </summary>
    internal class AngleBetweenRadiusAndGearingLine
    {
        /// <summary>
        /// Расчёт угла.
        /// </summary>
        /// <param name="gearingBorders">Заходность и высота зуба.</param>
        /// <param name="typeObject">Тип анализируемого объекта.</param>
        /// <param name="xCoordinate">Координата по оси х.</param>
        /// <param name="radius">Радиус.</param>
        /// <returns>Угол между радиусом и линией зацепления.</returns>
        public static double CalculateAngle(GearingBorders gearingBorders, Plugin.AnalysisType typeObject,
                                            double xCoordinate, double radius)
        {
            double radiusAngleEvolProfile;
            // Zero x would divide by zero in the slope below, so it returns 0 instead.
            if (radius > 0 && xCoordinate != 0)
            {
                // |x| must not exceed the radius, otherwise the root gives NaN.
                double yCoordinate = Math.Sqrt(Math.Pow(radius, 2) - Math.Pow(xCoordinate, 2));
                double gearingAngle = Math.Tan(gearingBorders.GearingAngle);
                double vectorAngleRES;
                if (typeObject == Plugin.AnalysisType.Pinion)
                {
                    // Slope of the radius vector about the pinion centre.
                    vectorAngleRES = yCoordinate / xCoordinate;
                }
                else
                {
                    // The gear centre lies at CentralDistance along y, so its radius slope is
                    // taken from that point.
                    vectorAngleRES = (gearingBorders.CentralDistance - yCoordinate) / (-xCoordinate);
                }

                // Angle between two lines from their slopes: atan|(m1 - m2)/(1 + m1*m2)|, always
                // in [0, π/2).
                radiusAngleEvolProfile = Math.Atan(Math.Abs((gearingAngle - vectorAngleRES) / (1 + gearingAngle * vectorAngleRES)));
            }
            else
            {
                radiusAngleEvolProfile = 0;
            }

            return radiusAngleEvolProfile;
        }
    }
}
