/*
 * Computes bevel gear pair geometry with static formulas grouped in nested classes, while three
 * property bags hold the basic rack coefficients, the general pair parameters and the per-member
 * pinion and wheel results. No single method runs the whole chain; each static method takes its
 * inputs as arguments, so a caller feeds results forward. Plane gear teeth number and pitch angles
 * give cone distances and modules, the cutter W step gives the thickness correction and dedendum
 * shift, and dedendum angles then drive addendum angles, outer depths, cone angles and diameters.
 * Other helpers give values at any cone distance, equivalent spur quantities and overlap ratios,
 * all with angles in radians.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds the shared state of one calculation in three property bags and nests the stateless
    /// formula classes. The formulas read nothing from these bags themselves, so storing a result
    /// here is the caller's job.
    /// </summary>
    class BevelGostCalculation
    {
        /// <summary>
        /// Each bag is created at construction, so it is non-null unless a caller assigns null
        /// through the setter.
        /// </summary>
        public BevelGostBasicRack BasicRack { get; set; } = new BevelGostBasicRack();
        public BevelGostGeneralParam GeneralParam { get; set; } = new BevelGostGeneralParam();
        public BevelGostPinionWheelParameters PinionWheelParameters { get; set; } = new BevelGostPinionWheelParameters();

        /// <summary>
        /// Stores pair-wide values such as modules, cone distances, pitch angles and the W result.
        /// Its static methods compute those values from explicit arguments.
        /// </summary>
        internal class BevelGostGeneralParam
        {
            public double MeanNormalModule { get; set; }
            public double OuterTransverseModule { get; set; }
            public double MeanSpiraleAngle { get; set; }
            public double PlaneGearTeethNumber { get; set; }
            public double MeanConeDistance { get; set; }
            public double OuterConeDistance { get; set; }
            /// <summary>
            /// Pinion and wheel pitch angles in radians, as produced by CalcPitchAngle.
            /// </summary>
            public BevelDoublePair PitchAngle { get; set; } = new BevelDoublePair();
            public double CutterHeadDiameter { get; set; }
            public double CoefficientKl { get; set; }
            /// <summary>
            /// Face width is kept as a StandardizedParameter rather than a plain double, and the W
            /// and Le formulas below take its numeric value as an argument.
            /// </summary>
            public StandardizedParameter FaceWidth { get; set; } = new StandardizedParameter();
            public double EquivalentConicRatio { get; set; }
            public double EquivalentConicTeethNumberPinion { get; set; }
            public double OffsetCoefPinion { get; set; }
            public double ThicknessCorrectiontCoefPinionInitial { get; set; }
            /// <summary>
            /// Result of WheelCutterWParameterNonTable: the chosen W, the thickness correction it
            /// implies and the dedendum shift consumed by MeanDedendumCalcGost.
            /// </summary>
            public WheelCutterWParametersDefinition WParameters { get; set; } = new WheelCutterWParametersDefinition();
            public double LeDimension { get; set; }

            /// <summary>
            /// Returns the teeth number of the plane (crown) gear. At a 90 degree shaft angle this
            /// is the hypotenuse of the two teeth numbers; for example z1 = 20 and z2 = 40 give
            /// sqrt(400 + 1600) = 44.72.
            /// </summary>
            public static double PlaneGearTeethNumberCalc(double shaftAngle, BevelDoublePair teethNumber)
            {
                // The shortcut is taken only on exact equality with Math.PI / 2. Any other value,
                // even one very close to it, goes through the general formula, which gives the
                // same result at 90 degrees because sin is 1 and cos is 0 there.
                if (shaftAngle == Math.PI / 2)
                {
                    return Math.Sqrt(teethNumber.Pinion * teethNumber.Pinion + teethNumber.Wheel * teethNumber.Wheel);
                }
                else 
                {
                    // The general form divides by sin(shaftAngle), so a shaft angle of zero or PI
                    // yields an infinite or non-finite result.
                    return (1 / Math.Sin(shaftAngle)) * Math.Sqrt(teethNumber.Pinion * teethNumber.Pinion + teethNumber.Wheel * teethNumber.Wheel + 2 * teethNumber.Pinion * teethNumber.Wheel * Math.Cos(shaftAngle));
                }
            }

            /// <summary>
            /// Mean cone distance from the mean normal module. With m = 4, a mean spiral angle of
            /// 35 degrees (cos 0.8192) and zc = 44.72, it is 0.5 * 4 * 44.72 / 0.8192 = 109.2.
            /// </summary>
            public static double MeanConeDisatnceByNormalModule(double meanNormalModule, double meanSpiralAngle, double planeGearTeethNumber) 
            {
                return 0.5 * meanNormalModule * planeGearTeethNumber / Math.Cos(meanSpiralAngle);
            }

            /// <summary>
            /// Outer cone distance from the outer transverse module; with me = 5 and zc = 44.72 it
            /// is 0.5 * 5 * 44.72 = 111.8. OuterTransverseModuleCalc is its inverse.
            /// </summary>
            public static double OuterConeDisatnceByOuterTransverseModule(double outerTransverseModule, double planeGearTeethNumber) 
            {
                return 0.5 * outerTransverseModule * planeGearTeethNumber;
            }

            /// <summary>
            /// Splits the shaft angle between pinion and wheel. The wheel angle is always the shaft
            /// angle minus the pinion angle, so the two sum to the shaft angle in both branches.
            /// </summary>
            public static BevelDoublePair CalcPitchAngle(double shaftAngle, BevelDoublePair teethNumber)
            {
                BevelDoublePair pitchAngle = new BevelDoublePair();

                if (shaftAngle == Math.PI / 2)
                {
                    // With z1 = 20 and z2 = 40 this gives atan(0.5) = 26.57 degrees for the pinion
                    // and 63.43 degrees for the wheel. A wheel teeth number of zero makes the
                    // ratio infinite and the pinion angle PI / 2.
                    pitchAngle.Pinion = Math.Atan(teethNumber.Pinion / teethNumber.Wheel);
                    pitchAngle.Wheel = Math.PI / 2 - pitchAngle.Pinion;
                }
                else
                {
                    // The general branch divides by the teeth number ratio plus cos(shaftAngle),
                    // so it also covers shaft angles above 90 degrees, where the cosine is
                    // negative.
                    pitchAngle.Pinion = Math.Atan(Math.Sin(shaftAngle) / ((teethNumber.Wheel / teethNumber.Pinion) + Math.Cos(shaftAngle)));
                    pitchAngle.Wheel = shaftAngle - pitchAngle.Pinion;
                } 
                return pitchAngle;
            }

            /// <summary>
            /// Equivalent ratio as the square root of u * cos(delta1) / cos(delta2). For u = 2 with
            /// the 26.57 and 63.43 degree pitch angles it is sqrt(2 * 0.8944 / 0.4472) = sqrt(4) =
            /// 2.
            /// </summary>
            public static double EquivalentRatioCalc(double ratio, BevelDoublePair pitchAngle) 
            {
                return Math.Sqrt(ratio * Math.Cos(pitchAngle.Pinion) / Math.Cos(pitchAngle.Wheel));
            }

            /// <summary>
            /// Pinion teeth number of the equivalent gear, z1 / cos(delta1) scaled by uv / sqrt(1 +
            /// uv^2). With z1 = 20, delta1 = 26.57 degrees and uv = 2 it is 22.36 * 0.8944 = 20.0.
            /// </summary>
            public static double EquivalentConicTeethNumberPinionCalc(double equivalentRatio, double teethNumberPinion, double pitchAnglePinion) 
            {
                return teethNumberPinion / Math.Cos(pitchAnglePinion) * (equivalentRatio / Math.Sqrt(1 + equivalentRatio * equivalentRatio));
            }

            /// <summary>
            /// Computes the raw W value from the module and basic rack, then settles the final W in
            /// one of three ways. Calculate keeps it, the table option snaps it to the nearest
            /// table entry and UserInput takes the given value. A snapped or user W no longer
            /// matches the raw one, so the thickness correction or the dedendum shift is recomputed
            /// to absorb the difference.
            /// </summary>
            public static WheelCutterWParametersDefinition WheelCutterWParameterNonTable(
                BevelWheelCutterCalcTypeGost typeCalc,
                BevelModuleType moduleType,
                BevelGostBasicRack basicRack,
                double gearModule,
                double meanSpiraleAngle,
                double planeGearTeethNumber,
                double faceWidth,
                double thicknessCorrectiontCoefPinionInitial,
                double wParamUserValue,
                double coefficientKl,
                double[,] wParamTableValue)
            {
                WheelCutterWParametersDefinition wParam = new WheelCutterWParametersDefinition();
                // W stays 0.0 when moduleType matches neither branch, and every typeCalc path then
                // works from that zero.
                double w = 0.0;

                if (moduleType == BevelModuleType.MeanNormal)
                {
                    // Uses the same factor of the module that the thickness correction formulas
                    // later invert. For m = 4, ha* = 1, c* = 0.25, a 20 degree angle (tan 0.364)
                    // and zero correction, w = 4 * (1.5708 - 2 * 1.25 * 0.364) = 4 * 0.661 =
                    // 2.644.
                    w = gearModule * (Math.PI / 2 - 2 * (basicRack.HaCoefficient + basicRack.RadialGapCoefficient) *
                                              Math.Tan(basicRack.NormalPressureAngleRad) + thicknessCorrectiontCoefPinionInitial);

                }
                else if (moduleType == BevelModuleType.OuterTransverce)
                {
                    // For an outer transverse module the same factor is applied to the mean normal
                    // module derived from it, (me - Kl * b / zc) * cos(beta), matching
                    // MeanNormalModuleCalc.
                    w = (gearModule - coefficientKl * faceWidth / planeGearTeethNumber) * (Math.PI / 2 -
                        2 * (basicRack.HaCoefficient + basicRack.RadialGapCoefficient) * Math.Tan(basicRack.NormalPressureAngleRad) +
                        thicknessCorrectiontCoefPinionInitial) * Math.Cos(meanSpiraleAngle);
                }

                // When typeCalc matches no branch, the returned object keeps its default zero
                // values.
                if (typeCalc == BevelWheelCutterCalcTypeGost.Calculate)
                {
                    wParam.WheelCutterWParameter = w;
                    wParam.ThicknessCorrectiontCoefPinion = thicknessCorrectiontCoefPinionInitial;
                    wParam.DeltaHfParameter = 0;
                }
                else if (typeCalc == BevelWheelCutterCalcTypeGost.RoundByGost11902 || 
                    typeCalc == BevelWheelCutterCalcTypeGost.UserInput)
                {
                    if (typeCalc == BevelWheelCutterCalcTypeGost.RoundByGost11902)
                    {
                        // Column 1 of the table holds the candidate W values. The search below
                        // relies on them ascending down the rows.
                        int tableLength = wParamTableValue.GetLength(0);

                        // Values at or beyond either end of the table clamp to the first or last
                        // entry, which also keeps the loop below from ever reading row -1.
                        if (w <= wParamTableValue[0, 1])
                        {
                            wParam.WheelCutterWParameter = wParamTableValue[0, 1];
                        }
                        else if (w >= wParamTableValue[tableLength - 1, 1])
                        {
                            wParam.WheelCutterWParameter = wParamTableValue[tableLength - 1, 1];
                        }
                        else
                        {
                            // The loop stops at the first entry above w and picks whichever
                            // neighbour is nearer, with ties going to the lower entry. With
                            // entries 1.0, 1.5 and 2.0 and w = 1.3, the loop stops at 1.5 and
                            // picks it, since 0.2 is less than 0.3.
                            for (int i = 0; i < tableLength; i++)
                            {
                                if (w < wParamTableValue[i, 1])
                                {
                                    if (Math.Abs(wParamTableValue[i, 1] - w) < Math.Abs(wParamTableValue[i - 1, 1] - w))
                                    {
                                        wParam.WheelCutterWParameter = wParamTableValue[i, 1];
                                        break;
                                    }
                                    else
                                    {
                                        wParam.WheelCutterWParameter = wParamTableValue[i - 1, 1];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (typeCalc == BevelWheelCutterCalcTypeGost.UserInput)
                    {
                        wParam.WheelCutterWParameter = wParamUserValue;
                    }

                    // In the mean normal case a zero initial correction means W is fixed by
                    // changing depth. The gap between raw and chosen W becomes the dedendum shift
                    // through 0.5 * (w - W) / tan(alpha). For w = 2.644 and W = 2.5 this is 0.5 *
                    // 0.144 / 0.364 = 0.198.
                    if (moduleType == BevelModuleType.MeanNormal)
                    {
                        if (thicknessCorrectiontCoefPinionInitial == 0)
                        {
                            wParam.DeltaHfParameter = 0.5 * (w - wParam.WheelCutterWParameter) / Math.Tan(basicRack.NormalPressureAngleRad);
                            wParam.ThicknessCorrectiontCoefPinion = 0;
                        }
                        else
                        {
                            wParam.DeltaHfParameter = 0;
                            // This is the W formula solved for the correction coefficient, so a
                            // chosen W equal to the raw w returns the initial correction
                            // unchanged.
                            wParam.ThicknessCorrectiontCoefPinion = wParam.WheelCutterWParameter / gearModule - Math.PI / 2 +
                                2 * (basicRack.HaCoefficient + basicRack.RadialGapCoefficient) * Math.Tan(basicRack.NormalPressureAngleRad);
                        }
                    }
                    else if (moduleType == BevelModuleType.OuterTransverce)
                    {
                        wParam.DeltaHfParameter = 0;
                        // modulTemp is the mean normal module derived from the outer transverse
                        // one. The next statement is the same inverse W formula written with that
                        // module, and the dedendum shift is always zero here.
                        double modulTemp = (gearModule - coefficientKl * faceWidth / planeGearTeethNumber) * Math.Cos(meanSpiraleAngle);
                        wParam.ThicknessCorrectiontCoefPinion = (wParam.WheelCutterWParameter - Math.PI / 2 * modulTemp +
                            2 * (basicRack.HaCoefficient + basicRack.RadialGapCoefficient) * Math.Tan(basicRack.NormalPressureAngleRad) * modulTemp) / modulTemp;
                    }
                }

                return wParam;
            }

            /// <summary>
            /// Returns the index of the first list entry exactly equal to the requested module.
            /// When no entry matches, the result is 0, which is indistinguishable from a match on
            /// the first entry. Comparison uses exact double equality.
            /// </summary>
            public static int FindModuleIndex(double selectModuleValue, IList<double> moduleValueVector)
            {
                int tempMN = 0;

                for (int i = 0; i < moduleValueVector.Count(); i++)
                {
                    if (selectModuleValue == moduleValueVector[i])
                    {
                        tempMN = i;
                        break;
                    }
                }

                return tempMN;
            }
            
            /// <summary>
            /// Inverse of OuterConeDisatnceByOuterTransverseModule: 2 * 111.8 / 44.72 = 5.
            /// </summary>
            public static double OuterTransverseModuleCalc(double planeGearTeethNumber, double outerConeDistance) 
            {
                return 2 * outerConeDistance / planeGearTeethNumber;
            }

            /// <summary>
            /// Mean normal module from the outer transverse module. Kl * b / zc is the module drop
            /// from the outer to the mean section, and cos(beta) turns transverse into normal. With
            /// me = 5, Kl * b = 30, zc = 44.72 and 35 degrees this gives (5 - 0.671) * 0.8192 =
            /// 3.546.
            /// </summary>
            public static double MeanNormalModuleCalc(double meanSpiraleAngle, double planeGearTeethNumber, double faceWidth, double outerTransverseModule, double coefficientKl) 
            {
                return (outerTransverseModule - coefficientKl * faceWidth / planeGearTeethNumber) * Math.Cos(meanSpiraleAngle);
            }
        }

        /// <summary>
        /// Output of the W step. The thickness correction and dedendum shift are set together so
        /// that at most one of them absorbs a difference between chosen and raw W, apart from
        /// defaults.
        /// </summary>
        internal class WheelCutterWParametersDefinition
        {
            public double WheelCutterWParameter { get; set; }
            public double ThicknessCorrectiontCoefPinion { get; set; }
            public double DeltaHfParameter { get; set; }
        }

        /// <summary>
        /// Coefficients of the basic rack, expressed relative to the module. Its static methods
        /// derive the dependent coefficients from the independent ones.
        /// </summary>
        internal class BevelGostBasicRack
        {

            public double NormalPressureAngleRad { get; set; }
            public double HaCoefficient { get; set; }
            public double HfCoefficient { get; set; }
            public double RadialGapCoefficient { get; set; }
            public double HWCoefficient { get; set; }
            public BevelDoublePair HiCoefficient { get; set; } = new BevelDoublePair();
            public BevelDoublePair FilletRadiusCoefficient { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Working depth coefficient, ha* + hf* - c*. With ha* = 1, hf* = 1.25 and c* = 0.25 it
            /// is 2.0.
            /// </summary>
            public static double HWCoefficientCalcGost(
                double haCoefficient,
                double hfCoefficient,
                double radialGapCoefficient)
            {
                return hfCoefficient + haCoefficient - radialGapCoefficient;
            }

            /// <summary>
            /// Coefficient of the straight part of the profile depth: total depth minus the height
            /// taken by the fillet radius, which is tan((PI/2 - alpha)/2) * rho * cos(alpha).
            /// Pinion and wheel fillet coefficients are passed one at a time to fill HiCoefficient.
            /// </summary>
            public static double HICoefficientCalcGost(
                double normalPressureAngleRad,
                double haCoefficient,
                double hfCoefficient,
                double filletRadiusCoefficient)
            {
                return haCoefficient + hfCoefficient - Math.Tan((Math.PI / 2 - normalPressureAngleRad) / 2) * filletRadiusCoefficient *
                    Math.Cos(normalPressureAngleRad);
            }

            /// <summary>
            /// Dedendum coefficient as addendum plus radial clearance; 1 + 0.25 = 1.25.
            /// </summary>
            public static double HfCoefficientCalcGost(double haCoefficient, double radialGapCoefficient)
            {
                return haCoefficient + radialGapCoefficient;
            }
        }

        /// <summary>
        /// Per-member results, mostly pinion and wheel pairs, filled by the caller from the static
        /// formulas below, roughly in declaration order, since later formulas take earlier results
        /// as input.
        /// </summary>
        internal class BevelGostPinionWheelParameters
        {
            /// <summary>
            /// Sum of the pinion and wheel dedendum angles, used only by the form II split in
            /// DedendumAngleCalcGost.
            /// </summary>
            public double SummPinionWheelDedendumAngle { get; set; }
            public BevelDoublePair MeanDedendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair MeanNormalThickness { get; set; } = new BevelDoublePair();
            public BevelDoublePair DedendumAngle { get; set; } = new BevelDoublePair();
            public BevelDoublePair CoefficientKa { get; set; } = new BevelDoublePair();
            public BevelDoublePair AddendumAngle { get; set; } = new BevelDoublePair();
            public BevelDoublePair DeltaToOuterAddendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair DeltaToOuterDedendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair DeltaDecreaseMeanAddendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair MeanAddendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterAddendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterDedendum { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterWholeDepth { get; set; } = new BevelDoublePair();
            public BevelDoublePair FaceAngle { get; set; } = new BevelDoublePair();
            public BevelDoublePair RootAngle { get; set; } = new BevelDoublePair();
            public BevelDoublePair MeanPitchDiameter { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterPitchDiameter { get; set; } = new BevelDoublePair();
            public BevelDoublePair OutsideDiameterOfAddendumDae { get; set; } = new BevelDoublePair();
            public BevelDoublePair BDimension { get; set; } = new BevelDoublePair();
            public BevelStandardGeometricalParameters.GostCutterHeadDiameterTable CutterHeadDiameterTable { get; set; } = new BevelStandardGeometricalParameters.GostCutterHeadDiameterTable();

            public static double MeanDedendumCalcGost(
                BevelToothType bevelToothType,
                BevelToothFormTypeGost toothFormType,
                BevelWheelCutterTypeGost wheelCutterType,
                double haCoefficient,
                double radialGapCoefficient,
                double meanNormalModule,
                double offsetCoefPinion,
                double deltaHfParameter,
                double thicknessCorrectiontCoefPinionInitial)
            {
                // The dedendum shift applies only when the cutter is two-sided, the teeth are not straight,
                // and the initial thickness correction is exactly zero, which matches the case in
                // which WheelCutterWParameterNonTable produced a nonzero DeltaHf.
                double dmr;

                if (toothFormType == BevelToothFormTypeGost.Straight)
                {
                    dmr = 0;
                }
                else if (wheelCutterType == BevelWheelCutterTypeGost.TwoSided && thicknessCorrectiontCoefPinionInitial == 0)
                {
                    dmr = deltaHfParameter;
                }
                else
                {
                    dmr = 0;
                }

                // The sign makes the profile shift deepen the wheel and shorten the pinion
                // dedendum. With mn = 4, ha* = 1, c* = 0.25 and x = 0.3, the pinion gets (1.25 -
                // 0.3) * 4 = 3.8 and the wheel (1.25 + 0.3) * 4 = 6.2, plus any shift. Any member
                // type other than Pinion is treated as the wheel.
                double bevelToothTempIndex;
                if (bevelToothType == BevelToothType.Pinion)
                {
                    bevelToothTempIndex = -1;
                }
                else
                {
                    bevelToothTempIndex = 1;
                }

                return (haCoefficient + radialGapCoefficient + bevelToothTempIndex * offsetCoefPinion) * meanNormalModule + dmr;
            }

            /// <summary>
            /// Pinion mean normal thickness: half a pitch widened by the profile shift term 2x
            /// tan(alpha) and the thickness correction, all times the module. With mn = 4, x = 0.3,
            /// tan 0.364 and no correction it is (1.5708 + 0.218) * 4 = 7.156.
            /// </summary>
            public static double MeanNormalThicknessPinionCalcGost(
                double normalPressureAngleRad,
                double meanNormalModule,
                double offsetCoefPinion,
                double thicknessCorrectiontCoefPinion)
            {
                return ((Math.PI / 2) + 2 * offsetCoefPinion * Math.Tan(normalPressureAngleRad) + thicknessCorrectiontCoefPinion) * meanNormalModule;
            }

            //Определяем среднюю нормальную толщину зуба колеса
            public static double MeanNormalThicknessWheelCalcGost(double meanNormalModule, double meanNormalThicknessPinion)
            {
                // The wheel takes the rest of the normal pitch, so pinion and wheel thicknesses
                // always sum to PI * mn; with the values above the wheel gets 12.566 - 7.156 =
                // 5.410.
                return Math.PI * meanNormalModule - meanNormalThicknessPinion;
            }

            /// <summary>
            /// Returns a nonzero sum only for form II; every other form gives 0, which makes the
            /// form II split in DedendumAngleCalcGost the only consumer.
            /// </summary>
            public static double SummPinionWheelDedendumAngleCalcGost(
                BevelDepthwiseTaperGost form,
                double meanSpiraleAngle,
                double meanConeDistance,
                double normalPressureAngleRad,
                double planeGearTeethNumber,
                double cutterHeadDiameter)
            {
                if (form == BevelDepthwiseTaperGost.FormII)
                {
                    // Exact zero is handled apart because the general formula divides by
                    // sin(beta). Since tan(beta) / sin(beta) = 1 / cos(beta) tends to 1 and the
                    // cutter factor tends to 1 as beta goes to 0, this branch gives the limit of
                    // the general one.
                    if (meanSpiraleAngle == 0)
                    {
                        return Math.PI / (planeGearTeethNumber * Math.Tan(normalPressureAngleRad));
                    }
                    else
                    {
                        // The factor (1 - 2 * Rm * sin(beta) / d0) ties the sum to the cutter head
                        // diameter. A cutter diameter of exactly 2 * Rm * sin(beta) makes the sum
                        // zero.
                        return Math.PI * Math.Tan(meanSpiraleAngle) / (planeGearTeethNumber * Math.Tan(normalPressureAngleRad)) *
                                (1 - 2 * meanConeDistance * Math.Sin(meanSpiraleAngle) / cutterHeadDiameter) / Math.Sin(meanSpiraleAngle);
                    }
                }
                else
                {
                    return 0;
                }
            }

            public static BevelDoublePair DedendumAngleCalcGost(
                BevelDepthwiseTaperGost form,
                BevelDoublePair meanDedendum,
                double meanConeDistance,
                double normalPressureAngleRad,
                double offsetCoefPinion,
                double summPinionWheelDedendumAnglem)
            {
                // Angles are in radians. A form outside the three handled ones leaves both angles
                // at the BevelDoublePair defaults.
                BevelDoublePair dedendumAngle = new BevelDoublePair();

                // Form I makes each dedendum angle the ratio of mean dedendum to mean cone
                // distance, in radians and without an arctangent. If form matches no branch, both
                // angles stay at the BevelDoublePair defaults.
                if (form == BevelDepthwiseTaperGost.FormI)
                {
                    dedendumAngle.Pinion = meanDedendum.Pinion / meanConeDistance;
                    dedendumAngle.Wheel = meanDedendum.Wheel / meanConeDistance;
                }
                else if (form == BevelDepthwiseTaperGost.FormII)
                {
                    // Form II gives the pinion a share of 0.5 - 2x tan(alpha) / PI of the sum and
                    // the wheel the remainder, so the shares total the sum. With x = 0.3 and tan
                    // 0.364 the pinion share is 0.5 - 0.0695 = 0.4305.
                    dedendumAngle.Pinion = summPinionWheelDedendumAnglem * (0.5 - 2 * offsetCoefPinion * Math.Tan(normalPressureAngleRad) / Math.PI);
                    dedendumAngle.Wheel = summPinionWheelDedendumAnglem - dedendumAngle.Pinion;
                }
                else if (form == BevelDepthwiseTaperGost.FormIII)
                {
                    dedendumAngle.Pinion = 0;
                    dedendumAngle.Wheel = 0;
                }

                return dedendumAngle;
            }

            public static BevelDoublePair AddendumAngleCalcGost(
                BevelDepthwiseTaperGost form,
                BevelDoublePair dedendumAngle,
                BevelDoublePair coafficientKa)
            {
                // As in DedendumAngleCalcGost, an unhandled form leaves both angles at the
                // defaults.
                BevelDoublePair addendumAngle = new BevelDoublePair();

                if (form == BevelDepthwiseTaperGost.FormI)
                {
                    // In form I each member's addendum angle equals its mate's dedendum angle,
                    // which keeps the clearance uniform along the face. Form II scales that mate
                    // angle by Ka.
                    addendumAngle.Pinion = dedendumAngle.Wheel;
                    addendumAngle.Wheel = dedendumAngle.Pinion;
                }
                else if (form == BevelDepthwiseTaperGost.FormII)
                {
                    addendumAngle.Pinion = coafficientKa.Pinion * dedendumAngle.Wheel;
                    addendumAngle.Wheel = coafficientKa.Wheel * dedendumAngle.Pinion;
                }
                else if (form == BevelDepthwiseTaperGost.FormIII)
                {
                    addendumAngle.Pinion = 0;
                    addendumAngle.Wheel = 0;
                }

                return addendumAngle;
            }

            /// <summary>
            /// Computes an addendum angle from the equivalent gear at the mean section. Passing 1
            /// and 1 as the mean and current cone distances makes the scaling factor 1, so the
            /// equivalent diameter is that of the mean section. The top pressure and spiral angles
            /// feed the tip thickness coefficient Sftha, which enters two of the three terms.
            /// </summary>
            public static double AddendumAngleCalcGostByAnnex4(
                double meanNormalModule,
                double addendumCoeff_haStar,
                double teethNumber,
                double normalPressureAngleRad,
                double pitchAngle,
                double meanSpiraleAngle,
                double meanConeDistance,
                double meanNormalThickness,
                double offsetCoef_xn,
                double planeGearTeethNumber_zc,
                double cutterHeadDiameter_d0)
            {
                double equivDividingTeethNumber_zv = BevelGostEquivalentParamCalc.EquivTeethNumber(teethNumber, pitchAngle);
                double equivMeanWorkingDiameter_dv = BevelGostEquivalentParamCalc.AdjustedEquivPitchDiameter(equivDividingTeethNumber_zv, meanNormalModule, meanSpiraleAngle, 1, 1);
                // Mean addendum of the member, (ha* + xn) * mn, with no taper correction; for ha*
                // = 1, xn = 0.3 and mn = 4 it is 5.2.
                double meanAddendum_ha = (addendumCoeff_haStar + offsetCoef_xn) * meanNormalModule;
                double equivMeanTopDiameter_dva = BevelGostEquivalentParamCalc.EquivTopDiameterCalc(equivMeanWorkingDiameter_dv, meanAddendum_ha);
                double transversePressureAngle_alfat = BevelGostAdjustedParamCalc.AdjustedTransversePressureAngle(normalPressureAngleRad, meanSpiraleAngle);
                double equivTopPressureAngle_Alfava = BevelGostEquivalentParamCalc.EquivTopPressureAngleCalc(transversePressureAngle_alfat, equivMeanWorkingDiameter_dv, equivMeanTopDiameter_dva);
                double equivTopSpiraleAngle_beta_va = BevelGostEquivalentParamCalc.EquivTopSpiraleAngleCalc(meanSpiraleAngle, equivMeanWorkingDiameter_dv, equivMeanTopDiameter_dva);
                double equivNormalThicknessCoeff_Sftha = BevelGostEquivalentParamCalc.EquivNormalThicknessCoeffCalc(meanNormalModule, meanNormalThickness, meanSpiraleAngle,
                    transversePressureAngle_alfat, equivTopPressureAngle_Alfava, equivTopSpiraleAngle_beta_va, equivMeanWorkingDiameter_dv, equivMeanTopDiameter_dva);

                // tan(alpha_va) * cos(beta_va) is the divisor of the two Sftha terms in the return
                // expression.
                double xCoefNonAddedDedendum = Math.Tan(equivTopPressureAngle_Alfava) * Math.Cos(equivTopSpiraleAngle_beta_va);
                // The first two terms carry the cutter factor (1 - 2 * Rm * sin(beta) / d0) and
                // the third does not. All three are divided by zc, so the angle shrinks as the
                // plane gear teeth number grows.
                return 2 * (addendumCoeff_haStar + offsetCoef_xn) / (planeGearTeethNumber_zc * Math.Cos(meanSpiraleAngle)) *
                    (1 - 2 * meanConeDistance * Math.Sin(meanSpiraleAngle) / cutterHeadDiameter_d0) +
                    equivNormalThicknessCoeff_Sftha * (1 - 2 * meanConeDistance * Math.Sin(meanSpiraleAngle) / cutterHeadDiameter_d0) /
                    (planeGearTeethNumber_zc * Math.Cos(meanSpiraleAngle) * xCoefNonAddedDedendum) + equivNormalThicknessCoeff_Sftha * Math.Cos(meanSpiraleAngle) /
                    (planeGearTeethNumber_zc * xCoefNonAddedDedendum) * (1 - equivNormalThicknessCoeff_Sftha / (Math.PI / 2 - 2 * addendumCoeff_haStar * Math.Tan(normalPressureAngleRad)));
            }

            public static double DeltaToOuterAddendumCalcGost(BevelDepthwiseTaperGost form, double leDimension, double addendumAngle)
            {
                if (form == BevelDepthwiseTaperGost.FormI ||
                    form == BevelDepthwiseTaperGost.FormII)
                {
                    // Form I and form II grow the addendum outward along the face by Le *
                    // tan(angle). Form III has parallel depth, so nothing is added.
                    return leDimension * Math.Tan(addendumAngle);
                }
                else
                {
                    return 0;
                }
            }

            public static double DeltaToOuterDedendumCalcGost(BevelDepthwiseTaperGost form, double leDimension, double dedendumAngle)
            {
                if (form == BevelDepthwiseTaperGost.FormI ||
                    form == BevelDepthwiseTaperGost.FormII)
                {
                    return leDimension * Math.Tan(dedendumAngle);
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Only form II lowers the mean addendum. The drop is (b - Le) times the gap between
            /// the mate's dedendum angle tangent and this member's addendum angle tangent, so it is
            /// positive when Ka below 1 makes the addendum angle smaller than the mate's dedendum
            /// angle.
            /// </summary>
            public static BevelDoublePair DeltaDecreaseMeanAddendumCalcGost(
                BevelDepthwiseTaperGost form,
                BevelDoublePair addendumAngle,
                BevelDoublePair dedendumAngle,
                double faceFidth,
                double leDimension)
            {
                BevelDoublePair deltaDecreaseMeanAddendum_ha = new BevelDoublePair();

                if (form == BevelDepthwiseTaperGost.FormII)
                {
                    deltaDecreaseMeanAddendum_ha.Pinion = (faceFidth - leDimension) * (Math.Tan(dedendumAngle.Wheel) - Math.Tan(addendumAngle.Pinion));
                    deltaDecreaseMeanAddendum_ha.Wheel = (faceFidth - leDimension) * (Math.Tan(dedendumAngle.Pinion) - Math.Tan(addendumAngle.Wheel));
                }
                else
                {
                    deltaDecreaseMeanAddendum_ha.Pinion = 0;
                    deltaDecreaseMeanAddendum_ha.Wheel = 0;
                }
                return deltaDecreaseMeanAddendum_ha;
            }

            /// <summary>
            /// The pinion adds and the wheel subtracts the profile shift, each less its form II
            /// drop. With ha* = 1, x = 0.3, mn = 4 and no drop this gives 5.2 and 2.8.
            /// </summary>
            public static BevelDoublePair MeanAddendumCalcGost(
                double haCoefficient,
                double meanNormalModule,
                double offsetCoefPinion,
                BevelDoublePair deltaDecreaseMeanAddendum)
            {
                return new BevelDoublePair
                {
                    Pinion = (haCoefficient + offsetCoefPinion) * meanNormalModule - deltaDecreaseMeanAddendum.Pinion,
                    Wheel = (haCoefficient - offsetCoefPinion) * meanNormalModule - deltaDecreaseMeanAddendum.Wheel
                };
            }

            public static double OuterAddendumCalcGost(BevelDepthwiseTaperGost form, double meanAddendum, double deltaToOuterAddendum)
            {
                if (form == BevelDepthwiseTaperGost.FormI ||
                    form == BevelDepthwiseTaperGost.FormII)
                {
                    return meanAddendum + deltaToOuterAddendum;
                }
                else
                {
                    return meanAddendum;
                }
            }

            /// <summary>
            /// Same rule as OuterAddendumCalcGost, applied to the dedendum and its outer delta.
            /// </summary>
            public static double OuterDedendumCalcGost(BevelDepthwiseTaperGost form, double meanDedendum, double deltaToOuterDedendum)
            {
                if (form == BevelDepthwiseTaperGost.FormI ||
                    form == BevelDepthwiseTaperGost.FormII)
                {
                    return meanDedendum + deltaToOuterDedendum;
                }
                else
                {
                    return meanDedendum;
                }
            }

            /// <summary>
            /// Outer whole depth is the sum of outer addendum and outer dedendum, computed for each
            /// member separately.
            /// </summary>
            public static BevelDoublePair OuterWholeDepthCalcGost(BevelDoublePair outerAddendum, BevelDoublePair outerDedendum)
            {
                return new BevelDoublePair
                {
                    Pinion = outerAddendum.Pinion + outerDedendum.Pinion,
                    Wheel = outerAddendum.Wheel + outerDedendum.Wheel
                };
            }

            public static double FaceAngleCalcGost(BevelDepthwiseTaperGost form, double pitchAngle, double addendumAngle)
            {
                if (form == BevelDepthwiseTaperGost.FormI ||
                    form == BevelDepthwiseTaperGost.FormII)
                {
                    return pitchAngle + addendumAngle;
                }
                else
                {
                    return pitchAngle;
                }
            }

            public static double RootAngleCalcGost(BevelDepthwiseTaperGost form, double pitchAngle, double dedendumAngle)
            {
                if (form == BevelDepthwiseTaperGost.FormI ||
                    form == BevelDepthwiseTaperGost.FormII)
                {
                    return pitchAngle - dedendumAngle;
                }
                else
                {
                    return pitchAngle;
                }
            }

            /// <summary>
            /// Mean pitch diameter, mn * z / cos(beta): 4 * 20 / 0.8192 = 97.66 for the pinion in
            /// the running example.
            /// </summary>
            public static double MeanPitchDiameterCalcGost(double meanNormalModule, double meanSpiraleAngle, double teethNumber)
            {
                return meanNormalModule * teethNumber / Math.Cos(meanSpiraleAngle);
            }

            /// <summary>
            /// Outer pitch diameter, me * z: 5 * 20 = 100 for the pinion.
            /// </summary>
            public static double OuterPitchDiameterCalcGost(double outerTransverseModule, double teethNumber)
            {
                return outerTransverseModule * teethNumber;
            }

            /// <summary>
            /// Outer tip diameter adds the outer addendum projected onto the radial direction
            /// twice. With de = 100, hae = 5 and a 26.57 degree pitch angle it is 100 + 2 * 5 *
            /// 0.8944 = 108.94.
            /// </summary>
            public static double OutsideDiameterOfAddendumDaeCalcGost(double pitchAngle, double outerAddendum, double outerPitchDiameter) 
            {
                return outerPitchDiameter + 2 * outerAddendum * Math.Cos(pitchAngle);
            }

            /// <summary>
            /// Axial distance of the outer tip circle from the cone apex. With Re = 111.8, hae = 5
            /// and 26.57 degrees it is 111.8 * 0.8944 - 5 * 0.4472 = 97.76.
            /// </summary>
            public static double BDimensionCalcGost(double pitchAngle, double outerConeDistance, double outerAddendum) 
            {
                return outerConeDistance * Math.Cos(pitchAngle) - outerAddendum * Math.Sin(pitchAngle);
            }
        }

        /// <summary>
        /// Values at an arbitrary cone distance R along the face, obtained by scaling or tapering
        /// the mean or outer values.
        /// </summary>
        internal class BevelGostAdjustedParamCalc
        {
            /// <summary>
            /// Spiral angle at cone distance R for a cutter of the given diameter. At R equal to
            /// the mean cone distance the second term vanishes and the mean angle comes back
            /// unchanged. Math.Asin returns NaN when the summed argument leaves [-1, 1].
            /// </summary>
            public static double AdjustedSpiraleAngle(
                double cutterHeadDiameter, 
                double meanSpiraleAngle,
                double meanConeDistance,
                double currentConeDistance)
            {
                return Math.Asin(Math.Sin(meanSpiraleAngle) * meanConeDistance / currentConeDistance +
                     (currentConeDistance / meanConeDistance - meanConeDistance / currentConeDistance) * meanConeDistance / cutterHeadDiameter);
            }

            public static BevelDoublePair AdjustedTransverseToothThickness(
                BevelWheelCutterTypeGost typeCutter, 
                BevelDoublePair meanNormalThickness,
                double wheelCutterWParameter,
                double normalPressureAngleRad,
                double meanNormalModule,
                double meanSpiraleAngle,
                double meanConeDistance,
                double outerConeDistance,
                double outerDedendumWheel,
                double dedendumAngleWheel,
                double currentSpiraleAngle,
                double currentConeDistance)
            {
                BevelDoublePair adjustedTransverseToothThickness = new BevelDoublePair();

                // A one-sided cutter scales the mean transverse thickness linearly with cone
                // distance. A two-sided cutter builds the pinion thickness from W and the wheel
                // dedendum at that section. The wheel then takes the remaining pitch, so the two
                // always sum to one transverse pitch at R. For any other cutter type both values
                // stay at the defaults.
                if (typeCutter == BevelWheelCutterTypeGost.OneSided)
                {
                    adjustedTransverseToothThickness.Pinion = currentConeDistance / meanConeDistance * (
                        meanNormalThickness.Pinion / Math.Cos(meanSpiraleAngle));

                    adjustedTransverseToothThickness.Wheel = currentConeDistance / meanConeDistance * (
                        meanNormalThickness.Wheel / Math.Cos(meanSpiraleAngle));
                }
                else if (typeCutter == BevelWheelCutterTypeGost.TwoSided)
                {
                    // Distance back from the outer section to R; the wheel dedendum at R is
                    // tapered by it as in AdjustedDedendum.
                    double bufValue = outerConeDistance - currentConeDistance;
                    adjustedTransverseToothThickness.Pinion = (wheelCutterWParameter + 2 * (outerDedendumWheel - bufValue * Math.Tan(dedendumAngleWheel)) * Math.Tan(normalPressureAngleRad)) / Math.Cos(currentSpiraleAngle);
                    adjustedTransverseToothThickness.Wheel = Math.PI * meanNormalModule / Math.Cos(meanSpiraleAngle) *
                        (currentConeDistance / meanConeDistance) - adjustedTransverseToothThickness.Pinion;
                }
                return adjustedTransverseToothThickness;
            }

            /// <summary>
            /// Transverse pressure angle from the normal one at spiral angle beta: atan(0.364 /
            /// 0.8192) = 23.96 degrees for 20 and 35 degrees.
            /// </summary>
            public static double AdjustedTransversePressureAngle(double normalPressureAngleRad, double currentSpiraleAngle)
            {
                return Math.Atan(Math.Tan(normalPressureAngleRad) / Math.Cos(currentSpiraleAngle));
            }

            /// <summary>
            /// Dedendum at R, tapered linearly back from the outer value by (Re - R) * tan(dedendum
            /// angle). At R = Re the outer value is returned, and a zero angle gives constant
            /// depth.
            /// </summary>
            public static double AdjustedDedendum(double outerDedendum, double dedendumAngle, double outerConeDistance, double currentConeDistance)
            {
                double bufValue = outerConeDistance - currentConeDistance;
                return outerDedendum - bufValue * Math.Tan(dedendumAngle);
            }

            /// <summary>
            /// Same taper as AdjustedDedendum, applied to the addendum with the addendum angle.
            /// </summary>
            public static double AdjustedAddendum(double outerAddendum, double addendumAngle, double outerConeDistance, double currentConeDistance)
            {
                double bufValue = outerConeDistance - currentConeDistance;
                return outerAddendum - bufValue * Math.Tan(addendumAngle);
            }

            /// <summary>
            /// Transverse module grows linearly with R; at R = Re it equals
            /// OuterTransverseModuleCalc, for example 2 * 111.8 / 44.72 = 5.
            /// </summary>
            public static double AdjustedTransverseModule(double planeGearTeethNumber, double currentConeDistance)
            {
                return 2 * currentConeDistance / planeGearTeethNumber;
            }

            /// <summary>
            /// Normal module at R uses the spiral angle at that same R, which the caller gets from
            /// AdjustedSpiraleAngle.
            /// </summary>
            public static double AdjustedNormalModule(double planeGearTeethNumber, double currentSpiraleAngle, double currentConeDistance)
            {
                return AdjustedTransverseModule(planeGearTeethNumber, currentConeDistance) * Math.Cos(currentSpiraleAngle);
            }
        }

        /// <summary>
        /// Equivalent spur gear quantities. The NaN guards on the top angles return 0 instead of
        /// propagating.
        /// </summary>
        internal class BevelGostEquivalentParamCalc
        {
            //Формула (231) в документе
            public static double EquivTeethNumber(double teethNumber, double pitchAngle)
            {
                // For z = 20 and a 26.57 degree pitch angle, 20 / 0.8944 = 22.36.
                return teethNumber / Math.Cos(pitchAngle);
            }

            //Скорректированный эквивалентный средний делительный диаметр
            //Вычисляем для тех участков линии зубцов, для которых рассматривает нормальный модуль и угол спирали
            public static double AdjustedEquivPitchDiameter(double equivTeethNumber,
                double meanNormalModule,
                double meanSpiraleAngle,
                double meanConeDisatnce,
                double currentConeDistance)
            {
                // At R equal to the mean cone distance the last factor is 1.
                // AddendumAngleCalcGostByAnnex4 gets that by passing 1 for both distances.
                return equivTeethNumber  * meanNormalModule / Math.Cos(meanSpiraleAngle) * (currentConeDistance / meanConeDisatnce);
            }

            //Скорректированный эквивалентный диаметр основной окружности
            public static double AdjustedEquivBaseDiameter(double currentTransversePressureAngle, double currentPitchDiameter) 
            {
                // Base diameter is the pitch diameter times cos of the transverse pressure angle
                // at R.
                return currentPitchDiameter * Math.Cos(currentTransversePressureAngle);
            }

            //Скорректированный эквивалентный диаметр вершин зубцов

            public static double AdjustedEquivTipDiameter(double currentEquivPitchDiameter, double currentAddendum) 
            {
                // Tip diameter adds twice the addendum; the result is the same as
                // EquivTopDiameterCalc, taken here at an arbitrary section.
                return currentEquivPitchDiameter + 2 * currentAddendum;
            }

            //Скорректированный эквивалентный диаметр впадин зубцов

            public static double AdjustedEquivBottomDiameter(double currentEquivPitchDiameter, double currentDedendum) 
            {
                // Root diameter subtracts twice the dedendum at R.
                return currentEquivPitchDiameter - 2 * currentDedendum;
            }

            //Формула (233) в документе
            public static double EquivTopDiameterCalc(double equivPitchDiameter_dvt, double meanAddendum_ha)
            {
                // Mean equivalent tip diameter; with dv = 97.66 and ha = 5.2 it is 108.06.
                return equivPitchDiameter_dvt + 2 * meanAddendum_ha;
            }

            //Вычисляем эквивалентный угол профиля на вершине головки 236
            public static double EquivTopPressureAngleCalc(double equivTanPressureAngle_alfat, double equivPitchDiameter_dvt, double equivTopDiameter_davt)
            {
                // The Acos argument exceeds 1 when the tip diameter is smaller than the base
                // diameter, giving NaN, which is replaced by 0.
                double angle = Math.Acos(equivPitchDiameter_dvt * Math.Cos(equivTanPressureAngle_alfat) / equivTopDiameter_davt);
                if (double.IsNaN(angle) || double.IsInfinity(angle))
                {
                    angle = 0;
                }
                return angle;
            }

            //Вычисляем эквивалентный угол спирали на вершине головки 237

            public static double EquivTopSpiraleAngleCalc(double meanSpiraleAngle, double equivPitchDiameter_dvt, double equivTopDiameter_davt)
            {
                // The spiral angle at the tip grows with the diameter ratio. A zero pitch diameter
                // yields a NaN or infinite ratio, and a NaN result is replaced by 0.
                double angle = Math.Atan(equivTopDiameter_davt * Math.Tan(meanSpiraleAngle) / equivPitchDiameter_dvt);
                if (double.IsNaN(angle) || double.IsInfinity(angle))
                {
                    angle = 0;
                }
                return angle;
            }

            // Необходимо вычислить эквивалентный средний коэффициент исходного контура на вершине 238

            public static double EquivNormalThicknessCoeffCalc(double meanNormalModule, double meanNormalThickness, double meanSpiraleAngle, double equivTanPressureAngle_alfat,
                double equivTopPressureAngle_Alfata, double topSpiraleAngle_betana, double equivPitchDiameter_dvt, double equivTopDiameter_davt) 
            {
                // Combines the mean normal thickness with the difference of the Inv helper at the
                // pitch and tip angles, then scales by the tip to module ratio and cos of the tip
                // spiral angle.
                return equivTopDiameter_davt / meanNormalModule * (meanNormalThickness / (equivPitchDiameter_dvt * Math.Cos(meanSpiraleAngle)) +
                            TFlex.Gears.Cylindrical.Calculation.Inv.CalculateInv(equivTanPressureAngle_alfat) -
                            TFlex.Gears.Cylindrical.Calculation.Inv.CalculateInv(equivTopPressureAngle_Alfata)) *
                            Math.Cos(topSpiraleAngle_betana);
            }
        }

        /// <summary>
        /// Contact ratios of the pair: transverse, face and total. The static methods compute them
        /// and the properties store the results.
        /// </summary>
        internal class BevelGostOverlapCoefficients
        {
            public double TransverseOverlapCoefficient { get; set; }
            public double RatioOverlapCoefficient { get; set; }
            public double TotalOverlapCoefficient { get; set; }

            /// <summary>
            /// Transverse ratio as the pinion and wheel tip parts minus the shared pitch part, so
            /// EpsilonAB is called once for each member.
            /// </summary>
            public static double TransverseOverlapCoefficientCalcGost(double epsilonA, double epsilonB, double epsilonC)
            {
                return epsilonA + epsilonB - epsilonC;
            }

            /// <summary>
            /// One member's contribution: the tip radius term minus the base radius term under a
            /// square root, in module units, divided by PI * cos(alpha_t). A tip radius below the
            /// base radius makes Math.Sqrt return NaN.
            /// </summary>
            public static double EpsilonAB(double meanNormalModule, double meanSpiraleAngle, double normalPressureAngleRad, double meanAddendum, double equivTeethNumber)
            {
                double transverseProfileAngleAlpha = BevelGostAdjustedParamCalc.AdjustedTransversePressureAngle(normalPressureAngleRad, meanSpiraleAngle);
                return Math.Sqrt(Math.Pow((equivTeethNumber / 2 + meanAddendum * Math.Cos(meanSpiraleAngle) / meanNormalModule), 2) -
                                                            Math.Pow((equivTeethNumber * Math.Cos(transverseProfileAngleAlpha) / 2), 2)) /
                                                            (Math.PI * Math.Cos(transverseProfileAngleAlpha));
            }

            /// <summary>
            /// Shared part subtracted once: (zv1 + zv2) * tan(alpha_t) / (2 * PI), using the same
            /// transverse angle as EpsilonAB.
            /// </summary>
            public static double EpsilonC(double meanSpiraleAngle, double normalPressureAngleRad, double equivTeethNumberPinion, double equivTeethNumberWheel)
            {
                double transverseProfileAngleAlpha = BevelGostAdjustedParamCalc.AdjustedTransversePressureAngle(normalPressureAngleRad, meanSpiraleAngle);
                return (equivTeethNumberPinion + equivTeethNumberWheel) * Math.Tan(transverseProfileAngleAlpha) / (2 * Math.PI);
            }

            /// <summary>
            /// Face contact ratio, b * sin(beta) / (PI * mn). With b = 30, 35 degrees (sin 0.5736)
            /// and mn = 4 it is 17.21 / 12.566 = 1.37; straight teeth give 0.
            /// </summary>
            public static double RatioOverlapCoefficientCalcGost(double faceWidth, double meanNormalModule, double meanSpiraleAngle)
            {
                return faceWidth * Math.Sin(meanSpiraleAngle) / (Math.PI * meanNormalModule);
            }

            /// <summary>
            /// Localised contact combines the two ratios as a root sum of squares; every other
            /// contact type adds them. For 1.3 and 1.37 that is 1.889 against 2.67.
            /// </summary>
            public static double TotalOverlapCoefficientCalcGost(BevelContactSurfaceType contactSurfaceType, double transverseOverlapCoefficient, double ratioOverlapCoefficient)
            {
                if (contactSurfaceType == BevelContactSurfaceType.Localisation)
                {
                    return Math.Sqrt(Math.Pow(transverseOverlapCoefficient, 2) + Math.Pow(ratioOverlapCoefficient, 2));
                }
                else
                {
                    return transverseOverlapCoefficient + ratioOverlapCoefficient;
                }
            }
        }

        /// <summary>
        /// Extra diameters built like the outer ones, using the root, inner pitch, inner tip and
        /// inner root of each member.
        /// </summary>
        internal class BevelGostAdditioanlParamByAnalogy
        {
            /// <summary>
            /// Outer root diameter subtracts the projected outer dedendum twice, the counterpart of
            /// the tip formula.
            /// </summary>
            public static double OutsideDiameterOfDedendumDfe(double pitchAngle, double outerDedendeum, double pitchOutsideDiameter) 
            {
                return pitchOutsideDiameter - 2 * outerDedendeum * Math.Cos(pitchAngle);
            }

            /// <summary>
            /// Inner pitch diameter at cone distance Re - b. With Re = 111.8, b = 30 and sin 0.4472
            /// it is 2 * 81.8 * 0.4472 = 73.16. A zero face width gives the outer pitch diameter, 2
            /// * 111.8 * 0.4472 = 100.
            /// </summary>
            public static double InnerPitchDiameter(double faceWidth,
                double pitchAngle,
                double outerConeDistance) 
            {
                return 2 * (outerConeDistance - faceWidth) * Math.Sin(pitchAngle);
            }

            /// <summary>
            /// Inner root diameter, with the inner dedendum projected radially by cos of the pitch
            /// angle.
            /// </summary>
            public static double InsideDiameterOfDedendumDfi(double pitchAngle,
                double innerDedendeum,
                double pitchInsideDiameter) 
            {
                return pitchInsideDiameter - 2 * innerDedendeum * Math.Cos(pitchAngle);
            }

            /// <summary>
            /// Inner tip diameter, the inner counterpart of OutsideDiameterOfAddendumDaeCalcGost.
            /// </summary>
            public static double InsideDiameterOfAddendumDai(double pitchAngle,
                double innerAddendum,
                double pitchInsideDiameter) 
            {
                return pitchInsideDiameter + 2 * innerAddendum * Math.Cos(pitchAngle);
            }
        }
    }
}
