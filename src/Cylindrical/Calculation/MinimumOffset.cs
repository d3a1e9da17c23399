/*
 * Computes HiCoefficient − HaCoefficient − z·sin²(TanPressureAngle)/(2·cos β). The result falls as
 * tooth count z rises and, below 90°, as helix angle β rises.
 */
using System;

using TFlex.Gears;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class MinimumOffset
    {
        public static double Minimum(EstimatedParameters estimatedParameters, double numberTeeth)
        {
            return estimatedParameters.HiCoefficient - estimatedParameters.HaCoefficient - numberTeeth * Math.Pow(Math.Sin(estimatedParameters.TanPressureAngle), 2) / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle));
        }

    } //end class MinimumOffset

} //end space TFlex.Gears.Cylindrical.Calculation
