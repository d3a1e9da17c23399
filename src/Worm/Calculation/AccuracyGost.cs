/*
 * Holds GOST 3675 accuracy and backlash parameters and computes DIN 3974 deviation limits and DIN
 * 3967 tooth-thickness tolerances for a worm pair. The GOST side is mostly data holders, plus one
 * linear rule that turns the radial runout Fr into a thread-thickness tolerance for each mating
 * type; for type c and Fr = 10 that gives 1.3 * 10 + 23.4 = 36.4, and an unlisted type gives 0.
 * AccuracyParametersDin.CalculateParam does the DIN work in one pass. It reads the DIN input and
 * the computed geometry, fills each deviation from a standard table or a fallback formula, then
 * lets a user value replace it. Last, it derives the thickness deviations and passes them twice to
 * WheelBasicDimensions.ThicknessParamCalc to get the limit thicknesses and backlashes.
 */
using System;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;

#pragma warning disable RECS0017
namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Просчет параметров точности, бокового зазора и толщин по ГОСТ 3675.
    /// </summary>
    class AccuracyBacklashGost
    {
        /// <summary>
        /// Расчет нормального окружного бокового зазора jnmin.
        /// </summary>
        public WormAccuracyParameter Parameter_jnmin { get; set; } = new();

        /// <summary>
        /// Расчет отклонения средней дуги зуба червяка Ess.
        /// </summary>
        public WormAccuracyParameter ParameterEss { get; set; } = new();

        /// <summary>
        /// Расчет допуска толщины витка червяка Ts.
        /// </summary>
        public WormAccuracyParameter ParameterTs { get; set; } = new();

        /// <summary>
        /// Расчет отклонения средней дуги зуба червяка ϬEsi.
        /// </summary>
        public WormAccuracyParameter ParameterEsi { get; set; } = new();

        /// <summary>
        /// Расчет ϬEss2.
        /// </summary>
        public WormAccuracyParameter ParameterEss2 { get; set; } = new();

        /// <summary>
        /// Расчет Ts2.
        /// </summary>
        public WormAccuracyParameter ParameterTs2 { get; set; } = new();

        /// <summary>
        /// Расчет ЕSi2.
        /// </summary>
        public WormAccuracyParameter ParameterEsi2 { get; set; } = new();

        /// <summary>
        /// Метод расчета допуска толщины витка червяка.
        /// </summary>
        /// <param name="backlashAccuracyType">Вид сопряжения.</param>
        /// <param name="parameterFr">Радиальное биение зубчатого венца.</param>
        public static double ParameterTsCalc(BacklashAccuracyTypeGost3675 backlashAccuracyType, double parameterFr) =>
            backlashAccuracyType switch
            {
                BacklashAccuracyTypeGost3675.h => 0.8 * parameterFr + 1.46,
                BacklashAccuracyTypeGost3675.d => 1.02 * parameterFr + 18.2,
                BacklashAccuracyTypeGost3675.c => 1.3 * parameterFr + 23.4,
                BacklashAccuracyTypeGost3675.b => 1.6 * parameterFr + 29,
                BacklashAccuracyTypeGost3675.a => 1.82 * parameterFr + 36.5,
                BacklashAccuracyTypeGost3675.z => 2.3 * parameterFr + 46,
                BacklashAccuracyTypeGost3675.y => 2.92 * parameterFr + 58.4,
                BacklashAccuracyTypeGost3675.x => 3.64 * parameterFr + 73,
                _ => 0,
            };

    }

    /// <summary>
    /// Расчет нормативной точности Гост.
    /// </summary>
    class AccuracyNumbersGost
    {
        /// <summary>
        /// Степень кинематики.
        /// </summary>
        public int AccuracyGradeKinematics { get; set; }

        /// <summary>
        /// Степень плавности работы червяка.
        /// </summary>
        public int AccuracyGradeSmoothOperationWorm { get; set; }

        /// <summary>
        /// Степень плавности работы колеса.
        /// </summary>
        public int AccuracyGradeSmoothOperationWheel { get; set; }

        /// <summary>
        /// Степень плавности работы передачи.
        /// </summary>
        public int AccuracyGradeSmoothOperationGearing { get; set; }

        /// <summary>
        /// Степень точности по контакту зубьев.
        /// </summary>
        public int AccuracyGradeContact { get; set; }

        /// <summary>
        /// Степень точности муфты.
        /// </summary>
        public CouplingAccuracyTypeGost3675 AccuracyGradeCoupling { get; set; } = CouplingAccuracyTypeGost3675.C;

        /// <summary>
        /// Вид сопряжения.
        /// </summary>
        public BacklashAccuracyTypeGost3675 BacklashAccuracy { get; set; } = BacklashAccuracyTypeGost3675.c;

        /// <summary>
        /// Пределы для степени точности по плавности.
        /// </summary>
        public AccuracyNormRangeLimits SmoothRangeLimits { get; set; } = new();

        /// <summary>
        /// Пределы для степени точности по контакту зубьев.
        /// </summary>
        public AccuracyNormRangeLimits ContactRangeLimits { get; set; } = new();

        /// <summary>
        /// Пределы для степени точности муфт.
        /// </summary>
        public AccuracyNormRangeLimits CouplingRangeLimits { get; set; } = new();
    }

    /// <summary>
    /// Расчет параметров точности по ДИН.
    /// </summary>
    class AccuracyParametersDin
    {
        /// <summary>
        /// Вычисление значений параметров по ДИН 3974.
        /// </summary>
        /// <param name="wormGear">Глобальный объект передачи.</param>
        /// <param name="calcData">Структура, содержащая данные о расчетных значениях.</param>
        public static AccuracyParametersDin CalculateParam(WormGearPair wormGear, GearData calcData)
        {
            // The result starts with fresh parameter objects for every property, so any value not
            // assigned below keeps its default.
            var resultParams = new AccuracyParametersDin();

            // All grades, the DIN 3967 selections and the per-parameter user overrides (UseValue /
            // Value) come from this one input object.
            var din = wormGear.Input.AccuracyInput.Din;
            // The shared loader that supplies the DIN 3974 parts 1 to 3 tables and the DIN 3967
            // tables 1 and 2 used below.
            var values = StandardValuesLoader.Instance;

            int worm = din.AccuracyGradeWorm;
            bool sameAsWorm = din.AccuracyGradeSameAsWorm;
            // The worm-side lookups use this grade. It is read from the worm grade, so it equals
            // worm even before the sameAsWorm check.
            int pinion = din.AccuracyGradeWorm;
            // The wheel-side lookups use this grade. sameAsWorm replaces it below.
            int wheel = din.AccuracyGradeWheel;

            // Together with Din3967.ColumnTabelle1, this picks the column of Din3967Table1 that
            // gives the upper thickness deviation Asne.
            Din3967Abmassreiche grade_С = din.Din3967Abmassreiche;
            // Used directly as a column index into Din3967Table2 after subtracting 21, so grade 21
            // reads column 0 and grade 25 reads column 4.
            int grade_H = din.Din3967Toleranzereiche;

            // Chooses which two of Asne, Asni and Tsn are authoritative when the user overrides
            // them. The third value is then rederived in the reconciliation block.
            AccuracyDin3967ChosenParams chosenParams = din.Din3967Results.ChosenParams;

            // Reference diameters, tooth/start counts and the axial module all come from the
            // standard geometry computed earlier in calcData.
            var geometryParams = calcData.WormStandardGeometricalParameters;
            WormDoublePair d0 = new();
            WormDoublePair z = new();

            d0.Worm = geometryParams.DiameterAndRadius.ReferenceDiameter_dm.Worm;
            d0.Wheel = geometryParams.DiameterAndRadius.ReferenceDiameter_dm.Wheel;

            z.Worm = geometryParams.TeethNumber_z.Worm;
            z.Wheel = geometryParams.TeethNumber_z.Wheel;

            // The axial module is a key in every table lookup and the main input of every fallback
            // formula.
            double module_mx = geometryParams.Module.AxialModule_mx1;

            // Non-finite geometry is forced to 0 so that table lookups and formulas get finite
            // keys. With d0 = 0, for example, Sqrt(d0) in the fp formula is 0 and fp falls back to
            // 4 + 0.315 * module.
            if (double.IsNaN(d0.Worm) || double.IsInfinity(d0.Worm)) d0.Worm = 0;
            if (double.IsNaN(d0.Wheel) || double.IsInfinity(d0.Wheel)) d0.Wheel = 0;

            // The start and tooth counts feed the Fpz lookup and formula, so they get the same
            // NaN/Infinity guard.
            if (double.IsNaN(z.Worm) || double.IsInfinity(z.Worm)) z.Worm = 0;
            if (double.IsNaN(z.Wheel) || double.IsInfinity(z.Wheel)) z.Wheel = 0;

            // A zero module still reaches Log10 and Sqrt in the fallback formulas. Only NaN and
            // infinities are replaced here.
            if (double.IsNaN(module_mx) || double.IsInfinity(module_mx)) module_mx = 0;

            // With sameAsWorm set, the wheel lookups use the worm's grade, so both members are
            // read from the same table row.
            if (sameAsWorm)
            {
                pinion = worm;
                wheel = worm;
            }

            //  >>> Параметры точности червяка <<<
            resultParams.Parameter_fHalfa1.Value = CalcParameter_fHalfa(module_mx);
            // fHalfa and ffalfa have no table lookup. They always come from their module formula
            // and stay flagged as not by standard, even when a user value replaces them.
            resultParams.Parameter_fHalfa1.IsByStandard = false;
            // A user value replaces the computed one. It must be applied here, before Falfa is
            // derived from fHalfa and ffalfa further down.
            if (din.Din3967Results.Parameter_fHalfa1.UseValue)
                resultParams.Parameter_fHalfa1.Value = din.Din3967Results.Parameter_fHalfa1.Value;

            resultParams.Parameter_fHalfa2.Value = CalcParameter_fHalfa(module_mx);
            resultParams.Parameter_fHalfa2.IsByStandard = false;
            if (din.Din3967Results.Parameter_fHalfa2.UseValue)
                resultParams.Parameter_fHalfa2.Value = din.Din3967Results.Parameter_fHalfa2.Value;

            // ffalfa = 1.5 + 0.25 * (m + 9 * sqrt(m)), rounded. For m = 4 that is 1.5 + 0.25 * 22
            // = 7.0.
            resultParams.Parameter_ffalfa1.Value = CalcParameter_ffalfa(module_mx);
            resultParams.Parameter_ffalfa1.IsByStandard = false;
            if (din.Din3967Results.Parameter_ffalfa1.UseValue)
                resultParams.Parameter_ffalfa1.Value = din.Din3967Results.Parameter_ffalfa1.Value;

            resultParams.Parameter_ffalfa2.Value = CalcParameter_ffalfa(module_mx);
            resultParams.Parameter_ffalfa2.IsByStandard = false;
            if (din.Din3967Results.Parameter_ffalfa2.UseValue)
                resultParams.Parameter_ffalfa2.Value = din.Din3967Results.Parameter_ffalfa2.Value;

            // Every standard parameter below follows this pattern. It tries a DIN 3974 table keyed
            // by grade, parameter name, module and diameter. On a hit it stores the table value
            // with IsByStandard = true; on a miss it uses the formula with IsByStandard = false. A
            // user override then replaces Value but leaves IsByStandard untouched.
            if (values.Din3974_2TablePart1.TryGetValue(pinion, "f_p", module_mx, d0.Worm, out double parameterFpX, false, true))
            {
                resultParams.Parameter_fpx.Value = parameterFpX;
                resultParams.Parameter_fpx.IsByStandard = true;
            }
            else
            {
                // fp = 4 + 0.315 * (m + 0.25 * sqrt(d)), rounded by RoundByDin3974. For m = 2 and
                // d = 100: 0.315 * 4.5 + 4 = 5.4175, which rounds to 5.5.
                resultParams.Parameter_fpx.Value = CalcParameter_fp(module_mx, d0.Worm);
                resultParams.Parameter_fpx.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_fpx.UseValue)
                resultParams.Parameter_fpx.Value = din.Din3967Results.Parameter_fpx.Value;

            // The wheel counterpart uses the wheel grade and the wheel reference diameter as keys,
            // so the two members can land in different table cells.
            if (values.Din3974_2TablePart1.TryGetValue(wheel, "f_p", module_mx, d0.Wheel, out double parameterFp2, false, true))
            {
                resultParams.Parameter_fp2.Value = parameterFp2;
                resultParams.Parameter_fp2.IsByStandard = true;
            }
            else
            {
                resultParams.Parameter_fp2.Value = CalcParameter_fp(module_mx, d0.Wheel);
                resultParams.Parameter_fp2.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_fp2.UseValue)
                resultParams.Parameter_fp2.Value = din.Din3967Results.Parameter_fp2.Value;

            // fu uses the same keys as fp but its own table column "f_u".
            if (values.Din3974_2TablePart1.TryGetValue(pinion, "f_u", module_mx, d0.Worm, out double parameterFux, false, true))
            {
                resultParams.Parameter_fux.Value = parameterFux;
                resultParams.Parameter_fux.IsByStandard = true;

            }
            else
            {
                // fu = 5 + 0.4 * (m + 0.25 * sqrt(d)), rounded. With m = 2 and d = 100 that gives
                // 6.8, which rounds to 7.0.
                resultParams.Parameter_fux.Value = CalcParameter_fu(module_mx, d0.Worm);
                resultParams.Parameter_fux.IsByStandard = false;

            }
            if (din.Din3967Results.Parameter_fux.UseValue)
                resultParams.Parameter_fux.Value = din.Din3967Results.Parameter_fux.Value;

            if (values.Din3974_2TablePart1.TryGetValue(wheel, "f_u", module_mx, d0.Wheel, out double parameterFu2, false, true))
            {
                resultParams.Parameter_fu2.Value = parameterFu2;
                resultParams.Parameter_fu2.IsByStandard = true;

            }
            else
            {
                resultParams.Parameter_fu2.Value = CalcParameter_fu(module_mx, d0.Wheel);
                resultParams.Parameter_fu2.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_fu2.UseValue)
                resultParams.Parameter_fu2.Value = din.Din3967Results.Parameter_fu2.Value;

            // Table part 2 is keyed by the worm start count and then the module, unlike part 1,
            // which takes module then diameter.
            if (values.Din3974_2TablePart2.TryGetValue(pinion, "F_pz", z.Worm, module_mx, out double parameterFpz, false, true))
            {
                resultParams.Parameter_Fpz.Value = parameterFpz;
                resultParams.Parameter_Fpz.IsByStandard = true;
            }
            else
            {
                // The fallback needs the start count. See the example in the Fpz formula below.
                resultParams.Parameter_Fpz.Value = CalcParameter_Fpz(module_mx, z.Worm);
                resultParams.Parameter_Fpz.IsByStandard = false;
            }
            // Fpz must be final at this point, because the worm's fdashi fallback later reads this
            // value.
            if (din.Din3967Results.Parameter_Fpz.UseValue)
                resultParams.Parameter_Fpz.Value = din.Din3967Results.Parameter_Fpz.Value;

            // The wheel's cumulative pitch deviation is read from part 1 under its own name
            // "F_p2", keyed by the wheel diameter.
            if (values.Din3974_2TablePart1.TryGetValue(wheel, "F_p2", module_mx, d0.Wheel, out double parameterFp2VaL, false, true))
            {
                resultParams.Parameter_Fp2.Value = parameterFp2VaL;
                resultParams.Parameter_Fp2.IsByStandard = true;
            }
            else
            {
                // Fp2 = 7.25 * d^0.2 * m^(1/7), rounded. For d = 32 and m = 1 that is 7.25 * 2 * 1
                // = 14.5, which rounds up to 15.
                resultParams.Parameter_Fp2.Value = CalcParameter_Fp2(module_mx, d0.Wheel);
                resultParams.Parameter_Fp2.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_Fp2.UseValue)
                resultParams.Parameter_Fp2.Value = din.Din3967Results.Parameter_Fp2.Value;

            // Part 3 is keyed by module with a fixed second key of 10, not a diameter, so the worm
            // and the wheel differ here only by grade.
            if (values.Din3974_2TablePart3.TryGetValue(pinion, "F_alfa", module_mx, 10, out double parameterFHalfa1, false, true))
            {
                resultParams.Parameter_Falfa1.Value = parameterFHalfa1;
                resultParams.Parameter_Falfa1.IsByStandard = true;
            }
            else
            {
                // The fallback combines the final fHalfa1 and ffalfa1, overrides included, as
                // sqrt(fHalfa² + ffalfa²). For m = 4, fHalfa = 4.5 and ffalfa = 7.0, so
                // sqrt(69.25) = 8.32, which rounds to 8.5.
                resultParams.Parameter_Falfa1.Value = CalcParameter_Falfa(resultParams.Parameter_fHalfa1.Value, resultParams.Parameter_ffalfa1.Value);
                resultParams.Parameter_Falfa1.IsByStandard = false;
            }
            // Falfa1 must be settled here, because both the Fdashi1 and fdashi1 fallbacks below
            // use it.
            if (din.Din3967Results.Parameter_Falfa1.UseValue)
                resultParams.Parameter_Falfa1.Value = din.Din3967Results.Parameter_Falfa1.Value;

            // Same as the worm step, but using the wheel grade and the wheel's fHalfa2/ffalfa2 in
            // the fallback.
            if (values.Din3974_2TablePart3.TryGetValue(wheel, "F_alfa", module_mx, 10, out double parameterFHalfa2, false, true))
            {
                resultParams.Parameter_Falfa2.Value = parameterFHalfa2;
                resultParams.Parameter_Falfa2.IsByStandard = true;
            }
            else
            {
                resultParams.Parameter_Falfa2.Value = CalcParameter_Falfa(resultParams.Parameter_fHalfa2.Value, resultParams.Parameter_ffalfa2.Value);
                resultParams.Parameter_Falfa2.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_Falfa2.UseValue)
                resultParams.Parameter_Falfa2.Value = din.Din3967Results.Parameter_Falfa2.Value;

            if (values.Din3974_2TablePart1.TryGetValue(pinion, "F_r", module_mx, d0.Worm, out double parameterFr1, false, true))
            {
                resultParams.Parameter_Fr1.Value = parameterFr1;
                resultParams.Parameter_Fr1.IsByStandard = true;
            }
            else
            {
                // Fr = 1.68 + 2.18 * sqrt(m) + (2.3 + 1.2 * log10(m)) * d^(1/4), rounded. For m =
                // 1 and d = 16 the log term vanishes, giving 3.86 + 4.6 = 8.46, which rounds to
                // 8.5.
                resultParams.Parameter_Fr1.Value = CalcParameter_Fr(module_mx, d0.Worm);
                resultParams.Parameter_Fr1.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_Fr1.UseValue)
                resultParams.Parameter_Fr1.Value = din.Din3967Results.Parameter_Fr1.Value;

            if (values.Din3974_2TablePart1.TryGetValue(wheel, "F_r", module_mx, d0.Wheel, out double parameterFr2, false, true))
            {
                resultParams.Parameter_Fr2.Value = parameterFr2;
                resultParams.Parameter_Fr2.IsByStandard = true;
            }
            else
            {
                resultParams.Parameter_Fr2.Value = CalcParameter_Fr(module_mx, d0.Wheel);
                resultParams.Parameter_Fr2.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_Fr2.UseValue)
                resultParams.Parameter_Fr2.Value = din.Din3967Results.Parameter_Fr2.Value;

            // The Fdashi lookup uses the same part 1 keys as fp and Fr. Only the fallback depends
            // on an earlier result.
            if (values.Din3974_2TablePart1.TryGetValue(pinion, "F_dashi", module_mx, d0.Worm, out double parameterFdashi1, false, true))
            {
                resultParams.Parameter_Fdashi1.Value = parameterFdashi1;
                resultParams.Parameter_Fdashi1.IsByStandard = true;
            }
            else
            {
                // Fdashi = 5.8 * d^0.2 * m^(1/7) + 0.8 * Falfa1, rounded. For d = 32, m = 1 and
                // Falfa1 = 8.5 that is 11.6 + 6.8 = 18.4, which rounds to 19.
                resultParams.Parameter_Fdashi1.Value = CalcParameter_Fdashi(module_mx, d0.Worm, resultParams.Parameter_Falfa1.Value);
                resultParams.Parameter_Fdashi1.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_Fdashi1.UseValue)
                resultParams.Parameter_Fdashi1.Value = din.Din3967Results.Parameter_Fdashi1.Value;

            if (values.Din3974_2TablePart1.TryGetValue(wheel, "F_dashi", module_mx, d0.Wheel, out double parameterFdashi2, false, true))
            {
                resultParams.Parameter_Fdashi2.Value = parameterFdashi2;
                resultParams.Parameter_Fdashi2.IsByStandard = true;
            }
            else
            {
                // The wheel fallback reads Falfa2, which is already final, overrides included.
                resultParams.Parameter_Fdashi2.Value = CalcParameter_Fdashi(module_mx, d0.Wheel, resultParams.Parameter_Falfa2.Value);
                resultParams.Parameter_Fdashi2.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_Fdashi2.UseValue)
                resultParams.Parameter_Fdashi2.Value = din.Din3967Results.Parameter_Fdashi2.Value;

            if (values.Din3974_2TablePart1.TryGetValue(pinion, "f_dashi", module_mx, d0.Worm, out double parameterfdashi1, false, true))
            {
                resultParams.Parameter_fdashi1.Value = parameterfdashi1;
                resultParams.Parameter_fdashi1.IsByStandard = true;
            }
            else
            {
                // fdashi = 0.7 * (Fpz + Falfa1), rounded. For Fpz = 5 and Falfa1 = 8.5 that is
                // 9.45, which rounds to 9.5.
                resultParams.Parameter_fdashi1.Value = CalcParameter_fdashi(resultParams.Parameter_Fpz.Value, resultParams.Parameter_Falfa1.Value);
                resultParams.Parameter_fdashi1.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_fdashi1.UseValue)
                resultParams.Parameter_fdashi1.Value = din.Din3967Results.Parameter_fdashi1.Value;

            if (values.Din3974_2TablePart1.TryGetValue(wheel, "f_dashi", module_mx, d0.Wheel, out double parameterfdashi2, false, true))
            {
                resultParams.Parameter_fdashi2.Value = parameterfdashi2;
                resultParams.Parameter_fdashi2.IsByStandard = true;
            }
            else
            {
                // The wheel fallback adds the wheel's cumulative pitch deviation Fp2, where the
                // worm uses Fpz, to Falfa2.
                resultParams.Parameter_fdashi2.Value = CalcParameter_fdashi(resultParams.Parameter_Fp2.Value, resultParams.Parameter_Falfa2.Value);
                resultParams.Parameter_fdashi2.IsByStandard = false;
            }
            if (din.Din3967Results.Parameter_fdashi2.UseValue)
                resultParams.Parameter_fdashi2.Value = din.Din3967Results.Parameter_fdashi2.Value;

            //  >>> Лимиты наименьшего смещения и допуска на боковой зазор по ДИН <<<
            resultParams.BacklashDin3967.Param_Asne.Worm.Value = values.Din3967Table1[Din3967.RowTable(d0.Worm), Din3967.ColumnTabelle1(grade_С)];
            // Asne for each member comes from Din3967Table1. The row comes from that member's
            // reference diameter through Din3967.RowTable; the column comes from grade_С through
            // Din3967.ColumnTabelle1.
            resultParams.BacklashDin3967.Param_Asne.Wheel.Value = values.Din3967Table1[Din3967.RowTable(d0.Wheel), Din3967.ColumnTabelle1(grade_С)];
            // User values for Asne replace the table values per member before Asni is derived from
            // them.
            if (din.Din3967Results.Asne.Pinion.UseValue)
                resultParams.BacklashDin3967.Param_Asne.Worm.Value = (double)(DoubleUnitParameter)din.Din3967Results.Asne.Pinion;

            if (din.Din3967Results.Asne.Gear.UseValue)
                resultParams.BacklashDin3967.Param_Asne.Wheel.Value = (double)(DoubleUnitParameter)din.Din3967Results.Asne.Gear;

            // Tsn comes from Din3967Table2, using the same diameter-based row and the column
            // grade_H - 21.
            resultParams.BacklashDin3967.Param_Tsn.Worm.Value = values.Din3967Table2[Din3967.RowTable(d0.Worm), grade_H - 21];
            resultParams.BacklashDin3967.Param_Tsn.Wheel.Value = values.Din3967Table2[Din3967.RowTable(d0.Wheel), grade_H - 21];
            if (din.Din3967Results.Tsn.Pinion.UseValue)
                resultParams.BacklashDin3967.Param_Tsn.Worm.Value = (double)(DoubleUnitParameter)din.Din3967Results.Tsn.Pinion;

            if (din.Din3967Results.Tsn.Gear.UseValue)
                resultParams.BacklashDin3967.Param_Tsn.Wheel.Value = (double)(DoubleUnitParameter)din.Din3967Results.Tsn.Gear;

            // By default the lower deviation is the upper one minus the tolerance. For Asne = -80
            // and Tsn = 120 that gives Asni = -200.
            resultParams.BacklashDin3967.Param_Asni.Worm.Value = resultParams.BacklashDin3967.Param_Asne.Worm.Value - resultParams.BacklashDin3967.Param_Tsn.Worm.Value;
            resultParams.BacklashDin3967.Param_Asni.Wheel.Value = resultParams.BacklashDin3967.Param_Asne.Wheel.Value - resultParams.BacklashDin3967.Param_Tsn.Wheel.Value;
            // A user value for Asni replaces the derived one. The mode blocks below may then
            // recompute it or another value.
            if (din.Din3967Results.Asni.Pinion.UseValue)
                resultParams.BacklashDin3967.Param_Asni.Worm.Value = (double)(DoubleUnitParameter)din.Din3967Results.Asni.Pinion;

            if (din.Din3967Results.Asni.Gear.UseValue)
                resultParams.BacklashDin3967.Param_Asni.Wheel.Value = (double)(DoubleUnitParameter)din.Din3967Results.Asni.Gear;

            // In each mode the chosen pair is kept and the third value is rederived, but only for
            // a member where the user overrode at least one value of that pair. Otherwise the
            // values above stand.
            if (din.Din3967Results.ChosenParams == AccuracyDin3967ChosenParams.AsneAndTsn)
            {
                if (din.Din3967Results.Asne.Pinion.UseValue || din.Din3967Results.Tsn.Pinion.UseValue)
                    resultParams.BacklashDin3967.Param_Asni.Worm.Value = resultParams.BacklashDin3967.Param_Asne.Worm.Value - resultParams.BacklashDin3967.Param_Tsn.Worm.Value;

                if (din.Din3967Results.Asne.Gear.UseValue || din.Din3967Results.Tsn.Gear.UseValue)
                    resultParams.BacklashDin3967.Param_Asni.Wheel.Value = resultParams.BacklashDin3967.Param_Asne.Wheel.Value - resultParams.BacklashDin3967.Param_Tsn.Wheel.Value;
            }
            // Tsn is rederived as the absolute gap between the deviations, so Asne = -80 and Asni
            // = -200 give 120 whatever their order.
            if (chosenParams == AccuracyDin3967ChosenParams.AsneAndAsni)
            {
                if (din.Din3967Results.Asne.Pinion.UseValue || din.Din3967Results.Asni.Pinion.UseValue)
                    resultParams.BacklashDin3967.Param_Tsn.Worm.Value = Math.Abs(resultParams.BacklashDin3967.Param_Asne.Worm.Value - resultParams.BacklashDin3967.Param_Asni.Worm.Value);

                if (din.Din3967Results.Asne.Gear.UseValue || din.Din3967Results.Asni.Gear.UseValue)
                    resultParams.BacklashDin3967.Param_Tsn.Wheel.Value = Math.Abs(resultParams.BacklashDin3967.Param_Asne.Wheel.Value - resultParams.BacklashDin3967.Param_Asni.Wheel.Value);
            }
            // Asne is rebuilt from the lower deviation plus the tolerance, so Asni = -200 and Tsn
            // = 120 give -80.
            if (din.Din3967Results.ChosenParams == AccuracyDin3967ChosenParams.AsniAndTsn)
            {
                if (din.Din3967Results.Asni.Pinion.UseValue || din.Din3967Results.Tsn.Pinion.UseValue)
                    resultParams.BacklashDin3967.Param_Asne.Worm.Value = resultParams.BacklashDin3967.Param_Asni.Worm.Value + resultParams.BacklashDin3967.Param_Tsn.Worm.Value;

                if (din.Din3967Results.Asni.Gear.UseValue || din.Din3967Results.Tsn.Gear.UseValue)
                    resultParams.BacklashDin3967.Param_Asne.Wheel.Value = resultParams.BacklashDin3967.Param_Asni.Wheel.Value + resultParams.BacklashDin3967.Param_Tsn.Wheel.Value;
            }

            // The by-standard flags for the three backlash values depend only on the diameter
            // threshold. They do not change when the values were overridden or rederived above.
            if (d0.Worm <= 10000)
            {
                resultParams.BacklashDin3967.Param_Asne.Worm.IsByStandard = true;
                resultParams.BacklashDin3967.Param_Asni.Worm.IsByStandard = true;
                resultParams.BacklashDin3967.Param_Tsn.Worm.IsByStandard = true;
            }
            else
            {
                resultParams.BacklashDin3967.Param_Asne.Worm.IsByStandard = false;
                resultParams.BacklashDin3967.Param_Asni.Worm.IsByStandard = false;
                resultParams.BacklashDin3967.Param_Tsn.Worm.IsByStandard = false;
            }

            // по диаметру колеса
            if (d0.Wheel <= 10000)
            {
                resultParams.BacklashDin3967.Param_Asne.Wheel.IsByStandard = true;
                resultParams.BacklashDin3967.Param_Asni.Wheel.IsByStandard = true;
                resultParams.BacklashDin3967.Param_Tsn.Wheel.IsByStandard = true;
            }
            else
            {
                resultParams.BacklashDin3967.Param_Asne.Wheel.IsByStandard = false;
                resultParams.BacklashDin3967.Param_Asni.Wheel.IsByStandard = false;
                resultParams.BacklashDin3967.Param_Tsn.Wheel.IsByStandard = false;
            }

            // The deviations are divided by 1000 before the thickness calculation, so a table
            // value of -80 is passed as -0.08.
            WormDoublePair upperDeviation = new()
            {
                Worm = resultParams.BacklashDin3967.Param_Asne.Worm.Value / 1000,
                Wheel = resultParams.BacklashDin3967.Param_Asne.Wheel.Value / 1000
            };

            WormDoublePair lowerDeviation = new()
            {
                Worm = resultParams.BacklashDin3967.Param_Asni.Worm.Value / 1000,
                Wheel = resultParams.BacklashDin3967.Param_Asni.Wheel.Value / 1000
            };

            // The first call applies the upper deviation to the same pitch, lead angle, thickness
            // coefficient and axial backlash. The assignments below read its thicknesses as the
            // maximum limits and its backlashes as the minimum ones.
            var paramA = WheelBasicDimensions.ThicknessParamCalc(
                geometryParams.Pitch.AxialPitch_px1,
                geometryParams.Angle.ReferenceLeadAngle_gammam1,
                geometryParams.Thickness.ThreadThicknessCoefficientWorm_starSmx1,
                geometryParams.Thickness.AxialBacklash,
                true, upperDeviation);

            // The second call applies the lower deviation. Its thicknesses become the minimum
            // limits and its backlashes the maximum ones.
            var paramB = WheelBasicDimensions.ThicknessParamCalc(
                geometryParams.Pitch.AxialPitch_px1,
                geometryParams.Angle.ReferenceLeadAngle_gammam1,
                geometryParams.Thickness.ThreadThicknessCoefficientWorm_starSmx1,
                geometryParams.Thickness.AxialBacklash,
                true, lowerDeviation);

            // Thicker teeth leave less backlash, so the maximum backlash is taken from the
            // lower-deviation result and the minimum from the upper-deviation result.
            resultParams.ThicknessByTolerance.AxialBacklashMax = paramB.AxialBacklash;
            resultParams.ThicknessByTolerance.AxialBacklashMin = paramA.AxialBacklash;

            resultParams.ThicknessByTolerance.NormalBacklashMax = paramB.NormalBacklash;
            resultParams.ThicknessByTolerance.NormalBacklashMin = paramA.NormalBacklash;

            // For the normal thickness limits, the worm takes the normal thread thickness and the
            // wheel takes the normal tooth thickness from the same result.
            resultParams.ThicknessByTolerance.NormalToothThicknessMax.Worm = paramA.NormalThreadThickness_sn1;
            resultParams.ThicknessByTolerance.NormalToothThicknessMax.Wheel = paramA.NormalToothThickness_sn2;

            resultParams.ThicknessByTolerance.NormalToothThicknessMin.Worm = paramB.NormalThreadThickness_sn1;
            resultParams.ThicknessByTolerance.NormalToothThicknessMin.Wheel = paramB.NormalToothThickness_sn2;

            // The "axial" limits hold the worm's axial thread thickness and the wheel's transverse
            // tooth thickness from each result.
            resultParams.ThicknessByTolerance.AxialToothThicknessMax.Worm = paramA.ReferenceAxialThreadThickness_smx1;
            resultParams.ThicknessByTolerance.AxialToothThicknessMax.Wheel = paramA.ReferenceTransverseToothThickness_sm2;

            resultParams.ThicknessByTolerance.AxialToothThicknessMin.Worm = paramB.ReferenceAxialThreadThickness_smx1;
            resultParams.ThicknessByTolerance.AxialToothThicknessMin.Wheel = paramB.ReferenceTransverseToothThickness_sm2;

            // The stored deviations keep the divided-by-1000 scale used for the thickness
            // calculation, not the raw table scale.
            resultParams.ToothNormalThicknessDeviations.UpperDeviation.Worm = upperDeviation.Worm;
            resultParams.ToothNormalThicknessDeviations.UpperDeviation.Wheel = upperDeviation.Wheel;
            resultParams.ToothNormalThicknessDeviations.LowerDeviation.Worm = lowerDeviation.Worm;
            resultParams.ToothNormalThicknessDeviations.LowerDeviation.Wheel = lowerDeviation.Wheel;
            // The middle deviation is the plain average of the limits, so -0.08 and -0.2 give
            // -0.14.
            resultParams.ToothNormalThicknessDeviations.MiddleDeviation.Worm = (resultParams.ToothNormalThicknessDeviations.UpperDeviation.Worm + resultParams.ToothNormalThicknessDeviations.LowerDeviation.Worm) / 2;
            resultParams.ToothNormalThicknessDeviations.MiddleDeviation.Wheel = (resultParams.ToothNormalThicknessDeviations.UpperDeviation.Wheel + resultParams.ToothNormalThicknessDeviations.LowerDeviation.Wheel) / 2;

            // The returned object is a new instance. The input objects are only read.
            return resultParams;
        }

        #region Частота отсчетов от верхней границы

        /// <summary>
        /// Расчет отсчета от верхней границы.
        /// </summary>
        /// <param name="module_mx">Осевой модуль.</param>
        /// <param name="pitchDiameter_dm">Делительный диаметр.</param>
        public static double CalcParameter_fp(double module_mx, double pitchDiameter_dm) =>
            RoundByDin3974(4 + 0.315 * (module_mx + 0.25 * Math.Sqrt(pitchDiameter_dm)));

        #endregion

        #region Погрешность профиля витка червяка

        /// <summary>
        /// Расчет погрешности профиля витка червяка.
        /// </summary>
        /// <param name="module_mx">Осевой модуль.</param>
        /// <param name="pitchDiameter_dm">Делительный диаметр.</param>
        public static double CalcParameter_fu(double module_mx, double pitchDiameter_dm) =>
            RoundByDin3974(5 + 0.4 * (module_mx + 0.25 * Math.Sqrt(pitchDiameter_dm)));

        #endregion

        #region Накопленная погрешность окружного шага червяка

        /// <summary>
        /// Расчет накопленной погрешности окружного шага червяка.
        /// </summary>
        /// <param name="module_mx">Осевой модуль.</param>
        /// <param name="teethNumberWorm_z1">Число заходов червяка.</param>
        public static double CalcParameter_Fpz(double module_mx, double teethNumberWorm_z1)
        {
            // The start count is used as given up to 6. Above that it is averaged with 8.5, so z1
            // = 10 becomes 9.25.
            var calccTeethNumberWorm_z1 = teethNumberWorm_z1;

            // The small margin above 6 keeps a count of exactly 6 out of the averaged branch, even
            // with floating-point noise.
            if (teethNumberWorm_z1 > 6.00001)
            {
                calccTeethNumberWorm_z1 = (8.5 + teethNumberWorm_z1) / 2;
            }

            // 4 + 0.5 * z + 5 * z^(1/3) * log10(m)², rounded. The log term is 0 at m = 1, so z = 2
            // gives 5.0; it grows as m moves away from 1 in either direction.
            return RoundByDin3974(4 + 0.5 * calccTeethNumberWorm_z1 + 5 * Math.Pow(calccTeethNumberWorm_z1, 1 / 3.0) * Math.Pow(Math.Log10(module_mx), 2));
        }

        #endregion

        #region Накопленная погрешность окружного шага колеса

        /// <summary>
        /// Расчет накопленной погрешности окружного шага колеса.
        /// </summary>
        /// <param name="module_mx">Осевой модуль.</param>
        /// <param name="pitchDiameterWheel_dm2">Делительный диаметр колеса.</param>
        public static double CalcParameter_Fp2(double module_mx, double pitchDiameterWheel_dm2) =>
            RoundByDin3974(7.25 * Math.Pow(pitchDiameterWheel_dm2, 0.2) * Math.Pow(module_mx, 1 / 7.0));
        #endregion

        #region Колебание измерительного межосевого расстояния за оборот колеса

        /// <summary>
        /// Расчет колебания измерительного межосевого расстояния за оборот колеса.
        /// </summary>
        /// <param name="parameter_fHalfa">Колебание межосевого расстояния.</param>
        /// <param name="parameter_ffalfa">Погрешность межосевого расстояния.</param>
        public static double CalcParameter_Falfa(double parameter_fHalfa, double parameter_ffalfa) =>
            RoundByDin3974(Math.Sqrt(Math.Pow(parameter_fHalfa, 2) + Math.Pow(parameter_ffalfa, 2)));

        /// <summary>
        /// Расчет колебания межосевого расстояния.
        /// </summary>
        /// <param name="module_mx">Осевой модуль.</param>
        public static double CalcParameter_fHalfa(double module_mx) =>
            RoundByDin3974(2 + 0.25 * (module_mx + 3 * Math.Sqrt(module_mx)));

        /// <summary>
        /// Расчет погрешности межосевого расстояния.
        /// </summary>
        /// <param name="module_mx">Осевой модуль.</param>
        public static double CalcParameter_ffalfa(double module_mx) =>
            RoundByDin3974(1.5 + 0.25 * (module_mx + 9 * Math.Sqrt(module_mx)));

        #endregion

        #region Радиальное биение зубчатого венца

        /// <summary>
        /// Расчет радиального биения зубчатого венца.
        /// </summary>
        /// <param name="module_mx">Осевой модуль.</param>
        /// <param name="pitchDiameter_dm">Делительный диаметр.</param>
        public static double CalcParameter_Fr(double module_mx, double pitchDiameter_dm) =>
            RoundByDin3974(1.68 + 2.18 * Math.Sqrt(module_mx) + (2.3 + 1.2 * Math.Log10(module_mx)) * Math.Pow(pitchDiameter_dm, 1 / 4.0));

        #endregion

        #region Смещение исходного контура

        /// <summary>
        /// Расчет смещения исходного контура.
        /// </summary>
        /// <param name="module_mx">Осевой модуль.</param>
        /// <param name="pitchDiameter_dm">Делительный диаметр.</param>
        /// <param name="parameter_Falfa">Колебание измерительного межосевого расстояния за оборот колеса.</param>
        public static double CalcParameter_Fdashi(double module_mx, double pitchDiameter_dm, double parameter_Falfa) =>
            RoundByDin3974((5.8 * Math.Pow(pitchDiameter_dm, 0.2) * Math.Pow(module_mx, 1 / 7.0)) + 0.8 * parameter_Falfa);

        /// <summary>
        /// Расчет веероцычной ошибки.
        /// </summary>
        public static double CalcParameter_fdashi(double calcParameter_fp, double calcParameter_Falfa) =>
            RoundByDin3974(0.7 * (calcParameter_fp + calcParameter_Falfa));

        /// <summary>
        /// Округление значений до шагов по ДИН.
        /// </summary>
        public static double RoundByDin3974(double value)
        {
            // Below 10, values round up to the next multiple of 0.5, so 4.2 becomes 4.5 and 9.6
            // becomes 10.
            if (value < 10)
                return Math.Ceiling(value / 0.5) * 0.5;

            // From 10 upward, values round up to the next whole number, so 12.3 becomes 13 and an
            // exact 10 stays 10.
            return Math.Ceiling(value);
        }

        #endregion

        #region Коэффициент фл для normierte Abweichung червяка

        /// <summary>
        /// Коэффициент фл для normierte Abweichung червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_fpx { get; set; } = new();

        /// <summary>
        /// Коэффициент fα для normierte Teilprofilabweichung червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_fux { get; set; } = new();

        /// <summary>
        /// Коэффициент Fpz для Steigungsabweichung червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_Fpz { get; set; } = new();

        /// <summary>
        /// Коэффициент F‘αi для tangentiale Zahnsummenabweichung червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_Falfa1 { get; set; } = new();

        /// <summary>
        /// Коэффициент F‘i для Rundlaufabweichung червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_Fr1 { get; set; } = new();

        /// <summary>
        /// Коэффициент Fdashi для radiale Zahnsummenabweichung червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_Fdashi1 { get; set; } = new();

        /// <summary>
        /// Коэффициент f'dashi для radiale Zahneingriffstörung червяка.
        /// </summary>
        public WormAccuracyParameter Parameter_fdashi1 { get; set; } = new();

        /// <summary>
        /// Параметр fHalfa червяка, мкм.
        /// </summary>
        public WormAccuracyParameter Parameter_fHalfa1 { get; set; } = new();

        /// <summary>
        /// Параметр fAlfa червяка, мкм.
        /// </summary>
        public WormAccuracyParameter Parameter_ffalfa1 { get; set; } = new();

        /// <summary>
        /// Коэффициент fa для normierte Abweichung колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_fp2 { get; set; } = new();

        /// <summary>
        /// Коэффициент fα для normierte Teilprofilabweichung колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_fu2 { get; set; } = new();

        /// <summary>
        /// Коэффициент Fp для справочных целей. Суммарная накопленная погрешность.
        /// </summary>
        public WormAccuracyParameter Parameter_Fp2 { get; set; } = new();

        /// <summary>
        /// Коэффициент F‘αi для tangentiale Zahnsummenabweichung колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_Falfa2 { get; set; } = new();

        /// <summary>
        /// Коэффициент F‘i для Rundlaufabweichung колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_Fr2 { get; set; } = new();

        /// <summary>
        /// Коэффициент Fdashi для radiale Zahnsummenabweichung колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_Fdashi2 { get; set; } = new();

        /// <summary>
        /// Коэффициент f'dashi для radiale Zahneingriffstörung колеса.
        /// </summary>
        public WormAccuracyParameter Parameter_fdashi2 { get; set; } = new();

        /// <summary>
        /// Параметр fHalfa колеса, мкм.
        /// </summary>
        public WormAccuracyParameter Parameter_fHalfa2 { get; set; } = new();

        /// <summary>
        /// Параметр fAlfa колеса, мкм.
        /// </summary>
        public WormAccuracyParameter Parameter_ffalfa2 { get; set; } = new();

        #endregion

        #region Боковой зазор по Din

        /// <summary>
        /// Отклонения зубошага и допуски на боковой зазор.
        /// </summary>
        public ToleranceByDin3967 BacklashDin3967 { get; set; } = new();

        /// <summary>
        /// Расчетные параметров.
        /// </summary>
        public ThicknessByTolerance ThicknessByTolerance { get; set; } = new();

        /// <summary>
        /// Отклонения по толщинам зубьев.
        /// </summary>
        public NormalToothDeviations ToothNormalThicknessDeviations { get; set; } = new();

        #endregion
    }

    /// <summary>
    /// Отклонения зубошага и допуски на боковой зазор.
    /// </summary>
    class ToleranceByDin3967
    {
        /// <summary>
        /// Верхнее предельное отклонение толщины зуба.
        /// </summary>
        public WormAccuracyDoublePair Param_Asne { get; set; } = new();

        /// <summary>
        /// Нижнее предельное отклонение толщины зуба.
        /// </summary>
        public WormAccuracyDoublePair Param_Asni { get; set; } = new();

        /// <summary>
        /// Допуск на боковой зазор.
        /// </summary>
        public WormAccuracyDoublePair Param_Tsn { get; set; } = new();
    }

    /// <summary>
    /// Расчетные параметров.
    /// </summary>
    class ThicknessByTolerance
    {
        /// <summary>
        /// Максимальный нормальный боковой зазор.
        /// </summary>
        public double NormalBacklashMax { get; set; }

        /// <summary>
        /// Минимальный нормальный боковой зазор.
        /// </summary>
        public double NormalBacklashMin { get; set; }

        /// <summary>
        /// Максимальный осевой боковой зазор.
        /// </summary>
        public double AxialBacklashMax { get; set; }

        /// <summary>
        /// Минимальный осевой боковой зазор.
        /// </summary>
        public double AxialBacklashMin { get; set; }

        /// <summary>
        /// Предельные толщины зуба.
        /// </summary>
        public WormDoublePair NormalToothThicknessMax { get; set; } = new();

        /// <summary>
        /// Предельные толщины зуба.
        /// </summary>
        public WormDoublePair NormalToothThicknessMin { get; set; } = new();

        /// <summary>
        /// Предельные толщины зуба.
        /// </summary>
        public WormDoublePair AxialToothThicknessMax { get; set; } = new();

        /// <summary>
        /// Предельные толщины зуба.
        /// </summary>
        public WormDoublePair AxialToothThicknessMin { get; set; } = new();
    }
}
