/*
 * Stateless formulas for a contact-stress check of a cylindrical gear pair. The nominal stress
 * from CalculateSigmaH0 is scaled by the load factor KH, which is the product of KA, KHupsilon,
 * KHbeta and KHalfa, to give SigmaH. The allowed stress SigmaHP is built from SigmaHlim, SHmin and
 * the Z factors, and SH compares the limit with the acting stress. The load factors have to be
 * computed in order: KHbeta takes KHupsilon as an input, and KHalfa takes both.
 * StandardValuesLoader supplies the lookup tables and the hardness conversions. NLEquationSolution
 * searches for the cycle count at which the allowed stress equals the acting stress.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using TFlex.Gears.Cylindrical.Calculation;





namespace TFlex.Gears.Plugin
{
    class GostContactStressCalculation
    {
        /// <summary>
        /// Computes σH0 = ZE·ZH·Zε·Zβ·√(Ft/(b·d1)·(u+1)/u). Example: Ft=4000, b=40, d1=50 and u=2
        /// give √(2·1.5)≈1.732, which is then multiplied by the four Z factors. A ratio of 0 makes
        /// the value under the root infinite.
        /// </summary>
        public static double CalculateSigmaH0(double coefficientZE, double coefficientZH, double coefficientZepsilon, double CoefficientZbeta, double workDepth,
        double pitchDiameterPinion, double ratio, double trasverseForce)
        {
            return coefficientZE * coefficientZH * coefficientZepsilon * CoefficientZbeta * Math.Sqrt(trasverseForce / (workDepth * pitchDiameterPinion) * (ratio + 1) / ratio);
        }
        /// <summary>
        /// The total load factor is a plain product. For example, KA=1, KHv=1.1, KHβ=1.2 and
        /// KHα=1.05 give 1.386.
        /// </summary>
        public static double CalculateCoefficientKH(double coefficientKA, double coefficientKHupsilon, double coefficientKHbeta, double coefficientKHalfa)
        {
            return coefficientKA * coefficientKHupsilon * coefficientKHbeta * coefficientKHalfa;
        }

        /// <summary>
        /// The stress grows with the square root of the load factor. For example, σH0=600 and
        /// KH=1.21 give 660.
        /// </summary>
        public static double CalculateSigmaH(double sigmaH0, double coefficientKH)
        {
            return sigmaH0 * Math.Sqrt(coefficientKH);
        }
        public static double CalculateSigmaHP(double sigmaHlim, double sHmin, double coefficientZN,
        double coefficientZL, double coefficientZR, double coefficientZupsilon, double coefficientZomega, double coefficientZX)
        {
            return (sigmaHlim * coefficientZN * coefficientZL * coefficientZR * coefficientZupsilon * coefficientZomega * coefficientZX) / sHmin;
        }

        /// <summary>
        /// This is the same product as in CalculateSigmaHP, but it is divided by the acting stress
        /// instead of by SHmin, so the result is a safety ratio. A value above 1 means the limit
        /// exceeds the acting stress.
        /// </summary>
        public static double CalculateSH(double sigmaHlim, double sigmaH, double coefficientZN,
        double coefficientZL, double coefficientZR, double coefficientZupsilon, double coefficientZomega, double coefficientZX)
        {
            return (sigmaHlim * coefficientZN * coefficientZL * coefficientZR * coefficientZupsilon * coefficientZomega * coefficientZX) / sigmaH;
        }
        /// <summary>
        /// Divides with no guard, so a sigmaHmax of 0 gives an infinite value or NaN.
        /// </summary>
        public static double CalculateSHSt (double sigmaHSt, double sigmaHmax)
        {
            return sigmaHSt / sigmaHmax;
        }

        /// <summary>
        /// Combines the Young's modulus and Poisson's ratio of the two materials. Example: E=210000
        /// and ν=0.3 for both wheels give 2·0.91/210000≈8.667e-6. Multiplying by π gives ≈2.723e-5,
        /// and 1/that ≈36728, whose square root ≈191.6.
        /// </summary>
        public static double CalculateCoefficientZE(double youngModulePinion, double youngModuleGear, double poissonRatioPinion, double poissonRatioGear)
        {
            return Math.Sqrt(1 / (Math.PI * ((1 - Math.Pow(poissonRatioPinion, 2)) / youngModulePinion + (1 - Math.Pow(poissonRatioGear, 2)) / youngModuleGear)));
        }
        /// <summary>
        /// All three angle arguments go straight into Math.Cos and Math.Tan, so they must be in
        /// radians.
        /// </summary>
        public static double CalculateCoefficientZH(double tanPressureAngle, double betaB, double gearingAngle)
        {
            return 1 / Math.Cos(tanPressureAngle) * Math.Sqrt(2 * Math.Cos(betaB) / Math.Tan(gearingAngle));
        }

        /// <summary>
        /// When εβ is below 1, the result blends the εα and εβ terms; for example, εα=1.6 and εβ=0
        /// give √0.8≈0.894. When εβ is 1 or more, only εα counts; for example, εα=1.5 gives ≈0.816.
        /// A NaN εβ matches neither branch, and the method returns 0.
        /// </summary>
        public static double CalculateCoefficientZepsilon(double overlapCoefficientAlfa, double overlapCoefficientBeta)
        {
            double result = 0;
            if (overlapCoefficientBeta < 1)
            {
                result = Math.Sqrt((4 - overlapCoefficientAlfa) * (1 - overlapCoefficientBeta) / 3 + overlapCoefficientBeta / overlapCoefficientAlfa);
            }
            else if (overlapCoefficientBeta >= 1)
            {
                result = Math.Sqrt(1 / overlapCoefficientAlfa);
            }
            return result;
        }
        /// <summary>
        /// Computes 1 − εβ·β/120 with a floor of 0.7. For example, εβ=1.2 and β=15 give 0.85. Large
        /// products are clamped to 0.7.
        /// </summary>
        public static double CalculateCoefficientZbeta(double overlapCoefficientBeta, double beta)
        {
            var result = 1 - overlapCoefficientBeta * beta / 120;
            if (result < 0.7)
            {
                result = 0.7;
            }
            return result;
        }

        /// <summary>
        /// For example, a moment of 100 and a pitch diameter of 50 give 2000·100/50 = 4000.
        /// </summary>
        public static double CalculateTransverseForce(double rotationMomentPinion, double pitchDiameterPinion)
        {
            return 2000*rotationMomentPinion/pitchDiameterPinion;
        }

        /// <summary>
        /// Takes no input and returns the constant 1, so callers always get a unit application
        /// factor.
        /// </summary>
        public static double CalculateCoefficientKA()
        {
            return 1;
        }
        public static double CalculateCoefficientKHupsilon(EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters, double revolutionPinion,
        double ratio, double centerDistance, double transverseForce, double coefficientKA, double workingDepth, double hardnessPinion, double hardnessGear,
        TypeHardnessUnit surfaceHardnessUnitPinion, TypeHardnessUnit surfaceHardnessUnitGear, int accuracyGostParameter, StandardValuesLoader standardValuesLoader)
        {
            double result;
            // Both hardness values are converted to HV before use, because CalculateDeltaH and the
            // table lookups compare against HV thresholds.
            double hardnessHVpinion = HardnessConversion.Calculate(hardnessPinion, surfaceHardnessUnitPinion, TypeHardnessUnit.HV, standardValuesLoader);
            double hardnessHVgear = HardnessConversion.Calculate(hardnessGear, surfaceHardnessUnitGear, TypeHardnessUnit.HV, standardValuesLoader);
            // The speed threshold is 1.4 for helical teeth. It drops to 1 when the lean angle is
            // exactly 0, which is the spur case.
            double borderWheelVelocityCoefficient = 1.4;
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                borderWheelVelocityCoefficient = 1;
            }

            // Compares v·z1/1000 with the threshold. In both outcomes the result is 1 +
            // ωHv·b/(Ft·KA). ωHv is computed with the absolute center distance, so a negative
            // center distance gives the same value as a positive one.
            if (CalculateUpsilon(diameters.PinionPitchDiameter, revolutionPinion) * typeModelData.PinionTeethNumber / 1000 < borderWheelVelocityCoefficient)
            {
                result = 1 + CalculateOmegaHupsilon(estimatedParameters, diameters.PinionPitchDiameter, revolutionPinion, Math.Abs(centerDistance), ratio, hardnessHVpinion,
                hardnessHVgear, accuracyGostParameter, standardValuesLoader) * workingDepth / (transverseForce * coefficientKA);
            }
            else
            {
                result = 1 + CalculateOmegaHupsilon(estimatedParameters, diameters.PinionPitchDiameter, revolutionPinion, Math.Abs(centerDistance), ratio, hardnessHVpinion,
                    hardnessHVgear, accuracyGostParameter, standardValuesLoader) * workingDepth / (transverseForce * coefficientKA);
            }
            return result;
        }


        /// <summary>
        /// Peripheral speed is π·d·n/60000. For example, d=50 and n=1500 give ≈3.93.
        /// CalculateOmegaHupsilon, CalculateCoefficientKHomega, CalculateYAlfa and
        /// CalculateСoefficientZupsilon all reuse this value.
        /// </summary>
        public static double CalculateUpsilon(double pitchDiameterPinion, double revolutionPinion)
        {
            return Math.PI * pitchDiameterPinion * revolutionPinion / 60000;
        }

        public static double CalculateOmegaHupsilon(EstimatedParameters estimatedParameters, double pitchDiameterPinion, double revolutionPinion,
        double centralDistance, double ratio, double hardnessHVPinion, double hardnessHVGear, int accuracyGostParameter, StandardValuesLoader standardValuesLoader)
        {
            // The specific dynamic force is δH·g0·v·√(aw/u). A ratio of 0 makes it infinite, but
            // the table cap below still bounds the result.
            double coefficientOmegaHupsilon = CalculateDeltaH(estimatedParameters, hardnessHVPinion, hardnessHVGear) *
                CalculateG0(estimatedParameters.Module, accuracyGostParameter, standardValuesLoader) * CalculateUpsilon(pitchDiameterPinion, revolutionPinion) * Math.Sqrt(centralDistance / ratio);

            // Maps the module to a table row. Modules up to 3.5 go to row 0, modules above 3.5 up
            // to 10 go to row 1, and anything larger goes to row 2.
            int moduleIndex;
            if (estimatedParameters.Module <= 3.5)
            {
                moduleIndex = 0;
            }
            else if (estimatedParameters.Module > 3.5 && estimatedParameters.Module <= 10)
            {
                moduleIndex = 1;
            }
            else
            {
                moduleIndex = 2;
            }

            // Maps the accuracy degree to a column. Degrees below 5 use column 0, degrees above 10
            // use column 5, and degrees 5 to 10 become columns 0 to 5. For example, module 4 with
            // accuracy 8 reads [1,3].
            int accuracyGostParameterIndex;
            if (accuracyGostParameter < 5)
            {
                accuracyGostParameterIndex = 0;
            }
            else if (accuracyGostParameter > 10)
            {
                accuracyGostParameterIndex = 5;
            }
            else
            {
                accuracyGostParameterIndex = accuracyGostParameter - 5;
            }
            // The table value is an upper bound. The computed value is clamped to it and never
            // raised to it.
            double maxOmegaHupsilon = standardValuesLoader.Gost21354Table7[moduleIndex, accuracyGostParameterIndex];

            if (coefficientOmegaHupsilon > maxOmegaHupsilon)
            {
                coefficientOmegaHupsilon = maxOmegaHupsilon;
            }

            return coefficientOmegaHupsilon;
        }

        /// <summary>
        /// Picks one of four constants. If either wheel is at most 350 HV, the result is 0.06 for
        /// spur teeth and 0.02 for helical teeth. Otherwise both wheels are harder, and the result
        /// is 0.14 for spur and 0.04 for helical.
        /// </summary>
        public static double CalculateDeltaH(EstimatedParameters estimatedParameters, double hardnessHVPinion, double hardnessHVGear)
        {
            double result;
            if (hardnessHVPinion <= 350 || hardnessHVGear <= 350)
            {
                if (estimatedParameters.RadToothLeaningAngle == 0)
                {
                    result = 0.06;
                }
                else
                {
                    result = 0.02;
                }
            }
            else
            {
                if (estimatedParameters.RadToothLeaningAngle == 0)
                {
                    result = 0.14;
                }
                else
                {
                    result = 0.04;
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same module bands and accuracy columns as CalculateOmegaHupsilon, but reads
        /// Gost21354Table9, giving the g0 factor that feeds into ωHv.
        /// </summary>
        public static double CalculateG0(double module, int accuracyGostParameter, StandardValuesLoader standardValuesLoader)
        {
            int moduleIndex;
            if (module <= 3.5)
            {
                moduleIndex = 0;
            }
            else if (module > 3.5 && module <= 10)
            {
                moduleIndex = 1;
            }
            else
            {
                moduleIndex = 2;
            }
            int accuracyGostParameterIndex;
            if (accuracyGostParameter < 5)
            {
                accuracyGostParameterIndex = 0;
            }
            else if (accuracyGostParameter > 10)
            {
                accuracyGostParameterIndex = 5;
            }
            else
            {
                accuracyGostParameterIndex = accuracyGostParameter - 5;
            }
            return standardValuesLoader.Gost21354Table9[moduleIndex, accuracyGostParameterIndex];
        }

        public static double CalculateCoefficientKHbeta(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
        double gearTeethNumber, double transverseForce, double coefficientKA, double coefficientKHupsilon, double coefficientZepsilon,
        double parameterFkE, double parameterFbeta, double hardnessPinion, double hardnessGear, TypeHardnessUnit surfaceHardnessUnitPinion,
        TypeHardnessUnit surfaceHardnessUnitGear, StandardValuesLoader standardValuesLoader, double pitchDiameterPinion, double workDiameterPinion,
        double workDepth, double revolutionPinion, bool chevron, double bk, TypeGostStressCalculation typeGostStressCalculation)

        {
            double hardnessHVPinion = HardnessConversion.Calculate(hardnessPinion, surfaceHardnessUnitPinion, TypeHardnessUnit.HV, standardValuesLoader);
            double hardnessHVGear = HardnessConversion.Calculate(hardnessGear, surfaceHardnessUnitGear, TypeHardnessUnit.HV, standardValuesLoader);
            double coeffKHbeta0 = CalculateCoefficientKHbeta0(estimatedParameters, typeModelData, gearTeethNumber, transverseForce, coefficientKA, coefficientKHupsilon,
                coefficientZepsilon, parameterFkE, parameterFbeta, hardnessHVPinion, hardnessHVGear, pitchDiameterPinion, workDiameterPinion,
                workDepth, chevron, bk, typeGostStressCalculation);
            double coefficientKHomega = CalculateCoefficientKHomega(hardnessHVPinion, hardnessHVGear, pitchDiameterPinion, revolutionPinion);
            // The running-in factor KHω scales only the excess above 1. For example, KHβ0=1.34 and
            // KHω=0.52 give 1 + 0.34·0.52 ≈ 1.18.
            return 1 + (coeffKHbeta0 - 1) * coefficientKHomega; 
        }

        public static double CalculateCoefficientKHbeta0(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
        double gearTeethNumber, double transverseForce, double coefficientKA, double coefficientKHupsilon, double coefficientZepsilon, double parameterFkE,
        double parameterFbeta, double hardnessHVPinion, double hardnessHVGear, double pitchDiameterPinion, double workDiameterPinion, double workDepth,
        bool chevron, double bk, TypeGostStressCalculation typeGostStressCalculation)
        {
            double result;
            // psd is the face width divided by the working diameter, and it decides which formula
            // applies. A working diameter of 0 makes psd infinite, which sends the calculation to
            // the power-law branch.
            double psd = workDepth / workDiameterPinion;
            double parameterFky0 = CalculateParameterFky0(parameterFkE, parameterFbeta, hardnessHVPinion,
                hardnessHVGear);

            double coefficientCshtrich = CalculateCoefficientCshtrich(estimatedParameters, typeModelData, gearTeethNumber);
            // coefficientA stays 0, so the (b/d1)² term in the first formula adds nothing.
            // coefficientB is 0.4 for contact and 0.6 when the same routine serves a bending
            // check.
            double coefficientA = 0;
            double coefficientB = 0.4;
            if (typeGostStressCalculation == TypeGostStressCalculation.Bending)
            {
                coefficientB = 0.6;
            }

            if (psd <= 1.3)
            { 
             
                // For narrow gears, the misalignment fky0 is scaled by the mesh stiffness C′ and
                // divided by the unit load Ft·KA·KHv·Zε².
                result = 1 + coefficientB * workDepth * parameterFky0 * coefficientCshtrich * Math.Cos(estimatedParameters.TanPressureAngle) /
                    (transverseForce * coefficientKA * coefficientKHupsilon * Math.Pow(coefficientZepsilon, 2)) + coefficientA * Math.Pow(workDepth / pitchDiameterPinion, 2);
            }
            else
            {
                // For wide gears, the gap bk only counts for chevron gears, and is zeroed
                // otherwise. For example, psd=1.5 without a chevron gives 1 + 0.12·1.5^2.56 ≈ 1 +
                // 0.12·2.82 ≈ 1.34.
                if (!chevron)
                {
                    bk = 0;
                }
                result = 1 + 0.12 * Math.Pow(psd + coefficientB * bk / workDiameterPinion, 2.56);
            }
            return result;
        }

        public static double CalculateCoefficientKHomega(double hardnessHVPinion, double hardnessHVGear, double pitchDiameterPinion, double revolutionPinion)
        {
            // Uses the softer wheel, and ties keep the pinion value, which is identical anyway.
            double hardnessHVMin;
            if (hardnessHVPinion <= hardnessHVGear)
            {
                hardnessHVMin = hardnessHVPinion;
            }
            else { hardnessHVMin = hardnessHVGear; }
            // Example: HV 300 and v=4 give (5)²·8^0.25 ≈ 25·1.682 ≈ 42.0, so the result is 1 −
            // 20/42.0 ≈ 0.52. Harder material or higher speed pushes the factor toward 1.
            return 1 - 20 / (Math.Pow(0.01 * hardnessHVMin + 2, 2) * Math.Pow(CalculateUpsilon(pitchDiameterPinion, revolutionPinion) + 4, 0.25));
        }

        public static double CalculateParameterFky0(double parameterFkE, double parameterFbeta, double hardnessHVPinion, double hardnessHVGear)
        {
            double coefficientGamma;
            // γ is 0.3 if either wheel is at most 350 HV, and 0.5 only when both wheels are
            // harder. The result is fkE + γ·Fβ.
            if (hardnessHVPinion <= 350 || hardnessHVGear <= 350)
            {
                coefficientGamma = 0.3;
            }
            else { coefficientGamma = 0.5; }
            var addendum = coefficientGamma * parameterFbeta;
            return parameterFkE + addendum;
        }

        public static double CalculateCoefficientCshtrich(EstimatedParameters estimatedParameters, TypeModelData typeModelData, double gearTeethNumber)
        {
            // The two offsets enter the fitted polynomial asymmetrically. The reciprocal of that
            // polynomial gives the single-pair stiffness C′. Equivalent tooth numbers of 0 make
            // the division terms infinite.
            double equivalentTeethNumPinion = CalculateEquivalentTeethNumber(estimatedParameters, typeModelData.PinionTeethNumber);
            double equivalentTeethNumGear = CalculateEquivalentTeethNumber(estimatedParameters, gearTeethNumber);
            double value = 0.05139 + 0.1425 / equivalentTeethNumPinion + 0.186 / equivalentTeethNumGear - 0.01 * typeModelData.OffsetFirstObj - 0.1027 * typeModelData.OffsetFirstObj / equivalentTeethNumPinion +
                    0.00455 * typeModelData.OffsetSecondObj + 0.3762 * typeModelData.OffsetSecondObj / equivalentTeethNumGear + 0.00734 * Math.Pow(typeModelData.OffsetFirstObj, 2) -
                        0.00054 * Math.Pow(typeModelData.OffsetSecondObj, 2);
            return 1 / value;
        }

        public static double CalculateEquivalentTeethNumber(EstimatedParameters estimatedParameters, double teethNumber)
        {
            // Computes z/cos³β. A spur gear keeps its count, so z=20 stays 20.
            return teethNumber / Math.Pow(Math.Cos(estimatedParameters.RadToothLeaningAngle), 3f);
        }

        public static double CalculateCoefficientKHalfa(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
         double gearTeethNumber, double transverseForce, double coefficientKA, double coefficientKHupsilon, double coefficientKHbeta,
         double sigmaHlimPinion, double sigmaHlimGear, double parameterFpbPinion, double parameterFpbGear,
         double hardnessPinion, double hardnessGear, TypeHardnessUnit surfaceHardnessUnitPinion, TypeHardnessUnit surfaceHardnessUnitGear,
         StandardValuesLoader standardValuesLoader, SurfaceMaterialСharacteristic hardeningPininon, SurfaceMaterialСharacteristic hardeningGear, double generalOverlapcoefficient,
        double overlapCoefficientAlfa, double workingDepth, double pitchDiameterPinion, double revolutionPinion,
        bool chevron, TypeGostStressCalculation typeGostStressCalculation, double inputCoefficientAalfa)
        {
            double hardnessHVPinion = HardnessConversion.Calculate(hardnessPinion, surfaceHardnessUnitPinion, TypeHardnessUnit.HV, standardValuesLoader);
            double result;
            double hardnessHVGear = HardnessConversion.Calculate(hardnessGear, surfaceHardnessUnitGear, TypeHardnessUnit.HV, standardValuesLoader);
            // Cγ is needed by both branches of the non-spur formula below.
            double coefficientCgamma = CalculateСoefficientCgamma(estimatedParameters, typeModelData, gearTeethNumber, overlapCoefficientAlfa);
            double coefficientA;
            // Bending checks take A from the caller. Contact checks use 0.2 if either wheel is at
            // most 350 HV, and 0.3 otherwise.
            if (typeGostStressCalculation == TypeGostStressCalculation.Bending)
            {
                coefficientA = inputCoefficientAalfa;
            }
            else if (hardnessHVPinion <= 350 || hardnessHVGear <= 350)
            {
                coefficientA = 0.2;
            }
            else
            {
                coefficientA = 0.3;
            }
            // Combines the two pitch deviations as a root sum of squares. For example, 3 and 4
            // give 5.
            var parameterFpbepsilon = CalculateParameterFpbepsilon(parameterFpbPinion, parameterFpbGear);

            // The running-in allowance is the mean of the per-wheel values. Both calls use the
            // pinion diameter and speed, because the peripheral speed is shared by the mesh. The
            // allowance is then zeroed for bending, so only contact checks subtract it.
            var PsiAlfa = CalculateYAlfa(hardeningPininon, pitchDiameterPinion, revolutionPinion, parameterFpbPinion, sigmaHlimPinion) +
                CalculateYAlfa(hardeningGear, pitchDiameterPinion, revolutionPinion, parameterFpbGear, sigmaHlimGear);
            PsiAlfa = PsiAlfa / 2;
            if (typeGostStressCalculation == TypeGostStressCalculation.Bending)
            {
                PsiAlfa = 0;
            }
            // A lean angle of exactly 0 returns 1, whatever the other inputs are.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                result = 1;
            }
            else if (generalOverlapcoefficient <= 2 && chevron == false)
            {
                // Let X = Cγ·b·(A·fpbε − ψα)/(Ft·KA·KHv·KHβ). In this branch the result is
                // εγ/2·(0.9+0.4·X). A ψα larger than A·fpbε makes X negative.
                result = generalOverlapcoefficient / 2 * (0.9 + 0.4 * (coefficientCgamma * workingDepth * (coefficientA * parameterFpbepsilon - PsiAlfa) / (transverseForce *
                coefficientKA * coefficientKHupsilon * coefficientKHbeta)));
            }
            else
            {
                // Applies to chevron gears, or when εγ is above 2. The result is 0.9 +
                // 0.4·√(2(εγ−1)/εγ)·X. For example, εγ=3 gives a root of ≈1.155.
                result = 0.9 + 0.4 * Math.Sqrt(2 * (generalOverlapcoefficient - 1) / generalOverlapcoefficient) * (coefficientCgamma * workingDepth * (coefficientA * parameterFpbepsilon - PsiAlfa) / (transverseForce *
                coefficientKA * coefficientKHupsilon * coefficientKHbeta));
            }

            return result;
        }

        public static double CalculateParameterFpbepsilon(double parameterFpbPinion, double parameterFpbGear)
        {
            return Math.Sqrt(Math.Pow(parameterFpbPinion, 2) + Math.Pow(parameterFpbGear, 2));
        }

        public static double CalculateСoefficientCgamma(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
     double gearTeethNumber, double overlapCoefficientAlfa)
        {
            return CalculateCoefficientCshtrich(estimatedParameters, typeModelData, gearTeethNumber) * (0.75 * overlapCoefficientAlfa + 0.25);
        }

        public static double CalculateYAlfa(SurfaceMaterialСharacteristic materialСharacteristic, double pitchDiameterPinion, double revolutionPinion, double parameterFpb, double sigmaHlim)
        {
            // Any surface characteristic other than the two handled below returns 0.
            double psiAlfa = 0;
            double upsilon = CalculateUpsilon(pitchDiameterPinion, revolutionPinion);
            if (materialСharacteristic == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                // Without hardening the base value is 160·fpb/σHlim. It is capped at 12800/σHlim
                // for speeds from 5 to 10, and at 6400/σHlim above 10. Below 5 there is no cap.
                psiAlfa = 160 * parameterFpb / sigmaHlim;
                if (upsilon >= 5 && upsilon <= 10 && psiAlfa > 12800 / sigmaHlim)
                {
                    psiAlfa = 12800 / sigmaHlim;
                }
                else if (upsilon > 10 && psiAlfa > 6400 / sigmaHlim)
                {
                    psiAlfa = 6400 / sigmaHlim;
                }
            }
            else if (materialСharacteristic == SurfaceMaterialСharacteristic.SurfaceHardening)
            {
                // With surface hardening the value is 0.075·fpb, capped at 3. For example, fpb=50
                // would give 3.75, which is clamped to 3.
                psiAlfa = 0.075 * parameterFpb;
                if (psiAlfa > 3)
                {
                    psiAlfa = 3;
                }
            }
            return psiAlfa;

        }
        public static double CalculateSigmaHlim(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening,
        double hardness, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader)
        {
            double result = 0;
            double hardnessHB = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HB, standardValuesLoader);
            double hardnessHRC = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HRC, standardValuesLoader);
            // The limit is 2·HB+70 without hardening; for example, 250 HB gives 570. With surface
            // hardening it depends on the process: 17·HRC+200 for Harding, 23·HRC for the two
            // cementation kinds, and a fixed 1050 for Nitration. Any other combination leaves 0.
            if (hardening == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                result = 2 * hardnessHB + 70;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening)
            {
                if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding)
                {
                    result = 17 * hardnessHRC + 200;
                }
                else if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation || typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
                {
                    result = 23 * hardnessHRC;
                }
                else if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
                {
                    result = 1050;
                }
            }
            return result;
        }

        /// <summary>
        /// The minimum safety factor is 1.2 for surface hardening and 1.1 for everything else.
        /// </summary>
        public static double CalculateSHmin(SurfaceMaterialСharacteristic hardening)
        {
            double result = 1.1;
            if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening)
            {
                result = 1.2;
            }
            return result;
        }

        public static double CalculateСoefficientZN(double NK, double hardness, SurfaceMaterialСharacteristic hardening,
        TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader)
        {
            double NHlim = CalculateNHlim(hardness, userUnit, standardValuesLoader);
            double result;
            // When NK is at most NHlim, the exponent is 1/6; for example, NHlim=1e7 and NK=1e6
            // give 10^(1/6)≈1.47. The result is capped at 2.6 without hardening and at 1.8 with
            // surface hardening. An NK of 0 gives an infinite ratio that only those two caps
            // bound.
            if (NK <= NHlim)
            {
                result = Math.Pow(NHlim / NK, 1d / 6);
                if (hardening == SurfaceMaterialСharacteristic.WithoutHardening && result > 2.6)
                {
                    result = 2.6;
                }
                if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening && result > 1.8)
                {
                    result = 1.8;
                }
            }
            else
            {
                // Beyond NHlim the slope flattens to an exponent of 0.05, and the result never
                // drops below 0.75.
                result = Math.Pow(NHlim / NK, 0.05);
                if (result < 0.75)
                {
                    result = 0.75;
                }
            }
            return result;
        }

        public static double CalculateNHlim(double hardness, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader)
        {
            double hardnessHB = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HB, standardValuesLoader);
            // Computes 30·HB^2.4, capped at 1.2e8. For example, 200 HB gives about 30·333000 ≈
            // 1e7.
            double result = 30 * Math.Pow(hardnessHB, 2.4);
            if (result > 120000000)
            {
                result = 120000000;
            }
            return result;
        }

        public static double CalculateСoefficientZR(double roughnessPinion, double roughnessGear)
        {
            double result;
            double sigma;
            // The rougher of the two surfaces decides the factor. A roughness of exactly 1.25
            // still gives 1, a value below 2.5 gives 0.95, and anything larger gives 0.9.
            if (roughnessPinion >= roughnessGear)
            {
                sigma = roughnessPinion;
            }
            else
            {
                sigma = roughnessGear;
            }
            if (sigma <= 1.25)
            {
                result = 1;
            }
            else if (sigma >= 1.25 && sigma < 2.5)
            {
                result = 0.95;
            }
            else
            {
                result = 0.9;
            }

            return result;
        }
        public static double CalculateСoefficientZupsilon(double hardness, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader,
        double pitchDiameterPinion, double revolutionPinion)
        {
            double hardnessHV = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HV, standardValuesLoader);
            double upsilon = CalculateUpsilon(pitchDiameterPinion, revolutionPinion);
            double result;
            // Computes 0.85·v^0.1 for hardness up to 350 HV, and 0.925·v^0.05 above that. For
            // example, v=10 and soft steel give 0.85·1.259 ≈ 1.07.
            if (hardnessHV <= 350)
            {
                result = 0.85 * Math.Pow(upsilon, 0.1);
            }
            else
            {
                result = 0.925 * Math.Pow(upsilon, 0.05);
            }
            return result;
        }
        public static double CalculateСoefficientZX(double pitchDiameter)
        {
            // The root is computed first, and then replaced by 1 for diameters below 700. For
            // example, 1000 gives √0.97≈0.985, while diameters above 10700 give NaN.
            double result = Math.Sqrt(1.07 - 0.0001 * pitchDiameter);
            if (pitchDiameter < 700)
            {
                result = 1;
            }
            return result;
        }
        public static double CalculateSigmaHmax(double sigmaH, double TorqueMax, double coefficientKHmax, double Torque, double coefficientKH)
        {
            // The peak stress scales with the square root of the torque and load-factor ratio. For
            // example, double torque with equal factors gives σH·1.414.
            return sigmaH * Math.Sqrt((TorqueMax * coefficientKHmax) / (Torque * coefficientKH));
        }
        public static double CalculateSigmaHPmax(SurfaceMaterialСharacteristic hardening, TypeOfSurfaceHardening typeOfSurfaceHardening, double hardness, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader, double sigmaT)
        {
            double result = 0;
            double hardnessHRC = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HRC, standardValuesLoader);
            double hardnessHV = HardnessConversion.Calculate(hardness, userUnit, TypeHardnessUnit.HV, standardValuesLoader);
            // The limit is 2.8·σT without hardening. With surface hardening it is 44·HRC for
            // Harding and both cementation kinds, and 3·HV for Nitration. Any other combination
            // leaves 0.
            if (hardening == SurfaceMaterialСharacteristic.WithoutHardening)
            {
                result = 2.8 * sigmaT;
            }
            else if (hardening == SurfaceMaterialСharacteristic.SurfaceHardening)
            {
                if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Harding || typeOfSurfaceHardening == TypeOfSurfaceHardening.Cementation ||
                    typeOfSurfaceHardening == TypeOfSurfaceHardening.NitroCementation)
                {
                    result = 44 * hardnessHRC;
                }
                else if (typeOfSurfaceHardening == TypeOfSurfaceHardening.Nitration)
                {
                    result = 3 * hardnessHV;
                }
            }
            return result;
        }

        public static double NLEquation (double sigmaH0, double coefficientKH, double sigmaHlim, double sHmin, double coefficientZL,
        double coefficientZR, double coefficientZupsilon, double coefficientZomega, double coefficientZX,
        double hardness, SurfaceMaterialСharacteristic hardening, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader, double nL)
        {
            double coefficientZN = CalculateСoefficientZN (nL, hardness, hardening, userUnit, standardValuesLoader);
            // The residual is the absolute difference between the acting stress and the allowed
            // stress at a trial cycle count nL. Only ZN depends on nL, so this residual reaches 0
            // where the two stresses match.
            return Math.Abs(CalculateSigmaH(sigmaH0, coefficientKH) - CalculateSigmaHP(sigmaHlim, sHmin, 
            coefficientZN,
             coefficientZL, coefficientZR, coefficientZupsilon, coefficientZomega, coefficientZX));
        }
        public static double NLEquationSolution(double sigmaH0, double coefficientKH, double sigmaHlim, double sHmin, double coefficientZL,
        double coefficientZR, double coefficientZupsilon, double coefficientZomega, double coefficientZX,
        double hardness, SurfaceMaterialСharacteristic hardening, TypeHardnessUnit userUnit, StandardValuesLoader standardValuesLoader,
        double nK)
        {
            // The two lists keep every trial nL and its residual, so that each step can be
            // compared with the previous one by index.
            List<double> equationErrors = new List<double>();
            List<double> nLValues = new List<double>();
            double stepMultiplier = 1;
            double stepDevider = 10;
            double step;
            double result = 0;

            nLValues.Add(nK);
            equationErrors.Add(NLEquation(sigmaH0, coefficientKH, sigmaHlim, sHmin, coefficientZL,
        coefficientZR, coefficientZupsilon, coefficientZomega, coefficientZX,
        hardness, hardening, userUnit, standardValuesLoader, nLValues[0]));
            for (int limit = 1000000, i = 1; i < limit; i++)
            {
                // The step is nK divided by a growing divider. For example, nK=1e6 starts with a
                // step of 1e5, and each refinement divides it by 10. A step that floors to 0
                // becomes 1.
                step = Math.Floor(nK / stepDevider);

                if (step == 0)
                {
                    step = 1;
                }
                // stepMultiplier is +1 or −1, so the search walks up or down from nK.
                nLValues.Add(nLValues[i - 1] + stepMultiplier * step);
                equationErrors.Add(NLEquation(sigmaH0, coefficientKH, sigmaHlim, sHmin, coefficientZL,
        coefficientZR, coefficientZupsilon, coefficientZomega, coefficientZX,
        hardness, hardening, userUnit, standardValuesLoader, nLValues[i]));
                if (i > 0)
                {
                    // When the residual stops falling, or nL goes negative, the search has passed
                    // a minimum. A step of 1 then returns the previous nL as the answer. Otherwise
                    // the direction flips, and the step is divided by 10 more. On the first
                    // iteration the step is not refined, so the search only turns back and tries
                    // the other side of nK. If no such stop happens within the loop bound, result
                    // stays 0.
                    if (equationErrors[i] >= equationErrors[i-1] || nLValues[i] < 0)
                    {
                        if (step == 1)
                        {
                            result = nLValues[i - 1]; 
                            break;
                        }

                        stepMultiplier = -stepMultiplier;
                        if (i > 1 && nLValues[i] > 0)
                        {
                            stepDevider *= 10;
                        }
                    }
                }

                if (i == limit)
                {
                    result = nLValues[i];
                }
            }
            return result;
        }
    }
}
