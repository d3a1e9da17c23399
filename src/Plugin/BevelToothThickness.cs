/*
 * Computes mean-point tooth thickness values for pinion or wheel. The thickness modification
 * coefficient combines the theoretical coefficient, sign-flipped for the wheel, with a backlash
 * allowance converted to the mean normal section. That coefficient and the profile shift give the
 * mean normal circular thickness. The circular thickness and the mean normal diameter then give
 * the transverse thickness, the chordal thickness and the chordal addendum.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal class BevelToothThickness
    {
        public BevelBacklash Backlash { get; set; } = new BevelBacklash();
        public BevelDoublePair ThicknessModificationCoefficient { get; set; } = new BevelDoublePair();
        public BevelDoublePair MeanNormalCircularToothThickness { get; set; } = new BevelDoublePair();
        public BevelDoublePair MeanTransverseCircularThickness { get; set; } = new BevelDoublePair();
        public BevelDoublePair MeanNormalDiameter { get; set; } = new BevelDoublePair();
        public BevelDoublePair MeanNormalChordalToothThickness { get; set; } = new BevelDoublePair();
        public BevelDoublePair MeanChordalAddendum { get; set; } = new BevelDoublePair();

        public static double ThicknessModificationCoefficientCalculationISO(
            BevelToothType toothType,
            BevelTypeBacklashInput typeBacklash,
            double backlash,
            double thicknessModificationCoefficientTheoretical,
            double meanNormalModule,
            double outerSpiralAngleWheel,
            BevelPitchConeParameters pitchConeParameters,
            double meanNormalPressureAngle)
        {
            // The sign applies only to the theoretical coefficient, while the backlash term is
            // subtracted for both members.
            double thicknessModificationCoefficientSign = 1;
            if (toothType == BevelToothType.Wheel)
            {
                thicknessModificationCoefficientSign = -1;
            }

            // A backlash type matching none of the four checks returns 0, whatever the theoretical
            // coefficient is.
            double thicknessModificationCoefficient = 0;

            if (typeBacklash == BevelTypeBacklashInput.OuterNormalBacklash)
            {
                // Scales outer normal backlash to the mean section by Rm2·cos βm2 / (Re2·cos βe2)
                // before dividing by 4·mmn·cos αn.
                thicknessModificationCoefficient = thicknessModificationCoefficientSign * thicknessModificationCoefficientTheoretical -
                    backlash * (1 / (4 * meanNormalModule * Math.Cos(meanNormalPressureAngle)) * pitchConeParameters.MeanConeDistance.Wheel * Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel) /
                    (pitchConeParameters.OuterPitchConeDistanceWheel * Math.Cos(outerSpiralAngleWheel)));
            }

            if (typeBacklash == BevelTypeBacklashInput.OuterTransverseBacklash)
            {
                thicknessModificationCoefficient = thicknessModificationCoefficientSign * thicknessModificationCoefficientTheoretical -
                    backlash * (pitchConeParameters.MeanConeDistance.Wheel * Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel) /
                    (4 * meanNormalModule * pitchConeParameters.OuterPitchConeDistanceWheel));
            }

            if (typeBacklash == BevelTypeBacklashInput.MeanNormalBacklash)
            {
                // Example: backlash 0.1, mmn = 4, αn = 20° gives 0.1 / (16·0.9397) ≈ 0.00665. A
                // pinion with theoretical coefficient 0.05 ends at ≈ 0.0433. Through the 2·mmn
                // factor in the thickness, each member then loses backlash / (2·cos αn).
                thicknessModificationCoefficient = thicknessModificationCoefficientSign * thicknessModificationCoefficientTheoretical -
                    backlash / (4 * meanNormalModule * Math.Cos(meanNormalPressureAngle));
            }

            if (typeBacklash == BevelTypeBacklashInput.MeanTransverseBacklash)
            {
                thicknessModificationCoefficient = thicknessModificationCoefficientSign * thicknessModificationCoefficientTheoretical -
                    backlash * Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel) / (4 * meanNormalModule);
            }

            return thicknessModificationCoefficient;
        }

        public static double MeanNormalCircularToothThicknessCalculationISO(
            BevelToothType toothType,
            double meanNormalModule,
            double profileShiftCoefficient,
            double meanNormalPressureAngle,
            double thicknessModificationCoefficient)
        {
            double sign = 1;
            if (toothType == BevelToothType.Wheel)
            {
                sign = -1;
            }

            // Half the circular pitch plus 2·mmn times the corrections. Example: mmn = 4, x = 0.3,
            // αn = 20°, coefficient 0 gives pinion 6.283 + 0.873 ≈ 7.157 and wheel 6.283 − 0.873 ≈
            // 5.410, together one pitch of 4π ≈ 12.566.
            return ((0.5 * meanNormalModule * Math.PI) + (2 * meanNormalModule *
                (thicknessModificationCoefficient + sign * profileShiftCoefficient * Math.Tan(meanNormalPressureAngle))));
        }

        public static double MeanTransverseCircularThicknessCalculationISO(
            double meanSpiralAngle,
            double meanNormalCircularToothThickness)
        {
            // Example: 7.157 at βm = 35° gives 7.157 / 0.8192 ≈ 8.737.
            return meanNormalCircularToothThickness / Math.Cos(meanSpiralAngle);
        }

        public static double MeanNormalDiameterCalculationISO(
            BevelToothType toothType,
            BevelPitchConeParameters pitchConeParameters,
            double meanNormalPressureAngle)
        {
            double meanSpiralAngle;
            double pitchAngle;
            double meanPitchDiameter;
            // Only Pinion selects pinion values, and every other tooth type uses the wheel's.
            if (toothType == BevelToothType.Pinion)
            {
                meanSpiralAngle = pitchConeParameters.MeanSpiralAngle.Pinion;
                pitchAngle = pitchConeParameters.PitchAngle.Pinion;
                meanPitchDiameter = pitchConeParameters.MeanPitchDiameter.Pinion;

            }
            else
            {
                meanSpiralAngle = pitchConeParameters.MeanSpiralAngle.Wheel;
                pitchAngle = pitchConeParameters.PitchAngle.Wheel;
                meanPitchDiameter = pitchConeParameters.MeanPitchDiameter.Wheel;
            }

            // Divides the mean pitch diameter by (1 − sin²βm·cos²αn)·cos δ. With βm = 0 this
            // reduces to dm / cos δ.
            return meanPitchDiameter / ((1 - (Math.Pow(Math.Sin(meanSpiralAngle), 2) * Math.Pow(Math.Cos(meanNormalPressureAngle), 2))) * Math.Cos(pitchAngle));
        }

        public static double MeanNormalChordalToothThicknessCalculationISO(
            double meanNormalCircularToothThickness,
            double meanNormalDiameter)
        {
            // Chord spanning the arc smn on a circle of diameter dmn. Example: smn = 7.157 and dmn
            // = 100 give 100·sin(0.07157) ≈ 7.151.
            return meanNormalDiameter * Math.Sin(meanNormalCircularToothThickness / meanNormalDiameter);
        }

        public static double MeanChordalAddendumCalculationISO(
            double pitchAngle,
            double meanAddendum,
            double meanNormalCircularToothThickness,
            double meanNormalDiameter)
        {
            // Adds to ham the arc height 0.5·dmn·(1 − cos(smn / dmn)) scaled by cos δ. With the
            // values above that height is about 0.128 before the cos δ factor.
            return meanAddendum + 0.5 * meanNormalDiameter * Math.Cos(pitchAngle) *
                (1 - Math.Cos(meanNormalCircularToothThickness / meanNormalDiameter));
        }
    }
}
