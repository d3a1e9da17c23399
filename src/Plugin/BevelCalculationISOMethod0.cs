using System;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    internal class BevelCalculationISOMethod0
    {
        // ISO 23509:2006(E) Section 5.2
        //Pitch angles
        public static double PitchAngleCalculationISO(BevelToothType bevelToothType, double shaftAngle, double gearRatio)
        {
            // The arctangent gives the pinion pitch angle. The pinion returns it
            // directly, and other types return the shaft angle minus it, which is the wheel angle.
            double valueCalc = Math.Atan(Math.Sin(shaftAngle) / (Math.Cos(shaftAngle) + gearRatio));
            double valueReturn;
            if (bevelToothType == BevelToothType.Pinion) { valueReturn = valueCalc; }
            else { valueReturn = shaftAngle - valueCalc; }
            return valueReturn;
        }

        // ISO 23509:2006(E) Section 5.3
        //Pitch diameters, pitch cone distances, and mean pitch diameters
        public static double OuterPitchConeDistanceWheelCalculationISO(double outerPitchDiameterWheel, double pitchAngleWheel)
        {
            // Cone distance is the pitch radius divided by the sine of the pitch angle; for
            // example diameter 100 and 30° give 100.
            return outerPitchDiameterWheel / (2 * Math.Sin(pitchAngleWheel));
        }
        public static double MaenConeDistancepinionCalculationISO(double meanPitchDiameterWheel, double pitchAngleWheel)
        {
            return meanPitchDiameterWheel / (2 * Math.Sin(pitchAngleWheel));
        }

        // ISO 23509:2006(E) Section 5.4
        //Pinion and wheel geometry factors
        public static double MeanConeDistanceWheelCalculationISO(double outerPitchConeDistanceWheel, double faceWidthWheel)
        {
            // The mean point sits mid-face, so the mean distance is the outer distance minus half
            // the face width; OuterConeDistance reverses this.
            return outerPitchConeDistanceWheel - faceWidthWheel / 2;
        }
        public static double OuterConeDistanceWheelCalculationISO(double meanPitchConeDistanceWheel, double faceWidthWheel)
        {
            return meanPitchConeDistanceWheel + faceWidthWheel / 2;
        }
        public static double MeanConeDistancePinionCalculationISO(double meanConeDistanceWheel)
        {
            return meanConeDistanceWheel;
        }
        public static double MeanSpiralAnglePinionCalculationISO(double meanSpiralAngleWheel)
        {
            return meanSpiralAngleWheel;
        }

        // ISO 23509:2006(E) Section 5.6.1
        //Calculation points giving rise to maximum nominal stresses

        public static double FaceWidthPinionCalculationISO(double faceWidthWheel)
        {
            return faceWidthWheel;
        }
        public static double FaceWidthFromCalculationPointToOutsidePinionCalculationISO(double faceWidthPinion, double faceWidthFactorWheel)
        {
            // For example face width 20 and factor 0.5 give 10 to the outside and 10 to the
            // inside.
            return faceWidthPinion * faceWidthFactorWheel;
        }
        public static double FaceWidthFromCalculationPointToInsidePinionCalculationISO(double faceWidthfPinion, double faceWidthFromCalculationPointToOutsidePinion)
        {
            return faceWidthfPinion - faceWidthFromCalculationPointToOutsidePinion;
        }
        public static double AddendumDedendumAnglesSimplifiedCalc(double meanAddDed, double meanConeDistance)
        {
            // Gives the angle from the mean addendum or dedendum over the mean cone distance.
            return Math.Atan(meanAddDed / meanConeDistance);
        }
    }
}
