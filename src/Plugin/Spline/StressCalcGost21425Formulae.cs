/*
 * Holds the formulas, lookup tables and curve fits behind the strength calculation, plus its
 * result helpers. FactorFormulas gives the general factors, three nested classes give the factors
 * specific to torque-only, gear and common loading, and TablesOrCurves_GOST21425 turns enum
 * choices and ratios into table cells or polynomial values. StressesOutputFormulas combines
 * factors, geometry and material into allowed and calculated stresses and torques, each wrapped in
 * a new DoubleDefaultUnitParameter. The standalone Checker and the length helpers map comparisons
 * and RecalcBy choices onto statuses, messages and lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Spline
{
    public partial class StressCalcGOST21425
    {
        /// <summary>
        /// Holds no state of its own; each method works only on its arguments and the static
        /// tables, so one instance can serve any number of calls.
        /// </summary>
        internal class FactorFormulas
        {
            #region Cycle Number Factor (GOST21425 17-17, 151)
            /// <summary>
            /// Ktc = (N / N0)^(1/m). Example: m = 3, N0 = 1e6 and N = 8e6 give 8^(1/3) = 2. N equal
            /// to N0 gives 1 for any m, and N0 = 0 gives infinity.
            /// </summary>
            public double CycleNumberFactor_Ktc(double wearRange_m, double baseRevolutionNumber_N0, double calculatedRevolutionNumber_N)
            {
                return Math.Pow(calculatedRevolutionNumber_N / baseRevolutionNumber_N0, 1 / wearRange_m);
            }
            #endregion
            #region Variability Factor
            /// <summary>
            /// Delegates to the table-5 lookup, where every unlisted variability value falls back
            /// to 1.0.
            /// </summary>
            public double VariabilityFactorKn(LoadVariabilityFactor variabilityFactor) =>
                TablesOrCurves_GOST21425.GetTable_5Att_GOST21425_Kn(variabilityFactor);
            #endregion
            #region OilFactorKc
            /// <summary>
            /// Maps the oil condition to Kc: rich oil without slurry 0.7, average oil 1, poor oil
            /// with slurry 1.4. Values outside the switch fall back to 1.
            /// </summary>
            public double OilFacktorKc(OilFaktor_Kc oilFaktorKc)
            {
                switch (oilFaktorKc)
                {
                    case OilFaktor_Kc.RichOilWithoutSlurry:
                        return 0.7;
                    case OilFaktor_Kc.AverOil:
                        return 1;
                    case OilFaktor_Kc.PoorOilWithSlurry:
                        return 1.4;
                }
                return 1;
            }
            #endregion
            #region Mounting factor
            /// <summary>
            /// Koc: rigid mounting 1, little shifts 1.25, moving under load 3.0, and any unlisted
            /// value 1. It is multiplied by Kc to form Kp.
            /// </summary>
            public double MountinFaktorKoc(MountingFaktor_Koc mountingFaktor)
            {
                switch (mountingFaktor)
                {
                    case MountingFaktor_Koc.RigidMounting:
                        return 1;
                    case MountingFaktor_Koc.LittleShifts:
                        return 1.25; 
                    case MountingFaktor_Koc.MovingUndrLoad:
                        return 3.0; 
                }
                return 1;
            }
            #endregion
            #region Общий коэффициент концентрации нагрузки
            // Общий коэффициент концентрации нагрузки
            // Kcm (17-20, 154,218)(!Рек.: 19-26,155-156,219)
            public double CommonShear_Kcm(double loadDistIrregularity_Kz, double loadLongConc_Kpr, double loadConcMufacAcc_Kp)
            {
                // Kcm is a plain product, so a factor of 1 leaves it unchanged; for example 1.2 *
                // 1.5 * 1.75 = 3.15.
                return loadDistIrregularity_Kz * loadLongConc_Kpr * loadConcMufacAcc_Kp;
            }
            #endregion
            #region Общая концентрация нагрузки
            // Kizn (17-18, 155) Общая концентрация нагрузки
            public double CommLoadConc_Kizn(double loadDistIrregInf_Kz1, double loadLongConc_Kpr)
            {
                // Kizn = Kz1 * Kpr; for example Kz1 = 0.86 (psi = 0) with Kpr = 1.2 gives 1.032.
                return loadDistIrregInf_Kz1 * loadLongConc_Kpr;
            }
            #endregion
            #region Динамический коэффициент Kд  
            /// <summary>
            /// Kd = Tmax / T with both torques in the same unit. 150 and 100 give 1.5, equal
            /// torques give 1, and T = 0 gives infinity or NaN.
            /// </summary>
            public double LoadDinamic_Kd(double torque_Tmax, double torque_T)
            {
                return torque_Tmax / torque_T;
            }
            #endregion
            #region (17-17, 151,215)
            /// <summary>
            /// Kdolg = Kn * Ktc; for example 0.63 * 2 = 1.26.
            /// </summary>
            public double LifeFacktor_Kdolg(double factor_Kn, double factor_Ktc)
            {
                return factor_Kn * factor_Ktc;
            }
            #endregion
            #region (18-27, 62) Рабочий коэффициент Кp (!Рек.: 158, 222): Kp = Ko * Kc
            /// <summary>
            /// Kp = Kc * Koc; for example 0.7 * 3.0 = 2.1.
            /// </summary>
            public double WorkConditionFactor_Kp(double oilFactor_Kc, double mountingFaktor_Koc)
            {
                return oilFactor_Kc * mountingFaktor_Koc;
            }
            #endregion
            #region FactorGamma
            /// <summary>
            /// Gamma is 1 before wear-in, 0 after wear-in under constant conditions, 0.3 under
            /// variable conditions, and 0 for any other value.
            /// </summary>
            public double FactorGamma(Wearing_in wearing)
            {
                if(wearing == Wearing_in.BeforeWear_in)
                return 1;
                if (wearing == Wearing_in.AfterWear_inConstCond)
                    return 0;
                if (wearing == Wearing_in.AfterWear_inVarCond)
                    return 0.3;
                return 0;
            }
            #endregion
            #region Коэффициенты для соответствующих параметров
            /* Коэффициенты для трех случаев расчета */
            internal class OnlyTorqueFormulas
            {
                #region Коэффициент распределения нагрузки (GOST21425 17-19, 155 (!Рек.: 19-28, 221))
                /// <summary>
                /// With torque alone, Kz is a constant 1, so Kcm reduces to Kpr * Kp.
                /// </summary>
                public double LoadDistIrregularity_Kz()
                {
                    return 1.0d;
                }
                #endregion
                #region Коэффициент неравномерности распределения нагрузки (GOST21425 17-18, 155)
                /// <summary>
                /// Kz1 is likewise 1, so Kizn equals Kpr in this case.
                /// </summary>
                public double LoadDistIrregInf_Kz1()
                {
                    return 1.0d;
                }
                #endregion
                #region Коэффициент распределения нагрузки по длине зубьев (GOST21425 17-21, 155217(!Рек.: 19-28, 221)
                /// <summary>
                /// In the torque-only case Kpr equals Kkr, read from table 3 with the same
                /// arguments.
                /// </summary>
                public double LoadLongConc_Kpr(double hubLength_l, double outerRangeDiameter_D,
                    SplineSerieGOST1139ISO14 serie, Wearing_in wearingIn)
                {
                    return LoadConcShaftTw_Kkr(hubLength_l, outerRangeDiameter_D, serie, wearingIn);
                }
                #endregion
                #region Коэффициент концентрации нагрузки по длине зуба вала при передачи крутящего момента (GOST21425 17-22, 155(!Рек.: 20-29, 221)
                /// <summary>
                /// Reads Kkr straight from table 3; after constant-condition wear-in the table
                /// method returns 1.0 without looking at the table.
                /// </summary>
                public double LoadConcShaftTw_Kkr(double hubLength_l, double outerRangeDiameter_D,
                    SplineSerieGOST1139ISO14 serie, Wearing_in wearingIn)
                {
                    return TablesOrCurves_GOST21425.GetTable_3Att_GOST21425_Kkr(hubLength_l, outerRangeDiameter_D, serie, wearingIn);
                }
                #endregion
            }
            /* ------------------------------------------------------------------------- */
            internal class GearCaseFormulas
            {
                #region Коэффициент распределения нагрузки (GOST21425 17-19, 155 (!Рек.: 19-28, 221))
                /// <summary>
                /// Gear-case Kz comes from the cubic fit of psi, so psi must be computed before
                /// this is called.
                /// </summary>
                public double LoadDistIrregularity_Kz(double psiFunction)
                {
                    return TablesOrCurves_GOST21425.Table_4Att_GOST21425Kz(psiFunction);
                }
                #endregion
                #region Коэффициент неравномерности распределения нагрузки (GOST21425 17-18, 155)
                public double LoadDistIrregInf_Kz1(double psiFunction)
                {
                    {
                        return TablesOrCurves_GOST21425.Table_4Att_GOST21425Kz1(psiFunction);
                    }
                }
                #endregion
                #region Коэффициент распределения нагрузки по длине зубьев (GOST21425 17-21, 155(!Рек.: 19-28, 221))
                /// <summary>
                /// Kpr depends on LoadingSide. Pic2a adds Kkr and Ke and subtracts 1; Pic2b and any
                /// other side take the larger of the two. Example with Kkr = 1.2 and Ke = 1.3:
                /// Pic2a gives 1.5, otherwise 1.3.
                /// </summary>
                public double LoadLongConc_Kpr(LoadingSide loadingSide, double loadConcShaftTw_Kkr,
                    double loadShiftFaktor_Ke)
                {
                    switch (loadingSide)
                    {
                        case LoadingSide.Pic2a:
                            return loadConcShaftTw_Kkr + loadShiftFaktor_Ke - 1;
                        case LoadingSide.Pic2b:
                            return Math.Max(loadConcShaftTw_Kkr, loadShiftFaktor_Ke);
                    }
                    return Math.Max(loadConcShaftTw_Kkr, loadShiftFaktor_Ke);
                }
                #endregion
                #region Коэффициент концентрации нагрузки по длине зуба вала при передачи крутящего момента (GOST21425 17-22, 155(!Рек.: 20-29, 221)
                public double LoadConcShaftTw_Kkr(double hubLength_l, double outerRangeDiameter_D,
                    SplineSerieGOST1139ISO14 serie, Wearing_in wearingIn)
                {
                    return TablesOrCurves_GOST21425.GetTable_3Att_GOST21425_Kkr(hubLength_l, outerRangeDiameter_D, serie, wearingIn);
                }
                #endregion
                #region Псих-функция формула (GOST21425 17-25, 1550 (!Рек.: 19-28, 221)
                /// <summary>
                /// Ke is read from the two-variable curve fit with x = epsilon and y = psi.
                /// </summary>
                public double LoadShiftFaktor_Ke(double epsylon, double psiFunction)
                {
                    return TablesOrCurves_GOST21425.GetCurve_1Att_GOST21425_Ke(epsylon, psiFunction);
                }
                #endregion
                #region Пси-функция формула (GOST21425 17-26, 155(!Рек.: 19-28, 221)
                /// <summary>
                /// psi = dcp / (dw * cos(aw)), where aw is in degrees and is converted with pi/180.
                /// Example: dcp = 40, dw = 100 and aw = 20 give 40 / (100 * 0.9397) ≈ 0.426.
                /// </summary>
                public double Psi_Function(double averDiameter_dcp, double pitchDiameter_dw, double pressureAngle_aw)
                {
                    double radian = Math.PI / 180;
                    double psi_Function = (averDiameter_dcp / (pitchDiameter_dw * Math.Cos(pressureAngle_aw * radian)));
                    return psi_Function;
                }
                #endregion
                #region Формула Эпселон (GOST21425 17-26, 155) (!Рек.: 19-28, 221)
                /// <summary>
                /// epsilon = e / l when the tooth angle B is 0. Otherwise the term 0.5 * (dcp / l)
                /// * tan(B) * cos(aw), with angles in degrees, is added for DiffDirec and
                /// subtracted for the other direction. Example: e = 10, l = 50, dcp = 40, aw = 20
                /// and B = 10 give 0.2 ± 0.066, that is 0.266 or 0.134.
                /// </summary>
                public double Epsylon(double toothAngle_B,
                                    double hubToothCentersDistance_e,
                                    double hubLength_l,
                                    double averDiameter_dcp,
                                    double pressureAngle_aw,
                                    ForcesDirection forcesDirection)
                {
                    double epsylon;
                    double radian = Math.PI / 180;
                    if (toothAngle_B == 0)
                        epsylon = (hubToothCentersDistance_e) / (hubLength_l);
                    else if (forcesDirection == ForcesDirection.DiffDirec)
                        epsylon = (hubToothCentersDistance_e) / (hubLength_l) + 0.5 * (averDiameter_dcp / hubLength_l)
                        * Math.Tan(toothAngle_B * radian) * Math.Cos(pressureAngle_aw * radian);
                    else
                        epsylon = (hubToothCentersDistance_e) / (hubLength_l) - 0.5 * (averDiameter_dcp / hubLength_l)
                        * Math.Tan(toothAngle_B * radian) * Math.Cos(pressureAngle_aw * radian);
                    return epsylon;
                }
                #endregion
            }
            /* ------------------------------------------------------------------------- */
            internal class CommonLoadFormulas
            {
                #region Коэффициент распределения нагрузки (GOST21425 17-19, 155 (!Осн.: (!Рек.: 19-28, 221))
                /// <summary>
                /// Common-load Kz and Kz1 use the same cubic fits as the gear case; only the psi
                /// that is passed in is computed differently.
                /// </summary>
                public double LoadDistIrregularity_Kz(double psiFunction)
                {
                    return TablesOrCurves_GOST21425.Table_4Att_GOST21425Kz(psiFunction);
                }
                #endregion
                #region Коэффициент неравномерности распределения нагрузки (GOST21425 17-18, 155)
                public double LoadDistIrregInf_Kz1(double psiFunction)
                {
                    return TablesOrCurves_GOST21425.Table_4Att_GOST21425Kz1(psiFunction);
                }
                #endregion
                #region Коэффициент распределения нагрузки по длине зубьев (GOST21425 17-21, 155(!Осн.: 17-21, 153) (!Рек.: 19-28, 221)
                /// <summary>
                /// Same Kpr rule as the gear case: Pic2a sums Kkr and Ke minus 1, and every other
                /// side takes the maximum.
                /// </summary>
                public double LoadLongConc_Kpr(LoadingSide loadingSide, double loadConcShaftTw_Kkr,
                    double loadShiftFaktor_Ke)
                {
                    switch (loadingSide)
                    {
                        case LoadingSide.Pic2a:
                            return loadConcShaftTw_Kkr + loadShiftFaktor_Ke - 1;
                        case LoadingSide.Pic2b:
                            return Math.Max(loadConcShaftTw_Kkr, loadShiftFaktor_Ke);
                    }
                    return Math.Max(loadConcShaftTw_Kkr, loadShiftFaktor_Ke);
                }
                #endregion
                #region Факторfi в формуле для Ккп (GOST21425 17-23, 155 (!Рек.: 19-28, 221)
                /// <summary>
                /// Gamma for the common-load Kkr formula: 1 before wear-in, 0 after
                /// constant-condition wear-in, 0.3 after variable-condition wear-in. Unlisted
                /// values give 1, where FactorGamma gives 0.
                /// </summary>
                public double StressConcDeс_gamma(Wearing_in wearing_in)
                {
                    switch (wearing_in)
                    {
                        case Wearing_in.BeforeWear_in:
                            return 1;
                        case Wearing_in.AfterWear_inConstCond:
                            return 0;
                        case Wearing_in.AfterWear_inVarCond:
                            return 0.3;
                    }
                    return 1;
                }
                #endregion
                #region Коэффициент concентрации нагрузки по длине зуба вала при передачи крутящего момента (GOST21425 17-22, 155(!Рек.: 20-29, 221)
                /// <summary>
                /// GOST1139 splines read Kkr from table 3. Other standards compute a = sqrt(C / (G
                /// * Ik)), b = a*l / tanh(a*l) and Kkr = 1 + gamma * (b - 1). For positive a*l, b
                /// is at least 1, so Kkr stays at 1 or above. With a*l = 1, b ≈ 1.313, which gives
                /// 1.313 before wear-in and about 1.094 with gamma = 0.3.
                /// </summary>
                public double LoadConcShaftTw_Kkr(StrSplineStandard straightSplineStandard, double hubLength_l, double splineOuterDiam_D,
                    Wearing_in wearingIn, double specifTorsionalRigidity_C, double shearModulus_G,
                    double torsionalRigidityGeomParam_Ik, SplineSerieGOST1139ISO14 serie)
                {
                    double kkp;
                    if (straightSplineStandard == StrSplineStandard.GOST1139)
                    {
                        kkp = TablesOrCurves_GOST21425.GetTable_3Att_GOST21425_Kkr(hubLength_l, splineOuterDiam_D, serie, wearingIn);
                    }
                    else
                    {
                        double a = Math.Sqrt(specifTorsionalRigidity_C / (shearModulus_G * torsionalRigidityGeomParam_Ik));
                        double b = a * hubLength_l / Math.Tanh(a * hubLength_l);
                        kkp = 1 + StressConcDeс_gamma(wearingIn) * (b - 1);
                    }
                    return kkp;
                }
                #endregion
                #region Псих-функция по формуле (GOST21425  155)
                /// <summary>
                /// Ke reuses the same two-variable curve fit as the gear case.
                /// </summary>
                public double LoadShiftFaktor_Ke(double epsylon, double psiFunction)
                {
                    return TablesOrCurves_GOST21425.GetCurve_1Att_GOST21425_Ke(epsylon, psiFunction);
                }
                #endregion
                #region Псих-функция по формуле (GOST21425 17-27, 155 (!Рек.: 19-28, 221)
                /// <summary>
                /// psi = F * dcp / (2 * T * 1000). Example: F = 1000, dcp = 40 and T = 100 give
                /// 40000 / 200000 = 0.2. T = 0 gives an infinite psi.
                /// </summary>
                public double Psi_Function(double actingForce_F, double averDiameter_dcp, double torque)
                {
                    double psi_Function = (actingForce_F * averDiameter_dcp) / (2 * torque * 1000);
                    return psi_Function;
                }
                #endregion
                #region Формула Эпселон (GOST21425 17-24, 155) (!Рек.: 19-28, 221)
                /// <summary>
                /// epsilon = (F * e ± 0.5 * Foc * dw) / (F * l), with plus for DiffDirec and minus
                /// otherwise. Example: F = 1000, e = 10, Foc = 200, dw = 100 and l = 50 give 20000
                /// / 50000 = 0.4, or 0 for the other direction.
                /// </summary>
                public double Epsylon(ForcesDirection forcesDirection, double actingForce_F,
                                    double hubToothCentersDistance_e, double actingForce_Foc,
                                    double pitchDiameter_dw, double length)
                {
                    double epsylon;
                    if (forcesDirection == ForcesDirection.DiffDirec)
                        epsylon = (actingForce_F * hubToothCentersDistance_e + 0.5 * actingForce_Foc * pitchDiameter_dw) / (actingForce_F * length);
                    else
                        epsylon = (actingForce_F * hubToothCentersDistance_e - 0.5 * actingForce_Foc * pitchDiameter_dw) / (actingForce_F * length);
                    return epsylon;
                }
                #endregion
            }
            #region Графики и таблицы
            /// <summary>
            /// Static lookups. Enum selections and ratios pick 1-based rows and columns of tables
            /// held by StandardTables.Instance, while the other values come from polynomial fits of
            /// psi, epsilon or the cycle number.
            /// </summary>
            internal class TablesOrCurves_GOST21425
            {
                #region Циклограмма базового циклового эквивалента (GOST21425 183)
                /// <summary>
                /// Sixth-degree polynomial in N; at N = 0 it returns its constant term 0.226.
                /// </summary>
                public static double GetCurve_4_GOST21425_Ktc(double cycleNumber_N)
                {
                    return (-4 * Math.Pow(10, -10) * Math.Pow(cycleNumber_N, 6) +
                            7 * Math.Pow(10, -7) * Math.Pow(cycleNumber_N, 5) -
                            4 * Math.Pow(10, -5) * Math.Pow(cycleNumber_N, 4) +
                            0.0011 * Math.Pow(cycleNumber_N, 3) -
                            0.0098 * Math.Pow(cycleNumber_N, 2) +
                            0.0609 * cycleNumber_N + 0.226);
                }
                #endregion
                #region Таблица для определения пред.напр.(GOST21425 18-26, 158 (!Осн.: 17-30, 216) (!Рек.: )
                /// <summary>
                /// Starts from 1 without reversal or 0.8 with reversal, then multiplies by the
                /// value for the heat treatment: 95, 110, 135, 170, 185 or 205. Example:
                /// HRC40Tempered with reversal gives 0.8 * 135 = 108 MPa. A heat treatment not
                /// listed leaves the bare 1 or 0.8.
                /// </summary>
                public static DoubleDefaultUnitParameter GetTable_1Att_GOST21425_sigma_usl(HeatTreat table1Att,
                    Reverse reverse)
                {
                    double sigma_usl = 0;
                    if (reverse == Reverse.NoReverses)
                        sigma_usl = 1;
                    else
                        sigma_usl = 0.8;
                    if (table1Att == HeatTreat.HRC20HB218NoHeattreat)
                        sigma_usl *= 95;
                    if (table1Att == HeatTreat.HRC28HB270Quenched)
                        sigma_usl *= 110;
                    if (table1Att == HeatTreat.HRC40Tempered)
                        sigma_usl *= 135;
                    if (table1Att == HeatTreat.HRC45Tempered)
                        sigma_usl *= 170;
                    if (table1Att == HeatTreat.HRC52Tempered)
                        sigma_usl *= 185;
                    if (table1Att == HeatTreat.HRC60Tempered)
                        sigma_usl *= 205;

                    return new DoubleDefaultUnitParameter(sigma_usl, StandardUnits.Pressure.Megapascal);
                }
                #endregion
                #region Таблица для определения расчетного допускаемого напряжения на износ (GOST21425 19-27, 159 (!Рек.: 156, 221)
                /// <summary>
                /// Row i1 (1 to 6) comes from dcp/dw, in the bands below and above 0.425, combined
                /// with e/l, in the bands below 0.125, below 0.375 and from 0.375 up. Column j1
                /// comes from the heat treatment. Both indices are 1-based, hence the -1 on access.
                /// Example: dcp/dw = 0.3, e/l = 0.2 and HRC45Tempered give i1 = 2 and j1 = 4, which
                /// reads cell [1, 3].
                /// </summary>
                public static double GetTable_2Att_GOST21425_sigma_izn(double averDiameter_dcp, double pitchDiameter_dw,
                                                                        double hubDistance_e, double hubLength_l,
                                                                        HeatTreat table2Att)
                {
                    {
                        int i1 = 0; int j1 = 0;
                        var table2Att_GOST2145 = StandardTables.Instance.Gost21425Table2Att;
                        #region Double routing
                        if (averDiameter_dcp / pitchDiameter_dw > 0 &
                            averDiameter_dcp / pitchDiameter_dw < 0.425)
                        {
                            if (hubDistance_e / hubLength_l >= 0 &
                                hubDistance_e / hubLength_l < 0.125)
                                i1 = 1;
                            else if (hubDistance_e / hubLength_l >= 0.125 & hubDistance_e / hubLength_l < 0.375)
                                i1 = 2;
                            else if (hubDistance_e / hubLength_l >= 0.375)
                                i1 = 3;
                        }
                        else if (averDiameter_dcp / pitchDiameter_dw > 0.425)
                        {
                            if (hubDistance_e / hubLength_l >= 0 &
                                hubDistance_e / hubLength_l < 0.125)
                                i1 = 4;
                            else if (hubDistance_e / hubLength_l >= 0.125 &
                                     hubDistance_e / hubLength_l < 0.375)
                                i1 = 5;
                            else if (hubDistance_e / hubLength_l >= 0.375)
                                i1 = 6;
                        }

                        if (table2Att == HeatTreat.HRC20HB218NoHeattreat)
                            j1 = 1;
                        else if (table2Att == HeatTreat.HRC28HB270Quenched)
                            j1 = 2;
                        else if (table2Att == HeatTreat.HRC40Tempered)
                            j1 = 3;
                        else if (table2Att == HeatTreat.HRC45Tempered)
                            j1 = 4;
                        else if (table2Att == HeatTreat.HRC52Tempered)
                            j1 = 5;
                        else if (table2Att == HeatTreat.HRC60Tempered)
                            j1 = 6;
                        #endregion

                        return table2Att_GOST2145[i1 - 1, j1 - 1];
                    }
                }
                #endregion
                #region Таблица для определения Kкp (GOST21425 17-22, 155 (!Рек.: 20-29, 221)
                /// <summary>
                /// Kkr is 1.0 after constant-condition wear-in. Before wear-in it reads the odd
                /// column, and after variable-condition wear-in the even column, of table 3 at the
                /// row for series and D. Any other wear-in value returns 0. Example: medium series,
                /// D = 40, l = 60 and before wear-in give row 6 and l/D = 1.5, hence column 3 and
                /// cell [5, 2].
                /// </summary>
                public static double GetTable_3Att_GOST21425_Kkr(double hubLength_l,
                                                                double splineOuterDiam_D,
                                                                SplineSerieGOST1139ISO14 serie,
                                                                Wearing_in wearingIn)
                {
                    double lengthDiamRatio = hubLength_l / splineOuterDiam_D;
                    var factorKkpTable = StandardTables.Instance.Gost21425Table3Att;
                    if (wearingIn == Wearing_in.AfterWear_inConstCond)
                    {
                        return 1.0;
                    }
                    else if (wearingIn == Wearing_in.BeforeWear_in)
                    {
                        int factorKkpRow = Tabble3AttRows(serie, splineOuterDiam_D);
                        int factorKkpColumn = Tabble3AttColumns(lengthDiamRatio, 1);
                        return factorKkpTable[factorKkpRow - 1, factorKkpColumn - 1];
                    }
                    else if(wearingIn == Wearing_in.AfterWear_inVarCond)
                    {
                        int factorKkpRow = Tabble3AttRows(serie, splineOuterDiam_D);
                        int factorKkpColumn = Tabble3AttColumns(lengthDiamRatio, 2);
                        return factorKkpTable[factorKkpRow - 1, factorKkpColumn - 1];
                    }
                    return 0;
                }
                /// <summary>
                /// Rows 1 to 3 are the light series, 4 to 8 the medium and 9 to 13 the heavy, each
                /// split into D bands with inclusive upper bounds; for example light D = 26 is row
                /// 1 and D = 27 row 2.
                /// </summary>
                private static int Tabble3AttRows(SplineSerieGOST1139ISO14 serie, double splineOuterDiam_D)
                {
                    int factorKkpRow = 0;
                    if (serie == SplineSerieGOST1139ISO14.Light)
                    {
                        if (splineOuterDiam_D <= 26)
                            factorKkpRow = 1;
                        else if (splineOuterDiam_D > 26 && splineOuterDiam_D <= 50)
                            factorKkpRow = 2;
                        else if (splineOuterDiam_D > 50 && splineOuterDiam_D <= 120)
                            factorKkpRow = 3;
                    }
                    else if (serie == SplineSerieGOST1139ISO14.Medium)
                    {
                        if (splineOuterDiam_D <= 19)
                            factorKkpRow = 4;
                        else if (splineOuterDiam_D > 19 && splineOuterDiam_D <= 30)
                            factorKkpRow = 5;
                        else if (splineOuterDiam_D > 30 && splineOuterDiam_D <= 50)
                            factorKkpRow = 6;
                        else if (splineOuterDiam_D > 50 && splineOuterDiam_D <= 112)
                            factorKkpRow = 7;
                        else if (splineOuterDiam_D > 112)
                            factorKkpRow = 8;
                    }
                    else if (serie == SplineSerieGOST1139ISO14.Heavy)
                    {
                        if (splineOuterDiam_D <= 23)
                            factorKkpRow = 9;
                        else if (splineOuterDiam_D > 23 && splineOuterDiam_D <= 32)
                            factorKkpRow = 10;
                        else if (splineOuterDiam_D > 32 && splineOuterDiam_D <= 65)
                            factorKkpRow = 11;
                        else if (splineOuterDiam_D > 65 && splineOuterDiam_D <= 102)
                            factorKkpRow = 12;
                        else if (splineOuterDiam_D > 102)
                            factorKkpRow = 13;
                    }

                    return factorKkpRow;
                }
                /// <summary>
                /// The l/D bands (0, 1.25], (1.25, 1.75], (1.75, 2.25], (2.25, 2.75] and above 2.75
                /// each pick a column pair. factorKkp 1 takes the odd column and 2 the even one;
                /// for example a ratio of 2.0 with 2 gives column 6.
                /// </summary>
                private static int Tabble3AttColumns(double lengthDiamRatio, int factorKkp)
                {
                    int factorKkpColumn = 0;

                    if (lengthDiamRatio > 0 & lengthDiamRatio <= 1.25)
                    {
                        if (factorKkp == 1)
                            factorKkpColumn = 1;
                        else if (factorKkp == 2)
                            factorKkpColumn = 2;
                    }
                    else if (lengthDiamRatio > 1.25 & lengthDiamRatio <= 1.75)
                    {
                        if (factorKkp == 1)
                            factorKkpColumn = 3;
                        else if (factorKkp == 2)
                            factorKkpColumn = 4;
                    }
                    else if (lengthDiamRatio > 1.75 & lengthDiamRatio <= 2.25)
                    {
                        if (factorKkp == 1)
                            factorKkpColumn = 5;
                        else if (factorKkp == 2)
                            factorKkpColumn = 6;
                    }

                    else if (lengthDiamRatio > 2.25 & lengthDiamRatio <= 2.75)
                    {
                        if (factorKkp == 1)
                            factorKkpColumn = 7;
                        else if (factorKkp == 2)
                            factorKkpColumn = 8;
                    }
                    else if (lengthDiamRatio > 2.75)
                    {
                        if (factorKkp == 1)
                            factorKkpColumn = 9;
                        else if (factorKkp == 2)
                            factorKkpColumn = 10;
                    }

                    return factorKkpColumn;
                }
                #endregion
                #region Таблица для определения коэффициента. Указывает (GOST21425 17-19, 155 (!Рек.: 19-28, 221)
                /// <summary>
                /// Cubic fit for Kz in psi: 1.4233 at psi = 0 and about 1.590 at psi = 1.
                /// </summary>
                public static double Table_4Att_GOST21425Kz(double psiFunction)
                {
                    return 0.0026 * Math.Pow(psiFunction, 3) - 0.0294 * Math.Pow(psiFunction, 2) +
                           0.1938 * psiFunction + 1.4233;
                }
                #endregion
                #region Таблица для определения коэффициента Kz1 (GOST21425 17-18, 155)
                /// <summary>
                /// Cubic fit for Kz1 in psi: 0.86 at psi = 0 and about 1.067 at psi = 1.
                /// </summary>
                public static double Table_4Att_GOST21425Kz1(double psiFunction)
                {
                    return 0.0039 * Math.Pow(psiFunction, 3) - 0.026 * Math.Pow(psiFunction, 2) +
                           0.2291 * psiFunction + 0.86;
                }
                #endregion
                #region Kn (GOST21425 17-17, 151,215) Коэффициент переменности нагрузки в зависимости от выбора Variabilty factor
                /// <summary>
                /// Kn is 0.43 for Light, 0.57 for AverNorm, 0.63 for AverEqualProb and 0.77 for
                /// Heavy; Constant and any unlisted value give 1.0.
                /// </summary>
                public static double GetTable_5Att_GOST21425_Kn(LoadVariabilityFactor variabilityFactor)
                {
                    switch (variabilityFactor)
                    {
                        case LoadVariabilityFactor.Light:
                            return 0.43;
                        case LoadVariabilityFactor.AverNorm:
                            return 0.57;
                        case LoadVariabilityFactor.AverEqualProb:
                            return 0.63;
                        case LoadVariabilityFactor.Heavy:
                            return 0.77;
                        case LoadVariabilityFactor.Constant:
                            return 1.00;
                    }
                    return 1.0;
                }
                #endregion
                #region Кривые (GOST21425 181, 19-29, 156 (!Рек.: 19-33, 223)
                /// <summary>
                /// Fifth-degree polynomial in two variables, x = epsilon and y = psi, whose
                /// coefficients are a through u. At x = y = 0 it returns a = 0.9797, and the other
                /// terms shift the result as epsilon and psi move away from zero.
                /// </summary>
                public static double GetCurve_1Att_GOST21425_Ke(double epsylon, double psiFunction)
                {
                    double a = 0.9797;
                    double b = -2.136;
                    double c = 1.474;
                    double d = 13.06;
                    double e = 15.04;
                    double f = -9.044;
                    double g = -30.06;
                    double h = -36.33;
                    double i = -20.54;
                    double j = 22.38;
                    double k = 28.33;
                    double l = 57.15;
                    double m = 35.32;
                    double n = 8.871;
                    double o = -25.24;
                    double p = -8.884;
                    double q = -23.31;
                    double r = -39.23;
                    double s = 6.02;
                    double t = -3.846;
                    double u = 11.39;
                    double x = epsylon;
                    double y = psiFunction;


                    return a + b * x + c * y + d * (Math.Pow(x, 2)) + e * x * y + f * (Math.Pow(y, 2)) +
                      g * (Math.Pow(x, 3)) + h * (Math.Pow(x, 2)) * y + i * x * (Math.Pow(y, 2)) +
                      j * (Math.Pow(y, 3)) + k * (Math.Pow(x, 4)) + l * (Math.Pow(x, 3)) * y +
                      m * (Math.Pow(x, 2)) * (Math.Pow(y, 2)) + n * x * (Math.Pow(y, 3)) + o * (Math.Pow(y, 4)) +
                      p * (Math.Pow(x, 5)) + q * (Math.Pow(x, 4)) * y + r * (Math.Pow(x, 3)) * (Math.Pow(y, 2)) +
                      s * (Math.Pow(x, 2)) * (Math.Pow(y, 3)) + t * x * (Math.Pow(y, 4)) + u * (Math.Pow(y, 5));
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region Расчет
        /// <summary>
        /// Stress and torque formulas; each one returns a new parameter object rather than changing
        /// an existing one.
        /// </summary>
        internal class StressesOutputFormulas
        {
            #region Sigma
            /// <summary>
            /// sigma = 1000 * T / (Sf * l); for example T = 100, Sf = 200 and l = 50 give 10. Sf or
            /// l of zero gives infinity.
            /// </summary>
            public DoubleDefaultUnitParameter StressCalculation_Sigma(double torque_T, double specStaticMoment_Sf, double hubLength_l)
            {
                double sigma = 1000 * torque_T / (specStaticMoment_Sf * hubLength_l);
                return new DoubleDefaultUnitParameter(sigma, StandardUnits.Pressure.Megapascal);
            }

            #endregion
            #region
            /// <summary>
            /// sigma_sm = sigmaT / (n * Kcm * Kd); for example 655 / (1.25 * 1.75 * 1.5) = 655 /
            /// 3.28125 ≈ 199.6.
            /// </summary>
            public DoubleDefaultUnitParameter BearingStressAllowedCalculation_SigmaSm(double yieldLimit_SigmaT,
                                                        double safetyFactor_n, double commonShear_Kcm, double loadDinamic_Kd)
            {
                double sigmaSm = yieldLimit_SigmaT / (safetyFactor_n * commonShear_Kcm * loadDinamic_Kd);
                // Истинный предел текучести, снижается на выбранный безопасный коэфф.
                return new DoubleDefaultUnitParameter(sigmaSm, StandardUnits.Pressure.Megapascal);
            }
            #endregion
            #region
            /// <summary>
            /// T = sigmaT * Sf * l / (n * Kcm), then divided by 1000. Example: 655 * 200 * 50 /
            /// (1.25 * 1) = 5 240 000, which gives 5240.
            /// </summary>
            public DoubleDefaultUnitParameter TorqueBearing_AllowMax(double yieldLimit_SigmaT, double specStaticMoment_Sf,
                            double hubLength_l, double safetyFactor_n, double commonShear_Kcm)
            {
                double t = yieldLimit_SigmaT * (specStaticMoment_Sf * hubLength_l) / (safetyFactor_n * commonShear_Kcm);
                // Переводим Н*мм в Н*м и возвращаем значение
                return new DoubleDefaultUnitParameter(t / Math.Pow(10, 3), StandardUnits.Pressure.Megapascal);
            }
            #endregion
            #region
            /// <summary>
            /// Tk = Sf * l * sigma_izn / 1000; for example 200 * 50 * 108 / 1000 = 1080.
            /// </summary>
            public DoubleDefaultUnitParameter TorqueWear_TkAllow(double specStaticMoment_Sf, double hubLength_l, double wearStress_Allowed_SigmaIzn)
            {
                return new DoubleDefaultUnitParameter(specStaticMoment_Sf * hubLength_l * wearStress_Allowed_SigmaIzn / Math.Pow(10, 3),
                    StandardUnits.Pressure.Megapascal);
            }
            #endregion
            #region Допускаемое напряжение при расчете на износ (GOST21425 345, 217)
            /// <summary>
            /// Takes the sigma_usl table value for the same heat treatment and reversal and wraps
            /// it in a new megapascal parameter; for example HRC60Tempered without reversal gives
            /// 205.
            /// </summary>
            public DoubleDefaultUnitParameter WearStressAllowed_SigmaIzn(HeatTreat table1Att, Reverse reverse)
            {
                DoubleDefaultUnitParameter wearStress_Allowed_SigmaIzn =
                    FactorFormulas.TablesOrCurves_GOST21425.GetTable_1Att_GOST21425_sigma_usl(table1Att, reverse);
                return new DoubleDefaultUnitParameter(wearStress_Allowed_SigmaIzn, StandardUnits.Pressure.Megapascal);
            }
            #endregion
            #region Допускаемое напряжение при расчете без износа (GOST21425 346, 220)
            /// <summary>
            /// No-wear limit from hardness: 0.028 * HB untreated, 0.032 * HB quenched, 0.3 * HRC
            /// tempered and 0.4 * HRC cemented. Any other treatment keeps the starting value 1.
            /// Example: tempered with HRC 28 gives 8.4.
            /// </summary>
            public DoubleDefaultUnitParameter WearStress_NoWear(HeatTreatment heatTreatment, double hardness_HB, double hardness_HRC)
            {
                double wearStress_NoWear = 1;
                if (heatTreatment == HeatTreatment.NoHeatTreat)
                    wearStress_NoWear = 0.028 * hardness_HB;
                if (heatTreatment == HeatTreatment.Quenched)
                    wearStress_NoWear = 0.032 * hardness_HB;
                if (heatTreatment == HeatTreatment.Tempered)
                    wearStress_NoWear = 0.3 * hardness_HRC;
                if (heatTreatment == HeatTreatment.Cemented)
                    wearStress_NoWear = 0.4 * hardness_HRC;
                return new DoubleDefaultUnitParameter(wearStress_NoWear, StandardUnits.Pressure.Megapascal);
            }
            #endregion
        }
        /// <summary>
        /// Standalone checker with the same five comparisons as the nested one, but it reports
        /// results as fixed texts appended to a list instead of resource-based messages.
        /// </summary>
        internal class Checker
        {
            private readonly string BearingStressPassed = "Допускается условию прочности на смятие";
            private readonly string BearingStressNotPassed = "Не допускается условию прочности на смятие";
            private readonly string WearStressPassed = "Удовлетворяет условию прочности на износ";
            private readonly string WearStressNotPassed = "Не удовлетворяет условию прочности на износ";
            private readonly string BearingTorqueMaxPassed = "Допускается по макс. крутящему моменту на смятие";
            private readonly string BearingTorqueMaxNotPassed = "Не допускается по макс. крутящему моменту на смятие";
            private readonly string WearTorqueMaxPassed = "Допускается по макс. крутящему моменту на износ";
            private readonly string WearTorqueMaxNotPassed = "Не допускается по макс. крутящему моменту на износ";
            private readonly string NoWearPassed = "Допускается по напряжению без износа";
            private readonly string NoWearNotPassed = "Не допускается по напряжению без износа";

            /// <summary>
            /// Each Result call appends five messages, and nothing in this class clears the list,
            /// so repeated calls accumulate entries.
            /// </summary>
            internal List<ResultMessage> Messages { get; private set; } = new List<ResultMessage>();
            private CalculationResultMessage BearingStress { get; set; } = CalculationResultMessage.NotPassed;
            private CalculationResultMessage WearStress { get; set; } = CalculationResultMessage.NotPassed;
            private CalculationResultMessage BearingTorque { get; set; } = CalculationResultMessage.NotPassed;
            private CalculationResultMessage WearTorque { get; set; } = CalculationResultMessage.NotPassed;
            private CalculationResultMessage NoWearStress { get; set; } = CalculationResultMessage.NotPassed;


            /// <summary>
            /// Runs FullCheck first so the messages describe the current input. Messages are added
            /// in the order bearing stress, wear stress, bearing torque, wear torque, no wear.
            /// </summary>
            public void Result(InputData input)
            {
                FullCheck(input);
                ResultMessage message1;
                ResultMessage message2; 
                ResultMessage message3; 
                ResultMessage message4;
                ResultMessage message5;
                if (IsBearingStressPassed())
                    message1 = new ResultMessage(BearingStressPassed);
                else
                    message1 = new ResultMessage(BearingStressNotPassed);

                if (IsWearStressPassed())
                    message2 = new ResultMessage(WearStressPassed);
                else
                    message2 = new ResultMessage(WearStressNotPassed);

                if (IsBearingTorquePassed())
                    message3 = new ResultMessage(BearingTorqueMaxPassed);
                else
                    message3 = new ResultMessage(BearingTorqueMaxNotPassed);

                if (IsWearTorquePassed())
                    message4 = new ResultMessage(WearTorqueMaxPassed);
                else
                    message4 = new ResultMessage(WearTorqueMaxNotPassed);

                if (IsNoWearPassed())
                    message5 = new ResultMessage(NoWearPassed);
                else
                    message5 = new ResultMessage(NoWearNotPassed);

                Messages.Add(message1);
                Messages.Add(message2);
                Messages.Add(message3);
                Messages.Add(message4);
                Messages.Add(message5);
            }

            /// <summary>
            /// Compares Torque_Tmax from the input's Loads with the allowed wear torque.
            /// </summary>
            public void WearTorqueCheck(InputData input)
            {
                var loads = input.Loads;
                bool isPassed = CheckStress(loads.Torque_Tmax,input.Stress.WearTorqueTkAllow);

                if (isPassed)
                    WearTorque = CalculationResultMessage.Passed;
                else
                    WearTorque = CalculationResultMessage.NotPassed;
            }

            /// <summary>
            /// Bearing, wear and no-wear checks all compare the same calculated sigma, each with
            /// its own allowed value.
            /// </summary>
            public void BearingStressCheck(InputData input)
            {
                bool isPassed = CheckStress(input.Stress.StressCalculatedSigma, input.Stress.BearingStressAllowedSigmaSm);
                if (isPassed)
                    BearingStress = CalculationResultMessage.Passed;
                else
                    BearingStress = CalculationResultMessage.NotPassed;
            }
            public void WearStressCheck(InputData input)
            {
                bool isPassed = CheckStress(input.Stress.StressCalculatedSigma, input.Stress.WearStressAllowedSigmaIzn);
                if (isPassed)
                    WearStress = CalculationResultMessage.Passed;
                else
                    WearStress = CalculationResultMessage.NotPassed;
            }
            public void TorqueBearingCheck(InputData input)
            {
                var loads = input.Loads;
                bool isPassed = CheckStress(loads.Torque_Tmax, input.Stress.TorqueBearingAllowMax);

                if (isPassed)
                    BearingTorque = CalculationResultMessage.Passed;
                else
                    BearingTorque = CalculationResultMessage.NotPassed;
            }

            private void NoWearStressCheck(InputData input)
            {
                bool isPassed = CheckStress(input.Stress.StressCalculatedSigma, input.Stress.WearStressNoWear);
                if (isPassed)
                    NoWearStress = CalculationResultMessage.Passed;
                else
                    NoWearStress = CalculationResultMessage.NotPassed;
            }

            /// <summary>
            /// Each check writes only its own status, so the order of these calls does not affect
            /// the outcome.
            /// </summary>
            public void FullCheck(InputData input)
            {
                WearTorqueCheck(input);
                BearingStressCheck(input);
                WearStressCheck(input);
                TorqueBearingCheck(input);
                NoWearStressCheck(input);
            }
            /// <summary>
            /// Equal values pass; a NaN on either side fails.
            /// </summary>
            public bool CheckStress(double load, double allowed) => load <= allowed;

            /// <summary>
            /// Any status other than NotPassed is reported as passed.
            /// </summary>
            public bool IsNoWearPassed()
            {
                if (NoWearStress == CalculationResultMessage.NotPassed)
                    return false;
                return true;
            }

            public bool IsWearTorquePassed()
            {
                if (WearTorque == CalculationResultMessage.NotPassed)
                    return false;
                return true;
            }

            public bool IsBearingTorquePassed()
            {
                if (BearingTorque == CalculationResultMessage.NotPassed)
                    return false;
                return true;
            }

            public bool IsWearStressPassed()
            {
                if (WearStress == CalculationResultMessage.NotPassed)
                    return false;
                return true;
            }

            public bool IsBearingStressPassed()
            {
                if (BearingStress == CalculationResultMessage.NotPassed)
                    return false;
                return true;
            }
        }
        #endregion
        #region варианты расчета длины

        /// <summary>
        /// Five per-check statuses, all NotPassed by default, and a message list.
        /// </summary>
        internal class LengthCalcMessages
        {
            public CalculationResultMessage BearingStressResultMessage { get; set; } = CalculationResultMessage.NotPassed;
            public CalculationResultMessage WearStressResultMessage { get; set; } = CalculationResultMessage.NotPassed;
            public CalculationResultMessage BearingTorqueResultMessage { get; set; } = CalculationResultMessage.NotPassed;
            public CalculationResultMessage WearTorqueResultMessage { get; set; } = CalculationResultMessage.NotPassed;
            public CalculationResultMessage NoWearStressResultMessage { get; set; } = CalculationResultMessage.NotPassed;

            public List<ResultMessage> Messages { get; private set; } = new List<ResultMessage>();
            public void Result()
            {
            }
        }
        /// <summary>
        /// Lengths recorded for each check; SetToOutput returns the one for the requested RecalcBy.
        /// </summary>
        internal class LengthsRecalculated
        {
            public double BearingStressLength { get; set; }
            public double WearStressLength { get; set; }
            public double BearingTorqueLength { get; set; }
            public double WearTorqueLength { get; set; }
            public double NoWearStressLength { get; set; }

            /// <summary>
            /// ForBearingStress, ForWearStress, ForBearingTorque and ForWearTorque pick their own
            /// length; every other value, including ForNoWearStress, returns NoWearStressLength.
            /// </summary>
            public double SetToOutput(RecalcBy by)
            {
                double l;
                if (by == RecalcBy.ForBearingStress)
                    l = BearingStressLength;
                else if (by == RecalcBy.ForWearStress)
                    l = WearStressLength;
                else if (by == RecalcBy.ForBearingTorque)
                    l = BearingTorqueLength;
                else if (by == RecalcBy.ForWearTorque)
                    l = WearTorqueLength;
                else
                    l = NoWearStressLength;
                return l;
            }
        }
        #endregion
    }
}
