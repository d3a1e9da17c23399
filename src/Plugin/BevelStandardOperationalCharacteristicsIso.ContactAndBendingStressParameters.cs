/*
 * Static helpers compute the factors of a bevel gear rating, split into contact (pitting) stress
 * factors and tooth-root bending stress factors, and nested classes hold the computed values.
 * Every Calc method is static and pure: it takes plain numbers, enums or pairs and returns a
 * double or a newly built pair, and it never reads or writes the holder properties. Several
 * results feed others: the contact-line areas feed VRatioCalc, the ZLS factor is squared into YLS,
 * and the YBSFactorParameters quadratics become the a, b and c inputs of YBSFactorCalc. Many
 * methods clamp their input or pick a piecewise curve by material group and by the log10 of the
 * load-cycle count.
 */
using System;

namespace TFlex.Gears.Plugin
{
    internal partial class BevelStandardOperationalСharacteristicsIso
    {
        internal partial class ContactStressParametrs
        {
            /// <summary>
            /// Each pair property starts as a new BevelDoublePair, so callers can assign its Pinion
            /// and Wheel values without creating the object first.
            /// </summary>
            public BevelDoublePair ZXFactor { get; set; } = new BevelDoublePair();
            public BevelDoublePair PoissonRatio { get; set; } = new BevelDoublePair();
            public BevelDoublePair ElasticityModulus { get; set; } = new BevelDoublePair();
            public BevelDoublePair ZLFactor { get; set; } = new BevelDoublePair();
            public BevelDoublePair ZVFactor { get; set; } = new BevelDoublePair();
            public BevelDoublePair ZWFactor { get; set; } = new BevelDoublePair();
            public BevelDoublePair ZNTFactor { get; set; } = new BevelDoublePair();
            public BevelDoublePair ZNTFactorStatic { get; set; } = new BevelDoublePair();
            /// <summary>
            /// Holds the pieces of the ZLS computation: the tip, middle and root contact-line
            /// areas, the related peak loads used to build them, and the VRatio derived from the
            /// areas.
            /// </summary>
            public BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.ZLSFactorParameters ZLSFactorParam { get; set; } = new BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.
                ZLSFactorParameters();
            /// <summary>
            /// Drive and coast flanks get separate instances, so a value written for one flank
            /// never shows up on the other.
            /// </summary>
            public BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.BySideParameters DriveSide { get; set; } = new BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.BySideParameters();
            public BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.BySideParameters CoastSide { get; set; } = new BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.BySideParameters();


            #region ContactStressParametrs Methods
            /// <summary>
            /// Lubricant factor from the nominal viscosity at 40 °C and the pitting limit. With the
            /// clamped limit, cParam runs from 0.83 at 850 to 0.91 at 1200. The result is exactly 1
            /// when 1.2 + 134/v40 equals 2, that is at v40 = 167.5. For example, at v40 = 100 and a
            /// limit of 850 the result is 0.83 + 0.68/2.54² ≈ 0.935.
            /// </summary>
            public static double ZLFactorCalc(double v40NominalViscosity, double sigmaHlim)
            {
                // The limit is clamped to the 850–1200 range, so values outside it get the same
                // cParam as the nearest end of the range.
                if (sigmaHlim < 850)
                    sigmaHlim = 850;
                if (sigmaHlim > 1200)
                    sigmaHlim = 1200;
                double cParam = 0.08 * (sigmaHlim - 850) / (1200 - 850) + 0.83;
                // A v40 of zero makes 134/v40 infinite, and the result then equals cParam.
                return cParam + 4 * (1 - cParam) / Math.Pow(1.2 + 134 / v40NominalViscosity, 2);
            }

            /// <summary>
            /// Speed factor from the wheel's nominal tangential speed, with the same 850–1200 clamp
            /// on the limit. cParam runs from 0.85 to 0.93. The result is exactly 1 when 0.8 + 32/v
            /// equals 4, that is at v = 10. Slower speeds give values below 1 and faster speeds
            /// give values above it.
            /// </summary>
            public static double ZVFactorCalc(double vmtNominalTangentialSpeedWheel, double sigmaHlim)
            {
                if (sigmaHlim < 850)
                    sigmaHlim = 850;
                if (sigmaHlim > 1200)
                    sigmaHlim = 1200;
                double cParam = 0.08 * (sigmaHlim - 850) / (1200 - 850) + 0.85;
                return cParam + 2 * (1 - cParam) / Math.Sqrt(0.8 + 32 / vmtNominalTangentialSpeedWheel);
            }

            /// <summary>
            /// Roughness factor. The mean of the pinion and wheel roughness is scaled by
            /// (10/ρrel)^(1/3), so a relative curvature of 10 leaves the mean unchanged. The result
            /// is 1 when that scaled roughness equals 3. For example, a roughness of 3 on both
            /// gears with ρrel = 10 gives exactly 1.
            /// </summary>
            public static double ZRFactorCalc(BevelDoublePair roughness, double roRelRelativeCurvature, double sigmaHlim)
            {
                double roAmountArizmetic = 0.5 * (roughness.Pinion + roughness.Wheel);
                double roRelatOutput = roAmountArizmetic * Math.Pow(10 / roRelRelativeCurvature, 0.3333);
                if (sigmaHlim < 850)
                    sigmaHlim = 850;
                if (sigmaHlim > 1200)
                    sigmaHlim = 1200;
                // The exponent falls as the clamped limit rises: it is 0.15 at 850 and 0.08 at
                // 1200.
                double c_r_param = 0.12 + (1000 - sigmaHlim) / 5000;
                return Math.Pow(3 / roRelatOutput, c_r_param);
            }

            /// <summary>
            /// Work-hardening factor for each gear of the pair. When the two hardness values are
            /// equal, both factors are 1. Otherwise each gear's factor depends only on its own
            /// hardness: 1.2 below 130, 1 above 470, and a straight line in between. That line
            /// meets both ends, since 1.2 − 340/1700 = 1.0 at 470. For example, a hardness of 300
            /// gives 1.1.
            /// </summary>
            public static BevelDoublePair ZWFactorCalc(BevelDoublePair hBHardness)
            {
                BevelDoublePair hw = new BevelDoublePair();
                if (hBHardness.Pinion == hBHardness.Wheel)
                {
                    hw.Pinion = 1;
                    hw.Wheel = 1;
                }
                else
                {
                    if (hBHardness.Pinion < 130)
                        hw.Pinion = 1.2;
                    else if (hBHardness.Pinion > 470)
                        hw.Pinion = 1;
                    else
                    {
                        hw.Pinion = 1.2 - (hBHardness.Pinion - 130) / 1700;
                    }

                    if (hBHardness.Wheel < 130)
                        hw.Wheel = 1.2;
                    else if (hBHardness.Wheel > 470)
                        hw.Wheel = 1;
                    else
                    {
                        hw.Wheel = 1.2 - (hBHardness.Wheel - 130) / 1700;
                    }
                }
                return hw;
            }

            /// <summary>
            /// Pitting life factor. The material first picks one of three curve families, and in
            /// the remaining family the pits flag picks the curve. A static load, or 1e5 cycles or
            /// fewer, gives the top value of the curve. Above that, the two end values of each
            /// segment are handed to HardnessConversion.LinearInterpolation with the segment's
            /// cycle limits on a log10 scale. When haveFatigueStressLimit is set, most curves hold
            /// at 1 past their knee; otherwise they fall toward 0.85, and above 1e10 cycles the
            /// value is fixed at 0.85.
            /// </summary>
            public static double ZNTFactorCalc(bool isStatic, IsoPitsPermissible isoPitsPermissible, IsoMaterialsAbbreviation materialsAbbreviation, double loadCyclesNumber, bool haveFatigueStressLimit)
            {
                double sParam;
                // NVNitrocar is tested before the group below, so it gets its own top value of
                // 1.1, with the knee at 2e6 cycles.
                if (materialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    if (isStatic) sParam = 1.1;
                    else if (loadCyclesNumber <= 1e5)
                    {
                        sParam = 1.1;
                    }
                    else if (loadCyclesNumber > 1e5 && loadCyclesNumber <= 2e6)
                    {
                        sParam = HardnessConversion.LinearInterpolation(Math.Log10(1e5), Math.Log10(2e6), 1.1, 1, Math.Log10(loadCyclesNumber));
                    }
                    else if (loadCyclesNumber > 2e6 && loadCyclesNumber <= 1e10)
                    {
                        if (haveFatigueStressLimit) sParam = 1;
                        else sParam = HardnessConversion.LinearInterpolation(Math.Log10(2e6), Math.Log10(1e10), 1, 0.85, Math.Log10(loadCyclesNumber));
                    }
                    else
                    {
                        if (haveFatigueStressLimit) sParam = 1;
                        else sParam = 0.85;
                    }
                }
                else if (materialsAbbreviation == IsoMaterialsAbbreviation.GG
                    || materialsAbbreviation == IsoMaterialsAbbreviation.GGGferr
                    || materialsAbbreviation == IsoMaterialsAbbreviation.NTNitr
                    || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)
                {
                    // GG, GGGferr, NTNitr and NVNitr share a curve that starts at 1.3 and has its
                    // knee at 2e6 cycles.
                    if (isStatic) sParam = 1.3;
                    else if (loadCyclesNumber <= 1e5)
                    {
                        sParam = 1.3;
                    }
                    else if (loadCyclesNumber > 1e5 && loadCyclesNumber <= 2e6)
                    {
                        sParam = HardnessConversion.LinearInterpolation(Math.Log10(1e5), Math.Log10(2e6), 1.3, 1, Math.Log10(loadCyclesNumber));
                    }
                    else if (loadCyclesNumber > 2e6 && loadCyclesNumber <= 1e10)
                    {
                        if (haveFatigueStressLimit) sParam = 1;
                        else sParam = HardnessConversion.LinearInterpolation(Math.Log10(2e6), Math.Log10(1e10), 1, 0.85, Math.Log10(loadCyclesNumber));
                    }
                    else
                    {
                        if (haveFatigueStressLimit) sParam = 1;
                        else sParam = 0.85;
                    }
                }
                else
                {
                    // Every other material lands here. When pits are permissible, the curve passes
                    // 1.6 at 1e5, 1.3 at 1e7 and 1 at 1e9, then drops to 0.85 at 1e10. This branch
                    // never reads haveFatigueStressLimit.
                    if (isoPitsPermissible == IsoPitsPermissible.Permissible)
                    {
                        if (isStatic) sParam = 1.6;
                        else if (loadCyclesNumber <= 1e5)
                        {
                            sParam = 1.6;
                        }
                        else if (loadCyclesNumber > 1e5 && loadCyclesNumber <= 1e7)
                        {
                            sParam = HardnessConversion.LinearInterpolation(Math.Log10(1e5), Math.Log10(1e7), 1.6, 1.3, Math.Log10(loadCyclesNumber));
                        }
                        else if (loadCyclesNumber > 1e7 && loadCyclesNumber <= 1e9)
                        {
                            sParam = HardnessConversion.LinearInterpolation(Math.Log10(1e7), Math.Log10(1e9), 1.3, 1, Math.Log10(loadCyclesNumber));
                        }
                        else if (loadCyclesNumber > 1e9 && loadCyclesNumber <= 1e10)
                        {
                            sParam = HardnessConversion.LinearInterpolation(Math.Log10(1e9), Math.Log10(1e10), 1, 0.85, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            sParam = 0.85;
                        }
                    }
                    else
                    {
                        // When pits are not permissible, the curve runs straight from 1.6 at 1e5
                        // down to 1 at 5e7, and the fatigue-limit flag then decides between
                        // holding at 1 and falling to 0.85.
                        if (isStatic) sParam = 1.6;
                        else if (loadCyclesNumber <= 1e5)
                        {
                            sParam = 1.6;
                        }
                        else if (loadCyclesNumber > 1e5 && loadCyclesNumber <= 5e7)
                        {
                            sParam = HardnessConversion.LinearInterpolation(Math.Log10(1e5), Math.Log10(5e7), 1.6, 1, Math.Log10(loadCyclesNumber));
                        }
                        else if (loadCyclesNumber > 5e7 && loadCyclesNumber <= 1e10)
                        {
                            if (haveFatigueStressLimit) sParam = 1;
                            else sParam = HardnessConversion.LinearInterpolation(Math.Log10(5e7), Math.Log10(1e10), 1, 0.85, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            if (haveFatigueStressLimit) sParam = 1;
                            else sParam = 0.85;
                        }
                    }
                }
                return sParam;
            }
            #endregion


            #region ContactStressParametrs Classes

            /// <summary>
            /// Contact values stored per flank. The class exists twice, once as DriveSide and once
            /// as CoastSide.
            /// </summary>
            internal class BySideParameters
            {
                public BevelDoublePair ZRFactor { get; set; } = new BevelDoublePair();
                public double ZMBFactor { get; set; }
                public double ZLSFactor { get; set; }
                public double ZHypFactor { get; set; }
                public double EpsilonEILoadSharingRatioAtCriticalPoint { get; set; }
            }

            /// <summary>
            /// Pieces that produce the ZLS load-sharing factor. Each piece is stored as a
            /// BevelDoubleTypeSide.
            /// </summary>
            internal class ZLSFactorParameters
            {
                public BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.ZLSFactorParameters.AContactLineArea AArea { get; set; } = new BevelStandardOperationalСharacteristicsIso.ContactStressParametrs
                    .ZLSFactorParameters.AContactLineArea();
                public BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad PStarPeakLoad { get; set; } = new
                  BevelStandardOperationalСharacteristicsIso.ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad();
                public BevelDoubleTypeSide VRatio { get; set; } = new BevelDoubleTypeSide();

                /// <summary>
                /// Share of the total contact-line area that falls in the middle region. For
                /// example, areas of 1, 2 and 1 give 0.5. If all three areas are zero, the
                /// floating-point division yields NaN instead of throwing.
                /// </summary>
                public static double VRatioCalc(double aTipContactLineArea, double aMiddleContactLineArea, double aRootContactLineArea)
                {
                    return aMiddleContactLineArea / (aTipContactLineArea + aMiddleContactLineArea + aRootContactLineArea);
                }

                internal class PStarRelatedPeakLoad
                {

                    public BevelDoubleTypeSide PStarTipRelatedPeakLoad { get; set; } = new BevelDoubleTypeSide();
                    public BevelDoubleTypeSide PStarMiddleRelatedPeakLoad { get; set; } = new BevelDoubleTypeSide();
                    public BevelDoubleTypeSide PStarRootRelatedPeakLoad { get; set; } = new BevelDoubleTypeSide();

                    /// <summary>
                    /// Related peak load at a contact line: 1 − (|f|/|fmax|)^q. The exponent q is
                    /// 3, or 1.5 when the profile crowning is High. Absolute values make the sign
                    /// of either distance irrelevant. f = 0 gives 1 and |f| = |fmax| gives 0. For
                    /// example, a ratio of 0.5 gives 0.875 with q = 3 and about 0.646 with q = 1.5.
                    /// A distance beyond |fmax| makes the result negative.
                    /// </summary>
                    public static double PStarRelatedPeakLoadCalc(BevelProfileCrowning profileCrowning, double fContactLineDistance, double fContactLineDistanceMax)
                    {
                        double qExponentParam = 3;
                        if (profileCrowning == BevelProfileCrowning.High)
                            qExponentParam = 1.5;
                        return 1 - Math.Pow(Math.Abs(fContactLineDistance) / Math.Abs(fContactLineDistanceMax), qExponentParam);
                    }
                }

                /// <summary>
                /// Contact-line areas for the tip, middle and root positions. These are the three
                /// inputs of VRatioCalc.
                /// </summary>
                internal class AContactLineArea
                {

                    public BevelDoubleTypeSide ATipContactLineArea { get; set; } = new BevelDoubleTypeSide();
                    public BevelDoubleTypeSide AMiddleContactLineArea { get; set; } = new BevelDoubleTypeSide();
                    public BevelDoubleTypeSide ARootContactLineArea { get; set; } = new BevelDoubleTypeSide();

                    /// <summary>
                    /// π·p*·l/4, which is the area of an ellipse whose full axes are p* and the
                    /// contact-line length. For example, p* = 1 and l = 10 give about 7.854.
                    /// </summary>
                    public static double AContactLineAreaCalc(double pStarRelatedPeakLoad, double lBcontactLineLength)
                    {
                        return 0.25 * pStarRelatedPeakLoad * lBcontactLineLength * Math.PI;
                    }
                }
            }

            #endregion
        }

        internal partial class BendingStressParametrs
        {
            /// <summary>
            /// Bending values stored per gear use BevelDoublePair, and the others use
            /// BevelDoubleTypeSide. Every property starts out non-null.
            /// </summary>
            public BevelDoubleTypeSide YEpsilonFactor { get; set; } = new BevelDoubleTypeSide();
            public BevelDoublePair YSTFactor { get; set; } = new BevelDoublePair();
            public BevelDoubleTypeSide YBSFactor { get; set; } = new BevelDoubleTypeSide();
            public BevelDoubleTypeSide YLSFactor { get; set; } = new BevelDoubleTypeSide();
            public BevelDoubleTypeSide EpsilonELoadSharingRatio { get; set; } = new BevelDoubleTypeSide();
            /// <summary>
            /// The same flank split as on the contact side, using this class's own BySideParameters
            /// type.
            /// </summary>
            public BevelStandardOperationalСharacteristicsIso.BendingStressParametrs.BySideParameters DriveSideFactors { get; set; } = new BevelStandardOperationalСharacteristicsIso.
                BendingStressParametrs.BySideParameters();
            public BevelStandardOperationalСharacteristicsIso.BendingStressParametrs.BySideParameters CoastSideFactors { get; set; } = new BevelStandardOperationalСharacteristicsIso.
                BendingStressParametrs.BySideParameters();
            /// <summary>
            /// Holds the tooth-root chord for each gear. SFnToothRootChordCalc derives this from
            /// the two flank values.
            /// </summary>
            public BevelDoublePair SFnToothRootChord { get; set; } = new BevelDoublePair();
            public BevelDoublePair YRRelTFactor { get; set; } = new BevelDoublePair();
            public BevelDoublePair YXFactor { get; set; } = new BevelDoublePair();
            public BevelDoublePair YNTFactor { get; set; } = new BevelDoublePair();
            public BevelDoublePair YNTFactorStatic { get; set; } = new BevelDoublePair();
            /// <summary>
            /// Holds the developed length, contact line, mean depth and the a, b and c coefficients
            /// that YBSFactorCalc consumes.
            /// </summary>
            public BevelStandardOperationalСharacteristicsIso.BendingStressParametrs.YBSFactorParameters YBSFactorParam { get; set; } = new BevelStandardOperationalСharacteristicsIso.
                BendingStressParametrs.YBSFactorParameters();


            #region BendingStressParametrs Methods

            /// <summary>
            /// Contact-ratio factor for bending, computed from the virtual transverse and face
            /// contact ratios. With no face overlap it is 0.25 + 0.75/εα, with a floor of 0.625;
            /// for example, εα = 1.5 gives 0.75, and the floor is reached at εα = 2.
            /// </summary>
            public static double YEpsilonFactorCalc(double epsilonValfaOverlopCoeff, double epsilonVbetaOverlapCoeff)
            {
                double yEpsilon;
                if (epsilonVbetaOverlapCoeff == 0)
                {
                    yEpsilon = 0.25 + 0.75 / epsilonValfaOverlopCoeff;
                    if (yEpsilon < 0.625)
                        yEpsilon = 0.625;
                }
                else if (epsilonVbetaOverlapCoeff > 0 && epsilonVbetaOverlapCoeff <= 1)
                {
                    // Between 0 and 1 the value blends down linearly in εβ, and at εβ = 1 it is
                    // exactly 0.625, which matches the branch below. For example, εα = 1.5 and εβ
                    // = 0.5 give 0.75 − 0.5·0.125 = 0.6875.
                    yEpsilon = 0.25 + 0.75 / epsilonValfaOverlopCoeff - epsilonVbetaOverlapCoeff * (0.75 / epsilonValfaOverlopCoeff - 0.375);
                    if (yEpsilon < 0.625)
                        yEpsilon = 0.625;
                }
                else
                {
                    // Reached for any εβ above 1, and also for a negative εβ, because neither of
                    // the earlier tests accepts it.
                    yEpsilon = 0.625;
                }
                return yEpsilon;
            }

            /// <summary>
            /// Returns a new pair with both values set to 2, whatever the gears.
            /// </summary>
            public static BevelDoublePair YSTFactorCalc()
            {
                BevelDoublePair yST = new BevelDoublePair();
                yST.Pinion = 2;
                yST.Wheel = 2;
                return yST;
            }

            /// <summary>
            /// Bending lengthwise factor: (a/c)·(lbb/ba − 1.05·b)² + 1. With a/c positive, the
            /// minimum of 1 occurs at lbb/ba = 1.05·b. For example, with a = 1.593, b = 0.893 and c
            /// = 0.84, a ratio of 1 gives about 1.0074.
            /// </summary>
            public static double YBSFactorCalc(double lbbContactLine, double aBSParam, double bBSParam, double cBSParam, double baDevelopedLength)
            {
                return aBSParam / cBSParam * Math.Pow(lbbContactLine / baDevelopedLength - 1.05 * bBSParam, 2) + 1;
            }

            /// <summary>
            /// Squares the contact load-sharing factor. For example, 0.9 gives 0.81.
            /// </summary>
            public static double YLSFactorCalc(double zLSFactor)
            {
                return zLSFactor * zLSFactor;
            }

            /// <summary>
            /// Relative surface factor. It is computed only for method B1.
            /// Any other method yields 0, so callers must not use the result as a multiplier there.
            /// Below roughness 1 the constants agree with the curves at 1: for steel, 5.306 -
            /// 4.203·2^0.01 ≈ 1.07.
            /// </summary>
            public static double YRRelTFactorCalc(BevelMethodBSwitch methodB, IsoMaterialsAbbreviation materialsAbbreviation, double roughness)
            {
                double yRRelTFractor;
                // The materials split into three groups: St and StCast; GG, GGGferr and the three
                // nitrided kinds; and everything else. For roughness below 1, each group gets a
                // fixed value in place of its curve.
                if (methodB == BevelMethodBSwitch.MethodB1)
                {
                    if (roughness < 1)
                    {
                        if (materialsAbbreviation == IsoMaterialsAbbreviation.St
                            || materialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                        {
                            yRRelTFractor = 1.07;
                        }
                        else if (materialsAbbreviation == IsoMaterialsAbbreviation.GG
                            || materialsAbbreviation == IsoMaterialsAbbreviation.GGGferr
                            || materialsAbbreviation == IsoMaterialsAbbreviation.NTNitr
                            || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitr
                            || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                        {
                            yRRelTFractor = 1.025;
                        }
                        else
                        {
                            yRRelTFractor = 1.12;
                        }
                    }
                    else
                    {
                        if (materialsAbbreviation == IsoMaterialsAbbreviation.St
                            || materialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                        {
                            // The roughness is shifted by 1 before the power is taken. For
                            // example, a roughness of 10 gives 5.306 − 4.203·11^0.01 ≈ 1.001.
                            yRRelTFractor = 5.306 - 4.203 * Math.Pow(roughness + 1, 0.01);
                        }
                        else if (materialsAbbreviation == IsoMaterialsAbbreviation.GG
                            || materialsAbbreviation == IsoMaterialsAbbreviation.GGGferr
                            || materialsAbbreviation == IsoMaterialsAbbreviation.NTNitr
                            || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitr
                            || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                        {
                            yRRelTFractor = 4.299 - 3.259 * Math.Pow(roughness + 1, 0.005);
                        }
                        else
                        {
                            yRRelTFractor = 1.674 - 0.529 * Math.Pow(roughness + 1, 0.1);
                        }
                    }
                }
                else yRRelTFractor = 0;
                return yRRelTFractor;
            }

            /// <summary>
            /// Size factor from the mean normal module. It is linear in the module and clamped, and
            /// each material line equals 1 at a module of 5. The line falls to 0.7 at 25 for GG and
            /// GGGferr, to 0.8 at 25 for the Eh, IF and nitrided group, and to 0.85 at 30 for
            /// everything else. For example, a module of 10 gives 0.97 in the last group.
            /// </summary>
            public static double YXFactorCalc(IsoMaterialsAbbreviation materialsAbbreviation, double meanNormalModule)
            {
                double cParam;
                // The groups here differ from YRRelTFactorCalc: Eh and IF join the nitrided kinds,
                // and St falls into the default branch.
                if (materialsAbbreviation == IsoMaterialsAbbreviation.GG
                    || materialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)
                {
                    // The upper clamp at 1 matters for modules below 5, where the raw line would
                    // go above 1.
                    cParam = 1.075 - 0.015 * meanNormalModule;
                    if (cParam < 0.7) cParam = 0.7;
                    if (cParam > 1) cParam = 1;
                }
                else if (materialsAbbreviation == IsoMaterialsAbbreviation.Eh
                    || materialsAbbreviation == IsoMaterialsAbbreviation.IF
                    || materialsAbbreviation == IsoMaterialsAbbreviation.NTNitr
                    || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitr
                    || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    cParam = 1.05 - 0.01 * meanNormalModule;
                    if (cParam < 0.8) cParam = 0.8;
                    if (cParam > 1) cParam = 1;
                }
                else
                {
                    cParam = 1.03 - 0.006 * meanNormalModule;
                    if (cParam < 0.85) cParam = 0.85;
                    if (cParam > 1) cParam = 1;
                }
                return cParam;
            }

            /// <summary>
            /// Bending life factor, built the same way as ZNTFactorCalc: a static value at the top,
            /// log10 segments through LinearInterpolation, and a knee at 3e6 cycles after which the
            /// curve either holds at 1 or falls toward 0.85. Only the top value and the start of
            /// the slope depend on the material.
            /// </summary>
            public static double YNTFactorCalc(bool isStatic, IsoMaterialsAbbreviation materialsAbbreviation, double loadCyclesNumber, bool haveFatigueStressLimit)
            {
                double cParam;
                // NVNitrocar is tested first, so it never reaches the St/GG group below even
                // though it is nitrided. Its curve starts at 1.1 and begins to fall after 1e3
                // cycles.
                if (materialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    if (isStatic) cParam = 1.1;
                    else if (loadCyclesNumber <= 1e3)
                    {
                        cParam = 1.1;
                    }
                    else if (loadCyclesNumber > 1e3 && loadCyclesNumber <= 3e6)
                    {
                        cParam = HardnessConversion.LinearInterpolation(Math.Log10(1e3), Math.Log10(3e6), 1.1, 1, Math.Log10(loadCyclesNumber));
                    }
                    else if (loadCyclesNumber > 3e6 && loadCyclesNumber <= 1e10)
                    {
                        if (haveFatigueStressLimit) cParam = 1;
                        else cParam = HardnessConversion.LinearInterpolation(Math.Log10(3e6), Math.Log10(1e10), 1, 0.85, Math.Log10(loadCyclesNumber));
                    }
                    else
                    {
                        if (haveFatigueStressLimit) cParam = 1;
                        else cParam = 0.85;
                    }
                }
                else if (materialsAbbreviation == IsoMaterialsAbbreviation.Eh
                    || materialsAbbreviation == IsoMaterialsAbbreviation.IF)
                {
                    // Eh and IF start at 2.5 and begin to fall after 1e3 cycles.
                    if (isStatic) cParam = 2.5;
                    else if (loadCyclesNumber <= 1e3)
                    {
                        cParam = 2.5;
                    }
                    else if (loadCyclesNumber > 1e3 && loadCyclesNumber <= 3e6)
                    {
                        cParam = HardnessConversion.LinearInterpolation(Math.Log10(1e3), Math.Log10(3e6), 2.5, 1, Math.Log10(loadCyclesNumber));
                    }
                    else if (loadCyclesNumber > 3e6 && loadCyclesNumber <= 1e10)
                    {
                        if (haveFatigueStressLimit) cParam = 1;
                        else cParam = HardnessConversion.LinearInterpolation(Math.Log10(3e6), Math.Log10(1e10), 1, 0.85, Math.Log10(loadCyclesNumber));
                    }
                    else
                    {
                        if (haveFatigueStressLimit) cParam = 1;
                        else cParam = 0.85;
                    }
                }
                else if (materialsAbbreviation == IsoMaterialsAbbreviation.St
                    || materialsAbbreviation == IsoMaterialsAbbreviation.StCast
                    || materialsAbbreviation == IsoMaterialsAbbreviation.GG
                    || materialsAbbreviation == IsoMaterialsAbbreviation.GGGferr
                    || materialsAbbreviation == IsoMaterialsAbbreviation.NTNitr
                    || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)
                {
                    // St, StCast, GG, GGGferr, NTNitr and NVNitr start at 1.6 and begin to fall
                    // after 1e3 cycles.
                    if (isStatic) cParam = 1.6;
                    else if (loadCyclesNumber <= 1e3)
                    {
                        cParam = 1.6;
                    }
                    else if (loadCyclesNumber > 1e3 && loadCyclesNumber <= 3e6)
                    {
                        cParam = HardnessConversion.LinearInterpolation(Math.Log10(1e3), Math.Log10(3e6), 1.6, 1, Math.Log10(loadCyclesNumber));
                    }
                    else if (loadCyclesNumber > 3e6 && loadCyclesNumber <= 1e10)
                    {
                        if (haveFatigueStressLimit) cParam = 1;
                        else cParam = HardnessConversion.LinearInterpolation(Math.Log10(3e6), Math.Log10(1e10), 1, 0.85, Math.Log10(loadCyclesNumber));
                    }
                    else
                    {
                        if (haveFatigueStressLimit) cParam = 1;
                        else cParam = 0.85;
                    }
                }
                else
                {
                    // Any other material also starts at 2.5, but it holds that value up to 1e4
                    // cycles before its slope begins.
                    if (isStatic) cParam = 2.5;
                    else if (loadCyclesNumber <= 1e4)
                    {
                        cParam = 2.5;
                    }
                    else if (loadCyclesNumber > 1e4 && loadCyclesNumber <= 3e6)
                    {
                        cParam = HardnessConversion.LinearInterpolation(Math.Log10(1e4), Math.Log10(3e6), 2.5, 1, Math.Log10(loadCyclesNumber));
                    }
                    else if (loadCyclesNumber > 3e6 && loadCyclesNumber <= 1e10)
                    {
                        if (haveFatigueStressLimit) cParam = 1;
                        else cParam = HardnessConversion.LinearInterpolation(Math.Log10(3e6), Math.Log10(1e10), 1, 0.85, Math.Log10(loadCyclesNumber));
                    }
                    else
                    {
                        if (haveFatigueStressLimit) cParam = 1;
                        else cParam = 0.85;
                    }
                }
                return cParam;
            }

            /// <summary>
            /// For a hypoid pair the chord is the mean of the drive and coast flank chords; for
            /// example, 10 and 12 give 11. For any other pair only the drive-side value is used,
            /// and the coast value is ignored.
            /// </summary>
            public static double SFnToothRootChordCalc(bool isHypoid, double sFnToothRootChordBySideDriveSiade, double sFnToothRootChordBySideCoastSiade)
            {
                double sToothRootChord;
                if (isHypoid)
                {
                    sToothRootChord=0.5 * sFnToothRootChordBySideDriveSiade + 0.5 * sFnToothRootChordBySideCoastSiade;
                }
                else
                {
                    sToothRootChord = sFnToothRootChordBySideDriveSiade;
                }
                return sToothRootChord;
            }
            #endregion


            #region BendingStressParametrs Classes

            internal partial class BySideParameters
            {
                /// <summary>
                /// Tooth form factor. Rearranged, it is 6·hFa·mmn·cos(αFan)/(sFn²·cos αn), and both
                /// angles are taken in radians. For example, mmn = 5, hFa = 5, sFn = 10 and zero
                /// angles give 1.5.
                /// </summary>
                public static double YFAFactorCalc(double meanNormalModule, double sFnToothRootChord, double hFabendingMomentArm, double alfaNgeneratedPressureAngle, double alfaFanAngle)
                {
                    return 6 * hFabendingMomentArm * Math.Cos(alfaFanAngle) / meanNormalModule / (Math.Pow(sFnToothRootChord / meanNormalModule, 2) * Math.Cos(alfaNgeneratedPressureAngle));
                }

                public static double YSaFactorCalc(double laParam, double qsParam)
                {
                    // Stress correction factor: (1.2 + 0.13·L)·qs^(1/(1.21 + 2.3/L)). With qs = 1
                    // the power equals 1, so the result reduces to 1.2 + 0.13·L.
                    return (1.2 + 0.13 * laParam) * Math.Pow(qsParam, 1 / (1.21 + 2.3 / laParam));
                }

                /// <summary>
                /// Relative notch-sensitivity factor. It is computed only for method B1
                /// Otherwise the pair is returned exactly as constructed.
                /// </summary>
                public static BevelDoublePair YDeltaRelTFactorCalc(BevelMethodBSwitch methodB, IsoMaterialsAbbreviation materialsAbbreviationPinion
                    , IsoMaterialsAbbreviation materialsAbbreviationWheel, BevelDoublePair yieldStress, double meanNormalModule, BevelDoublePair filletRadiusCoefficient
                    , BevelDoublePair meanPitchDiameter, BevelDoublePair pitchAngle, double basicCrownGearDedendumFactor, double linearToothAngleVirtual, double betaVbAngleVirtual
                    , double alfaEAngle, BevelDoublePair xhmProfileShiftCoeff, BevelDoublePair xsmThicknessModification)
                {
                    BevelDoublePair yDeltaRelTFactor = new BevelDoublePair();
                    if (methodB == BevelMethodBSwitch.MethodB1)
                    {
                        // Produces a notch parameter for each gear from the tooth geometry. The
                        // result is used only to form the gradient terms below.
                        BevelDoublePair qsParamMeanNormalModule5 = QsParamMeanNormalModule5(meanNormalModule, filletRadiusCoefficient, meanPitchDiameter, pitchAngle, basicCrownGearDedendumFactor,
                            linearToothAngleVirtual, betaVbAngleVirtual, alfaEAngle, xhmProfileShiftCoeff, xsmThicknessModification);
                        BevelDoublePair delta_Frelt_Param = new BevelDoublePair();
                        // Each gear's gradient term is 0.2·(1 + 2·qs).
                        delta_Frelt_Param.Pinion = 0.2 * (1 + 2 * qsParamMeanNormalModule5.Pinion);
                        delta_Frelt_Param.Wheel = 0.2 * (1 + 2 * qsParamMeanNormalModule5.Wheel);
                        // Reference gradient for a notch parameter of 2.5, which is 0.2·6 = 1.2. A
                        // gear whose qs equals 2.5 therefore gets a factor of exactly 1.
                        double deltaFreltSt_Param = 0.2 * (1 + 2 * 2.5);

                        BevelDoublePair materialFactor = new BevelDoublePair();
                        // Each gear uses its own material and its own yield stress, so the two
                        // gears can come from different rows of the material table.
                        materialFactor.Pinion = ISO10300Part3Table1(materialsAbbreviationPinion, yieldStress.Pinion);
                        materialFactor.Wheel = ISO10300Part3Table1(materialsAbbreviationWheel, yieldStress.Wheel);

                        // The ratio is above 1 when qs exceeds 2.5 and below 1 when it is smaller.
                        // A material parameter of zero would make both square roots zero and the
                        // factor 1.
                        yDeltaRelTFactor.Pinion = ((1 + Math.Sqrt(materialFactor.Pinion * delta_Frelt_Param.Pinion)) / (1 + Math.Sqrt(materialFactor.Pinion * deltaFreltSt_Param)));
                        yDeltaRelTFactor.Wheel = ((1 + Math.Sqrt(materialFactor.Wheel * delta_Frelt_Param.Wheel)) / (1 + Math.Sqrt(materialFactor.Wheel * deltaFreltSt_Param)));
                    }

                    return yDeltaRelTFactor;
                }

                /// <summary>
                /// Material parameter taken from yield stress. It is constant for GGGferr, for the
                /// nitrided kinds, and for Eh/IF. For GG, St/StCast and the default group it is
                /// piecewise, held constant beyond the end points. Each interpolation call passes
                /// the same end values as the constants next to it.
                /// </summary>
                public static double ISO10300Part3Table1(IsoMaterialsAbbreviation materialsAbbreviation, double yieldStress)
                {
                    double aParam;
                    if (materialsAbbreviation == IsoMaterialsAbbreviation.GG)
                    {
                        if (yieldStress <= 150)
                            aParam = 0.3124;
                        else if (yieldStress >= 300)
                            aParam = 0.3095;
                        else
                            aParam = HardnessConversion.LinearInterpolation(150, 300, 0.3124, 0.3095, yieldStress);
                    }
                    else if (materialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)
                        aParam = 0.3095;
                    else if (materialsAbbreviation == IsoMaterialsAbbreviation.NTNitr
                        || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitr
                        || materialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                        aParam = 0.1005;
                    else if (materialsAbbreviation == IsoMaterialsAbbreviation.St
                        || materialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                    {
                        // St and StCast hold 0.0833 up to 300 and 0.0445 from 400 on, with a
                        // sloped segment between 300 and 400.
                        if (yieldStress <= 300)
                            aParam = 0.0833;
                        else if (yieldStress >= 400)
                            aParam = 0.0445;
                        else
                            aParam = HardnessConversion.LinearInterpolation(300, 400, 0.0833, 0.0445, yieldStress);
                    }
                    else if (materialsAbbreviation == IsoMaterialsAbbreviation.Eh
                        || materialsAbbreviation == IsoMaterialsAbbreviation.IF)
                        aParam = 0.003;
                    else
                    {
                        // Any material not matched above gets the four-point curve: 0.0281 at 500,
                        // 0.0194 at 600, 0.0064 at 800 and 0.0014 at 1000 and above.
                        if (yieldStress <= 500)
                            aParam = 0.0281;
                        else if (yieldStress > 500 && yieldStress <= 600)
                            aParam = HardnessConversion.LinearInterpolation(500, 600, 0.0281, 0.0194, yieldStress);
                        else if (yieldStress > 600 && yieldStress <= 800)
                            aParam = HardnessConversion.LinearInterpolation(600, 800, 0.0194, 0.0064, yieldStress);
                        else if (yieldStress > 800 && yieldStress <= 1000)
                            aParam = HardnessConversion.LinearInterpolation(800, 1000, 0.0064, 0.0014, yieldStress);
                        else
                            aParam = 0.0014;
                    }
                    return aParam;
                }
            }

            /// <summary>
            /// Inputs and coefficients for YBSFactorCalc. Each coefficient is a quadratic in the
            /// ratio r = ba/h, so HAverageToothDepth and BaDevelopedLength must be set before the
            /// three Param values are computed.
            /// </summary>
            internal class YBSFactorParameters
            {
                public BevelDoubleTypeSide BaDevelopedLength { get; set; } = new BevelDoubleTypeSide();
                public BevelDoubleTypeSide LbbContactLine { get; set; } = new BevelDoubleTypeSide();
                public double HAverageToothDepth { get; set; }
                public BevelDoubleTypeSide ABSParam { get; set; } = new BevelDoubleTypeSide();
                public BevelDoubleTypeSide BBSParam { get; set; } = new BevelDoubleTypeSide();
                public BevelDoubleTypeSide CBSParam { get; set; } = new BevelDoubleTypeSide();

                /// <summary>
                /// Face width divided by the cosine of the angle in radians. For example, an angle
                /// of 60° doubles the width, and 90° divides by almost zero.
                /// </summary>
                public static double BaDevelopedLengthCalc(double bvFaceWidthVirtual, double LinearToothAngleVirtual)
                {
                    return bvFaceWidthVirtual / Math.Cos(LinearToothAngleVirtual);
                }

                /// <summary>
                /// Scales the middle contact-line length by cos βvb/cos βv. With equal angles the
                /// length is returned unchanged.
                /// </summary>
                public static double LbbContactLineCalc(double lbMiddleContactLineLength, double betaVbAngleVirtual, double LinearToothAngleVirtual)
                {
                    return lbMiddleContactLineLength * Math.Cos(betaVbAngleVirtual) / Math.Cos(LinearToothAngleVirtual);
                }

                /// <summary>
                /// Averages the pinion and wheel depths from the one pair passed in. A depth of
                /// zero here makes r infinite in the three quadratics below.
                /// </summary>
                public static double HAverageToothDepthCalc(BevelDoublePair meanWholeDepthPinion)
                {
                    return 0.5 * (meanWholeDepthPinion.Pinion + meanWholeDepthPinion.Wheel);
                }

                /// <summary>
                /// a = −0.0182r² + 0.4736r − 0.32. For example, r = 5 gives about 1.593.
                /// </summary>
                public static double ABSParamCalc(double baDevelopedLength, double hAverageToothDepth)
                {
                    return -0.0182 * Math.Pow(baDevelopedLength / hAverageToothDepth, 2) + 0.4736 * (baDevelopedLength / hAverageToothDepth) - 0.32;
                }

                /// <summary>
                /// b = −0.0032r² + 0.0526r + 0.71. For example, r = 5 gives 0.893.
                /// </summary>
                public static double BBSParamCalc(double baDevelopedLength, double hAverageToothDepth)
                {
                    return -0.0032 * Math.Pow(baDevelopedLength / hAverageToothDepth, 2) + 0.0526 * (baDevelopedLength / hAverageToothDepth) + 0.71;
                }

                /// <summary>
                /// c = −0.005r² + 0.085r + 0.54. For example, r = 5 gives 0.84. The method has a
                /// root near r = 22.6, where c reaches zero, and dividing by that c in
                /// YBSFactorCalc would give an infinite result.
                /// </summary>
                public static double CBSParamCalc(double baDevelopedLength, double hAverageToothDepth)
                {
                    return -0.005 * Math.Pow(baDevelopedLength / hAverageToothDepth, 2) + 0.085 * (baDevelopedLength / hAverageToothDepth) + 0.54;
                }
            }

            #endregion
        }
    }
}
