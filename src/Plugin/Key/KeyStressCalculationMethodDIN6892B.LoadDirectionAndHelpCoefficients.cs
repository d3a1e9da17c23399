/*
 * Computes two factors for the key stress calculation: a load-direction-change coefficient that
 * falls with the number of load reversals, and a help coefficient that depends on where the load
 * acts along the key. The help coefficient is read at three positions along the key, named Vorn,
 * Mitte and Hinten. Each is a two-variable polynomial in diameter and length ratios, with the
 * coefficient set picked by a factors-type enum. The results are then combined by step, linear or
 * square interpolation over the relative load offset. The 1998 and 2012 variants differ in their
 * coefficient tables and in how they form the diameter ratio.
 */
using System;

namespace TFlex.Gears.Plugin.Key
{
    internal partial class KeyStressCalculationMethodDIN6892B
    {
        /// <summary>
        /// Maps the number of load-direction changes to a coefficient in three ranges: 1 up to 1000
        /// changes, a falling power curve up to 1e10, and a constant 0.2 beyond that.
        /// </summary>
        public double LoadDirectionChangingCoefficient2012Calculation(long frequencyOfChangeOfLoadDirection_Nw)
        {
            // Zero and negative counts also land here, so they give the neutral value 1.
            if (frequencyOfChangeOfLoadDirection_Nw <= 1000)
            {
                return 1;
            }
            else if (frequencyOfChangeOfLoadDirection_Nw <= 10000000000) // 1e10 = 10000000000
            {
                // For example, Nw = 100000 gives 2 * 10^-0.5 ≈ 0.632. At the upper limit, Nw =
                // 1e10 gives 2 * 10^-1 = 0.2, which matches the constant returned past the limit.
                return 2 * Math.Pow(frequencyOfChangeOfLoadDirection_Nw, -0.1);
            }
            // Counts above 1e10 keep the coefficient at 0.2, so it never falls below that value.
            return 0.2;
        }

        /// <summary>
        /// Uses the same three-range curve as the single-argument overload, but only when the
        /// class's ShaftHubSlidingOption says the reversals take effect. In every other case it
        /// returns the neutral value 1.
        /// </summary>
        public double LoadDirectionChangingCoefficient2012Calculation(long frequencyOfChangeOfLoadDirection_Nw, double maxReverseTorque, double maxTorque, double frictionTorque, double frictionFactorReductionCoefficientMax, double frictionFactorReductionCoefficientEq)
        {
            // Each case either returns from the curve or breaks, so any case that breaks ends at
            // the final return 1.
            switch (ShaftHubSlidingOption)
            {
                case ShaftHubSlidingOption.Disabled:
                    // With sliding disabled, the reversal count and torques are ignored and the
                    // result is always 1.
                    break;

                case ShaftHubSlidingOption.DIN6892:
                    // The curve is applied only if both the forward and the reverse maximum torque
                    // strictly exceed frictionTorque scaled by
                    // frictionFactorReductionCoefficientMax. For example, with friction torque 100
                    // and factor 0.8 the threshold is 80. Torques 120 and 90 pass, but 120 and 70
                    // fall through to 1. A torque exactly equal to the threshold also falls
                    // through.
                    if (maxTorque > frictionFactorReductionCoefficientMax * frictionTorque && maxReverseTorque > frictionFactorReductionCoefficientMax * frictionTorque)
                    {
                        // This is the same piecewise curve as the single-argument overload; a
                        // change to its ranges must be copied to all three places.
                        if (frequencyOfChangeOfLoadDirection_Nw <= 1000)
                        {
                            return 1;
                        }
                        else if (frequencyOfChangeOfLoadDirection_Nw <= 10000000000) // 1e10 = 10000000000
                        {
                            return 2 * Math.Pow(frequencyOfChangeOfLoadDirection_Nw, -0.1);
                        }
                        return 0.2;
                    }
                    break;

                case ShaftHubSlidingOption.Recalculated:
                    // Here the decision depends only on the IsShaftHubSlidingEnabled property, so
                    // the torque arguments have no effect in this branch.
                    if (IsShaftHubSlidingEnabled)
                    {
                        if (frequencyOfChangeOfLoadDirection_Nw <= 1000)
                        {
                            return 1;
                        }
                        else if (frequencyOfChangeOfLoadDirection_Nw <= 10000000000) // 1e10 = 10000000000
                        {
                            return 2 * Math.Pow(frequencyOfChangeOfLoadDirection_Nw, -0.1);
                        }
                        return 0.2;
                    }
                    break;
            }

            // This is reached by Disabled, by a DIN6892 case whose torques stay under the
            // threshold, by a Recalculated case with sliding off, and by any option value that
            // matches no case.
            return 1;
        }

        /// <summary>
        /// Interpolates the 1998 help coefficient linearly between the Vorn, Mitte and Hinten
        /// values, placed at relative offsets 0, 0.5 and 1.
        /// </summary>
        public double HelpCoefficient1998Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, double loadOffsetDistance_a0)
        {
            // Relative load offset along the supporting length. For example, a0 = 30 and ltr = 40
            // give 0.75. If ltr is zero, a nonzero a0 gives an infinity, which the clamp below
            // turns into 0 or 1. If both are zero the result is NaN, which passes both comparisons
            // unchanged.
            var a = loadOffsetDistance_a0 / keySupportingLength_ltr;

            // Keeps the offset inside the range spanned by the three anchor points, so
            // interpolation never extrapolates past Vorn or Hinten.
            if (a < 0)
            {
                a = 0;
            }
            else if (a > 1)
            {
                a = 1;
            }

            // The factor types are fixed here: the LARHighPrecision set for Hinten and Vorn, and
            // the BisquareHighPrecision set for Mitte.
            var helpCoefficientHinten = HelpCoefficientHinten1998Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision);

            var helpCoefficientMitte = HelpCoefficientMitte1998Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision);

            var helpCoefficientVorn = HelpCoefficientVorn1998Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision);

            // Splits the range into two linear segments that meet at the Mitte value. The example
            // offset 0.75 uses the upper segment toward Hinten, while exactly 0.5 takes the lower
            // segment, whose right end is Mitte.
            if (a > 0.5)
            {
                return Utilities.LinearInterpolation(0.5, helpCoefficientMitte, 1, helpCoefficientHinten, a);
            }
            else
            {
                return Utilities.LinearInterpolation(0, helpCoefficientVorn, 0.5, helpCoefficientMitte, a);
            }
        }

        /// <summary>
        /// Same inputs and anchor values as the linear 1998 overload, but the caller chooses how to
        /// combine them. All three polynomials are evaluated even when only one is used.
        /// </summary>
        public double HelpCoefficient1998Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, double loadOffsetDistance_a0, InterpolationMethod interpolationMethod)
        {
            var a = loadOffsetDistance_a0 / keySupportingLength_ltr;

            if (a < 0)
            {
                a = 0;
            }
            else if (a > 1)
            {
                a = 1;
            }

            // The factor-type choices per position match the overload without an interpolation
            // method, so its Linear case gives the same result.
            var helpCoefficientHinten = HelpCoefficientHinten1998Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision);

            var helpCoefficientMitte = HelpCoefficientMitte1998Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision);

            var helpCoefficientVorn = HelpCoefficientVorn1998Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision);

            switch (interpolationMethod)
            {
                case InterpolationMethod.None:
                    // Step selection without blending: offsets below 0.25 take Vorn, above 0.75
                    // take Hinten, and everything from 0.25 to 0.75 inclusive takes Mitte. For
                    // example, 0.8 gives Hinten and 0.75 gives Mitte.
                    if (a < 0.25)
                    {
                        return helpCoefficientVorn;
                    }
                    else if (a > 0.75)
                    {
                        return helpCoefficientHinten;
                    }
                    return helpCoefficientMitte;

                case InterpolationMethod.Linear:
                    // Same two-segment rule as the method above: offsets above 0.5 go toward
                    // Hinten, and the rest go toward Mitte from Vorn.
                    if (a > 0.5)
                    {
                        return Utilities.LinearInterpolation(0.5, helpCoefficientMitte, 1, helpCoefficientHinten, a);
                    }
                    else
                    {
                        return Utilities.LinearInterpolation(0, helpCoefficientVorn, 0.5, helpCoefficientMitte, a);
                    }

                case InterpolationMethod.Square:
                    // Passes all three anchor points at once, so a single curve through Vorn,
                    // Mitte and Hinten is evaluated at the clamped offset.
                    return Utilities.SquareInterpolation(0, helpCoefficientVorn, 0.5, helpCoefficientMitte, 1, helpCoefficientHinten, a);
            }

            // Reached only for an interpolationMethod value that matches none of the three cases;
            // the caller then gets 0 instead of a coefficient.
            return 0;
        }

        /// <summary>
        /// The 2012 help coefficient, always combined by square interpolation over the three
        /// positions. It uses the 2012 polynomials, which work with the inverted diameter ratio
        /// d/D.
        /// </summary>
        public double HelpCoefficient2012Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, double loadOffsetDistance_a0)
        {
            // Same offset ratio and clamping to [0, 1] as the 1998 variants.
            var a = loadOffsetDistance_a0 / keySupportingLength_ltr;

            if (a < 0)
            {
                a = 0;
            }
            else if (a > 1)
            {
                a = 1;
            }

            // The RobustOffHighPrecision set is used for Hinten and Mitte, and
            // BisquareHighPrecision for Vorn.
            var helpCoefficientHinten = HelpCoefficientHinten2012Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision);

            var helpCoefficientMitte = HelpCoefficientMitte2012Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision);

            var helpCoefficientVorn = HelpCoefficientVorn2012Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision);

            // There is no method choice here: the three values at offsets 0, 0.5 and 1 are always
            // combined as one square interpolation.
            return Utilities.SquareInterpolation(0, helpCoefficientVorn, 0.5, helpCoefficientMitte, 1, helpCoefficientHinten, a);
        }

        /// <summary>
        /// 2012 counterpart of the selectable-interpolation overload, with the same step, linear
        /// and square rules and the same 0 fallback.
        /// </summary>
        public double HelpCoefficient2012Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, double loadOffsetDistance_a0, InterpolationMethod interpolationMethod)
        {
            var a = loadOffsetDistance_a0 / keySupportingLength_ltr;

            if (a < 0)
            {
                a = 0;
            }
            else if (a > 1)
            {
                a = 1;
            }

            var helpCoefficientHinten = HelpCoefficientHinten2012Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision);

            var helpCoefficientMitte = HelpCoefficientMitte2012Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision);

            // The Vorn value here comes from HelpCoefficientVorn2014Calculation, whereas the
            // overload without a method takes it from HelpCoefficientVorn2012Calculation. Hinten
            // and Mitte use the same calls as that overload.
            var helpCoefficientVorn = HelpCoefficientVorn2014Calculation(
                hubEquivalentDiameter_D,
                shaftDiameter_d,
                keySupportingLength_ltr,
                HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision);

            switch (interpolationMethod)
            {
                case InterpolationMethod.None:
                    // As in the 1998 overload, 0.25 and 0.75 themselves select Mitte.
                    if (a < 0.25)
                    {
                        return helpCoefficientVorn;
                    }
                    else if (a > 0.75)
                    {
                        return helpCoefficientHinten;
                    }
                    return helpCoefficientMitte;

                case InterpolationMethod.Linear:
                    if (a > 0.5)
                    {
                        return Utilities.LinearInterpolation(0.5, helpCoefficientMitte, 1, helpCoefficientHinten, a);
                    }
                    else
                    {
                        return Utilities.LinearInterpolation(0, helpCoefficientVorn, 0.5, helpCoefficientMitte, a);
                    }

                case InterpolationMethod.Square:
                    // Same call shape as the 2012 overload without a method, but with the Vorn
                    // value taken from the call above.
                    return Utilities.SquareInterpolation(0, helpCoefficientVorn, 0.5, helpCoefficientMitte, 1, helpCoefficientHinten, a);
            }

            // Fallback for an interpolationMethod value that matches no case.
            return 0;
        }

        /// <summary>
        /// Evaluates the 1998 Hinten polynomial at the hub-to-shaft diameter ratio and the
        /// length-to-shaft ratio. The enum argument chooses which of four coefficient sets is
        /// loaded.
        /// </summary>
        public double HelpCoefficientHinten1998Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, HelpCoefficientCalculationPolynomeFactorsType helpCoefficientHintenCalculationPolynomeFactorsType)
        {
            // The 1998 polynomials use D/d, the reciprocal of what the 2012 ones use. For example,
            // D = 100 and d = 50 give a = 2 here, and ltr = 60 gives b = 1.2. A zero shaft
            // diameter makes both ratios non-finite.
            var a = hubEquivalentDiameter_D / shaftDiameter_d;
            var b = keySupportingLength_ltr / shaftDiameter_d;

            // All 21 coefficients start at zero, so a factors-type value that matches no case
            // makes the polynomial return 0.
            double c08 = 0, c10 = 0, c20 = 0, c01 = 0, c11 = 0, c02 = 0, c30 = 0, c21 = 0, c12 = 0, c03 = 0;
            double c40 = 0, c31 = 0, c22 = 0, c13 = 0, c04 = 0, c50 = 0, c41 = 0, c32 = 0, c23 = 0, c14 = 0, c05 = 0;

            switch (helpCoefficientHintenCalculationPolynomeFactorsType)
            {
                // Hinten 1998 is the only polynomial in this file with a separate
                // BisquareLowPrecision set; the others handle it together with
                // BisquareHighPrecision.
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareLowPrecision:
                    c08 = 0.4522;
                    c10 = 0.848;
                    c20 = 0.3825;
                    c01 = -1.186;
                    c11 = 2.866;
                    c02 = -3.778;
                    c30 = 0.7466;
                    c21 = -2.149;
                    c12 = 0.6163;
                    c03 = 3.132;

                    c40 = -0.2107;
                    c31 = 0.6281;
                    c22 = -0.04804;
                    c13 = -0.3;
                    c04 = -1.209;
                    c50 = 0.02264;
                    c41 = -0.07338;
                    c32 = 0.032;
                    c23 = -0.051;
                    c14 = 0.1102;
                    c05 = 0.1594;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision:
                    c08 = 0.4089;
                    c10 = 0.8487;
                    c20 = 0.6056;
                    c01 = -1.166;
                    c11 = 2.808;
                    c02 = -4.193;
                    c30 = 0.7339;
                    c21 = -2.158;
                    c12 = 0.7836;
                    c03 = 3.385;

                    c40 = -0.2045;
                    c31 = 0.6087;
                    c22 = -0.003247;
                    c13 = -0.4577;
                    c04 = -1.237;
                    c50 = 0.02148;
                    c41 = -0.06751;
                    c32 = 0.0191;
                    c23 = -0.03898;
                    c14 = 0.1325;
                    c05 = 0.1545;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision:
                    c08 = 0.303;
                    c10 = 1.055;
                    c20 = 0.7381;
                    c01 = -1.406;
                    c11 = 2.954;
                    c02 = -4.587;
                    c30 = 0.8739;
                    c21 = -2.314;
                    c12 = 0.8521;
                    c03 = 3.722;

                    c40 = -0.2445;
                    c31 = 0.6714;
                    c22 = -0.04291;
                    c13 = -0.43;
                    c04 = -1.416;
                    c50 = 0.02585;
                    c41 = -0.07528;
                    c32 = 0.02091;
                    c23 = -0.03114;
                    c14 = 0.1166;
                    c05 = 0.1938;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision:
                    c08 = 0.1503;
                    c10 = 1.814;
                    c20 = -0.02292;
                    c01 = -2.405;
                    c11 = 3.938;
                    c02 = -3.98;
                    c30 = 1.505;
                    c21 = -3.211;
                    c12 = 1.124;
                    c03 = 2.982;

                    c40 = -0.4363;
                    c31 = 1.031;
                    c22 = -0.2486;
                    c13 = -0.3262;
                    c04 = -1.138;
                    c50 = 0.04802;
                    c41 = -0.1241;
                    c32 = 0.049;
                    c23 = -0.02615;
                    c14 = 0.09076;
                    c05 = 0.1559;
                    break;
            }

            // Sums the constant plus every product of a and b up to total degree five, 21 terms in
            // all. Each coefficient multiplies the power product written beside it, not one
            // implied by its name: c20 multiplies b, and c01 multiplies a squared.
            return c08
                + c10 * a
                + c20 * b
                + c01 * Math.Pow(a, 2)
                + c11 * a * b
                + c02 * Math.Pow(b, 2)
                + c30 * Math.Pow(a, 3)
                + c21 * Math.Pow(a, 2) * b
                + c12 * a * Math.Pow(b, 2)
                + c03 * Math.Pow(b, 3)
                + c40 * Math.Pow(a, 4)
                + c31 * Math.Pow(a, 3) * b
                + c22 * Math.Pow(a, 2) * Math.Pow(b, 2)
                + c13 * a * Math.Pow(b, 3)
                + c04 * Math.Pow(b, 4)
                + c50 * Math.Pow(a, 5)
                + c41 * Math.Pow(a, 4) * b
                + c32 * Math.Pow(a, 3) * Math.Pow(b, 2)
                + c23 * Math.Pow(a, 2) * Math.Pow(b, 3)
                + c14 * a * Math.Pow(b, 4)
                + c05 * Math.Pow(b, 5);
        }

        /// <summary>
        /// Mitte counterpart of the 1998 Hinten polynomial. It uses the same D/d and ltr/d inputs
        /// and the same 21-term sum, with its own coefficient sets.
        /// </summary>
        public double HelpCoefficientMitte1998Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, HelpCoefficientCalculationPolynomeFactorsType helpCoefficientHintenCalculationPolynomeFactorsType)
        {
            var a = hubEquivalentDiameter_D / shaftDiameter_d;
            var b = keySupportingLength_ltr / shaftDiameter_d;

            double c08 = 0, c10 = 0, c20 = 0, c01 = 0, c11 = 0, c02 = 0, c30 = 0, c21 = 0, c12 = 0, c03 = 0;
            double c40 = 0, c31 = 0, c22 = 0, c13 = 0, c04 = 0, c50 = 0, c41 = 0, c32 = 0, c23 = 0, c14 = 0, c05 = 0;

            // The argument carries the Hinten name but selects the Mitte coefficient set here.
            switch (helpCoefficientHintenCalculationPolynomeFactorsType)
            {
                // Both Bisquare precisions share one coefficient set here, so choosing between
                // them has no effect on the Mitte value.
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareLowPrecision:
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision:
                    c08 = 0.161;
                    c10 = 0.6782;
                    c20 = 3.146;
                    c01 = -0.8368;
                    c11 = 1.086;
                    c02 = -8.04;
                    c30 = 0.475;
                    c21 = -0.7529;
                    c12 = 0.09098;
                    c03 = 8.273;

                    c40 = -0.1303;
                    c31 = 0.2644;
                    c22 = -0.1733;
                    c13 = 0.1939;
                    c04 = -4.059;
                    c50 = 0.01385;
                    c41 = -0.03349;
                    c32 = 0.02566;
                    c23 = -0.0007424;
                    c14 = -0.04198;
                    c05 = 0.7425;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision:
                    c08 = 0.1398;
                    c10 = 0.6892;
                    c20 = 3.215;
                    c01 = -0.8149;
                    c11 = 0.9509;
                    c02 = -7.998;
                    c30 = 0.4586;
                    c21 = -0.7207;
                    c12 = 0.2291;
                    c03 = 8.096;

                    c40 = -0.1246;
                    c31 = 0.2498;
                    c22 = -0.1622;
                    c13 = 0.09883;
                    c04 = -3.919;
                    c50 = 0.01312;
                    c41 = -0.03116;
                    c32 = 0.02306;
                    c23 = 0.001113;
                    c14 = -0.02421;
                    c05 = 0.7105;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision:
                    c08 = 0.07146;
                    c10 = 0.9284;
                    c20 = 3.021;
                    c01 = -1.009;
                    c11 = 0.7873;
                    c02 = -7.328;
                    c30 = 0.546;
                    c21 = -0.6932;
                    c12 = 0.4175;
                    c03 = 7.232;

                    c40 = -0.1432;
                    c31 = 0.238;
                    c22 = -0.157;
                    c13 = -0.01783;
                    c04 = -3.438;
                    c50 = 0.01462;
                    c41 = -0.02955;
                    c32 = 0.0228;
                    c23 = 4.009E-05;
                    c14 = 0.0005448;
                    c05 = 0.6148;
                    break;
            }

            // Same term layout as the Hinten 1998 sum. The unmatched-enum case again yields 0,
            // because all coefficients stay at zero.
            return c08
                + c10 * a
                + c20 * b
                + c01 * Math.Pow(a, 2)
                + c11 * a * b
                + c02 * Math.Pow(b, 2)
                + c30 * Math.Pow(a, 3)
                + c21 * Math.Pow(a, 2) * b
                + c12 * a * Math.Pow(b, 2)
                + c03 * Math.Pow(b, 3)
                + c40 * Math.Pow(a, 4)
                + c31 * Math.Pow(a, 3) * b
                + c22 * Math.Pow(a, 2) * Math.Pow(b, 2)
                + c13 * a * Math.Pow(b, 3)
                + c04 * Math.Pow(b, 4)
                + c50 * Math.Pow(a, 5)
                + c41 * Math.Pow(a, 4) * b
                + c32 * Math.Pow(a, 3) * Math.Pow(b, 2)
                + c23 * Math.Pow(a, 2) * Math.Pow(b, 3)
                + c14 * a * Math.Pow(b, 4)
                + c05 * Math.Pow(b, 5);
        }

        /// <summary>
        /// Vorn counterpart of the 1998 polynomials. It uses the same D/d and ltr/d inputs and term
        /// layout, and its first coefficient set is shared by both Bisquare precisions.
        /// </summary>
        public double HelpCoefficientVorn1998Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, HelpCoefficientCalculationPolynomeFactorsType helpCoefficientHintenCalculationPolynomeFactorsType)
        {
            var a = hubEquivalentDiameter_D / shaftDiameter_d;
            var b = keySupportingLength_ltr / shaftDiameter_d;

            double c08 = 0, c10 = 0, c20 = 0, c01 = 0, c11 = 0, c02 = 0, c30 = 0, c21 = 0, c12 = 0, c03 = 0;
            double c40 = 0, c31 = 0, c22 = 0, c13 = 0, c04 = 0, c50 = 0, c41 = 0, c32 = 0, c23 = 0, c14 = 0, c05 = 0;

            // The factors-type argument selects the Vorn coefficient set, despite its Hinten name.
            switch (helpCoefficientHintenCalculationPolynomeFactorsType)
            {
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareLowPrecision:
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision:
                    c08 = 1.051;
                    c10 = -2.095;
                    c20 = 5.504;
                    c01 = 2.773;
                    c11 = -5.382;
                    c02 = -4.745;
                    c30 = -1.612;
                    c21 = 3.596;
                    c12 = -0.3249;
                    c03 = 4.933;

                    c40 = 0.4285;
                    c31 = -0.9978;
                    c22 = -0.04119;
                    c13 = 0.2159;
                    c04 = -2.331;
                    c50 = -0.04262;
                    c41 = 0.09783;
                    c32 = 0.02856;
                    c23 = -0.04503;
                    c14 = 0.0004449;
                    c05 = 0.3969;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision:
                    c08 = 0.6294;
                    c10 = -0.9505;
                    c20 = 5.074;
                    c01 = 1.724;
                    c11 = -5.298;
                    c02 = -3.967;
                    c30 = -1.167;
                    c21 = 3.73;
                    c12 = -0.7174;
                    c03 = 4.442;

                    c40 = 0.3409;
                    c31 = -1.086;
                    c22 = 0.1059;
                    c13 = 0.2622;
                    c04 = -2.126;
                    c50 = -0.03631;
                    c41 = 0.1121;
                    c32 = 0.01095;
                    c23 = -0.05443;
                    c14 = -0.0007152;
                    c05 = 0.3614;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision:
                    c08 = 1.946;
                    c10 = -3.919;
                    c20 = 4.197;
                    c01 = 4.963;
                    c11 = -6.269;
                    c02 = -1.436;
                    c30 = -2.968;
                    c21 = 5.009;
                    c12 = -1.66;
                    c03 = 2.69;

                    c40 = 0.8369;
                    c31 = -1.627;
                    c22 = 0.4495;
                    c13 = 0.3892;
                    c04 = -1.41;
                    c50 = -0.09004;
                    c41 = 0.1925;
                    c32 = -0.05691;
                    c23 = -0.02364;
                    c14 = -0.05447;
                    c05 = 0.2591;
                    break;
            }

            // Same 21-term evaluation as the other 1998 polynomials. For D = 100, d = 50 and ltr =
            // 60 it is evaluated at a = 2 and b = 1.2.
            return c08
                + c10 * a
                + c20 * b
                + c01 * Math.Pow(a, 2)
                + c11 * a * b
                + c02 * Math.Pow(b, 2)
                + c30 * Math.Pow(a, 3)
                + c21 * Math.Pow(a, 2) * b
                + c12 * a * Math.Pow(b, 2)
                + c03 * Math.Pow(b, 3)
                + c40 * Math.Pow(a, 4)
                + c31 * Math.Pow(a, 3) * b
                + c22 * Math.Pow(a, 2) * Math.Pow(b, 2)
                + c13 * a * Math.Pow(b, 3)
                + c04 * Math.Pow(b, 4)
                + c50 * Math.Pow(a, 5)
                + c41 * Math.Pow(a, 4) * b
                + c32 * Math.Pow(a, 3) * Math.Pow(b, 2)
                + c23 * Math.Pow(a, 2) * Math.Pow(b, 3)
                + c14 * a * Math.Pow(b, 4)
                + c05 * Math.Pow(b, 5);
        }

        /// <summary>
        /// Hinten polynomial for the 2012 method. Its coefficient sets differ from the 1998 ones,
        /// and it is evaluated at d/D instead of D/d.
        /// </summary>
        public double HelpCoefficientHinten2012Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, HelpCoefficientCalculationPolynomeFactorsType helpCoefficientHintenCalculationPolynomeFactorsType)
        {
            // Inverted diameter ratio: D = 100 and d = 50 give a = 0.5, whereas the 1998
            // polynomials would get 2 for the same geometry. A zero hub diameter makes a
            // non-finite.
            var a = shaftDiameter_d / hubEquivalentDiameter_D;
            var b = keySupportingLength_ltr / shaftDiameter_d;

            double c08 = 0, c10 = 0, c20 = 0, c01 = 0, c11 = 0, c02 = 0, c30 = 0, c21 = 0, c12 = 0, c03 = 0;
            double c40 = 0, c31 = 0, c22 = 0, c13 = 0, c04 = 0, c50 = 0, c41 = 0, c32 = 0, c23 = 0, c14 = 0, c05 = 0;

            // The Bisquare precisions share one set, and LARHighPrecision and
            // RobustOffHighPrecision each have their own. Any other value leaves all coefficients
            // at zero, so the result is 0.
            switch (helpCoefficientHintenCalculationPolynomeFactorsType)
            {
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareLowPrecision:
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision:
                    c08 = 1.316;
                    c10 = -3.249;
                    c20 = -0.09068;
                    c01 = 12;
                    c11 = 1.694;
                    c02 = -0.02443;
                    c30 = -21.26;
                    c21 = -5.264;
                    c12 = -0.1253;
                    c03 = 0.1673;

                    c40 = 18.14;
                    c31 = 6.914;
                    c22 = 0.4067;
                    c13 = -0.01811;
                    c04 = -0.07639;
                    c50 = -5.944;
                    c41 = -3.409;
                    c32 = -0.2914;
                    c23 = -0.0365;
                    c14 = 0.01062;
                    c05 = 0.01207;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision:
                    c08 = 1.564;
                    c10 = -5.567;
                    c20 = -0.1825;
                    c01 = 19.93;
                    c11 = 2.867;
                    c02 = -0.131500;
                    c30 = -33.97;
                    c21 = -8.976;
                    c12 = -0.009147;
                    c03 = 0.2544;

                    c40 = 27.72;
                    c31 = 11.61;
                    c22 = 0.4244;
                    c13 = -0.09195;
                    c04 = -0.1092;
                    c50 = -8.684;
                    c41 = -5.385;
                    c32 = -0.481;
                    c23 = 0.04275;
                    c14 = 0.01032;
                    c05 = 0.01783;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision:
                    c08 = 1.513;
                    c10 = -5.342;
                    c20 = -0.04612;
                    c01 = 19.59;
                    c11 = 2.389;
                    c02 = -0.2664;
                    c30 = -33.64;
                    c21 = -8.663;
                    c12 = 0.4786;
                    c03 = 0.2946;

                    c40 = 27.35;
                    c31 = 12.02;
                    c22 = -0.143;
                    c13 = -0.1934;
                    c04 = -0.1129;
                    c50 = -8.456;
                    c41 = -5.792;
                    c32 = -0.264;
                    c23 = 0.09901;
                    c14 = 0.01787;
                    c05 = 0.01746;
                    break;
            }

            // Same term layout as every polynomial in this file. Only the meaning of a and the
            // coefficient values differ from the 1998 Hinten version.
            return c08
                + c10 * a
                + c20 * b
                + c01 * Math.Pow(a, 2)
                + c11 * a * b
                + c02 * Math.Pow(b, 2)
                + c30 * Math.Pow(a, 3)
                + c21 * Math.Pow(a, 2) * b
                + c12 * a * Math.Pow(b, 2)
                + c03 * Math.Pow(b, 3)
                + c40 * Math.Pow(a, 4)
                + c31 * Math.Pow(a, 3) * b
                + c22 * Math.Pow(a, 2) * Math.Pow(b, 2)
                + c13 * a * Math.Pow(b, 3)
                + c04 * Math.Pow(b, 4)
                + c50 * Math.Pow(a, 5)
                + c41 * Math.Pow(a, 4) * b
                + c32 * Math.Pow(a, 3) * Math.Pow(b, 2)
                + c23 * Math.Pow(a, 2) * Math.Pow(b, 3)
                + c14 * a * Math.Pow(b, 4)
                + c05 * Math.Pow(b, 5);
        }

        /// <summary>
        /// Mitte polynomial for the 2012 method. Like the 2012 Hinten and Vorn polynomials, it uses
        /// d/D and ltr/d.
        /// </summary>
        public double HelpCoefficientMitte2012Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, HelpCoefficientCalculationPolynomeFactorsType helpCoefficientHintenCalculationPolynomeFactorsType)
        {
            var a = shaftDiameter_d / hubEquivalentDiameter_D;
            var b = keySupportingLength_ltr / shaftDiameter_d;

            double c08 = 0, c10 = 0, c20 = 0, c01 = 0, c11 = 0, c02 = 0, c30 = 0, c21 = 0, c12 = 0, c03 = 0;
            double c40 = 0, c31 = 0, c22 = 0, c13 = 0, c04 = 0, c50 = 0, c41 = 0, c32 = 0, c23 = 0, c14 = 0, c05 = 0;

            // The coefficient set is chosen the same way as in the 2012 Hinten polynomial, with
            // both Bisquare precisions mapped to one set.
            switch (helpCoefficientHintenCalculationPolynomeFactorsType)
            {
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareLowPrecision:
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision:
                    c08 = 1.412;
                    c10 = -3.382;
                    c20 = -0.4456;
                    c01 = 11.23;
                    c11 = 2.552;
                    c02 = 0.4893;
                    c30 = -17.62;
                    c21 = -7.344;
                    c12 = -0.1845;
                    c03 = -0.3589;

                    c40 = 13.36;
                    c31 = 8.198;
                    c22 = 1.092;
                    c13 = -0.2019;
                    c04 = 0.2032;
                    c50 = -3.916;
                    c41 = -3.36;
                    c32 = -0.6322;
                    c23 = -0.06441;
                    c14 = 0.05515;
                    c05 = -0.04267;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision:
                    c08 = 1.435;
                    c10 = -3.549;
                    c20 = -0.476;
                    c01 = 11.66;
                    c11 = 2.76;
                    c02 = 0.4941;
                    c30 = -18.06;
                    c21 = -7.923;
                    c12 = -0.1755;
                    c03 = -0.3645;

                    c40 = 13.44;
                    c31 = 8.904;
                    c22 = 1.084;
                    c13 = -0.2116;
                    c04 = 0.2075;
                    c50 = -3.853;
                    c41 = -3.61;
                    c32 = -0.6998;
                    c23 = -0.02826;
                    c14 = 0.05049;
                    c05 = -0.04327;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision:
                    c08 = 1.486;
                    c10 = -3.975;
                    c20 = -0.5196;
                    c01 = 13.19;
                    c11 = 2.837;
                    c02 = 0.5696;
                    c30 = -20.59;
                    c21 = -8.276;
                    c12 = -0.1381;
                    c03 = -0.4423;

                    c40 = 15.34;
                    c31 = 9.557;
                    c22 = 0.9272;
                    c13 = -0.1758;
                    c04 = 0.2373;
                    c50 = -4.383;
                    c41 = -3.927;
                    c32 = -0.6732;
                    c23 = 0.0038;
                    c14 = 0.03472;
                    c05 = -0.04681;
                    break;
            }

            // Combines the same 21 power products of a and b. With the example geometry it is
            // evaluated at a = 0.5 and b = 1.2.
            return c08
                + c10 * a
                + c20 * b
                + c01 * Math.Pow(a, 2)
                + c11 * a * b
                + c02 * Math.Pow(b, 2)
                + c30 * Math.Pow(a, 3)
                + c21 * Math.Pow(a, 2) * b
                + c12 * a * Math.Pow(b, 2)
                + c03 * Math.Pow(b, 3)
                + c40 * Math.Pow(a, 4)
                + c31 * Math.Pow(a, 3) * b
                + c22 * Math.Pow(a, 2) * Math.Pow(b, 2)
                + c13 * a * Math.Pow(b, 3)
                + c04 * Math.Pow(b, 4)
                + c50 * Math.Pow(a, 5)
                + c41 * Math.Pow(a, 4) * b
                + c32 * Math.Pow(a, 3) * Math.Pow(b, 2)
                + c23 * Math.Pow(a, 2) * Math.Pow(b, 3)
                + c14 * a * Math.Pow(b, 4)
                + c05 * Math.Pow(b, 5);
        }

        /// <summary>
        /// Vorn polynomial for the 2012 method, called by the 2012 help coefficient that always
        /// uses square interpolation.
        /// </summary>
        public double HelpCoefficientVorn2012Calculation(double hubEquivalentDiameter_D, double shaftDiameter_d, double keySupportingLength_ltr, HelpCoefficientCalculationPolynomeFactorsType helpCoefficientHintenCalculationPolynomeFactorsType)
        {
            var a = shaftDiameter_d / hubEquivalentDiameter_D;
            var b = keySupportingLength_ltr / shaftDiameter_d;

            double c08 = 0, c10 = 0, c20 = 0, c01 = 0, c11 = 0, c02 = 0, c30 = 0, c21 = 0, c12 = 0, c03 = 0;
            double c40 = 0, c31 = 0, c22 = 0, c13 = 0, c04 = 0, c50 = 0, c41 = 0, c32 = 0, c23 = 0, c14 = 0, c05 = 0;

            // Both Bisquare precisions share one set, and a value matching no case yields 0
            // because the coefficients stay at zero.
            switch (helpCoefficientHintenCalculationPolynomeFactorsType)
            {
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareLowPrecision:
                case HelpCoefficientCalculationPolynomeFactorsType.BisquareHighPrecision:
                    c08 = -0.5632;
                    c10 = 13.27;
                    c20 = 1.721;
                    c01 = -45.67;
                    c11 = -8.048;
                    c02 = -1.253;
                    c30 = 76.9;
                    c21 = 20.87;
                    c12 = 1.462;
                    c03 = 1.057;

                    c40 = -62.57;
                    c31 = -25.4;
                    c22 = -1.563;
                    c13 = -0.3325;
                    c04 = -0.4388;
                    c50 = 19.64;
                    c41 = 11.41;
                    c32 = 1.212;
                    c23 = -0.08797;
                    c14 = 0.08109;
                    c05 = 0.06819;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.LARHighPrecision:
                    c08 = -0.8252;
                    c10 = 15.03;
                    c20 = 2.142;
                    c01 = -50.9;
                    c11 = -9.599;
                    c02 = -1.704;
                    c30 = 84.42;
                    c21 = 24.29;
                    c12 = 1.959;
                    c03 = 1.414;

                    c40 = -67.79;
                    c31 = -28.75;
                    c22 = -2.219;
                    c13 = -0.4171;
                    c04 = -0.5951;
                    c50 = 21.05;
                    c41 = 12.61;
                    c32 = 1.518;
                    c23 = -0.0443;
                    c14 = 0.08853;
                    c05 = 0.0952;
                    break;

                case HelpCoefficientCalculationPolynomeFactorsType.RobustOffHighPrecision:
                    c08 = -2.393;
                    c10 = 28.44;
                    c20 = 3.407;
                    c01 = -93.36;
                    c11 = -19.69;
                    c02 = -1.7;
                    c30 = 149.6;
                    c21 = 47.39;
                    c12 = 4.701;
                    c03 = 0.9856;

                    c40 = -116.7;
                    c31 = -51.08;
                    c22 = -6.383;
                    c13 = -0.7476;
                    c04 = -0.366;
                    c50 = 35.49;
                    c41 = 20.52;
                    c32 = 3.39;
                    c23 = 0.2547;
                    c14 = 0.0941;
                    c05 = 0.0552;
                    break;
            }

            // Same 21-term sum as the other polynomials. The result is the anchor value at offset
            // 0 for the square interpolation in HelpCoefficient2012Calculation.
            return c08
                + c10 * a
                + c20 * b
                + c01 * Math.Pow(a, 2)
                + c11 * a * b
                + c02 * Math.Pow(b, 2)
                + c30 * Math.Pow(a, 3)
                + c21 * Math.Pow(a, 2) * b
                + c12 * a * Math.Pow(b, 2)
                + c03 * Math.Pow(b, 3)
                + c40 * Math.Pow(a, 4)
                + c31 * Math.Pow(a, 3) * b
                + c22 * Math.Pow(a, 2) * Math.Pow(b, 2)
                + c13 * a * Math.Pow(b, 3)
                + c04 * Math.Pow(b, 4)
                + c50 * Math.Pow(a, 5)
                + c41 * Math.Pow(a, 4) * b
                + c32 * Math.Pow(a, 3) * Math.Pow(b, 2)
                + c23 * Math.Pow(a, 2) * Math.Pow(b, 3)
                + c14 * a * Math.Pow(b, 4)
                + c05 * Math.Pow(b, 5);
        }
    }
}
