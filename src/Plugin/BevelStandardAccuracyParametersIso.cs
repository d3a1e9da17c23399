/*
 * Computes accuracy tolerances for each member of a bevel gear pair, pinion and wheel, from their
 * accuracy grades, the shared mean normal module, teeth numbers and a tolerance diameter derived
 * from the pair's geometry. It also derives tooth-thickness deviations from geometry that was
 * computed earlier. CalculateParam drives the work: it fixes the tolerance diameter first, then
 * calls the static Calc* formulas in an order where later results take earlier ones as inputs.
 * Each result is rounded with ToleranceRoundingRules, and a user-entered value replaces it
 * whenever its UseValue flag is set. Each Calc* formula also sets IsByStandard, true only when
 * grade, module, teeth number and diameter all lie inside fixed inclusive ranges; out-of-range
 * inputs still yield a value that is simply flagged. Thickness deviations are scaled by 1000 for
 * rounding and then scaled back.
 */
using System;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Result container in which every property starts as a new pinion/wheel pair. CalculateParam
    /// can therefore assign .Pinion and .Wheel directly without creating the pairs first.
    /// </summary>
    class BevelStandardAccuracyParametersIso
    {
        /// <summary>
        /// Разворачивательная окружность
        /// </summary>
        public BevelDoublePair ToleranceDiameter_dT { get; set; } = new BevelDoublePair();
        /// <summary>
        /// Критерий качества передачи в целом
        /// </summary>
        public BevelAccuracyDoublePair SingleflankCompositeTolerance_FisT { get; set; } = new BevelAccuracyDoublePair();
        /// <summary>
        /// Совокупная погрешность окружного шага
        /// </summary>
        public BevelAccuracyDoublePair CumulativePitchTolerance_FpT { get; set; } = new BevelAccuracyDoublePair();
        /// <summary>
        /// Допуск на радиальное биение.
        /// </summary>
        public BevelAccuracyDoublePair RunoutTolerance_FrT { get; set; } = new BevelAccuracyDoublePair();
        /// <summary>
        /// Предельные отклонения однопрофильной комплексной составляющей
        /// отклонения i''fi конического зубчатого колеса
        /// </summary>
        public BevelAccuracyDoublePair SingleflankCompositeDeviationDesignTooth_fisDesign { get; set; } = new BevelAccuracyDoublePair();
        /// <summary>
        /// Предельные отклонения однопрофильной комплексной составляющей зубца f''i
        /// </summary>
        public BevelAccuracyDoublePair SingleflankCompositeToleranceToothMax_fisTmax { get; set; } = new BevelAccuracyDoublePair();
        /// <summary>
        /// Предельные отклонения однопрофильной комплексной составляющей зубца f''i
        /// </summary>
        public BevelAccuracyDoublePair SingleflankCompositeToleranceToothMin_fisTmin { get; set; } = new BevelAccuracyDoublePair();
        /// <summary>
        /// Верхнее предельное отклонение окружного шага f''pt
        /// </summary>
        public BevelAccuracyDoublePair SinglePitchDeviation_fpt { get; set; } = new BevelAccuracyDoublePair();
        /// <summary>
        /// Допуск на отклонение окружного шага f''pt
        /// </summary>
        public BevelAccuracyDoublePair SinglePitchTolerance_fptT { get; set; } = new BevelAccuracyDoublePair();
        /// <summary>
        /// Верхнее отклонение средней нормальной толщины зуба Esnc
        /// </summary>
        public BevelDoublePair Esns { get; set; } = new BevelDoublePair();
        /// <summary>
        /// Нижнее отклонение средней нормальной толщины зуба Esnmin
        /// </summary>
        public BevelDoublePair Esni { get; set; } = new BevelDoublePair();
        /// <summary>
        /// Допуск на отклонение средней нормальной толщины Tsn
        /// </summary>
        public BevelDoublePair Tsn { get; set; } = new BevelDoublePair();
        /// <summary>
        /// Upper, lower and middle thickness deviations in the unit of the geometric thickness
        /// values. They are Esns and Esni after rounding, divided back by 1000, and are filled at
        /// the end of CalculateParam.
        /// </summary>
        public BevelMeanNormalCircularToothThicknessDeviations MeanNormalCircularToothThicknessDeviations { get; set; } = new BevelMeanNormalCircularToothThicknessDeviations();



        /// <summary>
        /// Builds the full result for one gear pair. Pinion values use AccuracyGradePinion and
        /// TeethNumber.Pinion, wheel values use the wheel grade and teeth, and both use the same
        /// mean normal module. The order of the blocks matters because each reads fields set before
        /// it: dT feeds every Calc* call, fisDesign feeds fisTmax and fisTmin, and FpT plus fisTmax
        /// feed FisT. Overrides come from accuracyInput.AccuracyIsoInput.Results, where the Gear
        /// entries map to the wheel.
        /// </summary>
        public static BevelStandardAccuracyParametersIso CalculateParam(BevelGearPair bevelGear, BevelGearData calcData)
        {
            BevelStandardAccuracyParametersIso result = new BevelStandardAccuracyParametersIso();

            // Geometry must already be computed in calcData when this runs; the diameter step and
            // the thickness section at the end both read it.
            var geoParam = calcData.BevelStandardGeometricalParameters;

            var accuracyInput = bevelGear.Parameters.AccuracyInput;

            var accuracyGradePinion = accuracyInput.AccuracyIsoInput.AccuracyGradePinion;
            var accuracyGradeWheel = accuracyInput.AccuracyIsoInput.AccuracyGradeWheel;
            // The application area read here only selects the coefficient inside the fisDesign
            // formula.
            var typicalValues = accuracyInput.AccuracyIsoInput.SingleFlankTypicalValues;
            //===================================
            // 8.1.1. Разворачивательная окружность

            result.ToleranceDiameter_dT = CalcToleranceDiameter_dT(geoParam.Angles.PitchAngle, geoParam.Diameters.MeanPitchDiameter, geoParam.Depth.MeanAddendum);
            // The diameter override is applied before any tolerance is computed, so a user-entered
            // dT changes every later Calc* value and its range check; dT itself is never rounded.
            if (accuracyInput.AccuracyIsoInput.Results.ToleranceDiameter.Pinion.UseValue)
            {
                result.ToleranceDiameter_dT.Pinion = accuracyInput.AccuracyIsoInput.Results.ToleranceDiameter.Pinion;
            }
            if (accuracyInput.AccuracyIsoInput.Results.ToleranceDiameter.Gear.UseValue)
            {
                result.ToleranceDiameter_dT.Wheel = accuracyInput.AccuracyIsoInput.Results.ToleranceDiameter.Gear;
            }
            //===================================
            // Допуск на отклонение окружного шага f''pt

            result.SinglePitchTolerance_fptT.Pinion = CalcSinglePitchTolerance_fptT(accuracyGradePinion, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Pinion, geoParam.TeethNumber.Pinion);
            result.SinglePitchTolerance_fptT.Wheel = CalcSinglePitchTolerance_fptT(accuracyGradeWheel, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Wheel, geoParam.TeethNumber.Wheel);
            // Rounding comes after computation and before the override, so a user value is stored
            // exactly as entered, while the IsByStandard flag from the formula stays unchanged
            // because only Value is replaced.
            result.SinglePitchTolerance_fptT.Pinion.Value = ToleranceRoundingRules(result.SinglePitchTolerance_fptT.Pinion.Value);
            result.SinglePitchTolerance_fptT.Wheel.Value = ToleranceRoundingRules(result.SinglePitchTolerance_fptT.Wheel.Value);
            if (accuracyInput.AccuracyIsoInput.Results.SinglePitchTolerance.Pinion.UseValue)
            {
                result.SinglePitchTolerance_fptT.Pinion.Value = accuracyInput.AccuracyIsoInput.Results.SinglePitchTolerance.Pinion;
            }
            if (accuracyInput.AccuracyIsoInput.Results.SinglePitchTolerance.Gear.UseValue)
            {
                result.SinglePitchTolerance_fptT.Wheel.Value = accuracyInput.AccuracyIsoInput.Results.SinglePitchTolerance.Gear;
            }
            //===================================
            // 8.2.1. Совокупная погрешность окружного шага FpT
            result.CumulativePitchTolerance_FpT.Pinion = CalcCumulativePitchTolerance_FpT(accuracyGradePinion, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Pinion, geoParam.TeethNumber.Pinion);
            result.CumulativePitchTolerance_FpT.Wheel = CalcCumulativePitchTolerance_FpT(accuracyGradeWheel, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Wheel, geoParam.TeethNumber.Wheel);
            // FpT is rounded here, before FisT uses it, so FisT adds already rounded or
            // user-entered terms.
            result.CumulativePitchTolerance_FpT.Pinion.Value = ToleranceRoundingRules(result.CumulativePitchTolerance_FpT.Pinion.Value);
            result.CumulativePitchTolerance_FpT.Wheel.Value = ToleranceRoundingRules(result.CumulativePitchTolerance_FpT.Wheel.Value);
            if (accuracyInput.AccuracyIsoInput.Results.CumulativePitchTolerance.Pinion.UseValue)
            {
                result.CumulativePitchTolerance_FpT.Pinion.Value = accuracyInput.AccuracyIsoInput.Results.CumulativePitchTolerance.Pinion;
            }
            if (accuracyInput.AccuracyIsoInput.Results.CumulativePitchTolerance.Gear.UseValue)
            {
                result.CumulativePitchTolerance_FpT.Wheel.Value = accuracyInput.AccuracyIsoInput.Results.CumulativePitchTolerance.Gear;
            }
            //===================================
            // 8.2.2. Допуск на радиальное биение FrT
            result.RunoutTolerance_FrT.Pinion = CalcRunoutDeviation_FrT(accuracyGradePinion, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Pinion, geoParam.TeethNumber.Pinion);
            // The wheel runout uses the wheel's own grade, diameter and teeth; FrT's standard
            // range starts at grade 4, unlike the other tolerances.
            result.RunoutTolerance_FrT.Wheel = CalcRunoutDeviation_FrT(accuracyGradeWheel, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Wheel, geoParam.TeethNumber.Wheel);
            result.RunoutTolerance_FrT.Pinion.Value = ToleranceRoundingRules(result.RunoutTolerance_FrT.Pinion.Value);
            result.RunoutTolerance_FrT.Wheel.Value = ToleranceRoundingRules(result.RunoutTolerance_FrT.Wheel.Value);
            if (accuracyInput.AccuracyIsoInput.Results.RunoutTolerance.Pinion.UseValue)
            {
                result.RunoutTolerance_FrT.Pinion.Value = accuracyInput.AccuracyIsoInput.Results.RunoutTolerance.Pinion;
            }
            if (accuracyInput.AccuracyIsoInput.Results.RunoutTolerance.Gear.UseValue)
            {
                result.RunoutTolerance_FrT.Wheel.Value = accuracyInput.AccuracyIsoInput.Results.RunoutTolerance.Gear;
            }
            //===================================
            // Предельные отклонения однопрофильной комплексной составляющей отклонения i''fi к.з.к.
            result.SingleflankCompositeDeviationDesignTooth_fisDesign.Pinion = CalcSingleflankCompositeDeviationDesignTooth_fisDesign(typicalValues, accuracyGradePinion, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Pinion, geoParam.TeethNumber.Pinion);
            result.SingleflankCompositeDeviationDesignTooth_fisDesign.Wheel = CalcSingleflankCompositeDeviationDesignTooth_fisDesign(typicalValues, accuracyGradeWheel, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Wheel, geoParam.TeethNumber.Wheel);
            result.SingleflankCompositeDeviationDesignTooth_fisDesign.Pinion.Value = ToleranceRoundingRules(result.SingleflankCompositeDeviationDesignTooth_fisDesign.Pinion.Value);
            result.SingleflankCompositeDeviationDesignTooth_fisDesign.Wheel.Value = ToleranceRoundingRules(result.SingleflankCompositeDeviationDesignTooth_fisDesign.Wheel.Value);
            // The final fisDesign, overridden if the flag is set, is the value the max and min
            // tooth tolerances below are centred on.
            if (accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeDeviationDesignTooth.Pinion.UseValue)
            {
                result.SingleflankCompositeDeviationDesignTooth_fisDesign.Pinion.Value = accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeDeviationDesignTooth.Pinion;
            }
            if (accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeDeviationDesignTooth.Gear.UseValue)
            {
                result.SingleflankCompositeDeviationDesignTooth_fisDesign.Wheel.Value = accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeDeviationDesignTooth.Gear;
            }
            //===================================
            // 8.5.1. Предельные отклонения f''icmax и f''icmin однопрофильной комплексной составляющей зубца f''ic.

            result.SingleflankCompositeToleranceToothMax_fisTmax.Pinion = CalcSingleflankCompositeToleranceTooth_fisT(BevelAccuracySingleFlankMinMax.Max,
                                                                                                  accuracyGradePinion, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Pinion,
                                                                                                  geoParam.TeethNumber.Pinion, result.SingleflankCompositeDeviationDesignTooth_fisDesign.Pinion.Value);
            result.SingleflankCompositeToleranceToothMax_fisTmax.Wheel = CalcSingleflankCompositeToleranceTooth_fisT(BevelAccuracySingleFlankMinMax.Max,
                                                                                                  accuracyGradeWheel, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Wheel,
                                                                                                  geoParam.TeethNumber.Wheel, result.SingleflankCompositeDeviationDesignTooth_fisDesign.Wheel.Value);
            // Example: fisDesign 5.5, module 4 and grade 6 give 18.5 from the formula, which
            // rounds to 18 under round-half-to-even.
            result.SingleflankCompositeToleranceToothMax_fisTmax.Pinion.Value = ToleranceRoundingRules(result.SingleflankCompositeToleranceToothMax_fisTmax.Pinion.Value);
            result.SingleflankCompositeToleranceToothMax_fisTmax.Wheel.Value = ToleranceRoundingRules(result.SingleflankCompositeToleranceToothMax_fisTmax.Wheel.Value);
            if (accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMax.Pinion.UseValue)
            {
                result.SingleflankCompositeToleranceToothMax_fisTmax.Pinion.Value = accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMax.Pinion;
            }
            if (accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMax.Gear.UseValue)
            {
                result.SingleflankCompositeToleranceToothMax_fisTmax.Wheel.Value = accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMax.Gear;
            }
            //-----------
            result.SingleflankCompositeToleranceToothMin_fisTmin.Pinion = CalcSingleflankCompositeToleranceTooth_fisT(BevelAccuracySingleFlankMinMax.Min,
                                                                                                  accuracyGradePinion, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Pinion,
                                                                                                  geoParam.TeethNumber.Pinion, result.SingleflankCompositeDeviationDesignTooth_fisDesign.Pinion.Value);
            // Same formula with the sign flipped; a negative minimum is clamped to zero inside the
            // formula before this rounding.
            result.SingleflankCompositeToleranceToothMin_fisTmin.Wheel = CalcSingleflankCompositeToleranceTooth_fisT(BevelAccuracySingleFlankMinMax.Min,
                                                                                                  accuracyGradeWheel, geoParam.Module.MeanNormalModule, result.ToleranceDiameter_dT.Wheel,
                                                                                                  geoParam.TeethNumber.Wheel, result.SingleflankCompositeDeviationDesignTooth_fisDesign.Wheel.Value);
            result.SingleflankCompositeToleranceToothMin_fisTmin.Pinion.Value = ToleranceRoundingRules(result.SingleflankCompositeToleranceToothMin_fisTmin.Pinion.Value);
            result.SingleflankCompositeToleranceToothMin_fisTmin.Wheel.Value = ToleranceRoundingRules(result.SingleflankCompositeToleranceToothMin_fisTmin.Wheel.Value);
            if (accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMin.Pinion.UseValue)
            {
                result.SingleflankCompositeToleranceToothMin_fisTmin.Pinion.Value = accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMin.Pinion;
            }
            if (accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMin.Gear.UseValue)
            {
                result.SingleflankCompositeToleranceToothMin_fisTmin.Wheel.Value = accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeToleranceToothMin.Gear;
            }
            //===================================
            // 8.5.2. Критерий качества передачи в целом. FisT
            result.SingleflankCompositeTolerance_FisT.Pinion = CalcSingleflankCompositeTolerance_FisT(accuracyGradePinion, geoParam.Module.MeanNormalModule,
                                                                                                      result.ToleranceDiameter_dT.Pinion, geoParam.TeethNumber.Pinion,
                                                                                                      result.CumulativePitchTolerance_FpT.Pinion.Value, result.SingleflankCompositeToleranceToothMax_fisTmax.Pinion.Value);
            result.SingleflankCompositeTolerance_FisT.Wheel = CalcSingleflankCompositeTolerance_FisT(accuracyGradeWheel, geoParam.Module.MeanNormalModule,
                                                                                                      result.ToleranceDiameter_dT.Wheel, geoParam.TeethNumber.Wheel,
                                                                                                      result.CumulativePitchTolerance_FpT.Wheel.Value, result.SingleflankCompositeToleranceToothMax_fisTmax.Wheel.Value);
            // The sum is rounded again; sums of whole numbers stay unchanged, but sums involving
            // 0.1 or 0.5 steps can shift to a new band.
            result.SingleflankCompositeTolerance_FisT.Pinion.Value = ToleranceRoundingRules(result.SingleflankCompositeTolerance_FisT.Pinion.Value);
            result.SingleflankCompositeTolerance_FisT.Wheel.Value = ToleranceRoundingRules(result.SingleflankCompositeTolerance_FisT.Wheel.Value);
            if (accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeTolerance.Pinion.UseValue)
            {
                result.SingleflankCompositeTolerance_FisT.Pinion.Value = accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeTolerance.Pinion;
            }
            if (accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeTolerance.Gear.UseValue)
            {
                result.SingleflankCompositeTolerance_FisT.Wheel.Value = accuracyInput.AccuracyIsoInput.Results.SingleflankCompositeTolerance.Gear;
            }
            //==================================================
            //==================================================
            result.SinglePitchDeviation_fpt.Pinion.Value = result.SinglePitchTolerance_fptT.Pinion.Value;
            // Both Value above and IsByStandard here are copied from fptT's final state, including
            // any fptT override, so fpt equals fptT unless its own override below applies.
            result.SinglePitchDeviation_fpt.Pinion.IsByStandard = result.SinglePitchTolerance_fptT.Pinion.IsByStandard;

            result.SinglePitchDeviation_fpt.Wheel.Value = result.SinglePitchTolerance_fptT.Wheel.Value;
            result.SinglePitchDeviation_fpt.Wheel.IsByStandard = result.SinglePitchTolerance_fptT.Wheel.IsByStandard;

            // This override is independent of the fptT override; setting only one of them makes
            // fpt and fptT differ.
            if (accuracyInput.AccuracyIsoInput.Results.SinglePitchDeviation.Pinion.UseValue)
            {
                result.SinglePitchDeviation_fpt.Pinion.Value = accuracyInput.AccuracyIsoInput.Results.SinglePitchDeviation.Pinion;
            }
            if (accuracyInput.AccuracyIsoInput.Results.SinglePitchDeviation.Gear.UseValue)
            {
                result.SinglePitchDeviation_fpt.Wheel.Value = accuracyInput.AccuracyIsoInput.Results.SinglePitchDeviation.Gear;
            }
            //==================================================
            /// Верхнее отклонение средней нормальной толщины зуба Esnc
            result.Esns.Pinion = (calcData.BevelStandardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Pinion - calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion) * 1000;
            // Deviation of the limit thickness from nominal, scaled by 1000. Example: max 3.150
            // and nominal 3.200 give -0.05 × 1000 ≈ -50, with floating-point residue removed by
            // the rounding below.
            result.Esns.Wheel = (calcData.BevelStandardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMax.Wheel - calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel) * 1000;
            /// Нижнее отклонение средней нормальной толщины зуба Esnmin
            result.Esni.Pinion = (calcData.BevelStandardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Pinion - calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion) * 1000;
            // With min 3.100 and nominal 3.200 this gives about -100. Both deviations are normally
            // zero or negative when the limits lie below nominal.
            result.Esni.Wheel = (calcData.BevelStandardGeometricalParameters.IsoAccuracyThickness.MeanNormalCircularToothThicknessMin.Wheel - calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel) * 1000;
            /// Допуск на отклонение средней нормальной толщины Tsn
            result.Tsn.Pinion = result.Esns.Pinion - result.Esni.Pinion;
            // Tsn is taken from the unrounded Esns and Esni, before the rounding lines below, and
            // Tsn itself is never passed through ToleranceRoundingRules. Example: -50 - (-100) =
            // 50.
            result.Tsn.Wheel = result.Esns.Wheel - result.Esni.Wheel;
            //==================================================
            /// Верхнее отклонение средней нормальной толщины зуба Esnc
            result.Esns.Pinion = ToleranceRoundingRules(result.Esns.Pinion);
            // Negative deviations of any size fall into the first branch of ToleranceRoundingRules
            // (≤ 5) and keep 0.1 resolution, e.g. -50.0000001 → -50.0.
            result.Esns.Wheel = ToleranceRoundingRules(result.Esns.Wheel);
            /// Нижнее отклонение средней нормальной толщины зуба Esnmin
            result.Esni.Pinion = ToleranceRoundingRules(result.Esni.Pinion);
            result.Esni.Wheel = ToleranceRoundingRules(result.Esni.Wheel);
            //==================================================
            result.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Pinion = result.Esns.Pinion / 1000.0;
            result.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Wheel = result.Esns.Wheel / 1000.0;
            result.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Pinion = result.Esni.Pinion / 1000.0;
            result.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Wheel = result.Esni.Wheel / 1000.0;
            // Middle deviation is the mean of upper and lower: (-0.05 + -0.1) / 2 = -0.075.
            result.MeanNormalCircularToothThicknessDeviations.MiddleDeviation.Pinion = (result.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Pinion +
                                                                                        result.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Pinion) / 2.0;
            result.MeanNormalCircularToothThicknessDeviations.MiddleDeviation.Wheel = (result.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Wheel +
                                                                                         result.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Wheel) / 2.0;
            return result;
        }


        /// <summary>
        /// Rounds a tolerance by magnitude band: up to 5 to one decimal, above 5 up to 10 to the
        /// nearest 0.5, above 10 to a whole number. Math.Round defaults to round-half-to-even, so
        /// 7.25 → 14.5 → 14 → 7.0 and 12.5 → 12.
        /// </summary>
        public static double ToleranceRoundingRules(double tolerance)
        {
            // Zero and all negative values also land here, so negative thickness deviations keep
            // one decimal regardless of size.
            if (tolerance <= 5.0)
            {
                return Math.Round(tolerance, 1);
            }
            else if (tolerance > 5.0 && tolerance <= 10.0)
            {
                // Dividing by 0.5, rounding, then multiplying back snaps to halves: 7.3 → 14.6 →
                // 15 → 7.5. The > 5.0 test is already implied by the first branch failing.
                return Math.Round(tolerance / (0.5)) * (0.5);
            }
            else
            {
                // Example: 12.6 → 13 and 45.4 → 45.
                return Math.Round(tolerance);
            }
        }
        /// <summary>
        /// Разворачивательную окружность, dT
        /// </summary>
        public static BevelDoublePair CalcToleranceDiameter_dT(BevelDoublePair pitchAngle, BevelDoublePair meanPitchDiameter, BevelDoublePair meanAddendum)
        {
            // Math.Cos works in radians, so pitch angles must be in radians. The pinion shifts by
            // its addendum minus the wheel's and the wheel by the reverse, so equal addenda leave
            // dT equal to the mean pitch diameter. Example: dm 50, addenda 3 and 2, angle 0.5 rad
            // → 50 + 1 × 0.8776 ≈ 50.88.
            return new BevelDoublePair
            {
                Pinion = meanPitchDiameter.Pinion + ((meanAddendum.Pinion - meanAddendum.Wheel) * Math.Cos(pitchAngle.Pinion)),
                Wheel = meanPitchDiameter.Wheel + ((meanAddendum.Wheel - meanAddendum.Pinion) * Math.Cos(pitchAngle.Wheel))
            };
        }
        /// <summary>
        /// Допуск на отклонение окружного шага f''pt
        /// </summary>
        public static BevelAccuracyParameter CalcSinglePitchTolerance_fptT(int accuracyGrade, double meanNormalModule, double toleranceDiameter, double teethNumber)
        {
            var result = new BevelAccuracyParameter();
            // The factor √2^(grade−4) is 1 at grade 4 and doubles every two grades. Example: dT
            // 100, module 4, grade 6 → (0.3 + 1.2 + 5) × 2 = 13.0.
            result.Value = (0.003 * toleranceDiameter + 0.3 * meanNormalModule + 5) * Math.Pow(Math.Sqrt(2), accuracyGrade - 4);
            result.IsByStandard = false;
            // Teeth number is used only in this inclusive range check. A grade such as 12 still
            // gets a computed value but with IsByStandard false.
            if (accuracyGrade >= 2 && accuracyGrade <= 11 &&
                meanNormalModule >= 1 && meanNormalModule <= 50 &&
                teethNumber >= 5 && teethNumber <= 400 &&
                toleranceDiameter >= 5 && toleranceDiameter <= 2500)
            {
                result.IsByStandard = true;
            }
            return result;
        }
        /// <summary>
        /// Совокупная погрешность окружного шага FpT, мкм
        /// </summary>
        public static BevelAccuracyParameter CalcCumulativePitchTolerance_FpT(int accuracyGrade, double meanNormalModule, double toleranceDiameter, double teethNumber)
        {
            var result = new BevelAccuracyParameter();
            // Example with the same inputs: (2.5 + 1.2 + 19) × 2 = 45.4, which CalculateParam
            // rounds to 45.
            result.Value = (0.025 * toleranceDiameter + 0.3 * meanNormalModule + 19) * Math.Pow(Math.Sqrt(2), accuracyGrade - 4);
            result.IsByStandard = false;
            if (accuracyGrade >= 2 && accuracyGrade <= 11 &&
                meanNormalModule >= 1 && meanNormalModule <= 50 &&
                teethNumber >= 5 && teethNumber <= 400 &&
                toleranceDiameter >= 5 && toleranceDiameter <= 2500)
            {
                result.IsByStandard = true;
            }
            return result;
        }
        /// <summary>
        /// Допуск на радиальное биение, FrT
        /// </summary>
        public static BevelAccuracyParameter CalcRunoutDeviation_FrT(int accuracyGrade, double meanNormalModule, double toleranceDiameter, double teethNumber)
        {
            var result = new BevelAccuracyParameter();
            // Exactly 0.8 of the unrounded FpT formula for equal inputs: 0.8 × 45.4 = 36.32,
            // rounded later to 36. It is not 0.8 of the rounded FpT.
            result.Value = 0.8 * (0.025 * toleranceDiameter + 0.3 * meanNormalModule + 19) * Math.Pow(Math.Sqrt(2), accuracyGrade - 4);
            result.IsByStandard = false;
            // The lower grade bound here is 4 rather than 2, so grades 2 and 3 give a value
            // flagged as outside the standard range.
            if (accuracyGrade >= 4 && accuracyGrade <= 11 &&
                meanNormalModule >= 1 && meanNormalModule <= 50 &&
                teethNumber >= 5 && teethNumber <= 400 &&
                toleranceDiameter >= 5 && toleranceDiameter <= 2500)
            {
                result.IsByStandard = true;
            }
            return result;
        }
        /// <summary>
        /// Предельные отклонения i''fi однопрофильной комплексной составляющей отклонения i''fi к.з.к.
        /// </summary>
        public static BevelAccuracyParameter CalcSingleflankCompositeDeviationDesignTooth_fisDesign(BevelAccuracyIsoSingleFlankTypicalValues applicationArea,
                                                                                                    int accuracyGrade, double meanNormalModule, double toleranceDiameter, double teethNumber)
        {
            var result = new BevelAccuracyParameter();
            // 2.0 is the fallback for any area value not matched by the checks below; Aircraft
            // sets the same value explicitly.
            double k = 2.0;
            if (applicationArea == BevelAccuracyIsoSingleFlankTypicalValues.PassengerCar)
            {
                k = 0.05;
            }

            if (applicationArea == BevelAccuracyIsoSingleFlankTypicalValues.Truck)
            {
                k = 1.0;
            }
            if (applicationArea == BevelAccuracyIsoSingleFlankTypicalValues.Industrial)
            {
                k = 2.25;
            }
            if (applicationArea == BevelAccuracyIsoSingleFlankTypicalValues.Aircraft)
            {
                k = 2.0;
            }

            // The value depends only on module and area; grade, diameter and teeth affect only the
            // flag. Example: Truck with module 4 gives 4 + 1.5 = 5.5, PassengerCar gives 0.2 + 1.5
            // = 1.7.
            result.Value = k * meanNormalModule + 1.5;
            result.IsByStandard = false;
            if (accuracyGrade >= 2 && accuracyGrade <= 11 &&
                meanNormalModule >= 1 && meanNormalModule <= 50 &&
                teethNumber >= 5 && teethNumber <= 400 &&
                toleranceDiameter >= 5 && toleranceDiameter <= 2500)
            {
                result.IsByStandard = true;
            }
            return result;
        }
        /// <summary>
        /// Предельные отклонения f''icmax и f''icmin однопрофильной комплексной составляющей зубца f''ic, мкм
        /// </summary>
        public static BevelAccuracyParameter CalcSingleflankCompositeToleranceTooth_fisT(BevelAccuracySingleFlankMinMax minMax, int accuracyGrade, double meanNormalModule, double toleranceDiameter,
                                                                                         double teethNumber, double fisDesign)
        {
            var result = new BevelAccuracyParameter();
            double k = 1.0;
            // The sign chooses whether the band is added to fisDesign for the maximum or
            // subtracted for the minimum.
            if (minMax == BevelAccuracySingleFlankMinMax.Min) k = -1.0;

            // Example: fisDesign 5.5, module 4, grade 6 → band (1.5 + 5) × 2 = 13, so max 18.5 and
            // min -7.5.
            result.Value = fisDesign + k * (0.375 * meanNormalModule + 5) * Math.Pow(Math.Sqrt(2), accuracyGrade - 4);
            // Only the minimum is clamped, so the example's -7.5 becomes 0.0, while the maximum is
            // never limited.
            if (minMax == BevelAccuracySingleFlankMinMax.Min && result.Value < 0.0) result.Value = 0.0;
            result.IsByStandard = false;
            if (accuracyGrade >= 2 && accuracyGrade <= 11 &&
                meanNormalModule >= 1 && meanNormalModule <= 50 &&
                teethNumber >= 5 && teethNumber <= 400 &&
                toleranceDiameter >= 5 && toleranceDiameter <= 2500)
            {
                result.IsByStandard = true;
            }
            return result;
        }
        /// <summary>
        /// Критерий качества передачи в целом FisT, мкм
        /// </summary>
        public static BevelAccuracyParameter CalcSingleflankCompositeTolerance_FisT(int accuracyGrade, double meanNormalModule, double toleranceDiameter,
                                                                                    double teethNumber, double FpT, double fisTmax)
        {
            var result = new BevelAccuracyParameter();
            // Sum of the final FpT and fisTmax as passed by CalculateParam; example 45 + 18 = 63.
            result.Value = FpT + fisTmax;
            result.IsByStandard = false;
            if (accuracyGrade >= 2 && accuracyGrade <= 11 &&
                meanNormalModule >= 1 && meanNormalModule <= 50 &&
                teethNumber >= 5 && teethNumber <= 400 &&
                toleranceDiameter >= 5 && toleranceDiameter <= 2500)
            {
                result.IsByStandard = true;
            }
            return result;
        }
    }
}
