/*
 * Computes the circular tooth and space thickness of a bevel or hypoid pinion and wheel at a
 * chosen section, given by its cone distance and spiral angle, and turns each thickness into a
 * chord, a chord height and a corrected cone distance. ConeToothAndSpaceChord picks a thickness
 * deviation from the tolerance mode and gets transverse tooth and space thicknesses by the ISO
 * 23509, GOST or DIN 3971 route. It then passes each pair to ThicknessParametersCalc, which
 * applies the arc-to-chord geometry. The ISO route depends on the helpers below for the section's
 * normal module, modification coefficient and averaged pressure angle. All methods are static and
 * keep no state, and pinion and wheel values travel together in BevelDoublePair objects.
 */
using System;
using TFlex.Gears.Plugin.Bevel;
namespace TFlex.Gears.Plugin
{
    class BevelCircularConeChordParametersCalc
    {
        /// <summary>
        /// Method: Returns all parameters of the tooth and space thickness chord parameterization
        /// </summary>
        /// <param name="typeModelData">Class with common parameters for work</param>
        /// <param name="geomParam">General geometric parameters</param>
        /// <param name="currentSourseSpiraleAngle">Variable slope angle with a topographic scaling effect</param>
        /// <returns></returns>
        public static BevelToothAndSpaceChordParameters ConeToothAndSpaceChord(BevelTypeModelData typeModelData,
            BevelStandardGeometricalParameters geomParam,
            BevelDoublePair currentSourseSpiraleAngle,
            BevelDoublePair currentSourseConeDistance,
            BevelDoublePair currentSourseTransverseThicknessScale,
            BevelMeanNormalCircularToothThicknessDeviations thicknessNormalDeviations)
        {
            var chord = new BevelToothAndSpaceChordParameters();

            // Any mode other than Nominal turns this flag on. Only the DIN route reads it, passing
            // it with the deviation to the DIN adjusted thickness helpers.
            var keyWithTolerance = false;
            if (typeModelData.DeviationCalculationType != ToleranceCalcType.Nominal)
            {
                keyWithTolerance = true;
            }

            // Both members start at 0, so a deviation type that none of the four checks below
            // matches adds nothing, just like Nominal.
            var currentNormalDeviation = new BevelDoublePair();

            if (typeModelData.DeviationCalculationType == ToleranceCalcType.Nominal)
            {
                currentNormalDeviation.Pinion = 0;
                currentNormalDeviation.Wheel = 0;
            }

            if (typeModelData.DeviationCalculationType == ToleranceCalcType.Upper)
            {
                currentNormalDeviation.Pinion = thicknessNormalDeviations.UpperDeviation.Pinion;
                currentNormalDeviation.Wheel = thicknessNormalDeviations.UpperDeviation.Wheel;
            }

            if (typeModelData.DeviationCalculationType == ToleranceCalcType.Middle)
            {
                currentNormalDeviation.Pinion = thicknessNormalDeviations.MiddleDeviation.Pinion;
                currentNormalDeviation.Wheel = thicknessNormalDeviations.MiddleDeviation.Wheel;
            }

            if (typeModelData.DeviationCalculationType == ToleranceCalcType.Lower)
            {
                currentNormalDeviation.Pinion = thicknessNormalDeviations.LowerDeviation.Pinion;
                currentNormalDeviation.Wheel = thicknessNormalDeviations.LowerDeviation.Wheel;
            }

            var currentTranverseCircularThickness = new BevelDoublePair();
            var currentNormalCircularToothThickness = new BevelDoublePair();
            var currentMeanTansverseCircularSpaceThickness = new BevelDoublePair();

            // BevelDoublePair is a class, so the absolute values are written back into the
            // caller's object and the caller sees positive spiral angles after this call. The
            // sine-based limit pressure angle computed further down also uses these absolute
            // values.
            currentSourseSpiraleAngle.Pinion = Math.Abs(currentSourseSpiraleAngle.Pinion);
            currentSourseSpiraleAngle.Wheel = Math.Abs(currentSourseSpiraleAngle.Wheel);

            // Only the per-section mode computes thicknesses. For any other mode, or a standard
            // other than the three handled, the thickness pairs stay 0. For a non-zero cone
            // distance, chords and chord heights then come out 0 and the corrected cone distance
            // equals the input.
            if (typeModelData.ToothSpaceCalcType == BevelThicknessAngleToothCalcVariants.InEachSection)
            {
                // Гост, изо
                if (typeModelData.StadardType == CalcStandard.ISO23509 || typeModelData.StadardType == CalcStandard.Gost19624_74_19326_73)
                {
                    // ISO route: one pressure angle, the mean of the drive and coast generated
                    // angles at this section, feeds the normal thickness formula for both members.
                    // The accuracy helper's deviation term, built from the selected deviation and
                    // this section's cone distance and spiral angle, is added on top.
                    if (typeModelData.StadardType == CalcStandard.ISO23509)
                    {
                        // Normal pressure angle
                        var meanNormalPressureAngle = CurrentNormalPressureAngle(typeModelData, geomParam,
                            currentSourseConeDistance, currentSourseSpiraleAngle);

                        // Normal tooth thickness (ISO)
                        currentNormalCircularToothThickness.Pinion = CurrentNormalCircularToothThicknessCalculationISO(geomParam, BevelToothType.Pinion, geomParam.Thickness.ProfileShiftCoefficient.Pinion, geomParam.Thickness.ThicknessModificationCoefficientTheoretical,
                                meanNormalPressureAngle, currentSourseConeDistance, currentSourseSpiraleAngle, geomParam.Thickness.Backlash.MeanTransverseBacklash, currentSourseTransverseThicknessScale.Pinion) +
                            BevelIsoAccuracyThicknessCalc.ByCurrentConeAndAngleRecalculationNormalParam(geomParam.ConeDistance.MeanPitchConeDistance.Pinion, geomParam.Angles.MeanSpiralAngle.Pinion,currentSourseConeDistance.Pinion,currentSourseSpiraleAngle.Pinion,currentNormalDeviation.Pinion);

                        // Inside the ISO helper, the Wheel tooth type negates the profile shift
                        // and theoretical modification terms. The backlash term reduces both
                        // members alike.
                        currentNormalCircularToothThickness.Wheel = CurrentNormalCircularToothThicknessCalculationISO(geomParam, BevelToothType.Wheel, geomParam.Thickness.ProfileShiftCoefficient.Pinion, geomParam.Thickness.ThicknessModificationCoefficientTheoretical,
                            meanNormalPressureAngle, currentSourseConeDistance, currentSourseSpiraleAngle, geomParam.Thickness.Backlash.MeanTransverseBacklash, currentSourseTransverseThicknessScale.Wheel) + 
                            BevelIsoAccuracyThicknessCalc.ByCurrentConeAndAngleRecalculationNormalParam(geomParam.ConeDistance.MeanPitchConeDistance.Wheel, geomParam.Angles.MeanSpiralAngle.Wheel, currentSourseConeDistance.Wheel, currentSourseSpiraleAngle.Wheel, currentNormalDeviation.Wheel);


                        // Transverse tooth thickness
                        currentTranverseCircularThickness.Pinion =
                            currentNormalCircularToothThickness.Pinion / Math.Cos(currentSourseSpiraleAngle.Pinion);

                        // The normal thickness is turned into a transverse one by dividing by the
                        // cosine of the section's spiral angle. For example, a normal thickness of
                        // 7 at 35 degrees (cos ≈ 0.819) gives about 8.55.
                        currentTranverseCircularThickness.Wheel =
                            currentNormalCircularToothThickness.Wheel / Math.Cos(currentSourseSpiraleAngle.Wheel);

                        // The space is one circular pitch at this section minus the transverse
                        // tooth thickness, so a deviation that thins the tooth widens the space by
                        // the same amount.
                        currentMeanTansverseCircularSpaceThickness.Pinion = MeanTransverseCircularSpaceThickness(
                            geomParam.Angles.PitchAngle.Pinion, geomParam.TeethNumber.Pinion, currentSourseConeDistance.Pinion,  currentTranverseCircularThickness.Pinion);
                        currentMeanTansverseCircularSpaceThickness.Wheel = MeanTransverseCircularSpaceThickness(
                            geomParam.Angles.PitchAngle.Wheel, geomParam.TeethNumber.Wheel, currentSourseConeDistance.Wheel, currentTranverseCircularThickness.Wheel);
                        
                    }
                    else if (typeModelData.StadardType == CalcStandard.Gost19624_74_19326_73)
                    {
                       // Adjusted transverse tooth thickness
                       currentTranverseCircularThickness =
                            BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransverseToothThickness(typeModelData.WheelCutterTypeGost, 
                                               geomParam.Thickness.MeanNormalCircularToothThickness, geomParam.ToolGost.GostWheelCutterWParameter, geomParam.Angles.MeanNormalPressureAngle, 
                                               geomParam.Module.MeanNormalModule,
                                               geomParam.Angles.MeanSpiralAngle.Wheel, geomParam.ConeDistance.MeanPitchConeDistance.Wheel, geomParam.ConeDistance.OuterPitchConeDistance.Wheel,
                                               geomParam.Depth.OuterDedendum.Wheel, geomParam.Angles.DedendumAngle.Wheel, Math.Abs(currentSourseSpiraleAngle.Wheel), currentSourseConeDistance.Wheel);


                       // Нормальная толщина зуба
                       currentNormalCircularToothThickness.Pinion = 
                           currentTranverseCircularThickness.Pinion*Math.Cos(currentSourseSpiraleAngle.Pinion) +
                           BevelIsoAccuracyThicknessCalc.ByCurrentConeAndAngleRecalculationNormalParam(geomParam.ConeDistance.MeanPitchConeDistance.Pinion, geomParam.Angles.MeanSpiralAngle.Pinion, currentSourseConeDistance.Pinion, currentSourseSpiraleAngle.Pinion, currentNormalDeviation.Pinion) ;

                       // GOST route: the adjusted transverse thickness is first multiplied by the
                       // cosine of the spiral angle so that the deviation term can be added in the
                       // normal section, for the pinion above and the wheel here.
                       currentNormalCircularToothThickness.Wheel =
                           currentTranverseCircularThickness.Wheel*Math.Cos(currentSourseSpiraleAngle.Wheel) +
                           BevelIsoAccuracyThicknessCalc.ByCurrentConeAndAngleRecalculationNormalParam(geomParam.ConeDistance.MeanPitchConeDistance.Wheel, geomParam.Angles.MeanSpiralAngle.Wheel, currentSourseConeDistance.Wheel, currentSourseSpiraleAngle.Wheel, currentNormalDeviation.Wheel);

                       // Поперечная толщина зуба
                       currentTranverseCircularThickness.Pinion = 
                           currentNormalCircularToothThickness.Pinion/Math.Cos(currentSourseSpiraleAngle.Pinion);

                       // The transverse thickness is rebuilt from the normal thickness that now
                       // carries the deviation, replacing the helper's value. Skipping this step
                       // would leave the deviation out of both the tooth and the space results.
                       currentTranverseCircularThickness.Wheel =
                           currentNormalCircularToothThickness.Wheel/Math.Cos(currentSourseSpiraleAngle.Wheel);

                        // As in the ISO route, the space thickness comes from the final transverse
                        // tooth thickness at this section.
                        currentMeanTansverseCircularSpaceThickness.Pinion = MeanTransverseCircularSpaceThickness(
                            geomParam.Angles.PitchAngle.Pinion, geomParam.TeethNumber.Pinion, currentSourseConeDistance.Pinion, currentTranverseCircularThickness.Pinion);
                        currentMeanTansverseCircularSpaceThickness.Wheel = MeanTransverseCircularSpaceThickness(
                            geomParam.Angles.PitchAngle.Wheel, geomParam.TeethNumber.Wheel, currentSourseConeDistance.Wheel, currentTranverseCircularThickness.Wheel);
                    }
                }
                // Дин 3971
                else if (typeModelData.StadardType == CalcStandard.Din3971)
                {
                    // DIN route: each member gets its own parameter object holding its selected
                    // deviation, and both objects hold the wheel's mean cone distance and mean
                    // spiral angle. With keyWithTolerance, the DIN helpers get what they need to
                    // apply the deviation themselves, so nothing is added here.
                    var deviationParamPinion = new BevelThicknessCalculationByDeviationParamDin();
                    var deviationParamWheel = new BevelThicknessCalculationByDeviationParamDin();

                    deviationParamPinion.Deviation = currentNormalDeviation.Pinion;
                    deviationParamPinion.MeanConeDistance = geomParam.ConeDistance.MeanPitchConeDistance.Wheel;
                    deviationParamPinion.MeanSpiraleAngle = geomParam.Angles.MeanSpiralAngle.Wheel;
                    deviationParamWheel.Deviation = currentNormalDeviation.Wheel;
                    deviationParamWheel.MeanConeDistance = geomParam.ConeDistance.MeanPitchConeDistance.Wheel;
                    deviationParamWheel.MeanSpiraleAngle = geomParam.Angles.MeanSpiralAngle.Wheel;


                   // Transverse circular thickness without deviation
                   currentTranverseCircularThickness.Pinion = 
                       BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(geomParam.Angles.MeanNormalPressureAngle, geomParam.Thickness.ProfileShiftCoefficient.Pinion,
                        geomParam.Thickness.ThicknessCorrectionCoefDin.Pinion, geomParam.SpecialGeneralParamDin.GeneralConePlanardTeethNumber, currentSourseSpiraleAngle.Pinion, 
                        currentSourseConeDistance.Wheel, keyWithTolerance, deviationParamPinion);

                    // Both members are evaluated at the wheel's current cone distance. Each uses
                    // its own profile shift, DIN thickness correction coefficient and spiral
                    // angle.
                    currentTranverseCircularThickness.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedToothTransverseThickness(geomParam.Angles.MeanNormalPressureAngle, geomParam.Thickness.ProfileShiftCoefficient.Wheel,
                        geomParam.Thickness.ThicknessCorrectionCoefDin.Wheel, geomParam.SpecialGeneralParamDin.GeneralConePlanardTeethNumber, currentSourseSpiraleAngle.Wheel, 
                        currentSourseConeDistance.Wheel, keyWithTolerance, deviationParamWheel);


                   // Transverse circular space thickness without deviation
                   currentMeanTansverseCircularSpaceThickness.Pinion =
                       BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedSpaceTransverseThickness(
                           geomParam.Angles.MeanNormalPressureAngle, geomParam.TeethNumber.Wheel, geomParam.Angles.PitchAngle.Wheel, geomParam.Thickness.ProfileShiftCoefficient.Pinion,
                           geomParam.Thickness.ThicknessCorrectionCoefDin.Pinion, geomParam.SpecialGeneralParamDin.GeneralConePlanardTeethNumber, currentSourseSpiraleAngle.Pinion,
                           currentSourseConeDistance.Wheel, keyWithTolerance, deviationParamPinion);

                    // Here the space thickness comes straight from the DIN helper, not from
                    // MeanTransverseCircularSpaceThickness.
                    currentMeanTansverseCircularSpaceThickness.Wheel = BevelDinCalculation.BevelDinAdjustedParamCalc.AdjustedSpaceTransverseThickness(geomParam.Angles.MeanNormalPressureAngle, geomParam.TeethNumber.Wheel, 
                        geomParam.Angles.PitchAngle.Wheel, geomParam.Thickness.ProfileShiftCoefficient.Wheel,
                        geomParam.Thickness.ThicknessCorrectionCoefDin.Wheel, geomParam.SpecialGeneralParamDin.GeneralConePlanardTeethNumber, currentSourseSpiraleAngle.Wheel, 
                        currentSourseConeDistance.Wheel, keyWithTolerance, deviationParamWheel);
                }
            }

            // Tooth and space pass through the same chord conversion. For ISO hypoid gears, the
            // now-absolute spiral angle pair also drives the virtual-angle rescaling there.
            chord.Tooth = ThicknessParametersCalc(typeModelData, geomParam, currentSourseConeDistance,  currentTranverseCircularThickness, currentSourseSpiraleAngle);
            chord.Space = ThicknessParametersCalc(typeModelData, geomParam, currentSourseConeDistance,  currentMeanTansverseCircularSpaceThickness, currentSourseSpiraleAngle);

            return chord;
        }

       /// <summary>
       /// Расчет толщины и хорды зуба и впадины
       /// </summary>
       /// <param name="typeModelData"></param>
       /// <param name="geomParam"></param>
       /// <param name="currentSourseConeDistance"></param>
       /// <param name="coneTransverseCircularThickness"></param>
       /// <param name="currentSourseSpiraleAngle"></param>
       /// <returns></returns>
        public static BevelCircularThicknessParameters ThicknessParametersCalc(BevelTypeModelData typeModelData,
            BevelStandardGeometricalParameters geomParam,
            BevelDoublePair currentSourseConeDistance, BevelDoublePair coneTransverseCircularThickness, BevelDoublePair currentSourseSpiraleAngle)
        {
            var circularToothThicknessParam = new BevelCircularThicknessParameters();

            var meanTransverseConeCircularThickness = new BevelDoublePair();

            // Only ISO hypoid gears using the common-linear-angle equivalent calculation, general
            // or by wheel, rescale the thickness. Every other combination copies it unchanged.
            if (typeModelData.StadardType == CalcStandard.ISO23509 && typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                if (typeModelData.HypodCalcParam.EquivalentHypoidClaculationType ==
                    BevelEquivalentHypoidCalculationType.CommonLinearAngle ||
                    typeModelData.HypodCalcParam.EquivalentHypoidClaculationType ==
                    BevelEquivalentHypoidCalculationType.CommonLinearAngleByWheel)
                {
                    var angleSpiralVertual = BevelOutParameters.HypoidVirtualSpiralAngle(
                        typeModelData.HypodCalcParam.EquivalentHypoidClaculationType, typeModelData.HypodCalcParam.HypoidSpiraleAngleCalcType, currentSourseSpiraleAngle,
                        geomParam.ConeDistance.MeanPitchConeDistance.Wheel, geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, geomParam.ConeDistance.MeanPitchConeDistance.Pinion, geomParam.Angles.ShaftAngleDeparture, geomParam.Angles.PitchAngle,
                        Math.Abs(geomParam.Hypoid.HypoidOffset.DimensionV), geomParam.Hypoid.HypoidOffset.DimensionH, geomParam.SpecialGeneralParamIso.OffsetInPitchPlane, typeModelData, geomParam, currentSourseConeDistance.Pinion);

                    // The thickness is scaled by cos(section spiral angle) / cos(virtual spiral
                    // angle). For example, 8 at 35 degrees (cos ≈ 0.819) with a virtual angle of
                    // 40 degrees (cos ≈ 0.766) becomes about 8.55.
                    meanTransverseConeCircularThickness.Pinion = coneTransverseCircularThickness.Pinion * (Math.Cos(Math.Abs(currentSourseSpiraleAngle.Pinion))) /
                                                            (Math.Cos(Math.Abs(angleSpiralVertual.Pinion)));
                    meanTransverseConeCircularThickness.Wheel = coneTransverseCircularThickness.Wheel * (Math.Cos(Math.Abs(currentSourseSpiraleAngle.Wheel))) /
                                                 (Math.Cos(Math.Abs(angleSpiralVertual.Wheel)));
                }
                else
                {
                    meanTransverseConeCircularThickness.Pinion =
                        coneTransverseCircularThickness.Pinion;
                    meanTransverseConeCircularThickness.Wheel =
                        coneTransverseCircularThickness.Wheel;
                }
            }
            else
            {
                meanTransverseConeCircularThickness.Pinion =
                    coneTransverseCircularThickness.Pinion;
                meanTransverseConeCircularThickness.Wheel =
                    coneTransverseCircularThickness.Wheel;
            }

            // The chord geometry uses this copy of the cone distance pair, and the caller's pair
            // is only read.
            var currentSourceConeDistance = new BevelDoublePair();
            currentSourceConeDistance.Pinion = currentSourseConeDistance.Pinion;
            currentSourceConeDistance.Wheel = currentSourseConeDistance.Wheel;
            // The transverse thickness is treated as an arc on a circle whose radius is the
            // current cone distance, so the angle is arc over radius in radians. A zero cone
            // distance gives infinity or NaN.
            var currentChordAngle = new BevelDoublePair()
            {
                // Угол хорды
                Pinion = ChordAngle(meanTransverseConeCircularThickness.Pinion, currentSourceConeDistance.Pinion),
                Wheel = ChordAngle(meanTransverseConeCircularThickness.Wheel, currentSourceConeDistance.Wheel)
            };
            // Chord height is the sagitta R(1 − cos(θ/2)). With a thickness of 5 and R = 50, θ =
            // 0.1 rad and the height is about 0.0625.
            var currentHeightChord = new BevelDoublePair()
            {
                // Высота хорды
                Pinion = currentSourceConeDistance.Pinion*(1 - Math.Cos(currentChordAngle.Pinion/2)),
                Wheel = currentSourceConeDistance.Wheel*(1 - Math.Cos(currentChordAngle.Wheel/2))
            };

            // This copy equals the chord height and is what the cone distance correction below
            // subtracts.
            var heightChordCc = new BevelDoublePair()
            {
                // Общее преобразование
                Pinion = currentHeightChord.Pinion,
                Wheel = currentHeightChord.Wheel
            };

            // Установка параметров
            // Поперечные окружные толщины зуба
            circularToothThicknessParam.TransverseConeCircularThickness.Pinion = meanTransverseConeCircularThickness.Pinion;
            circularToothThicknessParam.TransverseConeCircularThickness.Wheel = meanTransverseConeCircularThickness.Wheel;
            // высота хорды
            circularToothThicknessParam.HeightChord.Pinion = currentHeightChord.Pinion;
            circularToothThicknessParam.HeightChord.Wheel = currentHeightChord.Wheel;
            // расстояние между начальным диаметром и диаметром вершин хорд
            circularToothThicknessParam.DistanceBetweenPithDiameterAndConeChordDiameter.Pinion = 0; 
            // This method always sets this distance to 0, and the same goes for
            // CorrectionCoordinateZ below.
            circularToothThicknessParam.DistanceBetweenPithDiameterAndConeChordDiameter.Wheel = 0;
            // корректирование внешнего конусного расстояния по высоте хорды зуба
            circularToothThicknessParam.CorrectionConeDistance.Pinion = currentSourseConeDistance.Pinion - heightChordCc.Pinion; 
            // The cone distance moves inward by the chord height, so in the example above it
            // becomes 50 − 0.0625 = 49.9375.
            circularToothThicknessParam.CorrectionConeDistance.Wheel = currentSourseConeDistance.Wheel - heightChordCc.Wheel; 
            // полная хорда внешнего дополнительного конуса
            circularToothThicknessParam.ConeChordBySourseConeDistance.Pinion = 2 * currentSourceConeDistance.Pinion * Math.Sin(currentChordAngle.Pinion / 2); 
            // The straight chord is 2R·sin(θ/2), a little shorter than the arc: about 4.998 for
            // the arc of 5 above.
            circularToothThicknessParam.ConeChordBySourseConeDistance.Wheel = 2 * currentSourceConeDistance.Wheel * Math.Sin(currentChordAngle.Wheel / 2);
            // Параметры для вставли геометрии по координатам осей 
            circularToothThicknessParam.CorrectionConeDistanceForScale.Pinion = circularToothThicknessParam.CorrectionConeDistance.Pinion;
            // Here the scaling and curve variants are plain copies of the corrected cone distance.
            circularToothThicknessParam.CorrectionConeDistanceForScale.Wheel = circularToothThicknessParam.CorrectionConeDistance.Wheel;

            circularToothThicknessParam.CorrectionConeDistanceForCurve.Pinion = circularToothThicknessParam.CorrectionConeDistance.Pinion;
            circularToothThicknessParam.CorrectionConeDistanceForCurve.Wheel = circularToothThicknessParam.CorrectionConeDistance.Wheel;

            circularToothThicknessParam.CorrectionCoordinateZ.Pinion = 0;
            circularToothThicknessParam.CorrectionCoordinateZ.Wheel = 0;

            return circularToothThicknessParam;
        }
        /// <summary>
        /// Method: Computing cone radius
        /// </summary>
        /// <param name="coneDistance">Conical distance</param>
        /// <param name="pitchAngle">Pitch angle</param>
        /// <returns></returns>
        public static double ConeDistanceToRadius(double coneDistance, double pitchAngle)
        {
            // Gives the pitch circle radius at that cone distance, R·sin δ. For example, 100 at 30
            // degrees gives 50, and PinionOffsetAngleInAxialPlane doubles it to get a diameter.
            var coneRadius = coneDistance * Math.Sin(pitchAngle);
            return  coneRadius; 
        }
        /// <summary>
        /// Method: Calculation of the chord angle
        /// </summary>
        /// <param name="circularThickness">Circumferential tooth thickness in side section</param>
        /// <param name="radius">Radius</param>
        /// <returns></returns>
        public static double ChordAngle(double circularThickness, double radius )
        {
            // This is arc length over radius in radians, with no guard against a zero radius.
            return circularThickness / radius;
        }
        /// <summary>
        /// Method: Calculation of circular tooth thickness by ISO 
        /// </summary>
        /// <param name="geomParam">General geometric parameters</param>
        /// <param name="toothType">Тип зуба (шестерня или колесо)</param>
        /// <param name="profileShiftCoefficient">Profile shift coefficient</param>
        /// <param name="thicknessModificationCoefficientTheoretical">Thickness modification coefficient theoretical</param>
        /// <param name="currnetNormalPressureAngle">Normal pressure angle</param>
        /// <param name="currentConeDistance">Conical distance</param>
        /// <param name="currentSpiraleAngle">Spiral angle</param>
        /// <param name="meantransverseBacklash">Transverse backlash</param>
        /// <param name="thicknessTransverseScale">Transverse scaling of tooth thickness</param>
        /// <returns></returns>
        public static double CurrentNormalCircularToothThicknessCalculationISO(BevelStandardGeometricalParameters geomParam, BevelToothType toothType, double profileShiftCoefficient, 
            double thicknessModificationCoefficientTheoretical, double currnetNormalPressureAngle,
            BevelDoublePair currentConeDistance, BevelDoublePair currentSpiraleAngle, double meantransverseBacklash, double thicknessTransverseScale)
        {
            // The Wheel tooth type negates the profile shift term here and the theoretical
            // modification term inside the coefficient helper, while the Pinion keeps both
            // positive.
            var sideFactor = 1.0;
            if (toothType == BevelToothType.Wheel)
            {
                sideFactor = -1.0;
            }

            // The module is built from wheel data only, so it is the same for either tooth type.
            double currentNormalModule =
                CurrentNormalModuleCalculationISO(geomParam, toothType, currentConeDistance, currentSpiraleAngle);
            // The wheel's spiral angle drives the backlash term for both members.
            var spiraleAngleWheel = currentSpiraleAngle.Wheel;
            var thicknessModificationCoefficient = ThicknessModificationCoefficientCalculationISO(
                toothType, meantransverseBacklash, thicknessModificationCoefficientTheoretical, currentNormalModule, spiraleAngleWheel, thicknessTransverseScale);



           // s = m·π/2 + 2m(xs + sign·x·tan α). With m = 4, xs = 0, x = 0.3 and α = 20 degrees
           // (tan ≈ 0.364), the pinion gets about 6.283 + 0.874 = 7.157 and the wheel about 6.283
           // − 0.874 = 5.409.
           var currentThickness = 0.5 * currentNormalModule * Math.PI + 2.0 * currentNormalModule * (thicknessModificationCoefficient + sideFactor * profileShiftCoefficient * Math.Tan(currnetNormalPressureAngle));

           return currentThickness;
        }

        /// <summary>
        /// Метод: расчет истинного угла зацепления 
        /// </summary>
        /// <param name="currentConeDistance">Расчетное внешнее конусное расстояние</param>
        /// <param name="currentSpiralAngle">Расчетный угол наклона зуба на внешнем конусе</param>
        /// <param name="typeModelData">Класс общих данных</param>
        /// <param name="geomParam">Параметры расчета коррекций зубьев</param>
        /// <returns></returns>
        public static double CurrentNormalPressureAngle(BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam, BevelDoublePair currentConeDistance,
            BevelDoublePair currentSpiralAngle)
        {
            // Both flanks share one limit pressure angle, derived from the section's cone
            // distances and spiral angles. Each generated angle also uses the nominal design
            // angles of both sides and the influence factor.
            var limitPressureAngle = CurrentLimitPressureAngle(currentConeDistance, currentSpiralAngle, typeModelData,
                geomParam);

            var generatedNormalPressureAngleDrive = BevelBasicData.GeneratedNormalPressureAngleCalculationISO(BevelSideType.DriveSide, geomParam.Angles.NominalDesignPressureAngle.DriveSide,
                geomParam.Angles.NominalDesignPressureAngle.CoastSide, limitPressureAngle, geomParam.Hypoid.InfluenceFactorOfLimitPressureAngle);

            var generatedNormalPressureAngleCoast = BevelBasicData.GeneratedNormalPressureAngleCalculationISO(BevelSideType.CoastSide, geomParam.Angles.NominalDesignPressureAngle.DriveSide,
                geomParam.Angles.NominalDesignPressureAngle.CoastSide, limitPressureAngle, geomParam.Hypoid.InfluenceFactorOfLimitPressureAngle);


            // Takes the arithmetic mean of the two flanks; for example, 22 and 18 degrees give 20.
            var currentNormalPressure = (generatedNormalPressureAngleDrive + generatedNormalPressureAngleCoast)/ 2;
            return currentNormalPressure;
        }


        /// <summary>
        /// Uses the same inputs and limit pressure angle as CurrentNormalPressureAngle, but returns
        /// the drive and coast values separately instead of their mean. A change to one method's
        /// formula needs the same change in the other.
        /// </summary>
        public static BevelDoubleTypeSide CurrentNormalPressureAngleBySide(BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam, 
            BevelDoublePair currentConeDistance,
            BevelDoublePair currentSpiralAngle)
        {
            var currentNormalPressure = new BevelDoubleTypeSide();

            var limitPressureAngle = CurrentLimitPressureAngle(currentConeDistance, currentSpiralAngle, typeModelData,
                geomParam);

            var generatedNormalPressureAngleDrive = BevelBasicData.GeneratedNormalPressureAngleCalculationISO(BevelSideType.DriveSide, geomParam.Angles.NominalDesignPressureAngle.DriveSide,
                geomParam.Angles.NominalDesignPressureAngle.CoastSide, limitPressureAngle, geomParam.Hypoid.InfluenceFactorOfLimitPressureAngle);

            var generatedNormalPressureAngleCoast = BevelBasicData.GeneratedNormalPressureAngleCalculationISO(BevelSideType.CoastSide, geomParam.Angles.NominalDesignPressureAngle.DriveSide,
                geomParam.Angles.NominalDesignPressureAngle.CoastSide, limitPressureAngle, geomParam.Hypoid.InfluenceFactorOfLimitPressureAngle);

            currentNormalPressure.DriveSide = generatedNormalPressureAngleDrive;
            currentNormalPressure.CoastSide = generatedNormalPressureAngleCoast;

            return currentNormalPressure;
        }


        /// <summary>
        /// The limit pressure angle at a section is −atan(tan δ1·tan δ2 / cos ζmp · (R1 sin β1 − R2
        /// sin β2) / (R1 tan δ1 + R2 tan δ2)). It is zero when R1 sin β1 equals R2 sin β2.
        /// </summary>
        public static double CurrentLimitPressureAngle(BevelDoublePair currentConeDistance, BevelDoublePair currentSpiralAngle, 
            BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam)
        {
            // Both cone distances used here are those of the current section, not the mean values
            // stored in geomParam.
            var meanConeDistanceWheel = currentConeDistance.Wheel;
            var currentZetam = BevelOutParameters.CurrentAngleZetam(typeModelData, geomParam, meanConeDistanceWheel, currentConeDistance.Pinion);
            var meanConeDistancePinion = currentConeDistance.Pinion;
            // The pitch-plane offset angle is computed from the shaft angle, the pinion pitch
            // angle and the angle returned just above.
            var zetamp = BevelOutParameters.CurrentAngleZetamp(geomParam.Angles.ShaftAngle, geomParam.Angles.PitchAngle.Pinion, currentZetam);
            return -Math.Atan(Math.Tan(geomParam.Angles.PitchAngle.Pinion)*
                              Math.Tan(geomParam.Angles.PitchAngle.Wheel)/Math.Cos(zetamp)*
                              ((meanConeDistancePinion*Math.Sin(currentSpiralAngle.Pinion) - meanConeDistanceWheel*
                                Math.Sin(currentSpiralAngle.Wheel))/
                               (meanConeDistancePinion*Math.Tan(geomParam.Angles.PitchAngle.Pinion) +
                                meanConeDistanceWheel*Math.Tan(geomParam.Angles.PitchAngle.Wheel))));
        }

        /// <summary>
        /// ζm = asin(2a / (d2 + d1·cos δ2 / cos δ1)), where d1 and d2 are the section pitch
        /// diameters, each twice ConeDistanceToRadius. Math.Asin returns NaN when the ratio is
        /// greater than 1 in magnitude.
        /// </summary>
        public static double PinionOffsetAngleInAxialPlane(double hypoidOffset, BevelDoublePair currentConeDistance, 
            BevelDoublePair pitchAngle)
        {
            double meanConeRadiusPinion = 2 * ConeDistanceToRadius(currentConeDistance.Pinion, pitchAngle.Pinion);
            double meanConeRadiusWheel = 2 * ConeDistanceToRadius(currentConeDistance.Wheel, pitchAngle.Wheel);
            var zetamP = Math.Asin((2 * hypoidOffset) / (meanConeRadiusWheel + (meanConeRadiusPinion * Math.Cos(pitchAngle.Wheel) / Math.Cos(pitchAngle.Pinion))));
            return zetamP;
        }

        public static double CurrentOffsetAngleInPitchPlane(double shaftAngle, double pinionOffsetAngleInAxialPlane,
            double pitchAnglePinion)
        {
            // ζmp = asin(sin ζm · sin Σ / cos δ1). For example, ζm = 0.1 rad, Σ = 90 degrees and
            // δ1 = 60 degrees give asin(0.0998 / 0.5) ≈ 0.2010 rad.
            var zetamp = Math.Asin(Math.Sin(pinionOffsetAngleInAxialPlane) * Math.Sin(shaftAngle) / (Math.Cos(pitchAnglePinion)));
            return zetamp;
        }
        /// <summary>
        /// Метод: Расчет текущего нормального модуля
        /// </summary>
        /// <param name="geomParam">Общий класс геометрических параметров</param>
        /// <param name="toothType">Тип профиля зуба (шестерня или колесо)</param> 
        /// <param name="currentConeDistance">Расчетное внешнее конусное расстояние</param>
        /// <param name="currentSpiralAngle">Расчетный угол наклона зуба на внешнем конусе</param>
        /// <returns></returns>
        public static double CurrentNormalModuleCalculationISO(BevelStandardGeometricalParameters geomParam, 
            BevelToothType toothType, BevelDoublePair currentConeDistance,
            BevelDoublePair currentSpiralAngle)
        {
            // mn = 2R2·sin δ2·cos|β2| / z2, and toothType does not enter the result. For example,
            // R2 = 100, δ2 = 60 degrees, β2 = 35 degrees and z2 = 40 give 173.2·0.819 / 40 ≈ 3.55.
            return 2 * (currentConeDistance.Wheel) * Math.Sin(geomParam.Angles.PitchAngle.Wheel) *
                            Math.Cos(Math.Abs(currentSpiralAngle.Wheel)) / geomParam.TeethNumber.Wheel;
        }
        /// <summary>
        /// Метод: расчет текущего коэффициента модификации по ISO 10300
        /// </summary>
        /// <param name="toothType">Тип зуба (шестерня или колесо)</param>
        /// <param name="meantransverseBacklash">Поперечный боковые зазоры</param>
        /// <param name="thicknessModificationCoefficientTheoretical">Теоретический коэффициент модификации толщины</param>
        /// <param name="currentNormalModule">Текущий нормальный модуль</param>
        /// <param name="currenSpiraleAngleWheel">Текущий угол наклона зуба на внешнем конусе (колеса)</param>
        /// <param name="thicknessTransverseScale">Масштабирование бокового зазора</param>
        /// <returns></returns>
        public static double ThicknessModificationCoefficientCalculationISO(             
            BevelToothType toothType, double meantransverseBacklash, double thicknessModificationCoefficientTheoretical,
            double currentNormalModule, double currenSpiraleAngleWheel, double thicknessTransverseScale)
        {
            // The sign convention matches the thickness formula: the pinion takes the theoretical
            // coefficient as given and the wheel takes its negative.
            var sideFactor = 1.0;
            if (toothType == BevelToothType.Wheel)
            {
                sideFactor = -1.0;
            }

            // The backlash term jt·scale·cos β2 / (4mn) is subtracted for both members, so with β2
            // = 0 each normal thickness shrinks by jt·scale/2. For example, jt = 0.2, scale 1 and
            // mn = 4 give a term of 0.0125.
            return sideFactor * thicknessModificationCoefficientTheoretical -
                            meantransverseBacklash * thicknessTransverseScale *
                            Math.Cos(currenSpiraleAngleWheel) / (4.0 * currentNormalModule);
        }
        /// <summary>
        /// Method: Calculátion of tooth space thickness by ISO 
        /// </summary>
        /// <param name="pitchAngle">Pitch angle</param>
        /// <param name="conicTeethNumber">Teeth number</param>
        /// <param name="currentConeDistance">Conical distance</param>
        /// <param name="maenTransverseCircularToothThickness">Transverse circular tooth thickness</param>
        /// <returns></returns>
        public static double MeanTransverseCircularSpaceThickness(double pitchAngle, double conicTeethNumber, double currentConeDistance, double maenTransverseCircularToothThickness)
        {
            // Gives the pitch diameter at the section, 2R·sin δ.
            var meanPitchCircularDiameter = 2.0 * currentConeDistance * Math.Sin(pitchAngle);
            // The result is one circular pitch π·d/z minus the tooth. For example, R = 100, δ = 30
            // degrees and z = 20 give d = 100 and a pitch of about 15.708, so a tooth of 7 leaves
            // about 8.708. A zero teeth number divides by zero.
            return (Math.PI * meanPitchCircularDiameter - conicTeethNumber * maenTransverseCircularToothThickness) /conicTeethNumber;
        }
    }
}
