/*
 * Computes a rolling bearing's static safety factor from its loads and geometry. GetData copies
 * forces, dimensions, counts and operating mode from the input, and Type must be set separately;
 * Calculate then relies on those stored values. Thrust types take the axial branch (C0a over P0a)
 * and every other type takes the radial branch (C0r over P0r). The result is then compared with a
 * required factor chosen by rolling body and operating mode. The f0 and Y0 coefficients are read
 * from constant tables by linear interpolation, while X0 and the remaining Y0 values come from
 * fixed per-type rules.
 */
using System;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
    internal class GOST18854_2013Calculation : RollingBearingPerformanceCalculation
    {
        private double AxialLoad_Fa { get; set; }

        private double RadialLoad_Fr { get; set; }

        private double BasicStaticAxialLoad_C0a { get; set; }

        private double BasicStaticRadialLoad_C0r { get; set; }

        private double StaticEquivalentAxialLoad_P0a { get; set; }

        private double StaticEquivalentRadialLoad_P0r { get; set; }

        private double PitchDiameter_Dpw { get; set; }

        private double BallDiameter_Dw { get; set; }

        private double RollerDiameter_Dwe { get; set; }

        private double EffectiveRolerLength_Lwe { get; set; }
        
        private double ContactAngle_alpha { get; set; }
        
        private int NumberOfRows_i { get; set; }
        
        private int NumberOfRollingElementsInRow_Z { get; set; }

        private RollingBearingTypeOfOperation TypeOfOperation { get; set; }

        public double StaticSafetyFactor_S0 { get; set; }

        public bool IsStaticSafetyFactorSufficient { get; set; }


        /// <summary>
        /// Example: C0r = 20000 and P0r = 8000 give S0 = 2.5, which passes for a ball bearing in
        /// Normal mode where the required factor is 1.
        /// </summary>
        public override void Calculate()
        {
            if (IsAxialLoadUsed())
            {
                BasicStaticAxialLoad_C0a = Calculate_C0a();
                StaticEquivalentAxialLoad_P0a = Calculate_P0a();
                StaticSafetyFactor_S0 = BasicStaticAxialLoad_C0a / StaticEquivalentAxialLoad_P0a;
            }
            else
            {
                // Any type not listed in IsAxialLoadUsed reaches this branch, including types that
                // IsRadialLoadUsed does not list.
                BasicStaticRadialLoad_C0r = Calculate_C0r();
                StaticEquivalentRadialLoad_P0r = Calculate_P0r();
                StaticSafetyFactor_S0 = BasicStaticRadialLoad_C0r / StaticEquivalentRadialLoad_P0r;
            }
            // The ratio is compared with the required factor from GetSafetyFactor, which depends
            // on IsRollingBodyBall and TypeOfOperation.
            IsStaticSafetyFactorSufficient = StaticSafetyFactor_S0 >= GetSafetyFactor();
        }

        /// <summary>
        /// Calculate_P0r uses this list to decide whether to recompute P0r or return the stored
        /// value.
        /// </summary>
        public bool IsRadialLoadUsed()
        {
            return Type == RollingBearingType.BallRadial || Type == RollingBearingType.BallRadialAxial || Type == RollingBearingType.BallRadialSpherical ||
                Type == RollingBearingType.RollerRadialShortRollers || Type == RollingBearingType.NeddleOrLongRollers || Type == RollingBearingType.RollerSpiralRollers ||
                Type == RollingBearingType.RollerRadialSpherical || Type == RollingBearingType.RollerCone;
        }

        public bool IsAxialLoadUsed()
        {
            return Type == RollingBearingType.BallThrustOrThrustRadial || Type == RollingBearingType.RollerThrustOrThrustRadial;
        }

        private double Calculate_f0()
        {
            // Picks the f0 table column by bearing type: 1 for radial and radial-axial ball, 2 for
            // spherical ball, 3 for thrust ball, and 0 for everything else.
            int GetRow()
            {
                switch (Type)
                {
                    case RollingBearingType.BallRadial:
                    case RollingBearingType.BallRadialAxial:
                        return 1;
                    case RollingBearingType.BallRadialSpherical:
                        return 2;
                    case RollingBearingType.BallThrustOrThrustRadial:
                        return 3;
                    default:
                        return 0;
                }
            }
            int row = GetRow();
            // The lookup key is Dw·cos(alpha)/Dpw; for example Dw = 10, alpha = 0 and Dpw = 50
            // give 0.2.
            double dX = BallDiameter_Dw * Math.Cos(Utilities.ToRadians(ContactAngle_alpha)) / PitchDiameter_Dpw;
            // A zero ratio goes straight to the first table row and skips the bracket search
            // below.
            if(Utilities.DoublesAreEqual(dX, 0, Double.Epsilon))
            {
                return GOST18854_2013Constants.f0[0, row];
            }
            // Searches for the bracket f0[i,0] < dX <= f0[i+1,0] and interpolates linearly inside
            // it; a key outside every bracket falls through to 0.
            for (int i = 0; i < GOST18854_2013Constants.f0.GetLength(0) - 1; i++)
            {
                if(GOST18854_2013Constants.f0[i, 0] < dX && GOST18854_2013Constants.f0[i + 1, 0] >= dX)
                {
                    return TFlex.Gears.Plugin.Key.Utilities.LinearInterpolation(GOST18854_2013Constants.f0[i, 0], GOST18854_2013Constants.f0[i, row], GOST18854_2013Constants.f0[i + 1, 0], GOST18854_2013Constants.f0[i + 1, row], dX);
                }
            }
            return 0;
        }

        /// <summary>
        /// Single-row radial-axial, spherical ball and spherical roller bearings get 0.5, other row
        /// counts get 1, radial ball gets 0.6, and all remaining types get 0.
        /// </summary>
        private double Calculate_X0()
        {
            switch (Type)
            {
                case RollingBearingType.BallRadial:
                    return 0.6;
                case RollingBearingType.BallRadialAxial:
                case RollingBearingType.BallRadialSpherical:
                case RollingBearingType.RollerRadialSpherical:
                    return NumberOfRows_i == 1 ? 0.5 : 1;
            }
            return 0;
        }

        private double Calculate_Y0()
        {
            switch (Type)
            {
                case RollingBearingType.BallRadial:
                    return 0.5;
                case RollingBearingType.BallRadialAxial:
                    // For radial-axial ball bearings the row count is used as the Y0 table column,
                    // and the contact angle is interpolated between bracketing rows; an angle
                    // outside the table gives 0.
                    int column = NumberOfRows_i;
                    double dX = ContactAngle_alpha;
                    for (int i = 0; i < GOST18854_2013Constants.Y0.GetLength(0) - 1; i++)
                    {
                        if (GOST18854_2013Constants.Y0[i, 0] < dX && GOST18854_2013Constants.Y0[i + 1, 0] >= dX)
                        {
                            return TFlex.Gears.Plugin.Key.Utilities.LinearInterpolation(GOST18854_2013Constants.Y0[i, 0], GOST18854_2013Constants.Y0[i, column], GOST18854_2013Constants.Y0[i + 1, 0], GOST18854_2013Constants.Y0[i + 1, column], dX);
                        }
                    }
                    return 0;
                case RollingBearingType.BallRadialSpherical:
                case RollingBearingType.RollerCone:
                    // A row count of 1 uses 0.22*cot(alpha); any other count uses 0.44*cot(alpha).
                    return NumberOfRows_i == 1 ? 0.22 / Math.Tan(Utilities.ToRadians(ContactAngle_alpha)) : 0.44 / Math.Tan(Utilities.ToRadians(ContactAngle_alpha));
            }
            return 0;
        }

        /// <summary>
        /// Only the two thrust types produce a nonzero rating; this formula has no row-count
        /// factor, unlike Calculate_C0r.
        /// </summary>
        public double Calculate_C0a()
        {
            double alpha = Utilities.ToRadians(ContactAngle_alpha);
            if (Type == RollingBearingType.BallThrustOrThrustRadial)
            {
                return Calculate_f0() * NumberOfRollingElementsInRow_Z * Math.Pow(BallDiameter_Dw, 2) * Math.Sin(alpha);
            }
            else if (Type == RollingBearingType.RollerThrustOrThrustRadial)
            {
                // Example: Dwe = 10, alpha = 90, Z = 20 and Lwe = 12 make the cosine term vanish,
                // giving 220·20·12·10·1 = 528000.
                return 220 * (1 - (RollerDiameter_Dwe * Math.Cos(alpha)) / PitchDiameter_Dpw) * NumberOfRollingElementsInRow_Z *
                    EffectiveRolerLength_Lwe * RollerDiameter_Dwe * Math.Sin(alpha);
            }
            return 0;
        }

        public double Calculate_C0r()
        {
            // f0 is computed for every type, but only the ball branch uses it.
            double f0 = Calculate_f0();
            if (Type == RollingBearingType.BallRadial || Type == RollingBearingType.BallRadialAxial || Type == RollingBearingType.BallRadialSpherical)
            {
                return f0 * NumberOfRows_i * NumberOfRollingElementsInRow_Z * Math.Pow(BallDiameter_Dw, 2) * Math.Cos(Utilities.ToRadians(ContactAngle_alpha));
            }
            else if (Type == RollingBearingType.RollerRadialShortRollers || Type == RollingBearingType.RollerSpiralRollers || Type == RollingBearingType.NeddleOrLongRollers
                || Type == RollingBearingType.RollerRadialSpherical || Type == RollingBearingType.RollerCone)
            {
                // Example: Dwe = 8, alpha = 0, Dpw = 60, i = 1, Z = 14 and Lwe = 10 give 44·(1 −
                // 8/60)·14·10·8 ≈ 42709.
                return 44 * (1 - (RollerDiameter_Dwe * Math.Cos(Utilities.ToRadians(ContactAngle_alpha))) / PitchDiameter_Dpw) * NumberOfRows_i * NumberOfRollingElementsInRow_Z *
                    EffectiveRolerLength_Lwe * RollerDiameter_Dwe * Math.Cos(Utilities.ToRadians(ContactAngle_alpha));
            }
            return 0;
        }

        /// <summary>
        /// Ball bearings need 2, 1 or 1.5 for Quiet, Normal or WithShockLoads and 2 otherwise;
        /// roller bearings need 3, 1.5 or 3 and 3 otherwise.
        /// </summary>
        public double GetSafetyFactor()
        {
            if (IsRollingBodyBall())
            {
                switch (TypeOfOperation)
                {
                    case RollingBearingTypeOfOperation.Quiet:
                        return 2;
                    case RollingBearingTypeOfOperation.Normal:
                        return 1;
                    case RollingBearingTypeOfOperation.WithShockLoads:
                        return 1.5;
                }
                return 2;
            }
            else
            {
                switch (TypeOfOperation)
                {
                    case RollingBearingTypeOfOperation.Quiet:
                        return 3;
                    case RollingBearingTypeOfOperation.Normal:
                        return 1.5;
                    case RollingBearingTypeOfOperation.WithShockLoads:
                        return 3;
                }
            }
            return 3;
        }

        public double Calculate_P0a()
        {
            // A purely thrust bearing (alpha = 90) takes the axial load alone.
            if (Utilities.DoublesAreEqual(ContactAngle_alpha, 90, 1e-9))
            {
                // Returning here also keeps the tangent of a near-90° angle, which is enormous,
                // out of the formula below.
                return AxialLoad_Fa;
            }
            // Example: alpha = 60, Fr = 1000 and Fa = 2000 give 2.3·1000·1.732 + 2000 ≈ 5983.7.
            return 2.3 * RadialLoad_Fr * Math.Tan(Utilities.ToRadians(ContactAngle_alpha)) + AxialLoad_Fa;
        }

        /// <summary>
        /// For types other than the radial types, the stored value is returned as it stands, which is
        /// the value set from input or from an earlier calculation.
        /// </summary>
        public double Calculate_P0r()
        {
            if (IsRadialLoadUsed())
            {
                // The result is the larger of X0·Fr + Y0·Fa and Fr, so it never falls below the
                // radial force. For a radial ball bearing with Fr = 1000 and Fa = 500, 0.6·1000 +
                // 0.5·500 = 850, so the result is 1000.
                double P0r1 = Calculate_X0() * RadialLoad_Fr + Calculate_Y0() * AxialLoad_Fa;
                double P0r2 = RadialLoad_Fr;
                // The result is stored in the property as well as returned, so later calls for
                // non-radial types return this value.
                StaticEquivalentRadialLoad_P0r = P0r1 > P0r2 ? P0r1 : P0r2;
            }
            return StaticEquivalentRadialLoad_P0r;
        }

        public override void GetData(RollingBearingInput input)
        {
            // Type is not read here and must be set before Calculate. The C0a and C0r values
            // loaded here are overwritten by Calculate in whichever branch it takes.
            AxialLoad_Fa = (double)input.Model.OperatingConditions.AxialForce;
            RadialLoad_Fr = (double)input.Model.OperatingConditions.RadialForce;
            BasicStaticAxialLoad_C0a = (double)input.PerformanceCalculationInput.GOST18854_2013Input.BasicStaticAxialLoad_C0a;
            BasicStaticRadialLoad_C0r = (double)input.PerformanceCalculationInput.GOST18854_2013Input.BasicStaticRadialLoad_C0r;
            PitchDiameter_Dpw = (double)input.PerformanceCalculationInput.GOST18854_2013Input.PitchDiameter_Dpw;
            BallDiameter_Dw = (double)input.PerformanceCalculationInput.GOST18854_2013Input.BallDiameter_Dw;
            RollerDiameter_Dwe = (double)input.PerformanceCalculationInput.GOST18854_2013Input.RollerDiameter_Dwe;
            EffectiveRolerLength_Lwe = (double)input.PerformanceCalculationInput.GOST18854_2013Input.EffectiveRolerLength_Lwe;
            ContactAngle_alpha = (double)input.PerformanceCalculationInput.GOST18854_2013Input.ContactAngle_alpha;
            // Counts are converted to double and then truncated to int, so 2.7 becomes 2.
            NumberOfRows_i = (int)(double)input.PerformanceCalculationInput.GOST18854_2013Input.NumberOfRows_i;
            NumberOfRollingElementsInRow_Z = (int)(double)input.PerformanceCalculationInput.GOST18854_2013Input.NumberOfRollingElementsInRow_Z;
            TypeOfOperation = input.PerformanceCalculationInput.GOST18854_2013Input.TypeOfOperation;
        }
    }
}
