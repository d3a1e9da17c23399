/*
 * Computes the intermediate tooth-root geometry for bending of a bevel gear pair: E, G, H, the
 * angle ϑ, root chord, fillet radius, load and profile angles, bending arm and the qs notch value.
 * It also computes nominal, actual and permissible contact and bending stresses with their safety
 * factors, and the cycle count or running time each gear can bear. The root-form helpers are
 * static and chained: E feeds H, G and H feed a secant solve for ϑ, and ϑ feeds the chord, fillet
 * radius and bending arm, so that order must be kept. Stress formulas are evaluated only for
 * MethodB1 and yield 0 for any other switch value. The resource methods search for the cycle count
 * where the cycle-dependent permissible stress meets the actual stress; the output classes only
 * hold values in pinion/wheel pairs and drive/coast sides.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    partial class BevelStandardOperationalСharacteristicsIso
    {
        // Класс для промежуточных параметров изгибной прочности
        internal partial class BendingStressParametrs
        {
            // Для одной из сторон контакта
            internal partial class BySideParameters
            {
                // коэффициент YFA
                public BevelDoublePair YFAFactor { get; set; } = new BevelDoublePair();
                // коэффициент YSa
                public BevelDoublePair YSaFactor { get; set; } = new BevelDoublePair();
                // параметры для расчетов YFA
                public YFAFactorParameters YFAFactorParam { get; set; } = new YFAFactorParameters();
                // параметры для расчетов YSa
                public YSaFactorParameters YSaFactorParam { get; set; } = new YSaFactorParameters();
                // коэффициент YDeltaRelT
                public BevelDoublePair YDeltaRelTFactor { get; set; } = new BevelDoublePair();

                // Параметры для расчетов YFA
                internal class YFAFactorParameters
                {
                    // Параметр E
                    public BevelDoublePair EParam { get; set; } = new BevelDoublePair();
                    // Параметр G
                    public BevelDoublePair GParam { get; set; } = new BevelDoublePair();
                    // Параметр H
                    public BevelDoublePair HParam { get; set; } = new BevelDoublePair();
                    // Угол vTheta
                    public BevelDoublePair VThetaParam { get; set; } = new BevelDoublePair();
                    // толщина зуба у корня
                    public BevelDoublePair SFnToothRootChordBySide { get; set; } = new BevelDoublePair();
                    // радиус галтели
                    public BevelDoublePair RoFFilletRadius { get; set; } = new BevelDoublePair();
                    // угол gammaAAngle
                    public BevelDoublePair GammaAAngle { get; set; } = new BevelDoublePair();
                    // нагрузочный угол alfaAnAngle
                    public BevelDoublePair AlfaAnAngle { get; set; } = new BevelDoublePair();
                    // профильный угол alfaFanAngle
                    public BevelDoublePair AlfaFanAngle { get; set; } = new BevelDoublePair();
                    // плечо изгиба hFabendingMomentArm
                    public BevelDoublePair HFabendingMomentArm { get; set; } = new BevelDoublePair();
                    // Вспомогательная величина E
                    public static double EParamCalc(double maenNormalModule, double filletRadiusCoefficient, double alfaEAngle, double basicCrownGearDedendumFactor, double xsmThicknessModification)
                    {
                        // The value is used as a length, not a ratio: GParamCalc divides it by the
                        // module, and QsParamMeanNormalModule5 passes the fillet radius scaled to
                        // module 5.
                        double rhoaPitch = filletRadiusCoefficient;
                        // Held at zero, so the subtracted term in the last bracket drops out and E
                        // depends only on the module, thickness modification, dedendum and fillet
                        // radius.
                        double halfSpacingAngle = 0.0;
                        // высота ножки basicCrownGearDedendumFactor*m
                        double hfmBasicCrownGearDedendumFactor = basicCrownGearDedendumFactor * maenNormalModule;
                        // E = (π/4 − xsm)·m − hfm·tan αE − ρ(1 − sin αE)/cos αE. Example with m =
                        // 5, xsm = 0, dedendum factor 1.25, ρ = 1.25 and αE = 20°: 3.927 −
                        // 6.25·0.364 − 1.25·0.658/0.940 ≈ 3.927 − 2.275 − 0.875 ≈ 0.777.
                        double eParCalc = (Math.PI / 4.0 - xsmThicknessModification) * maenNormalModule - hfmBasicCrownGearDedendumFactor * Math.Tan(alfaEAngle) - (rhoaPitch * (1.0 - Math.Sin(alfaEAngle)) - halfSpacingAngle) / Math.Cos(alfaEAngle);

                        return eParCalc;
                    }

                    // Вспомогательная величина G
                    public static double GParamCalc(double maenNormalModule, double filletRadiusCoefficient, double basicCrownGearDedendumFactor, double xhmProfileShiftCoeff)
                    {
                        double rhoaPitch = filletRadiusCoefficient;
                        // высота ножки basicCrownGearDedendumFactor*m
                        double hfmBasicCrownGearDedendumFactor = basicCrownGearDedendumFactor * maenNormalModule;
                        // G = ρ/m − hfm/m + xhm, a dimensionless value. With ρ = 1.25, m = 5,
                        // dedendum factor 1.25 and xhm = 0 it is 0.25 − 1.25 = −1.0. The same m
                        // must be used here as in E and in the later formulas.
                        return rhoaPitch / maenNormalModule - hfmBasicCrownGearDedendumFactor / maenNormalModule + xhmProfileShiftCoeff;

                    }

                    // Вспомогательная величина H
                    public static double HParamCalc(double maenNormalModule, double zvnTeethNumberNormalVirtual, double eParam)
                    {
                        // H = 2/zvn * (pi/2 - E/m) - pi/3. It depends on E, so E must be computed
                        // first.
                        return 2.0 / zvnTeethNumberNormalVirtual * (Math.PI / 2.0 - eParam / maenNormalModule) - Math.PI / 3.0;
                    }

                    // Уравнение для расчета параметра VTheta для любого параметра VThetaParam
                    public static double VThetaParamEquation(double zvnTeethNumberNormalVirtual, double gParam, double hParam, double vThetaParam)
                    {
                        // Residual of the fixed-point form ϑ = 2G·tan ϑ / zvn − H. It is zero at
                        // the wanted angle, and VThetaParamCalc drives it toward zero. The angle
                        // is in radians, because Math.Tan takes radians.
                        return vThetaParam - (2.0 * gParam * Math.Tan(vThetaParam) / zvnTeethNumberNormalVirtual - hParam);
                    }

                    // Метод секущих для расчета VTheta
                    public static double VThetaParamCalc(double zvnTeethNumberNormalVirtual, double gParam, double hParam)
                    {
                        // Size of the iterate history. The loop stops at index n − 2, so at most
                        // 997 secant steps run after the two starting points.
                        int n = 1000;
                        // The loop ends once |f(ϑ)| at the newest iterate is at or below this
                        // tolerance.
                        double errorValue = 0.00000001;
                        // Start at π/6 rad (30°). Every restart value below is a fraction or
                        // multiple of this start.
                        double v0 = Math.PI / 6;
                        double h = v0 / 100.0;
                        // Set above the tolerance so the loop body runs at least once.
                        double error = 1.0;
                        // The secant method needs two points. The second comes from a one-sided
                        // difference slope m over the step h = v0/100 taken at v0.
                        double m = (VThetaParamEquation(zvnTeethNumberNormalVirtual, gParam, hParam, v0) - VThetaParamEquation(zvnTeethNumberNormalVirtual, gParam, hParam, v0 + h)) / h;

                        // Declared outside the loop because the return reads v[i − 1] after the
                        // loop ends.
                        int i;
                        // Holds the whole iterate history, although each step uses only the last
                        // two entries.
                        double[] v = new double[n];
                        // Counts restarts after a non-positive iterate. It picks the restart value
                        // and caps restarts at 40.
                        double k = 1.0;
                        v[0] = v0;
                        v[1] = v[0] - VThetaParamEquation(zvnTeethNumberNormalVirtual, gParam, hParam, v[0]) / m;

                        // Stops on convergence or when i passes n − 2. Each pass increments i
                        // after the body, so on a normal exit the newest iterate sits at i − 1.
                        for (i = 2; error > errorValue && i <= n - 2; i++)
                        {
                            // The new point is where the line through the last two residuals
                            // crosses zero. The residual is re-evaluated here rather than cached,
                            // so each step costs several calls to VThetaParamEquation.
                            v[i] = v[i - 1] - VThetaParamEquation(zvnTeethNumberNormalVirtual, gParam, hParam, v[i - 1]) * (v[i - 1] - v[i - 2]) / (VThetaParamEquation(zvnTeethNumberNormalVirtual, gParam, hParam, v[i - 1]) - VThetaParamEquation(zvnTeethNumberNormalVirtual, gParam, hParam, v[i - 2]));
                            // Convergence is judged by the residual at the new point, not by the
                            // change in ϑ between iterates.
                            error = Math.Abs(VThetaParamEquation(zvnTeethNumberNormalVirtual, gParam, hParam, v[i]));
                            // A non-positive angle is rejected and replaced by a new start near
                            // v0, which keeps the search to positive angles.
                            if (v[i] <= 0)
                            {
                                if (k <= 20)
                                {
                                    // Restarts 1–20 step downward from v0 in v0/30 steps. k = 1
                                    // gives 0.5236·29/30 ≈ 0.506 rad, and k = 20 gives v0/3 ≈
                                    // 0.175 rad.
                                    v[i] = v0 - v0 / 30 * k;
                                    k += 1;
                                }
                                else if (k > 20 && k <= 40)
                                {
                                    // Restarts 21–40 step upward. k = 21 gives v0·31/30 ≈ 0.541
                                    // rad, and k = 40 gives v0·50/30 ≈ 0.873 rad.
                                    v[i] = v0 + v0 / 30 * (k - 20);
                                    k += 1;
                                }
                                else
                                {
                                    // After 40 restarts the search gives up. v0 is written at i −
                                    // 1, and the break skips the increment, so the method returns
                                    // π/6.
                                    v[i - 1] = v0;
                                    break;
                                }
                            }
                        }
                        // On a normal exit i is one past the last computed index; on the break
                        // path v[i − 1] holds v0.
                        return v[i - 1];
                    }

                    // Корневая хорда
                    public static double SFnToothRootChordBySideCalc(double maenNormalModule, double filletRadiusCoefficient, double zvnTeethNumberNormalVirtual, double gParam, double vThetaParam)
                    {
                        // радиус галтели
                        double filletRadiusCoefficientaPitch = filletRadiusCoefficient;
                        // sFn = m·zvn·sin(π/3 − ϑ) + √3·m·(G/cos ϑ − ρ/m). The result is a length
                        // in the units of m and ρ, and it needs G and ϑ from the same gear and
                        // module.
                        return maenNormalModule * zvnTeethNumberNormalVirtual * Math.Sin(Math.PI / 3.0 - vThetaParam) + maenNormalModule * Math.Sqrt(3.0) * (gParam / Math.Cos(vThetaParam) - filletRadiusCoefficientaPitch / maenNormalModule);
                    }

                    // Радиус галтели
                    public static double RoFFilletRadiusCalc(double maenNormalModule, double filletRadiusCoefficient, double zvnTeethNumberNormalVirtual, double gParam, double vThetaParam)
                    {
                        // радиус галтели
                        double filletRadiusCoefficientMe = filletRadiusCoefficient;
                        // ρF = ρ + 2G²·m / (cos ϑ·(zvn·cos²ϑ − 2G)). Example with G = −1, m = 5, ϑ
                        // = 0.5 rad, zvn = 30 and ρ = 1.25: the denominator is 0.8776·(23.10 + 2)
                        // ≈ 22.03, so ρF ≈ 1.25 + 10/22.03 ≈ 1.70.
                        return filletRadiusCoefficientMe + 2.0 * gParam * gParam * maenNormalModule / (Math.Cos(vThetaParam) * (zvnTeethNumberNormalVirtual * Math.Pow(Math.Cos(vThetaParam), 2) - 2.0 * gParam));
                    }

                    // Нагрузочный угол
                    public static double AlfaAnAngleCalc(double dvbnBaseDiameterNormalVirtual, double dvanTipDiameterNormalVirtual)
                    {
                        // Example: base diameter 90 and tip diameter 100 give acos(0.9) ≈ 0.451
                        // rad. A ratio above 1 makes Math.Acos return NaN, which then spreads into
                        // γa, αFan and the bending arm.
                        return Math.Acos(dvbnBaseDiameterNormalVirtual / dvanTipDiameterNormalVirtual);
                    }

                    // Угол gammaAAngle
                    public static double GammaAAngleCalc(double zvnTeethNumberNormalVirtual, double alfaAnAngle, double alfaEAngle, double xhmProfileShiftCoeff, double xsmThicknessModification)
                    {
                        // γa = (π/2 + 2(xhm·tan αE + xsm))/zvn plus Inv.CalculateInv at αE minus
                        // Inv.CalculateInv at αAn. αAn must already have been computed by
                        // AlfaAnAngleCalc.
                        return 1.0 / zvnTeethNumberNormalVirtual *
                               (Math.PI / 2.0 +
                                2.0 * (xhmProfileShiftCoeff * Math.Tan(alfaEAngle) + xsmThicknessModification)) +
                               Inv.CalculateInv(alfaEAngle) -
                               Inv.CalculateInv(alfaAnAngle);
                    }

                    // Профильный угол  αFan
                    public static double AlfaFanAngleCalc(double alfaAnAngle, double gammaAAngle)
                    {
                        // Needs both αAn and γa first. The difference is the angle whose tangent
                        // enters the bending-arm formula.
                        return alfaAnAngle - gammaAAngle;
                    }

                    // Плечо изгибающего момента
                    public static double HFabendingMomentArmCalc(double meanNormalModule, double filletRadiusCoefficient, double zvnTeethNumberNormalVirtual, double dvanTipDiameterNormalVirtual, double gParam, double vThetaParam, double alfaFanAngle, double gammaAAngle)
                    {
                        // радиус галтели
                        double hfaPitch = filletRadiusCoefficient;
                        // hFa = ½m·[(cos γa − sin γa·tan αFan)·dvan/m − zvn·cos(π/3 − ϑ) − G/cos ϑ
                        // + ρ/m]. The local hfaPitch is the fillet radius, and hfaAngle is the arm
                        // length, not an angle. This formula uses G, ϑ, γa and αFan, so it comes
                        // last in the chain.
                        double hfaAngle = 0.5 * meanNormalModule *
                                          ((Math.Cos(gammaAAngle) - Math.Sin(gammaAAngle) * Math.Tan(alfaFanAngle)) *
                                           dvanTipDiameterNormalVirtual / meanNormalModule -
                                           zvnTeethNumberNormalVirtual * Math.Cos(Math.PI / 3.0 - vThetaParam) -
                                           gParam / Math.Cos(vThetaParam) + hfaPitch / meanNormalModule);
                        return hfaAngle;
                    }
                }

                // Параметры для расчетов YSA
                internal class YSaFactorParameters
                {
                    // Относительная толщина зуба в опасном сечении
                    public BevelDoublePair LaParam { get; set; } = new BevelDoublePair();
                    // Относительный коэффициент формы зубчатого колеса для зубчатого колеса с угловым профилем
                    public BevelDoublePair QsParam { get; set; } = new BevelDoublePair();

                    // Относительная толщина зуба в опасном сечении
                    public static double LaParamCalc(double sFnToothRootChord, double hFabendingMomentArm)
                    {
                        // Ratio of root chord to bending arm; both must be lengths for the same
                        // gear and module. A zero arm gives infinity or NaN under double division
                        // instead of an exception.
                        double lParam = sFnToothRootChord / hFabendingMomentArm;
                        return lParam;
                    }

                    // Относительный коэффициент формы зубчатого колеса для зубчатого колеса с угловым профилем
                    public static double QsParamCalc(double sFnToothRootChord, double roFFilletRadius)
                    {
                        // Example: a chord of 10 and a fillet radius of 2 give 2.5, which is kept
                        // as is.
                        double qsParam = sFnToothRootChord / (2.0 * roFFilletRadius);
                        // Clamped to 1..8. A radius of 0.5 with chord 10 gives 10, stored as 8; a
                        // zero radius with a positive chord gives +∞, also stored as 8. A NaN
                        // fails both comparisons and is returned unchanged.
                        if (qsParam < 1) { qsParam = 1; }
                        if (qsParam > 8) { qsParam = 8; }


                        return qsParam;
                    }
                }

                // Функция расчета параметра qs для условия ограничения 5*m
                public static BevelDoublePair QsParamMeanNormalModule5(double meanNormalModule, BevelDoublePair filletRadius, BevelDoublePair meanPitchDiameter, BevelDoublePair pitchAngle, double basicCrownGearDedendumFactor, double linearToothAngleVirtual, double betaVbAngleVirtual, double alfaEAngle, BevelDoublePair xhmProfileShiftCoeff, BevelDoublePair xsmThicknessModification)
                {
                    // Recomputes the root geometry as if the mean normal module were 5, scaling
                    // every length input by 5/mmn, and returns qs for pinion and wheel.
                    BevelDoublePair qParam = new BevelDoublePair();
                    double normalModule = 5;
                    // Scale factor for all lengths. mmn = 2.5 gives 2, so a fillet radius of 0.5
                    // becomes 1.0 and a mean pitch diameter of 50 becomes 100.
                    double maenNormalModuleRelative = normalModule / meanNormalModule;
                    BevelDoublePair rhaPitchRelative = new BevelDoublePair();// радиус галтели
                    rhaPitchRelative.Pinion = filletRadius.Pinion * maenNormalModuleRelative;
                    rhaPitchRelative.Wheel = filletRadius.Wheel * maenNormalModuleRelative;

                    BevelDoublePair meanPitchDiameterM5 = new BevelDoublePair();
                    meanPitchDiameterM5.Pinion = meanPitchDiameter.Pinion * maenNormalModuleRelative;
                    meanPitchDiameterM5.Wheel = meanPitchDiameter.Wheel * maenNormalModuleRelative;

                    // Virtual diameter of each gear at module 5: the scaled mean pitch diameter
                    // divided by the cosine of that gear's pitch angle.
                    BevelDoublePair diameterVirtualM5 = new BevelDoublePair
                    {
                        Pinion = meanPitchDiameterM5.Pinion / Math.Cos(pitchAngle.Pinion),
                        Wheel = meanPitchDiameterM5.Wheel / Math.Cos(pitchAngle.Wheel)
                    };

                    // Pinion virtual tooth count, dv·cos(linearToothAngleVirtual)/5. The wheel
                    // count is passed on only as its ratio to the pinion count.
                    double zvnTeethNumberNormalVirtualPinion = diameterVirtualM5.Pinion / (normalModule / Math.Cos(linearToothAngleVirtual));
                    double zvnTeethNumberVirtualRelative = diameterVirtualM5.Wheel / (normalModule / Math.Cos(linearToothAngleVirtual)) / zvnTeethNumberNormalVirtualPinion;

                    // The pair returned here supplies the zvn used in every per-gear call below.
                    BevelDoublePair zvnTeethNumberNormalVirtual =
                        AdditionalVirtualParameters.ZvnTeethNumberNormalVirtualCalc(zvnTeethNumberNormalVirtualPinion, linearToothAngleVirtual, betaVbAngleVirtual,
                            zvnTeethNumberVirtualRelative);

                    // Pinion and wheel run the same chain: E, then G, then H, then ϑ, then fillet
                    // radius. Module 5 is passed in place of the real module throughout.
                    BevelDoublePair eParam = new BevelDoublePair();
                    BevelDoublePair gParam = new BevelDoublePair();
                    BevelDoublePair hParam = new BevelDoublePair();
                    BevelDoublePair vThetaParam = new BevelDoublePair();
                    // Despite its name, this holds the fillet radius from RoFFilletRadiusCalc,
                    // which becomes the divisor in the qs ratio.
                    BevelDoublePair hfaPitch = new BevelDoublePair();
                    // Параметры для расчетов YFA шестерни
                    eParam.Pinion = YFAFactorParameters.EParamCalc(normalModule, rhaPitchRelative.Pinion, alfaEAngle,
                        basicCrownGearDedendumFactor,
                        xsmThicknessModification.Pinion);

                    gParam.Pinion = YFAFactorParameters.GParamCalc(normalModule, rhaPitchRelative.Pinion, basicCrownGearDedendumFactor,
                        xhmProfileShiftCoeff.Pinion);

                    hParam.Pinion = YFAFactorParameters.HParamCalc(normalModule, zvnTeethNumberNormalVirtual.Pinion,
                        eParam.Pinion);
                    // The ϑ solve needs G and H from the lines above, and H in turn needs E.
                    vThetaParam.Pinion = YFAFactorParameters.VThetaParamCalc(zvnTeethNumberNormalVirtual.Pinion,
                        gParam.Pinion, hParam.Pinion);
                    hfaPitch.Pinion = YFAFactorParameters.RoFFilletRadiusCalc(normalModule, rhaPitchRelative.Pinion,
                        zvnTeethNumberNormalVirtual.Pinion, gParam.Pinion, vThetaParam.Pinion);

                    // Параметры для расчетов YFA колеса
                    eParam.Wheel = YFAFactorParameters.EParamCalc(normalModule, rhaPitchRelative.Wheel, alfaEAngle,
                        basicCrownGearDedendumFactor, xsmThicknessModification.Wheel);
                    gParam.Wheel = YFAFactorParameters.GParamCalc(normalModule, rhaPitchRelative.Wheel, basicCrownGearDedendumFactor,
                        xhmProfileShiftCoeff.Wheel);
                    hParam.Wheel = YFAFactorParameters.HParamCalc(normalModule, zvnTeethNumberNormalVirtual.Wheel,
                        eParam.Wheel);
                    vThetaParam.Wheel = YFAFactorParameters.VThetaParamCalc(zvnTeethNumberNormalVirtual.Wheel,
                        gParam.Wheel, hParam.Wheel);
                    hfaPitch.Wheel = YFAFactorParameters.RoFFilletRadiusCalc(normalModule, rhaPitchRelative.Wheel,
                        zvnTeethNumberNormalVirtual.Wheel, gParam.Wheel, vThetaParam.Wheel);


                    // Root chord per gear at module 5, built from the same G and ϑ as the fillet
                    // radius.
                    BevelDoublePair sFnBendingRoot = new BevelDoublePair();
                    // Толщина зуба у корня в опасном сечении
                    sFnBendingRoot.Pinion = YFAFactorParameters.SFnToothRootChordBySideCalc(normalModule, rhaPitchRelative.Pinion,
                        zvnTeethNumberNormalVirtual.Pinion, gParam.Pinion,
                        vThetaParam.Pinion);

                    sFnBendingRoot.Wheel = YFAFactorParameters.SFnToothRootChordBySideCalc(normalModule, rhaPitchRelative.Wheel,
                        zvnTeethNumberNormalVirtual.Wheel, gParam.Wheel,
                        vThetaParam.Wheel);

                    // qs = chord / (2·fillet radius), clamped to 1..8 inside QsParamCalc.
                    qParam.Pinion = YSaFactorParameters.QsParamCalc(sFnBendingRoot.Pinion,
                        hfaPitch.Pinion);

                    qParam.Wheel = YSaFactorParameters.QsParamCalc(sFnBendingRoot.Wheel,
                        hfaPitch.Wheel);

                    return qParam;
                }
            }
        }

        // Класс для расчета напряжений
        internal class CalculationStresses
        {
            /// <summary>
            /// Results for one flank side: contact and bending stresses, each with its permissible
            /// value and safety factor, held for pinion and wheel.
            /// </summary>
            internal class BySideStress
            {
                // Контактное напряжение
                public BevelDoublePair SigmaH0ContactStress { get; set; } = new BevelDoublePair();

                // Дополнительное динамическое контактное напряжение 
                public BevelDoublePair SigmaHContactStress { get; set; } = new BevelDoublePair();

                // The permissible contact stress
                public BevelDoublePair SigmaHPPermissibleContactStress { get; set; } = new BevelDoublePair();
                /// <summary>
                /// Contact safety factor. SHSafetyFactorContactStressCalc computes it as
                /// permissible over actual stress, so a value below 1 means the actual stress
                /// exceeds the permissible one.
                /// </summary>
                public BevelDoublePair SHSafetyFactorContactStress { get; set; } = new BevelDoublePair();

                // The nominal bending stress
                public BevelDoublePair SigmaF0BendingStress { get; set; } = new BevelDoublePair();
                // The actual bending stress
                public BevelDoublePair SigmaFBendingStress { get; set; } = new BevelDoublePair();

                // The permissible bending stress
                public BevelDoublePair SigmaFPPermissibleBendingStress { get; set; } = new BevelDoublePair();
                /// <summary>
                /// Bending safety factor. SFSafetyFactorBendingStressCalc computes it as
                /// permissible over actual bending stress, read the same way as the contact factor.
                /// </summary>
                public BevelDoublePair SFSafetyFactorBendingStress { get; set; } = new BevelDoublePair();
            }

            // Напряжение на рабочей стороне
            public BySideStress DriveSide { get; set; } = new BySideStress();

            // Напряжение на холостой стороне
            public BySideStress CoastSide { get; set; } = new BySideStress();

            // Контактное напряжение для одной из сторон зуба
            public static double SigmaH0ContactStressCalc(BevelMethodBSwitch bevelMethodB, double fnNominalNormalForceVirtual, double lbMiddleContactLineLength, double roRelRelativeCurvatureRadius, double zMBFactor, double zLSFactor, double zEFactor, double zKFactor)
            {
                // Only MethodB1 is evaluated. Any other switch value yields 0, and that 0 feeds
                // into the stresses and safety factors that follow.
                switch (bevelMethodB)
                {
                    // σH0 = √(Fn / (lb·ρrel))·ZM-B·ZLS·ZE·ZK. A zero contact length or curvature
                    // radius gives infinity or NaN rather than an exception.
                    case BevelMethodBSwitch.MethodB1:
                        return Math.Sqrt(fnNominalNormalForceVirtual / (lbMiddleContactLineLength * roRelRelativeCurvatureRadius)) * zMBFactor * zLSFactor * zEFactor * zKFactor;
                    default:
                        return 0.0;
                }
            }

            // Дополнительное динамическое контактное напряжение 
            public static double SigmaHContactStressCalc(BevelMethodBSwitch bevelMethodB, double sigmaH0ContactStress, double kADynamicFactor, double kvDynamicFactor, double kHBetaDynamicFactor, double kHAlfaDynamicFactor)
            {
                switch (bevelMethodB)
                {
                    case BevelMethodBSwitch.MethodB1:
                        // The load factors enter under a square root. Example: σH0 = 1000 with KA
                        // 1.25, Kv 1.1, KHβ 1.5 and KHα 1.2 gives √2.475 ≈ 1.573, so σH ≈ 1573.
                        // The bending stress below uses its factors without a root.
                        return
                            sigmaH0ContactStress *
                            Math.Sqrt(kADynamicFactor * kvDynamicFactor * kHBetaDynamicFactor * kHAlfaDynamicFactor);
                    default:
                        return 0.0;
                }
            }

            /// <summary>
            /// Permissible contact stress: σHlim times the seven factors passed after it. ZNT is
            /// the one that ContactStressDifferent varies with the cycle count.
            /// </summary>
            public static double SigmaHPPermissibleContactStressCalc(BevelMethodBSwitch bevelMethodB, double sigmaHlim, double zNTFactor, double zXFactor, double zLFactor, double zVFactor, double zRFactor, double zWFactor, double zHypFactor)
            {
                switch (bevelMethodB)
                {
                    case BevelMethodBSwitch.MethodB1:
                        return sigmaHlim * zNTFactor * zXFactor * zLFactor * zVFactor * zRFactor * zWFactor * zHypFactor;
                    default:
                        return 0.0;
                }
            }

            /// <summary>
            /// Permissible over actual: 1200 over 1000 gives 1.2. An actual stress of 0 makes the
            /// double division return infinity or NaN instead of throwing.
            /// </summary>
            public static double SHSafetyFactorContactStressCalc(BevelMethodBSwitch bevelMethodB, double sigmaHContactStress, double sigmaHPPermissibleContactStress)
            {
                switch (bevelMethodB)
                {
                    case BevelMethodBSwitch.MethodB1:
                        return sigmaHPPermissibleContactStress / sigmaHContactStress;
                    default:
                        return 0.0;
                }
            }

            // The nominal bending stress
            public static double SigmaF0BendingStressCalc(BevelMethodBSwitch bevelMethodB, double fvmtNominalTangentialForceVirtual, double bvFaceWidthVirtual, double meanNormalModule, double yFaFactor, double ySaFactor, double yEpsilonFactor, double yBSFactor, double yLSFactor)
            {
                switch (bevelMethodB)
                {
                    case BevelMethodBSwitch.MethodB1:
                        // σF0 = Fvmt/(bv·mmn)·YFa·YSa·Yε·YBS·YLS. Example: 2000/(20·2.5) = 40;
                        // with YFa 2.5, YSa 1.8 and the others at 1, the result is 180.
                        return fvmtNominalTangentialForceVirtual / (bvFaceWidthVirtual * meanNormalModule) * yFaFactor * ySaFactor * yEpsilonFactor * yBSFactor * yLSFactor;
                    default:
                        return 0.0;
                }
            }

            // The actual bending stress
            public static double SigmaFBendingStressCalc(BevelMethodBSwitch bevelMethodB, double sigmaF0BendingStress, double kADynamicFactor, double kvDynamicFactor, double kFBetaDynamicFactor, double kFAlfaDynamicFactor)
            {
                switch (bevelMethodB)
                {
                    case BevelMethodBSwitch.MethodB1:
                        // The load factors multiply in directly here, not under a root as for
                        // contact. Example: 180 with 1.25·1.1·1.5·1.2 = 2.475 gives 445.5.
                        return sigmaF0BendingStress * kADynamicFactor * kvDynamicFactor * kFBetaDynamicFactor * kFAlfaDynamicFactor;
                    default:
                        return 0.0;
                }
            }

            // The permissible bending stress
            public static double SigmaFPPermissibleBendingStressCalc(BevelMethodBSwitch bevelMethodB, double sigmaFlim, double ySTFactor, double yNTFactor, double yDeltaRelTFactor, double yRRelTFactor, double yXFactor)
            {
                switch (bevelMethodB)
                {
                    case BevelMethodBSwitch.MethodB1:
                        // σFlim times the five factors after it. YNT is the one that
                        // BendingStressDifferent varies with the cycle count.
                        return sigmaFlim * ySTFactor * yNTFactor * yDeltaRelTFactor * yRRelTFactor * yXFactor;
                    default:
                        return 0.0;

                }
            }

            /// <summary>
            /// Bending safety factor, permissible over actual, with the same zero-divisor behaviour
            /// as the contact version.
            /// </summary>
            public static double SFSafetyFactorBendingStressCalc(BevelMethodBSwitch bevelMethodB, double sigmaFBendingStress, double sigmaFPPermissibleBendingStress)
            {
                switch (bevelMethodB)
                {
                    case BevelMethodBSwitch.MethodB1:
                        return sigmaFPPermissibleBendingStress / sigmaFBendingStress;
                    default:
                        return 0.0;
                }
            }
        }

        // Класс для расчетов ресурса передачи
        internal class CalculationResource
        {
            // Число циклов нагрузки
            public static BevelDoublePair CyclesNumberToWorkResource(double gearRatio, double rotationalSpeedPinion, BevelDoublePair cyclesNumber)
            {
                // Converts cycle counts to running time. The pinion runs at its own speed and the
                // wheel at speed/gearRatio, with 60 × speed cycles per time unit, rounded up.
                // Example: 1e7 cycles at 1000 give 166.7, so 167 for the pinion; with ratio 2 the
                // wheel gets 333.3, so 334. A speed of 0 yields infinity.
                return new BevelDoublePair
                {
                    Pinion = Math.Ceiling((cyclesNumber.Pinion) / (60.0 * rotationalSpeedPinion)),
                    Wheel = Math.Ceiling((cyclesNumber.Wheel) / (60.0 * rotationalSpeedPinion / gearRatio))
                };
            }

            // Контактная прочность
            public static double ContactStressResource(BevelMethodBSwitch bevelMethodB, double sigmaHlim, double zXFactor, double zLFactor, double zVFactor, double zRFactor, double zWFactor, double zHypFactor, double sigmaHContactStress, IsoPitsPermissible isoPitsPermissible, IsoMaterialsAbbreviation materialsAbbreviation, bool haveFatigueStressLimit, double sHContact, double inputCyclesNumber)
            {
                // Life-limit check: the margin σHP − σH at 1e10 cycles. If the material has a
                // fatigue limit and the margin is still non-negative there, life counts as
                // unlimited and the sentinel 1e11 is returned.
                double restabilisator = ContactStressDifferent(bevelMethodB, sigmaHlim, zXFactor, zLFactor, zVFactor, zRFactor, zWFactor, zHypFactor, sigmaHContactStress, isoPitsPermissible, materialsAbbreviation, haveFatigueStressLimit, 1e10);
                // Margin at a single cycle. If even that is not positive, the gear fails at once
                // and 0 is returned.
                double differenceYcoordnate = ContactStressDifferent(bevelMethodB, sigmaHlim, zXFactor, zLFactor, zVFactor, zRFactor, zWFactor, zHypFactor, sigmaHContactStress, isoPitsPermissible, materialsAbbreviation, haveFatigueStressLimit, 1);
                if (haveFatigueStressLimit && restabilisator >= 0)
                {
                    return 1e11;
                }
                if (differenceYcoordnate <= 0)
                {
                    return 0;
                }

                // Both lists record every probed point, one per iteration, kept in step with index
                // i.
                List<double> differenceFunctionValue = new List<double>();
                List<double> cyclesNumberFunctionValue = new List<double>();
                // Search state. signFactor is the direction (+1 up, −1 down), the step is
                // inputCyclesNumber / decimalOrderFactor, and restabilisationCounter counts steps
                // with no change in |margin|.
                double signFactor = 1;
                double decimalOrderFactor = 10;
                double iterationCycleStep;
                double restabilisate = 0;
                double returnDifferenceFZero = 0;
                int restabilisationCounter = 0;

                // The walk starts from the caller's cycle count, not from 1 or 1e10.
                cyclesNumberFunctionValue.Add(inputCyclesNumber);
                differenceFunctionValue.Add(ContactStressDifferent(bevelMethodB, sigmaHlim, zXFactor, zLFactor, zVFactor, zRFactor, zWFactor, zHypFactor, sigmaHContactStress, isoPitsPermissible, materialsAbbreviation, haveFatigueStressLimit, cyclesNumberFunctionValue[0]));
                int iterationCounter = 1000000;
                for (int i = 1; i <= iterationCounter; i++)
                {
                    // Step size. With inputCyclesNumber = 1e6 it starts at 1e5 and becomes 1e4,
                    // 1e3 and so on after each refinement.
                    iterationCycleStep = Math.Floor(inputCyclesNumber / decimalOrderFactor);
                    // A zero step becomes 1, so the search still moves for small inputs; for
                    // example, an input of 5 with factor 10 steps by 1.
                    if (iterationCycleStep == 0) { iterationCycleStep = 1; }
                    cyclesNumberFunctionValue.Add(cyclesNumberFunctionValue[i - 1] + signFactor * iterationCycleStep);
                    differenceFunctionValue.Add(ContactStressDifferent(bevelMethodB, sigmaHlim, zXFactor, zLFactor, zVFactor, zRFactor, zWFactor, zHypFactor, sigmaHContactStress, isoPitsPermissible, materialsAbbreviation, haveFatigueStressLimit, cyclesNumberFunctionValue[i]));

                    // The walk seeks |margin| shrinking toward the crossing. If |margin| grows by
                    // at least 0.0001, or the count goes negative, the last step went the wrong
                    // way or overshot.
                    if ((Math.Abs(differenceFunctionValue[i]) >= Math.Abs(differenceFunctionValue[i - 1]) + 0.0001) || (cyclesNumberFunctionValue[i] < 0))
                    {
                        // At the smallest step, the previous point is the closest one found, so it
                        // becomes the result.
                        if (iterationCycleStep == 1)
                        {
                            restabilisate = cyclesNumberFunctionValue[i - 1];
                            returnDifferenceFZero = differenceFunctionValue[i - 1];
                            break;
                        }
                        else
                        {
                            // Otherwise the direction is reversed. The step is refined tenfold
                            // only from the second iteration on and only for a positive count, so
                            // a wrong first guess or a negative probe only flips the direction.
                            signFactor = -signFactor;
                            if (i > 1 && cyclesNumberFunctionValue[i] > 0)
                            {
                                decimalOrderFactor *= 10;
                            }
                        }
                    }

                    // If the iteration cap is reached without a break, the last point is kept and
                    // the loop ends on its own condition.
                    if (i == iterationCounter)
                    {
                        restabilisate = cyclesNumberFunctionValue[i];
                        returnDifferenceFZero = differenceFunctionValue[i];
                    }

                    // Counts at or above 1e10 are clamped to 1e10, and the search stops.
                    if (cyclesNumberFunctionValue[i] >= 1e10)
                    {
                        restabilisate = 1e10;
                        returnDifferenceFZero = differenceFunctionValue[i];
                        break;
                    }

                    // On flat stretches, where ZNT does not change with the count, |margin| stays
                    // the same. Every tenth such step (the counter is not reset by changing steps)
                    // enlarges the step tenfold to cross the stretch faster.
                    if (Math.Abs(differenceFunctionValue[i]) == Math.Abs(differenceFunctionValue[i - 1]))
                    {
                        restabilisationCounter++;
                        if (restabilisationCounter == 10)
                        {
                            decimalOrderFactor *= 0.1;
                            restabilisationCounter = 0;
                        }
                    }
                }

                // If the best point still has a margin at or below −0.01 and the safety factor is
                // below 1, the result falls back to the input count scaled by that factor. For
                // example, 1e6 cycles with SH 0.8 give 8e5.
                if (returnDifferenceFZero <= -0.01 && sHContact < 1)
                {
                    return inputCyclesNumber * (sHContact);
                }

                return restabilisate;
            }

            // Контактное напряжение
            public static double ContactStressDifferent(BevelMethodBSwitch bevelMethodB, double sigmaHlim, double zXFactor, double zLFactor, double zVFactor, double zRFactor, double zWFactor, double zHypFactor, double sigmaHContactStress, IsoPitsPermissible isoPitsPermissible, IsoMaterialsAbbreviation materialsAbbreviation, bool haveFatigueStressLimit, double loadCyclesNumber)
            {
                // ZNT at the probed cycle count. The first argument is false here, and the other
                // inputs pass straight through.
                double zNTFactor =
                    BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.ZNTFactorCalc(false,
                        isoPitsPermissible, materialsAbbreviation, loadCyclesNumber,
                        haveFatigueStressLimit);

                // Margin = permissible − actual stress. It is positive while the gear still holds
                // at loadCyclesNumber and zero at the sought life. For a non-MethodB1 switch the
                // permissible part is 0, so the margin is −σH.
                return CalculationStresses.SigmaHPPermissibleContactStressCalc(bevelMethodB, sigmaHlim, zNTFactor, zXFactor, zLFactor, zVFactor, zRFactor, zWFactor, zHypFactor) - sigmaHContactStress;
            }

            // Изгибная прочность
            public static double BendingStressResource(BevelMethodBSwitch bevelMethodB, double sigmaFlim, double ySTFactor, double yDeltaRelTFactor, double yRRelTFactor, double yXFactor, double sigmaFBendingStress, IsoMaterialsAbbreviation materialsAbbreviation, bool haveFatigueStressLimit, double sFBending, double inputCyclesNumber)
            {
                // Same search as ContactStressResource, applied to the bending margin σFP − σF and
                // the bending safety factor. The thresholds, step rules and the results 0, 1e10
                // and 1e11 are identical.
                double restabilisator = BendingStressDifferent(bevelMethodB, sigmaFlim, ySTFactor, yDeltaRelTFactor, yRRelTFactor, yXFactor, sigmaFBendingStress,
                           materialsAbbreviation, haveFatigueStressLimit, 1e10);
                double differenceYcoordnate = BendingStressDifferent(bevelMethodB, sigmaFlim, ySTFactor, yDeltaRelTFactor, yRRelTFactor, yXFactor, sigmaFBendingStress,
                           materialsAbbreviation, haveFatigueStressLimit, 1);
                if (haveFatigueStressLimit && restabilisator >= 0)
                {
                    return 1e11;
                }
                if (differenceYcoordnate <= 0)
                {
                    return 0;
                }

                List<double> differenceFunctionValue = new List<double>();
                List<double> cyclesNumberFunctionValue = new List<double>();
                double signFactor = 1;
                double decimalOrderFactor = 10;
                double iterationCycleStep;
                double restabilisate = 0;
                double returnDifferenceFZero = 0;
                int restabilisationCounter = 0;
                cyclesNumberFunctionValue.Add(inputCyclesNumber);

                differenceFunctionValue.Add(BendingStressDifferent(bevelMethodB, sigmaFlim, ySTFactor, yDeltaRelTFactor, yRRelTFactor, yXFactor, sigmaFBendingStress,
                           materialsAbbreviation, haveFatigueStressLimit, cyclesNumberFunctionValue[0]));
                int iterationCounter = 1000000;

                for (int i = 1; i <= iterationCounter; i++)
                {
                    // Step rule as in the contact search: inputCyclesNumber / decimalOrderFactor,
                    // floored, with a zero step raised to 1.
                    iterationCycleStep = Math.Floor(inputCyclesNumber / decimalOrderFactor);
                    if (iterationCycleStep == 0) { iterationCycleStep = 1; }
                    cyclesNumberFunctionValue.Add(cyclesNumberFunctionValue[i - 1] + signFactor * iterationCycleStep);
                    differenceFunctionValue.Add(BendingStressDifferent(bevelMethodB, sigmaFlim, ySTFactor, yDeltaRelTFactor, yRRelTFactor, yXFactor,
                        sigmaFBendingStress,
                        materialsAbbreviation, haveFatigueStressLimit, cyclesNumberFunctionValue[i]));
                    // Wrong-direction or negative-count test, using the same 0.0001 tolerance as
                    // the contact search.
                    if ((Math.Abs(differenceFunctionValue[i]) >= Math.Abs(differenceFunctionValue[i - 1]) + 0.0001) || (cyclesNumberFunctionValue[i] < 0))
                    {
                        if (iterationCycleStep == 1)
                        {
                            restabilisate = cyclesNumberFunctionValue[i - 1];
                            returnDifferenceFZero = differenceFunctionValue[i - 1];
                            break;
                        }
                        else
                        {
                            signFactor = -signFactor;
                            if (i > 1 && cyclesNumberFunctionValue[i] > 0)
                            {
                                decimalOrderFactor *= 10;
                            }
                        }
                    }

                    if (i == iterationCounter)
                    {
                        restabilisate = cyclesNumberFunctionValue[i];
                        returnDifferenceFZero = differenceFunctionValue[i];
                    }

                    if (cyclesNumberFunctionValue[i] >= 1e10)
                    {
                        restabilisate = 1e10;
                        returnDifferenceFZero = differenceFunctionValue[i];
                        break;
                    }

                    if (Math.Abs(differenceFunctionValue[i]) == Math.Abs(differenceFunctionValue[i - 1]))
                    {
                        restabilisationCounter++;
                        if (restabilisationCounter == 10)
                        {
                            decimalOrderFactor *= 0.1;
                            restabilisationCounter = 0;
                        }
                    }
                }

                // Same fallback as the contact search: a margin at or below −0.01 with SF below 1
                // returns inputCyclesNumber·SF.
                if (returnDifferenceFZero <= -0.01 && sFBending < 1)
                {
                    return inputCyclesNumber * (sFBending);
                }

                return restabilisate;
            }

            // Изгибное напряжение
            public static double BendingStressDifferent(BevelMethodBSwitch bevelMethodB, double sigmaFlim, double ySTFactor, double yDeltaRelTFactor, double yRRelTFactor, double yXFactor, double sigmaFBendingStress, IsoMaterialsAbbreviation materialsAbbreviation, bool haveFatigueStressLimit, double loadCyclesNumber)
            {
                // YNT at the probed cycle count, the only term of σFP that changes during the
                // search.
                double yNTFactor =
                    BevelStandardOperationalСharacteristicsIso.BendingStressParametrs.YNTFactorCalc(false,
                        materialsAbbreviation, loadCyclesNumber, haveFatigueStressLimit);

                // Bending margin. A non-MethodB1 switch gives −σF, because the permissible part is
                // 0.
                return CalculationStresses.SigmaFPPermissibleBendingStressCalc(bevelMethodB, sigmaFlim, ySTFactor, yNTFactor,
                    yDeltaRelTFactor,
                    yRRelTFactor, yXFactor) - sigmaFBendingStress;
            }
        }

        // Класс для выходных данных
        internal partial class OutputParameters
        {
            // Класс со статическими расчетами коэффициентов
            internal partial class Coefficients
            {
                // Класс для контактной прочности
                internal class ContactStress
                {
                    // Класс для одной из сторон зуба
                    internal class BySideParameters
                    {
                        // выходной параметр KHAlfa
                        public double KHAlfaDynamicFactor { get; set; }
                        // выходной параметр ZMBFactor
                        public double ZMBFactor { get; set; }
                        // выходной параметр ZLSFactor
                        public double ZLSFactor { get; set; }
                        // выходной параметр ZR
                        public BevelDoublePair ZRFactor { get; set; } = new BevelDoublePair();
                        // выходной параметр ZH
                        public double ZHypFactor { get; set; }
                    }

                    // выходной параметр KHBeta
                    public double KHBetaDynamicFactor { get; set; }
                    // выходной параметр единицы твердости
                    public TypeHardnessUnit ConactHardnessUnitPinion { get; set; }
                    /// <summary>
                    /// Wheel counterpart of ConactHardnessUnitPinion.
                    /// </summary>
                    public TypeHardnessUnit ConactHardnessUnitWheel { get; set; }
                    // выходной параметр SigmaHlim
                    public BevelDoublePair SigmaHlim { get; set; } = new BevelDoublePair();
                    // выходной параметр ContactHardness
                    public BevelDoublePair ContactHardness { get; set; } = new BevelDoublePair();
                    // выходной параметр ZX
                    public BevelDoublePair ZXFactor { get; set; } = new BevelDoublePair();
                    // выходной параметр PoissonRatio
                    public BevelDoublePair PoissonRatio { get; set; } = new BevelDoublePair();
                    // выходной параметр ElasticityModulus
                    public BevelDoublePair ElasticityModulus { get; set; } = new BevelDoublePair();
                    // выходной параметр ZK
                    public double ZKFactor { get; set; }
                    // выходной параметр ZE
                    public double ZEFactor { get; set; }
                    // выходной параметр ZL
                    public BevelDoublePair ZLFactor { get; set; } = new BevelDoublePair();
                    // выходной параметр ZV
                    public BevelDoublePair ZVFactor { get; set; } = new BevelDoublePair();
                    // выходной параметр ZW
                    public BevelDoublePair ZWFactor { get; set; } = new BevelDoublePair();
                    // выходной параметр ZNT
                    public BevelDoublePair ZNTFactor { get; set; } = new BevelDoublePair();
                    // выходной параметр DriveSideParam
                    public BySideParameters DriveSide { get; set; } = new BySideParameters();
                    // выходной параметр CoastSideParam
                    public BySideParameters CoastSide { get; set; } = new BySideParameters();
                }

                // Класс для изгибной прочности 
                internal partial class BendingStress
                {
                    // выходной параметр KFBeta
                    public double KFBetaDynamicFactor { get; set; }
                    // выходной параметр единицы твердости
                    public TypeHardnessUnit BendingHardnessUnitPinion { get; set; }
                    /// <summary>
                    /// Wheel counterpart of BendingHardnessUnitPinion.
                    /// </summary>
                    public TypeHardnessUnit BendingHardnessUnitWheel { get; set; }
                }

                // выходной параметр KA
                public double KADynamicFactor { get; set; }
                // выходной параметр KvVirtual
                public BevelDoubleTypeSide KvDynamicFactor { get; set; } = new BevelDoubleTypeSide();

                /// <summary>
                /// Contact-strength coefficients, with per-side values kept in its DriveSide and
                /// CoastSide holders.
                /// </summary>
                public ContactStress ContactStressTab { get; set; } = new ContactStress();

                /// <summary>
                /// Bending-strength coefficients. Here this partial class holds only KFβ and the
                /// two hardness units.
                /// </summary>
                public BendingStress BendingStressTab { get; set; } = new BendingStress();
            }

            /// <summary>
            /// Coefficients for both strength checks, created along with the output object.
            /// </summary>
            public Coefficients CoefficientsWindow { get; set; } = new Coefficients();
            /// <summary>
            /// Stress results. The property is spelled SressResultWindow and must be referenced by
            /// that name.
            /// </summary>
            public StressResult SressResultWindow { get; set; } = new StressResult();

            /// <summary>
            /// Starts as true and stays true unless a caller sets it.
            /// </summary>
            public bool AreResultsValid { get; set; } = true;
        }
    }
}
