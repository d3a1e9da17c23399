/*
 * Derives face and root cone angles, addendum and dedendum angles, and cone apex positions for
 * both members of the pair. Calls must follow the data. Wheel face and root angles come first,
 * then the auxiliary angles, then the pinion offset angles. Those give the pinion face and root
 * angles, and the apex positions come last. The pinion face cone is built from the wheel root
 * cone, and the pinion root cone from the wheel face cone.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal class BevelRootAndFaceAngles
    {
        /// <summary>
        /// Angles are in radians. The BevelDoublePair properties carry pinion and wheel values, and
        /// the single doubles are intermediate angles for the face and root planes.
        /// </summary>
        public BevelAddendumDedendumWheelAngles AddendumDedendumWheelAngles { get; set; } = new BevelAddendumDedendumWheelAngles();
        public BevelDoublePair FaceAngle_deltaa { get; set; } = new BevelDoublePair();
        public BevelDoublePair RootAngle_deltaf { get; set; } = new BevelDoublePair();
        public BevelDoublePair AddendumAngle_thetaa { get; set; } = new BevelDoublePair();
        public BevelDoublePair DedendumAngle_thetaf { get; set; } = new BevelDoublePair();
        public BevelDoublePair ApexBeyondCrossingPointFace_tzF { get; set; } = new BevelDoublePair();
        public BevelDoublePair ApexBeyondCrossingPointRoot_tzR { get; set; } = new BevelDoublePair();
        public double AuxiliaryAngleInFacePlane_phio { get; set; }
        public double AuxiliaryAngleInRootPlane_phiR { get; set; }
        public double OffsetAngleInFacePlane_zetao { get; set; }
        public double PinionOffsetAngleInRootPlane_zetaR { get; set; }

        public static double AngleFaceWheelCalculationISO(
            double pitchAngleWheel,
            double addendumAngleOfWheel)
        {
            // Example: δ2 = 1.0 rad and θa2 = 0.02 gives δa2 = 1.02. The root version below with
            // θf2 = 0.03 gives 0.97.
            return pitchAngleWheel + addendumAngleOfWheel;
        }

        public static double AngleRootWheelCalculationISO(
            double pitchAngleWheel,
            double dedendumAngleOfWheel)
        {
            return pitchAngleWheel - dedendumAngleOfWheel;
        }

        public static double AuxiliaryAngleRootCalculationISO(
            double hypoidOffset,
            double meanConeDistanceWheel,
            double shaftAngleDeparture,
            double dedendumAngleOfWheel,
            double pitchApexBeyondCrossingPointWheel,
            double angleRootWheel)
        {
            // Zero hypoid offset or zero shaft angle departure makes the numerator 0, so the
            // result is 0. The denominator is the same one OffsetAngleRootPinionCalculationISO
            // uses.
            return Math.Atan(hypoidOffset * Math.Tan(shaftAngleDeparture) * Math.Cos(angleRootWheel) /
                (meanConeDistanceWheel * Math.Cos(dedendumAngleOfWheel) - pitchApexBeyondCrossingPointWheel * Math.Cos(angleRootWheel)));
        }

        public static double AuxiliaryAngleFaceCalculationISO(
            double hypoidOffset,
            double meanConeDistanceWheel,
            double shaftAngleDeparture,
            double addendumAngleOfWheel,
            double pitchApexBeyondCrossingPointWheel,
            double angleFaceWheel)
        {
            // Face-plane counterpart of the root version, using δa2 and θa2 in place of δf2 and
            // θf2.
            return Math.Atan(hypoidOffset * Math.Tan(shaftAngleDeparture) * Math.Cos(angleFaceWheel) /
                (meanConeDistanceWheel * Math.Cos(addendumAngleOfWheel) - pitchApexBeyondCrossingPointWheel * Math.Cos(angleFaceWheel)));
        }

        public static double OffsetAngleRootPinionCalculationISO(
            double hypoidOffset,
            double meanConeDistanceWheel,
            double dedendumAngleOfWheel,
            double pitchApexBeyondCrossingPointWheel,
            double angleRootWheel,
            double auxiliaryAngleRoot)
        {
            // Takes the auxiliary angle as input, so AuxiliaryAngleRootCalculationISO must run
            // first. With zero offset both the asin term and the auxiliary angle are 0, so the
            // result is 0.
            return Math.Asin(hypoidOffset * Math.Cos(auxiliaryAngleRoot) * Math.Sin(angleRootWheel) /
                (meanConeDistanceWheel * Math.Cos(dedendumAngleOfWheel) - pitchApexBeyondCrossingPointWheel * Math.Cos(angleRootWheel)))
                - auxiliaryAngleRoot;
        }

        public static double OffsetAngleFacePinionCalculationISO(
            double hypoidOffset,
            double meanConeDistanceWheel,
            double addendumAngleOfWheel,
            double pitchApexBeyondCrossingPointWheel,
            double angleFaceWheel,
            double auxiliaryAngleFace)
        {
            // Same as the root version with face quantities, and it needs
            // AuxiliaryAngleFaceCalculationISO first.
            return Math.Asin(hypoidOffset * Math.Cos(auxiliaryAngleFace) * Math.Sin(angleFaceWheel) /
                (meanConeDistanceWheel * Math.Cos(addendumAngleOfWheel) - pitchApexBeyondCrossingPointWheel * Math.Cos(angleFaceWheel)))
                - auxiliaryAngleFace;
        }

        public static double FaceAnglePinionCalculationISO(
            double shaftAngleDeparture,
            double angleRootWheel,
            double offsetAngleRootPinion)
        {
            // The pinion face angle is taken from the wheel root cone. With zero offset and zero
            // departure this is asin(cos δf2) = 90° − δf2, so δf2 = 60° gives 30°.
            return Math.Asin(Math.Sin(shaftAngleDeparture) * Math.Sin(angleRootWheel) + Math.Cos(shaftAngleDeparture) * Math.Cos(angleRootWheel) * Math.Cos(offsetAngleRootPinion));
        }

        public static double RootAnglePinionCalculationISO(
            double shaftAngleDeparture,
            double angleFaceWheel,
            double offsetAngleFacePinion)
        {
            // Pinion root angle from the wheel face cone. With zero offset and zero departure it
            // is 90° − δa2.
            return Math.Asin(Math.Sin(shaftAngleDeparture) * Math.Sin(angleFaceWheel) + Math.Cos(shaftAngleDeparture) * Math.Cos(angleFaceWheel) * Math.Cos(offsetAngleFacePinion));
        }

        public static double AddendumAnglePinionCalculationISO(
            double pitchAnglePinion,
            double angleFacePinion)
        {
            // The pinion face angle must already be computed from FaceAnglePinionCalculationISO.
            return angleFacePinion - pitchAnglePinion;
        }

        public static double DedendumAnglePinionCalculationISO(
            double pitchAnglePinion,
            double angleRootPinion)
        {
            // Root lies below pitch, so a positive dedendum angle means δf1 < δ1.
            return pitchAnglePinion - angleRootPinion;
        }

        public static double ApexBeyondCrossingPointFaceWheelCalculationISO(
            double meanConeDistanceWheel,
            double addendumAngleOfWheel,
            double meanAddendumWheel,
            double pitchApexBeyondCrossingPointWheel,
            double angleFaceWheel)
        {
            // Shifts the wheel pitch apex by the gap between pitch and face cones at the mean
            // point. With θa2 = 0 the bracket is −ham2, so the result is tz2 + ham2 / sin δa2. A
            // face angle of 0 divides by zero.
            return pitchApexBeyondCrossingPointWheel -
                (meanConeDistanceWheel * Math.Sin(addendumAngleOfWheel) - meanAddendumWheel * Math.Cos(addendumAngleOfWheel)) / Math.Sin(angleFaceWheel);
        }

        public static double ApexBeyondCrossingPointRootWheelCalculationISO(
            double meanConeDistanceWheel,
            double dedendumAngleOfWheel,
            double meanDedendumWheel,
            double pitchApexBeyondCrossingPointWheel,
            double angleRootWheel)
        {
            // With θf2 = 0 this gives tz2 − hfm2 / sin δf2.
            return pitchApexBeyondCrossingPointWheel +
                (meanConeDistanceWheel * Math.Sin(dedendumAngleOfWheel) - meanDedendumWheel * Math.Cos(dedendumAngleOfWheel)) / Math.Sin(angleRootWheel);
        }

        public static double ApexBeyondCrossingPointFacePinionCalculationISO(
            double hypoidOffset,
            double clearance,
            double angleRootWheel,
            double offsetAngleRootPinion,
            double angleFacePinion,
            double apexBeyondCrossingPointRootWheel)
        {
            // Needs the wheel root apex, the root offset angle and the pinion face angle first.
            // With zero offset it reduces to (−tzR2·sin δf2 − c) / sin δa1.
            return (hypoidOffset * Math.Sin(offsetAngleRootPinion) * Math.Cos(angleRootWheel) - apexBeyondCrossingPointRootWheel * Math.Sin(angleRootWheel) - clearance) /
                Math.Sin(angleFacePinion);
        }

        public static double ApexBeyondCrossingPointRootPinionCalculationISO(
            double hypoidOffset,
            double clearance,
            double angleFaceWheel,
            double offsetAngleFacePinion,
            double angleRootPinion,
            double apexBeyondCrossingPointFaceWheel)
        {
            // Mirror of the face case. It is built from the wheel face apex and face angle and
            // divided by the sine of the pinion root angle.
            return (hypoidOffset * Math.Sin(offsetAngleFacePinion) * Math.Cos(angleFaceWheel) - apexBeyondCrossingPointFaceWheel * Math.Sin(angleFaceWheel) - clearance) /
                Math.Sin(angleRootPinion);
        }
    }
}
