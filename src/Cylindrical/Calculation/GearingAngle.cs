/*
 * Gives the residual inv(angle) − (inv(tanPressAngle) +
 * 2·combineOffset·tan(pressAngle)/combineTeethNumber), whose root CalculateGearingAngle searches
 * for. The Gost and DinIso branches compute the same expression, and any other standard returns 0.
 * With combineOffset 0 the root is angle = tanPressAngle, because the two involutes then match.
 */
using System;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{   //Формула угла α'
    class GearingAngle
    {
        public static double FormulaCalculateAngle(double tanPressAngle, double pressAngle, double combineOffset, double combineTeethNumber, double angle, GeometricCalculationStandard geometricCalculationStandard)
        {
            double result = 0;

            if (geometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                result = Inv.CalculateInv(angle) - (Inv.CalculateInv(tanPressAngle) + 2 * combineOffset * Math.Tan(pressAngle) / combineTeethNumber);
            }
            else if (geometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                result = Inv.CalculateInv(angle) - (Inv.CalculateInv(tanPressAngle) + 2 * Math.Tan(pressAngle) * combineOffset / combineTeethNumber);
            }

            return result;
        }
    }
}
