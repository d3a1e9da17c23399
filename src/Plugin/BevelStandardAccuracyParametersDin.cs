/*
 * Computes DIN accuracy tolerances for the pinion and the wheel of a bevel gear pair, then turns
 * the tooth thickness allowances into limiting tooth thicknesses and backlash limits.
 * CalculateParam takes accuracy grades and tolerance choices from the pair's input, and takes the
 * mean normal module and mean pitch diameters from the geometric results. For each DIN 3965
 * quantity it first tries the preloaded tables, falls back to one of the Param_...Calc formulas
 * rounded by ToleranceRoundingRules, and lets a user value flagged UseValue replace the result.
 * The DIN 3967 allowances Asne, Tsn and Asni come from two tables, and the third of them is
 * rebuilt from the two the user chose. Order matters: fp feeds fkDash, Fr feeds Frd and Frs,
 * per-member FiDash and fiDash feed their mesh totals, and the finished allowances feed the
 * thicknesses and backlash.
 */
using System;
using TFlex.Gears.Plugin.Bevel;
using System.Linq;
using System.Linq.Expressions;

namespace TFlex.Gears.Plugin
{
    class BevelStandardAccuracyParametersDin
    {
        /// <summary>
        /// Each pair holds a pinion and a wheel entry, each with a Value and an IsByStandard flag.
        /// For the DIN 3965 quantities, CalculateParam sets that flag to true only when the value
        /// was found in the loaded tables.
        /// </summary>
        public BevelAccuracyDoublePair Param_fp { get; set; } = new BevelAccuracyDoublePair(); //3966 п.5.5.2
        public BevelAccuracyDoublePair Param_fu { get; set; } = new BevelAccuracyDoublePair(); //3966 п.5.5.2
        public BevelAccuracyDoublePair Param_Fp { get; set; } = new BevelAccuracyDoublePair(); //3966 п.5.5.2
        public BevelAccuracyDoublePair Param_Fr { get; set; } = new BevelAccuracyDoublePair(); //3966 п.5.5.2
        public BevelAccuracyDoublePair Param_FiDash{ get; set; } = new BevelAccuracyDoublePair(); //3966 п.5.5.3
        /// <summary>
        /// Single value for the whole mesh: the rounded root-sum-square of the pinion and wheel
        /// Param_FiDash values.
        /// </summary>
        public BevelAccuracyParameter Param_FiDashGearing{ get; set; } = new BevelAccuracyParameter(); //3966 п.5.5.3
        public BevelAccuracyDoublePair Param_fiDash { get; set; } = new BevelAccuracyDoublePair(); //3966 п.5.5.3
        /// <summary>
        /// Mesh value built like Param_FiDashGearing, but from the pinion and wheel Param_fiDash
        /// values.
        /// </summary>
        public BevelAccuracyParameter Param_fiDashGearing { get; set; } = new BevelAccuracyParameter(); //3966 п.5.5.3
        public BevelAccuracyDoublePair Param_flDash { get; set; } = new BevelAccuracyDoublePair(); //3966 п.5.5.4
        public BevelAccuracyDoublePair Param_fkDash { get; set; } = new BevelAccuracyDoublePair(); //3966 п.5.5.5
        public BevelAccuracyDoublePair Param_fa { get; set; } = new BevelAccuracyDoublePair(); //3966 п.5.5.6
        /// <summary>
        /// One value for the mesh, looked up with the coarser of the two accuracy grades and the
        /// pinion diameter only. It is 0 when the tables have no entry.
        /// </summary>
        public BevelAccuracyParameter Param_fsumm { get; set; } = new BevelAccuracyParameter(); //3966 п.5.5.7
        //Примечание - Для зубчатых колес с высоким отношением сопряжения формулу для определения f''iDash упрощают,
        //так как членом (2,3/ε)(K_1 + K_2) можно пренебречь.

        public BevelAccuracyDoublePair Param_Frd { get; set; } = new BevelAccuracyDoublePair(); //3966 табл.18
        /// <summary>
        /// Param_Frd holds 0.2 of Fr unrounded, while Param_Frs holds the same product after
        /// ToleranceRoundingRules. Both take their IsByStandard flag from Fr.
        /// </summary>
        public BevelAccuracyDoublePair Param_Frs { get; set; } = new BevelAccuracyDoublePair(); //3966 табл.18

        /// <summary>
        /// Set from the accuracy grade bands in CalculateParam rather than from the tables. The
        /// minimum is 0 unless the user overrides it.
        /// </summary>
        public BevelAccuracyDoublePair Param_Delta_a_max { get; set; } = new BevelAccuracyDoublePair(); //3967 п.6.7.2 
        public BevelAccuracyDoublePair Param_Delta_a_min { get; set; } = new BevelAccuracyDoublePair(); //3967 п.6.7.2 
        /// <summary>
        /// Asne and Asni are the upper and lower tooth thickness allowances, and Tsn is their
        /// spread. They are divided by 1000 before being added to the nominal thickness.
        /// </summary>
        public BevelAccuracyDoublePair Param_Asne { get; set; } = new BevelAccuracyDoublePair(); //3967 п.6.7.2 
        public BevelAccuracyDoublePair Param_Asni { get; set; } = new BevelAccuracyDoublePair(); //3967 п.6.7.2 
        public BevelAccuracyDoublePair Param_Tsn { get; set; } = new BevelAccuracyDoublePair(); //3967 п.6.7.2

        /// <summary>
        /// The nominal mean normal tooth thickness shifted by Asne (Max) or Asni (Min). For
        /// example, a nominal 6.2 with Asne -80 gives 6.12.
        /// </summary>
        public BevelDoublePair MeanNormalCircularToothThicknessMax { get; set; } = new BevelDoublePair();
        public BevelDoublePair MeanNormalCircularToothThicknessMin { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Holds the upper, lower and middle thickness deviations, all on the same divided-by-1000
        /// scale as the thickness limits.
        /// </summary>
        public BevelMeanNormalCircularToothThicknessDeviations MeanNormalCircularToothThicknessDeviations { get; set; } =
            new BevelMeanNormalCircularToothThicknessDeviations();

        /// <summary>
        /// The backlash maxima are built from the minimum tooth thicknesses and the minima from the
        /// maximum thicknesses. Thinner teeth leave more play.
        /// </summary>
        public double MeanNormalBacklashMax { get; set; }
        public double MeanNormalBacklashMin { get; set; }
        public double OuterNormalBacklashMax { get; set; }
        public double OuterNormalBacklashMin { get; set; }

        #region Методы расчётов параметров точности зубчатых передач и колёс по DIN
        /// <summary>
        /// Builds a new result object in a fixed order. It runs the shared coefficients, then the
        /// DIN 3965 tolerances per member, then the mesh totals and derived Frd and Frs, then the
        /// axial values, then the DIN 3967 allowances and their reconciliation, then the
        /// IsByStandard flags for the allowances, and last the thicknesses, backlash and
        /// deviations. Later steps read values that earlier steps have already overridden, so
        /// reordering blocks changes results.
        /// </summary>
        public static BevelStandardAccuracyParametersDin CalculateParam(BevelGearPair bevelGear, BevelGearData calcData)
        {
            var accuracyDin = new BevelStandardAccuracyParametersDin();
            // Holds the grades, the DIN 3967 range selections and the user overrides. Each
            // override is applied right after its own computed value.
            var accuracyInput = bevelGear.Parameters.AccuracyInput; //входные параметры, без расчётов
            // Shared loader singleton. Its Din3965_2_3_4Tables are queried by grade, module,
            // quantity key and diameter, and its Din3967Table1 and Din3967Table2 are indexed by
            // row and column.
            var tablesData = StandardValuesLoader.Instance; //загружены данные из таблиц Microsoft Excel с расчётами

            var accuracyGradePinion = accuracyInput.AccuracyDinInput.AccuracyGradePinion;
            var accuracyGradeWheel = accuracyInput.AccuracyDinInput.AccuracyGradeWheel;
            // The tolerance range picks the Din3967Table2 column after subtracting 21. The
            // allowance selection picks the Din3967Table1 column through Din3967.ColumnTabelle1.
            var din3967ToleranceRange = accuracyInput.AccuracyDinInput.Din3967Toleranzereiche;
            var din3967Masses = accuracyInput.AccuracyDinInput.Din3967Abmassreiche;

            //размеры шестерни и зубчатого колеса
            var meanNormalModule = calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule;

            // These diameters and the module drive every table lookup and every fallback formula
            // below.
            var meanPitchDiameterPinion = calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion;
            var meanPitchDiameterWheel = calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel;

            // A NaN or infinite geometry value becomes 0 so that lookups and formulas get a finite
            // input. With a module of 0, Math.Pow(0, 2/14) is 0, so K1 and the Fp fallback also
            // become 0.
            if (double.IsNaN(meanNormalModule) || double.IsInfinity(meanNormalModule)) { meanNormalModule = 0;}
            if (double.IsNaN(meanPitchDiameterPinion) || double.IsInfinity(meanPitchDiameterPinion)) { meanPitchDiameterPinion = 0;};
            if (double.IsNaN(meanPitchDiameterWheel) || double.IsInfinity(meanPitchDiameterWheel)) { meanPitchDiameterWheel = 0;};

            // The coarser grade is used only for the f_summ lookup.
            var accuracyGradeMax = Math.Max(accuracyGradePinion, accuracyGradeWheel); //Степень точности, присвоенная мах величине

            // Grows as module^(1/7) times diameter^(4/21). For m = 4 and d = 100 this gives 7.25 ×
            // 1.219 × 2.404 ≈ 21.25. It is the same base that Param_FpCalc uses, and it feeds the
            // FiDash fallback.
            var coeffK1 = new BevelDoublePair(); //п. 5.3.4, формула 9
            coeffK1.Pinion = 7.25 * Math.Pow(meanNormalModule, 2.0 / 14.0) * Math.Pow(meanPitchDiameterPinion, 4.0 / 21.0);
            coeffK1.Wheel = 7.25 * Math.Pow(meanNormalModule, 2.0 / 14.0) * Math.Pow(meanPitchDiameterWheel, 4.0 / 21.0);

            // K3 and K4 depend only on the module. For m = 4 (√m = 2), K3 = 2.5 + 0.25 × (4 + 6) =
            // 5.0 and K4 = 1.5 + 0.25 × (4 + 18) = 7.0.
            var coeffK3 = 2.5 + 0.25 * (meanNormalModule + 3 * Math.Sqrt(meanNormalModule));
            var coeffK4 = 1.5 + 0.25 * (meanNormalModule + 9 * Math.Sqrt(meanNormalModule));
            // Root-sum-square of K3 and K4, which is √74 ≈ 8.60 for m = 4. One value serves both
            // members in the FiDash and fiDash fallbacks.
            var coeffKGearingTemp = Math.Sqrt(Math.Pow(coeffK3, 2) + Math.Pow(coeffK4, 2));

            // Same base expression as Param_fpCalc. For m = 4 and d = 100 it is 4 + 0.315 × (4 +
            // 2.5) = 6.0475. It is used as the per-member term of the fiDash fallback.
            var coeffD = new BevelDoublePair();
            coeffD.Pinion = 4 + 0.315 * (meanNormalModule + 0.25 * Math.Sqrt(meanPitchDiameterPinion));
            coeffD.Wheel = 4 + 0.315 * (meanNormalModule + 0.25 * Math.Sqrt(meanPitchDiameterWheel));

            // Factor for fkDash. If the transverse and ratio overlap coefficients sum below 2, the
            // factor is their reciprocal, so a sum of 1.6 gives 0.625. At 2 or more it is fixed at
            // 0.5, so the factor never drops under 0.5 for sums of 2 or more.
            var middleApparentOverlapRatio = 
                calcData.BevelStandardGeometricalParameters.TransverseOverlapCoefficient +
                calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient < 2
                    ? 1.0 /
                      (calcData.BevelStandardGeometricalParameters.TransverseOverlapCoefficient +
                       calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient)
                    : 0.5;

            // For m = 4 and d = 100, K7 = 2 + 5 + 1.5 = 8.5 and K8 = 1.5 + 4 + 1.2 = 6.7.
            var coeffK7 = new BevelDoublePair(); //По рекомендации IS 219
            coeffK7.Pinion = 2.0 + 2.5 * Math.Sqrt(meanNormalModule) + 0.15 * Math.Sqrt(meanPitchDiameterPinion);
            coeffK7.Wheel = 2.0 + 2.5 * Math.Sqrt(meanNormalModule) + 0.15 * Math.Sqrt(meanPitchDiameterWheel);
            var coeffK8 = new BevelDoublePair();
            coeffK8.Pinion = 1.5 + 2.0 * Math.Sqrt(meanNormalModule) + 0.12 * Math.Sqrt(meanPitchDiameterPinion);
            coeffK8.Wheel = 1.5 + 2.0 * Math.Sqrt(meanNormalModule) + 0.12 * Math.Sqrt(meanPitchDiameterWheel);
            var coeffK7K8 = new BevelDoublePair();
            // Root-sum-square of K7 and K8: √(72.25 + 44.89) ≈ 10.82 for the example above. This
            // is the additive term inside Param_fkDashCalc.
            coeffK7K8.Pinion = Math.Sqrt(Math.Pow(coeffK7.Pinion, 2) + Math.Pow(coeffK8.Pinion, 2));
            coeffK7K8.Wheel = Math.Sqrt(Math.Pow(coeffK7.Wheel, 2) + Math.Pow(coeffK8.Wheel, 2)); 

            #region Заполнение значениями параметров точности по DIN (Взяты из таблиц предварительно распарсенных)

            #region Шестерня
            // Pattern repeated for every DIN 3965 quantity. A table hit is stored unrounded with
            // IsByStandard true. A miss stores the rounded formula result with IsByStandard false.
            // A user value with UseValue then replaces Value but leaves the flag as set.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradePinion, meanNormalModule, "f_p", meanPitchDiameterPinion, out var param_fp))
            {
                accuracyDin.Param_fp.Pinion.Value = param_fp;
                accuracyDin.Param_fp.Pinion.IsByStandard = true;
            }
            else
            {
                // Example miss at grade 6, m = 4, d = 100: 6.0475 × 1.4² = 11.85, which rounds to
                // 12.
                accuracyDin.Param_fp.Pinion.Value = ToleranceRoundingRules(Param_fpCalc(accuracyGradePinion, 
                    meanNormalModule, meanPitchDiameterPinion));
                accuracyDin.Param_fp.Pinion.IsByStandard = false;
            }
            // Replaces only the value. A user-entered pinion fp therefore also feeds the fkDash
            // fallback further down.
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fp.Pinion.UseValue)
                accuracyDin.Param_fp.Pinion.Value = (DoubleUnitParameter) accuracyInput.AccuracyDinInput.Din3965Results.Param_fp.Pinion;


            // The wheel uses its own grade and diameter with the same module. The wheel's override
            // lives under Gear in the input.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeWheel, meanNormalModule, "f_p", meanPitchDiameterWheel, out var param_fpGear))
            {
                accuracyDin.Param_fp.Wheel.Value = param_fpGear;
                accuracyDin.Param_fp.Wheel.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_fp.Wheel.Value = ToleranceRoundingRules(Param_fpCalc(accuracyGradeWheel,
                    meanNormalModule, meanPitchDiameterWheel));
                accuracyDin.Param_fp.Wheel.IsByStandard = false;
            }
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fp.Gear.UseValue)
                accuracyDin.Param_fp.Wheel.Value = (DoubleUnitParameter) accuracyInput.AccuracyDinInput.Din3965Results.Param_fp.Gear;


            // Single pitch tolerance under the f_u key. For the example gear, the fallback gives
            // (5 + 0.4 × 6.5) × 1.96 = 14.9, which rounds to 15.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradePinion, meanNormalModule, "f_u",
                meanPitchDiameterPinion, out var param_fu))
            {
                accuracyDin.Param_fu.Pinion.Value = param_fu;
                accuracyDin.Param_fu.Pinion.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_fu.Pinion.Value = ToleranceRoundingRules(Param_fuCalc(accuracyGradePinion,
                    meanNormalModule, meanPitchDiameterPinion));
                accuracyDin.Param_fu.Pinion.IsByStandard = false;
            }
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fu.Pinion.UseValue)
                accuracyDin.Param_fu.Pinion.Value = (DoubleUnitParameter) accuracyInput.AccuracyDinInput.Din3965Results.Param_fu.Pinion;

            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeWheel, meanNormalModule, "f_u",
                meanPitchDiameterWheel, out var param_fuGear))
            {
                accuracyDin.Param_fu.Wheel.Value = param_fuGear;
                accuracyDin.Param_fu.Wheel.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_fu.Wheel.Value = ToleranceRoundingRules(Param_fuCalc(accuracyGradeWheel,
                    meanNormalModule, meanPitchDiameterWheel));
                accuracyDin.Param_fu.Wheel.IsByStandard = false;
            }
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fu.Gear.UseValue)
                accuracyDin.Param_fu.Wheel.Value = (DoubleUnitParameter) accuracyInput.AccuracyDinInput.Din3965Results.Param_fu.Gear;

            // Total pitch tolerance. Its fallback uses the same module and diameter powers as
            // coeffK1.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradePinion, meanNormalModule, "F_p",
                meanPitchDiameterPinion, out var param_Fp))
            {
                accuracyDin.Param_Fp.Pinion.Value = param_Fp;
                accuracyDin.Param_Fp.Pinion.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_Fp.Pinion.Value = ToleranceRoundingRules(Param_FpCalc(accuracyGradePinion,
                    meanNormalModule, meanPitchDiameterPinion));
                accuracyDin.Param_Fp.Pinion.IsByStandard = false;
            }
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFp.Pinion.UseValue)
                accuracyDin.Param_Fp.Pinion.Value = (DoubleUnitParameter) accuracyInput.AccuracyDinInput.Din3965Results.ParamFp.Pinion;

            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeWheel, meanNormalModule, "F_p",
                meanPitchDiameterWheel, out var param_FpGear))
            {
                accuracyDin.Param_Fp.Wheel.Value = param_FpGear;
                accuracyDin.Param_Fp.Wheel.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_Fp.Wheel.Value = ToleranceRoundingRules(Param_FpCalc(accuracyGradeWheel,
                    meanNormalModule, meanPitchDiameterWheel));
                accuracyDin.Param_Fp.Wheel.IsByStandard = false;
            }
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFp.Gear.UseValue)
                accuracyDin.Param_Fp.Wheel.Value = (DoubleUnitParameter) accuracyInput.AccuracyDinInput.Din3965Results.ParamFp.Gear;

            // The Fr result, including any override, is the source for Frd and Frs below.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradePinion, meanNormalModule, "F_r",
                meanPitchDiameterPinion, out var param_Fr))
            {
                accuracyDin.Param_Fr.Pinion.Value = param_Fr;
                accuracyDin.Param_Fr.Pinion.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_Fr.Pinion.Value = ToleranceRoundingRules(Param_FrCalc(accuracyGradePinion,
                    meanNormalModule, meanPitchDiameterPinion));
                accuracyDin.Param_Fr.Pinion.IsByStandard = false;
            }
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFr.Pinion.UseValue)
                accuracyDin.Param_Fr.Pinion.Value = (DoubleUnitParameter) accuracyInput.AccuracyDinInput.Din3965Results.ParamFr.Pinion;

            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeWheel, meanNormalModule, "F_r",
                meanPitchDiameterWheel, out var param_FrGear))
            {
                accuracyDin.Param_Fr.Wheel.Value = param_FrGear;
                accuracyDin.Param_Fr.Wheel.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_Fr.Wheel.Value = ToleranceRoundingRules(Param_FrCalc(accuracyGradeWheel,
                    meanNormalModule, meanPitchDiameterWheel));
                accuracyDin.Param_Fr.Wheel.IsByStandard = false;
            }
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFr.Gear.UseValue)
                accuracyDin.Param_Fr.Wheel.Value = (DoubleUnitParameter) accuracyInput.AccuracyDinInput.Din3965Results.ParamFr.Gear;

            // Unlike the previous quantities, this fallback takes the precomputed K1 of the member
            // and the shared gearing coefficient instead of module and diameter.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradePinion, meanNormalModule, "F_iDash",
                meanPitchDiameterPinion, out var param_FiDash))
            {
                accuracyDin.Param_FiDash.Pinion.Value = param_FiDash;
                accuracyDin.Param_FiDash.Pinion.IsByStandard = true;
            }
            else
            {
                // Example: 0.8 × (21.25 + 8.60) × 1.96 ≈ 46.8, which rounds to 47.
                accuracyDin.Param_FiDash.Pinion.Value = ToleranceRoundingRules(Param_FiDashCalc(accuracyGradePinion,
                    coeffK1.Pinion, coeffKGearingTemp));
                accuracyDin.Param_FiDash.Pinion.IsByStandard = false;
            }
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeWheel, meanNormalModule, "F_iDash",
                meanPitchDiameterWheel, out var param_FiDashGear))
            {
                accuracyDin.Param_FiDash.Wheel.Value = param_FiDashGear;
                accuracyDin.Param_FiDash.Wheel.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_FiDash.Wheel.Value = ToleranceRoundingRules(Param_FiDashCalc(accuracyGradeWheel,
                    coeffK1.Wheel, coeffKGearingTemp));
                accuracyDin.Param_FiDash.Wheel.IsByStandard = false;
            }

            // Both member overrides are applied before the mesh total is formed, so the total
            // follows any user-entered member values.
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFiDash.Pinion.UseValue)
                accuracyDin.Param_FiDash.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamFiDash.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFiDash.Gear.UseValue)
                accuracyDin.Param_FiDash.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamFiDash.Gear;

            // The mesh value counts as by standard only when both member values came from the
            // table.
            if (accuracyDin.Param_FiDash.Pinion.IsByStandard && accuracyDin.Param_FiDash.Wheel.IsByStandard)
                accuracyDin.Param_FiDashGearing.IsByStandard = true;
            else
                accuracyDin.Param_FiDashGearing.IsByStandard = false;
            // Root-sum-square, then rounded. Member values of 20 and 30 give √1300 ≈ 36.06, which
            // rounds to 36.
            accuracyDin.Param_FiDashGearing.Value = (ToleranceRoundingRules(Math.Sqrt(Math.Pow(accuracyDin.Param_FiDash.Pinion.Value, 2) +
                                                    Math.Pow(accuracyDin.Param_FiDash.Wheel.Value, 2))));
            // A user-entered mesh total replaces the computed one without touching its flag.
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFiDashGearing.UseValue)
                accuracyDin.Param_FiDashGearing.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamFiDashGearing;
            
            // Tooth-to-tooth composite tolerance per member. Its fallback combines the shared
            // gearing coefficient with the member's coeffD.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradePinion, meanNormalModule, "f_iDash",
                meanPitchDiameterPinion, out var param_fiDash))
            {
                accuracyDin.Param_fiDash.Pinion.Value = param_fiDash;
                accuracyDin.Param_fiDash.Pinion.IsByStandard = true;
            }
            else
            {
                // Example: 0.7 × (8.60 + 6.05) × 1.96 ≈ 20.1, which rounds to 20.
                accuracyDin.Param_fiDash.Pinion.Value = ToleranceRoundingRules(Param_fiDashCalc(accuracyGradePinion,
                    coeffKGearingTemp, coeffD.Pinion));
                accuracyDin.Param_fiDash.Pinion.IsByStandard = false;
            }

            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeWheel, meanNormalModule, "f_iDash",
                meanPitchDiameterWheel, out var param_fiDashGear))
            {
                accuracyDin.Param_fiDash.Wheel.Value = param_fiDashGear;
                accuracyDin.Param_fiDash.Wheel.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_fiDash.Wheel.Value = ToleranceRoundingRules(Param_fiDashCalc(accuracyGradeWheel,
                    coeffKGearingTemp, coeffD.Wheel));
                accuracyDin.Param_fiDash.Wheel.IsByStandard = false;
            }

            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fiDash.Pinion.UseValue)
                accuracyDin.Param_fiDash.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_fiDash.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fiDash.Gear.UseValue)
                accuracyDin.Param_fiDash.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_fiDash.Gear;

            // Same mesh rule as FiDash: by standard only if both members are, with the value being
            // the rounded root-sum-square of the possibly overridden member values.
            if (accuracyDin.Param_fiDash.Pinion.IsByStandard && accuracyDin.Param_fiDash.Wheel.IsByStandard)
                accuracyDin.Param_fiDashGearing.IsByStandard = true;
            else
                accuracyDin.Param_fiDashGearing.IsByStandard = false;
            accuracyDin.Param_fiDashGearing.Value = (ToleranceRoundingRules(Math.Sqrt(Math.Pow(accuracyDin.Param_fiDash.Pinion.Value, 2) +
                                                    Math.Pow(accuracyDin.Param_fiDash.Wheel.Value, 2))));
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fiDashGearing.UseValue)
                accuracyDin.Param_fiDashGearing.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_fiDashGearing;
            

            // This fallback depends only on grade and diameter, because the module is not passed
            // to Param_flDashCalc.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradePinion, meanNormalModule, "f_lDash",
                meanPitchDiameterPinion, out var param_flDash))
            {
                accuracyDin.Param_flDash.Pinion.Value = param_flDash;
                accuracyDin.Param_flDash.Pinion.IsByStandard = true;
            }
            else
            {
                // Example at grade 6, d = 100: (10 + 11.3) × 1.96 = 41.7, which rounds to 42.
                accuracyDin.Param_flDash.Pinion.Value = ToleranceRoundingRules(Param_flDashCalc(accuracyGradePinion, meanPitchDiameterPinion));
                accuracyDin.Param_flDash.Pinion.IsByStandard = false;
            }
                
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeWheel, meanNormalModule, "f_lDash",
                meanPitchDiameterWheel, out var param_flDashGear))
            {
                accuracyDin.Param_flDash.Wheel.Value = param_flDashGear;
                accuracyDin.Param_flDash.Wheel.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_flDash.Wheel.Value = ToleranceRoundingRules(Param_flDashCalc(accuracyGradeWheel, meanPitchDiameterWheel));
                accuracyDin.Param_flDash.Wheel.IsByStandard = false;
            }
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_flDash.Pinion.UseValue)
                accuracyDin.Param_flDash.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_flDash.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_flDash.Gear.UseValue)
                accuracyDin.Param_flDash.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_flDash.Gear;

            //Примечание - Для большей части прямозубых конических колёс fl'Dash = f1 (см. таблицы).
            //ПОЭТОМУ НА СЛУЧАЙ ПРЯМОЗУБЫХ КОЛЁС ЭТОТ ПАРАМЕТР ТОЧНОСТИ МНОЙ ДОБАВЛЕН В УЧЁТ

            if (
                calcData.BevelStandardGeometricalParameters.TransverseOverlapCoefficient +
                calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient < 2
            )
                middleApparentOverlapRatio =
                    1.0 /
                    (calcData.BevelStandardGeometricalParameters.TransverseOverlapCoefficient +
                     calcData.BevelStandardGeometricalParameters.RatioOverlapCoefficient);
            else
                middleApparentOverlapRatio = 0.5;

            // The table value under f_kDash_K6 is scaled by the overlap factor and then rounded,
            // so even table hits are rounded here. For example, 20 × 0.625 = 12.5, which
            // Math.Round takes to the even value 12.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradePinion, meanNormalModule, "f_kDash_K6",
                meanPitchDiameterPinion, out var param_fkDash))
            {
                accuracyDin.Param_fkDash.Pinion.Value = ToleranceRoundingRules(param_fkDash * middleApparentOverlapRatio);
                accuracyDin.Param_fkDash.Pinion.IsByStandard = true;
            }
            else
            {
                // Reads the pinion fp already stored above, after its rounding and any override,
                // so fp must be finished before this step. Example: 0.625 × (10.82 + 0.2 × 12) ×
                // 1.96 ≈ 16.2, which rounds to 16.
                accuracyDin.Param_fkDash.Pinion.Value = ToleranceRoundingRules(Param_fkDashCalc(accuracyGradePinion , middleApparentOverlapRatio,
                    coeffK7K8.Pinion, accuracyDin.Param_fp.Pinion.Value));
                accuracyDin.Param_fkDash.Pinion.IsByStandard = false;
            }
           
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeWheel, meanNormalModule, "f_kDash_K6",
                    meanPitchDiameterWheel, out var param_fkDashGear))
            {
                accuracyDin.Param_fkDash.Wheel.Value = ToleranceRoundingRules(param_fkDashGear * middleApparentOverlapRatio);
                accuracyDin.Param_fkDash.Wheel.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_fkDash.Wheel.Value = ToleranceRoundingRules(Param_fkDashCalc(accuracyGradeWheel, middleApparentOverlapRatio,
                    coeffK7K8.Wheel, accuracyDin.Param_fp.Wheel.Value));
                accuracyDin.Param_fkDash.Wheel.IsByStandard = false;
            }

            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fkDash.Pinion.UseValue)
                accuracyDin.Param_fkDash.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_fkDash.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fkDash.Gear.UseValue)
                accuracyDin.Param_fkDash.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_fkDash.Gear;

            //3966 Примечание - f_p и f_u - не имеют значения!!!

            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradePinion, meanNormalModule, "f_a",
                meanPitchDiameterPinion, out var param_fa))
            {
                // f_a has no formula fallback, unlike the quantities above.
                accuracyDin.Param_fa.Pinion.Value = param_fa;
                accuracyDin.Param_fa.Pinion.IsByStandard = true;
            }
            else
            {
                // A missing f_a entry becomes 0 with IsByStandard false, and a user value is the
                // only way to set it.
                accuracyDin.Param_fa.Pinion.Value = 0;
                accuracyDin.Param_fa.Pinion.IsByStandard = false;
            }
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeWheel, meanNormalModule, "f_a",
                meanPitchDiameterWheel, out var param_faGear))
            {
                accuracyDin.Param_fa.Wheel.Value = param_faGear;
                accuracyDin.Param_fa.Wheel.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_fa.Wheel.Value = 0;
                accuracyDin.Param_fa.Wheel.IsByStandard = false;
            }

            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fa.Pinion.UseValue)
                accuracyDin.Param_fa.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_fa.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fa.Gear.UseValue)
                accuracyDin.Param_fa.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_fa.Gear;

            // The lookup uses the coarser grade of the two members and the pinion's diameter. A
            // miss yields 0, as with f_a.
            if (tablesData.Din3965_2_3_4Tables.TryGetValue(accuracyGradeMax, meanNormalModule, "f_summ",
                meanPitchDiameterPinion, out var param_fsumm))
            {
                accuracyDin.Param_fsumm.Value = param_fsumm;
                accuracyDin.Param_fsumm.IsByStandard = true;
            }
            else
            {
                accuracyDin.Param_fsumm.Value = 0;
                accuracyDin.Param_fsumm.IsByStandard = false;
            }
            if (accuracyInput.AccuracyDinInput.Din3965Results.Param_fsumm.UseValue)
                accuracyDin.Param_fsumm.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.Param_fsumm;

            //Примечание - В соответствии с DIN 3967 межосевое расстояние, исходжищие из базисного профиля, получается по 
            //методу Хирна

            if (accuracyDin.Param_Fr.Pinion.IsByStandard)
                accuracyDin.Param_Frd.Pinion.IsByStandard = true;
            else
                accuracyDin.Param_Frd.Pinion.IsByStandard = false;
            // Uses Fr after rounding and override. For Fr = 36, Frd is 7.2 and is not rounded.
            accuracyDin.Param_Frd.Pinion.Value = 0.2 * accuracyDin.Param_Fr.Pinion.Value;

            if (accuracyDin.Param_Fr.Wheel.IsByStandard)
                accuracyDin.Param_Frd.Wheel.IsByStandard = true;
            else
                accuracyDin.Param_Frd.Wheel.IsByStandard = false;
            accuracyDin.Param_Frd.Wheel.Value = 0.2 * accuracyDin.Param_Fr.Wheel.Value;

            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFrd.Pinion.UseValue)
                accuracyDin.Param_Frd.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamFrd.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFrd.Gear.UseValue)
                accuracyDin.Param_Frd.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamFrd.Gear;

            if (accuracyDin.Param_Fr.Pinion.IsByStandard)
                accuracyDin.Param_Frs.Pinion.IsByStandard = true;
            else
                accuracyDin.Param_Frs.Pinion.IsByStandard = false;
            // The same 0.2 × Fr, rounded. For Fr = 36, 7.2 / 0.5 = 14.4 rounds to 14, giving 7.0,
            // so Frs and Frd can differ.
            accuracyDin.Param_Frs.Pinion.Value = ToleranceRoundingRules(0.2 * accuracyDin.Param_Fr.Pinion.Value);

            if (accuracyDin.Param_Fr.Wheel.IsByStandard)
                accuracyDin.Param_Frs.Wheel.IsByStandard = true;
            else
                accuracyDin.Param_Frs.Wheel.IsByStandard = false;
            accuracyDin.Param_Frs.Wheel.Value = ToleranceRoundingRules(0.2 * accuracyDin.Param_Fr.Wheel.Value);

            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFrs.Pinion.UseValue)
                accuracyDin.Param_Frs.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamFrs.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamFrs.Gear.UseValue)
                accuracyDin.Param_Frs.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamFrs.Gear;
            //3967
            //Приближённые формулы для шестерни
            if (accuracyGradePinion <= 6)
            {
                // Grades up to 6 get 0.1 as the maximum. Every band sets the minimum to 0.
                accuracyDin.Param_Delta_a_max.Pinion.Value = 0.1;
                accuracyDin.Param_Delta_a_min.Pinion.Value = 0;
            }
            else if (accuracyGradePinion > 6 && accuracyGradePinion <= 9)
            {
                // Grades 7 through 9 get 4/30 ≈ 0.133.
                accuracyDin.Param_Delta_a_max.Pinion.Value = 4.0 / 30.0;
                accuracyDin.Param_Delta_a_min.Pinion.Value = 0;
            }
            else
            {
                // Any grade above 9 gets 5/30 ≈ 0.167.
                accuracyDin.Param_Delta_a_max.Pinion.Value = 5.0 / 30.0;
                accuracyDin.Param_Delta_a_min.Pinion.Value = 0;
            }

            //Приближённые формулы для зубчатого колеса
            if (accuracyGradeWheel <= 6)
            {
                accuracyDin.Param_Delta_a_max.Wheel.Value = 0.1;
                accuracyDin.Param_Delta_a_min.Wheel.Value = 0;
            }
            else if (accuracyGradeWheel > 6 && accuracyGradeWheel <= 9)
            {
                accuracyDin.Param_Delta_a_max.Wheel.Value = 4.0 / 30.0;
                accuracyDin.Param_Delta_a_min.Wheel.Value = 0;
            }
            else
            {
                accuracyDin.Param_Delta_a_max.Wheel.Value = 5.0 / 30.0;
                accuracyDin.Param_Delta_a_min.Wheel.Value = 0;
            }

            // User values replace the banded maximum and minimum separately for each member.
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Pinion.UseValue)
                accuracyDin.Param_Delta_a_max.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Gear.UseValue)
                accuracyDin.Param_Delta_a_max.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Gear;
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Pinion.UseValue)
                accuracyDin.Param_Delta_a_min.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Gear.UseValue)
                accuracyDin.Param_Delta_a_min.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Gear;

            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Pinion.UseValue)
                accuracyDin.Param_Delta_a_max.Pinion.Value = accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Pinion.Value;
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Gear.UseValue)
                accuracyDin.Param_Delta_a_max.Wheel.Value = accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMax.Gear.Value;
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Pinion.UseValue)
                accuracyDin.Param_Delta_a_min.Pinion.Value = accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Pinion.Value;
            if (accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Gear.UseValue)
                accuracyDin.Param_Delta_a_min.Wheel.Value = accuracyInput.AccuracyDinInput.Din3965Results.ParamDeltaAMin.Gear.Value;

            //3967
            accuracyDin.Param_Asne.Pinion.Value = tablesData.Din3967Table1[Din3967.RowTable(meanPitchDiameterPinion), Din3967.ColumnTabelle1(din3967Masses)];
            // Upper allowance per member. The row comes from the member's diameter through
            // Din3967.RowTable, and the column comes from the allowance selection, which is shared
            // by both members.
            accuracyDin.Param_Asne.Wheel.Value = tablesData.Din3967Table1[Din3967.RowTable(meanPitchDiameterWheel), Din3967.ColumnTabelle1(din3967Masses)];
            if (accuracyInput.AccuracyDinInput.Din3967Results.Asne.Pinion.UseValue)
                accuracyDin.Param_Asne.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3967Results.Asne.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3967Results.Asne.Gear.UseValue)
                accuracyDin.Param_Asne.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3967Results.Asne.Gear;

            // The column index is the tolerance range minus 21, so range 21 reads column 0 and
            // range 25 reads column 4. Ranges below 21 give a negative index.
            accuracyDin.Param_Tsn.Pinion.Value = tablesData.Din3967Table2[Din3967.RowTable(meanPitchDiameterPinion), din3967ToleranceRange - 21];
            accuracyDin.Param_Tsn.Wheel.Value = tablesData.Din3967Table2[Din3967.RowTable(meanPitchDiameterWheel), din3967ToleranceRange - 21];
            if (accuracyInput.AccuracyDinInput.Din3967Results.Tsn.Pinion.UseValue)
                accuracyDin.Param_Tsn.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3967Results.Tsn.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3967Results.Tsn.Gear.UseValue)
                accuracyDin.Param_Tsn.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3967Results.Tsn.Gear;

            // Lower allowance = upper minus spread. For example, Asne -80 and Tsn 50 give Asni
            // -130. Overrides of Asne and Tsn made above are already included.
            accuracyDin.Param_Asni.Pinion.Value = accuracyDin.Param_Asne.Pinion.Value - accuracyDin.Param_Tsn.Pinion.Value;
            accuracyDin.Param_Asni.Wheel.Value = accuracyDin.Param_Asne.Wheel.Value - accuracyDin.Param_Tsn.Wheel.Value;
            if (accuracyInput.AccuracyDinInput.Din3967Results.Asni.Pinion.UseValue)
                accuracyDin.Param_Asni.Pinion.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3967Results.Asni.Pinion;
            if (accuracyInput.AccuracyDinInput.Din3967Results.Asni.Gear.UseValue)
                accuracyDin.Param_Asni.Wheel.Value = (DoubleUnitParameter)accuracyInput.AccuracyDinInput.Din3967Results.Asni.Gear;
            #endregion
            #endregion

            #region Заполнение значениями отклонений по DIN

            // With Asne and Tsn chosen, an override of either one recomputes Asni from them. This
            // replaces any Asni override applied just above.
            if (accuracyInput.AccuracyDinInput.Din3967Results.ChosenParams == AccuracyDin3967ChosenParams.AsneAndTsn)
            {
                if (accuracyInput.AccuracyDinInput.Din3967Results.Asne.Pinion.UseValue || 
                    accuracyInput.AccuracyDinInput.Din3967Results.Tsn.Pinion.UseValue)
                    accuracyDin.Param_Asni.Pinion.Value = accuracyDin.Param_Asne.Pinion.Value - accuracyDin.Param_Tsn.Pinion.Value;
                if (accuracyInput.AccuracyDinInput.Din3967Results.Asne.Gear.UseValue ||
                    accuracyInput.AccuracyDinInput.Din3967Results.Tsn.Gear.UseValue)
                    accuracyDin.Param_Asni.Wheel.Value = accuracyDin.Param_Asne.Wheel.Value - accuracyDin.Param_Tsn.Wheel.Value;
            }

            // With Asne and Asni chosen, Tsn is rebuilt as their absolute difference. Asne -80 and
            // Asni -130 give Tsn 50.
            if (accuracyInput.AccuracyDinInput.Din3967Results.ChosenParams == AccuracyDin3967ChosenParams.AsneAndAsni)
            {
                if (accuracyInput.AccuracyDinInput.Din3967Results.Asne.Pinion.UseValue ||
                    accuracyInput.AccuracyDinInput.Din3967Results.Asni.Pinion.UseValue)
                    accuracyDin.Param_Tsn.Pinion.Value = Math.Abs(accuracyDin.Param_Asne.Pinion.Value - accuracyDin.Param_Asni.Pinion.Value);
                if (accuracyInput.AccuracyDinInput.Din3967Results.Asne.Gear.UseValue ||
                    accuracyInput.AccuracyDinInput.Din3967Results.Asni.Gear.UseValue)
                    accuracyDin.Param_Tsn.Wheel.Value = Math.Abs(accuracyDin.Param_Asne.Wheel.Value - accuracyDin.Param_Asni.Wheel.Value);
            }

            // With Asni and Tsn chosen, Asne is rebuilt as Asni + Tsn. -130 + 50 gives -80.
            if (accuracyInput.AccuracyDinInput.Din3967Results.ChosenParams == AccuracyDin3967ChosenParams.AsniAndTsn)
            {
                if (accuracyInput.AccuracyDinInput.Din3967Results.Asni.Pinion.UseValue || 
                    accuracyInput.AccuracyDinInput.Din3967Results.Tsn.Pinion.UseValue)
                    accuracyDin.Param_Asne.Pinion.Value = accuracyDin.Param_Asni.Pinion.Value + accuracyDin.Param_Tsn.Pinion.Value;
                if (accuracyInput.AccuracyDinInput.Din3967Results.Asni.Gear.UseValue || 
                    accuracyInput.AccuracyDinInput.Din3967Results.Tsn.Gear.UseValue)
                    accuracyDin.Param_Asne.Wheel.Value = accuracyDin.Param_Asni.Wheel.Value + accuracyDin.Param_Tsn.Wheel.Value;
            }


            #endregion
            #region Проверка ограничений конической передачи по стандарту
            //Ограничения Asne, Asni, Tsn по DIN
            //Начало
            #region Значения Asne, Asni, Tsn
            if (meanPitchDiameterPinion <= 10000)
            {
                // For these three allowances the flag depends only on the diameter limit, not on
                // whether a value came from the table or from the user.
                accuracyDin.Param_Asne.Pinion.IsByStandard = true;
                accuracyDin.Param_Asni.Pinion.IsByStandard = true;
                accuracyDin.Param_Tsn.Pinion.IsByStandard = true;
            }
            else //если диаметр больше 10000, то ограничения по стандарту нету
            {
                accuracyDin.Param_Asne.Pinion.IsByStandard = false;
                accuracyDin.Param_Asni.Pinion.IsByStandard = false;
                accuracyDin.Param_Tsn.Pinion.IsByStandard = false;
            }
            if (meanPitchDiameterWheel <= 10000)
            {
                accuracyDin.Param_Asne.Wheel.IsByStandard = true;
                accuracyDin.Param_Asni.Wheel.IsByStandard = true;
                accuracyDin.Param_Tsn.Wheel.IsByStandard = true;
            }
            else //если диаметр больше 10000, то ограничения по стандарту нету
            {
                accuracyDin.Param_Asne.Wheel.IsByStandard = false;
                accuracyDin.Param_Asni.Wheel.IsByStandard = false;
                accuracyDin.Param_Tsn.Wheel.IsByStandard = false;
            }
            #endregion
            //Конец

            //Ограничения по толщине зубьев и боковому зазору
            //Начало
            //Делается после заполнения вычислительных значений конической передачи
            #region Толщины зубьев

            if (calcData.BevelTypeModelData.StadardType == Bevel.CalcStandard.ISO23509)
            {
                var param_RefProfileMeanNormalModuleCoefficientTheoretical =
                        calcData.BevelStandardGeometricalParameters.Thickness.ThicknessModificationCoefficientTheoretical;
            }
            //У цилиндрических колёс модульный и обычный исходный производящий контур
            //разнятся, причём у модульного контура всё 1 в параметрах. У стандартного 1 именно у параметра
            

            //Предельные толщины зубьев по нормали MeanNormalCircularToothThicknessMax
            accuracyDin.MeanNormalCircularToothThicknessMax.Pinion = 
                calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion + 
                accuracyDin.Param_Asne.Pinion.Value / 1000;
            // Uses Asne after the reconciliation above. The wheel follows the same rule as the
            // pinion.
            accuracyDin.MeanNormalCircularToothThicknessMax.Wheel = 
                calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel +
                accuracyDin.Param_Asne.Wheel.Value / 1000;

            //Предельные толщины зубьев по нормали MeanNormalCircularToothThicknessMin
            accuracyDin.MeanNormalCircularToothThicknessMin.Pinion =
                calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion +
                accuracyDin.Param_Asni.Pinion.Value / 1000;
            // Minimum thickness is the nominal thickness plus the lower allowance, so with Asni
            // -130 a nominal 6.2 gives 6.07.
            accuracyDin.MeanNormalCircularToothThicknessMin.Wheel =
                calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel +
                accuracyDin.Param_Asni.Wheel.Value / 1000;

            //MeanNormalBacklash
            accuracyDin.MeanNormalBacklashMax =
                calcData.BevelStandardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash +
            BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation
            (calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, 
                calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                accuracyDin.MeanNormalCircularToothThicknessMin.Pinion) +
            BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation
            (calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
                calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel,
                accuracyDin.MeanNormalCircularToothThicknessMin.Wheel);

            // Each limit adds to the nominal mean backlash one increment per member from
            // BevelIsoAccuracyThicknessCalc, given the mean normal pressure angle, the nominal
            // thickness and the limiting thickness. The maximum uses the minimum thicknesses, and
            // this minimum uses the maximum thicknesses.
            accuracyDin.MeanNormalBacklashMin =
                calcData.BevelStandardGeometricalParameters.Thickness.Backlash.MeanNormalBacklash +
                BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation
                (calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                    accuracyDin.MeanNormalCircularToothThicknessMax.Pinion) +
                BevelIsoAccuracyThicknessCalc.IcrementMeanNormalBacklashByThicknessDeviation
                (calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel,
                    accuracyDin.MeanNormalCircularToothThicknessMax.Wheel);
            //У некоторых из колёс можно достичь этих значений только если
            //Параметр Беннингхова Pn/m будет минимален. Важный указатель на состояние расчётов

            //OuterNormalBacklash
            accuracyDin.OuterNormalBacklashMax =
                calcData.BevelStandardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash +
                BevelIsoAccuracyThicknessCalc.IcrementOuterNormalBacklashByThicknessDeviation
                (calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                    calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    calcData.BevelStandardGeometricalParameters.Angles.OuterSpiralAngle.Wheel,
                    calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                    calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    accuracyDin.MeanNormalCircularToothThicknessMin.Pinion ) +
                BevelIsoAccuracyThicknessCalc.IcrementOuterNormalBacklashByThicknessDeviation
                (calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel,
                    calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    calcData.BevelStandardGeometricalParameters.Angles.OuterSpiralAngle.Wheel,
                    calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                    calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    accuracyDin.MeanNormalCircularToothThicknessMin.Wheel);

            // Outer backlash limits follow the same pairing of maximum thickness with minimum
            // backlash. The increment also takes spiral angles and cone distances so that it can
            // carry the mean-point deviation to the outer end.
            accuracyDin.OuterNormalBacklashMin =
                calcData.BevelStandardGeometricalParameters.Thickness.Backlash.OuterNormalBacklash +
                BevelIsoAccuracyThicknessCalc.IcrementOuterNormalBacklashByThicknessDeviation
                (calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Pinion,
                    calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    calcData.BevelStandardGeometricalParameters.Angles.OuterSpiralAngle.Wheel,
                    calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                    calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    accuracyDin.MeanNormalCircularToothThicknessMax.Pinion) +
                BevelIsoAccuracyThicknessCalc.IcrementOuterNormalBacklashByThicknessDeviation
                (calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
                    calcData.BevelStandardGeometricalParameters.Thickness.MeanNormalCircularToothThickness.Wheel,
                    calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel,
                    calcData.BevelStandardGeometricalParameters.Angles.OuterSpiralAngle.Wheel,
                    calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
                    calcData.BevelStandardGeometricalParameters.ConeDistance.OuterPitchConeDistance.Wheel,
                    accuracyDin.MeanNormalCircularToothThicknessMax.Wheel);

            //Отклонения толщины зуба по нормали
            accuracyDin.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Pinion =
                accuracyDin.Param_Asne.Pinion.Value / 1000;
            // The deviations use the same Asne and Asni as the thickness limits, scaled by 1000,
            // so they stay consistent with those limits.
            accuracyDin.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Wheel =
                accuracyDin.Param_Asne.Wheel.Value / 1000;
            accuracyDin.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Pinion =
                accuracyDin.Param_Asni.Pinion.Value / 1000;
            accuracyDin.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Wheel =
                accuracyDin.Param_Asni.Wheel.Value / 1000;
            // Midpoint of the upper and lower deviations. -0.080 and -0.130 give -0.105.
            accuracyDin.MeanNormalCircularToothThicknessDeviations.MiddleDeviation.Pinion =
                (accuracyDin.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Pinion +
                 accuracyDin.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Pinion) / 2;
            accuracyDin.MeanNormalCircularToothThicknessDeviations.MiddleDeviation.Wheel =
                (accuracyDin.MeanNormalCircularToothThicknessDeviations.UpperDeviation.Wheel +
                 accuracyDin.MeanNormalCircularToothThicknessDeviations.LowerDeviation.Wheel) / 2;
            #endregion


            #endregion

            // A fresh instance is built on every call, so callers do not share the result objects.
            return accuracyDin;
        }

        /// <summary>
        /// Fallback for f_p: the base 4 + 0.315(m + 0.25√d) times a grade factor. The factor is 1.4
        /// for grades up to 8 and 1.6 above, raised to grade − 4. Grade 4 gives a factor of 1,
        /// grade 6 gives 1.96, and grade 9 gives 1.6⁵ ≈ 10.49.
        /// </summary>
        public static double Param_fpCalc(int accuracyGrade, double meanNormalModule, double meanPitchDiameter)
        {
            double accuracyEstimate;
            // The step from base 1.4 to 1.6 makes the factor jump between grades 8 and 9, from
            // 1.4⁴ ≈ 3.84 to 1.6⁵ ≈ 10.49.
            if (accuracyGrade <= 8) accuracyEstimate = 1.4;
            else accuracyEstimate = 1.6;
            return (4 + 0.315 * (meanNormalModule + 0.25 * Math.Sqrt(meanPitchDiameter))) *
                   Math.Pow(accuracyEstimate, accuracyGrade - 4);
        }
        /// <summary>
        /// Same grade factor as Param_fpCalc with a larger base, 5 + 0.4(m + 0.25√d). For m = 4 and
        /// d = 100 the base is 7.6.
        /// </summary>
        public static double Param_fuCalc(int accuracyGrade, double meanNormalModule, double meanPitchDiameter)
        {
            double accuracyEstimate;
            if (accuracyGrade <= 8) accuracyEstimate = 1.4;
            else accuracyEstimate = 1.6;
            return (5 + 0.4 * (meanNormalModule + 0.25 * Math.Sqrt(meanPitchDiameter))) *
                   Math.Pow(accuracyEstimate, accuracyGrade - 4);
        }
        /// <summary>
        /// Base 7.25 · m^(1/7) · d^(4/21), the same expression as coeffK1 in CalculateParam. It is
        /// scaled by the usual grade factor.
        /// </summary>
        public static double Param_FpCalc(int accuracyGrade, double meanNormalModule, double meanPitchDiameter)
        {
            double accuracyEstimate;
            if (accuracyGrade <= 8) accuracyEstimate = 1.4;
            else accuracyEstimate = 1.6;
            return (7.25 * Math.Pow(meanNormalModule, 2.0 / 14) * Math.Pow(meanPitchDiameter, 4.0 / 21)) *
                   Math.Pow(accuracyEstimate, accuracyGrade - 4);
        }
        /// <summary>
        /// This method alone uses 1.4 for every grade, so there is no jump at grade 9. The Math.Log
        /// term keeps the result finite only for a positive module.
        /// </summary>
        public static double Param_FrCalc(int accuracyGrade, double meanNormalModule, double meanPitchDiameter)
        {
            var accuracyEstimate = 1.4;
            // Example at m = 4, d = 100: 1.68 + 4.36 + (2.3 + 1.66) × 3.16 ≈ 18.57, and grade 6
            // gives 18.57 × 1.96 ≈ 36.4, which rounds to 36.
            return (1.68 + 2.18 * Math.Sqrt(meanNormalModule) +
                    (2.3 + 1.2 * Math.Log(meanNormalModule)) * Math.Pow(meanPitchDiameter, 0.25)) *
                   Math.Pow(accuracyEstimate, accuracyGrade - 4);
        }
        /// <summary>
        /// The callers pass the member's K1 and the shared gearing coefficient as the two terms.
        /// Their sum is scaled by 0.8 and the grade factor.
        /// </summary>
        public static double Param_FiDashCalc(int accuracyGrade, double coeffK1, double coeffK2)
        {
            double accuracyEstimate;
            if (accuracyGrade <= 8) accuracyEstimate = 1.4;
            else accuracyEstimate = 1.6;
            return 0.8 * (coeffK1 + coeffK2) *
                   Math.Pow(accuracyEstimate, accuracyGrade - 4);
        }
        /// <summary>
        /// The callers pass the shared gearing coefficient as coeffK2 and the member's coeffD as
        /// coeffK5. Their sum is scaled by 0.7 and the grade factor.
        /// </summary>
        public static double Param_fiDashCalc(int accuracyGrade, double coeffK2 , double coeffK5)
        {
            double accuracyEstimate;
            if (accuracyGrade <= 8) accuracyEstimate = 1.4;
            else accuracyEstimate = 1.6;
            return 0.7 * (coeffK5 + coeffK2) *
                   Math.Pow(accuracyEstimate, accuracyGrade - 4);
        }
        /// <summary>
        /// Depends on grade and diameter only: (10 + 1.13√d) times the grade factor.
        /// </summary>
        public static double Param_flDashCalc(int accuracyGrade, double meanPitchDiameter)
        {
            double accuracyEstimate;
            if (accuracyGrade <= 8) accuracyEstimate = 1.4;
            else accuracyEstimate = 1.6;
            return (10 + 1.13 * Math.Sqrt(meanPitchDiameter)) *
                   Math.Pow(accuracyEstimate, accuracyGrade - 4);
        }
        /// <summary>
        /// The callers pass the overlap factor as the first argument and the K7/K8 root-sum-square
        /// as the second. The result is factor × (that term + 0.2 × fp) × grade factor, so a larger
        /// fp raises fkDash.
        /// </summary>
        public static double Param_fkDashCalc(int accuracyGrade, double coeffK6, double coeffK7, 
            double param_fp)
        {
            double accuracyEstimate;
            if (accuracyGrade <= 8) accuracyEstimate = 1.4;
            else accuracyEstimate = 1.6;
            return coeffK6 * (coeffK7 + 0.2 * param_fp) *
                   Math.Pow(accuracyEstimate, accuracyGrade - 4);
        }

        /// <summary>
        /// Rounds tolerances below 10 to the nearest 0.5 and others to the nearest whole number.
        /// Math.Round here sends exact halves to the even neighbour: 7.3 gives 7.5, 7.25 gives 7.0
        /// (14.5 goes to 14), 9.9 gives 10.0 and 12.5 gives 12.
        /// </summary>
        public static double ToleranceRoundingRules (double toleranceValue)
        {
            // The split is tested before rounding, so 9.9 can still come out as 10.0 through the
            // half-step branch.
            if (toleranceValue < 10)
                return Math.Round(toleranceValue / 0.5) * 0.5;
            else
                return Math.Round(toleranceValue);
        }

#endregion
    }
}
