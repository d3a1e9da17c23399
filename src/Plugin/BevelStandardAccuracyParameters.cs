/*
 * Computes the GOST 1758 accuracy norms for a bevel gear pair: kinematic, smoothness, contact and
 * backlash tolerances, plus the mean tooth thickness deviations, from grades and geometry that
 * were produced earlier. CalculateParam creates one result object and fills its four nested groups
 * in a fixed order, because later norms read earlier ones: Fr feeds FDoubleDashiSumm0, Fupsilonj,
 * the fzk fallback and the T_H lookup; fpt feeds f_i_Summ0 and f_AM; Fp and fc feed FDashi; E_scs
 * and T_H feed the thickness deviations. For most norms it first tries a table from
 * StandardValuesLoader, then falls back to an annex formula rounded to a preferred-number series
 * by the RoundByGost8032 helpers, and then lets a user-entered value replace the result. Most
 * values carry an IsByStandard flag that is true only when the value came straight from a table or
 * was built only from such values.
 */
using System;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Result holder for the accuracy calculation. It has four nested groups (kinematic,
    /// smoothness, contact, backlash) and a thickness deviation block, all created by their
    /// property initializers so that CalculateParam can write nested Value and IsByStandard members
    /// at once. Pinion and wheel pairs keep the two members apart because each member is looked up
    /// with its own grade, diameter and tooth count.
    /// </summary>
    class BevelStandardAccuracyParameters
    {
        /// <summary>
        /// Kinematic norms. Paired properties hold one value per member; FDashi0, FDoubleDashiSumm0
        /// and Fupsilonj are single values for the whole gearing. The two k values are pitch
        /// counts, not tolerances: they set the arc length used to look up Fpk and decide whether
        /// Fp is copied from Fpk.
        /// </summary>
        internal class BevelStandardAccuracyKinematics
        {
            /// <summary>
            /// Set in CalculateParam to the user's k when UseValue is on, otherwise to floor(z / 6)
            /// of the pinion tooth count.
            /// </summary>
            public int kParameterPinion { get; set; }
            public int kParameterWheel { get; set; }
            /// <summary>
            /// Sum of the pinion and wheel FDashi values; flagged by standard only when both
            /// members are.
            /// </summary>
            public BevelAccuracyParameter FDashi0Param { get; set; } = new BevelAccuracyParameter();
            public BevelAccuracyDoublePair FDashiParam { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair FrParam { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair FcParam { get; set; } = new BevelAccuracyDoublePair();
            /// <summary>
            /// Gearing-level norm, looked up with the gearing grade and the average of the two mean
            /// pitch diameters.
            /// </summary>
            public BevelAccuracyParameter FDoubleDashiSumm0Param { get; set; } = new BevelAccuracyParameter();
            public BevelAccuracyParameter FupsilonjParam { get; set; } = new BevelAccuracyParameter();
            /// <summary>
            /// Fpk is looked up by the arc length over k pitches rather than by diameter; Fp may be
            /// copied from it.
            /// </summary>
            public BevelAccuracyDoublePair FpkParam { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair FpParam { get; set; } = new BevelAccuracyDoublePair();
        }

        /// <summary>
        /// Smoothness norms. fDoubleDashiSumm0Param is the gearing-level value and may be scaled
        /// for a non-20° pressure angle; fzk0Param is not computed on its own but copied from the
        /// wheel's fzk.
        /// </summary>
        internal class BevelStandardAccuracySmoothOperation
        {
            public BevelAccuracyDoublePair fptParam { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyParameter fDoubleDashiSumm0Param { get; set; } = new BevelAccuracyParameter();
            public BevelAccuracyDoublePair fcParam { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair fAMParam { get; set; } = new BevelAccuracyDoublePair();
            /// <summary>
            /// f_zz0 is reduced by a factor chosen from the overlap ratio before it is rounded.
            /// </summary>
            public BevelAccuracyDoublePair fzz0Param { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair fzkParam { get; set; } = new BevelAccuracyDoublePair();
            /// <summary>
            /// Copy of the wheel's fzk after its user override, with the wheel's table flag.
            /// </summary>
            public BevelAccuracyParameter fzk0Param { get; set; } = new BevelAccuracyParameter();
        }

        /// <summary>
        /// Contact norms: fa for the gearing, looked up by the wheel's mean cone distance, and the
        /// minimum contact patch sizes along tooth length and depth, taken from one grade-band row
        /// of Table 12.
        /// </summary>
        internal class BevelStandardAccuracyContact
        {
            public BevelAccuracyParameter faParam { get; set; } = new BevelAccuracyParameter();
            public BevelAccuracyParameter MinContactDimensionByToothLength { get; set; } = new BevelAccuracyParameter();
            public BevelAccuracyParameter MinContactDimensionByToothDepth { get; set; } = new BevelAccuracyParameter();
        }

        /// <summary>
        /// Backlash norms. Escs and TH are the thickness deviations at the mean section;
        /// Escse_Outer/THsce_Outer and Essx_Measured/THsx_Measured are the same deviations scaled
        /// to the outer and measuring-section cone distances. Which of the three pairs is the
        /// source and which are derived is decided at the end of the backlash region by the user's
        /// ChosenParams.
        /// </summary>
        internal class BevelStandardAccuracyBacklash
        {
            public BevelAccuracyParameter jnminParam { get; set; } = new BevelAccuracyParameter();
            public BevelAccuracyParameter Esumm { get; set; } = new BevelAccuracyParameter();
            /// <summary>
            /// E_scs per member: the table value for the member's pitch-angle band, multiplied by
            /// the K1 factor held in EscsK1Coeff, then rounded.
            /// </summary>
            public BevelAccuracyDoublePair Escs { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair TH { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair Escse_Outer { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair THsce_Outer { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair Essx_Measured { get; set; } = new BevelAccuracyDoublePair();
            public BevelAccuracyDoublePair THsx_Measured { get; set; } = new BevelAccuracyDoublePair();
            /// <summary>
            /// Plain pair without a flag; holds the K1 factors actually applied to Escs so they are
            /// returned alongside it.
            /// </summary>
            public BevelDoublePair EscsK1Coeff { get; set; } = new BevelDoublePair();
        }

        /// <summary>
        /// Degrees-to-radians factor for Math.Sin and Math.Cos, which take radians: 20 * KoefPi ≈
        /// 0.349, and Math.Sin of that is about 0.342.
        /// </summary>
        private const double KoefPi = Math.PI / 180;
        /// <summary>
        /// Each group is built by its initializer, so a fresh result never has null groups and
        /// CalculateParam can assign nested members without checks.
        /// </summary>
        public BevelStandardAccuracyKinematics Kinematics { get; set; } = new BevelStandardAccuracyKinematics();
        public BevelStandardAccuracySmoothOperation SmoothOperation { get; set; } = new BevelStandardAccuracySmoothOperation();
        public BevelStandardAccuracyContact Contact { get; set; } = new BevelStandardAccuracyContact();
        public BevelStandardAccuracyBacklash Backlash { get; set; } = new BevelStandardAccuracyBacklash();
        public BevelMeanNormalCircularToothThicknessDeviations MeanNormalCircularToothThicknessDeviations { get; set; } = new BevelMeanNormalCircularToothThicknessDeviations();
        /// <summary>
        /// Builds a new result from the user's accuracy input in bevelGear and the grades and
        /// geometry in calcData. Regions run in order: kinematic, smoothness, contact (which also
        /// finishes FDashi, since it needs results of both earlier regions), backlash, then
        /// thickness deviations. Within each norm the order is table lookup, fallback formula with
        /// rounding, then user override, so any later norm that reads a value sees the overridden
        /// one. Reordering blocks changes results, because many fallbacks read values set further
        /// up.
        /// </summary>
        public static BevelStandardAccuracyParameters CalculateParam(BevelGearPair bevelGear, BevelGearData calcData)
        {
            // A new object per call; the only shared object used is the table loader singleton
            // below.
            var bevelStandardAccuracyParameters = new BevelStandardAccuracyParameters();
            // StandardValuesLoader.Instance supplies every table used here; this method only reads
            // from it.
            var sT = StandardValuesLoader.Instance;
            // User input: each norm has a value and a UseValue flag, checked just after that
            // norm's computed value is in place.
            TFlex.Gears.Plugin.Bevel.AccuracyInput accuracy = bevelGear.Parameters.AccuracyInput;

            // Grades are plain ints that are also used directly as row indexes into the annex
            // tables, for example Gost1758Annex3Table1[grade, 2], so they must lie within those
            // tables' row range.
            var accuracyGostNumber = calcData.AccuracyGradesGost;
            int accuracyGradeKinematicsPinion = accuracyGostNumber.AccuracyGradeKinematicsPinion;
            int accuracyGradeKinematicsWheel = accuracyGostNumber.AccuracyGradeKinematicsWheel;
            int accuracyGradeKinematicsGearing = accuracyGostNumber.AccuracyGradeKinematicsGearing;
            int accuracyGradeSmootchOperationPinion = accuracyGostNumber.AccuracyGradeSmoothOperationPinion;
            int accuracyGradeSmootchOperationWheel = accuracyGostNumber.AccuracyGradeSmoothOperationWheel;
            int accuracyGradeSmootchOperationGearing = accuracyGostNumber.AccuracyGradeSmoothOperationGearing;
            int accuracyGradeContact = accuracyGostNumber.AccuracyGradeContact;
            // Coupling type and the two backlash types are enums; they are turned into ints below
            // to key Table 13, Annex 4 Tables 2 and 5, and a row of Annex 4 Table 4.
            BevelCouplingAccuracyTypeGost1758 accuracyGradeGearsCoupling = accuracyGostNumber.AccuracyGradeCoupling;
            BevelBacklashAccuracyTypeGost1758 backlashAccuracyPinion = accuracyGostNumber.BacklashAccuracyPinion;
            BevelBacklashAccuracyTypeGost1758 backlashAccuracyWheel = accuracyGostNumber.BacklashAccuracyWheel;

            // Copied into locals and applied to the k parameters just before the Fpk arc length is
            // computed; with UseValue off, k is derived from the tooth count instead.
            int kinematicParameterPinionUser = accuracy.AccuracyGostInput.KinematicNorms.KParameter.Pinion.Value;
            bool kinematicParameterPinionUseUser = accuracy.AccuracyGostInput.KinematicNorms.KParameter.Pinion.UseValue;
            int kinematicParameterWheelUser = accuracy.AccuracyGostInput.KinematicNorms.KParameter.Gear.Value;
            bool kinematicParameterWheelUseUser = accuracy.AccuracyGostInput.KinematicNorms.KParameter.Gear.UseValue;
            //Кинематические нормы
            #region Кинематические нормы
            //Установочные параметры
            if (accuracy.AccuracyGostInput.KinematicNorms.KParameter.Pinion.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.kParameterPinion = accuracy.AccuracyGostInput.KinematicNorms.KParameter.Pinion.Value;
            }
            if (accuracy.AccuracyGostInput.KinematicNorms.KParameter.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.kParameterWheel = accuracy.AccuracyGostInput.KinematicNorms.KParameter.Gear.Value;
            }
            //Геометрические параметры передачи
            double meanNormalModule = calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule;
            // Mean pitch diameters are the size key for most Table 5 and Table 7 lookups and the d
            // in the annex fallback formulas.
            double meanPitchDiameterPinion = calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion;
            double meanPitchDiameterWheel = calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel;

            // Mean cone distances key the f_AM lookups, enter the f_AM fallback and fa, and are
            // the denominators when E_scs and T_H are moved to the other sections in the backlash
            // region.
            double meanPitchConeDistancePinion = calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion;
            double meanPitchConeDistanceWheel = calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel;

            // Outer cone distances are used only to scale E_scs and T_H to the outer section and
            // back.
            double outerPitchConeDistancePinion = calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion;
            double outerPitchConeDistanceWheel = calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel;

            // Cone distance to the user-chosen measuring section, from the outer cone distance and
            // the MeasureSectionDistance input; it scales E_scs and T_H into Essx_Measured and
            // THsx_Measured.
            double measureSectionConeDistancePinion = BevelStandardParameters.ConeDistanceToMeasureSectionCalc(
            calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Pinion,
            (double)bevelGear.Parameters.GeometryAnalysis.MeasureSectionDistance.Pinion);
            double measureSectionConeDistanceWheel = BevelStandardParameters.ConeDistanceToMeasureSectionCalc(
            calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
            (double)bevelGear.Parameters.GeometryAnalysis.MeasureSectionDistance.Gear);

            // Pitch angles in degrees pick the angle band (up to 20, over 20 up to 45, over 45)
            // for f_AM and E_scs, key Table 13 and Annex 4 Table 2, and are turned into radians
            // with KoefPi for the cosine in the f_AM fallback.
            double pitchAnglePinionInDegree = calcData.BevelStandardGeometricalParameters.AnglesInDg.PitchAngle.Pinion;
            double pitchAngleWheelInDegree = calcData.BevelStandardGeometricalParameters.AnglesInDg.PitchAngle.Wheel;

            // Tooth counts are doubles, so z / 6 and k / z below divide in floating point; z / 6
            // is floored explicitly where an integer k is needed.
            double toothNumberPinion = calcData.BevelStandardGeometricalParameters.TeethNumber.Pinion;
            double toothNumberWheel = calcData.BevelStandardGeometricalParameters.TeethNumber.Wheel;

            // Each non-finite geometric input (NaN or ±Infinity) is replaced with 0 before any
            // lookup or formula reads it; finite values pass through unchanged.
            if (double.IsNaN(meanNormalModule) || double.IsInfinity(meanNormalModule)) { meanNormalModule = 0; }
            if (double.IsNaN(meanPitchDiameterPinion) || double.IsInfinity(meanPitchDiameterPinion)) { meanPitchDiameterPinion = 0; }
            if (double.IsNaN(meanPitchDiameterWheel) || double.IsInfinity(meanPitchDiameterWheel)) { meanPitchDiameterWheel = 0; }
            if (double.IsNaN(meanPitchConeDistancePinion) || double.IsInfinity(meanPitchConeDistancePinion)) { meanPitchConeDistancePinion = 0; }
            if (double.IsNaN(meanPitchConeDistanceWheel) || double.IsInfinity(meanPitchConeDistanceWheel)) { meanPitchConeDistanceWheel = 0; }
            if (double.IsNaN(outerPitchConeDistancePinion) || double.IsInfinity(outerPitchConeDistancePinion)) { outerPitchConeDistancePinion = 0; }
            if (double.IsNaN(outerPitchConeDistanceWheel) || double.IsInfinity(outerPitchConeDistanceWheel)) { outerPitchConeDistanceWheel = 0; }
            if (double.IsNaN(measureSectionConeDistancePinion) || double.IsInfinity(measureSectionConeDistancePinion)) { measureSectionConeDistancePinion = 0; }
            if (double.IsNaN(measureSectionConeDistanceWheel) || double.IsInfinity(measureSectionConeDistanceWheel)) { measureSectionConeDistanceWheel = 0; }
            if (double.IsNaN(pitchAnglePinionInDegree) || double.IsInfinity(pitchAnglePinionInDegree)) { pitchAnglePinionInDegree = 0; }
            if (double.IsNaN(pitchAngleWheelInDegree) || double.IsInfinity(pitchAngleWheelInDegree)) { pitchAngleWheelInDegree = 0; }
            if (double.IsNaN(toothNumberPinion) || double.IsInfinity(toothNumberPinion)) { toothNumberPinion = 0; }
            if (double.IsNaN(toothNumberWheel) || double.IsInfinity(toothNumberWheel)) { toothNumberWheel = 0; }
            // Constant chord for each member, from the mean normal pressure angle and the mean
            // normal circular tooth thickness; it is only read in the tooth thickness region at
            // the end, where the E_scs and T_H deviations are taken off it.
            double thicknessChordPinion = BevelStandardParameters.MeanConstantChordCalc(
            calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
            calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion);
            double thicknessChordWheel = BevelStandardParameters.MeanConstantChordCalc(
            calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
            calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel);
            if (double.IsNaN(thicknessChordPinion) || double.IsInfinity(thicknessChordPinion)) { thicknessChordPinion = 0; }
            if (double.IsNaN(thicknessChordWheel) || double.IsInfinity(thicknessChordWheel)) { thicknessChordWheel = 0; }

            // Enum underlying values become the integer keys; the coupling number is also used as
            // accuracyGradeGearsCouplingNumber - 1 to pick a row of Annex 4 Table 4, so that
            // numbering is treated as starting at 1.
            int backlashAccuracyPinionNumber = (int)backlashAccuracyPinion;
            int backlashAccuracyWheelNumber = (int)backlashAccuracyWheel;
            int accuracyGradeGearsCouplingNumber = (int)accuracyGradeGearsCoupling;

            //кинематическая ошибка передачи прямозубого колеса, мкм
            int accuracyGradeKinems = accuracyGradeKinematicsPinion; //Степень точности шестерни
            // Pinion Fr: Table 5 is searched with the kinematic grade, the norm name, the module
            // and the mean pitch diameter. A hit is used unrounded and flagged by standard; a miss
            // drops to the annex formula. The wheel repeats the same steps with its own grade and
            // diameter.
            if (sT.Gost1758Table5.TryGetValue(accuracyGradeKinems, "F_r",
                meanNormalModule, meanPitchDiameterPinion, out var FrParamPinionInitTable5))
            {
                bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value = FrParamPinionInitTable5;
                bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.IsByStandard = true;
            }
            else
            {
                // Fallback builds two candidates from Annex 3 Table 1, the first from columns 2
                // and 3, the second from columns 4 and 5, with the grade as row. With m = 3 and d
                // = 100 (√d = 10) they are 5.5·c2 + c3 and 17·c4 + c5, where cN is column N of
                // that row.
                double FrParamPinionInitAnnex31 = sT.Gost1758Annex3Table1[accuracyGradeKinems, 2] * meanNormalModule +
                0.25 * sT.Gost1758Annex3Table1[accuracyGradeKinems, 2] * Math.Sqrt(meanPitchDiameterPinion) +
                sT.Gost1758Annex3Table1[accuracyGradeKinems, 3];
                double FrParamPinionInitAnnex32 = sT.Gost1758Annex3Table1[accuracyGradeKinems, 4] * meanNormalModule +
              1.4 * sT.Gost1758Annex3Table1[accuracyGradeKinems, 4] * Math.Sqrt(meanPitchDiameterPinion) +
              sT.Gost1758Annex3Table1[accuracyGradeKinems, 5];
                // The smaller candidate is kept; on a tie the first one is, since the test is <=.
                if (FrParamPinionInitAnnex31 <= FrParamPinionInitAnnex32)
                {
                    bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value = FrParamPinionInitAnnex31;
                }
                else
                {
                    bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value = FrParamPinionInitAnnex32;
                }
                // Only the fallback is rounded to the preferred-number series; table hits keep
                // their exact value.
                bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value = RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value);
                bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.IsByStandard = false;
            }
            // accuracyGradeKinems is reused: it holds the wheel grade now and is set to the
            // gearing grade before the gearing-level norms.
            accuracyGradeKinems = accuracyGradeKinematicsWheel; //Степень точности колеса
            if (sT.Gost1758Table5.TryGetValue(accuracyGradeKinems, "F_r",
                meanNormalModule, meanPitchDiameterWheel, out var FrParamWheelInitTable5))
            {
                bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value = FrParamWheelInitTable5;
                bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.IsByStandard = true;
            }
            else
            {
                // Same two-candidate fallback as the pinion, with the wheel's grade selecting the
                // row and the wheel's diameter under the square root.
                double FrParamWheelInitAnnex31 = sT.Gost1758Annex3Table1[accuracyGradeKinems, 2] * meanNormalModule +
                0.25 * sT.Gost1758Annex3Table1[accuracyGradeKinems, 2] * Math.Sqrt(meanPitchDiameterWheel) +
                sT.Gost1758Annex3Table1[accuracyGradeKinems, 3];
                double FrParamWheelInitAnnex32 = sT.Gost1758Annex3Table1[accuracyGradeKinems, 4] * meanNormalModule +
                1.4 * sT.Gost1758Annex3Table1[accuracyGradeKinems, 4] * Math.Sqrt(meanPitchDiameterWheel) +
                sT.Gost1758Annex3Table1[accuracyGradeKinems, 5];
                if (FrParamWheelInitAnnex31 <= FrParamWheelInitAnnex32)
                {
                    bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value = FrParamWheelInitAnnex31;
                }
                else
                {
                    bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value = FrParamWheelInitAnnex32;
                }
                bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value = RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value);
                bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.IsByStandard = false;
            }

            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.KinematicNorms.FrParam.Pinion.UseValue)
            {
                // A user Fr replaces the computed value while the IsByStandard flag set above is
                // left as it was. These overrides must run before FDoubleDashiSumm0, Fupsilonj,
                // the fzk fallback and the T_H lookup, which all read Fr.
                bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value = (double)accuracy.AccuracyGostInput.KinematicNorms.FrParam.Pinion;
            }
            if (accuracy.AccuracyGostInput.KinematicNorms.FrParam.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value = (double)accuracy.AccuracyGostInput.KinematicNorms.FrParam.Gear;
            }

            //погрешность обката зубчатого колеса, мкм
            if (sT.Gost1758Table5.TryGetValue(accuracyGradeKinematicsPinion, "F_c",
            meanNormalModule, meanPitchDiameterPinion, out var FcParamPinionInitTable5))
            {
                // Fc uses the same Table 5 but with the name "F_c"; the pinion branch passes the
                // pinion grade directly instead of accuracyGradeKinems.
                bevelStandardAccuracyParameters.Kinematics.FcParam.Pinion.Value = FcParamPinionInitTable5;
                bevelStandardAccuracyParameters.Kinematics.FcParam.Pinion.IsByStandard = true;
            }
            else
            {
                // Fallback from Annex 3 Table 2 columns 2 and 3: c2·∛d + c3·d. With d = 125 the
                // cube root is 5, giving 5·c2 + 125·c3, which is then rounded.
                bevelStandardAccuracyParameters.Kinematics.FcParam.Pinion.Value =
                sT.Gost1758Annex3Table2[accuracyGradeKinematicsPinion, 2] * Math.Pow(meanPitchDiameterPinion, 1d / 3) +
                sT.Gost1758Annex3Table2[accuracyGradeKinematicsPinion, 3] * meanPitchDiameterPinion;
                bevelStandardAccuracyParameters.Kinematics.FcParam.Pinion.Value = RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FcParam.Pinion.Value);
                bevelStandardAccuracyParameters.Kinematics.FcParam.Pinion.IsByStandard = false;
            }
            // Wheel Fc repeats the lookup and the cube-root fallback with the wheel grade and
            // diameter.
            accuracyGradeKinems = accuracyGradeKinematicsWheel; //Степень точности колеса
            if (sT.Gost1758Table5.TryGetValue(accuracyGradeKinems, "F_c",
              meanNormalModule, meanPitchDiameterWheel, out var FcParamWheelInitTable5))
            {
                bevelStandardAccuracyParameters.Kinematics.FcParam.Wheel.Value = FcParamWheelInitTable5;
                bevelStandardAccuracyParameters.Kinematics.FcParam.Wheel.IsByStandard = true;
            }
            else
            {
                bevelStandardAccuracyParameters.Kinematics.FcParam.Wheel.Value =
            sT.Gost1758Annex3Table2[accuracyGradeKinems, 2] * Math.Pow(meanPitchDiameterWheel, 1d / 3) +
            sT.Gost1758Annex3Table2[accuracyGradeKinems, 3] * meanPitchDiameterWheel;
                bevelStandardAccuracyParameters.Kinematics.FcParam.Wheel.Value = RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FcParam.Wheel.Value);
                bevelStandardAccuracyParameters.Kinematics.FcParam.Wheel.IsByStandard = false;
            }

            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.KinematicNorms.FcParam.Pinion.UseValue)
            {
                // User Fc values only change the returned result; nothing later in this method
                // reads Kinematics.FcParam.
                bevelStandardAccuracyParameters.Kinematics.FcParam.Pinion.Value = (double)accuracy.AccuracyGostInput.KinematicNorms.FcParam.Pinion;
            }
            if (accuracy.AccuracyGostInput.KinematicNorms.FcParam.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.FcParam.Wheel.Value = (double)accuracy.AccuracyGostInput.KinematicNorms.FcParam.Gear;
            }

            //предельная кинематическая погрешность зубчатого колеса, мкм
            accuracyGradeKinems = accuracyGradeKinematicsGearing; //Степень точности передачи
            // Average, not sum, of the two mean pitch diameters: 60 and 140 give 100. It is the
            // diameter key for the gearing-level lookups FDoubleDashiSumm0, Fupsilonj and
            // f_i_Summ0.
            double meanPitchDiameterSumm = (meanPitchDiameterPinion + meanPitchDiameterWheel) / 2;
            // Gearing-level lookup with the gearing kinematic grade, which accuracyGradeKinems now
            // holds.
            if (sT.Gost1758Table5.TryGetValue(accuracyGradeKinems, "F_DoubleDash_i_Summ0",
            meanNormalModule, meanPitchDiameterSumm, out var FDoubleDashiSumm0ParamInitTable5))
            {
                bevelStandardAccuracyParameters.Kinematics.FDoubleDashiSumm0Param.Value = FDoubleDashiSumm0ParamInitTable5;
                bevelStandardAccuracyParameters.Kinematics.FDoubleDashiSumm0Param.IsByStandard = true;
            }
            else
            {
                // Fallback 0.98·(Fr pinion + Fr wheel), using Fr after any user values: Fr of 40
                // and 50 give 88.2 before rounding.
                bevelStandardAccuracyParameters.Kinematics.FDoubleDashiSumm0Param.Value =
                0.98 * (bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value +
                bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value);
                bevelStandardAccuracyParameters.Kinematics.FDoubleDashiSumm0Param.Value =
              RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FDoubleDashiSumm0Param.Value);
                bevelStandardAccuracyParameters.Kinematics.FDoubleDashiSumm0Param.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.KinematicNorms.FDoubleDashiSumm0Param.UseValue)
            {
                // A user value replaces the gearing norm; the flag from the table step stays.
                bevelStandardAccuracyParameters.Kinematics.FDoubleDashiSumm0Param.Value =
                (double)accuracy.AccuracyGostInput.KinematicNorms.FDoubleDashiSumm0Param;
            }
            //кинематическая погрешность зубчатого колеса за оборот, мкм
            if (sT.Gost1758Table5.TryGetValue(accuracyGradeKinems, "F_upsilon_j",
            meanNormalModule, meanPitchDiameterSumm, out var FupsilonjParamInitTable5))
            {
                // Same lookup pattern as FDoubleDashiSumm0; accuracyGradeKinems still holds the
                // gearing grade.
                bevelStandardAccuracyParameters.Kinematics.FupsilonjParam.Value = FupsilonjParamInitTable5;
                bevelStandardAccuracyParameters.Kinematics.FupsilonjParam.IsByStandard = true;
            }
            else
            {
                // Fallback 0.68·(Fr pinion + Fr wheel): Fr of 40 and 50 give 61.2 before rounding.
                bevelStandardAccuracyParameters.Kinematics.FupsilonjParam.Value =
                0.68 * (bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value +
                bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value);
                bevelStandardAccuracyParameters.Kinematics.FupsilonjParam.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FupsilonjParam.Value);
                bevelStandardAccuracyParameters.Kinematics.FupsilonjParam.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.KinematicNorms.FupsilonjParam.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.FupsilonjParam.Value =
                (double)accuracy.AccuracyGostInput.KinematicNorms.FupsilonjParam;
            }

            //число зубьев гибочного колеса, по которому выбирают предельную погрешность, 
            //шаг зацепления по дуге наибольшего диаметра шестерни и колеса

            if (kinematicParameterPinionUseUser)
            {
                // k is the user's value when given, otherwise floor(z / 6): z = 25 gives 4, z = 5
                // gives 0. It sets both the Fpk arc length below and whether Fp is copied from
                // Fpk.
                bevelStandardAccuracyParameters.Kinematics.kParameterPinion = kinematicParameterPinionUser;
            }
            else bevelStandardAccuracyParameters.Kinematics.kParameterPinion = (int)Math.Floor((toothNumberPinion / 6));
            if (kinematicParameterWheelUseUser)
            {
                bevelStandardAccuracyParameters.Kinematics.kParameterWheel = kinematicParameterWheelUser;
            }
            else bevelStandardAccuracyParameters.Kinematics.kParameterWheel = (int)Math.Floor((toothNumberWheel / 6));
            // Arc over k pitches on the mean pitch diameter, used as the length argument for Fpk.
            // For example, d = 100, k = 4 and z = 25 give π·16 ≈ 50.3. The division is done in
            // double because the tooth count is a double.
            double stepZacpachenijaGreaterDiametrPinion = meanPitchDiameterPinion * Math.PI * (bevelStandardAccuracyParameters.Kinematics.kParameterPinion / toothNumberPinion);
            // Wheel arc length, same formula with the wheel's diameter, k and tooth count.
            double stepZacpachenijaGreaterDiametrWheel = meanPitchDiameterWheel * Math.PI * (bevelStandardAccuracyParameters.Kinematics.kParameterWheel / toothNumberWheel);

            //Предельная кинематическая погрешность зубчатого колеса в пределах одного оборота, мкм
            //sT.Gost1758Table6 - искать по диаметру ДЕЛИТЕЛЬНОГО КОНУСА
            //sT.Gost1758Annex3Table1 - искать по диаметру ДЕЛИТЕЛЬНОГО цилиндра
            if (sT.Gost1758Table6.TryGetValue(accuracyGradeKinematicsPinion, "F_pk",
            meanNormalModule, stepZacpachenijaGreaterDiametrPinion, out var FpkParamInitTable6Pinion))
            {
                // Table 6 is searched with the module and the arc length just computed, not with
                // the diameter.
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.Value = FpkParamInitTable6Pinion;
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.IsByStandard = true;
            }
            else
            {
                // Fallback 0.8·c0·√L + c1 from Annex 3 Table 1 columns 0 and 1, with L the arc
                // length: L ≈ 50.3 gives √L ≈ 7.09, so about 5.67·c0 + c1 before rounding.
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.Value =
                0.8 * sT.Gost1758Annex3Table1[accuracyGradeKinematicsPinion, 0] * Math.Sqrt(stepZacpachenijaGreaterDiametrPinion) +
                sT.Gost1758Annex3Table1[accuracyGradeKinematicsPinion, 1];
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.Value);
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.IsByStandard = false;
            }

            if (sT.Gost1758Table6.TryGetValue(accuracyGradeKinematicsWheel, "F_pk",
            meanNormalModule, stepZacpachenijaGreaterDiametrWheel, out var FpkParamInitTable6Wheel))
            {
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.Value = FpkParamInitTable6Wheel;
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.IsByStandard = true;
            }
            else
            {
                // Wheel Fpk fallback, same formula with the wheel's arc length and kinematic grade
                // as row.
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.Value =
               0.8 * sT.Gost1758Annex3Table1[accuracyGradeKinematicsWheel, 0] * Math.Sqrt(stepZacpachenijaGreaterDiametrWheel) +
               sT.Gost1758Annex3Table1[accuracyGradeKinematicsWheel, 1];
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.Value);
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.KinematicNorms.FpkParam.Pinion.UseValue)
            {
                // User Fpk values are set before the Fp choice below, so an Fp copied from Fpk
                // takes the user value.
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.Value =
                (double)accuracy.AccuracyGostInput.KinematicNorms.FpkParam.Pinion;
            }
            if (accuracy.AccuracyGostInput.KinematicNorms.FpkParam.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.Value =
                (double)accuracy.AccuracyGostInput.KinematicNorms.FpkParam.Gear;
            }

            // Fp takes Fpk (value and flag) only when k ≥ floor(z / 2). With the default k =
            // floor(z / 6) that holds only when floor(z / 2) is 0, that is z below 2; for real
            // tooth counts it needs a user k. For z = 25, k = 4 is compared with 12, so the
            // formula branch runs.
            if (bevelStandardAccuracyParameters.Kinematics.kParameterPinion >= (Math.Floor(toothNumberPinion / 2)))
            {
                bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.Value = bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.Value;
                // Copies Fpk's flag, so an Fp taken from a table-backed Fpk is flagged by standard
                // too.
                if (bevelStandardAccuracyParameters.Kinematics.FpkParam.Pinion.IsByStandard)
                {
                    bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.IsByStandard = true;
                }
                else
                {
                    bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.IsByStandard = false;
                }
            }
            else
            {
                // Formula branch c0·√d + c1 from the same Annex 3 Table 1 columns as Fpk, but with
                // the mean pitch diameter instead of the arc length and without the 0.8 factor; d
                // = 100 gives 10·c0 + c1. No table is consulted, so the flag is always false here.
                bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.Value =
                sT.Gost1758Annex3Table1[accuracyGradeKinematicsPinion, 0] * Math.Sqrt(meanPitchDiameterPinion) +
                sT.Gost1758Annex3Table1[accuracyGradeKinematicsPinion, 1];
                bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.Value);
                bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.IsByStandard = false;
            }
            if (bevelStandardAccuracyParameters.Kinematics.kParameterWheel >= (Math.Floor(toothNumberWheel / 2)))
            {
                bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.Value = bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.Value;
                if (bevelStandardAccuracyParameters.Kinematics.FpkParam.Wheel.IsByStandard)
                {
                    bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.IsByStandard = true;
                }
                else
                {
                    bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.IsByStandard = false;
                }
            }
            else
            {
                // Wheel Fp formula branch with the wheel diameter and the wheel kinematic grade as
                // row.
                bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.Value =
                 sT.Gost1758Annex3Table1[accuracyGradeKinematicsWheel, 0] * Math.Sqrt(meanPitchDiameterWheel) +
                 sT.Gost1758Annex3Table1[accuracyGradeKinematicsWheel, 1];
                bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.Value);
                bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.KinematicNorms.FpParam.Pinion.UseValue) 
            {
                // User Fp values are what FDashiParamCalc receives in the contact region.
                bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.Value =
                (double)accuracy.AccuracyGostInput.KinematicNorms.FpParam.Pinion;
            }
            if (accuracy.AccuracyGostInput.KinematicNorms.FpParam.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.Value =
                (double)accuracy.AccuracyGostInput.KinematicNorms.FpParam.Gear;
            }
            #endregion

            #region Нормы плавности работы
            #region Нормы плавности
            //Допуск на циклическую ошибку зубчатого колеса 
            if (sT.Gost1758Table7.TryGetValue(accuracyGradeSmootchOperationPinion, "f_pt",
            meanNormalModule, meanPitchDiameterPinion, out var fptParamInitTable7Pinion))
            {
                // From here the lookups use the smoothness grades rather than the kinematic ones;
                // fpt comes from Table 7.
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.Value = fptParamInitTable7Pinion;
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.IsByStandard = true;
            }
            else
            {
                // Fallback c6·m + 0.25·c6·√d + c7 from Annex 3 Table 1 columns 6 and 7; m = 3 and
                // d = 100 give 5.5·c6 + c7 before rounding.
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.Value =
                sT.Gost1758Annex3Table1[accuracyGradeSmootchOperationPinion, 6] * meanNormalModule +
                0.25 * sT.Gost1758Annex3Table1[accuracyGradeSmootchOperationPinion, 6] * Math.Sqrt(meanPitchDiameterPinion) +
                sT.Gost1758Annex3Table1[accuracyGradeSmootchOperationPinion, 7];
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.Value);
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.IsByStandard = false;
            }

            if (sT.Gost1758Table7.TryGetValue(accuracyGradeSmootchOperationWheel, "f_pt",
            meanNormalModule, meanPitchDiameterWheel, out var fptParamInitTable7Wheel))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.Value = fptParamInitTable7Wheel;
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.IsByStandard = true;
            }
            else
            {
                // Wheel fpt fallback with the wheel's smoothness grade and diameter.
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.Value =
                sT.Gost1758Annex3Table1[accuracyGradeSmootchOperationWheel, 6] * meanNormalModule +
                0.25 * sT.Gost1758Annex3Table1[accuracyGradeSmootchOperationWheel, 6] * Math.Sqrt(meanPitchDiameterWheel) +
                sT.Gost1758Annex3Table1[accuracyGradeSmootchOperationWheel, 7];
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.Value);
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.SmoothnessNorms.FptParam.Pinion.UseValue)
            {
                // User fpt values are in place before the f_i_Summ0 and f_AM fallbacks, which both
                // read fpt.
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.FptParam.Pinion;
            }
            if (accuracy.AccuracyGostInput.SmoothnessNorms.FptParam.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.FptParam.Gear;
            }

            //Предельная циклическая ошибка зубчатого колеса, мкм
            if (sT.Gost1758Table7.TryGetValue(accuracyGradeSmootchOperationGearing, "f_i_Summ0",
            meanNormalModule, meanPitchDiameterSumm, out var fDoubleDashiSumm0ParamInitTable7))
            {
                // Gearing-level lookup with the gearing smoothness grade and the averaged
                // diameter; the table name here is "f_i_Summ0".
                bevelStandardAccuracyParameters.SmoothOperation.fDoubleDashiSumm0Param.Value = fDoubleDashiSumm0ParamInitTable7;
                bevelStandardAccuracyParameters.SmoothOperation.fDoubleDashiSumm0Param.IsByStandard = true;
            }
            else
            {
                // Fallback 0.98·(fpt pinion + fpt wheel): fpt of 10 and 12 give 21.56 before
                // rounding.
                bevelStandardAccuracyParameters.SmoothOperation.fDoubleDashiSumm0Param.Value =
                0.98 * (bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.Value +
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.Value);
                bevelStandardAccuracyParameters.SmoothOperation.fDoubleDashiSumm0Param.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fDoubleDashiSumm0Param.Value);
                bevelStandardAccuracyParameters.SmoothOperation.fDoubleDashiSumm0Param.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.SmoothnessNorms.FDoubleDashiSumm0Param.UseValue)
            {
                // This user value is still multiplied by the pressure-angle factor further down
                // when the pressure angle is not 20°.
                bevelStandardAccuracyParameters.SmoothOperation.fDoubleDashiSumm0Param.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.FDoubleDashiSumm0Param;
            }

            //Допуск на погрешность профиля зуба f_c, мкм
            if (sT.Gost1758Table7.TryGetValue(accuracyGradeSmootchOperationPinion, "f_c",
            meanNormalModule, meanPitchDiameterPinion, out var fcParamInitTable7Pinion))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.Value = fcParamInitTable7Pinion;
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.IsByStandard = true;
            }
            else
            {
                // Fallback 0.84·(c0·m + 0.0125·c0·d + c1) from Annex 3 Table 2 columns 0 and 1; m
                // = 3 and d = 100 give 0.84·(4.25·c0 + c1) before rounding.
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.Value =
               0.84 * (sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationPinion, 0] * meanNormalModule
               + 0.0125 * sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationPinion, 0] * meanPitchDiameterPinion
               + sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationPinion, 1]);
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.Value);
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.Value);
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.IsByStandard = false;
            }

            if (sT.Gost1758Table7.TryGetValue(accuracyGradeSmootchOperationWheel, "f_c",
            meanNormalModule, meanPitchDiameterWheel, out var fcParamInitTable7Wheel))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.Value = fcParamInitTable7Wheel;
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.IsByStandard = true;
            }
            else
            {
                // Wheel fc fallback, same formula with the wheel's smoothness grade and diameter.
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.Value =
               0.84 * (sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationWheel, 0] * meanNormalModule
               + 0.0125 * sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationWheel, 0] * meanPitchDiameterWheel
               + sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationWheel, 1]);
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.Value);
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.SmoothnessNorms.FcParam.Pinion.UseValue)
            {
                // User fc values are the ones FDashiParamCalc reads in the contact region.
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.FcParam.Pinion;
            }
            if (accuracy.AccuracyGostInput.SmoothnessNorms.FcParam.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.FcParam.Gear;
            }

            //Допуск на циклическую ошибку, вызванную циклической ошибкой профиля зуба, мкм
            //2 от 8-10 таблица
            bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.IsByStandard = false;
            // Both flags start false; a branch below sets one true only on a table hit, and the
            // later checks use the flag to decide whether the fallback formula and the 20°
            // rounding apply.
            bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.IsByStandard = false;
            // The pitch angle chooses one band table: up to 20° Variant1, over 20° up to 45°
            // Variant2, over 45° Variant3; 18° uses Variant1, 30° Variant2. If that table has no
            // value the other bands are not tried. The key is the module and the mean cone
            // distance.
            if (pitchAnglePinionInDegree <= 20 && sT.Gost1758Table8AngleVariant1.TryGetValue(accuracyGradeSmootchOperationPinion, "f_AM",
            meanNormalModule, meanPitchConeDistancePinion, out var fAMParamInitTable8AnglePinion))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value = fAMParamInitTable8AnglePinion;
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.IsByStandard = true;
            }
            else if (20 < pitchAnglePinionInDegree && pitchAnglePinionInDegree <= 45 &&
            sT.Gost1758Table8AngleVariant2.TryGetValue(accuracyGradeSmootchOperationPinion, "f_AM",
            meanNormalModule, meanPitchConeDistancePinion, out var fAMParamInitTable8AnglePinion2))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value = fAMParamInitTable8AnglePinion2;
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.IsByStandard = true;
            }
            else if (pitchAnglePinionInDegree > 45 &&
            sT.Gost1758Table8AngleVariant3.TryGetValue(accuracyGradeSmootchOperationPinion, "f_AM",
            meanNormalModule, meanPitchConeDistancePinion, out var fAMParamInitTable8AnglePinion3))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value = fAMParamInitTable8AnglePinion3;
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.IsByStandard = true;
            }
            // Wheel f_AM uses the same band rules with its own pitch angle, smoothness grade and
            // mean cone distance.
            if (pitchAngleWheelInDegree <= 20 && sT.Gost1758Table8AngleVariant1.TryGetValue(accuracyGradeSmootchOperationWheel, "f_AM",
            meanNormalModule, meanPitchConeDistanceWheel, out var fAMParamInitTable8AngleWheel))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value = fAMParamInitTable8AngleWheel;
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.IsByStandard = true;
            }
            else if (20 < pitchAngleWheelInDegree && pitchAngleWheelInDegree <= 45 &&
             sT.Gost1758Table8AngleVariant2.TryGetValue(accuracyGradeSmootchOperationWheel, "f_AM",
             meanNormalModule, meanPitchConeDistanceWheel, out var fAMParamInitTable8AngleWheel2))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value = fAMParamInitTable8AngleWheel2;
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.IsByStandard = true;
            }
            else if (pitchAngleWheelInDegree > 45 &&
             sT.Gost1758Table8AngleVariant3.TryGetValue(accuracyGradeSmootchOperationWheel, "f_AM",
             meanNormalModule, meanPitchConeDistanceWheel, out var fAMParamInitTable8AngleWheel3))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value = fAMParamInitTable8AngleWheel3;
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.IsByStandard = true;
            }
            //нет значения в таблице, делаю рассчет самостоятельно
            if (bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.IsByStandard == false)
            {
                // Fallback R·cos δ·fpt / (8m): R = 100, δ = 60° (cos 0.5), fpt = 16 and m = 4 give
                // 100·0.5·16 / 32 = 25. Rounding is left to the pressure-angle step below.
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value =
                meanPitchConeDistancePinion * Math.Cos(pitchAnglePinionInDegree * KoefPi) *
                bevelStandardAccuracyParameters.SmoothOperation.fptParam.Pinion.Value /
                (8 * meanNormalModule);
            }
            if (bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.IsByStandard == false)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value =
            meanPitchConeDistanceWheel * Math.Cos(pitchAngleWheelInDegree * KoefPi) *
            bevelStandardAccuracyParameters.SmoothOperation.fptParam.Wheel.Value /
            (8 * meanNormalModule);
            }
            // For any pressure angle other than 20°, f_i_Summ0 and both f_AM values are multiplied
            // by sin 20° / sin α. For α = 25° that is 0.342 / 0.423 ≈ 0.81, so 25 becomes about
            // 20.2. Both f_AM values are then rounded, table hits included; f_i_Summ0 is scaled
            // but not rounded again.
            if ((double)bevelGear.Parameters.StandardizedInput.PressureAngle != 20)//Если изначально в ГОСТ заложен угол угол 20 градусов
            {
                bevelStandardAccuracyParameters.SmoothOperation.fDoubleDashiSumm0Param.Value *= Math.Sin(20 * KoefPi) / Math.Sin((double)bevelGear.Parameters.StandardizedInput.PressureAngle * KoefPi);
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value *= Math.Sin(20 * KoefPi) / Math.Sin((double)bevelGear.Parameters.StandardizedInput.PressureAngle * KoefPi);
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value *= Math.Sin(20 * KoefPi) / Math.Sin((double)bevelGear.Parameters.StandardizedInput.PressureAngle * KoefPi);
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value = RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value);
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value = RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value);
            }
            else//Если угол в ГОСТе стандартный 20 град., то округляем значения по Р20
            {
                // At exactly 20° table hits are kept as found and only the fallback results are
                // rounded.
                if (bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.IsByStandard == false)
                {
                    bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value);
                }
                if (bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.IsByStandard == false)
                {
                    bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value);
                }
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.SmoothnessNorms.FAMParam.Pinion.UseValue)
            {
                // User f_AM values are applied after scaling and rounding, so they are kept
                // exactly as entered.
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Pinion.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.FAMParam.Pinion;
            }
            if (accuracy.AccuracyGostInput.SmoothnessNorms.FAMParam.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fAMParam.Wheel.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.FAMParam.Gear;
            }

            //Допуск на циклическую погрешность зуба, мкм
            if (sT.Gost1758Table9.TryGetValue(accuracyGradeSmootchOperationPinion, "f_zz0",
            meanNormalModule, toothNumberPinion, out var fzz0ParamInitTable9Pinion))
            {
                // Table 9 is keyed by the module and the tooth count. Neither the table value nor
                // the fallback is rounded here; both first go through the overlap reduction and
                // are rounded afterwards.
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.Value = fzz0ParamInitTable9Pinion;
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.IsByStandard = true;
            }
            else
            {
                // Fallback power law c4·m^c5·z^c6 from Annex 3 Table 2 columns 4 to 6, so columns
                // 5 and 6 act as exponents; with m = 1 it reduces to c4·z^c6.
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.Value =
            sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationPinion, 4] *
            Math.Pow(meanNormalModule, sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationPinion, 5]) *
            Math.Pow(toothNumberPinion, sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationPinion, 6]);
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.IsByStandard = false;
            }

            if (sT.Gost1758Table9.TryGetValue(accuracyGradeSmootchOperationWheel, "f_zz0",
            meanNormalModule, toothNumberWheel, out var fzz0ParamInitTable9Wheel))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.Value = fzz0ParamInitTable9Wheel;
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.IsByStandard = true;
            }
            else
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.Value =
            sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationWheel, 4] *
            Math.Pow(meanNormalModule, sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationWheel, 5]) *
            Math.Pow(toothNumberWheel, sT.Gost1758Annex3Table2[accuracyGradeSmootchOperationWheel, 6]);
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.IsByStandard = false;
            }
            //Уменьшение Допуска на циклическую погрешность зуба, согласно ГОСТу, в зависимости от реального коэффициента перекрытия
            double yc_r_Pinion = 0.7 * calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient;
            if (accuracyGradeSmootchOperationPinion >= 6 && accuracyGradeSmootchOperationPinion <= 7)
            {
                yc_r_Pinion = 0.6 * calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient;
            }
            if (accuracyGradeSmootchOperationPinion == 8)
            {
                yc_r_Pinion = 0.5 * calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient;
            }
            double yc_r_Wheel = 0.7 * calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient;
            if (accuracyGradeSmootchOperationWheel >= 6 && accuracyGradeSmootchOperationWheel <= 7)
            {
                yc_r_Wheel = 0.6 * calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient;
            }
            if (accuracyGradeSmootchOperationWheel == 8)
            {
                yc_r_Wheel = 0.5 * calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient;
            }
            // The bands are disjoint, so at most one multiplier applies: over 0.45 up to 0.58
            // gives ×0.6, over 0.58 up to 0.67 gives ×0.4, above 0.67 gives ×0.3, and 0.45 or less
            // leaves f_zz0 unchanged. In the example, 0.6 gives ×0.4 and 0.7 gives ×0.3.
            if (0.45 < yc_r_Pinion && yc_r_Pinion <= 0.58)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.Value *= 0.6;
            }
            if (0.58 < yc_r_Pinion && yc_r_Pinion <= 0.67)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.Value *= 0.4;
            }
            if (0.67 < yc_r_Pinion)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.Value *= 0.3;
            }
            if (0.45 < yc_r_Wheel && yc_r_Wheel <= 0.58)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.Value *= 0.6;
            }
            if (0.58 < yc_r_Wheel && yc_r_Wheel <= 0.67)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.Value *= 0.4;
            }
            if (0.67 < yc_r_Wheel)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.Value *= 0.3;
            }

            // Rounding comes after the reduction, and here it applies to table and formula values
            // alike.
            bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.Value =
            RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.Value);
            bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.Value =
            RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.Value);
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.SmoothnessNorms.Fzz0Param.Pinion.UseValue)
            {
                // User f_zz0 values replace the reduced and rounded result as entered.
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Pinion.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.Fzz0Param.Pinion;
            }
            if (accuracy.AccuracyGostInput.SmoothnessNorms.Fzz0Param.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzz0Param.Wheel.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.Fzz0Param.Gear;
            }
            //аналогично погрешность при зацеплении, мкм
            bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.IsByStandard = false;
            // Flags are reset so the fallback test works. Table 10 has two module bands, 1 to 6.3
            // and over 6.3 up to 10, keyed by tooth count and mean pitch diameter; a module
            // outside both, including a 0 left by the sanitising, goes straight to the fallback.
            bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.IsByStandard = false;
            if (1 <= meanNormalModule && meanNormalModule <= 6.3 && sT.Gost1758Table10ModuleVariant1.TryGetValue(accuracyGradeSmootchOperationPinion, "f_zk",
            toothNumberPinion, meanPitchDiameterPinion, out var fzkParamInitTable10v1Pinion))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.Value = fzkParamInitTable10v1Pinion;
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.IsByStandard = true;
            }
            else if (6.3 < meanNormalModule && meanNormalModule <= 10 &&
            sT.Gost1758Table10ModuleVariant2.TryGetValue(accuracyGradeSmootchOperationPinion, "f_zk",
            toothNumberPinion, meanPitchDiameterPinion, out var fzkParamInitTable10v2Pinion))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.Value = fzkParamInitTable10v2Pinion;
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.IsByStandard = true;
            }
            if (bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.IsByStandard == false)
            {
                // Fallback (z^-0.6 + 0.13)·Fr, reading Fr after its user override. For z = 32,
                // 32^-0.6 = 1/8, so the factor is 0.255 and Fr = 40 gives 10.2 before rounding.
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.Value =
                (Math.Pow(toothNumberPinion, -0.6) + 0.13) *
                bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value;
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.Value);
            }


            if (1 <= meanNormalModule && meanNormalModule <= 6.3
            && sT.Gost1758Table10ModuleVariant1.TryGetValue(accuracyGradeSmootchOperationWheel, "f_zk",
            toothNumberWheel, meanPitchDiameterWheel, out var fzkParamInitTable10v1Wheel))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.Value = fzkParamInitTable10v1Wheel;
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.IsByStandard = true;
            }
            else if (6.3 < meanNormalModule && meanNormalModule <= 10
            && sT.Gost1758Table10ModuleVariant2.TryGetValue(accuracyGradeSmootchOperationWheel, "f_zk",
            toothNumberWheel, meanPitchDiameterWheel, out var fzkParamInitTable10v2Wheel))
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.Value = fzkParamInitTable10v2Wheel;
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.IsByStandard = true;
            }
            if (bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.IsByStandard == false)
            {
                // Wheel fzk fallback with the wheel's tooth count and Fr.
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.Value =
               (Math.Pow(toothNumberWheel, -0.6) + 0.13) *
               bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value;
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.Value);
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.SmoothnessNorms.FzkParam.Pinion.UseValue)
            {
                // User fzk values are applied before f_zk0 is copied, so a wheel override carries
                // into f_zk0.
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Pinion.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.FzkParam.Pinion;
            }
            if (accuracy.AccuracyGostInput.SmoothnessNorms.FzkParam.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.FzkParam.Gear;
            }

            //Предельная размерная циклическая погрешность зуба колеса, мкм
            bevelStandardAccuracyParameters.SmoothOperation.fzk0Param.Value = bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.Value;
            // f_zk0 takes the wheel's f_zk value and table flag; the pinion's f_zk is not used for
            // it.
            if (bevelStandardAccuracyParameters.SmoothOperation.fzkParam.Wheel.IsByStandard)
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzk0Param.IsByStandard = true;
            }
            else
            {
                bevelStandardAccuracyParameters.SmoothOperation.fzk0Param.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.SmoothnessNorms.Fzk0Param.UseValue)
            {
                // A user f_zk0 replaces the copied wheel value.
                bevelStandardAccuracyParameters.SmoothOperation.fzk0Param.Value =
                (double)accuracy.AccuracyGostInput.SmoothnessNorms.Fzk0Param;
            }
            #endregion
            #endregion
            #region Нормы контакта зубьев в передаче
            //Предельная кинематическая погрешность передачи F_Dash_i, прямозубых колес, мкм
            bevelStandardAccuracyParameters.Kinematics.FDashiParam.Pinion.Value =
            FDashiParamCalc(accuracyGradeKinematicsPinion, meanNormalModule,
            bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.Value,
            bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.Value);
            // FDashi is computed here because it needs Fp from the kinematic region and fc from
            // the smoothness region, both after their user overrides. FDashiParamCalc returns Fp +
            // 1.15·fc inside its grade and module range and 0 outside, and the rounding helper
            // turns any value up to 1, that 0 included, into 1.
            bevelStandardAccuracyParameters.Kinematics.FDashiParam.Pinion.Value =
            RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FDashiParam.Pinion.Value);
            // Flag is true only when both inputs, Fp and fc, came from tables.
            if (bevelStandardAccuracyParameters.Kinematics.FpParam.Pinion.IsByStandard &&
            bevelStandardAccuracyParameters.SmoothOperation.fcParam.Pinion.IsByStandard)
            {
                bevelStandardAccuracyParameters.Kinematics.FDashiParam.Pinion.IsByStandard = true;
            }
            else
            {
                bevelStandardAccuracyParameters.Kinematics.FDashiParam.Pinion.IsByStandard = false;
            }

            bevelStandardAccuracyParameters.Kinematics.FDashiParam.Wheel.Value =
            FDashiParamCalc(accuracyGradeKinematicsWheel, meanNormalModule,
            bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.Value,
            bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.Value);
            // Wheel FDashi is rounded the same way; a 0 from an out-of-range grade or module
            // becomes 1 here too.
            bevelStandardAccuracyParameters.Kinematics.FDashiParam.Wheel.Value =
           RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Kinematics.FDashiParam.Wheel.Value);
            if (bevelStandardAccuracyParameters.Kinematics.FpParam.Wheel.IsByStandard &&
            bevelStandardAccuracyParameters.SmoothOperation.fcParam.Wheel.IsByStandard)
            {
                bevelStandardAccuracyParameters.Kinematics.FDashiParam.Wheel.IsByStandard = true;
            }
            else
            {
                bevelStandardAccuracyParameters.Kinematics.FDashiParam.Wheel.IsByStandard = false;
            }

            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.KinematicNorms.FDashiParam.Pinion.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.FDashiParam.Pinion.Value =
                (double)accuracy.AccuracyGostInput.KinematicNorms.FDashiParam.Pinion;
            }
            if (accuracy.AccuracyGostInput.KinematicNorms.FDashiParam.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.FDashiParam.Wheel.Value =
                (double)accuracy.AccuracyGostInput.KinematicNorms.FDashiParam.Gear;
            }
            // FDashi0 is the sum of the two FDashi values after their user overrides: 52 and 60
            // give 112. Its flag needs both members by standard.
            bevelStandardAccuracyParameters.Kinematics.FDashi0Param.Value =
            bevelStandardAccuracyParameters.Kinematics.FDashiParam.Pinion.Value +
            bevelStandardAccuracyParameters.Kinematics.FDashiParam.Wheel.Value;
            if (bevelStandardAccuracyParameters.Kinematics.FDashiParam.Pinion.IsByStandard &&
            bevelStandardAccuracyParameters.Kinematics.FDashiParam.Wheel.IsByStandard)
            {
                bevelStandardAccuracyParameters.Kinematics.FDashi0Param.IsByStandard = true;
            }
            else
            {
                bevelStandardAccuracyParameters.Kinematics.FDashi0Param.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.KinematicNorms.FDashi0Param.UseValue)
            {
                bevelStandardAccuracyParameters.Kinematics.FDashi0Param.Value =
                (double)accuracy.AccuracyGostInput.KinematicNorms.FDashi0Param;
            }
            //Допуск на направление зуба
            //Допуск на разницу длин общих нормалей
            if (sT.Gost1758Table11.TryGetValue(accuracyGradeContact, "f_a",
            1 /*B2 тут не используется */, meanPitchConeDistanceWheel, out var faParamInitTable11))
            {
                // fa is looked up in Table 11 by contact grade and the wheel's mean cone distance,
                // with the fixed first key noted in the call.
                bevelStandardAccuracyParameters.Contact.faParam.Value = faParamInitTable11;
                bevelStandardAccuracyParameters.Contact.faParam.IsByStandard = true;
            }
            else
            {
                // Fallback c7·√(0.3R) + c8 from Annex 3 Table 2 columns 7 and 8: R = 120 gives √36
                // = 6, so 6·c7 + c8 before rounding.
                bevelStandardAccuracyParameters.Contact.faParam.Value =
                sT.Gost1758Annex3Table2[accuracyGradeContact, 7] * Math.Sqrt(0.3 * meanPitchConeDistanceWheel) +
                sT.Gost1758Annex3Table2[accuracyGradeContact, 8];
                bevelStandardAccuracyParameters.Contact.faParam.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Contact.faParam.Value);
                bevelStandardAccuracyParameters.Contact.faParam.IsByStandard = false;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.ContactNorms.FaParam.UseValue)
            {
                bevelStandardAccuracyParameters.Contact.faParam.Value =
                (double)accuracy.AccuracyGostInput.ContactNorms.FaParam;
            }

            //Минимальные размеры пятна контакта
            bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.IsByStandard = false;
            // Both flags start false. Contact grade bands 4–5, 6–7, 8–9 and 10–12 choose rows 0 to
            // 3 of Table 12, with column 1 for tooth length and column 3 for tooth depth. The
            // bands do not overlap, so at most one branch runs; a grade outside 4–12 leaves both
            // values as they were and flagged false.
            bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.IsByStandard = false;

            if (4 <= accuracyGradeContact && accuracyGradeContact <= 5)

            {
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.Value = sT.Gost1758Table12[0, 1];
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.Value = sT.Gost1758Table12[0, 3];
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.IsByStandard = true;
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.IsByStandard = true;
            }
            if (6 <= accuracyGradeContact && accuracyGradeContact <= 7)
            {
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.Value = sT.Gost1758Table12[1, 1];
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.Value = sT.Gost1758Table12[1, 3];
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.IsByStandard = true;
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.IsByStandard = true;
            }
            if (8 <= accuracyGradeContact && accuracyGradeContact <= 9)
            {
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.Value = sT.Gost1758Table12[2, 1];
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.Value = sT.Gost1758Table12[2, 3];
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.IsByStandard = true;
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.IsByStandard = true;
            }
            if (10 <= accuracyGradeContact && accuracyGradeContact <= 12)
            {
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.Value = sT.Gost1758Table12[3, 1];
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.Value = sT.Gost1758Table12[3, 3];
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.IsByStandard = true;
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.IsByStandard = true;
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.ContactNorms.MinContactDimensionByToothDepth.UseValue)
            {
                // User patch sizes replace whichever row value was picked above.
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothDepth.Value =
                accuracy.AccuracyGostInput.ContactNorms.MinContactDimensionByToothDepth.Value;
            }
            if (accuracy.AccuracyGostInput.ContactNorms.MinContactDimensionByToothLength.UseValue)
            {
                bevelStandardAccuracyParameters.Contact.MinContactDimensionByToothLength.Value =
                accuracy.AccuracyGostInput.ContactNorms.MinContactDimensionByToothLength.Value;
            }
            #endregion
            #region Норма бокового зазора
            //зазор
            //Примечание В случае, если по таблице 13 выбирают заниженные значения jn min,
            //принимают профиль исходного контура и смещения по Таблице 2 Приложения 4.
            //В случае, если по таблице 13 выбирают завышенные значения jn min,
            //принимают профиль исходного контура и смещения по Таблице 3 Приложения 4.
            double rmRmStarForBacklash = meanPitchConeDistanceWheel;
            // For a 90° shaft angle the wheel's mean cone distance is the Table 13 size key.
            // Otherwise it is 0.5·R·(sin δ1 + sin δ2) with the pitch angles from the Angles group;
            // angles of 0.5 and 0.8 give sines 0.479 and 0.717, so about 0.598·R.
            if ((double)bevelGear.Parameters.MainGearingInput.ShaftAngle != 90)
            {
                rmRmStarForBacklash = 0.5 * meanPitchConeDistanceWheel * (Math.Sin(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion) +
                Math.Sin(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel));
            }
            //Наименьшее значение бокового зазора
            if (sT.Gost1758Table13.TryGetValue(accuracyGradeGearsCouplingNumber, "j_nmin",
                pitchAnglePinionInDegree, rmRmStarForBacklash, out var jnminParamInitTable13))
            {
                // j_nmin is looked up by coupling number, pinion pitch angle in degrees and the
                // size from above. On a miss only the flag is cleared and Value keeps what it
                // held.
                bevelStandardAccuracyParameters.Backlash.jnminParam.Value = jnminParamInitTable13;
                bevelStandardAccuracyParameters.Backlash.jnminParam.IsByStandard = true;
            }
            else
            {
                bevelStandardAccuracyParameters.Backlash.jnminParam.IsByStandard = false;
            }

            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.BacklashNorms.JnminParam.UseValue)
            {
                // A user j_nmin is what the half-value E_summ rule below reads for shaft angles
                // other than 90°.
                bevelStandardAccuracyParameters.Backlash.jnminParam.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.JnminParam;
            }
            //Наибольшее значение суммы предельных отклонений толщины, не включая Ta - Wa
            if ((double)bevelGear.Parameters.MainGearingInput.ShaftAngle == 90)
            {
                // For a 90° shaft E_summ comes from Annex 4 Table 2 by coupling number, pinion
                // pitch angle and wheel mean cone distance; on a miss neither value nor flag is
                // touched here.
                if (sT.Gost1758Annex4Table2.TryGetValue(accuracyGradeGearsCouplingNumber, "E_summ",
                pitchAnglePinionInDegree, meanPitchConeDistanceWheel, out var EsummInitAnnexTable2))
                {
                    bevelStandardAccuracyParameters.Backlash.Esumm.Value = EsummInitAnnexTable2;
                    bevelStandardAccuracyParameters.Backlash.Esumm.IsByStandard = true;
                }
            }
            else//Угол не равен 90 градусов
            {
                // For any other shaft angle E_summ is half of j_nmin after its override: 100 gives
                // 50.
                bevelStandardAccuracyParameters.Backlash.Esumm.Value = 0.5 * bevelStandardAccuracyParameters.Backlash.jnminParam.Value;
                bevelStandardAccuracyParameters.Backlash.Esumm.IsByStandard = false;
            }
            if ((double)bevelGear.Parameters.StandardizedInput.PressureAngle != 20)//Если изначально в ГОСТ заложен угол угол 20 градусов
            {
                // Same correction as for f_AM: a pressure angle other than 20° scales E_summ by
                // sin 20° / sin α and rounds it, table value included; at 20° only a non-table
                // value is rounded.
                bevelStandardAccuracyParameters.Backlash.Esumm.Value *= Math.Sin(20 * KoefPi) / Math.Sin((double)bevelGear.Parameters.StandardizedInput.PressureAngle * KoefPi);
                bevelStandardAccuracyParameters.Backlash.Esumm.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.Esumm.Value);
            }
            else//Если угол в ГОСТе стандартный 20 град., и у нас угол 20, то округляем значения по Р20
            {
                if (!bevelStandardAccuracyParameters.Backlash.Esumm.IsByStandard)
                {
                    bevelStandardAccuracyParameters.Backlash.Esumm.Value =
                    RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.Esumm.Value);
                }
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.BacklashNorms.Esumm.UseValue)
            {
                // A user E_summ is final; nothing later reads or changes it.
                bevelStandardAccuracyParameters.Backlash.Esumm.Value = (double)accuracy.AccuracyGostInput.BacklashNorms.Esumm;
            }

            //Предельные отклонения толщины зуба по постоянной хорде Escs, мкм
            bevelStandardAccuracyParameters.Backlash.Escs.Pinion.IsByStandard = false;
            // Pinion E_scs: the pitch-angle band chooses one of three Annex 4 Table 3 variants,
            // searched with the smoothness grade, module and mean pitch diameter. Only the band's
            // own variant is tried.
            if (pitchAnglePinionInDegree <= 20 &&
            sT.Gost1758Annex4Table3Variant1.TryGetValue(accuracyGradeSmootchOperationPinion, "E_scs",
            meanNormalModule, meanPitchDiameterPinion, out var EscsInitTable3v1Pinion))
            {
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value = EscsInitTable3v1Pinion;
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.IsByStandard = true;
            }
            else if (20 < pitchAnglePinionInDegree && pitchAnglePinionInDegree <= 45 &&
            sT.Gost1758Annex4Table3Variant2.TryGetValue(accuracyGradeSmootchOperationPinion, "E_scs",
            meanNormalModule, meanPitchDiameterPinion, out var EscsInitTable3v2Pinion))
            {
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value = EscsInitTable3v2Pinion;
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.IsByStandard = true;
            }
            else if (pitchAnglePinionInDegree > 45 &&
             sT.Gost1758Annex4Table3Variant3.TryGetValue(accuracyGradeSmootchOperationPinion, "E_scs",
             meanNormalModule, meanPitchDiameterPinion, out var EscsInitTable3v3Pinion))
            {
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value = EscsInitTable3v3Pinion;
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.IsByStandard = true;
            }

            //Коэффициент K_1
            int k1Position = 0;
            // K1 column: smoothness grades 4–6 use column 0, other grades use grade − 6 (7 → 1, 8
            // → 2). The row is coupling number − 1.
            if (4 <= accuracyGradeSmootchOperationPinion && accuracyGradeSmootchOperationPinion <= 6)
            {
                k1Position = 0;
            }
            else { k1Position = accuracyGradeSmootchOperationPinion - 6; }
            // The factor is stored in EscsK1Coeff, then E_scs becomes E_scs·K1 and is rounded: a
            // table value of 30 with K1 = 1.2 gives 36.
            bevelStandardAccuracyParameters.Backlash.EscsK1Coeff.Pinion = sT.Gost1758Annex4Table4[accuracyGradeGearsCouplingNumber - 1, k1Position];
            bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value =
            bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value * bevelStandardAccuracyParameters.Backlash.EscsK1Coeff.Pinion;
            bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value =
            RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value);

            bevelStandardAccuracyParameters.Backlash.Escs.Wheel.IsByStandard = false; 
            // Wheel E_scs repeats the band choice with the wheel's pitch angle, smoothness grade
            // and diameter.
            if (pitchAngleWheelInDegree <= 20 && sT.Gost1758Annex4Table3Variant1.TryGetValue(accuracyGradeSmootchOperationWheel, "E_scs",
            meanNormalModule, meanPitchDiameterWheel, out var EscsInitTable3v1Wheel))
            {
                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value = EscsInitTable3v1Wheel;
                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.IsByStandard = true;
            }
            else if (20 < pitchAngleWheelInDegree && pitchAngleWheelInDegree <= 45 &&
             sT.Gost1758Annex4Table3Variant2.TryGetValue(accuracyGradeSmootchOperationWheel, "E_scs",
             meanNormalModule, meanPitchDiameterWheel, out var EscsInitTable3v2Wheel))
            {
                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value = EscsInitTable3v2Wheel;
                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.IsByStandard = true;
            }
            else if (pitchAngleWheelInDegree > 45 &&
             sT.Gost1758Annex4Table3Variant3.TryGetValue(accuracyGradeSmootchOperationWheel, "E_scs",
             meanNormalModule, meanPitchDiameterWheel, out var EscsInitTable3v3Wheel))
            {
                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value = EscsInitTable3v3Wheel;
                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.IsByStandard = true;
            }
            //Коэффициент K_1
            k1Position = 0;
            if (4 <= accuracyGradeSmootchOperationWheel && accuracyGradeSmootchOperationWheel <= 6)
            {
                k1Position = 0;
            }
            else { k1Position = accuracyGradeSmootchOperationWheel - 6; }
            // Wheel K1 uses the same row and the column from the wheel's smoothness grade.
            bevelStandardAccuracyParameters.Backlash.EscsK1Coeff.Wheel = sT.Gost1758Annex4Table4[accuracyGradeGearsCouplingNumber - 1, k1Position];
            bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value =
            bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value * bevelStandardAccuracyParameters.Backlash.EscsK1Coeff.Wheel;
            bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value =
            RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value);
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.BacklashNorms.Escs.Pinion.UseValue)
            {
                // User E_scs values are applied after K1 scaling and taken as mid-section values;
                // the ChosenParams step below may still recompute E_scs from another pair.
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.Escs.Pinion;
            }
            if (accuracy.AccuracyGostInput.BacklashNorms.Escs.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.Escs.Gear;
            }

            //Предельные отклонения толщины зуба вдоль дуги, проведенной через середину щирины венца шестнерни
            if (sT.Gost1758Annex4Table5.TryGetValue(backlashAccuracyPinionNumber, "T_H",
            1, bevelStandardAccuracyParameters.Kinematics.FrParam.Pinion.Value, out var THInitAnnex))
            {
                // T_H lookup in Annex 4 Table 5 is keyed by the backlash type and by Fr (after its
                // user override) as the size argument, with a fixed first key of 1. On a miss only
                // the flag is cleared.
                bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value = THInitAnnex;
                bevelStandardAccuracyParameters.Backlash.TH.Pinion.IsByStandard = true;
            }
            else { bevelStandardAccuracyParameters.Backlash.TH.Pinion.IsByStandard = false; }
            //Предельные отклонения толщины зуба вдоль дуги, проведенной через середину щирины венца колеса
            if (sT.Gost1758Annex4Table5.TryGetValue(backlashAccuracyWheelNumber, "T_H",
            1, bevelStandardAccuracyParameters.Kinematics.FrParam.Wheel.Value, out var THInitAnnex2))
            {
                bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value = THInitAnnex2;
                bevelStandardAccuracyParameters.Backlash.TH.Wheel.IsByStandard = true;
            }
            else { bevelStandardAccuracyParameters.Backlash.TH.Wheel.IsByStandard = false; }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.BacklashNorms.TH.Pinion.UseValue)
            {
                // User T_H values feed the outer and measured T_H values and the lower thickness
                // deviation.
                bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.TH.Pinion;
            }
            if (accuracy.AccuracyGostInput.BacklashNorms.TH.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.TH.Gear;
            }
            //Предельные отклонения размера по постоянной хорде, расположенной в дополнительном конусе на середине ширины венца
            //Escse = Escs * z/R               z                    R
            bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value =
            bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value * outerPitchConeDistancePinion / meanPitchConeDistancePinion;
            // Scaling to the outer section multiplies by Re / Rm: E_scs = 40, Re = 110, Rm = 100
            // give 44. The flag follows E_scs, and rounding applies only when the outer pair is
            // the user's chosen pair.
            bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.IsByStandard = bevelStandardAccuracyParameters.Backlash.Escs.Pinion.IsByStandard;
            bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value =
            bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value * outerPitchConeDistanceWheel / meanPitchConeDistanceWheel;
            bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.IsByStandard = bevelStandardAccuracyParameters.Backlash.Escs.Wheel.IsByStandard;
            if (accuracy.AccuracyGostInput.BacklashNorms.ChosenParams == Bevel.BevelAccuracyGostBacklashChosenParams.EsceAndTsce)
            {
                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value);
                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value);
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.BacklashNorms.EscseOuter.Pinion.UseValue)
            {
                // User values for the outer pair; with EsceAndTsce chosen they become the source
                // for the other pairs below.
                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.EscseOuter.Pinion;
            }
            if (accuracy.AccuracyGostInput.BacklashNorms.EscseOuter.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.EscseOuter.Gear;
            }
            //Предельные отклонения постоянной хорды зуба, измеренной в дополнительном конусе на середине ширины венца
            //T_Hsce = T_H * Z / R_summ;
            bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.Value =
            bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value * outerPitchConeDistancePinion / meanPitchConeDistancePinion;
            // T_H is moved to the outer section by the same Re / Rm ratio, and its flag follows
            // T_H.
            bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.IsByStandard = bevelStandardAccuracyParameters.Backlash.TH.Pinion.IsByStandard;
            bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.Value =
            bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value * outerPitchConeDistanceWheel / meanPitchConeDistanceWheel;
            bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.IsByStandard = bevelStandardAccuracyParameters.Backlash.TH.Wheel.IsByStandard;
            if (accuracy.AccuracyGostInput.BacklashNorms.ChosenParams == Bevel.BevelAccuracyGostBacklashChosenParams.EsceAndTsce)
            {
                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.Value);
                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.Value);
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.BacklashNorms.THsceOuter.Pinion.UseValue)
            {
                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.THsceOuter.Pinion;
            }
            if (accuracy.AccuracyGostInput.BacklashNorms.THsceOuter.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.THsceOuter.Gear;
            }
            //Предельные отклонения размера по постоянной хорде, расположенной в дополнительном конусе на расстоянии b_x-b_x
            //Essx_Measured = Escs * x/R = Escs * Ra/R
            bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value =
            bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value * measureSectionConeDistancePinion / meanPitchConeDistancePinion;
            // Scaling to the measuring section multiplies by Rx / Rm: E_scs = 40 with Rx = 95
            // gives 38; rounded only when the measured pair is chosen.
            bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.IsByStandard = bevelStandardAccuracyParameters.Backlash.Escs.Pinion.IsByStandard;
            bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value =
            bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value * measureSectionConeDistanceWheel / meanPitchConeDistanceWheel;
            bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.IsByStandard = bevelStandardAccuracyParameters.Backlash.Escs.Wheel.IsByStandard;
            if (accuracy.AccuracyGostInput.BacklashNorms.ChosenParams == Bevel.BevelAccuracyGostBacklashChosenParams.EssxAndTsx)
            {
                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value);
                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value);
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.BacklashNorms.EssxMeasured.Pinion.UseValue)
            {
                // User values for the measured pair; with EssxAndTsx chosen they become the source
                // below.
                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.EssxMeasured.Pinion;
            }
            if (accuracy.AccuracyGostInput.BacklashNorms.EssxMeasured.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.EssxMeasured.Gear;
            }

            //Предельные отклонения постоянной хорды, изображенной в дополнительном конусе на расстоянии b_x-b_x
            bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.Value =
            bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value * measureSectionConeDistancePinion / meanPitchConeDistancePinion;
            // T_H is moved to the measuring section by the same Rx / Rm ratio, and its flag
            // follows T_H.
            bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.IsByStandard = bevelStandardAccuracyParameters.Backlash.TH.Pinion.IsByStandard;
            bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.Value =
            bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value * measureSectionConeDistanceWheel / meanPitchConeDistanceWheel;
            bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.IsByStandard = bevelStandardAccuracyParameters.Backlash.TH.Wheel.IsByStandard;
            if (accuracy.AccuracyGostInput.BacklashNorms.ChosenParams == Bevel.BevelAccuracyGostBacklashChosenParams.EssxAndTsx)
            {
                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.Value);
                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.Value =
                RoundByGost8032R20DashAndR40Dash(sT, bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.Value);
            }
            //Если был задан пользовательский параметр
            if (accuracy.AccuracyGostInput.BacklashNorms.THsxMeasured.Pinion.UseValue)
            {
                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.THsxMeasured.Pinion;
            }
            if (accuracy.AccuracyGostInput.BacklashNorms.THsxMeasured.Gear.UseValue)
            {
                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.Value =
                (double)accuracy.AccuracyGostInput.BacklashNorms.THsxMeasured.Gear;
            }
            //Расчёт окончательных параметров между собой
            if (accuracy.AccuracyGostInput.BacklashNorms.ChosenParams == Bevel.BevelAccuracyGostBacklashChosenParams.EscsAndTsc)
            {
                // Final reconciliation: the pair named by ChosenParams is taken as given and the
                // other three pairs are recomputed from it by cone-distance ratios, replacing
                // earlier rounding and user values of those three. With EscsAndTsc the outer and
                // measured pairs are rebuilt from E_scs and T_H. The recomputed values are not
                // rounded.
                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value * outerPitchConeDistancePinion / meanPitchConeDistancePinion;

                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value * outerPitchConeDistancePinion / meanPitchConeDistancePinion;

                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value * measureSectionConeDistancePinion / meanPitchConeDistancePinion;

                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value * measureSectionConeDistancePinion / meanPitchConeDistancePinion;



                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value * outerPitchConeDistanceWheel / meanPitchConeDistanceWheel;

                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value * outerPitchConeDistanceWheel / meanPitchConeDistanceWheel;

                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value * measureSectionConeDistanceWheel / meanPitchConeDistanceWheel;

                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value * measureSectionConeDistanceWheel / meanPitchConeDistanceWheel;
            }
            if (accuracy.AccuracyGostInput.BacklashNorms.ChosenParams == Bevel.BevelAccuracyGostBacklashChosenParams.EsceAndTsce)
            {
                // With EsceAndTsce the outer pair is the source: E_sce = 44, Re = 110, Rm = 100
                // and Rx = 95 give E_scs = 40 and E_ssx = 38. The new E_scs and T_H are what the
                // thickness region below uses.
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value * meanPitchConeDistancePinion / outerPitchConeDistancePinion;

                bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.Value * meanPitchConeDistancePinion / outerPitchConeDistancePinion;

                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value * measureSectionConeDistancePinion / outerPitchConeDistancePinion;

                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.Value * measureSectionConeDistancePinion / outerPitchConeDistancePinion;



                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value * meanPitchConeDistanceWheel / outerPitchConeDistanceWheel;

                bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.Value * meanPitchConeDistanceWheel / outerPitchConeDistanceWheel;

                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value * measureSectionConeDistanceWheel / outerPitchConeDistanceWheel;

                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.Value * measureSectionConeDistanceWheel / outerPitchConeDistanceWheel;
            }
            if (accuracy.AccuracyGostInput.BacklashNorms.ChosenParams == Bevel.BevelAccuracyGostBacklashChosenParams.EssxAndTsx)
            {
                // With EssxAndTsx the measuring-section pair is the source, divided by Rx: E_ssx =
                // 38 and Rx = 95 give E_scs = 40 with Rm = 100 and E_sce = 44 with Re = 110.
                bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value * meanPitchConeDistancePinion / measureSectionConeDistancePinion;

                bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.Value * meanPitchConeDistancePinion / measureSectionConeDistancePinion;

                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Pinion.Value * outerPitchConeDistancePinion / measureSectionConeDistancePinion;

                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Pinion.Value =
                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Pinion.Value * outerPitchConeDistancePinion / measureSectionConeDistancePinion;



                bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value * meanPitchConeDistanceWheel / measureSectionConeDistanceWheel;

                bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.Value * meanPitchConeDistanceWheel / measureSectionConeDistanceWheel;

                bevelStandardAccuracyParameters.Backlash.Escse_Outer.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.Essx_Measured.Wheel.Value * outerPitchConeDistanceWheel / measureSectionConeDistanceWheel;

                bevelStandardAccuracyParameters.Backlash.THsce_Outer.Wheel.Value =
                bevelStandardAccuracyParameters.Backlash.THsx_Measured.Wheel.Value * outerPitchConeDistanceWheel / measureSectionConeDistanceWheel;
            }
            #endregion
            #region Допуск на толщину зуба
            // Upper side: E_scs / 1000 is taken off the constant chord and the result divided by
            // cos²α. A chord of 4.0, E_scs = 40 and α = 20° (cos² ≈ 0.883) give 3.96 / 0.883 ≈
            // 4.485.
            double ChordMean_xm_Pinion = (thicknessChordPinion - bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value / 1000) / Math.Pow(Math.Cos(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle), 2);
            double ChordMean_xm_Wheel = (thicknessChordWheel - bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value / 1000) / Math.Pow(Math.Cos(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle), 2);

            // Lower side takes off E_scs + T_H instead, so it is smaller whenever T_H is positive:
            // with T_H = 40, 4.0 − 0.08 = 3.92, and 3.92 / 0.883 ≈ 4.439.
            double ChordMean_xm_PinionA = (thicknessChordPinion -
            (bevelStandardAccuracyParameters.Backlash.Escs.Pinion.Value + bevelStandardAccuracyParameters.Backlash.TH.Pinion.Value) / 1000) /
            Math.Pow(Math.Cos(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle), 2);
            double ChordMean_xm_WheelA = (thicknessChordWheel -
            (bevelStandardAccuracyParameters.Backlash.Escs.Wheel.Value + bevelStandardAccuracyParameters.Backlash.TH.Wheel.Value) / 1000) /
            Math.Pow(Math.Cos(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle), 2);

            // Each deviation is the rebuilt value minus the mean normal circular tooth thickness
            // from the geometry.
            bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Pinion =
            ChordMean_xm_Pinion - calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion;

            bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Wheel =
            ChordMean_xm_Wheel - calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel;

            bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Pinion =
            ChordMean_xm_PinionA - calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion;

            bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Wheel =
            ChordMean_xm_WheelA - calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel;

            // Middle deviation is the mean of upper and lower: −0.045 and −0.090 give −0.0675.
            bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.MiddleDeviation.Pinion =
           (bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Pinion +
           bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Pinion) / 2;

            bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.MiddleDeviation.Wheel =
           (bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Wheel +
           bevelStandardAccuracyParameters.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Wheel) / 2;

            // The result holds every group filled above; the caller gets the only reference to it.
            return bevelStandardAccuracyParameters;
            #endregion
        }
        /// <summary>
        /// Returns FpkParam + 1.15·fcParam only when the grade is 4–8 and the module lies in that
        /// grade's range: 1 to 10 for grade 4, 1 to 16 for 5 and 6, 1 to 25 for 7, 1 to 56 for 8.
        /// Grade 7, module 3, 40 and 10 give 51.5; grade 9, or module 0.8 with any grade, gives 0.
        /// CalculateParam passes Fp as the first value.
        /// </summary>
        public static double FDashiParamCalc(int accuracyGradeKinematics, double meanNormalModule,
            double FpkParam, double fcParam)
        {
            if (((accuracyGradeKinematics == 4 && 1 <= meanNormalModule && meanNormalModule <= 10) ||
            (accuracyGradeKinematics == 5 && 1 <= meanNormalModule && meanNormalModule <= 16) ||
            (accuracyGradeKinematics == 6 && 1 <= meanNormalModule && meanNormalModule <= 16) ||
            (accuracyGradeKinematics == 7 && 1 <= meanNormalModule && meanNormalModule <= 25) ||
            (accuracyGradeKinematics == 8 && 1 <= meanNormalModule && meanNormalModule <= 56)))
            {
                return FpkParam + 1.15 * fcParam;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Chooses the preferred-number table by size: below 10 the R20 table, 10 or more the R40
        /// table. Column 1 of every row is copied into a flat array and handed to RoundByGost8032,
        /// which scales the entries to the value's decade; 8.3 is rounded against R20, 17.2 or 170
        /// against R40.
        /// </summary>
        public static double RoundByGost8032R20DashAndR40Dash(StandardValuesLoader standardValuesLoader, double value)
        {
            int recommendedColumnCount;
            double[,] recommendedColumn;

            if (value < 10)
            {
                recommendedColumnCount = standardValuesLoader.Gost8032R20.GetLength(0);
                recommendedColumn = standardValuesLoader.Gost8032R20;
            }
            else // иначе в диапазоне от 10 до 100 используем дополнительный ряд 
            {
                recommendedColumnCount = standardValuesLoader.Gost8032R40.GetLength(0);
                recommendedColumn = standardValuesLoader.Gost8032R40;
            }
            // Only column 1 of each row is used as the list of candidate values.
            double[] recommendedColumnData = new double[recommendedColumnCount];
            for (int i = 0; i < recommendedColumnCount; i++)
            {
                recommendedColumnData[i] = recommendedColumn[i, 1];
            }
            return RoundByGost8032(recommendedColumnData, value);
        }
        /// <summary>
        /// Same as the method above but always with the R20 table, whatever the size of the value.
        /// </summary>
        public static double RoundByGost8032R20(StandardValuesLoader standardValuesLoader, double value)
        {
            int recommendedColumnCount = standardValuesLoader.Gost8032R20.GetLength(0);
            double[,] recommendedColumn = standardValuesLoader.Gost8032R20;
            double[] recommendedColumnData = new double[recommendedColumnCount];
            for (int i = 0; i < recommendedColumnCount; i++)
            {
                recommendedColumnData[i] = recommendedColumn[i, 1];
            }
            return RoundByGost8032(recommendedColumnData, value);
        }
        /// <summary>
        /// Same again, always with the R40 table.
        /// </summary>
        public static double RoundByGost8032R40(StandardValuesLoader standardValuesLoader, double value)
        {
            int recommendedColumnCount = standardValuesLoader.Gost8032R40.GetLength(0);
            double[,] recommendedColumn = standardValuesLoader.Gost8032R40;
            double[] recommendedColumnData = new double[recommendedColumnCount];
            for (int i = 0; i < recommendedColumnCount; i++)
            {
                recommendedColumnData[i] = recommendedColumn[i, 1];
            }
            return RoundByGost8032(recommendedColumnData, value);
        }
        /// <summary>
        /// Rounds value to the nearest entry of recommendedColumn scaled by 10^n, where n is the
        /// value's decade. Any value of 1 or less returns 1, which covers 0 and negatives. The scan
        /// needs the column to be ascending within one decade.
        /// </summary>
        public static double RoundByGost8032(double[] recommendedColumn, double value)
        {
            //находим порядок числа
            if (value <= 1)
            {
                return 1;
            }
            // n is the smallest i from 0 to 99 with value / 10^i < 10: 7.3 gives 0, 17.2 gives 1,
            // 237 gives 2. A NaN never passes the test, leaving n at 0.
            int endless = 100;
            int numberOrder = 0;
            for (int i = 0; i < endless; i++)
            {
                if (value / Math.Pow(10, i) < 10)
                {
                    numberOrder = i;
                    break;
                }
            }

            int recommendedColumnCount = recommendedColumn.GetLength(0);
            double neededValue = 0;

            // Scans from index 1 for the first scaled entry above value, then picks whichever of
            // it and the previous entry is nearer, the previous one on a tie. With neighbours 16
            // and 18, 17.2 is 0.8 from 18 and 1.2 from 16, so 18 is returned; 17.0 ties and
            // returns 16.
            for (int i = 1; i < recommendedColumnCount; i++)
            {
                if (value < recommendedColumn[i] * Math.Pow(10, numberOrder))
                {
                    if (Math.Abs(value - recommendedColumn[i] * Math.Pow(10, numberOrder)) <
                    Math.Abs(value - recommendedColumn[i - 1] * Math.Pow(10, numberOrder)))
                    {
                        neededValue = recommendedColumn[i] * Math.Pow(10, numberOrder);
                        break;
                    }
                    else
                    {
                        neededValue = recommendedColumn[i - 1] * Math.Pow(10, numberOrder);
                        break;
                    }
                }
            }
            // If no scaled entry from index 1 on exceeds value, the loop ends without a match and
            // 0 is returned.
            return neededValue;
        }
    }
}
