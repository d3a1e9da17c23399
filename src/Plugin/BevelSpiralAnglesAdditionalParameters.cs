/*
 * Computes intermediate values for the outer and inner spiral angles. These are the wheel cone
 * distances of the pinion's boundary points, the cutter auxiliary angle, the wheel spiral angle at
 * those distances, and the pinion offset angle in the pitch plane. The boundary cone distances
 * feed both the auxiliary angle and the offset angle. The auxiliary angle feeds the face hobbing
 * branch of the spiral angle. The cutter parameters passed in must already carry the centre
 * distance, the cutter radius and, for face hobbing, the epicycloid base radius.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal class BevelSpiralAnglesAdditionalParameters
    {
        public BevelDoublePair AuxiliaryAngleOuter { get; set; } = new BevelDoublePair();
        public BevelDoublePair AuxiliaryAngleInner { get; set; } = new BevelDoublePair();
        public double OuterWheelConeDistanceOfPinionBoundaryPoint_Re21 { get; set; }
        public double InnerWheelConeDistanceOfPinionBoundaryPoint_Ri21 { get; set; }
        public double OuterWheelSpiralAngleAtBoundaryPoint { get; set; }
        public double InnerWheelSpiralAngleAtBoundaryPoint { get; set; }
        public double OuterPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaep21 { get; set; }
        public double InnerPinionOffsetAngleInPitchPlaneAtBoundaryPoint_zetaip21 { get; set; }

        public static double OuterWheelConeDistanceOfPinionBoundaryPointCalculationISO(
            double meanPitchConeDistanceWheel,
            double faceWidthFromCalculationPointToOutside,
            double offsetAngleInPitchPlane)
        {
            // Law of cosines outward from the mean point. Example: Rm2 = 85, be = 15, offset angle
            // 0 gives sqrt(7225 + 225 + 2550) = 100, which is Rm2 + be.
            return Math.Sqrt(Math.Pow(meanPitchConeDistanceWheel, 2) + Math.Pow(faceWidthFromCalculationPointToOutside, 2) +
                2 * meanPitchConeDistanceWheel * faceWidthFromCalculationPointToOutside * Math.Cos(offsetAngleInPitchPlane));
        }

        public static double InnerWheelConeDistanceOfPinionBoundaryPointCalculationISO(
            double meanPitchConeDistanceWheel,
            double faceWidthFromCalculationPointToInside,
            double offsetAngleInPitchPlane)
        {
            // Inward version with a minus sign. Rm2 = 85, bi = 15 and angle 0 give sqrt(4900) =
            // 70.
            return Math.Sqrt(Math.Pow(meanPitchConeDistanceWheel, 2) + Math.Pow(faceWidthFromCalculationPointToInside, 2) -
                2 * meanPitchConeDistanceWheel * faceWidthFromCalculationPointToInside * Math.Cos(offsetAngleInPitchPlane));
        }

        public static double AuxiliaryAngle(
            BevelCutterParameters cutterParameters,
            double coneDistance)
        {
            // Angle opposite the cutter radius in the triangle of cone distance, cutter centre
            // distance and cutter radius. If the three lengths cannot form a triangle, the
            // argument leaves [−1, 1] and Acos returns NaN.
            return Math.Acos((Math.Pow(coneDistance, 2) + Math.Pow(cutterParameters.CrownGearToCutterCentreDistance, 2) - Math.Pow(cutterParameters.CutterRadius, 2))
                / (2 * coneDistance * cutterParameters.CrownGearToCutterCentreDistance));
        }

        public static double WheelSpiralAngleAtBoundaryPointCalculationISO(
            BevelCutterParameters cutterParameters,
            double meanSpiralAngleWheel,
            double meanConeDistanceWheel,
            double auxiliaryAngle,
            double coneDistanceWheel)
        {
            double spiralAngleWheel;
            if (cutterParameters.CuttingProcessesType == BevelCuttingProcessesType.FaceHobbing)
            {
                // Epicycloid case. An auxiliary angle of 0 makes the denominator zero.
                spiralAngleWheel = Math.Atan(
                    (coneDistanceWheel - cutterParameters.EpicycloidBaseCircleRadius * Math.Cos(auxiliaryAngle)) /
                    (cutterParameters.EpicycloidBaseCircleRadius * Math.Sin(auxiliaryAngle)));
            }
            else
            {
                // Circle case. At coneDistanceWheel = Rm2 it returns βm2 exactly.
                spiralAngleWheel = Math.Asin((2 * meanConeDistanceWheel * cutterParameters.CutterRadius * Math.Sin(meanSpiralAngleWheel) -
                  Math.Pow(meanConeDistanceWheel, 2) + Math.Pow(coneDistanceWheel, 2)) /
                  (2 * coneDistanceWheel * cutterParameters.CutterRadius));
            }
            return spiralAngleWheel;
        }

        public static double PinionOffsetAngleInPitchPlaneAtBoundaryPointCalculationISO(
            double offsetInPitchPlane,
            double wheelConeDistanceOfPinionBoundaryPoint_Rei21)
        {
            // Example: offset 20 and cone distance 100 gives asin(0.2) ≈ 0.2014 rad. An offset
            // larger than the distance gives NaN.
            return Math.Asin(offsetInPitchPlane / wheelConeDistanceOfPinionBoundaryPoint_Rei21);
        }
    }
}
