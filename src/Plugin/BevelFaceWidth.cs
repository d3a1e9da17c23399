/*
 * Computes face-width segments along the wheel pitch cone and the pinion's face width in the pitch
 * plane. The wheel segments are plain differences of cone distances. The pinion values are
 * measured along a line offset by offsetInPitchPlane, so each cone distance R is first reduced to
 * sqrt(R² − offset²).
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal class BevelFaceWidth
    {
        public BevelDoublePair FaceWidth_b { get; set; } = new BevelDoublePair();
        public BevelDoublePair FaceWidthFromCalculationPointToOutside_be { get; set; } = new BevelDoublePair();
        public BevelDoublePair FaceWidthFromCalculationPointToInside_bi { get; set; } = new BevelDoublePair();
        public double PinionFaceWidthInPitchPlane_bp1 { get; set; }
        public double PinionFaceWidthFromCalculationPointToFrontCrown_b1A { get; set; }

        public static double FaceWidthFromCalculationPointToOutsideWheelCalculationISO(
            double outerPitchConeDistanceWheel,
            double meanConeDistanceWheel)
        {
            // Positive when the outer cone distance exceeds the mean one. The inner segment below
            // is the mirror, Rm2 − Ri2.
            return outerPitchConeDistanceWheel - meanConeDistanceWheel;
        }

        public static double FaceWidthFromCalculationPointToinsideWheelCalculationISO(
            double innerPitchConeDistanceWheel,
            double meanConeDistanceWheel)
        {
            return meanConeDistanceWheel - innerPitchConeDistanceWheel;
        }

        public static double PinionFaceWidthInPitchPlaneCalculationISO(
            double outerPitchConeDistanceWheel,
            double innerPitchConeDistanceWheel,
            double offsetInPitchPlane)
        {
            // Example: Re2 = 100, Ri2 = 70, offset = 20 gives 97.98 − 67.08 ≈ 30.90. An offset
            // larger than Ri2 makes the second root NaN.
            return Math.Sqrt(Math.Pow(outerPitchConeDistanceWheel, 2) - Math.Pow(offsetInPitchPlane, 2)) -
                Math.Sqrt(Math.Pow(innerPitchConeDistanceWheel, 2) - Math.Pow(offsetInPitchPlane, 2));
        }

        public static double PinionFaceWidthFromCalculationPointToFrontCrownCalculationISO(
            double meanConeDistanceWheel,
            double innerPitchConeDistanceWheel,
            double offsetInPitchPlane)
        {
            // Same as above with Rm2 in place of Re2. With Rm2 = 85 it gives 82.61 − 67.08 ≈
            // 15.53.
            return Math.Sqrt(Math.Pow(meanConeDistanceWheel, 2) - Math.Pow(offsetInPitchPlane, 2)) -
                Math.Sqrt(Math.Pow(innerPitchConeDistanceWheel, 2) - Math.Pow(offsetInPitchPlane, 2));
        }
    }
}
