/*
 * Formats values for a spline report: a plain value shows its nominal rounded to three decimals,
 * and a toleranced value appends a tolerance field name and its deviations in either ± or
 * [[upper^lower]] form.
 */
using System;
using System.Globalization;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.SplineJoints
{
    public class SplineReportValue
    {
        public double Nominal { get; set; }

        public string Unit { get; set; }

        public virtual string GetDiplayedValue()
        {
            // -1 marks a value with nothing to show and yields an empty string; the number is
            // formatted with the current culture.
            if (Nominal != -1)
            {
                return Math.Round( Nominal, 3 ).ToString();
            }
            return string.Empty;
        }
    }

    public class TolerancedReportValue : SplineReportValue
    {
        public double UpperDev { get; set; }
        public double LowerDev { get; set; }
        public string Tolerance { get; set; }


        public override string GetDiplayedValue()
        {
            return base.GetDiplayedValue() + Tolerance + FormatDeviations();
        }

        private string FormatDeviations()
        {
            // Zero deviations add nothing; equal magnitudes give ±, e.g. +0.021 and -0.021 give
            // "±0.021"; otherwise a zero side prints empty, so 0.021 and 0 give "[[+0.021^]]".
            if (Utils.DoublesAreEqual(UpperDev,0) && Utils.DoublesAreEqual(LowerDev,0))
            {
                return "";
            }

            
            var upperStr = FormatDeviation(UpperDev);
            var lowerStr = FormatDeviation(LowerDev);

            if (
                string.IsNullOrEmpty(upperStr) &&
                string.IsNullOrEmpty(lowerStr)
                )
            {
                return "";
            }
            if (Utils.DoublesAreEqual(Math.Abs(UpperDev), Math.Abs(LowerDev)))
            {
                // Unrounded and formatted with the current culture, unlike FormatDeviation.
                return string.Format("±{0}", Math.Abs(UpperDev));
            }

            

            return $"[[{upperStr}^{lowerStr}]]";
        }

        /// <summary>
        /// Rounds to three decimals with invariant formatting, adds + to positive values and
        /// returns empty for values that round to zero.
        /// </summary>
        private string FormatDeviation(double value)
        {
            var roundedVal = Math.Round(value, 3);

            if (!Utils.DoublesAreEqual(roundedVal, 0))
            {
                var str = roundedVal.ToString((System.IFormatProvider)CultureInfo.InvariantCulture);
                return roundedVal > 0 ? "+"+str : str;
            }
            return "";
        }

    }
}
