/*
 * Computes surface contact stress for a gear pair, the permissible stress and the many Z influence
 * factors that feed them, and searches for the number of load cycles at which the two stresses
 * match. Every method is static and keeps no state: inputs arrive as plain numbers or geometry
 * objects (EstimatedParameters, GearingBorders, Diameters), and results are returned rather than
 * stored. The IsoDinSwitch.Iso value selects one formula set in several methods and any other
 * value selects the other. For permissible stress the chain is CalculateFactorZNT, then
 * CalculateSigmaHG, then CalculateSigmaHP, then CalculateSigmaHPLonglife. ServiceLifeCycles drives
 * that chain through DifferentSigmaHSigmaHP, calling it again for each cycle count it tries.
 */
using System;
using System.Collections.Generic;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Cylindrical.Calculation;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Only holds static methods and one nested result type, so callers never create an instance;
    /// each method takes everything it needs as arguments.
    /// </summary>
    class IsoContactStressCalculation
    {
        #region Расчет стойкости
        /// <summary>
        /// Returns the absolute gap between a given calculated stress sigmaH and the permissible
        /// stress at loadCyclesNumber. It is zero where the two are equal, which is the quantity
        /// ServiceLifeCycles drives toward a minimum. Both the reference permissible value and the
        /// static one are divided by the same sHmin before being combined.
        /// </summary>
        public static double DifferentSigmaHSigmaHP(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, IsoPitsPermissible isoPitsPermissible,
                                                        double sHmin, double sigmaH, double sigmaHlim, double sigmaHGst, double factorZL,
                                                        double factorZv, double factorZR, double factorZW, double factorZX, double loadCyclesNumber)
        {
            // Passing IsoStrengthTypeLoad.Reference makes ZNT depend on the cycle count; the
            // static load type would return a fixed value and the search would see no change.
            double factorZNT = CalculateFactorZNT(isoDinSwitch, isoMaterialsAbbreviation, isoPitsPermissible, IsoStrengthTypeLoad.Reference, loadCyclesNumber);
            double sigmaHG = CalculateSigmaHG(sigmaHlim, factorZNT, factorZL, factorZv, factorZR, factorZW, factorZX);
            double sigmaHPref = CalculateSigmaHP(sHmin, sigmaHG);
            // Unlike the reference branch, the static limit arrives already multiplied out as
            // sigmaHGst, so only the safety division is applied here.
            double sigmaHPst = CalculateSigmaHP(sHmin, sigmaHGst);
            // The long-life step rescales the reference permissible stress for the current cycle
            // count using the ratio of the static and reference values.
            double sigmaHP = CalculateSigmaHPLonglife(isoDinSwitch, isoMaterialsAbbreviation, isoPitsPermissible, sigmaHPref, sigmaHPst, loadCyclesNumber);
            // Taking the absolute value lets the caller treat the result as a distance and look
            // for its minimum without caring on which side of sigmaH the permissible stress lies.
            return Math.Abs(sigmaH - sigmaHP);
        }

        /// <summary>
        /// Walks the cycle count from inputCyclesNumber in steps and keeps the direction that
        /// lowers the stress gap, reversing and refining when the gap stops falling. It returns the
        /// last cycle count before the gap stopped falling at a step of one cycle, or the count
        /// reached when the step limit runs out.
        /// </summary>
        public static double ServiceLifeCycles(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, IsoPitsPermissible isoPitsPermissible,
                                                        double sHmin, double sigmaH, double sigmaHlim, double sigmaHGst, double factorZL,
                                                        double factorZv, double factorZR, double factorZW, double factorZX, double inputCyclesNumber)
        {
            // listN and listD grow in step: index k holds a tried cycle count and the gap computed
            // for it, so listD[k - 1] is always the gap at listN[k - 1].
            List<double> listD = new List<double>();
            List<double> listN = new List<double>();
            // S is the search direction (+1 or -1). deltaN is the divisor that sets the step size
            // and only grows, so steps only get smaller.
            double S = 1;
            double deltaN = 10;
            double z;
            double neededNumberCycles = 0;
            listN.Add(inputCyclesNumber);
            listD.Add(DifferentSigmaHSigmaHP(isoDinSwitch, isoMaterialsAbbreviation, isoPitsPermissible,
                                                        sHmin, sigmaH, sigmaHlim, sigmaHGst, factorZL,
                                                        factorZv, factorZR, factorZW, factorZX, listN[0]));
            // Caps the number of trials so a gap that keeps falling cannot loop forever; hitting
            // the cap returns the last tried count.
            int maxNumberSteps = 1000000;
            for (int k = 1; k <= maxNumberSteps; k++)
            {
                // The step is always a fraction of the starting count, not of the current one.
                // Example: inputCyclesNumber 1000000 gives steps of 100000, then 10000 after one
                // refinement, and so on.
                z = Math.Floor(inputCyclesNumber / deltaN);
                // Once deltaN exceeds inputCyclesNumber the floor is 0, so the step is held at one
                // cycle. This is also the only step size at which the search can stop.
                if (z == 0)
                {
                    z = 1;
                }
                listN.Add(listN[k - 1] + S * z);
                listD.Add(DifferentSigmaHSigmaHP(isoDinSwitch, isoMaterialsAbbreviation, isoPitsPermissible,
                                                        sHmin, sigmaH, sigmaHlim, sigmaHGst, factorZL,
                                                        factorZv, factorZR, factorZW, factorZX, listN[k]));
                if (k > 0)
                {
                    // A step is rejected when the gap did not strictly drop or the cycle count
                    // went negative. The rejected point stays in the lists and becomes the base
                    // for the next step.
                    if (listD[k] >= listD[k - 1] || listN[k] < 0)
                    {
                        // At a one-cycle step no finer refinement exists, so the previous point,
                        // the best found, becomes the answer.
                        if (z == 1)
                        {
                            neededNumberCycles = listN[k - 1];
                            break;
                        }
                        else
                        {
                            // Turns back over the minimum that was just passed. The next step
                            // starts from the rejected point, so its first move returns to where
                            // it came from.
                            S = -S;
                            // Refinement is skipped on the very first step and after a negative
                            // count, so those cases only flip direction and retry at the same step
                            // size.
                            if (k > 1 && listN[k] > 0)
                            {
                                deltaN = deltaN * 10;
                            }
                        }
                    }
                }
                // Reached only when no break happened, so the final tried count is returned even
                // if the gap was still falling.
                if (k == maxNumberSteps)
                {
                    neededNumberCycles = listN[k];
                }
            }
            return neededNumberCycles;
        }
        #endregion

        #region Расчет Si
        /// <summary>
        /// Scales the nominal stress by the single-pair factor and by the square root of the
        /// product of the four load factors. Example: a factor of 1, sigmaH0 800 and load factors
        /// multiplying to 1.44 give 800 * 1.2 = 960.
        /// </summary>
        public static double CalculateSigmaH(double factorZBorZD, double sigmaH0, double factorKA, double factorKV, double factorKHbeta,
                                                double factorKHAlfa)
        {
            double sigmaH = factorZBorZD * sigmaH0 * Math.Sqrt(factorKA * factorKV * factorKHbeta * factorKHAlfa);
            return sigmaH;
        }

        /// <summary>
        /// Multiplies the limit stress by the six influence factors; any factor of 0 makes the
        /// result 0, and factors below 1 reduce it.
        /// </summary>
        public static double CalculateSigmaHG(double sigmaHlim, double factorZNT, double factorZL, double factorZv, double factorZR,
                                                double factorZW, double factorZX)
        {
            double sigmaHG = sigmaHlim * factorZNT * factorZL * factorZv * factorZR * factorZW * factorZX;
            return sigmaHG;
        }

        /// <summary>
        /// Divides by the minimum safety factor; with sHmin of 0 the double division yields
        /// infinity rather than throwing.
        /// </summary>
        public static double CalculateSigmaHP(double sHmin, double sigmaHG)
        {
            double sigmaHP = sigmaHG / sHmin;
            return sigmaHP;
        }

        /// <summary>
        /// Blends the reference and static permissible stresses over cycle count as sigmaHPref *
        /// (Nbase / N)^(c * ln(sigmaHPst / sigmaHPref)). The base count Nbase and the constant c
        /// depend on the material group and on whether pits are allowed. When N equals Nbase the
        /// factor is 1, so the result is sigmaHPref. When the two stresses are equal, ln(1) = 0 and
        /// the result is sigmaHPref at every N.
        /// </summary>
        public static double CalculateSigmaHPLonglife(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation,
                                                        IsoPitsPermissible isoPitsPermissible, double sigmaHPref, double sigmaHPst,
                                                        double inputCyclesNumber)
        {
            double factorKL;
            // These five material groups use base count 2000000; all other materials fall through
            // to the branches that depend on pitting.
            if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
            {
                // Only NVNitrocar under the Iso switch gets its own exponent constant; NVNitrocar
                // under the other switch shares the constant of the other four groups.
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar && isoDinSwitch == IsoDinSwitch.Iso)
                {
                    factorKL = Math.Pow(2000000 / inputCyclesNumber, 0.7098 * Math.Log(sigmaHPst / sigmaHPref));
                }
                else
                {
                    factorKL = Math.Pow(2000000 / inputCyclesNumber, 0.7686 * Math.Log(sigmaHPst / sigmaHPref));
                }
            }
            else if (isoPitsPermissible == IsoPitsPermissible.Permissible)
            {
                // When pits are permissible, the base changes at 10000000 cycles: up to it the
                // base is 300000000, above it 1000000000 with a smaller constant.
                if (inputCyclesNumber <= 10000000)
                {
                    factorKL = Math.Pow(300000000 / inputCyclesNumber, 0.3705 * Math.Log(sigmaHPst / sigmaHPref));
                }
                else
                {
                    factorKL = Math.Pow(1000000000 / inputCyclesNumber, 0.2791 * Math.Log(sigmaHPst / sigmaHPref));
                }
            }
            else
            {
                // Materials where pits are not permissible use a single base of 50000000 for every
                // cycle count.
                factorKL = Math.Pow(50000000 / inputCyclesNumber, 0.3705 * Math.Log(sigmaHPst / sigmaHPref));
            }
            // For N below the base and sigmaHPst above sigmaHPref, both the base ratio and the
            // exponent exceed their neutral values, so the factor is above 1. Example: N = Nbase /
            // 10 gives a value larger than sigmaHPref.
            return sigmaHPref * factorKL;
        }

        /// <summary>
        /// Nominal stress is the product of four Z factors and sqrt(Ft * (u + 1) / (d1 *
        /// workingDepth * u)). Example: Ft 10000, u 2, d1 100, workingDepth 50 gives 30000 / 10000
        /// = 3 under the root, about 1.732.
        /// </summary>
        public static double CalculateSigmaH0(double tangentialLoadFt, double workingDepth, double pitchDiameterPinion,
                                                double ratio, double factorZH, double factorZE,
                                                double factorZEpsilon, double factorZBeta)
        {
            double sigmaH0 = factorZH * factorZE * factorZEpsilon * factorZBeta *
                                    Math.Sqrt(tangentialLoadFt * (ratio + 1) / (pitchDiameterPinion * workingDepth * ratio));
            return sigmaH0;
        }

        /// <summary>
        /// Safety against pitting as a ratio of limit to actual stress; a value above 1 means the
        /// limit exceeds the calculated stress, and a sigmaH of 0 gives infinity.
        /// </summary>
        public static double CalculateSH(double sigmaH, double sigmaHG)
        {
            double sH = sigmaHG / sigmaH;
            return sH;
        }
        #endregion

        #region Расчет Zi
        /// <summary>
        /// Chooses among three formulas from the lean angle and the overlap ratio. An exact zero
        /// lean angle means the spur formula is used; a helical gear with overlap of 1 or more
        /// depends only on the transverse ratio.
        /// </summary>
        public static double CalculateFactorZEpsilon(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
                                                GearingBorders gearingBorders, bool chevron)
        {
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            double overlapRatio = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData, chevron);
            double factorZEpsilon;
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                // Spur case. Example: a transverse contact ratio of 1.6 gives sqrt(2.4 / 3) =
                // sqrt(0.8), about 0.894.
                factorZEpsilon = Math.Sqrt((4 - transverceContactRatio) / 3);
            }
            else if (overlapRatio < 1)
            {
                // For helical gears with overlap below 1, the spur term is weighted by (1 -
                // overlap) and the pure helical term overlap / transverse ratio is added. At
                // overlap 0 this reduces to the spur value.
                factorZEpsilon = Math.Sqrt((4 - transverceContactRatio) * (1 - overlapRatio) / 3 + overlapRatio / transverceContactRatio);
            }
            else
            {
                // With full overlap only the transverse ratio matters. Example: 1.6 gives
                // sqrt(0.625), about 0.791.
                factorZEpsilon = Math.Sqrt(1 / transverceContactRatio);
            }
            return factorZEpsilon;
        }

        /// <summary>
        /// Computes sqrt(2 cos(betaB) cos(aw) / (cos^2(TanPressureAngle) sin(aw))), with the angles
        /// in radians. Example: a spur pair with both angles at 20 degrees and betaB 0 gives sqrt(2
        /// / (0.9397 * 0.3420)), about 2.495.
        /// </summary>
        public static double CalculateFactorZH(EstimatedParameters estimatedParameters, GearingBorders gearingBorders)
        {
            double factorZH = Math.Sqrt((2 * Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)) * Math.Cos(gearingBorders.GearingAngle)) /
                            (Math.Pow(Math.Cos(estimatedParameters.TanPressureAngle), 2) * Math.Sin(gearingBorders.GearingAngle)));
            return factorZH;
        }

        /// <summary>
        /// Single-pair contact factor for the pinion, built from CalculateCoefficientM1 and never
        /// allowed below 1 in the branches that compute it. Transverse contact ratios above 2 give
        /// exactly 1 without looking at M1.
        /// </summary>
        public static double CalculateFactorZB(EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters, ExternalInternalDiameters externalInternalDiameters,
                                                        GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear,
                                                        bool chevron)
        {
            double coefficientM1 = CalculateCoefficientM1(estimatedParameters, diameters, externalInternalDiameters, gearingBorders, teethNumberPinion, teethNumberGear);
            double overlapRatio = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData, chevron);
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            double factorZB;
            if (transverceContactRatio <= 2)
            {
                // Spur case: M1 itself, raised to 1 if smaller.
                if (estimatedParameters.RadToothLeaningAngle == 0)
                {
                    factorZB = coefficientM1;
                    if (coefficientM1 < 1)
                    {
                        factorZB = 1;
                    }
                }
                else
                {
                    if (overlapRatio >= 1)
                    {
                        factorZB = 1;
                    }
                    else
                    {
                        // Helical case with partial overlap: interpolates from M1 at overlap 0
                        // toward 1 at overlap 1. Example: M1 1.1 and overlap 0.5 give 1.1 - 0.05 =
                        // 1.05.
                        factorZB = coefficientM1 - overlapRatio * (coefficientM1 - 1);
                        // If M1 came out as NaN, this comparison is false and the NaN is returned
                        // unchanged.
                        if (factorZB < 1)
                        {
                            factorZB = 1;
                        }
                    }
                }
            }
            else
            {
                factorZB = 1;
            }
            return factorZB;
        }

        /// <summary>
        /// Same rule as CalculateFactorZB but using CalculateCoefficientM2 for the gear. It is
        /// computed only for Type.External gearing; any other gearing type gets 1.
        /// </summary>
        public static double CalculateFactorZD(Type gearingType, EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters, ExternalInternalDiameters externalInternalDiameters,
                                                    GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear,
                                                    bool chevron)
        {
            double coefficientM2 = CalculateCoefficientM2(estimatedParameters, diameters, externalInternalDiameters, gearingBorders, teethNumberPinion, teethNumberGear);
            double overlapRatio = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData, chevron);
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            double factorZD;
            // Both conditions must hold; an internal pair with a low contact ratio still takes the
            // else branch and returns 1.
            if (gearingType == Type.External && transverceContactRatio <= 2)
            {
                if (estimatedParameters.RadToothLeaningAngle == 0)
                {
                    factorZD = coefficientM2;
                    if (coefficientM2 < 1)
                    {
                        factorZD = 1;
                    }
                }
                else
                {
                    if (overlapRatio >= 1)
                    {
                        factorZD = 1;
                    }
                    else
                    {
                        factorZD = coefficientM2 - overlapRatio * (coefficientM2 - 1);
                        if (factorZD < 1)
                        {
                            factorZD = 1;
                        }
                    }
                }
            }
            else
            {
                factorZD = 1;
            }
            return factorZD;
        }

        /// <summary>
        /// Divides tan of the working angle by the square root of a product of two terms. Each term
        /// is sqrt(da^2 / db^2 - 1) minus an angular pitch term: the pinion term subtracts a full
        /// 2*pi/z1, and the gear term subtracts (transverse ratio - 1) * 2*pi/z2.
        /// </summary>
        public static double CalculateCoefficientM1(EstimatedParameters estimatedParameters, Diameters diameters, ExternalInternalDiameters externalInternalDiameters,
                                                        GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear)
        {
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            // If the product under the outer root is negative, Math.Sqrt returns NaN, and that NaN
            // flows into the ZB calculation.
            double coefficientM1 = Math.Tan(gearingBorders.GearingAngle) /
                Math.Sqrt((Math.Sqrt(Math.Pow(externalInternalDiameters.Da1, 2) / Math.Pow(diameters.PinionBasicDiameter, 2) - 1) - (2 * Math.PI / teethNumberPinion)) *
                (Math.Sqrt(Math.Pow(externalInternalDiameters.Da2, 2) / Math.Pow(diameters.GearBasicDiameter, 2) - 1) - ((transverceContactRatio - 1) * 2 * Math.PI / teethNumberGear)));
            return coefficientM1;
        }

        /// <summary>
        /// Mirror of CalculateCoefficientM1: the gear term subtracts the full 2*pi/z2 and the
        /// pinion term carries the (transverse ratio - 1) factor, so M1 and M2 differ unless the
        /// two wheels are identical.
        /// </summary>
        public static double CalculateCoefficientM2(EstimatedParameters estimatedParameters, Diameters diameters, ExternalInternalDiameters externalInternalDiameters,
                                                        GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear)
        {
            double transverceContactRatio = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            double coefficientM2 = Math.Tan(gearingBorders.GearingAngle) /
                Math.Sqrt((Math.Sqrt(Math.Pow(externalInternalDiameters.Da2, 2) / Math.Pow(diameters.GearBasicDiameter, 2) - 1) - (2 * Math.PI / teethNumberGear)) *
                (Math.Sqrt(Math.Pow(externalInternalDiameters.Da1, 2) / Math.Pow(diameters.PinionBasicDiameter, 2) - 1) - ((transverceContactRatio - 1) * 2 * Math.PI / teethNumberPinion)));
            return coefficientM2;
        }

        /// <summary>
        /// Computes sqrt(1 / (pi * ((1 - v1^2) / E1 + (1 - v2^2) / E2))). Example: both moduli
        /// 206000 and both Poisson ratios 0.3 give about 189.8, the same value the table method
        /// returns for two members of the first material group.
        /// </summary>
        public static double CalculateFactorZE(double elasticityModulusPinion, double elasticityModulusGear,
                                                        double poissonRatioPinion, double poissonRatioGear)
        {
            double factorZE = Math.Sqrt(1 / (Math.PI * ((1 - Math.Pow(poissonRatioPinion, 2)) / elasticityModulusPinion +
                                      (1 - Math.Pow(poissonRatioGear, 2)) / elasticityModulusGear)));
            return factorZE;
        }

        /// <summary>
        /// Result carrier for the table lookup: the tabulated elasticity factor plus the pinion and
        /// gear moduli that go with it.
        /// </summary>
        internal class FactorZEParameres
        {
            public double FactorZE { get; set; }

            /// <summary>
            /// Created up front so the lookup can assign Pinion and Gear directly without first
            /// creating the object.
            /// </summary>
            public ContactStressDataObj ElasticModulus { get; set; } = new ContactStressDataObj();
        }

        /// <summary>
        /// Looks up moduli and the elasticity factor for a material pair, using four material
        /// groups for each wheel. A pinion or gear outside these groups leaves FactorZE at its
        /// default of 0, and the matching modulus stays unassigned.
        /// </summary>
        public static FactorZEParameres ElasticModulusByTableCalc(IsoMaterialsAbbreviation materialPinion, IsoMaterialsAbbreviation materialGear)
        {
            FactorZEParameres result = new FactorZEParameres();

            // The four pinion blocks test disjoint groups, so at most one of them runs even though
            // they are separate ifs rather than else-ifs.
            if (materialPinion == IsoMaterialsAbbreviation.St || materialPinion == IsoMaterialsAbbreviation.VAlloySteels ||
                materialPinion == IsoMaterialsAbbreviation.VCarbonSteels || materialPinion == IsoMaterialsAbbreviation.VCastAlloySteels ||
                materialPinion == IsoMaterialsAbbreviation.VCastCarbonSteels || materialPinion == IsoMaterialsAbbreviation.Eh ||
                materialPinion == IsoMaterialsAbbreviation.IF || materialPinion == IsoMaterialsAbbreviation.NTNitr ||
                materialPinion == IsoMaterialsAbbreviation.NVNitr || materialPinion == IsoMaterialsAbbreviation.NVNitrocar)
            {
                // The pinion modulus is set before the gear test, so an unmatched gear still
                // returns this pinion modulus together with FactorZE 0.
                result.ElasticModulus.Pinion = 206000;
                if (materialGear == IsoMaterialsAbbreviation.St || materialGear == IsoMaterialsAbbreviation.VAlloySteels ||
                    materialGear == IsoMaterialsAbbreviation.VCarbonSteels || materialGear == IsoMaterialsAbbreviation.VCastAlloySteels ||
                    materialGear == IsoMaterialsAbbreviation.VCastCarbonSteels || materialGear == IsoMaterialsAbbreviation.Eh ||
                    materialGear == IsoMaterialsAbbreviation.IF || materialGear == IsoMaterialsAbbreviation.NTNitr ||
                    materialGear == IsoMaterialsAbbreviation.NVNitr || materialGear == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    result.ElasticModulus.Gear = 206000;
                    result.FactorZE = 189.8;
                }
                else if (materialGear == IsoMaterialsAbbreviation.StCast)
                {
                    result.ElasticModulus.Gear = 202000;
                    result.FactorZE = 188.9;
                }
                else if (materialGear == IsoMaterialsAbbreviation.GGGbai || materialGear == IsoMaterialsAbbreviation.GGGferr ||
                    materialGear == IsoMaterialsAbbreviation.GGGperl || materialGear == IsoMaterialsAbbreviation.GTSperl)
                {
                    result.ElasticModulus.Gear = 173000;
                    result.FactorZE = 181.4;
                }
                else if (materialGear == IsoMaterialsAbbreviation.GG)
                {
                    result.ElasticModulus.Gear = 122000;
                    result.FactorZE = 163.7;
                }
            }
            // For each pinion group the gear tests follow the same four-way order: first group,
            // StCast, the GGG/GTSperl group, then GG.
            if (materialPinion == IsoMaterialsAbbreviation.StCast)
            {
                result.ElasticModulus.Pinion = 202000;
                if (materialGear == IsoMaterialsAbbreviation.St || materialGear == IsoMaterialsAbbreviation.VAlloySteels ||
                    materialGear == IsoMaterialsAbbreviation.VCarbonSteels || materialGear == IsoMaterialsAbbreviation.VCastAlloySteels ||
                    materialGear == IsoMaterialsAbbreviation.VCastCarbonSteels || materialGear == IsoMaterialsAbbreviation.Eh ||
                    materialGear == IsoMaterialsAbbreviation.IF || materialGear == IsoMaterialsAbbreviation.NTNitr ||
                    materialGear == IsoMaterialsAbbreviation.NVNitr || materialGear == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    result.ElasticModulus.Gear = 206000;
                    result.FactorZE = 188.9;
                }
                else if (materialGear == IsoMaterialsAbbreviation.StCast)
                {
                    result.ElasticModulus.Gear = 202000;
                    result.FactorZE = 188.0;
                }
                else if (materialGear == IsoMaterialsAbbreviation.GGGbai || materialGear == IsoMaterialsAbbreviation.GGGferr ||
                    materialGear == IsoMaterialsAbbreviation.GGGperl || materialGear == IsoMaterialsAbbreviation.GTSperl)
                {
                    result.ElasticModulus.Gear = 173000;
                    result.FactorZE = 180.5;
                }
                else if (materialGear == IsoMaterialsAbbreviation.GG)
                {
                    result.ElasticModulus.Gear = 118000;
                    result.FactorZE = 161.4;
                }
            }
            if (materialPinion == IsoMaterialsAbbreviation.GGGbai || materialPinion == IsoMaterialsAbbreviation.GGGferr ||
                materialPinion == IsoMaterialsAbbreviation.GGGperl || materialPinion == IsoMaterialsAbbreviation.GTSperl)
            {
                result.ElasticModulus.Pinion = 173000;
                if (materialGear == IsoMaterialsAbbreviation.St || materialGear == IsoMaterialsAbbreviation.VAlloySteels ||
                    materialGear == IsoMaterialsAbbreviation.VCarbonSteels || materialGear == IsoMaterialsAbbreviation.VCastAlloySteels ||
                    materialGear == IsoMaterialsAbbreviation.VCastCarbonSteels || materialGear == IsoMaterialsAbbreviation.Eh ||
                    materialGear == IsoMaterialsAbbreviation.IF || materialGear == IsoMaterialsAbbreviation.NTNitr ||
                    materialGear == IsoMaterialsAbbreviation.NVNitr || materialGear == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    result.ElasticModulus.Gear = 206000;
                    result.FactorZE = 181.4;
                }
                else if (materialGear == IsoMaterialsAbbreviation.StCast)
                {
                    result.ElasticModulus.Gear = 202000;

                    result.FactorZE = 180.5;
                }
                else if (materialGear == IsoMaterialsAbbreviation.GGGbai || materialGear == IsoMaterialsAbbreviation.GGGferr ||
                    materialGear == IsoMaterialsAbbreviation.GGGperl || materialGear == IsoMaterialsAbbreviation.GTSperl)
                {
                    result.ElasticModulus.Gear = 173000;
                    result.FactorZE = 173.9;
                }
                else if (materialGear == IsoMaterialsAbbreviation.GG)
                {
                    result.ElasticModulus.Gear = 118000;
                    result.FactorZE = 156.6;
                }
            }
            // In this block the pinion modulus starts at 122000 but depends on the gear. It stays
            // 122000 for a first-group or GG gear, while StCast and GGG/GTSperl gears overwrite it
            // with 118000.
            if (materialPinion == IsoMaterialsAbbreviation.GG)
            {
                result.ElasticModulus.Pinion = 122000;
                if (materialGear == IsoMaterialsAbbreviation.St || materialGear == IsoMaterialsAbbreviation.VAlloySteels ||
                    materialGear == IsoMaterialsAbbreviation.VCarbonSteels || materialGear == IsoMaterialsAbbreviation.VCastAlloySteels ||
                    materialGear == IsoMaterialsAbbreviation.VCastCarbonSteels || materialGear == IsoMaterialsAbbreviation.Eh ||
                    materialGear == IsoMaterialsAbbreviation.IF || materialGear == IsoMaterialsAbbreviation.NTNitr ||
                    materialGear == IsoMaterialsAbbreviation.NVNitr || materialGear == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    result.ElasticModulus.Gear = 206000;
                    result.FactorZE = 163.7;
                }
                else if (materialGear == IsoMaterialsAbbreviation.StCast)
                {
                    result.ElasticModulus.Gear = 202000;
                    result.ElasticModulus.Pinion = 118000;
                    result.FactorZE = 161.4;
                }
                else if (materialGear == IsoMaterialsAbbreviation.GGGbai || materialGear == IsoMaterialsAbbreviation.GGGferr ||
                    materialGear == IsoMaterialsAbbreviation.GGGperl || materialGear == IsoMaterialsAbbreviation.GTSperl)
                {
                    result.ElasticModulus.Gear = 173000;
                    result.ElasticModulus.Pinion = 118000;
                    result.FactorZE = 156.6;
                }
                else if (materialGear == IsoMaterialsAbbreviation.GG)
                {
                    result.ElasticModulus.Gear = 118000;
                    // The GG with GG pair returns gear modulus 118000 while the pinion keeps
                    // 122000.
                    result.FactorZE = 144.85;
                }
            }
            // The result object is always returned, never null, even when nothing matched.
            return result;
        }

        /// <summary>
        /// Helix factor: the Iso switch uses sqrt(1 / cos(beta)) and the other switch uses
        /// sqrt(cos(beta)). Example: a 20 degree lean gives about 1.032 and 0.969 respectively, and
        /// 0 gives 1 in both.
        /// </summary>
        public static double CalculateFactorZBeta(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters)
        {
            double factorZBeta;
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                factorZBeta = Math.Sqrt(1 / Math.Cos(estimatedParameters.RadToothLeaningAngle));
            }
            else
            {
                factorZBeta = Math.Sqrt(Math.Cos(estimatedParameters.RadToothLeaningAngle));
            }
            return factorZBeta;
        }

        /// <summary>
        /// Life factor for the given cycle count. It returns a fixed high value for static load,
        /// and for reference load it returns that value below a knee count and interpolates on
        /// log10 of the cycle count above it. Material group, pitting permission and the switch
        /// pick the knee points and end values.
        /// </summary>
        public static double CalculateFactorZNT(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation,
                                                IsoPitsPermissible isoPitsPermissible, IsoStrengthTypeLoad isoStrengthTypeLoad, double loadCyclesNumber)
        {
            double factorZNT;
            // Iso branch: each curve ends at 10000000000 cycles with the value 0.925, and the
            // final result is never below 0.85.
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    // NVNitrocar: 1.1 up to 100000 cycles, then from 1.1 at 100000 toward 1 at
                    // 2000000, then from 1 toward 0.925 at 10000000000.
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 100000)
                        {
                            factorZNT = 1.1;
                        }
                        else if (loadCyclesNumber > 100000 && loadCyclesNumber < 2000000)
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(2000000),
                                                                        1.1, 1, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(2000000), Math.Log10(10000000000),
                                                                        1, 0.925, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        factorZNT = 1.1;
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
                    isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)
                {
                    // The GG, GGGferr, NTNitr and NVNitr group follows the same knee points as
                    // NVNitrocar but starts at 1.3.
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 100000)
                        {
                            factorZNT = 1.3;
                        }
                        else if (loadCyclesNumber > 100000 && loadCyclesNumber < 2000000)
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(2000000),
                                                                        1.3, 1, Math.Log10(loadCyclesNumber));
                        }
                        else
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(2000000), Math.Log10(10000000000),
                                                                        1, 0.925, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        factorZNT = 1.3;
                    }
                }
                else
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        // Remaining materials with pits permissible use three segments: 1.6 to 1.3
                        // between 600000 and 10000000, then 1.3 to 1 up to 1000000000, then 1 to
                        // 0.925.
                        if (isoPitsPermissible == IsoPitsPermissible.Permissible)
                        {
                            if (loadCyclesNumber <= 600000)
                            {
                                factorZNT = 1.6;
                            }
                            else if (loadCyclesNumber > 600000 && loadCyclesNumber < 10000000)
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(600000), Math.Log10(10000000),
                                                                            1.6, 1.3, Math.Log10(loadCyclesNumber));
                            }
                            else if (loadCyclesNumber >= 10000000 && loadCyclesNumber <= 1000000000)
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(10000000), Math.Log10(1000000000),
                                                                            1.3, 1, Math.Log10(loadCyclesNumber));
                            }
                            else
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(1000000000), Math.Log10(10000000000),
                                                                            1, 0.925, Math.Log10(loadCyclesNumber));
                            }
                        }
                        else
                        {
                            // Without permissible pits the curve starts falling earlier, from 1.6
                            // at 100000 toward 1 at 50000000, then toward 0.925.
                            if (loadCyclesNumber <= 100000)
                            {
                                factorZNT = 1.6;
                            }
                            else if (loadCyclesNumber > 100000 && loadCyclesNumber < 50000000)
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(50000000),
                                                                            1.6, 1, Math.Log10(loadCyclesNumber));
                            }
                            else
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(50000000), Math.Log10(10000000000),
                                                                            1, 0.925, Math.Log10(loadCyclesNumber));
                            }
                        }
                    }
                    else
                    {
                        factorZNT = 1.6;
                    }
                }
                // Lower bound for the Iso branch, applied after every path; counts beyond the last
                // interpolation end point cannot push the factor below 0.85.
                if (factorZNT < 0.85)
                {
                    factorZNT = 0.85;
                }
            }
            else
            {
                // Other switch: each material has one falling segment after its knee, used for
                // every count above the knee, with no final segment toward 0.925.
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 100000)
                        {
                            factorZNT = 1.1;
                        }
                        else
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(2000000),
                                                                        1.1, 1, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        factorZNT = 1.1;
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
                    isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)
                {
                    if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                    {
                        if (loadCyclesNumber <= 100000)
                        {
                            factorZNT = 1.3;
                        }
                        else
                        {
                            factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(2000000),
                                                                        1.3, 1, Math.Log10(loadCyclesNumber));
                        }
                    }
                    else
                    {
                        factorZNT = 1.3;
                    }
                }
                else
                {
                    // St and StCast ignore the pitting flag here and always use the 600000 to
                    // 1000000000 segment; other materials still branch on it.
                    if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                    {
                        if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                        {
                            if (loadCyclesNumber <= 600000)
                            {
                                factorZNT = 1.6;
                            }
                            else
                            {
                                factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(600000), Math.Log10(1000000000),
                                                                            1.6, 1, Math.Log10(loadCyclesNumber));
                            }
                        }
                        else
                        {
                            factorZNT = 1.6;
                        }
                    }
                    else
                    {
                        if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                        {
                            if (isoPitsPermissible == IsoPitsPermissible.Permissible)
                            {
                                if (loadCyclesNumber <= 600000)
                                {
                                    factorZNT = 1.6;
                                }
                                else
                                {
                                    factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(600000), Math.Log10(1000000000),
                                                                            1.6, 1, Math.Log10(loadCyclesNumber));
                                }
                            }
                            else
                            {
                                if (loadCyclesNumber <= 100000)
                                {
                                    factorZNT = 1.6;
                                }
                                else
                                {
                                    factorZNT = HardnessConversion.LinearInterpolation(Math.Log10(100000), Math.Log10(50000000), 1.6, 1, 
                                                                                Math.Log10(loadCyclesNumber));
                                }
                            }
                        }
                        else
                        {
                            factorZNT = 1.6;
                        }
                    }
                }
                // Lower bound for this branch is 1, so counts past a segment's end point give 1
                // whenever the interpolated value would fall below it.
                if (factorZNT < 1)
                {
                    factorZNT = 1;
                }
            }
            return factorZNT;
        }

        /// <summary>
        /// Computes CZL + 4 * (1 - CZL) * viscosityf, where CZL comes from the limit stress and
        /// viscosityf from the lubricant viscosity lookup. A viscosityf of 0.25 gives exactly 1
        /// regardless of CZL.
        /// </summary>
        public static double CalculateFactorZL(IsoDinSwitch isoDinSwitch, ISOLubricantViscosityClass iSOLubricantViscosityClass,
                                                StandardValuesLoader standardValuesLoader, double sigmaHlim)
        {
            double viscosityf = new IsoLubricantViscosityParameters().Calculate(isoDinSwitch, iSOLubricantViscosityClass, standardValuesLoader).Viscosityf;
            double coefficientCZL = CalculateCoefficientCZL(sigmaHlim);
            double factorZL;
            factorZL = coefficientCZL + 4 * (1 - coefficientCZL) * viscosityf;
            return factorZL;
        }

        /// <summary>
        /// Piecewise in sigmaHlim: 0.83 below 850, 0.91 above 1200, linear between. The middle
        /// formula meets both ends: 850 gives 0.83 and 1200 gives 0.91.
        /// </summary>
        public static double CalculateCoefficientCZL(double sigmaHlim)
        {
            double coefficientCZL;
            if (sigmaHlim < 850)
            {
                coefficientCZL = 0.83;
            }
            else if (sigmaHlim >= 850 && sigmaHlim <= 1200)
            {
                coefficientCZL = sigmaHlim / 4375 + 0.6357;
            }
            else
            {
                coefficientCZL = 0.91;
            }
            return coefficientCZL;
        }

        /// <summary>
        /// CZV is CZL plus 0.02, and the factor is CZV + 2 * (1 - CZV) / sqrt(0.8 + 32 / v) with v
        /// the tangential velocity. Example: sigmaHlim 800 and v 10 give 0.85 + 0.3 / 2 = 1.0.
        /// </summary>
        public static double CalculateFactorZv(double revolution, double pitchDiameterPinion, double sigmaHlim)
        {
            double coefficientCZL = CalculateCoefficientCZL(sigmaHlim);
            double tangentialVelocity = IsoDynamicParametersCalculation.CalculateTangentialVelocity(revolution, pitchDiameterPinion);
            double coefficientCZV = coefficientCZL + 0.02;
            double factorZv;
            // A velocity of 0 makes 32 / v infinite, the fraction goes to 0 and the factor equals
            // CZV.
            factorZv = coefficientCZV + 2 * (1 - coefficientCZV) / Math.Sqrt(0.8 + 32 / tangentialVelocity);
            return factorZv;
        }

        /// <summary>
        /// Roughness factor (3 / Rz10)^CZR, where Rz10 is the mean of both flank roughnesses scaled
        /// by a cube root. The Iso switch scales by 10 over the relative curvature radius; the
        /// other switch scales by 100 over the summed radii from CalculateParameterA.
        /// </summary>
        public static double CalculateFactorZR(IsoDinSwitch isoDinSwitch, Type gearingType, Diameters diameters, GearingBorders gearingBorders,
                                                    double roughnessRzPinion, double roughnessRzGear, double sigmaHlim)
        {
            double averRoughnessRz = (roughnessRzPinion + roughnessRzGear) / 2;
            double relativeCurvatureRadius = CalculateRelativeCurvatureRadius(gearingType, diameters, gearingBorders);
            double parameterA = CalculateParameterA(diameters, gearingBorders);
            double reducedRoughness;
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                reducedRoughness = averRoughnessRz * Math.Pow((10 / relativeCurvatureRadius), 1.0 / 3.0);
            }
            else
            {
                reducedRoughness = averRoughnessRz * Math.Pow((100 / parameterA), 1.0 / 3.0);
            }
            double coefficientCZR = CalculateCoefficientCZR(sigmaHlim);
            // Rz10 of 3 gives exactly 1; rougher flanks give values below 1 because CZR is
            // positive.
            double factorZR = Math.Pow((3 / reducedRoughness), coefficientCZR);
            return factorZR;
        }

        /// <summary>
        /// Computes the relative curvature radius r1 * r2 / (r1 + r2), each radius being half a
        /// base diameter times tan of the working angle. The gear radius is negated for any gearing
        /// type other than External.
        /// </summary>
        public static double CalculateRelativeCurvatureRadius(Type gearingType, Diameters diameters, GearingBorders gearingBorders)
        {
            double radCurvatureRadiusPinion = 0.5 * diameters.PinionBasicDiameter * Math.Tan(gearingBorders.GearingAngle);
            double coefficientType;
            if (gearingType == Type.External)
            {
                coefficientType = 1;
            }
            else
            {
                coefficientType = -1;
            }
            double radCurvatureRadiusGear = 0.5 * coefficientType * diameters.GearBasicDiameter * Math.Tan(gearingBorders.GearingAngle);
            // Example: base diameters 100 and 200 with tan 0.364 give r1 18.2 and r2 36.4.
            // External gives 662.5 / 54.6, about 12.1; the negated gear radius gives -662.5 /
            // -18.2, about 36.4.
            return (radCurvatureRadiusPinion * radCurvatureRadiusGear) / (radCurvatureRadiusPinion + radCurvatureRadiusGear);
        }

        /// <summary>
        /// Sums the two curvature radii, always with a positive gear radius whatever the gearing
        /// type, so it differs from CalculateRelativeCurvatureRadius for internal pairs.
        /// </summary>
        public static double CalculateParameterA(Diameters diameters, GearingBorders gearingBorders)
        {
            double parametrARadCurvatureRadiusPinion = 0.5 * diameters.PinionBasicDiameter * Math.Tan(gearingBorders.GearingAngle);
            double parametrARadCurvatureRadiusGear = 0.5 * diameters.GearBasicDiameter * Math.Tan(gearingBorders.GearingAngle);
            return parametrARadCurvatureRadiusPinion + parametrARadCurvatureRadiusGear;
        }

        /// <summary>
        /// Exponent used by CalculateFactorZR: 0.15 below 850, 0.08 above 1200, and linear between.
        /// Example: 850 gives 0.32 - 0.17 = 0.15 and 1200 gives 0.08, so there is no jump at either
        /// end.
        /// </summary>
        public static double CalculateCoefficientCZR(double sigmaHlim)
        {
            double coefficientCZR;
            if (sigmaHlim < 850)
            {
                coefficientCZR = 0.15;
            }
            else if (sigmaHlim >= 850 && sigmaHlim <= 1200)
            {
                coefficientCZR = 0.32 - 0.0002 * sigmaHlim;
            }
            else
            {
                coefficientCZR = 0.08;
            }
            return coefficientCZR;
        }

        /// <summary>
        /// Work-hardening factor from the softer wheel's hardness in HB, using the user-entered
        /// hardness for a wheel when its flag is set and its table nominal hardness otherwise. The
        /// Iso switch adds a roughness term for reference load and floors the result at 1; the
        /// other switch uses hardness alone.
        /// </summary>
        public static double CalculateFactorZW(IsoDinSwitch isoDinSwitch, IsoSigmaLimTableParameters isoSigmaLimTableParametersPinion, IsoSigmaLimTableParameters isoSigmaLimTableParametersGear,
                                                IsoStrengthTypeLoad isoStrengthTypeLoad, ISOLubricantViscosityClass iSOLubricantViscosityClass,
                                                bool userInputHardnessPinion, TypeHardnessUnit typeHardnessUnitPinion, double toothFlanksHardnessPinion,
                                                bool userInputHardnessGear, TypeHardnessUnit typeHardnessUnitGear, double toothFlanksHardnessGear, StandardValuesLoader standardValuesLoader,
                                                Type gearingType, Diameters diameters, GearingBorders gearingBorders,
                                                double roughnessRzPinion, double roughnessRzGear, double revolution, double pitchDiameterPinion)
        {
            double hardnessPinion;
            if (userInputHardnessPinion)
            {
                hardnessPinion = HardnessConversion.Calculate(toothFlanksHardnessPinion, typeHardnessUnitPinion, TypeHardnessUnit.HB, standardValuesLoader);
            }
            else
            {
                hardnessPinion = HardnessConversion.Calculate(isoSigmaLimTableParametersPinion.NominalHardness, isoSigmaLimTableParametersPinion.TypeHardnessUnit, TypeHardnessUnit.HB, standardValuesLoader);
            }
            double hardnessGear;
            if (userInputHardnessGear)
            {
                hardnessGear = HardnessConversion.Calculate(toothFlanksHardnessGear, typeHardnessUnitGear, TypeHardnessUnit.HB, standardValuesLoader);
            }
            else
            {
                hardnessGear = HardnessConversion.Calculate(isoSigmaLimTableParametersGear.NominalHardness, isoSigmaLimTableParametersGear.TypeHardnessUnit, TypeHardnessUnit.HB, standardValuesLoader);
            }
            // Despite its name, averHardness ends up holding the lower of the two converted
            // hardnesses, not their mean.
            double averHardness = hardnessPinion;
            if (hardnessPinion > hardnessGear)
            {
                averHardness = hardnessGear;
            }
            double factorZW;
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                double equivalentRoughnessRZH = CalculateEquivalentRoughnessRZH(isoDinSwitch, iSOLubricantViscosityClass, standardValuesLoader,
                                                                        gearingType, diameters, gearingBorders, roughnessRzPinion, roughnessRzGear, revolution, pitchDiameterPinion);
                if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                {
                    // Reference load: a hardness term from 1.2 falling to 1 across 130 to 470 HB,
                    // times (3 / RZH)^0.15. Because RZH is clamped to 3 or more, the roughness
                    // term is at most 1. Example: 300 HB and RZH 3 give 1.1.
                    if (averHardness < 130)
                    {
                        factorZW = 1.2 * Math.Pow((3 / equivalentRoughnessRZH), 0.15);
                    }
                    else if (averHardness >= 130 && averHardness <= 470)
                    {
                        factorZW = (1.2 - (averHardness - 130) / 1700) * Math.Pow((3 / equivalentRoughnessRZH), 0.15);
                    }
                    else
                    {
                        factorZW = Math.Pow((3 / equivalentRoughnessRZH), 0.15);
                    }
                }
                else
                {
                    // Static load drops from 1.05 at 130 HB with a steeper slope. Above about 164
                    // HB the value falls below 1 and the floor that follows raises it back to 1.
                    if (averHardness < 130)
                    {
                        factorZW = 1.05;
                    }
                    else if (averHardness >= 130 && averHardness <= 470)
                    {
                        factorZW = 1.05 - (averHardness - 130) / 680;
                    }
                    else
                    {
                        factorZW = 1.0;
                    }
                }
                // Applies to both load types in the Iso branch, so the reference-load roughness
                // term cannot lower the factor below 1.
                if (factorZW < 1)
                {
                    factorZW = 1;
                }
            }
            else
            {
                // The other switch ignores load type and roughness. The middle formula gives 1.2
                // at 130 HB and 1.2 - 340 / 1700 = 1.0 at 470 HB, matching both outer constants.
                if (averHardness < 130)
                {
                    factorZW = 1.2;
                }
                else if (averHardness > 470)
                {
                    factorZW = 1;
                }
                else
                {
                    factorZW = 1.2 - (averHardness - 130) / 1700;
                }
            }
            return factorZW;
        }

        /// <summary>
        /// Combines pinion roughness, curvature, the roughness ratio of the two wheels, oil
        /// viscosity at 40 degrees and tangential velocity into one equivalent roughness. The
        /// result is clamped to the range 3 to 16.
        /// </summary>
        public static double CalculateEquivalentRoughnessRZH(IsoDinSwitch isoDinSwitch, ISOLubricantViscosityClass iSOLubricantViscosityClass,
                                                                StandardValuesLoader standardValuesLoader, Type gearingType, Diameters diameters, GearingBorders gearingBorders,
                                                                double roughnessRzPinion, double roughnessRzGear, double revolution, double pitchDiameterPinion)
        {
            double viscosity40 = new IsoLubricantViscosityParameters().Calculate(isoDinSwitch, iSOLubricantViscosityClass, standardValuesLoader).Viscosity40;
            double tangentialVelocity = IsoDynamicParametersCalculation.CalculateTangentialVelocity(revolution, pitchDiameterPinion);
            double relativeCurvatureRadius = CalculateRelativeCurvatureRadius(gearingType, diameters, gearingBorders);
            // A gear roughness of 0 makes the ratio infinite and the result is clamped to 16; a
            // zero viscosity or velocity does the same through the division.
            double equivalentRoughnessRZH = roughnessRzPinion * Math.Pow(10 / relativeCurvatureRadius, 0.330) *
                                            Math.Pow((roughnessRzPinion / roughnessRzGear), 0.660) / (Math.Pow((viscosity40 * tangentialVelocity / 1500), 0.33));
            // The two clamps are independent and their order does not matter because 3 < 16; a NaN
            // fails both comparisons and is returned unchanged.
            if (equivalentRoughnessRZH > 16)
            {
                equivalentRoughnessRZH = 16;
            }
            if (equivalentRoughnessRZH < 3)
            {
                equivalentRoughnessRZH = 3;
            }
            return equivalentRoughnessRZH;
        }

        /// <summary>
        /// Size factor: always 1 for the Iso switch and for static load. For reference load under
        /// the other switch, it falls with module for the NTNitr/NVNitr group and the Eh/IF group.
        /// </summary>
        public static double CalculateFactorZX(IsoDinSwitch isoDinSwitch, IsoStrengthTypeLoad isoStrengthTypeLoad, IsoMaterialsAbbreviation isoMaterialsAbbreviation,
                                                        EstimatedParameters estimatedParameters)
        {
            double factorZX;
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                factorZX = 1;
            }
            else
            {
                if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
                {
                    if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
                        isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr)
                    {
                        // Nitrided group: 1 up to module 10, then 1.05 - 0.005 m, which gives 1.0
                        // at 10 and 0.9 at 30, then a constant 0.9.
                        if (estimatedParameters.Module <= 10)
                        {
                            factorZX = 1;
                        }
                        else if (estimatedParameters.Module > 10 && estimatedParameters.Module < 30)
                        {
                            factorZX = 1.05 - 0.005 * estimatedParameters.Module;
                        }
                        else
                        {
                            factorZX = 0.9;
                        }
                    }
                    else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)
                    {
                        // Eh/IF group: 1 up to module 7.5, then 1.08 - 0.011 m, which gives 0.9975
                        // at 7.5 and 0.75 at 30, then a constant 0.75.
                        if (estimatedParameters.Module <= 7.5)
                        {
                            factorZX = 1;
                        }
                        else if (estimatedParameters.Module > 7.5 && estimatedParameters.Module < 30)
                        {
                            factorZX = 1.08 - 0.011 * estimatedParameters.Module;
                        }
                        else
                        {
                            factorZX = 0.75;
                        }
                    }
                    else
                    {
                        // Every other material, including those whose flanks are not nitrided or
                        // hardened by these processes, keeps 1 at any module.
                        factorZX = 1;
                    }
                }
                else
                {
                    factorZX = 1;
                }
            }
            return factorZX;
        }
        #endregion
    }
}
