/*
 * Returns the centre distance combineTeethNumber·module·cos(tanPressAngle) /
 * (2·cos(toothLeaningAngle)·cos(gearingAngle)). For example, 40 teeth, module 2, no lean and a
 * gearing angle equal to tanPressAngle give 40.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{   //Формула межосевого расстояния
    class CalculateCenetrDistance
    {
        public static double Distance(double module, double tanPressAngle, double toothLeaningAngle, double combineTeethNumber, double gearingAngle)
        {
            double distance = (combineTeethNumber * module * (Math.Cos(tanPressAngle))) / (2 * Math.Cos(toothLeaningAngle) * Math.Cos(gearingAngle));
            return distance;
        }
    }
}
