/*
 * Finds the angle at which EqationAngleAlfaKt.FormulaCalculateAngle evaluates to zero, by a secant
 * iteration over a sliding window of three values. The first point is 1.001 times the radial
 * pressure angle, and a difference-quotient step from it gives the second. Iteration stops once
 * the absolute residual is at most 1e-10 or the iteration cap is reached. A non-positive iterate
 * is replaced by a probe stepped below, then above, the start point. After 40 such replacements
 * the radial pressure angle itself is returned.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    internal class CalculateAngleAlfaKtDinIso
    {
        public static double Angle(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            int maximumNumberOfIteration = 1000;
            double requiredAccuracy = 0.0000000001d;
            double x1 = 1.001d * estimatedParameters.RadPressureAngle;
            double xDelta = estimatedParameters.RadPressureAngle / 1000d;
            double approximatingError = 1d;

            // Difference quotient over xDelta (a thousandth of the pressure angle), taken as f(x1)
            // minus f(x1 + xDelta); it is used only to derive the second starting point.
            double derivativeFunction = (EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, x1)
                - EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, x1 + xDelta)) / xDelta;

            // Holds the previous, current and next iterates, indexed by Iteration.
            double[] xValue = new double[(int)Iteration.Third + 1];

            // The counter starts at Iteration.Third, and the loop bound subtracts the same value,
            // so the cap is derived from maximumNumberOfIteration rather than equal to it.
            int iterationNumber = (int)Iteration.Third;
            double doDoneAnyWayNumersIteration = 1d;
            xValue[(int)Iteration.First] = x1;
            xValue[(int)Iteration.Second] = xValue[(int)Iteration.First] - EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, xValue[(int)Iteration.First]) / derivativeFunction;

            while (approximatingError > requiredAccuracy && iterationNumber <= maximumNumberOfIteration - (int)Iteration.Third)
            {

                // Secant step through the last two iterates: x3 = x2 − f(x2)·(x2 − x1)/(f(x2) −
                // f(x1)).
                xValue[(int)Iteration.Third] = xValue[(int)Iteration.Second] - EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, xValue[(int)Iteration.Second])
                * (xValue[(int)Iteration.Second] - xValue[(int)Iteration.First]) / (EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, xValue[(int)Iteration.Second])
                - EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, xValue[(int)Iteration.First]));

                // Convergence is judged on the residual |f(x3)|, not on the size of the step.
                approximatingError = Math.Abs(EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, xValue[(int)Iteration.Third]));

                if (xValue[(int)Iteration.Third] <= 0)
                {
                    if (doDoneAnyWayNumersIteration <= 20)
                    {
                        // Probes n = 1..20 give x1·(1 − n/30); with x1 ≈ 0.3494 (20° pressure
                        // angle), n = 1 gives ≈ 0.3378 and n = 20 gives x1/3.
                        xValue[(int)Iteration.Third] = x1 - x1 / 30d * doDoneAnyWayNumersIteration;
                        doDoneAnyWayNumersIteration++;
                    }
                    else if (doDoneAnyWayNumersIteration > 20 && doDoneAnyWayNumersIteration <= 40)
                    {
                        // Probes n = 21..40 give x1·(1 + (n − 20)/30), rising to 5/3 of x1.
                        xValue[(int)Iteration.Third] = x1 + x1 / 30d * (doDoneAnyWayNumersIteration - 20);
                        doDoneAnyWayNumersIteration++;
                    }
                    else
                    {
                        // Once 40 probes are used, the fallback is written to the slot that gets
                        // returned.
                        xValue[(int)Iteration.Second] = estimatedParameters.RadPressureAngle;
                        break;
                    }
                }

                // Shifts the window so the newest value becomes Second, which is the slot returned
                // after the loop.
                xValue[(int)Iteration.First] = xValue[(int)Iteration.Second];
                xValue[(int)Iteration.Second] = xValue[(int)Iteration.Third];
                xValue[(int)Iteration.Third] = default;
                iterationNumber++;
            }
            return xValue[(int)Iteration.Second];
        }
    }
}
