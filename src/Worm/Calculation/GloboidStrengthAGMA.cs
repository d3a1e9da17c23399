/*
 * Computes the loads on a globoid worm pair in one pass. Shaft speeds come from whichever member
 * the input is given for, then the coefficients Zw, Zu, Zm and Zv are read from the AGMA tables
 * when inside their ranges, or from piecewise fitted formulas otherwise. These give a lubricant
 * power loss, which sets the efficiency that links worm and wheel torque and power. Mesh forces,
 * shaft loads, the worm shaft bending moment and the stress follow. CalculateStrength fills a new
 * object's Coefficients and Result in a fixed order, because each step reads values set by the
 * earlier ones.
 */
using System;
using static TFlex.Gears.Worm.Calculation.StrengthCalculationIso.DynamicParametrs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Результат расчета глобоидного червяка по стандарту AGMA 
    /// </summary>
    class GloboidStrengthAGMA
    {
        /// <summary>
        /// Рассчитать нагрузки на глобоидном червячном колесе
        /// </summary>
        /// <param name="wormGear">червячный редуктор</param>
        /// <param name="calcData">Геометрия червячной передачи</param>
        public static GloboidStrengthAGMA CalculateStrength(WormGearPair wormGear, GearData calcData)
        {
            // The singleton loader supplies the lookup tables; each is a two-dimensional array
            // whose row count bounds the search loops below.
            var standardValuesLoader = StandardValuesLoader.Instance;
            GeometricalParameters wormGeometricalParameters = calcData.WormStandardGeometricalParameters;
            StrengthInput strengthInput = wormGear.Input.StrengthInput;
            GloboidStrengthAGMA globoidAGMA = new GloboidStrengthAGMA();

            // Сохранили распределение нагрузки в каждое звено
            globoidAGMA.Result.RelativeLoadOffset.Worm = 0;
            // Both offsets are fixed at zero, and nothing in this method reads them afterwards.
            globoidAGMA.Result.RelativeLoadOffset.Wheel = 0;

            // Рассчитали параметры червячного колеса, если ввели исходные данные на червяк

            if (strengthInput.PowerInputType == WormPowerInputType.ByWorm)
            {
                // With power entered at the worm, the entered speed belongs to the worm and the
                // wheel turns u times slower, e.g. 1450 rpm with u = 29 gives 50 rpm on the wheel.
                globoidAGMA.Result.RotationalSpeed_n.Worm = (double)strengthInput.RotationalSpeed_n;
                globoidAGMA.Result.RotationalSpeed_n.Wheel = globoidAGMA.Result.RotationalSpeed_n.Worm / wormGeometricalParameters.GearRatio_u;
            }
            else
            {
                // With power entered at the wheel, the entered speed belongs to the wheel and the
                // worm speed is u times higher.
                globoidAGMA.Result.RotationalSpeed_n.Wheel = (double)strengthInput.RotationalSpeed_n;
                globoidAGMA.Result.RotationalSpeed_n.Worm = globoidAGMA.Result.RotationalSpeed_n.Wheel * wormGeometricalParameters.GearRatio_u;
            }

            // Скорость скольжения
            globoidAGMA.Coefficients.SlidingVelocity_vg = GloboidForcesCoefficients.CalcSlidingVelocity_vg(
                globoidAGMA.Result.RotationalSpeed_n.Worm, wormGeometricalParameters.DiameterAndRadius.TipDiameter_da.Worm,
                wormGeometricalParameters.Angle.ReferenceLeadAngle_gammam1);

            // Коэффициент Z<sub>w</sub>
            if (wormGeometricalParameters.CentreDistance_a >= 50 && wormGeometricalParameters.CentreDistance_a <= 1000)
            {
                // Within 50..1000 the centre distance is looked up in table 3, with column 0 as
                // the key and column 1 as the value. Outside that range the fitted formula in
                // CalcCoefficient_Zw is used instead.
                globoidAGMA.Coefficients.Coefficient_Zw = GloboidForcesCoefficients.CalcByLinearInterpolation(wormGeometricalParameters.CentreDistance_a,
                    0, 1, standardValuesLoader.AGMA6135A02Table3);
            }
            else { globoidAGMA.Coefficients.Coefficient_Zw = GloboidForcesCoefficients.CalcCoefficient_Zw(wormGeometricalParameters.CentreDistance_a); }

            // Коэффициент Zu
            if (wormGeometricalParameters.GearRatio_u >= 2 && wormGeometricalParameters.GearRatio_u <= 72)
            {
                // Four roundings of u serve the table sections. ug1 and ug2 round to one decimal
                // and to an integer with halves away from zero; the RoundToEvenWithPrecision
                // variants serve the coarser-stepped sections.
                double gearRatio_ug1 = Math.Round(wormGeometricalParameters.GearRatio_u, 1, MidpointRounding.AwayFromZero);
                double gearRatio_ueg1 = wormGeometricalParameters.GearRatio_u.RoundToEvenWithPrecision(1);
                double gearRatio_ug2 = Math.Round(wormGeometricalParameters.GearRatio_u, MidpointRounding.AwayFromZero);
                double gearRatio_ueg2 = wormGeometricalParameters.GearRatio_u.RoundToEvenWithPrecision(0);

                // Table 4 rows are walked as ratios starting at 2.0 for row 0, rising by 0.1 while
                // below 10 and then by 0.2 with the even-rounded ratio. E.g. u = 2.34 rounds to
                // 2.3, and rows 0..3 track 2.0, 2.1, 2.2, 2.3, so Zu = table4[3, 0]. If no row
                // matches, Zu keeps its default of zero.
                if (wormGeometricalParameters.GearRatio_u >= 2 && wormGeometricalParameters.GearRatio_u < 20)
                {
                    double comparableValue = gearRatio_ug1;
                    double monitorValue = 2.0;

                    for (int i = 0; i < standardValuesLoader.AGMA6135A02Table4.GetLength(0); i++)
                    {
                        if (i != 0 && monitorValue < 10)
                        {
                            comparableValue = gearRatio_ug1;
                            monitorValue += 0.1;
                        }
                        else if (monitorValue >= 10)
                        {
                            comparableValue = gearRatio_ueg1;
                            monitorValue += 0.2;
                        }
                        if (comparableValue.DoublesAreEqual(monitorValue))
                        {
                            globoidAGMA.Coefficients.Coefficient_Zu = standardValuesLoader.AGMA6135A02Table4[i, 0];
                            break;
                        }
                    }
                }

                // For u from 20 to 72, table 4V2 rows are walked as ratios starting at 20, rising
                // by 1 while below 30 and then by 2 with the even-rounded ratio. E.g. u = 24.6
                // rounds to 25, which matches row 5.
                if (wormGeometricalParameters.GearRatio_u >= 20)
                {
                    double comparableValue = gearRatio_ug2;
                    double monitorValue = 20.0;

                    for (int i = 0; i < standardValuesLoader.AGMA6135A02Table4V2.GetLength(0); i++)
                    {
                        if (i != 0 && monitorValue < 30)
                        {
                            comparableValue = gearRatio_ug2;
                            monitorValue += 1;
                        }
                        else if (i != 0 && monitorValue >= 30)
                        {
                            comparableValue = gearRatio_ueg2;
                            monitorValue += 2.0;
                        }

                        if (comparableValue.DoublesAreEqual(monitorValue))
                        {
                            globoidAGMA.Coefficients.Coefficient_Zu = standardValuesLoader.AGMA6135A02Table4V2[i, 0];
                            break;
                        }
                    }
                }
            }
            else { globoidAGMA.Coefficients.Coefficient_Zu = GloboidForcesCoefficients.CalcCoefficient_Zu(wormGeometricalParameters.GearRatio_u); }

            // Zm
            if (wormGeometricalParameters.CentreDistance_a >= 50 && wormGeometricalParameters.CentreDistance_a <= 1000)
            {
                // Zm uses the same range test and interpolation as Zw, but reads table 5.
                globoidAGMA.Coefficients.Coefficient_Zm = GloboidForcesCoefficients.CalcByLinearInterpolation(wormGeometricalParameters.CentreDistance_a,
                    0, 1, standardValuesLoader.AGMA6135A02Table5);
            }
            else { globoidAGMA.Coefficients.Coefficient_Zm = (GloboidForcesCoefficients.CalcCoefficient_Zm(wormGeometricalParameters.CentreDistance_a)); }

            // Zv
            if (globoidAGMA.Coefficients.SlidingVelocity_vg <= 30)
            {
                // Table 6 rows are walked as sliding velocities from 0, rising by 0.01 while below
                // 6 and then by 0.1. vg is compared at two decimals in the fine section and at one
                // decimal in the coarse one, so vg = 3.456 becomes 3.46 and matches row 346. Above
                // 30, Zv is the constant 0.0785.
                double slidingVelocity_2D = Math.Round(globoidAGMA.Coefficients.SlidingVelocity_vg, 2, MidpointRounding.AwayFromZero);
                double slidingVelocity_2DE = Math.Round(globoidAGMA.Coefficients.SlidingVelocity_vg, 1, MidpointRounding.AwayFromZero);

                double comparableValue = slidingVelocity_2D;
                double monitorValue = 0;

                for (int i = 0; i < standardValuesLoader.AGMA6135A02Table6.GetLength(0); i++)
                {
                    if (i != 0 && monitorValue < 6)
                    {
                        monitorValue += 0.010;
                    }
                    else if (monitorValue >= 6)
                    {
                        monitorValue += 0.1;
                        comparableValue = slidingVelocity_2DE;
                    }
                    if (comparableValue.DoublesAreEqual(monitorValue))
                    {
                        globoidAGMA.Coefficients.Coefficient_Zv = standardValuesLoader.AGMA6135A02Table6[i, 0];
                        break;
                    }
                }
            }
            else { globoidAGMA.Coefficients.Coefficient_Zv = 0.0785; }

            // Потери мощности в смазке
            // формула: 0.746 Pz1 = 0.746 * n1 * Zw * Zu * Zm * Zv / u [W]
            globoidAGMA.Coefficients.Power_Loss = (0.746) * globoidAGMA.Result.RotationalSpeed_n.Worm *
                                                   globoidAGMA.Coefficients.Coefficient_Zw * globoidAGMA.Coefficients.Coefficient_Zu *
                                                   globoidAGMA.Coefficients.Coefficient_Zm * globoidAGMA.Coefficients.Coefficient_Zv /
                                                   wormGeometricalParameters.GearRatio_u;

            // Расчет усилий
            // пересчет: передача со стороны колеса
            if (strengthInput.PowerInputType == WormPowerInputType.ByWheel)
            {
                // The entered torque belongs to the wheel. Power_Loss, computed just above as
                // 0.746·n1·Zw·Zu·Zm·Zv/u, is now weighed against the wheel power.
                globoidAGMA.Result.Torque_T.Wheel = (double)strengthInput.Torque_T;
                globoidAGMA.Result.Power_P.Wheel = ForceParameters.PowerCalc(globoidAGMA.Result.RotationalSpeed_n.Wheel, globoidAGMA.Result.Torque_T.Wheel);

                // Efficiency is output over output plus loss, so the worm torque must cover the
                // loss. E.g. a wheel power of 10 with a loss of 0.5 gives 10/10.5 ≈ 0.952; then T2
                // = 2000 and u = 20 give T1 = 2000/(20·0.952) ≈ 105.
                double efficiency = globoidAGMA.Result.Power_P.Wheel / (globoidAGMA.Result.Power_P.Wheel + globoidAGMA.Coefficients.Power_Loss);
                globoidAGMA.Result.Torque_T.Worm = globoidAGMA.Result.Torque_T.Wheel / (wormGeometricalParameters.GearRatio_u * efficiency);

                globoidAGMA.Result.Power_P.Worm = ForceParameters.PowerCalc(globoidAGMA.Result.RotationalSpeed_n.Worm, globoidAGMA.Result.Torque_T.Worm);
            }
            else // передача со стороны червяка
            {
                // The entered torque belongs to the worm, and the loss is taken out of the worm
                // power to reach the wheel.
                globoidAGMA.Result.Torque_T.Worm = (double)strengthInput.Torque_T;
                globoidAGMA.Result.Power_P.Worm = ForceParameters.PowerCalc(globoidAGMA.Result.RotationalSpeed_n.Worm, globoidAGMA.Result.Torque_T.Worm);

                // Efficiency is (P1 − loss)/P1. A loss larger than P1 makes the efficiency, wheel
                // torque and wheel power negative. A zero worm power divides by zero and gives a
                // non-finite result.
                double efficiency = (globoidAGMA.Result.Power_P.Worm - globoidAGMA.Coefficients.Power_Loss) / globoidAGMA.Result.Power_P.Worm;
                globoidAGMA.Result.Torque_T.Wheel = globoidAGMA.Result.Torque_T.Worm * wormGeometricalParameters.GearRatio_u * efficiency;
                globoidAGMA.Result.Power_P.Wheel = ForceParameters.PowerCalc(globoidAGMA.Result.RotationalSpeed_n.Wheel, globoidAGMA.Result.Torque_T.Wheel);
            }

            // расчет
            globoidAGMA.Result.TangentionalForce_Wt2 = 2000 * globoidAGMA.Result.Torque_T.Wheel /
                                                        wormGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Wheel;

            // The separating force is Wt2·tan αt. The angle goes straight into Math.Tan, so the
            // geometry angles must be in radians.
            globoidAGMA.Result.SeporatingForce_Ws2 = globoidAGMA.Result.TangentionalForce_Wt2 *
                                                      Math.Tan(wormGeometricalParameters.Angle.TransversePressureAngle_alfat);

            // The thrust force uses the same 2000·T/d form as Wt2, but with the worm torque and
            // the worm reference diameter.
            globoidAGMA.Result.ThrustForce_Wa2 = 2000 * globoidAGMA.Result.Torque_T.Worm /
                                                  wormGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm;

            // Нагрузка на валах 

            // Осевая сила
            globoidAGMA.Result.AxialForce_Fxm.Worm = -globoidAGMA.Result.TangentionalForce_Wt2;
            // The worm shaft's axial load is the wheel's tangential force with opposite sign, and
            // the wheel shaft's axial load is the thrust force with opposite sign.
            globoidAGMA.Result.AxialForce_Fxm.Wheel = -globoidAGMA.Result.ThrustForce_Wa2;

            // Радиальная сила

            if (strengthInput.PowerInputType == WormPowerInputType.ByWheel)
            {
                // When driven from the wheel, the radial force comes from the thrust force as
                // Wa2·tan αn / sin γ. The wheel gets the same magnitude with the opposite sign.
                globoidAGMA.Result.RadialForce_Frm.Worm = globoidAGMA.Result.ThrustForce_Wa2 *
                                                           Math.Tan(wormGeometricalParameters.Angle.NormalPressureAngle_alfan) /
                                                           Math.Sin(wormGeometricalParameters.Angle.ReferenceLeadAngle_gammam1);
                globoidAGMA.Result.RadialForce_Frm.Wheel = -globoidAGMA.Result.RadialForce_Frm.Worm;
            }
            else
            {
                // When driven from the worm, the radial force comes from the tangential force as
                // Wt2·tan αn / cos γ. Here both shafts receive the same value with the same sign.
                globoidAGMA.Result.RadialForce_Frm.Wheel = globoidAGMA.Result.TangentionalForce_Wt2 *
                                                            Math.Tan(wormGeometricalParameters.Angle.NormalPressureAngle_alfan) /
                                                            Math.Cos(wormGeometricalParameters.Angle.ReferenceLeadAngle_gammam1);
                globoidAGMA.Result.RadialForce_Frm.Worm = globoidAGMA.Result.RadialForce_Frm.Wheel;
            }

            // Изгибающий момент от общей нагрузки на валу червяка

            // Расстояния между опорами
            var l11 = (double)strengthInput.GloboidAGMA.BearingSpacing_l11;
            // The two bearing spacings act as lever arms in the bending moment; their sum is a
            // divisor below, so it must not be zero.
            var l12 = (double)strengthInput.GloboidAGMA.BearingSpacing_l12;
            // Расчет под зубом колеса
            double momentMchz = Math.Sqrt(Math.Pow((0.5 * globoidAGMA.Result.TangentionalForce_Wt2 *
                                                    wormGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm / (l11 + l12) +
                                                    globoidAGMA.Result.SeporatingForce_Ws2 * l12 / (l11 + l12)), 2) +
                                          Math.Pow((globoidAGMA.Result.ThrustForce_Wa2 * l12 / (l11 + l12)), 2));
            // Расчет в опоре
            double momentMcho = Math.Sqrt(Math.Pow(
                0.5 * globoidAGMA.Result.TangentionalForce_Wt2 * wormGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm /
                (l11 + l12) + globoidAGMA.Result.SeporatingForce_Ws2 * l12 / (l11 + l12), 2) +
                                          Math.Pow(globoidAGMA.Result.ThrustForce_Wa2 * l11 / (l11 + l12), 2));
            // Both resultants add, in quadrature, a term from tangential plus separating force and
            // a term from thrust force. They differ only in whether the thrust term is weighted by
            // l12 or by l11. Each is multiplied by its own span and divided by 1000.
            double mchz = momentMchz * l11 / 1000.0;
            double mchozchb = momentMcho * l12 / 1000.0;
            globoidAGMA.Result.WormShaftBendingMoment_M = mchz; // Под зубом 
            // The larger of the two moments is kept. On a tie, the under-tooth value stays.
            if (mchozchb > mchz)
            {
                globoidAGMA.Result.WormShaftBendingMoment_M = mchozchb; // В опоре
            }

            // Напряжения изгиба в червяке
            globoidAGMA.Result.WormBendingSress_Sb = 32000 * globoidAGMA.Result.WormShaftBendingMoment_M /
                                                      (Math.PI * Math.Pow(wormGeometricalParameters.DiameterAndRadius.RootDiameter_df.Worm, 3));
            // The stress just set is the round-shaft bending formula 32·M/(π·d³) at the worm root
            // diameter, with the factor 1000 rescaling the moment by the same 1000 it was divided
            // by above.
            return globoidAGMA;
        }

        /// <summary>
        /// Coefficients and Result are created with every instance, so CalculateStrength can write
        /// into their nested pairs directly.
        /// </summary>
        public GloboidForcesCoefficients Coefficients { get; set; } = new GloboidForcesCoefficients();
        public GloboidForcesResult Result { get; set; } = new GloboidForcesResult();
    }

    /// <summary>
    /// Поправочные коэффициенты для нагрузок на глобоидной червячной передаче
    /// </summary>
    class GloboidForcesCoefficients
    {
        /// <summary>
        /// Коэффициент Zw (aw)
        /// </summary>
        public double Coefficient_Zw { get; set; }

        /// <summary>
        /// Коэффициент Zu (i)
        /// </summary>
        public double Coefficient_Zu { get; set; }

        /// <summary>
        /// Коэффициент Zm (aw)
        /// </summary>
        public double Coefficient_Zm { get; set; }

        /// <summary>
        /// Коэффициент Zv (vs)
        /// </summary>
        public double Coefficient_Zv { get; set; }

        /// <summary>
        /// Скорость скольжения
        /// </summary>
        public double SlidingVelocity_vg { get; set; }

        /// <summary>
        /// Потеря мощности в смазке
        /// </summary>
        public double Power_Loss { get; set; }

        /// <summary>
        /// A piecewise fit over centre distance. The power-law pieces divide the distance by 25.4
        /// first. CalculateStrength calls this only outside 50..1000, so in practice only the first
        /// and last branches are reached. E.g. a = 40 gives exp(−4.338672)·(1.5748)^2.7068 ≈ 0.045.
        /// </summary>
        public static double CalcCoefficient_Zw(double cenetrDistance_a)
        {
            if (cenetrDistance_a <= 76)
            {
                return Math.Exp(-4.338672) * Math.Pow(cenetrDistance_a / 25.4, 2.7067619);
            }
            if (cenetrDistance_a > 76 && cenetrDistance_a <= 102)
            {
                return (1.714961 - (111.19805 / cenetrDistance_a));
            }
            if (cenetrDistance_a > 102 && cenetrDistance_a <= 152)
            {
                return 0.0205315 * cenetrDistance_a - 1.463167;
            }
            if (cenetrDistance_a > 152 && cenetrDistance_a <= 305)
            {
                return Math.Exp(-4.347203) * Math.Pow((cenetrDistance_a / 25.4), 2.7067619);
            }
            if (cenetrDistance_a > 305 && cenetrDistance_a <= 554)
            {
                return Math.Exp(-4.380836) * Math.Pow((cenetrDistance_a / 25.4), 2.72856);
            }
            if (cenetrDistance_a > 554 && cenetrDistance_a <= 864)
            {
                return Math.Exp(-4.36964) * Math.Pow((cenetrDistance_a / 25.4), 2.72078);
            }
            return Math.Exp(-4.571009) * Math.Pow(cenetrDistance_a / 25.4, 2.773764);
        }

        /// <summary>
        /// A piecewise fit over the gear ratio. CalculateStrength calls this only for u below 2 or
        /// above 72, so the first branch and the top branches apply. E.g. u = 1.5 gives 0.067691 +
        /// 0.1575 ≈ 0.225, and any u above 73 gives the constant 0.753.
        /// </summary>
        public static double CalcCoefficient_Zu(double ratio_u)
        {
            if (ratio_u <= 4)
            {
                return 0.067691 + (0.105 * ratio_u);
            }
            if (ratio_u > 4 && ratio_u <= 8)
            {
                return Math.Exp(-1.431246) * (Math.Pow(ratio_u, 0.51719644));
            }
            if (ratio_u > 8 && ratio_u <= 11)
            {
                return Math.Exp(-0.5540175) * (Math.Exp(0.0180814 * ratio_u));
            }
            if (ratio_u > 11 && ratio_u <= 15)
            {
                return 1 / (1.246154 + (2.039188 / ratio_u));
            }
            if (ratio_u > 15 && ratio_u <= 20)
            {
                return Math.Exp(-0.4985559) * (Math.Pow(ratio_u, 0.0646027));
            }
            if (ratio_u > 20 && ratio_u <= 73)
            {
                return Math.Exp(-0.2770134) * (Math.Exp(-0.5298417 / ratio_u));
            }
            return 0.753;
        }

        /// <summary>
        /// A piecewise fit over centre distance, also reached only outside 50..1000. E.g. a = 30
        /// gives exp(−0.7882931)·(30/25.4)^0.4479 ≈ 0.490.
        /// </summary>
        public static double CalcCoefficient_Zm(double cenetrDistance_a)
        {
            if (cenetrDistance_a <= 152)
            {
                return Math.Exp(-0.7882931) * (Math.Pow(cenetrDistance_a / 25.4, 0.4478914));
            }

            if (cenetrDistance_a > 152 && cenetrDistance_a <= 305)
            {
                return Math.Exp(-0.5025085) * (Math.Pow(cenetrDistance_a / 25.4, 0.29122965));
            }

            if (cenetrDistance_a > 305 && cenetrDistance_a <= 555)
            {
                return 1.1173821078072605 - 0.00030721 * cenetrDistance_a;
            }

            return Math.Exp(0.0042213) * Math.Pow(cenetrDistance_a / 25.4, 0.1046893);
        }

        /// <summary>
        /// Finds the first row whose key column is not below the value and interpolates between
        /// that row and the previous one. The keys must therefore rise, and the table needs at
        /// least two rows. A value at or below the first key uses rows 0 and 1. A value above the
        /// last key leaves i equal to the row count, which is outside the array. E.g. keys 50 and
        /// 100 with value 75 stop at i = 1 and interpolate between rows 0 and 1.
        /// </summary>
        public static double CalcByLinearInterpolation(double currentValue, int checkColumn,
            int valuesColumn, double[,] inputArray)
        {
            int i = 0;

            for (; i < inputArray.GetLength(0); i++)
            {
                if (inputArray[i, checkColumn] >= currentValue)
                    break;
            }

            if (i == 0)
            {
                i = 1;
            }
            return (HardnessConversion.LinearInterpolation(inputArray[i - 1, checkColumn], inputArray[i, checkColumn], inputArray[i - 1, valuesColumn], inputArray[i, valuesColumn], currentValue));
        }

        /// <summary>
        /// 19098 is about 60000/π, so the result is π·d·n/60000 divided by cos γ: a peripheral
        /// speed in m/s for rpm and millimetres, turned into a sliding speed along the lead. E.g.
        /// 1450 rpm, a tip diameter of 60 and γ = 0 give about 4.56 m/s.
        /// </summary>
        public static double CalcSlidingVelocity_vg(double wormRotationPerMinut, double wormReferenceTipDiameter_da1, double ReferenceLeadAngle_gamma)
        {
            return wormRotationPerMinut * wormReferenceTipDiameter_da1 / (19098 * Math.Cos(ReferenceLeadAngle_gamma));
        }
    }

    /// <summary>
    /// Результаты расчета нагрузок на червячной передаче
    /// </summary>
    class GloboidForcesResult
    {
        /// <summary>
        /// Тангенциальная сила на глобоидном червячном колесе
        /// </summary>
        public double TangentionalForce_Wt2 { get; set; }

        /// <summary>
        /// Радиальная сила на глобоидном червячном колесе
        /// </summary>
        public double SeporatingForce_Ws2 { get; set; }

        /// <summary>
        /// Осевая сила (сила упора) на глобоидном червячном колесе
        /// </summary>
        public double ThrustForce_Wa2 { get; set; }

        /// <summary>
        /// Изгибающий момент в червяке
        /// </summary>
        public double WormShaftBendingMoment_M { get; set; }

        /// <summary>
        /// Напряжения изгиба в валу червяка
        /// </summary>
        public double WormBendingSress_Sb { get; set; }

        /// <summary>
        /// Пара значений крутящих моментов в паре сопряжения
        /// </summary>
        public WormDoublePair Torque_T { get; set; } = new WormDoublePair();

        /// <summary>
        /// Пара значенй мощностей в паре сопряжения
        /// </summary>
        public WormDoublePair Power_P { get; set; } = new WormDoublePair();

        /// <summary>
        /// Пара значений частот вращения в паре сопряжения
        /// </summary>
        public WormDoublePair RotationalSpeed_n { get; set; } = new WormDoublePair();

        /// <summary>
        /// Расстояние точки приложения нагрузки от двух краев контакта зубьев
        /// </summary>
        public WormDoublePair RelativeLoadOffset { get; set; } = new WormDoublePair();

        /// <summary>
        /// Осевая сила в зацеплении со стороны шестерни и колеса
        /// </summary>
        public WormDoublePair AxialForce_Fxm { get; set; } = new WormDoublePair();

        /// <summary>
        /// Радиальная сила в зацеплении со стороны шестерни и колеса
        /// </summary>
        public WormDoublePair RadialForce_Frm { get; set; } = new WormDoublePair();

        /// <summary>
        /// Корректны ли результаты расчета
        /// </summary>
        public bool AreResultsValid { get; set; } = true;
    }
}
