/*
 * Turns the GOST accuracy input held in Data into one new result object. It first resolves wheel
 * grades that follow the pinion, takes the larger pinion or wheel grade as the gearing grade, and
 * derives the pinion backlash type from the coupling type unless the user chose it. When separate
 * grades are off, one common grade then replaces all seven grades, leaving coupling and backlash
 * types as they were. Optionally it fills range limits, where the smooth operation window follows
 * the kinematic grade and the contact and coupling windows follow the larger clamped smooth grade.
 */
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// BevelModelDataCalculation
    /// </summary>
    partial class BevelModelDataCalculation
    {
        #region Calculation bevel accuracy grades GOST 1758-81
        /// <summary>
        /// CalculationBevelAccuracyGradesGost
        /// </summary>
        /// <returns></returns>
        BevelStandardAccuracyNumbersGost CalculationBevelAccuracyGradesGost()
        {
            // A new object is built on every call, so range limits not set below keep whatever
            // this constructor gives them.
            BevelStandardAccuracyNumbersGost accuracyGradesGost = new BevelStandardAccuracyNumbersGost();

            AccuracyGostInput accuracyGradesInput = Data.AccuracyInput.AccuracyGostInput;
            int commonGradeInput = accuracyGradesInput.CommonAccuracyGrade;
            int kinematicNormGradePinionInput = accuracyGradesInput.KinematicNormPinionGrade;
            int smoothOperationNormGradePinionInput = accuracyGradesInput.SmoothNormPinionGrade;
            int kinematicNormGradeWheelInput = accuracyGradesInput.KinematicNormWheelGrade;
            int smoothOperationNormGradeWheelInput = accuracyGradesInput.SmoothNormWheelGrade;

            // These copies run before the maximum is taken, so a wheel that follows the pinion
            // makes the gearing grade equal to the pinion grade.
            if (accuracyGradesInput.KinematicSameAsPinion) kinematicNormGradeWheelInput = kinematicNormGradePinionInput;
            if (accuracyGradesInput.SmoothSameAsPinion) smoothOperationNormGradeWheelInput = smoothOperationNormGradePinionInput;

            int kinematicNormGradeGearingInput;
            // The numerically larger grade becomes the gearing grade; on a tie the pinion value is
            // taken.
            if (kinematicNormGradePinionInput >= kinematicNormGradeWheelInput) kinematicNormGradeGearingInput = kinematicNormGradePinionInput;
            else kinematicNormGradeGearingInput = kinematicNormGradeWheelInput;
            int smoothOperationNormGradeGearingInput;
            if (smoothOperationNormGradePinionInput >= smoothOperationNormGradeWheelInput) smoothOperationNormGradeGearingInput = smoothOperationNormGradePinionInput;
            else smoothOperationNormGradeGearingInput = smoothOperationNormGradeWheelInput;

            int contactNormGradeInput = accuracyGradesInput.ContactNormGrade;
            BevelBacklashAccuracyTypeGost1758 backlashAccuracyTypePinionInput = accuracyGradesInput.BacklashAccuracyTypePinion;
            BevelBacklashAccuracyTypeGost1758 backlashAccuracyTypeWheelInput = accuracyGradesInput.BacklashAccuracyTypeWheel;
            BevelCouplingAccuracyTypeGost1758 couplingAccuracyTypeInput = accuracyGradesInput.CouplingAccuracyType;


            // Coupling H and E both map to backlash h, while D, C, B and A map to their lower-case
            // letters. Any other coupling value leaves the entered pinion type, and only the
            // pinion type is set here.
            if (!accuracyGradesInput.UserBacklashAccuracyType)
            {
                if (couplingAccuracyTypeInput == BevelCouplingAccuracyTypeGost1758.H || couplingAccuracyTypeInput == BevelCouplingAccuracyTypeGost1758.E) backlashAccuracyTypePinionInput = BevelBacklashAccuracyTypeGost1758.h;
                if (couplingAccuracyTypeInput == BevelCouplingAccuracyTypeGost1758.D) backlashAccuracyTypePinionInput = BevelBacklashAccuracyTypeGost1758.d;
                if (couplingAccuracyTypeInput == BevelCouplingAccuracyTypeGost1758.C) backlashAccuracyTypePinionInput = BevelBacklashAccuracyTypeGost1758.c;
                if (couplingAccuracyTypeInput == BevelCouplingAccuracyTypeGost1758.B) backlashAccuracyTypePinionInput = BevelBacklashAccuracyTypeGost1758.b;
                if (couplingAccuracyTypeInput == BevelCouplingAccuracyTypeGost1758.A) backlashAccuracyTypePinionInput = BevelBacklashAccuracyTypeGost1758.a;
            }

            // Runs after the coupling mapping, so a derived pinion backlash type reaches the wheel
            // too.
            if (accuracyGradesInput.BacklashAccuracyTypeSameAsPinion) backlashAccuracyTypeWheelInput = backlashAccuracyTypePinionInput;

            // The common grade overrides the same-as-pinion copies and the gearing maximum
            // computed above.
            if (!accuracyGradesInput.DifferentAccuracyGrade)
            {
                kinematicNormGradePinionInput = commonGradeInput;
                smoothOperationNormGradePinionInput = commonGradeInput;
                kinematicNormGradeWheelInput = commonGradeInput;
                smoothOperationNormGradeWheelInput = commonGradeInput;
                kinematicNormGradeGearingInput = commonGradeInput;
                smoothOperationNormGradeGearingInput = commonGradeInput;
                contactNormGradeInput = commonGradeInput;
            }

            accuracyGradesGost.AccuracyGradeKinematicsPinion = kinematicNormGradePinionInput;
            accuracyGradesGost.AccuracyGradeKinematicsWheel = kinematicNormGradeWheelInput;
            accuracyGradesGost.AccuracyGradeKinematicsGearing = kinematicNormGradeGearingInput;
            accuracyGradesGost.AccuracyGradeSmoothOperationPinion = smoothOperationNormGradePinionInput;
            accuracyGradesGost.AccuracyGradeSmoothOperationWheel = smoothOperationNormGradeWheelInput;
            accuracyGradesGost.AccuracyGradeSmoothOperationGearing = smoothOperationNormGradeGearingInput;
            accuracyGradesGost.AccuracyGradeContact = contactNormGradeInput;
            accuracyGradesGost.AccuracyGradeCoupling = couplingAccuracyTypeInput;
            accuracyGradesGost.BacklashAccuracyPinion = backlashAccuracyTypePinionInput;
            accuracyGradesGost.BacklashAccuracyWheel = backlashAccuracyTypeWheelInput;

            // Without this flag the range limit objects are returned untouched.
            if (accuracyGradesInput.NormFilterRange)
            {
                AccuracyNormRangeLimits smoothAccuracyRange = accuracyGradesGost.SmoothRangeLimits;
                AccuracyNormRangeLimits contactAccuracyRange = accuracyGradesGost.ContactRangeLimits;
                AccuracyNormRangeLimits couplingAccuracyRange = accuracyGradesGost.CouplingRangeLimits;

                smoothAccuracyRange.GeneralNormLimits.UpperLimit = 12;
                smoothAccuracyRange.GeneralNormLimits.LowerLimit = 4;
                // The smooth window spans the kinematic grade minus 2 to plus 1, clipped to 4..12;
                // for example, kinematic 7 gives 5..8, 12 gives 10..12 and 5 gives 4..6.
                smoothAccuracyRange.CurrentLimitsPinion.UpperLimit = kinematicNormGradePinionInput + 1;
                smoothAccuracyRange.CurrentLimitsPinion.LowerLimit = kinematicNormGradePinionInput - 2;
                if (smoothAccuracyRange.CurrentLimitsPinion.UpperLimit > smoothAccuracyRange.GeneralNormLimits.UpperLimit) smoothAccuracyRange.CurrentLimitsPinion.UpperLimit = smoothAccuracyRange.GeneralNormLimits.UpperLimit;
                if (smoothAccuracyRange.CurrentLimitsPinion.LowerLimit < smoothAccuracyRange.GeneralNormLimits.LowerLimit) smoothAccuracyRange.CurrentLimitsPinion.LowerLimit = smoothAccuracyRange.GeneralNormLimits.LowerLimit;
                smoothAccuracyRange.CurrentLimitsWheel.UpperLimit = kinematicNormGradeWheelInput + 1;
                smoothAccuracyRange.CurrentLimitsWheel.LowerLimit = kinematicNormGradeWheelInput - 2;
                if (smoothAccuracyRange.CurrentLimitsWheel.UpperLimit > smoothAccuracyRange.GeneralNormLimits.UpperLimit) smoothAccuracyRange.CurrentLimitsWheel.UpperLimit = smoothAccuracyRange.GeneralNormLimits.UpperLimit;
                if (smoothAccuracyRange.CurrentLimitsWheel.LowerLimit < smoothAccuracyRange.GeneralNormLimits.LowerLimit) smoothAccuracyRange.CurrentLimitsWheel.LowerLimit = smoothAccuracyRange.GeneralNormLimits.LowerLimit;

                // Smooth grades are clamped into their window only to derive the gearing maximum;
                // the grades already stored in the result stay unclamped. For example, smooth 10
                // in window 5..8 becomes 8.
                int clampedSmoothGradePinion = smoothOperationNormGradePinionInput;
                if (smoothAccuracyRange.CurrentLimitsPinion.UpperLimit < smoothOperationNormGradePinionInput) clampedSmoothGradePinion = smoothAccuracyRange.CurrentLimitsPinion.UpperLimit;
                if (smoothAccuracyRange.CurrentLimitsPinion.LowerLimit > smoothOperationNormGradePinionInput) clampedSmoothGradePinion = smoothAccuracyRange.CurrentLimitsPinion.LowerLimit;
                int clampedSmoothGradeWheel = smoothOperationNormGradeWheelInput;
                if (smoothAccuracyRange.CurrentLimitsWheel.UpperLimit < smoothOperationNormGradeWheelInput) clampedSmoothGradeWheel = smoothAccuracyRange.CurrentLimitsWheel.UpperLimit;
                if (smoothAccuracyRange.CurrentLimitsWheel.LowerLimit > smoothOperationNormGradeWheelInput) clampedSmoothGradeWheel = smoothAccuracyRange.CurrentLimitsWheel.LowerLimit;
                // The larger clamped grade becomes the gearing maximum that drives the contact and
                // coupling limits.
                int maxValueCurrentLimitsGearing = clampedSmoothGradePinion;
                if (clampedSmoothGradeWheel > clampedSmoothGradePinion) maxValueCurrentLimitsGearing = clampedSmoothGradeWheel;

                contactAccuracyRange.GeneralNormLimits.UpperLimit = 12;
                contactAccuracyRange.GeneralNormLimits.LowerLimit = 4;
                // The contact window runs from 4 up to the gearing maximum, with the upper bound
                // capped at 12; the lower bound is not raised if the maximum is below 4.
                contactAccuracyRange.CurrentLimitsGearing.UpperLimit = maxValueCurrentLimitsGearing;
                contactAccuracyRange.CurrentLimitsGearing.LowerLimit = 4;
                if (contactAccuracyRange.CurrentLimitsGearing.UpperLimit > contactAccuracyRange.GeneralNormLimits.UpperLimit) contactAccuracyRange.CurrentLimitsGearing.UpperLimit = contactAccuracyRange.GeneralNormLimits.UpperLimit;

                couplingAccuracyRange.GeneralNormLimits.UpperLimit = 6;
                couplingAccuracyRange.GeneralNormLimits.LowerLimit = 1;
                couplingAccuracyRange.CurrentLimitsGearing.UpperLimit = 6;
                // The coupling lower bound rises with the gearing maximum: up to 7 gives 1, 8
                // gives 3, 9 gives 4, 10 and 11 give 5, and 12 or more gives 6. For example, a
                // maximum of 8 gives a window of 3..6.
                if (maxValueCurrentLimitsGearing <= 7) couplingAccuracyRange.CurrentLimitsGearing.LowerLimit = 1;
                if (maxValueCurrentLimitsGearing <= 8 && maxValueCurrentLimitsGearing > 7) couplingAccuracyRange.CurrentLimitsGearing.LowerLimit = 3;
                if (maxValueCurrentLimitsGearing <= 9 && maxValueCurrentLimitsGearing > 8) couplingAccuracyRange.CurrentLimitsGearing.LowerLimit = 4;
                if (maxValueCurrentLimitsGearing <= 11 && maxValueCurrentLimitsGearing > 9) couplingAccuracyRange.CurrentLimitsGearing.LowerLimit = 5;
                if (maxValueCurrentLimitsGearing >= 12) couplingAccuracyRange.CurrentLimitsGearing.LowerLimit = 6;

            }

            // The result carries the grades and types, and the range limits only when the filter
            // flag was set.
            return accuracyGradesGost;
        }
        #endregion Calculation bevel accuracy grades GOST 1758-81
    }
}
