using System;

namespace TFlex.Gears.Plugin
{
    internal partial class BevelModelDataCalculation
    {
        /// <summary>
        /// Расчет параметров по делительному конусу
        /// </summary>
        /// <param name="typeModelData"></param> Исходные данные
        /// <returns></returns>
        private BevelPitchConeParameters CalculationBevelPitchConeParameters(BevelTypeModelData typeModelData)
        {
            // One result object is filled along every path, and the three ISO method calculators
            // are created before branching so that the eta block at the end of the method can read
            // back the one that matched.
            var pitchConeParameters = new BevelPitchConeParameters();
            var calcIso23509Method1 = new BevelCalculationISOMethod1();
            var calcIso23509Method2 = new BevelCalculationISOMethod2();
            var calcIso23509Method3 = new BevelCalculationISOMethod3();

            // Hypoid gears take one of three ISO 23509 branches chosen by typeModelData.Method;
            // every other tooth form goes to the closed-form else branch further down.
            if (typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                if (typeModelData.Method == BevelISO23509Method.Method1)
                {
                    // The wheel outer transverse module comes straight from Module or, with
                    // Diameter input, as diameter over wheel teeth: 200 / 40 gives 5.
                    if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Module)
                    {
                        pitchConeParameters.OuterTransverseModule.Wheel = typeModelData.Module;
                    }
                    if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Diameter)
                    {
                        pitchConeParameters.OuterTransverseModule.Wheel = typeModelData.Diameter / typeModelData.TeethNumber.Wheel;
                    }
                    pitchConeParameters.OuterPitchDiameterWheel = BevelPitchConeParameters.OuterPitchDiameterWheelCalculationISO(pitchConeParameters.OuterTransverseModule.Wheel, typeModelData.TeethNumber.Wheel);
                    // The spiral angle input is multiplied by KoefPi, as the other angle inputs in
                    // this class are, before it enters trigonometric calls.
                    calcIso23509Method1.InitionalParam.DesiredPinionSpiralAngle_betaDelta1 = (double)Data.MainGearingInput.SpiralAngle * KoefPi;
                    // This is the departure of the shaft angle from π/2 in radians: a right-angle
                    // pair gives 0, and a shaft angle of 1.745 rad gives about 0.175.
                    calcIso23509Method1.InitionalParam.ShaftAngleDeparture_deltaSumm = typeModelData.ShaftAngle - Math.PI / 2;
                    // Each initial parameter feeds the next, so this order must be kept:
                    // approximate wheel pitch angle, mean pitch radius, pinion offset angle,
                    // hypoid factor K1, pinion mean radius and finally the first eta estimate.
                    calcIso23509Method1.InitionalParam.ApproximatePitchAngleWheel_deltaInt2 = BevelCalculationISOMethod1.InitionalParameters.ApproximatePitchAngleWheel_deltaInt2Calc(typeModelData.GearRatio, calcIso23509Method1.InitionalParam.ShaftAngleDeparture_deltaSumm);
                    calcIso23509Method1.InitionalParam.MeanPitchRadiusWheel_rmpt2 = BevelCalculationISOMethod1.InitionalParameters.MeanPitchRadiusWheel_rmpt2Calc(typeModelData.InitionalFaceWidthWheel, pitchConeParameters.OuterPitchDiameterWheel, calcIso23509Method1.InitionalParam.ApproximatePitchAngleWheel_deltaInt2);
                    calcIso23509Method1.InitionalParam.ApproximateOffsetAnglePinion_epsilonDashi = BevelCalculationISOMethod1.InitionalParameters.ApproximateOffsetAnglePinion_epsilonDashiCalc(typeModelData.HypoidOffset_a, calcIso23509Method1.InitionalParam.ApproximatePitchAngleWheel_deltaInt2, calcIso23509Method1.InitionalParam.MeanPitchRadiusWheel_rmpt2);
                    calcIso23509Method1.InitionalParam.ApproximateHypoidDimensionFactor_K1 = BevelCalculationISOMethod1.InitionalParameters.ApproximateHypoidDimensionFactor_K1Calc(calcIso23509Method1.InitionalParam.DesiredPinionSpiralAngle_betaDelta1, calcIso23509Method1.InitionalParam.ApproximateOffsetAnglePinion_epsilonDashi);
                    calcIso23509Method1.InitionalParam.ApproximateMeanRadiusPinion_rmn1 = BevelCalculationISOMethod1.InitionalParameters.ApproximateMeanRadiusPinion_rmn1Calc(typeModelData.GearRatio, calcIso23509Method1.InitionalParam.MeanPitchRadiusWheel_rmpt2, calcIso23509Method1.InitionalParam.ApproximateHypoidDimensionFactor_K1);
                    calcIso23509Method1.InitionalParam.OffsetAngleWheelFirstApprox_eta = BevelCalculationISOMethod1.InitionalParameters.OffsetAngleWheelFirstApprox_etaCalc(typeModelData.HypoidOffset_a, calcIso23509Method1.InitionalParam.ShaftAngleDeparture_deltaSumm, calcIso23509Method1.InitionalParam.ApproximatePitchAngleWheel_deltaInt2, calcIso23509Method1.InitionalParam.MeanPitchRadiusWheel_rmpt2, calcIso23509Method1.InitionalParam.ApproximateMeanRadiusPinion_rmn1);
                    // EquationMethod1 receives the full initial set plus the cutting process,
                    // cutter radius and blade groups, and returns the wheel offset angle eta; that
                    // value drives the recalculation and is also the eta stored at the end of the
                    // method.
                    calcIso23509Method1.FindOffsetAngleWheel_eta = BevelCalculationISOMethod1.EquationMethod1(typeModelData,
                                                                                                                  calcIso23509Method1.InitionalParam,
                                                                                                                  Data.ToolInput.CuttingProcessesType,
                                                                                                                  (double)Data.ToolInput.CuttingRadius,
                                                                                                                  (int)Data.ToolInput.NumberOfBladeGroups);
                    // The recalculated cone distances, spiral angles and pitch angles come from
                    // the solved eta, and the tool parameters are derived from these recalculated
                    // values, so this call must come before ToolParametersCalc.
                    calcIso23509Method1.ReclaculationParam = BevelCalculationISOMethod1.ReclaculationParameters.ReclaculationParametersCalc(typeModelData.HypoidOffset_a, typeModelData.GearRatio, calcIso23509Method1.InitionalParam, calcIso23509Method1.FindOffsetAngleWheel_eta);
                    calcIso23509Method1.ToolParam = BevelCalculationISOMethod1.ToolParameters.ToolParametersCalc(typeModelData.TeethNumber.Wheel, Data.ToolInput.CuttingProcessesType, (double)Data.ToolInput.CuttingRadius, (int)Data.ToolInput.NumberOfBladeGroups, calcIso23509Method1.ReclaculationParam);
                    // Only the recalculated values leave the Method 1 branch; the mean pitch
                    // diameter, face width factor and modules below are rebuilt from them.
                    pitchConeParameters.MeanConeDistance.Pinion = calcIso23509Method1.ReclaculationParam.MeanConeDistance_Rm.Pinion;
                    pitchConeParameters.MeanConeDistance.Wheel = calcIso23509Method1.ReclaculationParam.MeanConeDistance_Rm.Wheel;
                    pitchConeParameters.MeanSpiralAngle.Pinion = calcIso23509Method1.ReclaculationParam.MeanSpiraleAngle_betam.Pinion;
                    pitchConeParameters.MeanSpiralAngle.Wheel = calcIso23509Method1.ReclaculationParam.MeanSpiraleAngle_betam.Wheel;
                    pitchConeParameters.PitchAngle.Pinion = calcIso23509Method1.ReclaculationParam.PitchAngle_delta.Pinion;
                    pitchConeParameters.PitchAngle.Wheel = calcIso23509Method1.ReclaculationParam.PitchAngle_delta.Wheel;
                    pitchConeParameters.MeanPitchDiameter.Wheel = BevelPitchConeParameters.MeanPitchDiameterCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.PitchAngle.Wheel);
                    // Method 1 is the only hypoid path that computes the face width factor;
                    // Methods 2 and 3 fix it at 0.5, and it later sets how far the outer cone
                    // distance lies beyond the mean one.
                    pitchConeParameters.FaceWidthFactorWheel_cbe2 = BevelCalculationISOMethod1.FaceWidthFactor_cbe2Calc(typeModelData.InitionalFaceWidthWheel, pitchConeParameters.OuterPitchDiameterWheel, pitchConeParameters.PitchAngle.Wheel, pitchConeParameters.MeanConeDistance.Wheel);
                    pitchConeParameters.MeanNormalModule = BevelPitchConeParameters.MeanNormalModuleCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.PitchAngle.Wheel, pitchConeParameters.MeanSpiralAngle.Wheel, typeModelData.TeethNumber.Wheel);
                    // The transverse module is the normal module divided by the cosine of the mean
                    // spiral angle: 4 / cos 35° ≈ 4 / 0.819 ≈ 4.88.
                    pitchConeParameters.MeanTransverseModule.Wheel = pitchConeParameters.MeanNormalModule / Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel);
                }
                // Method 2 starts from a mean module rather than an outer module and steps the
                // pitch cone toward a hypoid solution.
                if (typeModelData.Method == BevelISO23509Method.Method2)
                {
                    pitchConeParameters.MeanSpiralAngle.Wheel = (double)Data.MainGearingInput.SpiralAngle * KoefPi;
                    // With MeanTransverse, the module comes from Module or from diameter over
                    // wheel teeth, and the normal module follows by multiplying with the cosine;
                    // with MeanNormal, Module is read directly whatever ModDiamType says.
                    if (typeModelData.ModuleType == BevelModuleType.MeanTransverse)
                    {
                        if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Module)
                        {
                            pitchConeParameters.MeanTransverseModule.Wheel = typeModelData.Module;
                        }
                        if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Diameter)
                        {
                            pitchConeParameters.MeanTransverseModule.Wheel = typeModelData.Diameter / typeModelData.TeethNumber.Wheel;
                        }
                        pitchConeParameters.MeanNormalModule = pitchConeParameters.MeanTransverseModule.Wheel * Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel);
                    }
                    if (typeModelData.ModuleType == BevelModuleType.MeanNormal)
                    {
                        pitchConeParameters.MeanNormalModule = typeModelData.Module;
                        pitchConeParameters.MeanTransverseModule.Wheel = pitchConeParameters.MeanNormalModule / Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel);
                    }
                    // The mean pitch diameter of the wheel is the transverse module times the
                    // teeth: 5 × 40 = 200.
                    pitchConeParameters.MeanPitchDiameter.Wheel = pitchConeParameters.MeanTransverseModule.Wheel * typeModelData.TeethNumber.Wheel;
                    calcIso23509Method2.InitionalParam = BevelCalculationISOMethod2.InitionalParameters.InitionalParametersCalc(typeModelData.TeethNumber, typeModelData.GearRatio, typeModelData.ShaftAngle, typeModelData.HypoidOffset_a, pitchConeParameters.MeanPitchDiameter.Wheel, pitchConeParameters.MeanSpiralAngle.Wheel, (int)Data.ToolInput.NumberOfBladeGroups, (double)Data.ToolInput.CuttingRadius);
                    // The working approximations start as the values from the initial calculation
                    // and are replaced after each pass, so the loop below iterates on its own
                    // previous output.
                    calcIso23509Method2.InitReclacParam = new BevelCalculationISOMethod2.InitReclacParameters();
                    calcIso23509Method2.InitReclacParam.ApproxHypoidDimensionFactor_F_app = calcIso23509Method2.InitionalParam.ApproxHypoidDimensionFactor_F_app;
                    calcIso23509Method2.InitReclacParam.ApproxMeanPitchDiameterPinion_dm1_app = calcIso23509Method2.InitionalParam.ApproxMeanPitchDiameterPinion_dm1_app;
                    calcIso23509Method2.InitReclacParam.ApproxPitchAngleWheel_delta_DoubleDash2 = calcIso23509Method2.InitionalParam.ApproxPitchAngleWheel_delta_DoubleDash2;
                    calcIso23509Method2.InitReclacParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app = calcIso23509Method2.InitionalParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app;
                    // stepSize is the current step size and stepDirection its sign; stepSize only
                    // ever shrinks.
                    var stepSize = DeltaCheckDistanceBetweenPoints;
                    var stepDirection = 1.0;
                    var previousCheckSign = 0.0;
                    // The stop tolerance is the user value unless the ISO criterion is selected;
                    // in that case the same DeltaCheckDistanceBetweenPoints that sets the starting
                    // step size becomes the tolerance.
                    var stopParameter = typeModelData.HypodCalcParam.HypoidSolutionConvergenceValue;
                    if (typeModelData.HypodCalcParam.HypoidSolutionConvergence == BevelHypoidSolutionConvergence.ByISO23509Сriterion)
                    {
                        stopParameter = DeltaCheckDistanceBetweenPoints;
                    }
                    // There are at most 1000 passes; if the tolerance is never met, the results of
                    // the last pass are used as they stand.
                    for (int index = 0; index < 1000; index++)
                    {
                        // stepDirection * stepSize is the signed step passed to this pass; the
                        // index lets the recalculation tell the first pass from later ones.
                        calcIso23509Method2.ReclaculationParam = BevelCalculationISOMethod2.ReclaculationParameters.ReclaculationParametersCalc(typeModelData.ShaftAngle, typeModelData.HypoidOffset_a, pitchConeParameters.MeanPitchDiameter.Wheel, pitchConeParameters.MeanSpiralAngle.Wheel, (double)Data.ToolInput.CuttingRadius, calcIso23509Method2.InitionalParam, calcIso23509Method2.InitReclacParam, stepDirection * stepSize, index);
                        // Copying these outputs back makes them the approximations for the next
                        // pass; ImprovedPitchAngleWheel_delta2_imp is filled only from pass
                        // results, never from the initial calculation.
                        calcIso23509Method2.InitReclacParam.ApproxHypoidDimensionFactor_F_app = calcIso23509Method2.ReclaculationParam.HypoidDimensionFactor_F;
                        calcIso23509Method2.InitReclacParam.ApproxMeanPitchDiameterPinion_dm1_app = calcIso23509Method2.ReclaculationParam.MeanPitchDiameterPinion_dm1_calc2;
                        calcIso23509Method2.InitReclacParam.ApproxPitchAngleWheel_delta_DoubleDash2 = calcIso23509Method2.ReclaculationParam.PitchAngle_delta.Wheel;
                        calcIso23509Method2.InitReclacParam.FirstApproxOffsetAngleInAxialPlanePinion_zetam_app = calcIso23509Method2.ReclaculationParam.OffsetAngleInAxialPlanePinion_zetam;
                        calcIso23509Method2.InitReclacParam.ImprovedPitchAngleWheel_delta2_imp = calcIso23509Method2.ReclaculationParam.ImprovedPitchAngleWheel_delta2_imp;
                        // The first pass has no earlier sign to compare with; previousCheckSign
                        // still holds 0.0 there, and a zero never counts as a sign change in the
                        // test below.
                        if (index != 0)
                        {
                            // A sign change of CheckSignParameter between two passes means the
                            // step went past the root, so the step shrinks tenfold: a step of 0.1
                            // becomes 0.01, then 0.001 after the next crossing.
                            if ((previousCheckSign > 0 && calcIso23509Method2.ReclaculationParam.CheckSignParameter < 0) ||
                                (previousCheckSign < 0 && calcIso23509Method2.ReclaculationParam.CheckSignParameter > 0))
                            {
                                stepSize /= 10;
                            }
                        }
                        previousCheckSign = calcIso23509Method2.ReclaculationParam.CheckSignParameter;

                        // The step direction goes against the sign of CheckSignParameter: a
                        // negative value pushes the next pass forward by +stepSize, a positive or
                        // zero value pushes it back by -stepSize.
                        if (calcIso23509Method2.ReclaculationParam.CheckSignParameter < 0)
                        {
                            stepDirection = 1;
                        }
                        else
                        {
                            stepDirection = -1;
                        }
                        // Convergence is judged on StopParameter, not on CheckSignParameter, and a
                        // value exactly at the tolerance also ends the loop.
                        if (Math.Abs(calcIso23509Method2.ReclaculationParam.StopParameter) <= stopParameter)
                        { break; }
                    }

                    // The Method 2 output gives the pinion spiral angle, the cone distances and
                    // the pitch angles; its outer module and outer diameter are filled after the
                    // branches.
                    pitchConeParameters.MeanConeDistance.Pinion = calcIso23509Method2.ReclaculationParam.MeanConeDistance_Rm.Pinion;
                    pitchConeParameters.MeanConeDistance.Wheel = calcIso23509Method2.ReclaculationParam.MeanConeDistance_Rm.Wheel;
                    pitchConeParameters.MeanSpiralAngle.Pinion = calcIso23509Method2.ReclaculationParam.SpiralAnglePinion_betam1;
                    pitchConeParameters.PitchAngle.Pinion = calcIso23509Method2.ReclaculationParam.PitchAngle_delta.Pinion;
                    pitchConeParameters.PitchAngle.Wheel = calcIso23509Method2.ReclaculationParam.PitchAngle_delta.Wheel;
                    pitchConeParameters.FaceWidthFactorWheel_cbe2 = 0.5;
                }
                // Method 3 starts from the outer module as Method 1 does, but it refines the pitch
                // angles by feeding each pass's results into the next.
                if (typeModelData.Method == BevelISO23509Method.Method3)
                {
                    pitchConeParameters.MeanSpiralAngle.Wheel = (double)Data.MainGearingInput.SpiralAngle * KoefPi;
                    if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Module)
                    {
                        pitchConeParameters.OuterTransverseModule.Wheel = typeModelData.Module;
                    }
                    if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Diameter)
                    {
                        pitchConeParameters.OuterTransverseModule.Wheel = typeModelData.Diameter / typeModelData.TeethNumber.Wheel;
                    }
                    pitchConeParameters.OuterPitchDiameterWheel = BevelPitchConeParameters.OuterPitchDiameterWheelCalculationISO(pitchConeParameters.OuterTransverseModule.Wheel, typeModelData.TeethNumber.Wheel);
                    // The initial pitch angles and hypoid factor depend only on the teeth numbers
                    // and the shaft angle.
                    calcIso23509Method3.InitionalParam = BevelCalculationISOMethod3.InitionalRecalcParameters.InitionalParametersCalc(typeModelData.TeethNumber, typeModelData.ShaftAngle);
                    var stopParameter = typeModelData.HypodCalcParam.HypoidSolutionConvergenceValue;
                    for (int index = 0; index < 1000; index++)
                    {
                        calcIso23509Method3.ReclaculationParam = BevelCalculationISOMethod3.ReclaculationParameters.ReclaculationParametersCalc(calcIso23509Method3.InitionalParam, typeModelData.TeethNumber, typeModelData.ShaftAngle, pitchConeParameters.MeanSpiralAngle.Wheel, typeModelData.InitionalFaceWidthWheel, pitchConeParameters.OuterPitchDiameterWheel, typeModelData.HypoidOffset_a, (int)Data.ToolInput.NumberOfBladeGroups, (double)Data.ToolInput.CuttingRadius);
                        // The first pass's results are not copied back here; from the second pass
                        // on, each pass takes the previous hypoid factor and pitch angles as its
                        // input.
                        if (index != 0)
                        {
                            calcIso23509Method3.InitionalParam.HypoidDimensionFactor_F = calcIso23509Method3.ReclaculationParam.HypoidDimensionFactor_F;
                            calcIso23509Method3.InitionalParam.PitchAngle_delta.Pinion = calcIso23509Method3.ReclaculationParam.PitchAngle_delta.Pinion;
                            calcIso23509Method3.InitionalParam.PitchAngle_delta.Wheel = calcIso23509Method3.ReclaculationParam.PitchAngle_delta.Wheel;
                        }
                        if (typeModelData.HypodCalcParam.HypoidSolutionConvergence == BevelHypoidSolutionConvergence.ByISO23509Сriterion)
                        {
                            // Under the ISO criterion the tolerance follows the current pinion
                            // mean cone distance, for example 0.0001 × 120 = 0.012; otherwise the
                            // fixed user value holds.
                            stopParameter = 0.0001 * calcIso23509Method3.ReclaculationParam.MeanConeDistance_Rm.Pinion;
                        }
                        // This test is strict (less than); as in Method 2, after 1000 passes the
                        // last results are kept.
                        if (Math.Abs(calcIso23509Method3.ReclaculationParam.CheckParam) < stopParameter) { break; }
                    }
                    pitchConeParameters.MeanConeDistance.Pinion = calcIso23509Method3.ReclaculationParam.MeanConeDistance_Rm.Pinion;
                    pitchConeParameters.MeanConeDistance.Wheel = calcIso23509Method3.ReclaculationParam.MeanConeDistance_Rm.Wheel;
                    pitchConeParameters.MeanSpiralAngle.Pinion = calcIso23509Method3.ReclaculationParam.MeanSpiralAnglePinion_betam1;
                    pitchConeParameters.PitchAngle.Pinion = calcIso23509Method3.ReclaculationParam.PitchAngle_delta.Pinion;
                    pitchConeParameters.PitchAngle.Wheel = calcIso23509Method3.ReclaculationParam.PitchAngle_delta.Wheel;
                    pitchConeParameters.FaceWidthFactorWheel_cbe2 = 0.5;
                    // As in Method 1, the mean diameter and the modules are derived from the
                    // converged cone distance and pitch angle rather than taken from the input.
                    pitchConeParameters.MeanPitchDiameter.Wheel = BevelPitchConeParameters.MeanPitchDiameterCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.PitchAngle.Wheel);
                    pitchConeParameters.MeanNormalModule = BevelPitchConeParameters.MeanNormalModuleCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.PitchAngle.Wheel, pitchConeParameters.MeanSpiralAngle.Wheel, typeModelData.TeethNumber.Wheel);
                    pitchConeParameters.MeanTransverseModule.Wheel = pitchConeParameters.MeanNormalModule / Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel);
                }
            }
            else
            {
                // For straight and spiral forms the pinion spiral angle is derived from the
                // wheel's; straight teeth then set both to 0, so the cosines below equal 1 and the
                // normal and transverse modules coincide.
                pitchConeParameters.MeanSpiralAngle.Wheel = (double)Data.MainGearingInput.SpiralAngle * KoefPi;
                pitchConeParameters.MeanSpiralAngle.Pinion = BevelCalculationISOMethod0.MeanSpiralAnglePinionCalculationISO(pitchConeParameters.MeanSpiralAngle.Wheel);
                if (typeModelData.FormType == BevelToothFormType.Straight)
                {
                    pitchConeParameters.MeanSpiralAngle.Pinion = 0;
                    pitchConeParameters.MeanSpiralAngle.Wheel = 0;
                }
                // The pitch angles depend only on the shaft angle and the gear ratio and are set
                // before any size input is read, because every size conversion below uses the
                // wheel pitch angle.
                pitchConeParameters.PitchAngle.Pinion = BevelCalculationISOMethod0.PitchAngleCalculationISO(BevelToothType.Pinion, typeModelData.ShaftAngle, typeModelData.GearRatio);
                pitchConeParameters.PitchAngle.Wheel = BevelCalculationISOMethod0.PitchAngleCalculationISO(BevelToothType.Wheel, typeModelData.ShaftAngle, typeModelData.GearRatio);
                // With an outer transverse module the outer wheel size is fixed first, and the
                // mean values are derived inward from it.
                if (typeModelData.ModuleType == BevelModuleType.OuterTransverce)
                {
                    if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Module || typeModelData.ModDiamType == Bevel.ModuleDiameterType.Diameter)
                    {
                        if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Module)
                        {
                            pitchConeParameters.OuterTransverseModule.Wheel = typeModelData.Module;
                        }
                        if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Diameter)
                        {
                            pitchConeParameters.OuterTransverseModule.Wheel = typeModelData.Diameter / typeModelData.TeethNumber.Wheel;
                        }
                        pitchConeParameters.OuterPitchDiameterWheel = BevelPitchConeParameters.OuterPitchDiameterWheelCalculationISO(pitchConeParameters.OuterTransverseModule.Wheel, typeModelData.TeethNumber.Wheel);
                        pitchConeParameters.OuterPitchConeDistanceWheel = BevelCalculationISOMethod0.OuterPitchConeDistanceWheelCalculationISO(pitchConeParameters.OuterPitchDiameterWheel, pitchConeParameters.PitchAngle.Wheel);
                    }
                    if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.ConeDistance)
                    {
                        // Cone distance input gives the diameter as twice the cone distance times
                        // the sine of the pitch angle: 100 × 2 × sin 60° ≈ 173.2, and with 40
                        // teeth the module is about 4.33.
                        pitchConeParameters.OuterPitchConeDistanceWheel = typeModelData.ConeDistance;
                        pitchConeParameters.OuterPitchDiameterWheel = pitchConeParameters.OuterPitchConeDistanceWheel * (2 * Math.Sin(pitchConeParameters.PitchAngle.Wheel));
                        pitchConeParameters.OuterTransverseModule.Wheel = pitchConeParameters.OuterPitchDiameterWheel / typeModelData.TeethNumber.Wheel;
                    }
                    // The mean cone distance comes from the outer one and the face width, and the
                    // mean diameter and modules follow from it in that order.
                    pitchConeParameters.MeanConeDistance.Wheel = BevelCalculationISOMethod0.MeanConeDistanceWheelCalculationISO(pitchConeParameters.OuterPitchConeDistanceWheel, typeModelData.InitionalFaceWidthWheel);
                    pitchConeParameters.MeanPitchDiameter.Wheel = BevelPitchConeParameters.MeanPitchDiameterCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.PitchAngle.Wheel);
                    pitchConeParameters.MeanNormalModule = BevelPitchConeParameters.MeanNormalModuleCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.PitchAngle.Wheel, pitchConeParameters.MeanSpiralAngle.Wheel, typeModelData.TeethNumber.Wheel);
                    pitchConeParameters.MeanTransverseModule.Wheel = pitchConeParameters.MeanNormalModule / Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel);
                }
                // With a mean module type the mean values are fixed first, and the outer ones are
                // derived outward afterwards.
                if (typeModelData.ModuleType == BevelModuleType.MeanNormal || typeModelData.ModuleType == BevelModuleType.MeanTransverse)
                {
                    if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Module || typeModelData.ModDiamType == Bevel.ModuleDiameterType.Diameter)
                    {
                        // MeanNormal reads Module for both Module and Diameter input; only
                        // MeanTransverse divides Diameter by the wheel teeth.
                        if (typeModelData.ModuleType == BevelModuleType.MeanNormal)
                        {
                            pitchConeParameters.MeanNormalModule = typeModelData.Module;
                            pitchConeParameters.MeanTransverseModule.Wheel = pitchConeParameters.MeanNormalModule / Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel);
                        }
                        if (typeModelData.ModuleType == BevelModuleType.MeanTransverse)
                        {
                            if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Module)
                            {
                                pitchConeParameters.MeanTransverseModule.Wheel = typeModelData.Module;
                            }
                            if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.Diameter)
                            {
                                pitchConeParameters.MeanTransverseModule.Wheel = typeModelData.Diameter / typeModelData.TeethNumber.Wheel;
                            }
                            pitchConeParameters.MeanNormalModule = pitchConeParameters.MeanTransverseModule.Wheel * Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel);
                        }
                        pitchConeParameters.MeanPitchDiameter.Wheel = BevelPitchConeParameters.MeanPitchDiameterWheelByNormalCalculationISO(pitchConeParameters.MeanTransverseModule.Wheel, typeModelData.TeethNumber.Wheel);
                        pitchConeParameters.MeanConeDistance.Wheel = BevelCalculationISOMethod0.MaenConeDistancepinionCalculationISO(pitchConeParameters.MeanPitchDiameter.Wheel, pitchConeParameters.PitchAngle.Wheel);
                    }
                    if (typeModelData.ModDiamType == Bevel.ModuleDiameterType.ConeDistance)
                    {
                        // Here the cone distance input is taken as the mean cone distance, while
                        // in the outer-module branch above it is the outer one.
                        pitchConeParameters.MeanConeDistance.Wheel = typeModelData.ConeDistance;
                        pitchConeParameters.MeanPitchDiameter.Wheel = pitchConeParameters.MeanConeDistance.Wheel * (2 * Math.Sin(pitchConeParameters.PitchAngle.Wheel));
                        pitchConeParameters.MeanTransverseModule.Wheel = pitchConeParameters.MeanPitchDiameter.Wheel / typeModelData.TeethNumber.Wheel;
                        pitchConeParameters.MeanNormalModule = pitchConeParameters.MeanTransverseModule.Wheel * Math.Cos(pitchConeParameters.MeanSpiralAngle.Wheel);
                    }
                    // The outer values are computed last, from the mean cone distance and the face
                    // width, ending in the outer transverse module.
                    pitchConeParameters.OuterPitchConeDistanceWheel = BevelCalculationISOMethod0.OuterConeDistanceWheelCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, typeModelData.InitionalFaceWidthWheel);
                    pitchConeParameters.OuterPitchDiameterWheel = BevelPitchConeParameters.OuterPitchDiameterCalculationISO(pitchConeParameters.OuterPitchConeDistanceWheel, pitchConeParameters.PitchAngle.Wheel);
                    pitchConeParameters.OuterTransverseModule.Wheel = BevelPitchConeParameters.OuterTransverModuleCalculationISO(pitchConeParameters.MeanNormalModule, pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.OuterPitchConeDistanceWheel, pitchConeParameters.MeanSpiralAngle.Wheel);
                }
                // The pinion mean cone distance is derived from the wheel's in every straight and
                // spiral case.
                pitchConeParameters.MeanConeDistance.Pinion = BevelCalculationISOMethod0.MeanConeDistancePinionCalculationISO(pitchConeParameters.MeanConeDistance.Wheel);
                // The face width factor is fixed for non-hypoid forms; their outer cone distance
                // was already set inside the branches above, so the hypoid recalculation below
                // does not touch it.
                pitchConeParameters.FaceWidthFactorWheel_cbe2 = 0.5;
            }
            // For every hypoid method the outer cone distance is rebuilt from the mean one plus
            // the face width share: 90 + 0.5 × 20 = 100.
            if (typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                pitchConeParameters.OuterPitchConeDistanceWheel = pitchConeParameters.MeanConeDistance.Wheel + (pitchConeParameters.FaceWidthFactorWheel_cbe2 * typeModelData.InitionalFaceWidthWheel);
                // Method 2 never set an outer module or diameter, so they are derived here from
                // the new outer cone distance; Methods 1 and 3 keep the outer values they took
                // from their input.
                if (typeModelData.Method == BevelISO23509Method.Method2)
                {
                    pitchConeParameters.OuterTransverseModule.Wheel = BevelPitchConeParameters.OuterTransverModuleCalculationISO(pitchConeParameters.MeanNormalModule, pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.OuterPitchConeDistanceWheel, pitchConeParameters.MeanSpiralAngle.Wheel);
                    pitchConeParameters.OuterPitchDiameterWheel = BevelPitchConeParameters.OuterPitchDiameterCalculationISO(pitchConeParameters.OuterPitchConeDistanceWheel, pitchConeParameters.PitchAngle.Wheel);
                }
            }
            // From here on every form and method follows the same steps: the inner cone distance
            // and diameter, the pinion mean diameter and the offset angles all depend on the
            // values set above.
            pitchConeParameters.InnerPitchConeDistanceWheel = BevelPitchConeParameters.InnerPitchConeDistanceWheelCalculationISO(pitchConeParameters.OuterPitchConeDistanceWheel, typeModelData.InitionalFaceWidthWheel);
            pitchConeParameters.InnerPitchDiameterWheel = BevelPitchConeParameters.InnerPitchDiameterCalculationISO(pitchConeParameters.InnerPitchConeDistanceWheel, pitchConeParameters.PitchAngle.Wheel);
            pitchConeParameters.MeanPitchDiameter.Pinion = BevelPitchConeParameters.MeanPitchDiameterCalculationISO(pitchConeParameters.MeanConeDistance.Pinion, pitchConeParameters.PitchAngle.Pinion);
            pitchConeParameters.ShaftAngleDeparture = BevelPitchConeParameters.ShaftAngleDepartureCalculationISO(typeModelData.ShaftAngle);
            // The offset values form a chain: the pinion offset angle in the axial plane, then the
            // offset angle in the pitch plane, then the offset in the pitch plane from the wheel
            // mean cone distance.
            pitchConeParameters.ByHypoid.PinionOffsetAngleInAxialPlane_zetam = BevelPitchConeParameters.PinionOffsetAngleInAxialPlaneCalculationISO(typeModelData.HypoidOffset_a, pitchConeParameters.MeanPitchDiameter.Pinion, pitchConeParameters.MeanPitchDiameter.Wheel, pitchConeParameters.PitchAngle.Pinion, pitchConeParameters.PitchAngle.Wheel);
            pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp = BevelPitchConeParameters.OffsetAngleInPitchPlaneCalculationISO(typeModelData.ShaftAngle, pitchConeParameters.ByHypoid.PinionOffsetAngleInAxialPlane_zetam, pitchConeParameters.PitchAngle.Pinion);
            pitchConeParameters.ByHypoid.OffsetInPitchPlane_ap = BevelPitchConeParameters.OffsetInPitchPlaneCalculationISO(pitchConeParameters.MeanConeDistance.Wheel, pitchConeParameters.ByHypoid.OffsetAngleInPitchPlane_zetamp);

            // Eta comes from the solver that ran: the solved value for Method 1, the last pass for
            // Method 2, or for Method 3 a value computed from the final wheel pitch angle, the
            // offset and the axial-plane pinion offset angle; non-hypoid forms get 0.
            if (typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                if (typeModelData.Method == BevelISO23509Method.Method1)
                {
                    pitchConeParameters.ByHypoid.OffsetAngleWheel_eta = calcIso23509Method1.FindOffsetAngleWheel_eta;
                }
                if (typeModelData.Method == BevelISO23509Method.Method2)
                {
                    pitchConeParameters.ByHypoid.OffsetAngleWheel_eta = calcIso23509Method2.ReclaculationParam.OffsetAngleInAxialPlaneWheel_eta;
                }
                if (typeModelData.Method == BevelISO23509Method.Method3)
                {
                    pitchConeParameters.ByHypoid.OffsetAngleWheel_eta = BevelOutParameters.CurrentOffsetAngleWheelEta(pitchConeParameters.PitchAngle.Wheel, typeModelData.HypoidOffset_a, pitchConeParameters.ByHypoid.PinionOffsetAngleInAxialPlane_zetam);
                }
            }
            else
            {
                pitchConeParameters.ByHypoid.OffsetAngleWheel_eta = 0;
            }
            return pitchConeParameters;
        }
        /// <summary>
        /// Расчет геометрии профиля
        /// </summary>
        /// <param name="typeModelData"></param> Исходные данные
        /// <param name="pitchConeParameters"></param> Параметры по делительному конусу
        /// <returns></returns>

        private BevelToothProfileParameters CalculationBevelToothProfileParameters(BevelTypeModelData typeModelData, BevelPitchConeParameters pitchConeParameters)
        {
            // The ISO method is read here from GeometryCalcInput, not from typeModelData.Method,
            // and it is used only for the computed influence factor.
            var iso23509Method = Data.GeometryCalcInput.BevelISO23509Method;
            BevelInitionalDataForToothProfileParametersType dataType = Data.StandardizedInput.DataType;
            var toothProfileParameters = new BevelToothProfileParameters();
            // The drive side pressure angle always comes from the input, scaled by KoefPi like the
            // other angle inputs.
            toothProfileParameters.NominalDesignPressureAngle.DriveSide = (double)Data.StandardizedInput.PressureAngle * KoefPi;

            // A separate coast side angle is used only for hypoid gears with that option enabled;
            // in every other case both flanks get the drive side angle.
            if (typeModelData.FormType == BevelToothFormType.Hypoid && Data.StandardizedInput.PressureAngleCoastSide.UseValue)
            {
                toothProfileParameters.NominalDesignPressureAngle.CoastSide = Data.StandardizedInput.PressureAngleCoastSide.Value * KoefPi;
            }
            else
            {
                toothProfileParameters.NominalDesignPressureAngle.CoastSide = toothProfileParameters.NominalDesignPressureAngle.DriveSide;
            }
            // A user influence factor applies only to hypoid gears with a non-zero offset;
            // zero-offset hypoid, straight and spiral gears get a value computed from the method
            // and the offset.
            if (typeModelData.FormType == BevelToothFormType.Hypoid && typeModelData.HypoidOffset_a != 0)
            {
                toothProfileParameters.InfluenceFactorOfLimitPressureAngle = (double)Data.StandardizedInput.InfluenceFactor;
            }
            else
            {
                toothProfileParameters.InfluenceFactorOfLimitPressureAngle = BevelToothProfileParameters.InfluenceFactorOfLimitPressureAngleCalculationISO(iso23509Method, typeModelData.HypoidOffset_a);
            }
            if (dataType == BevelInitionalDataForToothProfileParametersType.DataTypeI)
            {
                toothProfileParameters.BevelToothProfileParametersDataTypeI.ProfileShiftCoefficient = (double)Data.StandardizedInput.Type1.ProfileShiftCoefficient;
                toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor = (double)Data.StandardizedInput.Type1.BasicCrownGearAddendumFactor;
                toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearDedendumFactor = (double)Data.StandardizedInput.Type1.BasicCrownGearDedendumFactor;
                // The theoretical thickness coefficient is derived from the input coefficient, and
                // it, not the raw input, feeds the Type II thickness factor.
                toothProfileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical = BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoreticalCalculationISO((double)Data.StandardizedInput.Type1.ThicknessModificationCoefficient);
                toothProfileParameters.BevelToothProfileParametersDataTypeII.MeanAddendumFactorOfWheel = BevelToothProfileParameters.ProfileShiftCoefficientToMeanAddendumFactorOfWheelISO(toothProfileParameters.BevelToothProfileParametersDataTypeI.ProfileShiftCoefficient, toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor);
                toothProfileParameters.BevelToothProfileParametersDataTypeII.DepthFactor = BevelToothProfileParameters.BasicCrownGearAddendumFactorToDepthFactorISO(toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor);
                // The clearance factor needs both the crown gear addendum and dedendum factors.
                toothProfileParameters.BevelToothProfileParametersDataTypeII.ClearanceFactor = BevelToothProfileParameters.BasicCrownGearDedendumFactorToClearanceFactorISO(toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor, toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearDedendumFactor);
                toothProfileParameters.BevelToothProfileParametersDataTypeII.ThicknessFactor = BevelToothProfileParameters.ThicknessModificationCoefficientToThicknessFactorISO(toothProfileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical);
            }
            if (dataType == BevelInitionalDataForToothProfileParametersType.DataTypeII)
            {
                toothProfileParameters.BevelToothProfileParametersDataTypeII.MeanAddendumFactorOfWheel = BevelToothProfileParametersDataTypeII.MeanAddendumFactorOfWheelCalculationISO(typeModelData, pitchConeParameters);
                toothProfileParameters.BevelToothProfileParametersDataTypeII.DepthFactor = BevelToothProfileParametersDataTypeII.DepthFactorCalculationISO();
                toothProfileParameters.BevelToothProfileParametersDataTypeII.ClearanceFactor = 0.125;
                toothProfileParameters.BevelToothProfileParametersDataTypeII.ThicknessFactor = BevelToothProfileParametersDataTypeII.ThicknessFactorCalculationISO(typeModelData);
                toothProfileParameters.BevelToothProfileParametersDataTypeI.ProfileShiftCoefficient = BevelToothProfileParameters.MeanAddendumFactorOfWheelToProfileShiftCoefficientISO(toothProfileParameters.BevelToothProfileParametersDataTypeII.MeanAddendumFactorOfWheel, toothProfileParameters.BevelToothProfileParametersDataTypeII.DepthFactor);
                toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearAddendumFactor = BevelToothProfileParameters.DepthFactorToBasicCrownGearAddendumFactorISO(toothProfileParameters.BevelToothProfileParametersDataTypeII.DepthFactor);
                // The dedendum factor depends on both the depth and the clearance factors, so both
                // must be set before this line.
                toothProfileParameters.BevelToothProfileParametersDataTypeI.BasicCrownGearDedendumFactor = BevelToothProfileParameters.ClearanceFactorToBasicCrownGearDedendumFactorISO(toothProfileParameters.BevelToothProfileParametersDataTypeII.DepthFactor, toothProfileParameters.BevelToothProfileParametersDataTypeII.ClearanceFactor);
                toothProfileParameters.BevelToothProfileParametersDataTypeI.ThicknessModificationCoefficientTheoretical = BevelToothProfileParameters.ThicknessFactorToThicknessModificationCoefficientISO(toothProfileParameters.BevelToothProfileParametersDataTypeII.ThicknessFactor);
            }
            // If dataType is neither type, neither factor set receives a value in this method.
            return toothProfileParameters;
        }
    }
}
