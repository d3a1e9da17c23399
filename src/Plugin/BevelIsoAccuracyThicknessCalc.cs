/*
 * Relates bevel tooth thickness to backlash: it turns a thickness difference into backlash,
 * recovers the thickness modification coefficient from a thickness, and finds the thickness change
 * a chosen backlash needs. Normal backlash moves between the mean and outer cone by the ratio
 * (R·cosβ) at one cone over the other. The methods that take a tooth type use k = +1 for the
 * pinion and −1 for the wheel, so one pinion profile shift coefficient serves both members with
 * opposite sign. The two increment methods pass a coefficient to
 * BevelToothThickness.MeanNormalCircularToothThicknessCalculationISO and subtract the standard
 * thickness from its result.
 */
using System;

namespace TFlex.Gears.Plugin
{
    class BevelIsoAccuracyThicknessCalc
    {
        /// <summary>
        /// Увеличение нормального бокового зазора за счет отклонений толщины,
        /// поправки к отдельным параметрам зубчатых колес и ошибок монтажа.
        /// </summary>
        public static double IcrementMeanNormalBacklashByThicknessDeviation(double meanNormalPressureAngle,
            double gostOrDinMeanNormalCircularToothThickness, double meanNormalCircularToothThicknessUser)
        {
            // A user tooth thinner than the standard gives positive extra backlash. Example:
            // (7.156 − 7.0)·cos20° ≈ 0.147.
            double result = 
                (gostOrDinMeanNormalCircularToothThickness - meanNormalCircularToothThicknessUser) * Math.Cos(meanNormalPressureAngle);
            return result;
        }

        public static double IcrementOuterNormalBacklashByThicknessDeviation(double meanNormalPressureAngle,
            double gostOrDinMeanNormalCircularToothThickness, double meanSpiraleAngleWheel, double outerSpiraleAngleWheel,
            double meanConeDistanceWheel, double outerConeDistanceWheel, double meanNormalCircularToothThicknessUser)
        {
            // (Rm·cosβm)/(Re·cosβe), the same ratio MeanNormalBacklachByOuterNormalBacklash
            // multiplies by. Dividing by it scales the mean value up to the outer cone.
            double meanOuterCoefficient = (meanConeDistanceWheel * Math.Cos(meanSpiraleAngleWheel)) / (outerConeDistanceWheel * Math.Cos(outerSpiraleAngleWheel));
            return (gostOrDinMeanNormalCircularToothThickness - meanNormalCircularToothThicknessUser) * Math.Cos(meanNormalPressureAngle) / meanOuterCoefficient;
        }


        public static double ThicknessModificationCoefficientByThickness(BevelToothType toothType, double meanNormalModule, double profileShiftCoefficientPinion,
            double meanNormalPressureAngle, double meanNormalCircularToothThicknessUser)
        {
            // The wheel takes the opposite sign of the pinion profile shift.
            double k = 1;
            if (toothType == BevelToothType.Wheel)
                k = -1;

            // Solves s = 0.5·π·m + 2·m·(coef + k·x·tanα) for the coefficient. Example: m = 4, s =
            // 7.156, x = 0.3, α = 20° give (7.156 − 6.283)/8 − 0.109 ≈ 0. The formula matches
            // ThicknessModificationCoefficientByGostOrDinMeanNormalCircularToothThickness.
            return (meanNormalCircularToothThicknessUser - 0.5 * meanNormalModule * Math.PI) / (2 * meanNormalModule) - k * profileShiftCoefficientPinion * Math.Tan(meanNormalPressureAngle);
        }

        public static double IcrementMeanNormalCircularToothThicknessByMeanNormalBacklash(Bevel.CalcStandard calcStandard,
            BevelToothType toothType, double meanNormalModule, double profileShiftCoefficientPinion,
            double thicknessModificationCoefficientTheoretical, double meanNormalPressureAngle, double meanNormalBacklashSource,
            double gostOrDinMeanNormalCircularToothThickness, double meanNormalBacklashUser)
        {
            double k = 1;
            if (toothType == BevelToothType.Wheel)
                k = -1;

            // A thickness modification coefficient, not a backlash, despite the name.
            double meanBacklashWheelOrPinion;

            // In ISO 23509 the user backlash is taken off the theoretical coefficient as
            // a whole. In the other standards only the difference from the source backlash is
            // applied to the coefficient derived from the standard thickness.
            if (calcStandard == Bevel.CalcStandard.ISO23509)
            meanBacklashWheelOrPinion = (k * thicknessModificationCoefficientTheoretical - meanNormalBacklashUser / (4 * meanNormalModule * Math.Cos(meanNormalPressureAngle)));
                else
                meanBacklashWheelOrPinion = ThicknessModificationCoefficientByGostOrDinMeanNormalCircularToothThickness(toothType, meanNormalModule, profileShiftCoefficientPinion,
                    meanNormalPressureAngle, gostOrDinMeanNormalCircularToothThickness) + (meanNormalBacklashSource - meanNormalBacklashUser) / (4 * meanNormalModule * Math.Cos(meanNormalPressureAngle));

            // The result is the change from the standard thickness. Backlash turns into
            // coefficient through division by 4·m·cosα, e.g. 0.1/(4·4·0.94) ≈ 0.0066.
            return BevelToothThickness.MeanNormalCircularToothThicknessCalculationISO(toothType, meanNormalModule, profileShiftCoefficientPinion,
                meanNormalPressureAngle, meanBacklashWheelOrPinion) - gostOrDinMeanNormalCircularToothThickness;
        }

        public static double IcrementMeanNormalCircularToothThicknessByOuterNormalBacklash(Bevel.CalcStandard calcStandard,
            BevelToothType toothType, double meanNormalModule, double profileShiftCoefficientPinion,
            double thicknessModificationCoefficientTheoretical, double meanNormalPressureAngle, double outerNormalBacklashSource,
            double gostOrDinMeanNormalCircularToothThickness, double meanSpiraleAngleWheel, double outerSpiraleAngleWheel,
            double meanConeDistanceWheel, double outerConeDistanceWheel, double outerNormalBacklashUser)
        {
            double k = 1;
            if (toothType == BevelToothType.Wheel)
                k = -1;

            double meanBacklashWheelOrPinion;

            // Same as the mean version, but the outer backlash is first scaled to the mean cone by
            // (Rm·cosβm)/(Re·cosβe).
            if (calcStandard == Bevel.CalcStandard.ISO23509)
                meanBacklashWheelOrPinion = (k * thicknessModificationCoefficientTheoretical - outerNormalBacklashUser * meanConeDistanceWheel * Math.Cos(meanSpiraleAngleWheel) /
                    (4 * meanNormalModule * Math.Cos(meanNormalPressureAngle) * outerConeDistanceWheel * Math.Cos(outerSpiraleAngleWheel)));
            else
                meanBacklashWheelOrPinion = ThicknessModificationCoefficientByGostOrDinMeanNormalCircularToothThickness(toothType, meanNormalModule, profileShiftCoefficientPinion,
                    meanNormalPressureAngle, gostOrDinMeanNormalCircularToothThickness) + (outerNormalBacklashSource - outerNormalBacklashUser) * meanConeDistanceWheel * Math.Cos(meanSpiraleAngleWheel) /
                    (4 * meanNormalModule * Math.Cos(meanNormalPressureAngle) * outerConeDistanceWheel * Math.Cos(outerSpiraleAngleWheel));

            return BevelToothThickness.MeanNormalCircularToothThicknessCalculationISO(toothType, meanNormalModule, profileShiftCoefficientPinion,
                meanNormalPressureAngle, meanBacklashWheelOrPinion) - gostOrDinMeanNormalCircularToothThickness;
        }



        /// <summary>
        /// k = −1 for the wheel flips the pinion profile shift term before it is removed.
        /// </summary>
        public static double ThicknessModificationCoefficientByGostOrDinMeanNormalCircularToothThickness(BevelToothType toothType, double meanNormalModule,
            double profileShiftCoefficientPinion, double meanNormalPressureAngle, double gostorDinMeanNormalCircularToothThickness)
        {
            double k = 1;
            if (toothType == BevelToothType.Wheel)
                k = -1;

            double result = (gostorDinMeanNormalCircularToothThickness - 0.5 * meanNormalModule * Math.PI) / (2 * meanNormalModule) -
                k * profileShiftCoefficientPinion * Math.Tan(meanNormalPressureAngle);

            return result;
        }

        /// <summary>
        /// Example: Rm = 100, βm = 35°, Re = 115, βe = 38° give a factor 81.9/90.6 ≈ 0.904.
        /// </summary>
        public static double MeanNormalBacklachByOuterNormalBacklash(double meanSpiraleAngleWheel, double outerSpiraleAngleWheel, double meanConeDistanceWheel, double outerConeDistanceWheel, double outerNormalBacklash)
        {
            double result = outerNormalBacklash * meanConeDistanceWheel * Math.Cos(meanSpiraleAngleWheel) / (outerConeDistanceWheel * Math.Cos(outerSpiraleAngleWheel));
                return result;
        }

        public static double OuterNormalBacklashByMeanNormalBacklach(double meanSpiraleAngleWheel, double outerSpiraleAngleWheel, double meanConeDistanceWheel, double outerConeDistanceWheel, double meanNormalBacklash)
        {
            // Inverse of MeanNormalBacklachByOuterNormalBacklash, so applying both returns the
            // input.
            return meanNormalBacklash * outerConeDistanceWheel * Math.Cos(outerSpiraleAngleWheel) / (meanConeDistanceWheel * Math.Cos(meanSpiraleAngleWheel));
        }

        /// <summary>
        /// General form of the mean-to-any-cone rescaling. Example: R = 115, β = 38° from Rm = 100,
        /// βm = 35° multiplies by 90.6/81.9 ≈ 1.106.
        /// </summary>
        public static double ByCurrentConeAndAngleRecalculationNormalParam(double meanConeDistance, double meanSpiraleAngle, double currentConeDistance, double currentSpiraleAngle, double parameter)
        {
            return parameter * currentConeDistance * Math.Cos(currentSpiraleAngle) / (meanConeDistance * Math.Cos(meanSpiraleAngle));
        }




        /// <summary>
        /// Scales by Re/Rm and converts normal to transverse through division by cosβm·cosαn.
        /// </summary>
        public static double OuterTransverseBacklashByMeanNormalBacklach(double meanNormalPressureAngle, double meanSpiraleAngleWheel, double meanConeDistanceWheel, double outerConeDistanceWheel, double meanNormalBacklash)
        {
            return meanNormalBacklash * outerConeDistanceWheel / (meanConeDistanceWheel * Math.Cos(meanSpiraleAngleWheel) * Math.Cos(meanNormalPressureAngle));
        }



        /// <summary>
        /// Example: 0.1/(0.819·0.94) ≈ 0.13.
        /// </summary>
        public static double MeanTransverseBacklashByMeanNormalBacklach(double meanNormalPressureAngle, double meanSpiraleAngleWheel, double meanNormalBacklash)
        {
            return meanNormalBacklash / (Math.Cos(meanSpiraleAngleWheel) * Math.Cos(meanNormalPressureAngle));
        }



    }
}
