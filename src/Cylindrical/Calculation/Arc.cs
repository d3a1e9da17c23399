/*
 * Returns a 1×2 point on a circle of the given diameter. The angle is measured from +y towards +x,
 * so angle 0 gives (0, radius).
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{   //Дуга
    class Arc
    {
        public static double[,] CalculateArc(double diameter, double angle)
        {
            double[,] arc = new double[1, 2];

            // Построение в верхней полуплоскости
            arc[0, 0] = ((diameter * Math.Sin(angle)) / 2);//x
            arc[0, 1] = ((diameter * Math.Cos(angle)) / 2);//y

            return arc;
        }
    }
}
