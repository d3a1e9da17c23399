/*
 * Finds the root of GearingAngle.FormulaCalculateAngle with secant iterations. The start is just
 * above pressAngle, and the second point comes from a difference quotient. Non-positive iterates
 * are replaced by points stepping down from the start and then up from it. After 40 such resets
 * the method gives up and returns pressAngle. It stops when |f| ≤ 1e-10 or after at most 997 loop
 * passes, and returns the last accepted iterate even if it has not converged.
 */
using System;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{   //Метод секущих для нахождения угла α'
    class CalculateGearingAngle
    {
        public static double Angle(double tanPressAngle, double pressAngle, double combineOffset, double combineTeethNumber, GeometricCalculationStandard geometricCalculationStandard)
        {
            int numberIterration = 1000;
            double accuracyCalc = 1e-10;

            double startingPointPerturbation = 1.001;

            // The start is 0.1% above pressAngle, and the difference step is a thousandth of
            // pressAngle. For pressAngle 0.349 these are 0.3494 and 0.000349.
            double startingPoint = startingPointPerturbation * pressAngle;
            double additionIntegral = pressAngle / 1000;

            double combineAccuracyCalc = 1;

            // This is (f(x) − f(x+h))/h. It is used only to set the second starting point; after
            // that the loop uses secant steps.
            double function1 = (GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, startingPoint, geometricCalculationStandard) - GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, startingPoint + additionIntegral, geometricCalculationStandard)) / additionIntegral;

            double[] function = new double[3];
            function[0] = startingPoint;
            int numberIt;
            function[1] = function[0] - GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, function[0], geometricCalculationStandard) / function1;
            double k = 1;
            // The loop runs from 2 to 998, which allows at most 997 secant steps.
            for (numberIt = 2; combineAccuracyCalc > accuracyCalc && numberIt <= numberIterration - 2; numberIt++)
            {
                // Secant step through the last two iterates. If they have equal residuals, the
                // division is by zero.
                function[2] = function[1] - GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, function[1], geometricCalculationStandard) * (function[1] - function[0]) / (GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, function[1], geometricCalculationStandard) - GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, function[0], geometricCalculationStandard));
                combineAccuracyCalc = Math.Abs(GearingAngle.FormulaCalculateAngle(tanPressAngle, pressAngle, combineOffset, combineTeethNumber, function[2], geometricCalculationStandard));

                // For k from 1 to 20 the reset point moves down by startingPoint/30 per step. For
                // example, 0.3494 − 0.0116 = 0.3378 for k = 1. For k from 21 to 40 it moves up
                // from the start.
                if (function[2] <= 0)
                {
                    if (k <= 20)
                    {
                        function[2] = startingPoint - startingPoint / 30 * k;
                        k = k + 1;
                    }
                    else if (k > 20 && k <= 40)
                    {
                        function[2] = startingPoint + startingPoint / 30 * (k - 20);
                        k = k + 1;
                    }
                    else
                    {
                        function[1] = pressAngle;
                        break;
                    }
                }

                // Shifts the window so that the next secant step uses the two newest points.
                function[0] = function[1];
                function[1] = function[2];
                function[2] = 0;
            }

            return (function[1]);
        }
    }
}
