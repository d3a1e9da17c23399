/*
 * Returns the arccosine of pithDiameter·cos(tanPressAngle)/adjustedDiameter in radians, or 0 when
 * that ratio is above 1, so Math.Acos never gets an argument greater than 1.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{   //Формула арккосинуса угла α t, коррегированных колес:
    class AdjustedPressAngle
    {
        public static double Angle(double pithDiameter, double tanPressAngle, double adjustedDiameter)
        {
            double angle;
            var calculateFormula = pithDiameter * Math.Cos(tanPressAngle) / adjustedDiameter;
            if (calculateFormula <= 1)
            {
                angle = Math.Acos(calculateFormula);
            }
            else
            {
                angle = 0;
            }
            return angle;
        }
    }
}
