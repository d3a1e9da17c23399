/*
 * Finds the point on a circle that lies halfway, along the shorter arc, between two points on that
 * circle. It converts each point to an angle measured clockwise from +y, averages the two angles,
 * and hands the result to Arc.CalculateArc.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{    //Точка биссектрисы 
    class BisectorLinePoint
    {
        /// <summary>
        /// Both points are taken to lie on the circle of the given diameter. Asin of a ratio above
        /// 1 gives NaN.
        /// </summary>
        public static double[,] CalculateCoordinates(double[,] point1, double[,] point2, double diameter)
        {
            double radius = diameter / 2;


            // Координаты точки первой прямой в квадратной четвертях

            double arcAngle1;
            // Each quadrant maps to its part of [0, 2π). For example, x = -r and y = 0 falls in
            // the third branch and gives 2π − π/2 = 3π/2.
            if (point1[0, 0] >= 0 && point1[0, 1] >= 0)
            {
                arcAngle1 = Math.Asin(point1[0, 0] / radius);
            }
            else if (point1[0, 0] >= 0 && point1[0, 1] < 0)
            {
                arcAngle1 = Math.PI - Math.Asin(point1[0, 0] / radius);
            }
            else if (point1[0, 0] < 0 && point1[0, 1] >= 0)
            {
                arcAngle1 = (2 * Math.PI) - Math.Asin(-point1[0, 0] / radius);
            }
            else
            {
                arcAngle1 = Math.PI + Math.Asin(-point1[0, 0] / radius);
            }


            // Координаты точки второй прямой в квадратной четвертях

            double arcAngle2;
            if (point2[0, 0] >= 0 && point2[0, 1] >= 0)
            {
                arcAngle2 = Math.Asin(point2[0, 0] / radius);
            }
            else if (point2[0, 0] >= 0 && point2[0, 1] < 0)
            {
                arcAngle2 = Math.PI - Math.Asin(point2[0, 0] / radius);
            }
            else if (point2[0, 0] < 0 && point2[0, 1] >= 0)
            {
                arcAngle2 = (2 * Math.PI) - Math.Asin(-point2[0, 0] / radius);
            }
            else
            {
                arcAngle2 = Math.PI + Math.Asin(-point2[0, 0] / radius);
            }

            //Angle bisector
            double bisectorAngle;
            // When the angles are π or more apart, their plain average points to the longer arc,
            // so π is added. For 0.1 and 6.1 the average is 3.1, and adding π gives about 6.24,
            // between 6.1 and 0.1 + 2π. Results above 2π are harmless because only sin and cos are
            // taken.
            if(Math.Abs(arcAngle1 - arcAngle2) < Math.PI)
            {
                bisectorAngle = (arcAngle1 + arcAngle2) / 2;
            } 
            else
            {
                bisectorAngle = (arcAngle1 + arcAngle2) / 2 + Math.PI;
            }

            return Arc.CalculateArc(diameter, bisectorAngle);
        }
    }
}
