/*
 * Holds outer and inner spiral angles for both members plus the boundary-point data they are
 * derived from. The wheel spiral angle at a cone distance is taken on the cutter path. That path
 * is an epicycloid for face hobbing and a circle for every other process type. The pinion spiral
 * angle adds its pitch-plane offset angle to the wheel value at the same boundary point.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal class BevelInnerAndOuterSpiralAngles
    {
        public BevelSpiralAnglesAdditionalParameters AdditionalParameters { get; set; } = new BevelSpiralAnglesAdditionalParameters();
        public BevelDoublePair OuterSpiralAngle { get; set; } = new BevelDoublePair();
        public BevelDoublePair InnerSpiralAngle { get; set; } = new BevelDoublePair();

        public static double SpiralAnglePinionCalculationISO(
            double wheelSpiralAngleAtBoundaryPoint,
            double pinionOffsetAngleInPitchPlaneAtBoundaryPoint)
        {
            // Example: wheel angle 0.6 rad plus offset angle 0.2 rad gives 0.8 rad for the pinion.
            return wheelSpiralAngleAtBoundaryPoint +
                pinionOffsetAngleInPitchPlaneAtBoundaryPoint;
        }

        public static double SpiralAngleWheelCalculationISO(
            BevelCutterParameters cutterParameters,
            double meanSpiralAngleWheel,
            double meanConeDistanceWheel,
            double auxiliaryAngleWheel,
            double wheelConeDistanceOfPinionBoundaryPoint)
        {
            double spiralAngleWheel;
            // This branch reads EpicycloidBaseCircleRadius, so that value must already be set on
            // cutterParameters.
            if (cutterParameters.CuttingProcessesType == BevelCuttingProcessesType.FaceHobbing)
            {
                spiralAngleWheel = Math.Atan(
                    (wheelConeDistanceOfPinionBoundaryPoint - cutterParameters.EpicycloidBaseCircleRadius * Math.Cos(auxiliaryAngleWheel)) /
                    (cutterParameters.EpicycloidBaseCircleRadius * Math.Sin(auxiliaryAngleWheel)));
            }
            else
            {
                // At a cone distance equal to Rm2 the numerator reduces to 2·Rm2·rc0·sin βm2, so
                // the result is βm2 itself. An asin argument beyond ±1 gives NaN.
                spiralAngleWheel = Math.Asin((2 * meanConeDistanceWheel * cutterParameters.CutterRadius * Math.Sin(meanSpiralAngleWheel) -
                    Math.Pow(meanConeDistanceWheel, 2) + Math.Pow(wheelConeDistanceOfPinionBoundaryPoint, 2)) /
                    (2 * wheelConeDistanceOfPinionBoundaryPoint * cutterParameters.CutterRadius));
            }
            return spiralAngleWheel;
        }
    }
}
