/*
 * Holds intermediate bevel and hypoid gear geometry values alongside static formulas that compute
 * them from plain doubles: a caller works out each value with a static method and stores it in the
 * matching property. Pitch cone data, tooth profile factors and basic data live in separate
 * classes. Some formulas read earlier results from a BevelPitchConeParameters instance, so pitch
 * angles, mean cone distances, spiral angles, mean pitch diameters and the hypoid offset angle
 * must be stored before those formulas run. Angles are in radians, as the Math trigonometric calls
 * and the π/2 shaft offset show. The arithmetic has no checks, so a zero divisor or an arcsine
 * argument beyond ±1 yields infinity or NaN rather than an exception.
 */
using System;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// BevelPitchConeParameters
    /// </summary>
    class BevelPitchConeParameters
    {

        /// <summary>
        /// Get or set PitchAngle
        /// </summary>
        public BevelDoublePair PitchAngle { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Get or set MeanConeDistance
        /// </summary>
        public BevelDoublePair MeanConeDistance { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Get or set OuterPitchConeDistanceWheel
        /// </summary>
        public double OuterPitchConeDistanceWheel { get; set; }


        /// <summary>
        /// Get or set InnerPitchConeDistanceWheel
        /// </summary>
        public double InnerPitchConeDistanceWheel { get; set; }
        /// <summary>
        /// Get InnerPitchConeDistanceWheelCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double InnerPitchConeDistanceWheelCalculationISO(double outerPitchConeDistanceWheel, double faceWidthWheel)
        {
            // The inner cone distance lies one face width inside the outer one; for example, 100 -
            // 30 gives 70.
            return outerPitchConeDistanceWheel - faceWidthWheel;
        }

        /// <summary>
        /// Get or set MeanPitchDiameter
        /// </summary>
        public BevelDoublePair MeanPitchDiameter { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Get or set OuterPitchDiameterWheel
        /// </summary>
        public double OuterPitchDiameterWheel { get; set; }
        /// <summary>
        /// Get OuterPitchDiameterWheelCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double OuterPitchDiameterWheelCalculationISO(double outerTransverseModule, double teethNumberWheel)
        {
            // A pitch diameter is the module times the tooth count; for example, module 5 with 40
            // teeth gives 200.
            return outerTransverseModule * teethNumberWheel;
        }

        /// <summary>
        /// Get or set InnerPitchDiameterWheel
        /// </summary>
        public double InnerPitchDiameterWheel { get; set; }
        /// <summary>
        /// Get InnerPitchDiameterCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double InnerPitchDiameterCalculationISO(double innerPitchConeDistance, double pitchAngle)
        {
            // The pitch circle radius at a cone distance R is R·sin(δ), so the diameter doubles
            // it; for example, R = 70 and δ = π/6 give 2·70·0.5 = 70.
            return 2.0d * innerPitchConeDistance * Math.Sin(pitchAngle);
        }

        /// <summary>
        /// Get or set MeanSpiralAngle
        /// </summary>
        public BevelDoublePair MeanSpiralAngle { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Get or set OuterTransverseModule
        /// </summary>
        public BevelDoublePair OuterTransverseModule { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Get or set MeanTransverseModule
        /// </summary>
        public BevelDoublePair MeanTransverseModule { get; set; } = new BevelDoublePair();
        
        /// <summary>
        /// Get or set ShaftAngleDeparture
        /// </summary>
        public double ShaftAngleDeparture { get; set; }
        /// <summary>
        /// Get ShaftAngleDepartureCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double ShaftAngleDepartureCalculationISO(double shaftAngle)
        {
            // The shaft angle is measured from a right angle, so a shaft angle of π/2 gives 0 and
            // the tan and cos terms of the crossing point formulas reduce to their plain bevel
            // form.
            return shaftAngle - (Math.PI / 2.0);
        }

        /// <summary>
        /// Get or set MeanNormalModule
        /// </summary>
        public double MeanNormalModule { get; set; }

        /// <summary>
        /// Get or set FaceWidthFactorWheel_cbe2
        /// </summary>
        public double FaceWidthFactorWheel_cbe2 { get; set; }


        /// <summary>
        /// Get MeanPitchDiameterWheelByTransverseCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double MeanPitchDiameterWheelByTransverseCalculationISO(double maenNormalModule, double teethNumberWheel)
        {
            // Returns the product of its two arguments, the same result as the other mean pitch
            // diameter overload; which module is passed decides the meaning.
            return maenNormalModule * teethNumberWheel;
        }

        /// <summary>
        /// Get MeanPitchDiameterWheelByNormalCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double MeanPitchDiameterWheelByNormalCalculationISO(double maenTransverseModule, double teethNumberWheel)
        {
            // Returns the product of its two arguments, identical to the overload above.
            return maenTransverseModule * teethNumberWheel;
        }

        /// <summary>
        /// Get MeanPitchDiameterCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double MeanPitchDiameterCalculationISO(double meanConeDistance, double pitchAngle)
        {
            // Uses the same 2·R·sin(δ) relation as the inner and outer diameter formulas,
            // evaluated at the mean cone distance.
            return 2.0d * meanConeDistance * Math.Sin(pitchAngle);
        }

        /// <summary>
        /// Get OuterPitchDiameterCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double OuterPitchDiameterCalculationISO(double outerConeDistance, double pitchAngle)
        {
            // Repeats the 2·R·sin(δ) relation for the outer cone distance; for example, R = 100
            // and δ = π/6 give 100.
            return 2.0d * outerConeDistance * Math.Sin(pitchAngle);
        }

        /// <summary>
        /// Get or set ByHypoid
        /// </summary>
        public ByHypoidMethodCalculation ByHypoid { get; set; } = new ByHypoidMethodCalculation();

        /// <summary>
        /// Groups the hypoid offset results so the pitch cone object carries them in one place; the
        /// ByHypoid property starts with a fresh instance, so its angles read 0 until a caller
        /// stores computed values.
        /// </summary>
        internal class ByHypoidMethodCalculation
        {
            /// <summary>
            /// Get or set PinionOffsetAngleInAxialPlane_zetam
            /// </summary>
            public double PinionOffsetAngleInAxialPlane_zetam { get; set; }

            /// <summary>
            /// Get or set OffsetAngleInPitchPlane_zetamp
            /// </summary>
            public double OffsetAngleInPitchPlane_zetamp { get; set; }

            /// <summary>
            /// Get or set OffsetInPitchPlane_ap
            /// </summary>
            public double OffsetInPitchPlane_ap { get; set; }

            /// <summary>
            /// Get or set OffsetAngleWheel_eta
            /// </summary>
            public double OffsetAngleWheel_eta { get; set; }

        }

        /// <summary>
        /// Get PinionOffsetAngleInAxialPlaneCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double PinionOffsetAngleInAxialPlaneCalculationISO(double hypoidOffset, double meanPitchDiameterPinion, double meanPitchDiameterWheel, double pitchAnglePinion, double pitchAngleWhell)
        {
            // The denominator is the wheel mean diameter plus the pinion mean diameter scaled by
            // cos(δ2)/cos(δ1), and the arcsine of twice the offset over it gives the angle. A zero
            // offset gives 0, and an argument beyond ±1 gives NaN.
            return Math.Asin(2.0d * hypoidOffset / (meanPitchDiameterWheel + meanPitchDiameterPinion * Math.Cos(pitchAngleWhell) / Math.Cos(pitchAnglePinion)));
        }

        /// <summary>
        /// Get OffsetAngleInPitchPlaneCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double OffsetAngleInPitchPlaneCalculationISO(double shaftAngle, double pinionOffsetAngleInAxialPlane, double pitchAnglePinion)
        {
            // Projects the axial plane offset angle into the pitch plane through sin(Σ)/cos(δ1). A
            // zero axial angle gives 0, and with Σ = π/2 and δ1 = 0 the angle passes through
            // unchanged.
            return Math.Asin(Math.Sin(pinionOffsetAngleInAxialPlane) * Math.Sin(shaftAngle) / Math.Cos(pitchAnglePinion));

        }

        /// <summary>
        /// Get OffsetInPitchPlaneCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double OffsetInPitchPlaneCalculationISO(double meanConeDistanceWheel, double offsetAngleInPitchPlane)
        {
            // Gives the offset measured in the pitch plane at the wheel mean cone distance; a zero
            // offset angle gives 0.
            return meanConeDistanceWheel * Math.Sin(offsetAngleInPitchPlane);
        }

        /// <summary>
        /// Get MeanNormalModuleCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double MeanNormalModuleCalculationISO(double meanConeDistanceWheel, double pitchAngleWheel, double meanSpiralAngleWheel, double teethNumberWheel)
        {
            // 2·Rm2·sin(δ2) is the wheel mean pitch diameter, so the result is that diameter times
            // cos(βm2) divided by the wheel tooth count.
            return 2.0d * meanConeDistanceWheel * Math.Sin(pitchAngleWheel) * Math.Cos(meanSpiralAngleWheel) / teethNumberWheel;
        }

        /// <summary>
        /// Get OuterTransverModuleCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double OuterTransverModuleCalculationISO(double meanNormalModule, double meanConeDistanceWheel, double outerConeDistanceWheel, double meanSpiralAngleWheel)
        {
            // Scales the mean normal module out to the outer cone distance and converts it to
            // transverse; for example, module 4, Re 100, Rm 85 and β 0 give 4·100/85 ≈ 4.71.
            return meanNormalModule * outerConeDistanceWheel / (meanConeDistanceWheel * Math.Cos(meanSpiralAngleWheel));
        }
    }

    /// <summary>
    /// BevelToothProfileParameters
    /// </summary>
    class BevelToothProfileParameters
    {

        /// <summary>
        /// Get or set NominalDesignPressureAngle
        /// </summary>
        public BevelDoubleTypeSide NominalDesignPressureAngle { get; set; } = new BevelDoubleTypeSide();

        /// <summary>
        /// Get or set InfluenceFactorOfLimitPressureAngle
        /// </summary>
        public double InfluenceFactorOfLimitPressureAngle { get; set; }
        /// <summary>
        /// Get InfluenceFactorOfLimitPressureAngleCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double InfluenceFactorOfLimitPressureAngleCalculationISO(BevelISO23509Method method, double hypoidOffset)
        {
            // Method1 or a hypoid offset of exactly 0 gives 0, any other case gives 1. The
            // pressure angle formulas multiply the limit pressure angle by this factor, so that
            // angle only shifts the generated angles when the factor is 1.
            return (method == BevelISO23509Method.Method1 || hypoidOffset == 0.0d) ? 0.0d : 1.0d;
        }

        /// <summary>
        /// Get or set BevelToothProfileParametersDataTypeI
        /// </summary>
        public BevelToothProfileParametersDataTypeI BevelToothProfileParametersDataTypeI { get; set; } = new BevelToothProfileParametersDataTypeI();

        /// <summary>
        /// Get or set BevelToothProfileParametersDataTypeII
        /// </summary>
        public BevelToothProfileParametersDataTypeII BevelToothProfileParametersDataTypeII { get; set; } = new BevelToothProfileParametersDataTypeII();

        /// <summary>
        /// Get MeanAddendumFactorOfWheelToProfileShiftCoefficientISO
        /// </summary>
        /// <returns>double</returns>
        public static double MeanAddendumFactorOfWheelToProfileShiftCoefficientISO(double meanAddendumFactorOfWheel, double depthFactor)
        {
            // Converts the wheel mean addendum factor to a profile shift coefficient; for example,
            // depth factor 2 and addendum factor 0.35 give 2·0.15 = 0.3.
            return depthFactor * (0.5d - meanAddendumFactorOfWheel);
        }

        /// <summary>
        /// Get ProfileShiftCoefficientToMeanAddendumFactorOfWheelISO
        /// </summary>
        /// <returns>double</returns>
        public static double ProfileShiftCoefficientToMeanAddendumFactorOfWheelISO(double profileShiftCoefficient, double basicCrownGearAddendumFactor)
        {
            // Inverts the conversion above when the addendum factor equals half the depth factor;
            // for example, shift 0.3 and addendum factor 1 give 0.5·(1 - 0.3) = 0.35.
            return 0.5d * (1.0d - profileShiftCoefficient / basicCrownGearAddendumFactor);
        }

        /// <summary>
        /// Get DepthFactorToBasicCrownGearAddendumFactorISO
        /// </summary>
        /// <returns>double</returns>
        public static double DepthFactorToBasicCrownGearAddendumFactorISO(double depthFactor)
        {
            // Halves the depth factor, so the default depth factor of 2 gives an addendum factor
            // of 1; the next method reverses this.
            return 0.5d * depthFactor;
        }

        /// <summary>
        /// Get BasicCrownGearAddendumFactorToDepthFactorISO
        /// </summary>
        /// <returns>double</returns>
        public static double BasicCrownGearAddendumFactorToDepthFactorISO(double basicCrownGearAddendumFactor)
        {
            return 2.0d * basicCrownGearAddendumFactor;
        }

        /// <summary>
        /// Get ClearanceFactorToBasicCrownGearDedendumFactorISO
        /// </summary>
        /// <returns>double</returns>
        public static double ClearanceFactorToBasicCrownGearDedendumFactorISO(double depthFactor, double clearanceFactor)
        {
            // For example, depth factor 2 and clearance factor 0.125 give 2·0.625 = 1.25; the next
            // method recovers 0.125 from 1.25 and an addendum factor of 1.
            return depthFactor * (clearanceFactor + 0.5);
        }

        /// <summary>
        /// Get BasicCrownGearDedendumFactorToClearanceFactorISO
        /// </summary>
        /// <returns>double</returns>
        public static double BasicCrownGearDedendumFactorToClearanceFactorISO(double basicCrownGearAddendumFactor, double basicCrownGearDedendumFactor)
        {
            // Inverts the dedendum conversion: 0.5·(1.25/1 - 1) gives 0.125.
            return 0.5d * (basicCrownGearDedendumFactor / basicCrownGearAddendumFactor - 1.0d);
        }

        /// <summary>
        /// Get ThicknessFactorToThicknessModificationCoefficientISO
        /// </summary>
        /// <returns>double</returns>
        public static double ThicknessFactorToThicknessModificationCoefficientISO(double thicknessFactor)
        {
            // The thickness factor and the modification coefficient differ by a factor of 2 in
            // each direction, so these two methods are exact inverses.
            return 0.5d * thicknessFactor;
        }

        /// <summary>
        /// Get ThicknessModificationCoefficientToThicknessFactorISO
        /// </summary>
        /// <returns>double</returns>
        public static double ThicknessModificationCoefficientToThicknessFactorISO(double thicknessModificationCoefficient)
        {
            return 2.0d * thicknessModificationCoefficient;
        }
    }

    /// <summary>
    /// BevelToothProfileParametersDataTypeI
    /// </summary>
    class BevelToothProfileParametersDataTypeI
    {
        /// <summary>
        /// Get or set ProfileShiftCoefficient
        /// </summary>
        public double ProfileShiftCoefficient { get; set; }

        /// <summary>
        /// Get or set BasicCrownGearAddendumFactor
        /// </summary>
        public double BasicCrownGearAddendumFactor { get; set; }

        /// <summary>
        /// Get or set BasicCrownGearDedendumFactor
        /// </summary>
        public double BasicCrownGearDedendumFactor { get; set; }

        /// <summary>
        /// Get or set ThicknessModificationCoefficientTheoretical
        /// </summary>
        public double ThicknessModificationCoefficientTheoretical { get; set; }
        /// <summary>
        /// Get ThicknessModificationCoefficientTheoreticalCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double ThicknessModificationCoefficientTheoreticalCalculationISO(double thicknessModificationCoefficientFromDialog)
        {
            // Passes the entered coefficient through unchanged, so the theoretical value equals
            // the input.
            return thicknessModificationCoefficientFromDialog;
        }
    }

    /// <summary>
    /// BevelToothProfileParametersDataTypeII
    /// </summary>
    class BevelToothProfileParametersDataTypeII
    {
        /// <summary>
        /// Get or set MeanAddendumFactorOfWheel
        /// </summary>
        public double MeanAddendumFactorOfWheel { get; set; }
        /// <summary>
        /// Get MeanAddendumFactorOfWheelCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double MeanAddendumFactorOfWheelCalculationISO(BevelTypeModelData typeModelData, BevelPitchConeParameters pitchConeParameters)
        {

            // Combines the pinion axial plane offset angle with cos(δ2); a zero hypoid offset
            // angle gives 0 here, so cos(alpha) becomes 1.
            double alpha = Math.Asin(Math.Sin(pitchConeParameters.ByHypoid.PinionOffsetAngleInAxialPlane_zetam) * Math.Cos(pitchConeParameters.PitchAngle.Wheel));
            // k is a square root that the final line squares again, so only the radicand
            // cos(δ1)·tan(δ2)·cos(α)/cos(δ2) reaches the result; a negative radicand makes k and
            // the result NaN.
            double k = Math.Sqrt(Math.Cos(pitchConeParameters.PitchAngle.Pinion) * Math.Tan(pitchConeParameters.PitchAngle.Wheel) * Math.Cos(alpha) / Math.Cos(pitchConeParameters.PitchAngle.Wheel));

            // Two coefficients for d_1 + d_2/k², chosen from the spiral angle and the pinion tooth
            // count.
            double d_1;
            double d_2;

            // At a mean spiral angle of exactly 0 the pair 0.21 and 0.29 is used whatever the
            // pinion tooth count.
            if (pitchConeParameters.MeanSpiralAngle.Wheel == 0.0d)
            {
                d_1 = 0.21d;
                d_2 = 0.29d;
            }
            else
            {
                d_1 = 0.21d;
                d_2 = 0.29d;

                // The tooth counts are compared exactly as doubles, and the tests are separate ifs
                // on distinct values, so at most one matches. Pinions with 12 or more teeth, 5 or
                // fewer, or a non-integer count keep 0.21 and 0.29.
                if (typeModelData.TeethNumber.Pinion == 11.0d)
                {
                    d_1 = 0.21d;
                    d_2 = 0.28d;
                }

                if (typeModelData.TeethNumber.Pinion == 10.0d)
                {
                    d_1 = 0.175d;
                    d_2 = 0.26d;
                }

                if (typeModelData.TeethNumber.Pinion == 9.0d)
                {
                    d_1 = 0.145d;
                    d_2 = 0.235d;
                }

                if (typeModelData.TeethNumber.Pinion == 8.0d)
                {
                    d_1 = 0.13d;
                    d_2 = 0.195d;
                }
                if (typeModelData.TeethNumber.Pinion == 7.0d)
                {
                    d_1 = 0.11d;
                    d_2 = 0.16d;
                }

                if (typeModelData.TeethNumber.Pinion == 6.0d)
                {
                    d_1 = 0.1d;
                    d_2 = 0.115d;
                }
            }

            // For example, a radicand of 1 with the default pair gives 0.21 + 0.29 = 0.5, and a
            // radicand of 2 gives 0.21 + 0.145 = 0.355.
            return d_1 + d_2 / Math.Pow(k, 2.0d);
        }

        /// <summary>
        /// Get or set DepthFactor
        /// </summary>
        public double DepthFactor { get; set; }
        /// <summary>
        /// Get DepthFactorCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double DepthFactorCalculationISO()
        {
            // Always returns 2, the value from which the addendum and dedendum factor conversions
            // above are derived.
            return 2.0d;
        }

        /// <summary>
        /// Get or set ClearanceFactor
        /// </summary>
        public double ClearanceFactor { get; set; }

        /// <summary>
        /// Get or set ThicknessFactor
        /// </summary>
        public double ThicknessFactor { get; set; }
        /// <summary>
        /// Get ThicknessFactorCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double ThicknessFactorCalculationISO(BevelTypeModelData typeModelData)
        {
            // A polynomial in gear ratio u and pinion teeth z1. At u = 1 the constant terms -0.088
            // + 0.092 - 0.004 cancel and the last term vanishes, so the result is 0 for any z1; at
            // u = 2 and z1 = 30 it is 0.08.
            return (-0.088d + 0.092 * typeModelData.GearRatio - 0.004 * Math.Pow(typeModelData.GearRatio, 2.0d) + 0.0016d * (typeModelData.TeethNumber.Pinion - 30.0d) * (typeModelData.GearRatio - 1.0d));

        }
    }

    /// <summary>
    /// BevelBasicData
    /// </summary>
    class BevelBasicData
    {


        /// <summary>
        /// Get or set LimitPressureAngle
        /// </summary>
        public double LimitPressureAngle { get; set; }

        /// <summary>
        /// Get LimitPressureAngleCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double LimitPressureAngleCalculationISO(BevelPitchConeParameters pitchCone, double offsetAngleInPitchPlane)
        {
            BevelDoublePair meanConeDistanceTemp = pitchCone.MeanConeDistance;
            BevelDoublePair pitchAngleTemp = pitchCone.PitchAngle;
            BevelDoublePair meanSpiralAngle = pitchCone.MeanSpiralAngle;
            // The inner fraction compares Rm·sin(βm) of pinion and wheel over the sum of
            // Rm·tan(δ), so equal pinion and wheel products give 0. The tan product divided by the
            // cos of the pitch plane offset angle scales that fraction before the negated
            // arctangent.
            return -Math.Atan(Math.Tan(pitchAngleTemp.Pinion) * Math.Tan(pitchAngleTemp.Wheel) / Math.Cos(offsetAngleInPitchPlane) * ((meanConeDistanceTemp.Pinion * Math.Sin(meanSpiralAngle.Pinion) - meanConeDistanceTemp.Wheel * Math.Sin(meanSpiralAngle.Wheel)) / (meanConeDistanceTemp.Pinion * Math.Tan(pitchAngleTemp.Pinion) + meanConeDistanceTemp.Wheel * Math.Tan(pitchAngleTemp.Wheel))));
        }

        /// <summary>
        /// Get or set MeanNormalPressureAngle
        /// </summary>
        public double MeanNormalPressureAngle { get; set; }

        /// <summary>
        /// Get or set GeneratedNormalPressureAngle
        /// </summary>
        public BevelDoubleTypeSide GeneratedNormalPressureAngle { get; set; } = new BevelDoubleTypeSide();
        /// <summary>
        /// Get GeneratedNormalPressureAngleCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double GeneratedNormalPressureAngleCalculationISO(BevelSideType bevelTypeSide, double nominalDesignPressureAngleDriveSide, double nominalDesignPressureAngleCoastSide, double limitPressureAngle, double influenceFactorOfLimitPressureAngle)
        {
            // Any side other than DriveSide takes the coast branch, which subtracts the limit
            // angle term where the drive side adds it.
            return bevelTypeSide == BevelSideType.DriveSide ? nominalDesignPressureAngleDriveSide + influenceFactorOfLimitPressureAngle * limitPressureAngle : nominalDesignPressureAngleCoastSide - influenceFactorOfLimitPressureAngle * limitPressureAngle;
        }

        /// <summary>
        /// Get or set EffectivePressureAngle
        /// </summary>
        public BevelDoubleTypeSide EffectivePressureAngle { get; set; } = new BevelDoubleTypeSide();
        /// <summary>
        /// Get EffectivePressureAngleCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double EffectivePressureAngleCalculationISO(BevelSideType bevelTypeSide, double generatedNormalPressureAngleDriveSide, double generatedNormalPressureAngleCoastSide, double limitPressureAngle)
        {
            // With an influence factor of 1, subtracting the limit angle here cancels the term
            // added to the generated drive angle, so the effective drive angle equals the nominal
            // one. With a factor of 0 it is the nominal angle minus the limit angle.
            return bevelTypeSide == BevelSideType.DriveSide ? generatedNormalPressureAngleDriveSide - limitPressureAngle : generatedNormalPressureAngleCoastSide + limitPressureAngle;
        }

        /// <summary>
        /// Get MeanNormalPressureAngleCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double MeanNormalPressureAngleCalculationISO(BevelDoubleTypeSide generatedNormalPressureAngle)
        {
            // The arithmetic mean of drive and coast generated angles, so a symmetric profile
            // returns its common angle.
            return (generatedNormalPressureAngle.DriveSide + generatedNormalPressureAngle.CoastSide) / 2.0;
        }

        /// <summary>
        /// Get or set CrossingPointToMeanPointAlongAxis
        /// </summary>
        public BevelDoublePair CrossingPointToMeanPointAlongAxis { get; set; } = new BevelDoublePair();
        /// <summary>
        /// Get CrossingPointToMeanPointAlongAxisWheelCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double CrossingPointToMeanPointAlongAxisWheelCalculationISO(BevelPitchConeParameters pitchCone, double pinionOffsetAngleInAxialPlane, double shaftAngleDeparture)
        {
            BevelDoublePair meanPitchDiameter = pitchCone.MeanPitchDiameter;
            BevelDoublePair pitchAngle = pitchCone.PitchAngle;
            // The first term places the mean point along the wheel axis, and the second corrects
            // for a shaft angle other than π/2. With a departure of 0, tan gives 0 and only
            // dm1·sin(δ2)/(2·cos(δ1)) remains.
            return meanPitchDiameter.Pinion * Math.Sin(pitchAngle.Wheel) / (2.0d * Math.Cos(pitchAngle.Pinion)) - 0.5 * Math.Cos(pinionOffsetAngleInAxialPlane) * Math.Tan(shaftAngleDeparture) * (meanPitchDiameter.Wheel + meanPitchDiameter.Pinion * Math.Cos(pitchAngle.Wheel) / Math.Cos(pitchAngle.Pinion));
        }

        /// <summary>
        /// Get CrossingPointToMeanPointAlongAxisPinionCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double CrossingPointToMeanPointAlongAxisPinionCalculationISO(double meanPitchDiameterWheel, double pinionOffsetAngleInAxialPlane, double shaftAngleDeparture, double crossingPointToMeanPointAlongAxisWheel)
        {
            // Needs the wheel result computed first. With a departure of 0 this reduces to
            // 0.5·dm2·cos(ζm).
            return 0.5 * meanPitchDiameterWheel * Math.Cos(pinionOffsetAngleInAxialPlane) * Math.Cos(shaftAngleDeparture) - crossingPointToMeanPointAlongAxisWheel * Math.Sin(shaftAngleDeparture);
        }

        /// <summary>
        /// Get or set PitchApexBeyondCrossingPoint_tz
        /// </summary>
        public BevelDoublePair PitchApexBeyondCrossingPoint_tz { get; set; } = new BevelDoublePair();
        /// <summary>
        /// Get PitchApexBeyondCrossingPointCalculationISO
        /// </summary>
        /// <returns>double</returns>
        public static double PitchApexBeyondCrossingPointCalculationISO(double meanConeDistance, double pitchAngle, double crossingPointToMeanPointAlongAxis)
        {
            // The mean cone distance projected on the axis is Rm·cos(δ); subtracting the crossing
            // point distance leaves the apex position, positive when the apex lies beyond the
            // crossing point.
            return meanConeDistance * Math.Cos(pitchAngle) - crossingPointToMeanPointAlongAxis;
        }

        /// <summary>
        /// Get or set CrownToCrossingPoint
        /// </summary>
        public BevelDoublePair CrownToCrossingPoint { get; set; } = new BevelDoublePair();

    }
}
