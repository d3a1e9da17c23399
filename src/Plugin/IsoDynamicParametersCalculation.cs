/*
 * Computes load and dynamic factors for a cylindrical gear pair from torque, speed, geometry,
 * accuracy, shaft layout and material data. The chain runs from tangential load and pitch-line
 * velocity to the dynamic factor KV. With KA, that gives the mean load Fm, which feeds the mesh
 * misalignment FBetaKsi and its running-in reduction; these give the face load factor KHBeta,
 * which then feeds KFBeta and the transverse factor KHAlfa, and KHAlfa feeds KFAlfa. Nothing is
 * stored between calls, so callers must compute the factors in that order and pass each earlier
 * result into the next method. An IsoDinSwitch argument selects one of two variants for several
 * steps, changing constants, caps or the lookup table used.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Has only static methods and no fields, so every result depends solely on the arguments and
    /// on the objects passed in.
    /// </summary>
    class IsoDynamicParametersCalculation
    {
        /// <summary>
        /// 6.7-6
        /// </summary>
        public static double CalculateTangentialLoadFt(double torque, double pitchDiameterPinion)
        {
            // Scales torque by 2000 and divides by the pinion pitch diameter; for example torque
            // 100 and diameter 50 give 4000. A zero diameter yields an infinite double rather than
            // an exception.
            return 2000.0 * torque / pitchDiameterPinion;
        }

        /// <summary>
        /// 6.7-21
        /// </summary>
        public static double CalculateTangentialVelocity(double revolution, double pitchDiameterPinion)
        {
            // Linear in both inputs; for example 1000 revolutions and a 50 diameter give 50000 /
            // 19098, about 2.618. The other methods compare this value against velocity thresholds
            // of 5 and 10.
            return revolution * pitchDiameterPinion / 19098.0;
        }

        /// <summary>
        /// 6.7-7
        /// </summary>
        public static double CalculateFactorKA()
        {
            // Returns the same constant on every call, whatever the gear data; every KA-dependent
            // value downstream uses 1.35.
            return 1.35;
        }

        /// <summary>
        /// 6.7-8 6.7-9
        /// </summary>
        public static double CalculateFactorKV(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters,
            StandardValuesLoader standardValuesLoader, int accuracyIsoParameter,
            double factorKA, double torque, double revolution, double pitchDiameterPinion, double pinionTeethNumber, double ratio, double workingDepth, double overlapRario)
        {
            double factorKV;

            // Both the spur and the helical variants of equation 36 are computed up front, because
            // the blend below can need both.
            double factorKV1 = CalculateFactorKVE36(isoDinSwitch, IsoStrengthTypeGearing.SpurGears,
                standardValuesLoader, accuracyIsoParameter, factorKA, torque, revolution, pitchDiameterPinion, pinionTeethNumber, ratio, workingDepth);

            double factorKV2 = CalculateFactorKVE36(isoDinSwitch, IsoStrengthTypeGearing.HelicalGears,
                standardValuesLoader, accuracyIsoParameter, factorKA, torque, revolution, pitchDiameterPinion, pinionTeethNumber, ratio, workingDepth);


            // The exact comparison with 0.0 sends only a truly zero tooth angle to the spur value.
            // Any non-zero angle uses the helical value once overlapRario reaches 1, and blends
            // linearly below that. For example, KV1 = 1.2, KV2 = 1.1 and overlap 0.4 give 1.2 −
            // 0.4 × 0.1 = 1.16. This is the only use of estimatedParameters here.
            if (estimatedParameters.RadToothLeaningAngle == 0.0)
                factorKV = factorKV1;
            else if (overlapRario >= 1.0)
                factorKV = factorKV2;
            else
                factorKV = factorKV1 - overlapRario * (factorKV1 - factorKV2);


            return factorKV;
        }

        /// <summary>
        /// 6.7-36
        /// </summary>
        public static double CalculateFactorKVE36(IsoDinSwitch isoDinSwitch, IsoStrengthTypeGearing isoTypeGearing, StandardValuesLoader standardValuesLoader, int accuracyIsoParameter,
            double factorKA, double torque, double revolution, double pitchDiameterPinion, double pinionTeethNumber, double ratio, double workingDepth)
        {
            // B and K stay 0 if isoTypeGearing is neither spur nor helical, and the formula then
            // returns exactly 1.
            double factorKV1 = 0.0;
            double B = 0.0;
            double K = 0.0;
            int g = accuracyIsoParameter;

            // Maps the accuracy grade to a table column: grades below 3 all use column 0, and
            // higher grades shift down by 3, so grade 7 reads column 4.
            if (accuracyIsoParameter < 3)
                g = 0;
            else
                g = accuracyIsoParameter - 3;

            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                // Computed once for the ISO branch, already capped at 3.0, because both
                // calcConstFactor and the final formula use it.
                double secondPartEquation36 = SecondPartEquation36(isoDinSwitch, revolution, pitchDiameterPinion, pinionTeethNumber, ratio);

                if (isoTypeGearing == IsoStrengthTypeGearing.SpurGears)
                {
                    // Row 0 of the table holds spur values and row 1 helical values; K is chosen
                    // alongside from the same gearing type.
                    B = standardValuesLoader.Iso6336_1Table7[0, g];
                    K = 19.3e-3;
                }
                else if (isoTypeGearing == IsoStrengthTypeGearing.HelicalGears)
                {
                    B = standardValuesLoader.Iso6336_1Table7[1, g];
                    K = 8.7e-3;
                }

                double calcConstFactor;

                // Flat at 2.0 up to 0.2, then falls linearly. At 0.2 the line gives about 1.9996,
                // so the two pieces nearly meet, and at the 3.0 cap it gives −1.071 + 2.071 = 1.0.
                if (secondPartEquation36 <= 0.2)
                    calcConstFactor = 2.0;
                else
                    calcConstFactor = -357e-3 * secondPartEquation36 + 2.071;

                // This is the line load KA·Ft per working depth; for example 1.35 × 4000 / 40 =
                // 135.
                double calcTangentialLoadFtPerWorkingDepth = factorKA * CalculateTangentialLoadFt(torque, pitchDiameterPinion) / workingDepth;

                // Flooring the line load at 100 bounds the B / load term at B / 100 for lightly
                // loaded or very wide gears.
                if (calcTangentialLoadFtPerWorkingDepth < 100)
                    calcTangentialLoadFtPerWorkingDepth = 100;


                // KV = 1 + (B / load + K) × velocity term × calcConstFactor, which always stays at
                // or above 1 for non-negative B and a non-negative velocity term.
                factorKV1 = 1 + (B / calcTangentialLoadFtPerWorkingDepth + K) * secondPartEquation36 * calcConstFactor;
            }
            else
            {
                //DIN /ISO/
                double f = factorKA * CalculateTangentialLoadFt(torque, pitchDiameterPinion) / workingDepth;
                // The DIN branch uses the same floor of 100 on the line load as the ISO branch.
                if (f < 100)
                    f = 100;

                // Reads B from the DIN table instead of the ISO one, with the same row convention
                // and the same K constants.
                if (isoTypeGearing == IsoStrengthTypeGearing.SpurGears)
                {
                    B = standardValuesLoader.Din3990_1Table5_3[0, g];
                    K = 19.3e-3;
                }
                else if (isoTypeGearing == IsoStrengthTypeGearing.HelicalGears)
                {
                    B = standardValuesLoader.Din3990_1Table5_3[1, g];
                    K = 8.7e-3;
                }

                // Unlike the ISO branch, there is no calcConstFactor multiplier here, and the
                // velocity term is capped at 10 instead of 3.
                factorKV1 = 1 + (B / f + K) * SecondPartEquation36(isoDinSwitch, revolution, pitchDiameterPinion,
                    pinionTeethNumber, ratio);
            }

            return factorKV1;
        }

        /// <summary>
        /// 6.7-37
        /// </summary>
        public static double SecondPartEquation36(IsoDinSwitch isoDinSwitch, double revolution, double pitchDiameterPinion, double pinionTeethNumber, double ratio)
        {
            // Velocity × z1 / 100 × √(u² / (1 + u²)). For example, v ≈ 2.618, z1 = 20 and u = 3
            // give 0.5236 × 0.9487 ≈ 0.497. The root factor approaches 1 for large ratios.
            double secondPartEquation36 = CalculateTangentialVelocity(revolution, pitchDiameterPinion) *
                pinionTeethNumber / 100.0 * Math.Sqrt(Math.Pow(ratio, 2) / (1 + Math.Pow(ratio, 2)));

            // The cap depends on the variant: 3.0 for ISO and 10.0 for DIN. Values below the cap
            // pass through unchanged.
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                if (secondPartEquation36 > 3.0)
                    secondPartEquation36 = 3.0;
            }
            else
            {
                if (secondPartEquation36 > 10.0)
                    secondPartEquation36 = 10.0;
            }

            return secondPartEquation36;
        }

        /// <summary>
        /// 6.7-35
        /// </summary>
        public static double CalculateFactorKHBeta(Type type, IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters,
            GearingBorders gearingBorders, double torque, double pitchDiameterPinion, double workingDepth, double teethNumberPinion,
            double teethNumberGear, double offsetPinion, double offsetGear, double coefficientYBeta, double loadFBetaKsi, double factorKA, double factorKV)
        {
            double factorKhBeta;

            // Running-in reduces the initial misalignment; the result is FBetaKsi − yBeta.
            double loadFBetaY = CalculateLoadFBetay(coefficientYBeta, loadFBetaKsi);
            double loadFm = CalculateLoadFm(torque, pitchDiameterPinion, factorKA, factorKV);
            double calcCoefficientC = CalculateСoefficientCGammaBeta(type, isoDinSwitch, estimatedParameters,
                gearingBorders, teethNumberPinion, teethNumberGear, offsetPinion, offsetGear);

            // The two branches meet at X = 1, where X is this quotient. Because √(2·F·c / (Fm /
            // b)) equals √(4X) = 2√X, both branches give 2 there. For example, X = 0.5 gives 1.5
            // and X = 2.25 gives 3.
            double calcFromEquationUnderSqrt = loadFBetaY * calcCoefficientC / (2.0 * loadFm / workingDepth);

            if (calcFromEquationUnderSqrt >= 1.0)
                factorKhBeta = Math.Sqrt(2 * loadFBetaY * calcCoefficientC / (loadFm / workingDepth));
            else
                factorKhBeta = 1.0 + calcFromEquationUnderSqrt;

            return factorKhBeta;
        }

        /// <summary>
        /// 6.7-37
        /// </summary>
        public static double CalculateLoadFm(double torque, double pitchDiameterPinion, double factorKA, double factorKV)
        {
            // Fm = Ft × KA × KV. The same product is rebuilt wherever a method needs Fm, so the
            // factor inputs must match across calls.
            double result = CalculateTangentialLoadFt(torque, pitchDiameterPinion) * factorKA * factorKV;
            return result;
        }

        /// <summary>
        /// 6.7-38
        /// </summary>
        public static double CalculateLoadFBetay(double coefficientYBeta, double loadFBetaKsi)
        {
            // Can turn negative if yBeta exceeds FBetaKsi; this method does not clamp it.
            return loadFBetaKsi - coefficientYBeta;
        }

        /// <summary>
        /// 6.7-39-41
        /// </summary>
        public static double CalculateCoefficientYBeta(IsoMaterialsAbbreviation isoMaterialsAbbreviation, double revolution, double pitchDiameterPinion, double sigmaHlim, double loadFBetaKsi)
        {
            double result;
            // Velocity from the same formula as CalculateTangentialVelocity, used only to select
            // the caps below.
            double v = CalculateTangentialVelocity(revolution, pitchDiameterPinion);

            // The first material group scales by 320 / sigmaHlim. At velocities of 5 or below
            // there is no cap; between 5 and 10 the cap is 25600 / sigmaHlim, and above 10 it is
            // 12800 / sigmaHlim. For example, sigmaHlim 1000 and FBetaKsi 100 give 32, which is
            // cut to 25.6 at v = 7.
            if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VAlloySteels
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCarbonSteels
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastAlloySteels
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastCarbonSteels
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGperl
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGbai
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl)
            {

                result = 320.0 * loadFBetaKsi / sigmaHlim;

                if (v > 5.0 && v <= 10.0 && result > 25600.0 / sigmaHlim)
                    result = 25600.0 / sigmaHlim;
                else if (v > 10.0 && result > 12800.0 / sigmaHlim)
                    result = 12800.0 / sigmaHlim;
            }
            else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)
            {
                // The second material group uses a fixed fraction of FBetaKsi, with absolute caps
                // of 45 and 22 in the two velocity bands.
                result = 0.55 * loadFBetaKsi;

                if (v > 5.0 && v <= 10.0 && result > 45.0)
                    result = 45.0;
                else if (v > 10.0 && result > 22.0)
                    result = 22.0;
            }
            else
            {
                // Every other material value lands here, at 15 % of FBetaKsi capped at 6
                // regardless of velocity.
                result = 0.15 * loadFBetaKsi;

                if (result > 6)
                    result = 6;
            }

            return result;
        }

        /// <summary>
        /// 6.7-52-58
        /// </summary>
        public static double CalculateLoadFBetaKsi(IsoDinSwitch isoDinSwitch, IsoShaftParameters isoShaftParameters, ArrangementFigure arrangementFigure,
            ContactPatternPosition contactPatternPosition,
            double parameterFHBeta, double parameterFHBeta6, double parameterFHBetaPinion, double parameterFHBetaGear,
            double torque, double pitchDiameterPinion, double workingDepth, double factorKA, double factorKV, bool chevron, double bB)
        {
            // With B1 and B2 both fixed at 1.0, the ISO and DIN forms of the E52 and E53 helpers
            // reduce to the same expressions. The variants then differ only through fsh and fma.
            double constantB1 = 1.0;
            double constantB2 = 1.0;

            double parameterFsh = CalculateParameterFsh(isoDinSwitch, isoShaftParameters, arrangementFigure, torque, pitchDiameterPinion,
                workingDepth, factorKA, factorKV, chevron, bB);
            // Under ISO this is the root-sum-square of the pinion and gear values; under DIN it is
            // parameterFHBeta as given.
            double parameterFma = CalculateParameterFma(isoDinSwitch, parameterFHBeta, parameterFHBetaPinion, parameterFHBetaGear);

            // This is |K'| · l · s · (d / dsh)⁴ / d², the shaft-deflection term with its sign
            // removed. It serves only to choose between E52 and E53 for patterns C and D.
            double ratioBdPower4PerDSqr = Math.Abs(CalculateConstantKDash(isoShaftParameters, arrangementFigure, pitchDiameterPinion)) * isoShaftParameters.LengthL
                * isoShaftParameters.OffsetS * Math.Pow(pitchDiameterPinion / isoShaftParameters.DiameterDsh, 4) / Math.Pow(pitchDiameterPinion, 2);

            // B* is 1.0, or 1.5 for chevron gears; pattern D compares against B* − 0.3.
            double constantBstar = CalculateConstantBStar(chevron);

            double loadFBetaKsiE52 = CalculateLoadFBetaKsiE52(isoDinSwitch, constantB1, parameterFsh, constantB2, parameterFma);
            double loadFBetaKsiE53 = CalculateLoadFBetaKsiE53(isoDinSwitch, constantB1, parameterFsh, parameterFHBeta6);

            double loadFBetaKsi = 0.0;

            // Patterns A and F use E53, and B and E use E52. C uses E52 while the deflection term
            // is at most B*, and D uses E52 when it is at least B* − 0.3. Any other pattern value
            // leaves 0.0, which the floor below then raises to the minimum.
            if (contactPatternPosition == ContactPatternPosition.FigureA)
                loadFBetaKsi = loadFBetaKsiE53;
            else if (contactPatternPosition == ContactPatternPosition.FigureB)
                loadFBetaKsi = loadFBetaKsiE52;
            else if (contactPatternPosition == ContactPatternPosition.FigureC)
            {
                if (ratioBdPower4PerDSqr <= constantBstar)
                    loadFBetaKsi = loadFBetaKsiE52;
                else
                    loadFBetaKsi = loadFBetaKsiE53;
            }
            else if (contactPatternPosition == ContactPatternPosition.FigureD)
            {
                if (ratioBdPower4PerDSqr >= constantBstar - 0.3)
                    loadFBetaKsi = loadFBetaKsiE52;
                else
                    loadFBetaKsi = loadFBetaKsiE53;
            }
            else if (contactPatternPosition == ContactPatternPosition.FigureE)
                loadFBetaKsi = loadFBetaKsiE52;
            else if (contactPatternPosition == ContactPatternPosition.FigureF)
                loadFBetaKsi = loadFBetaKsiE53;

            // The floor is the larger of 0.005·Fm / b and half of fHBeta. For example, Fm 6000 and
            // b 40 give 0.75, and fHBeta 10 gives 5, so the floor is 5.
            double equality6757min = 0.005 * CalculateLoadFm(torque, pitchDiameterPinion, factorKA, factorKV) / workingDepth;
            double equality5655min = 0.5 * parameterFHBeta;

            double equalityMin;

            if (equality6757min >= equality5655min)
                equalityMin = equality6757min;
            else
                equalityMin = equality5655min;

            // Values equal to the floor are also set to it, so the result is never below
            // equalityMin.
            if (loadFBetaKsi <= equalityMin)
                loadFBetaKsi = equalityMin;

            return loadFBetaKsi;
        }

        /// <summary>
        /// 6.7-52
        /// </summary>
        public static double CalculateLoadFBetaKsiE52(IsoDinSwitch isoDinSwitch, double constantB1, double parameterFsh, double constantB2, double parameterFma)
        {
            double equation;

            // The sum form adds the shaft-deflection part to the manufacturing part, so the two
            // deviations accumulate.
            if (isoDinSwitch == IsoDinSwitch.Iso)
                equation = 1.33 * constantB1 * parameterFsh + constantB2 * parameterFma;
            else
                equation = 1.33 * parameterFsh + parameterFma;

            return equation;
        }

        /// <summary>
        /// 6.7-57
        /// </summary>
        public static double CalculateLoadFBetaKsiE53(IsoDinSwitch isoDinSwitch, double constantB1, double parameterFsh, double parameterFHBeta6)
        {
            double equation;

            // The difference form takes the absolute value, so fsh and fHBeta6 can offset each
            // other. For example, fsh 10 and fHBeta6 20 give |13.3 − 20| = 6.7.
            if (isoDinSwitch == IsoDinSwitch.Iso)
                equation = Math.Abs(1.33 * constantB1 * parameterFsh - parameterFHBeta6);
            else
            {
                double equation53Iso = parameterFHBeta6;
                equation = Math.Abs(1.33 * parameterFsh - equation53Iso);
            }
            return equation;
        }

        /// <summary>
        /// 6.7-53
        /// </summary>
        public static double CalculateParameterFsh(IsoDinSwitch isoDinSwitch, IsoShaftParameters isoShaftParameters, ArrangementFigure arrangementFigure, double torque, double pitchDiameterPinion,
            double workingDepth, double factorKA, double factorKV, bool chevron, double bB)
        {
            // Fm is rebuilt from the raw inputs here, so KA and KV must be the same values the
            // caller uses elsewhere.
            double loadFm = CalculateLoadFm(torque, pitchDiameterPinion, factorKA, factorKV);
            double equation57and58 = CalculateSecondPartEquation57and58(isoDinSwitch, isoShaftParameters, arrangementFigure, pitchDiameterPinion, workingDepth, chevron, bB);

            // Chevron gears double the load multiplier.
            double constantBStarStar = 1.0;
            if (chevron)
                constantBStarStar = 2.0;

            // fsh = Fm × B** × 0.023 / b × the geometry term; it grows with load and shrinks with
            // wider working depth.
            double parameterFsh = loadFm * constantBStarStar * 0.023 / workingDepth * equation57and58;
            return parameterFsh;
        }

        /// <summary>
        /// 6.7-57and58
        /// </summary>
        public static double CalculateSecondPartEquation57and58(IsoDinSwitch isoDinSwitch, IsoShaftParameters isoShaftParameters, ArrangementFigure arrangementFigure, double pitchDiameterPinion,
            double workingDepth, bool chevron, double bBInput)
        {
            // B* (1.0 or 1.5) and K' both feed the absolute-value term below.
            double constantBStar = CalculateConstantBStar(chevron);

            double constantKDash = CalculateConstantKDash(isoShaftParameters, arrangementFigure, pitchDiameterPinion);

            double bB;
            // DIN always uses the full working depth. ISO chevron gears use (workingDepth −
            // bBInput) / 2 instead, and ISO non-chevron gears use the full depth.
            if (isoDinSwitch == IsoDinSwitch.Din)
                bB = workingDepth;
            else
            {
                if (chevron)
                    bB = (workingDepth - bBInput) / 2;
                else
                    bB = workingDepth;
            }

            // The (|… − 0.3| + 0.3) form keeps the bracket at 0.3 or more, so the result is at
            // least 0.3·(bB / d)². For example, B* = 1 with a K' term of 0.2 gives |0.9| + 0.3 =
            // 1.2 before the (bB / d)² factor.
            double equation = (Math.Abs(constantBStar + constantKDash * isoShaftParameters.LengthL
                * isoShaftParameters.OffsetS * Math.Pow(pitchDiameterPinion / isoShaftParameters.DiameterDsh, 4)
                / Math.Pow(pitchDiameterPinion, 2) - 0.3) + 0.3) * Math.Pow(bB / pitchDiameterPinion, 2);

            return equation;
        }

        /// <summary>
        /// 6.7-II
        /// </summary>
        public static double CalculateConstantKDash(IsoShaftParameters isoShaftParameters, ArrangementFigure arrangementFigure, double pitchDiameterPinion)
        {
            double constantKDash = 1.0;

            // The ratio of pinion diameter to shaft diameter chooses the row: at 1.15 or above the
            // smaller magnitudes apply, otherwise the larger ones. TypeC gives 1.33 in both rows.
            // An unlisted arrangement keeps the default 1.0, and the sign of K' changes the
            // geometry term in CalculateSecondPartEquation57and58.
            if (pitchDiameterPinion / isoShaftParameters.DiameterDsh >= 1.15)
            {
                if (arrangementFigure == ArrangementFigure.TypeA)
                    constantKDash = 0.48;
                else if (arrangementFigure == ArrangementFigure.TypeB)
                    constantKDash = -0.48;
                else if (arrangementFigure == ArrangementFigure.TypeC)
                    constantKDash = 1.33;
                else if (arrangementFigure == ArrangementFigure.TypeD)
                    constantKDash = -0.36;
                else if (arrangementFigure == ArrangementFigure.TypeE)
                    constantKDash = -0.6;

            }
            else
            {
                if (arrangementFigure == ArrangementFigure.TypeA)
                    constantKDash = 0.8;
                else if (arrangementFigure == ArrangementFigure.TypeB)
                    constantKDash = -0.8;
                else if (arrangementFigure == ArrangementFigure.TypeC)
                    constantKDash = 1.33;
                else if (arrangementFigure == ArrangementFigure.TypeD)
                    constantKDash = -0.6;
                else if (arrangementFigure == ArrangementFigure.TypeE)
                    constantKDash = -1;
            }

            return constantKDash;
        }

        /// <summary>
        /// 6.7-52 Table Constant BStar
        /// </summary>
        public static double CalculateConstantBStar(bool chevron)
        {
            // Returns 1.5 for chevron gears and 1.0 otherwise; CalculateLoadFBetaKsi and
            // CalculateSecondPartEquation57and58 both use this same rule.
            double constantB = 1.0;

            if (chevron)
                constantB = 1.5;

            return constantB;
        }

        /// <summary>
        /// 6.7-53-56
        /// </summary>
        public static double CalculateParameterFma(IsoDinSwitch isoDinSwitch, double parameterFHBeta, double parameterFHBetaPinion, double parameterFHBetaGear)
        {
            double result;

            // Under ISO the pinion and gear deviations combine as √(fp² + fg²), so 3 and 4 give 5.
            // Under DIN only the single parameterFHBeta counts, and the pinion and gear values are
            // ignored.
            if (isoDinSwitch == IsoDinSwitch.Iso)
                result = Math.Sqrt(Math.Pow(parameterFHBetaPinion, 2) + Math.Pow(parameterFHBetaGear, 2));
            else
                result = parameterFHBeta;

            return result;
        }

        /// <summary>
        /// 6.7-50
        /// </summary>
        public static double CalculateСoefficientCGammaBeta(Type type, IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters,
            GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear,
            double offsetPinion, double offsetGear)
        {
            // ISO reduces the face stiffness to 85 % of the transverse value, while DIN uses it
            // unchanged.
            double alfa = CalculateСoefficientCGammaAlfa(type, isoDinSwitch, estimatedParameters, gearingBorders,
                teethNumberPinion, teethNumberGear, offsetPinion, offsetGear);

            double beta;

            if (isoDinSwitch == IsoDinSwitch.Iso)
                beta = 0.85 * alfa;
            else
                beta = alfa;

            return beta;
        }

        public static double CalculateСoefficientCGammaAlfa(Type type, IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters,
            GearingBorders gearingBorders, double teethNumberPinion, double teethNumberGear,
            double offsetPinion, double offsetGear)
        {
            // cγα = c' × (0.75·εα + 0.25); for example, εα = 1.6 gives a multiplier of 1.45.
            return CalculateСoefficientCDash(type, isoDinSwitch, estimatedParameters, teethNumberPinion, teethNumberGear,
                offsetPinion, offsetGear) * (0.75
                * OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) + 0.25);
        }

        /// <summary>
        /// 6.7-33
        /// </summary>
        public static double CalculateСoefficientCDash(Type type, IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters,
            double teethNumberPinion, double teethNumberGear, double offsetPinion, double offsetGear)
        {
            // The theoretical single stiffness is scaled by CM, CR and CB and by the cosine of the
            // tooth angle, which Math.Cos expects in radians.
            double СoefficientCDashTh = CalculateСoefficientCDashTh(type, estimatedParameters, teethNumberPinion,
                teethNumberGear, offsetPinion, offsetGear);

            double coefficientCM = CalculateСoefficientCM();
            double coefficientCR = CalculateСoefficientCR();
            double coefficientCB = CalculateСoefficientCB(isoDinSwitch, estimatedParameters);

            // With CM 0.8, CR 1.0 and CB 1.0, the product is 0.8 × c'th × cos β.
            double coefficientC = СoefficientCDashTh * coefficientCM * coefficientCR * coefficientCB
                * Math.Cos(estimatedParameters.RadToothLeaningAngle);

            return coefficientC;
        }


        /// <summary>
        /// 6.7-34
        /// </summary>
        public static double CalculateСoefficientCDashTh(Type type, EstimatedParameters estimatedParameters, double teethNumberPinion,
            double teethNumberGear, double offsetPinion, double offsetGear)
        {
            // Both virtual numbers come from the same base helix angle, so the pinion and gear
            // share the cos² βb · cos β divisor.
            double teethNumber1Unit = CalculateVirtualSpurGearsTeethNumber(ToothType.Pinion, type, estimatedParameters, teethNumberPinion);
            double teethNumber2Unit = CalculateVirtualSpurGearsTeethNumber(ToothType.Gear, type, estimatedParameters, teethNumberGear);
            double e1 = 0.04723;
            double e2 = 0.15551;
            double e3 = 0.25791;
            double e4 = -0.00635;
            double e5 = -0.11654;
            double e6 = -0.00193;
            double e7 = -0.24188;
            double e8 = 0.00529;
            double e9 = 0.00182;

            // This polynomial in inverse virtual tooth numbers and profile offsets is inverted to
            // give c'th. For example, virtual numbers 20 and 60 with zero offsets give 0.04723 +
            // 0.00778 + 0.00430 ≈ 0.0593, so c'th ≈ 16.9.
            double eq = e1 + e2 / teethNumber1Unit + e3 / teethNumber2Unit + e4 * offsetPinion + e5 * offsetPinion /
                teethNumber1Unit + e6 * offsetGear + e7 * offsetGear / teethNumber2Unit + e8 * Math.Pow(offsetPinion, 2)
                + e9 * Math.Pow(offsetGear, 2);

            return 1 / eq;
        }

        /// <summary>
        /// Constant multiplier in the c' product.
        /// </summary>
        public static double CalculateСoefficientCM()
        {
            return 0.8;
        }

        /// <summary>
        /// Constant of 1.0, so it does not change the product.
        /// </summary>
        public static double CalculateСoefficientCR()
        {
            return 1.0;
        }

        public static double CalculateСoefficientCB(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters)
        {
            // Dividing the pressure angle by π / 180 turns it from radians into degrees, so the
            // angle term compares it with 20.0 in degrees.
            double degToRad = Math.PI / 180.0;

            double coefficientCB;

            // ISO and DIN differ only in the dedendum reference, 1.25 versus 1.20. For example,
            // under ISO with hf / m = 1.25 and a 20-degree pressure angle, both brackets equal 1
            // and CB = 1.
            if (isoDinSwitch == IsoDinSwitch.Iso)
                coefficientCB = (1 + 0.5 * (1.25 - estimatedParameters.HfParameter / estimatedParameters.Module)) * (1.0
                    - 0.02 * (20.0 - estimatedParameters.RadPressureAngle / degToRad));
            else
                coefficientCB = (1 + 0.5 * (1.20 - estimatedParameters.HfParameter / estimatedParameters.Module)) * (1.0
                    - 0.02 * (20.0 - estimatedParameters.RadPressureAngle / degToRad));

            return coefficientCB;
        }

        public static double CalculateVirtualSpurGearsTeethNumber(ToothType toothType, Type type, EstimatedParameters estimatedParameters, double teethNumber)
        {
            // The base helix angle comes from SpecialParameresByBasicDiamaterDinIso; the result
            // divides the actual tooth count by cos² βb · cos β.
            double betaB = SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters);

            double virtualSpurGearsTeethNumber = teethNumber / (Math.Pow(Math.Cos(betaB), 2) *
                Math.Cos(estimatedParameters.RadToothLeaningAngle));
            return virtualSpurGearsTeethNumber;
        }

        /// <summary>
        /// 6.7-50
        /// </summary>
        public static double CalculateFactorKFBeta(double workingDepth, double pinionDiameterDa, double pinionDiameterDf, double factorKHBeta, bool chevron, double bB)
        {
            // Half the absolute difference between the tip and root diameters of the pinion is the
            // tooth-height measure; the sign of the inputs does not matter.
            double pinionAveragingParameterRA = Math.Abs(pinionDiameterDa - pinionDiameterDf) / 2.0;

            double pinionHelpRelationDealingWithBandRa = workingDepth / pinionAveragingParameterRA;

            // For chevron gears only half of (workingDepth − bB) counts against the tooth height.
            if (chevron)
                pinionHelpRelationDealingWithBandRa = 0.5 * (workingDepth - bB) / pinionAveragingParameterRA;

            // Flooring the ratio at 3 keeps the exponent at or above 9 / 13.
            if (pinionHelpRelationDealingWithBandRa < 3)
                pinionHelpRelationDealingWithBandRa = 3;

            // The exponent N = r² / (1 + r + r²) stays below 1. For example, r = 3 gives about
            // 0.692, so KHBeta 1.5 becomes about 1.324.
            double exponent = Math.Pow(pinionHelpRelationDealingWithBandRa, 2) / (1.0 + pinionHelpRelationDealingWithBandRa + Math.Pow(pinionHelpRelationDealingWithBandRa, 2));

            return Math.Pow(factorKHBeta, exponent);
        }

        /// <summary>
        /// 6.7-76
        /// </summary>
        public static double CalculateFactorKHAlfa(Type type, IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters, TypeModelData typeModelData,
            GearingBorders gearingBorders, double workingDepth, double teethNumberPinion, double teethNumberGear, double offsetPinion, double offsetGear,
            bool chevron, double parameterFPBPinion, double parameterFPBGear, double coefficientYAlfa, double tangentialLoadFt, double factorKA,
            double factorKV, double factorKHBeta, double factorZEpsilon)
        {

            // εγ and the loaded line force FtH both come from helpers; the stiffness is the
            // transverse cγα, not the face value.
            double totalContactRatio = OverlapCoefficientDinIso.TotalContactRatio(estimatedParameters, typeModelData, gearingBorders, chevron);
            double loadFtH = CalculateLoadFtH(tangentialLoadFt, factorKA, factorKV, factorKHBeta);
            double coefficientCGammaAlfa = CalculateСoefficientCGammaAlfa(type, isoDinSwitch, estimatedParameters,
                gearingBorders, teethNumberPinion, teethNumberGear, offsetPinion, offsetGear);

            double parameterFPB;

            // Uses the larger base-pitch deviation of the pinion and gear.
            if (parameterFPBPinion >= parameterFPBGear)
                parameterFPB = parameterFPBPinion;
            else
                parameterFPB = parameterFPBGear;

            double factorKHAlfa;

            // At total contact ratios up to 2 the bracket is scaled by εγ / 2. Above 2 the
            // stiffness term is scaled by √(2(εγ − 1) / εγ) instead.
            if (totalContactRatio <= 2.0)
                factorKHAlfa = totalContactRatio / 2.0 *
                    (0.9 + 0.4 * coefficientCGammaAlfa * (parameterFPB - coefficientYAlfa) /
                    (loadFtH / workingDepth));
            else
                factorKHAlfa = 0.9 + 0.4 * Math.Sqrt(2.0 * (totalContactRatio - 1.0) /
                    totalContactRatio) * coefficientCGammaAlfa * (parameterFPB - coefficientYAlfa)
                    / (loadFtH / workingDepth);

            // The upper limit is εγ / (εα · Zε²).
            double logicParameterEpsilonAlfa = totalContactRatio / (OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) * Math.Pow(factorZEpsilon, 2));

            // The cap applies before the floor, so if the limit falls below 1 the result is still
            // 1.
            if (factorKHAlfa > logicParameterEpsilonAlfa)
                factorKHAlfa = logicParameterEpsilonAlfa;

            if (factorKHAlfa < 1.0)
                factorKHAlfa = 1.0;

            return factorKHAlfa;
        }

        /// <summary>
        /// Product of Ft with KA, KV and KHBeta, the line force used in KHAlfa.
        /// </summary>
        public static double CalculateLoadFtH(double tangentialLoadFt, double factorKA, double factorKV, double factorKHBeta)
        {
            return tangentialLoadFt * factorKA * factorKV * factorKHBeta;
        }


        /// <summary>
        /// 6.7-77-79
        /// </summary>
        public static double CalculateCoefficientYAlfa(IsoMaterialsAbbreviation isoMaterialsAbbreviation, double parameterFpb, double revolution, double pitchDiameterPinion, double sigmaHlim)
        {
            double result;
            // Velocity selects the band. Only parameterFpb, a by-value copy, is clamped, so the
            // caller's value stays unchanged.
            double v = CalculateTangentialVelocity(revolution, pitchDiameterPinion);

            // The first group scales fpb by 160 / sigmaHlim. Between 5 and 10 fpb is capped at 80,
            // and above 10 at 40. For example, sigmaHlim 1000 with fpb 20 gives 3.2.
            if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VAlloySteels
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCarbonSteels
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastAlloySteels
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastCarbonSteels
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGperl
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGbai
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl)
            {
                if (v > 5.0 && v <= 10.0)
                {
                    if (parameterFpb > 80)
                        parameterFpb = 80;
                    result = 160.0 / sigmaHlim * parameterFpb;

                    if (result > 12800.0 / sigmaHlim)
                        result = 12800.0 / sigmaHlim;
                }
                else if (v > 10.0)
                {
                    if (parameterFpb > 40)
                        parameterFpb = 40;
                    result = 160.0 / sigmaHlim * parameterFpb;

                    if (result > 6400.0 / sigmaHlim)
                        result = 6400.0 / sigmaHlim;
                }
                else
                    result = 160.0 / sigmaHlim * parameterFpb;

            }
            else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG
                || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)
            {
                // The second group uses 0.275·fpb, with fpb capped at 80 or 40 and the result
                // capped at 22 or 11 in the two velocity bands.
                if (v > 5.0 && v <= 10.0)
                {
                    if (parameterFpb > 80)
                        parameterFpb = 80;
                    result = 0.275 * parameterFpb;

                    if (result > 22.0)
                        result = 22.0;
                }
                else if (v > 10.0)
                {
                    if (parameterFpb > 40)
                        parameterFpb = 40;
                    result = 0.275 * parameterFpb;

                    if (result > 11.0)
                        result = 11.0;
                }
                else
                    result = 0.275 * parameterFpb;
            }
            else
            {
                // All other materials cap fpb at 40 and the result at 3, regardless of velocity.
                if (parameterFpb > 40)
                    parameterFpb = 40;
                result = 0.075 * parameterFpb;

                if (result > 3)
                    result = 3;
            }

            return result;
        }

        /// <summary>
        /// Starts from KHAlfa and applies the same cap-then-floor pattern as CalculateFactorKHAlfa,
        /// but with a variant-specific upper limit.
        /// </summary>
        public static double CalculateFactorKFAlfa(IsoDinSwitch isoDinSwitch, EstimatedParameters estimatedParameters,
            TypeModelData typeModelData, GearingBorders gearingBorders, bool chevron, double factorKHAlfa, double factorYEpsilon)
        {
            double factorKFAlfa = factorKHAlfa;
            double factorKFAlfaEquation;

            // ISO limits KFAlfa to εγ / (0.25·εα + 0.75); for example, εγ 2.0 and εα 1.6 give
            // about 1.739.
            if (isoDinSwitch == IsoDinSwitch.Iso)
            {
                factorKFAlfaEquation = OverlapCoefficientDinIso.TotalContactRatio(estimatedParameters, typeModelData, gearingBorders, chevron) /
                    (0.25 * OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) + 0.75);
            }
            else
            {
                // DIN limits KFAlfa to εγ / (εα · Yε), so factorYEpsilon matters only in this
                // branch.
                factorKFAlfaEquation = OverlapCoefficientDinIso.TotalContactRatio(estimatedParameters, typeModelData, gearingBorders, chevron) /
                    (OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) * factorYEpsilon);
            }

            if (factorKFAlfa > factorKFAlfaEquation)
                factorKFAlfa = factorKFAlfaEquation;

            // Floor at 1, applied after the cap, so the result is never below 1.
            if (factorKFAlfa < 1.0)
                factorKFAlfa = 1.0;

            return factorKFAlfa;
        }
    }
}
