/*
 * Combines contributions into upper and lower limit values and converts them, and supplies index
 * helpers for its tables. CalculateDeltaJUpsilon, CalculateDeltaJF and CalculateDeltaJQ each yield
 * one contribution, and CalculateJtMax and CalculateJtMin add such contributions to tolerance
 * sums. CalculateJtToJbn then rescales a result by two cosines. The static methods keep no state,
 * and the instance only stores results. Angles from EstimatedParameters go straight into Math.Tan
 * and Math.Cos, which take radians.
 */
using System;
using Math = System.Math;

namespace TFlex.Gears.Plugin
{
    internal class Din3967
    {
        public double DeltaJUpsilon
        {
            get;
            set;
        }
        public double DeltaJae
        {
            get;
            set;
        }
        public double DeltaJai
        {
            get;
            set;
        }
        public double DeltaJSummBeta
        {
            get;
            set;
        }
        public double DeltaJQ
        {
            get;
            set;
        }
        public double JtMax
        {
            get;
            set;
        }
        public double JtMin
        {
            get;
            set;
        }
        public double JbnMax
        {
            get;
            set;
        }
        public double JbnMin
        {
            get;
            set;
        }
        public double JwtMax
        {
            get;
            set;
        }
        public double JwtMin
        {
            get;
            set;
        }
        public double JrMax
        {
            get;
            set;
        }
        public double JrMin
        {
            get;
            set;
        }
        public AccuracyDataPair ParameterAsneTheSameEsns
        {
            get;
            set;
        } = new AccuracyDataPair();
        public AccuracyDataPair ParameterTsn
        {
            get;
            set;
        } = new AccuracyDataPair();
        public AccuracyDataPair DeltaJF
        {
            get;
            set;
        } = new AccuracyDataPair();
        public AccuracyDataPair ParameterAdae
        {
            get;
            set;
        } = new AccuracyDataPair();
        public AccuracyDataPair ParameterAdai
        {
            get;
            set;
        } = new AccuracyDataPair();

        /// <summary>
        /// Scales the difference of the products deltaUpsilonG·alfaG and deltaUpsilonR·alfaR by the
        /// center distance and by 2·tan(RadPressureAngle)/cos(RadToothLeaningAngle); the result is
        /// positive when the G product is larger and zero when the products match.
        /// </summary>
        public static double CalculateDeltaJUpsilon(TFlex.Gears.Cylindrical.Calculation.EstimatedParameters estimatedParameters, double centerDistance, double deltaUpsilonG, double deltaUpsilonR, double alfaG, double alfaR)
        {
            return centerDistance * (deltaUpsilonG * alfaG - deltaUpsilonR * alfaR) * 2 * Math.Tan(estimatedParameters.RadPressureAngle) / Math.Cos(estimatedParameters.RadToothLeaningAngle);
        }

        /// <summary>
        /// Root sum of squares of FBeta and Ff, each divided by the cosine of TanPressureAngle, and
        /// of fp. The sum is negated, so the result is never positive; with FBeta and Ff zero and
        /// fp = 10 it returns −10.
        /// </summary>
        public static double CalculateDeltaJF(TFlex.Gears.Cylindrical.Calculation.EstimatedParameters estimatedParameters, double parameterFBeta, double parameterFf, double parameter_fp)
        {
            return -Math.Sqrt(Math.Pow(parameterFBeta / Math.Cos(estimatedParameters.TanPressureAngle), 2) + Math.Pow(parameterFf / Math.Cos(estimatedParameters.TanPressureAngle), 2) + Math.Pow(parameter_fp, 2));
        }

        /// <summary>
        /// Uses the same angle factor as CalculateDeltaJUpsilon, applied to a third of
        /// relWasseraufnahme times the center distance, so the result is linear in
        /// relWasseraufnahme and zero when it is zero.
        /// </summary>
        public static double CalculateDeltaJQ(TFlex.Gears.Cylindrical.Calculation.EstimatedParameters estimatedParameters, double relWasseraufnahme, double centerDistance)
        {
            return (1d / 3d) * relWasseraufnahme * centerDistance * 2 * Math.Tan(estimatedParameters.RadPressureAngle) / Math.Cos(estimatedParameters.RadToothLeaningAngle);
        }

        public static double CalculateJtMax(double summAsti, double deltaJae, double deltaJSummBeta, double deltaJF1, double deltaJF2, double deltaJB, double deltaJUpsilon, double deltaJQ, double deltaJE)
        {
            // The terms have mixed signs, so val can be negative; each deltaJF term enters as a
            // quarter of its square.
            double val = -deltaJae * deltaJae + deltaJSummBeta * deltaJSummBeta + 0.5 * deltaJF1 * 0.5 * deltaJF1 + 0.5 * deltaJF2 * 0.5 * deltaJF2 - deltaJB * deltaJB;
            double value;
            // The sign is chosen so the square root never sees a negative number: val = −9
            // (deltaJae 3, rest 0) adds +3, val = 16 (deltaJSummBeta 4) adds −4, and val = 0 adds
            // nothing.
            if (val < 0)
            {
                value = 1;
            }
            else
            {
                value = -1;
            }

            return -summAsti + value * Math.Sqrt(Math.Abs(val)) + deltaJUpsilon + deltaJQ + deltaJE;
        }

        public static double CalculateJtMin(double summAste, double deltaJai, double deltaJSummBeta, double deltaJF1, double deltaJF2, double deltaJB, double deltaJUpsilon, double deltaJQ, double deltaJE)
        {
            // Every term under the root is squared, so for finite inputs the root is real, and it
            // is always subtracted; unlike CalculateJtMax, the deltaJF terms enter at full weight.
            return -summAste - Math.Sqrt(deltaJai * deltaJai + deltaJSummBeta * deltaJSummBeta + deltaJF1 * deltaJF1 + deltaJF2 * deltaJF2 + deltaJB * deltaJB) + deltaJUpsilon + deltaJQ + deltaJE;
        }

        public static double CalculateJtToJbn(TFlex.Gears.Cylindrical.Calculation.EstimatedParameters estimatedParameters, double jt)
        {
            // Multiplies by the cosines of the lean angle and of the pressure angle; with zero
            // lean this reduces to jt·cos(RadPressureAngle).
            return jt * Math.Cos(estimatedParameters.RadToothLeaningAngle) * Math.Cos(estimatedParameters.RadPressureAngle);
        }
        public static int ColumnTabelle1(Din3967Abmassreiche din3967Abmassreiche)
        {
            // The local carries the returned index. NONE and any value not listed give 0, and ab
            // through h map to 1–10 in order.
            int row = 0;

            if (din3967Abmassreiche == Din3967Abmassreiche.NONE)
                row = 0;
            else if (din3967Abmassreiche == Din3967Abmassreiche.ab)
                row = 1;
            else if (din3967Abmassreiche == Din3967Abmassreiche.b)
                row = 2;
            else if (din3967Abmassreiche == Din3967Abmassreiche.bc)
                row = 3;
            else if (din3967Abmassreiche == Din3967Abmassreiche.c)
                row = 4;
            else if (din3967Abmassreiche == Din3967Abmassreiche.cd)
                row = 5;
            else if (din3967Abmassreiche == Din3967Abmassreiche.d)
                row = 6;
            else if (din3967Abmassreiche == Din3967Abmassreiche.e)
                row = 7;
            else if (din3967Abmassreiche == Din3967Abmassreiche.f)
                row = 8;
            else if (din3967Abmassreiche == Din3967Abmassreiche.g)
                row = 9;
            else if (din3967Abmassreiche == Din3967Abmassreiche.h)
                row = 10;

            return row;
        }

        public static int RowTable(double pitchDiameter)
        {
            // Eleven diameter bands with inclusive upper bounds map to rows 0–10; for example 200
            // lies in (125, 280] and gives row 3, while diameters above 6300 and NaN give row 10.
            int row;
            if (pitchDiameter <= 10)
            {
                row = 0;
            }
            else if (pitchDiameter > 10 && pitchDiameter <= 50)
            {
                row = 1;
            }
            else if (pitchDiameter > 50 && pitchDiameter <= 125)
            {
                row = 2;
            }
            else if (pitchDiameter > 125 && pitchDiameter <= 280)
            {
                row = 3;
            }
            else if (pitchDiameter > 280 && pitchDiameter <= 560)
            {
                row = 4;
            }
            else if (pitchDiameter > 560 && pitchDiameter <= 1000)
            {
                row = 5;
            }
            else if (pitchDiameter > 1000 && pitchDiameter <= 1600)
            {
                row = 6;
            }
            else if (pitchDiameter > 1600 && pitchDiameter <= 2500)
            {
                row = 7;
            }
            else if (pitchDiameter > 2500 && pitchDiameter <= 4000)
            {
                row = 8;
            }
            else if (pitchDiameter > 4000 && pitchDiameter <= 6300)
            {
                row = 9;
            }
            else
            {
                row = 10;
            }

            return row;
        }
    }
}
