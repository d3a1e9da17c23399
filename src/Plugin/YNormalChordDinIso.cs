/*
 * Computes chord and height values of a tooth at a measuring diameter dy from the tooth thickness
 * there. Each method first gets the helix angle at dy from AdjustedBetaDinIso, then uses the
 * half-angle s·cos βy/dy that the thickness spans on that circle. The height methods share this
 * angle, and CalculateHeightHccy equals CalculateHeightHcy plus parameterFrc/2.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    class YNormalChordDinIso
    {
        public static double CalculateNarmalChordScy(EstimatedParameters estimatedParameters, double normalToothThicknessSyn, double measuredDiameterDy, double pitchDiameter)
        {
            double bIBetaHilf = AdjustedBetaDinIso.Calculate(estimatedParameters.RadToothLeaningAngle, pitchDiameter, measuredDiameterDy);

            // Scy = √((s·sin βy)² + (dy·sin(s·cos βy/dy))²). Example: β 0, s 3 and dy 40 give
            // 40·sin 0.075 ≈ 2.997.
            return Math.Sqrt(Math.Pow(normalToothThicknessSyn * Math.Sin(bIBetaHilf), 2) + Math.Pow(measuredDiameterDy * Math.Sin(normalToothThicknessSyn * Math.Cos(bIBetaHilf) / measuredDiameterDy), 2));
        }

        public static double CalculateHeightHcy(EstimatedParameters estimatedParameters, double normalToothThicknessSyn, double measuredDiameterDy, double pitchDiameter, double diameterDa)
        {
            double bIBetaHilf = AdjustedBetaDinIso.Calculate(estimatedParameters.RadToothLeaningAngle, pitchDiameter, measuredDiameterDy);

            // Math.Abs keeps the height positive when da/2 is smaller than the projected chord
            // radius.
            return Math.Abs(diameterDa / 2 - measuredDiameterDy * Math.Cos(normalToothThicknessSyn * Math.Cos(bIBetaHilf) / measuredDiameterDy) / 2);
        }

        public static double CalculateHeightHccy(EstimatedParameters estimatedParameters, double normalToothThicknessSyn, double measuredDiameterDy, double pitchDiameter, double diameterDa, double parameterFrc)
        {
            double bIBetaHilf = AdjustedBetaDinIso.Calculate(estimatedParameters.RadToothLeaningAngle, pitchDiameter, measuredDiameterDy);

            // This equals CalculateHeightHcy plus parameterFrc/2, because |da − x|/2 = |da/2 −
            // x/2|.
            return (Math.Abs(diameterDa - measuredDiameterDy * Math.Cos(normalToothThicknessSyn * Math.Cos(bIBetaHilf) / measuredDiameterDy)) + parameterFrc) / 2;
        }

        public static double CalculateDeltaH(EstimatedParameters estimatedParameters, double normalToothThicknessSyn, double measuredDiameterDy, double pitchDiameter)
        {
            double bIBetaHilf = AdjustedBetaDinIso.Calculate(estimatedParameters.RadToothLeaningAngle, pitchDiameter, measuredDiameterDy);

            // This is the height of the arc above the chord. Example: s 3, dy 40 and β 0 give
            // 20·(1 − cos 0.075) ≈ 0.0562.
            return measuredDiameterDy * (1 - Math.Cos(normalToothThicknessSyn * Math.Cos(bIBetaHilf) / measuredDiameterDy)) / 2;
        }
    }
}
