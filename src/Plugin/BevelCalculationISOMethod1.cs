/*
 * Finds, by a secant iteration, the wheel offset angle eta at which the ratio
 * LengthwiseToothMeanRadiusOfCurvature_rombeta / LimitRadiusOfCurvature_roLim equals one for a
 * hypoid bevel pair. A caller first fills an InitionalParameters object with chained first
 * approximations, including the starting eta. EquationMethod1 then evaluates DifferenEquation at
 * each trial eta. Each evaluation builds a fresh ReclaculationParameters chain of pitch angles,
 * spiral angles, cone distances and the limit curvature, feeds it to ToolParametersCalc, and
 * returns the relative mismatch. No state is kept between evaluations, and all angles are radians
 * as Math trig functions expect.
 */
using System;

namespace TFlex.Gears.Plugin
{
    class BevelCalculationISOMethod1
    {

        /// <summary>
        /// These are initialised to empty instances, so they are non-null right after construction.
        /// The static methods of this class cannot read them and take every input as an argument
        /// instead.
        /// </summary>
        public InitionalParameters InitionalParam { get; set; } = new InitionalParameters();
        public ToolParameters ToolParam { get; set; } = new ToolParameters();
        public ReclaculationParameters ReclaculationParam { get; set; } = new ReclaculationParameters();
        public double FindOffsetAngleWheel_eta { get; set; }
        /// <summary>
        /// Divides the outer pitch diameter by two, divides that by the sine of the pitch angle,
        /// subtracts the mean cone distance, and expresses the remainder as a fraction of face
        /// width. Example: de2 = 200, delta2 = pi/2 (sine 1), Rm2 = 85, b2 = 30 gives (100 - 85) /
        /// 30 = 0.5. A zero face width yields infinity or NaN.
        /// </summary>
        public static double FaceWidthFactor_cbe2Calc(double faceWidthWheel_b2,
                                                      double outerPitchDiameterWheel_de2,
                                                      double pitchAngleWheel_delta2,
                                                      double meanConeDistanceWheel_Rm2)
        {
            return (0.5 * outerPitchDiameterWheel_de2 / Math.Sin(pitchAngleWheel_delta2) - meanConeDistanceWheel_Rm2) / faceWidthWheel_b2;
        }
        /// <summary>
        /// This is the residual whose root EquationMethod1 seeks. It rebuilds all geometry for the
        /// trial eta, computes the tool curvature from it, and returns rombeta / roLim - 1, which
        /// is zero when the two radii match. For example, a residual of 0.03 means rombeta is 3
        /// percent larger than roLim. Any NaN produced inside the chain comes out here as a NaN
        /// result.
        /// </summary>
        public static double DifferenEquation(double hypoidOffset_a,
                                              double gearRatio,
                                              double teethNumberWheel,
                                              InitionalParameters init,
                                              BevelCuttingProcessesType cuttingType,
                                              double cutterRadius_rc0,
                                              double numberOfBladeGroups,
                                              double offsetAngleWheelFirstApprox_eta)
        {
            var param = ReclaculationParameters.ReclaculationParametersCalc(hypoidOffset_a, gearRatio, init, offsetAngleWheelFirstApprox_eta);
            // The tool step needs the wheel pitch angle, wheel spiral angle and wheel mean cone
            // distance from the recalculation, so it must run second.
            var tool = ToolParameters.ToolParametersCalc(teethNumberWheel, cuttingType, cutterRadius_rc0, numberOfBladeGroups, param);
            return tool.LengthwiseToothMeanRadiusOfCurvature_rombeta / param.LimitRadiusOfCurvature_roLim - 1;
        }
        public static double EquationMethod1(BevelTypeModelData typeModelData,
                                                      InitionalParameters init,
                                                      BevelCuttingProcessesType cuttingType,
                                                      double cutterRadius_rc0,
                                                      double numberOfBladeGroups)
        {
            // With the loop starting at iteration 2 and running while iteration <= 998, at most
            // 997 secant steps are taken.
            double maxIteration = 1000;
            double epsilon = typeModelData.HypodCalcParam.HypoidSolutionConvergenceValue;
            // Under this convergence option the user tolerance is replaced by a fixed 0.01.
            // Because the residual is a relative difference, iteration then stops once the two
            // radii agree within 1 percent.
            if (typeModelData.HypodCalcParam.HypoidSolutionConvergence == BevelHypoidSolutionConvergence.ByISO23509Сriterion)
            {
                epsilon = 0.01;
            }

            var initial = init.OffsetAngleWheelFirstApprox_eta;
            // The step for the numerical derivative scales with the start value. For example,
            // initial = 0.2 gives delta_x = 0.0002.
            double delta_x = initial / maxIteration;

            double F = 1;
            // This is a forward difference, (f(x0 + dx) - f(x0)) / dx, written with both signs
            // flipped. It is used only once, to make the first step.
            double derF = (DifferenEquation(typeModelData.HypoidOffset_a,
                                            typeModelData.GearRatio,
                                            typeModelData.TeethNumber.Wheel,
                                            init,
                                            cuttingType,
                                            cutterRadius_rc0,
                                            numberOfBladeGroups,
                                            initial) - DifferenEquation(typeModelData.HypoidOffset_a,
                                            typeModelData.GearRatio,
                                            typeModelData.TeethNumber.Wheel,
                                            init,
                                            cuttingType,
                                            cutterRadius_rc0,
                                            numberOfBladeGroups,
                                            initial + delta_x)
                                            ) / -delta_x;
               
            double[] x = new double[3];
            x[0] = initial;
            // One Newton step with the approximate derivative supplies the second point that the
            // secant recurrence needs before the loop can start.
            x[1] = x[0] - DifferenEquation(typeModelData.HypoidOffset_a,
                                               typeModelData.GearRatio,
                                               typeModelData.TeethNumber.Wheel,
                                               init,
                                               cuttingType,
                                               cutterRadius_rc0,
                                               numberOfBladeGroups,
                                               x[0]) / derF;
            int iteration;
            double countErr = 1;
            // F starts at 1, so the loop runs at least once whenever epsilon is below 1. The
            // stopping test is on the absolute residual, not on the step size.
            for (iteration = 2; F > epsilon && iteration <= maxIteration - 2; iteration++)
            {

                // Secant update: x2 = x1 - f(x1)(x1 - x0) / (f(x1) - f(x0)). Worked example: x0 =
                // 0.20, f = 0.10 and x1 = 0.22, f = 0.04 give 0.22 - 0.04 * 0.02 / (-0.06) =
                // 0.2333. When f(x1) equals f(x0), the division produces infinity or NaN, which
                // the check below handles. Each pass evaluates the residual four times, and each
                // evaluation rebuilds the whole geometry.
                x[2] = x[1] - DifferenEquation(typeModelData.HypoidOffset_a,
                                               typeModelData.GearRatio,
                                               typeModelData.TeethNumber.Wheel,
                                               init,
                                               cuttingType,
                                               cutterRadius_rc0,
                                               numberOfBladeGroups,
                                               x[1])
                                    * (x[1] - x[0]) / (DifferenEquation(typeModelData.HypoidOffset_a,
                                                                        typeModelData.GearRatio,
                                                                        typeModelData.TeethNumber.Wheel,
                                                                        init,
                                                                        cuttingType,
                                                                        cutterRadius_rc0,
                                                                        numberOfBladeGroups,
                                                                        x[1])
                                                              - DifferenEquation(typeModelData.HypoidOffset_a,
                                                                                 typeModelData.GearRatio,
                                                                                 typeModelData.TeethNumber.Wheel,
                                                                                 init,
                                                                                 cuttingType,
                                                                                 cutterRadius_rc0,
                                                                                 numberOfBladeGroups,
                                                                                 x[0]));
                F = Math.Abs(DifferenEquation(typeModelData.HypoidOffset_a,
                                               typeModelData.GearRatio,
                                               typeModelData.TeethNumber.Wheel,
                                               init,
                                               cuttingType,
                                               cutterRadius_rc0,
                                               numberOfBladeGroups,
                                               x[2]));
                // A non-finite step restarts the search from a point near the start value.
                if (double.IsNaN(x[2]) || double.IsInfinity(x[2]))
                {
                    // Math.Abs of NaN is NaN, and any comparison with NaN is false. Without this
                    // reset the loop condition would end the iteration on a failed step.
                    F = 1;
                    if (countErr <= 20)
                    {
                        // The first 20 restarts walk downward from the start in steps of initial /
                        // 30. For example, initial = 0.3 gives 0.29, 0.28, and so on down to 0.1.
                        x[2] = initial - initial / 30 * countErr;
                        countErr++;
                    }
                    else if (countErr > 20 && countErr <= 40)
                    {
                        // Restarts 21 to 40 walk upward instead. For example, initial = 0.3 gives
                        // 0.31 up to 0.5.
                        x[2] = initial + initial / 30 * (countErr - 20);
                        countErr++;
                    }
                    else
                    {
                        // After 40 restarts the start value itself is returned unchanged.
                        x[1] = initial;
                        break;
                    }
                }
                // This shifts the two-point window so the next secant step uses the two latest
                // points. After a restart, the pair is the previous x[1] and the restart point.
                x[0] = x[1];
                x[1] = x[2];
                x[2] = 0;
            }
            // Holds the last iterate when the residual met the tolerance, but also when the
            // 997-step limit ran out, or the start value after exhausted restarts. The return
            // value does not tell these cases apart.
            return x[1];
        }

        

        /// <summary>
        /// These are first approximations computed by the static helpers below. Each helper's
        /// arguments are the outputs of earlier ones, so the caller must run them in order:
        /// deltaInt2, rmpt2, epsilonDashi, K1, rmn1, then eta. The caller stores each result in the
        /// matching property before ReclaculationParametersCalc reads them.
        /// </summary>
        internal class InitionalParameters
        {
            public double DesiredPinionSpiralAngle_betaDelta1 { get; set; }
            public double ShaftAngleDeparture_deltaSumm { get; set; }
            public double ApproximatePitchAngleWheel_deltaInt2 { get; set; }
            public double MeanPitchRadiusWheel_rmpt2 { get; set; }
            public double ApproximateOffsetAnglePinion_epsilonDashi { get; set; }
            public double ApproximateHypoidDimensionFactor_K1 { get; set; }
            public double ApproximateMeanRadiusPinion_rmn1 { get; set; }
            public double OffsetAngleWheelFirstApprox_eta { get; set; }
            /// <summary>
            /// Example: gearRatio = 3 and shaft angle departure 0 give atan(3 / 1.2) = atan(2.5),
            /// about 1.190 rad. If gearRatio * sin(departure) equals 1, the denominator is zero,
            /// and Math.Atan of the resulting infinity gives pi/2.
            /// </summary>
            public static double ApproximatePitchAngleWheel_deltaInt2Calc(double gearRatio,
                                                                          double shaftAngleDeparture_deltaSumm)
            {
                return Math.Atan(gearRatio * Math.Cos(shaftAngleDeparture_deltaSumm) /
                        (1.2 * (1 - gearRatio * Math.Sin(shaftAngleDeparture_deltaSumm))));
            }
            /// <summary>
            /// Subtracts the face width projected by the approximate pitch angle from the outer
            /// diameter and halves it. Example: 200, 30 and sin = 0.928 give (200 - 27.85) / 2,
            /// about 86.07.
            /// </summary>
            public static double MeanPitchRadiusWheel_rmpt2Calc(double faceWidthWheel,
                                                                double outerPitchDiameterWheel,
                                                                double approximatePitchAngleWheel_deltaInt2)
            {
                return (outerPitchDiameterWheel - faceWidthWheel * Math.Sin(approximatePitchAngleWheel_deltaInt2)) / 2;
            }
            /// <summary>
            /// Example: a = 20, sin(deltaInt2) = 0.928 and rmpt2 = 86.07 give asin(0.2157), about
            /// 0.217 rad. If the argument exceeds 1 in magnitude, Math.Asin returns NaN and every
            /// later value inherits it.
            /// </summary>
            public static double ApproximateOffsetAnglePinion_epsilonDashiCalc(double hypoidOffset_a,
                                                                               double approximatePitchAngleWheel_deltaInt2,
                                                                               double meanPitchRadiusWheel_rmpt2)
            {
                return Math.Asin(hypoidOffset_a * Math.Sin(approximatePitchAngleWheel_deltaInt2) /
                                  meanPitchRadiusWheel_rmpt2);
            }
            /// <summary>
            /// K1 = tan(beta) sin(eps) + cos(eps). ReclaculationParametersCalc inverts this
            /// relation to recover a spiral angle from K1.
            /// </summary>
            public static double ApproximateHypoidDimensionFactor_K1Calc(double desiredPinionSpiralAngle_deltaBeta1,
                                                                         double approximateOffsetAnglePinion_epsilonDashi)
            {
                return Math.Tan(desiredPinionSpiralAngle_deltaBeta1) * Math.Sin(approximateOffsetAnglePinion_epsilonDashi) +
                       Math.Cos(approximateOffsetAnglePinion_epsilonDashi);
            }
            /// <summary>
            /// Scales the wheel radius by K1 and divides by the ratio. Example: 86.07 * 1.1 / 3
            /// gives about 31.56.
            /// </summary>
            public static double ApproximateMeanRadiusPinion_rmn1Calc(double gearRatio,
                                                                      double meanPitchRadiusWheel_rmpt2,
                                                                      double approximateHypoidDimensionFactor_K1)
            {
                return meanPitchRadiusWheel_rmpt2 * approximateHypoidDimensionFactor_K1 / gearRatio;
            }
            /// <summary>
            /// The result is the start value for EquationMethod1. With a zero departure the bracket
            /// reduces to tan(deltaInt2).
            /// </summary>
            public static double OffsetAngleWheelFirstApprox_etaCalc(double hypoidOffset_a,
                                                                     double shaftAngleDeparture_deltaSumm,
                                                                     double approximatePitchAngleWheel_deltaInt2,
                                                                     double meanPitchRadiusWheel_rmpt2,
                                                                     double approximateMeanRadiusPinion_rmn1)
            {
                return Math.Atan(hypoidOffset_a / (meanPitchRadiusWheel_rmpt2 *
                               (Math.Tan(approximatePitchAngleWheel_deltaInt2) *
                               Math.Cos(shaftAngleDeparture_deltaSumm) +
                               Math.Sin(shaftAngleDeparture_deltaSumm)) +
                               approximateMeanRadiusPinion_rmn1));
            }
        }
        /// <summary>
        /// Holds one pass of the geometry for a given trial eta. Pinion and wheel values are stored
        /// as pairs.
        /// </summary>
        internal class ReclaculationParameters
        {
            public BevelDoublePair PitchAngle_delta { get; set; } = new BevelDoublePair();
            public BevelDoublePair MeanSpiraleAngle_betam { get; set; } = new BevelDoublePair();
            public BevelDoublePair MeanConeDistance_Rm { get; set; } = new BevelDoublePair();
            public double IntermediateOffsetAngleAxialPlanePinion_epsilon2 { get; set; }
            public double IntermediatePitchAnglPinion_deltaInt1 { get; set; }
            public double IntermediateOffsetAnglePitchPlanePinion_epsilonDash2 { get; set; }
            public double IntermediateMeanSpiralAnglePinion_betamInt1 { get; set; }
            public double IncrementInHypoidDimensioFactor_deltaK { get; set; }
            public double MeanRadiusIncrement_deltarmpt1 { get; set; }
            public double OffsetAngleInAxialPlane_epsilon1 { get; set; }
            public double OffsetAnglePitchPlanePinion_epsilonDash1 { get; set; }
            public double MeanRadiusPinion_rmpt1 { get; set; }
            public double LimitPressureAngle_alfaLim { get; set; }
            public double LimitRadiusOfCurvature_roLim { get; set; }

            /// <summary>
            /// Each assignment reads values set by earlier ones, so the statements cannot be
            /// reordered. The method writes nothing back to init, so repeated calls with the same
            /// arguments give the same result.
            /// </summary>
            public static ReclaculationParameters ReclaculationParametersCalc(double hypoidOffset_a,
                                                                   double gearRatio,
                                                                   InitionalParameters init,
                                                                   double offsetAngleWheelFirstApprox_eta)
            {
                ReclaculationParameters reclaculationParam = new ReclaculationParameters();
                // Example: a = 20, rmn1 = 30, eta = 0.2 (sine 0.1987) and rmpt2 = 86.07 give
                // asin(14.04 / 86.07), about 0.164 rad. An argument outside [-1, 1] yields NaN,
                // and the secant loop reacts to that NaN.
                reclaculationParam.IntermediateOffsetAngleAxialPlanePinion_epsilon2 =
                                    Math.Asin((hypoidOffset_a - init.ApproximateMeanRadiusPinion_rmn1 *
                                            Math.Sin(offsetAngleWheelFirstApprox_eta)) /
                                            init.MeanPitchRadiusWheel_rmpt2);

                // The whole sum sits inside Atan. With a zero shaft angle departure it reduces to
                // atan(sin eta / tan epsilon2).
                reclaculationParam.IntermediatePitchAnglPinion_deltaInt1 =
                            Math.Atan(Math.Sin(offsetAngleWheelFirstApprox_eta) /
                            (Math.Tan(reclaculationParam.IntermediateOffsetAngleAxialPlanePinion_epsilon2) *
                            Math.Cos(init.ShaftAngleDeparture_deltaSumm)) +
                            Math.Tan(init.ShaftAngleDeparture_deltaSumm) *
                            Math.Cos(offsetAngleWheelFirstApprox_eta));

                reclaculationParam.IntermediateOffsetAnglePitchPlanePinion_epsilonDash2 =
                            Math.Asin(Math.Sin(reclaculationParam.IntermediateOffsetAngleAxialPlanePinion_epsilon2) *
                            Math.Cos(init.ShaftAngleDeparture_deltaSumm) /
                            Math.Cos(reclaculationParam.IntermediatePitchAnglPinion_deltaInt1));

                // Solves the K1 relation for the spiral angle at the intermediate offset angle:
                // tan(beta) = (K1 - cos eps) / sin(eps).
                reclaculationParam.IntermediateMeanSpiralAnglePinion_betamInt1 =
                        Math.Atan((init.ApproximateHypoidDimensionFactor_K1 -
                        Math.Cos(reclaculationParam.IntermediateOffsetAnglePitchPlanePinion_epsilonDash2)) /
                        Math.Sin(reclaculationParam.IntermediateOffsetAnglePitchPlanePinion_epsilonDash2));

                // This is the change in K that would make the K relation yield the desired pinion
                // spiral angle at this offset angle: sin(eps) * (tan desired - tan intermediate).
                reclaculationParam.IncrementInHypoidDimensioFactor_deltaK =
                        Math.Sin(reclaculationParam.IntermediateOffsetAnglePitchPlanePinion_epsilonDash2) *
                        (Math.Tan(init.DesiredPinionSpiralAngle_betaDelta1) -
                        Math.Tan(reclaculationParam.IntermediateMeanSpiralAnglePinion_betamInt1));

                // This mirrors rmn1 = rmpt2 * K1 / gearRatio, so rmn1 plus this increment equals
                // rmpt2 * (K1 + deltaK) / gearRatio.
                reclaculationParam.MeanRadiusIncrement_deltarmpt1 =
                        init.MeanPitchRadiusWheel_rmpt2 *
                        reclaculationParam.IncrementInHypoidDimensioFactor_deltaK / gearRatio;

                // The same offset-angle relation as before, now corrected for the pinion radius
                // increment.
                reclaculationParam.OffsetAngleInAxialPlane_epsilon1 =
                        Math.Asin(Math.Sin(reclaculationParam.IntermediateOffsetAngleAxialPlanePinion_epsilon2) -
                        reclaculationParam.MeanRadiusIncrement_deltarmpt1 * Math.Sin(offsetAngleWheelFirstApprox_eta) /
                        init.MeanPitchRadiusWheel_rmpt2);

                // The same form as the intermediate pinion pitch angle, but using the corrected
                // offset angle epsilon1.
                reclaculationParam.PitchAngle_delta.Pinion = Math.Atan(Math.Sin(offsetAngleWheelFirstApprox_eta) /
                                                          (Math.Tan(reclaculationParam.OffsetAngleInAxialPlane_epsilon1) *
                                                          Math.Cos(init.ShaftAngleDeparture_deltaSumm)) +
                                                          Math.Tan(init.ShaftAngleDeparture_deltaSumm) * Math.Cos(offsetAngleWheelFirstApprox_eta));

                reclaculationParam.OffsetAnglePitchPlanePinion_epsilonDash1 =
                        Math.Asin(Math.Sin(reclaculationParam.OffsetAngleInAxialPlane_epsilon1) *
                        Math.Cos(init.ShaftAngleDeparture_deltaSumm) /
                        Math.Cos(reclaculationParam.PitchAngle_delta.Pinion));

                // Uses the corrected factor K1 + deltaK. Its K relation therefore differs from the
                // intermediate one only through the offset angle.
                reclaculationParam.MeanSpiraleAngle_betam.Pinion = 
                        Math.Atan((init.ApproximateHypoidDimensionFactor_K1 +
                        reclaculationParam.IncrementInHypoidDimensioFactor_deltaK -
                        Math.Cos(reclaculationParam.OffsetAnglePitchPlanePinion_epsilonDash1)) /
                        Math.Sin(reclaculationParam.OffsetAnglePitchPlanePinion_epsilonDash1));

                // The wheel spiral angle is the pinion angle minus the pitch-plane offset angle.
                // For example, 0.8 - 0.2 gives 0.6 rad.
                reclaculationParam.MeanSpiraleAngle_betam.Wheel = reclaculationParam.MeanSpiraleAngle_betam.Pinion -
                                                       reclaculationParam.OffsetAnglePitchPlanePinion_epsilonDash1;

                // This swaps the roles of eta and epsilon1 compared with the pinion pitch angle
                // formula.
                reclaculationParam.PitchAngle_delta.Wheel = Math.Atan(Math.Sin(reclaculationParam.OffsetAngleInAxialPlane_epsilon1) /
                                                                      (Math.Tan(offsetAngleWheelFirstApprox_eta) *
                                                                      Math.Cos(init.ShaftAngleDeparture_deltaSumm)) +
                                                                      Math.Cos(reclaculationParam.OffsetAngleInAxialPlane_epsilon1) *
                                                                      Math.Tan(init.ShaftAngleDeparture_deltaSumm));

                // Converts a radius to a distance along the cone by dividing by the sine of the
                // pitch angle. A pitch angle of zero gives infinity.
                reclaculationParam.MeanConeDistance_Rm.Pinion = (init.ApproximateMeanRadiusPinion_rmn1 +
                                                      reclaculationParam.MeanRadiusIncrement_deltarmpt1) /
                                                        Math.Sin(reclaculationParam.PitchAngle_delta.Pinion);
                reclaculationParam.MeanConeDistance_Rm.Wheel = init.MeanPitchRadiusWheel_rmpt2 /
                                                    Math.Sin(reclaculationParam.PitchAngle_delta.Wheel);
                // Multiplying back by the same sine recovers rmn1 + deltarmpt1, up to rounding.
                reclaculationParam.MeanRadiusPinion_rmpt1 =
                        reclaculationParam.MeanConeDistance_Rm.Pinion *
                        Math.Sin(reclaculationParam.PitchAngle_delta.Pinion);
                // The result depends on the cone distances, the pitch angles and both spiral
                // angles, so it must follow all of them.
                reclaculationParam.LimitPressureAngle_alfaLim =
                            Math.Atan(-(Math.Tan(reclaculationParam.PitchAngle_delta.Pinion) *
                            Math.Tan(reclaculationParam.PitchAngle_delta.Wheel) /
                            Math.Cos(reclaculationParam.OffsetAnglePitchPlanePinion_epsilonDash1)) *
                            ((reclaculationParam.MeanConeDistance_Rm.Pinion *
                            Math.Sin(reclaculationParam.MeanSpiraleAngle_betam.Pinion) -
                            reclaculationParam.MeanConeDistance_Rm.Wheel *
                            Math.Sin(reclaculationParam.MeanSpiraleAngle_betam.Wheel)) /
                            (reclaculationParam.MeanConeDistance_Rm.Pinion *
                            Math.Tan(reclaculationParam.PitchAngle_delta.Pinion) +
                            reclaculationParam.MeanConeDistance_Rm.Wheel *
                            Math.Tan(reclaculationParam.PitchAngle_delta.Wheel))));

                // This is the denominator of the residual in DifferenEquation. If it is zero, the
                // residual becomes infinite, and the secant loop treats that as a failed step.
                reclaculationParam.LimitRadiusOfCurvature_roLim = 1 / Math.Cos(reclaculationParam.LimitPressureAngle_alfaLim) *
                                                       (Math.Tan(reclaculationParam.MeanSpiraleAngle_betam.Pinion) -
                                                        Math.Tan(reclaculationParam.MeanSpiraleAngle_betam.Wheel)) / (-Math.Tan(reclaculationParam.LimitPressureAngle_alfaLim) *
                                                        (Math.Tan(reclaculationParam.MeanSpiraleAngle_betam.Pinion) /
                                                        (reclaculationParam.MeanConeDistance_Rm.Pinion *
                                                        Math.Tan(reclaculationParam.PitchAngle_delta.Pinion)) +
                                                        Math.Tan(reclaculationParam.MeanSpiraleAngle_betam.Wheel) /
                                                        (reclaculationParam.MeanConeDistance_Rm.Wheel *
                                                        Math.Tan(reclaculationParam.PitchAngle_delta.Wheel))) +
                                                        1 / (reclaculationParam.MeanConeDistance_Rm.Pinion *
                                                        Math.Cos(reclaculationParam.MeanSpiraleAngle_betam.Pinion)) -
                                                        1 / (reclaculationParam.MeanConeDistance_Rm.Wheel *
                                                        Math.Cos(reclaculationParam.MeanSpiraleAngle_betam.Wheel)));

                return reclaculationParam;
            }
        }
        /// <summary>
        /// Gives the tool curvature that DifferenEquation compares with roLim.
        /// </summary>
        internal class ToolParameters
        {
            public double CrownGearTeethNumber_zp { get; set; }
            public double LeadAngleCutter_nu { get; set; }
            public double FirstAuxiliaryAngle_lamda { get; set; }
            public double CrownGearToCutterCentreDistance_roP0 { get; set; }
            public double SecondAuxiliaryAngle_eta1 { get; set; }
            public double LengthwiseToothMeanRadiusOfCurvature_rombeta { get; set; }
            public static ToolParameters ToolParametersCalc(double teethNumberWheel,
                                                                    BevelCuttingProcessesType cuttingType,
                                                                    double cutterRadius_rc0,
                                                                    double numberOfBladeGroups_z0,
                                                                    ReclaculationParameters param)
            {
                ToolParameters tool = new ToolParameters();
                // Only face hobbing goes through the full derivation. Every other cutting type
                // takes the else branch.
                if (cuttingType == BevelCuttingProcessesType.FaceHobbing)
                {
                    // Example: 40 wheel teeth and a wheel pitch angle with sine 0.928 give about
                    // 43.1.
                    tool.CrownGearTeethNumber_zp =
                        teethNumberWheel / Math.Sin(param.PitchAngle_delta.Wheel);
                    // The Asin argument grows with the number of blade groups and shrinks with
                    // cutter radius. If it exceeds 1, the result is NaN.
                    tool.LeadAngleCutter_nu =
                        Math.Asin(param.MeanConeDistance_Rm.Wheel *
                        numberOfBladeGroups_z0 * Math.Cos(param.MeanSpiraleAngle_betam.Wheel) /
                        (cutterRadius_rc0 * tool.CrownGearTeethNumber_zp));
                    tool.FirstAuxiliaryAngle_lamda =
                        Math.PI / 2 -
                        param.MeanSpiraleAngle_betam.Wheel + tool.LeadAngleCutter_nu;
                    // Law of cosines on the sides Rm2 and rc0 with included angle lamda. Example:
                    // 100, 75 and lamda = pi/2 give sqrt(10000 + 5625) = 125.
                    tool.CrownGearToCutterCentreDistance_roP0 =
                        Math.Sqrt(
                            Math.Pow(param.MeanConeDistance_Rm.Wheel, 2) +
                            Math.Pow(cutterRadius_rc0, 2) -
                            2 * param.MeanConeDistance_Rm.Wheel *
                            cutterRadius_rc0 * Math.Cos(tool.FirstAuxiliaryAngle_lamda));

                    // The Acos argument must stay within [-1, 1]. Outside that range Math.Acos
                    // returns NaN.
                    tool.SecondAuxiliaryAngle_eta1 =
                        Math.Acos(param.MeanConeDistance_Rm.Wheel *
                        Math.Cos(param.MeanSpiraleAngle_betam.Wheel) *
                        (tool.CrownGearTeethNumber_zp + numberOfBladeGroups_z0) /
                        (tool.CrownGearToCutterCentreDistance_roP0 * tool.CrownGearTeethNumber_zp));
                    // Combines the wheel spiral angle and eta1, and divides by a lead-angle term.
                    // When nu is zero, this reduces to Rm2 cos(beta) (tan beta + tan eta1).
                    tool.LengthwiseToothMeanRadiusOfCurvature_rombeta =
                        param.MeanConeDistance_Rm.Wheel *
                        Math.Cos(param.MeanSpiraleAngle_betam.Wheel) *
                        (Math.Tan(param.MeanSpiraleAngle_betam.Wheel) +
                        Math.Tan(tool.SecondAuxiliaryAngle_eta1)) /
                        (1 + Math.Tan(tool.LeadAngleCutter_nu) *
                        (Math.Tan(param.MeanSpiraleAngle_betam.Wheel) +
                        Math.Tan(tool.SecondAuxiliaryAngle_eta1)));
                }
                else
                {
                    // Here the residual becomes rc0 / roLim - 1. The solver then seeks the eta at
                    // which roLim equals the cutter radius.
                    tool.LengthwiseToothMeanRadiusOfCurvature_rombeta = cutterRadius_rc0;
                }
                return tool;
            }
        }
        /// <summary>
        /// A plain holder with no calculation of its own. Its five properties only store values
        /// that are assigned elsewhere.
        /// </summary>
        internal class FaceWidth
        {
            public double AuxiliaryAngle_lamdaDash { get; set; }
            public double PinionFaceWidth_breri1 { get; set; }
            public double PinionFaceWidthIncrementAlongAxis_deltabx1 { get; set; }
            public double IncrementAlongAxisToOutside_deltagxe { get; set; }
            public double IncrementAlongAxisToInside_deltagxi { get; set; }
        }
        
    }
}
