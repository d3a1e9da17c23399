// Stand-in for the CAD host's model API (TFlex.Model.Units): limit deviations of ISO 286 tolerance fields,
// computed from the standard's formulas (standard tolerance grades and fundamental deviations).
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace TFlex.Model.Units
{
    public static class VariableTolerance
    {
        // Size ranges of ISO 286-1 (upper limits, mm); deviations use the geometric mean of the range.
        private static readonly double[] RangeLimits = { 3, 6, 10, 18, 30, 50, 80, 120, 180, 250, 315, 400, 500, 630, 800, 1000, 1250, 1600, 2000, 2500, 3150 };

        private static double MeanSize(double size)
        {
            double lower = 0;
            foreach (double upper in RangeLimits)
            {
                if (size <= upper)
                    return lower == 0 ? Math.Sqrt(1 * upper) : Math.Sqrt(lower * upper);
                lower = upper;
            }
            return size;
        }

        /// <summary>Standard tolerance IT of the grade (µm) for the mean size D (mm).</summary>
        private static double It(int grade, double d)
        {
            double i = d <= 500 ? 0.45 * Math.Pow(d, 1.0 / 3) + 0.001 * d : 0.004 * d + 2.1;
            switch (grade)
            {
                case 0: return 0.5 + 0.012 * d;
                case 1: return 0.8 + 0.020 * d;
                case 2: return Math.Sqrt(It(1, d) * It(3, d));
                case 3: return Math.Sqrt(It(1, d) * It(5, d));
                case 4: return Math.Sqrt(It(3, d) * It(5, d));
            }
            double[] factors = { 7, 10, 16, 25, 40, 64, 100, 160, 250, 400, 640, 1000, 1600, 2500 };
            int index = grade - 5;
            if (index < 0 || index >= factors.Length)
                throw new ArgumentOutOfRangeException(nameof(grade));
            return factors[index] * i;
        }

        /// <summary>Fundamental deviation of a shaft letter (µm): es for a..h, ei for j..zc.</summary>
        private static double ShaftDeviation(string letter, int grade, double d)
        {
            switch (letter)
            {
                case "a": return -(d <= 120 ? 265 + 1.3 * d : 3.5 * d);
                case "b": return -(d <= 160 ? 140 + 0.85 * d : 1.8 * d);
                case "c": return -(d <= 40 ? 52 * Math.Pow(d, 0.2) : 95 + 0.8 * d);
                case "cd": return -Math.Sqrt(-ShaftDeviation("c", grade, d) * -ShaftDeviation("d", grade, d));
                case "d": return -16 * Math.Pow(d, 0.44);
                case "e": return -11 * Math.Pow(d, 0.41);
                case "ef": return -Math.Sqrt(-ShaftDeviation("e", grade, d) * -ShaftDeviation("f", grade, d));
                case "f": return -5.5 * Math.Pow(d, 0.41);
                case "fg": return -Math.Sqrt(-ShaftDeviation("f", grade, d) * -ShaftDeviation("g", grade, d));
                case "g": return -2.5 * Math.Pow(d, 0.34);
                case "h": return 0;
                case "k": return grade >= 4 && grade <= 7 ? 0.6 * Math.Pow(d, 1.0 / 3) : 0;
                case "m": return It(7, d) - It(6, d);
                case "n": return 5 * Math.Pow(d, 0.34);
                case "p": return It(7, d) + 2.5;
                case "r": return Math.Sqrt(ShaftDeviation("p", grade, d) * ShaftDeviation("s", grade, d));
                case "s": return d <= 50 ? It(8, d) + 2.5 : It(7, d) + 0.4 * d;
                case "t": return It(7, d) + 0.63 * d;
                case "u": return It(7, d) + d;
                case "v": return It(7, d) + 1.25 * d;
                case "x": return It(7, d) + 1.6 * d;
                case "y": return It(7, d) + 2 * d;
                case "z": return It(7, d) + 2.5 * d;
                case "za": return It(8, d) + 3.15 * d;
                case "zb": return It(9, d) + 4 * d;
                case "zc": return It(10, d) + 5 * d;
            }
            throw new ArgumentException(letter);
        }

        private static bool IsUpperLetterShaft(string letter) => string.CompareOrdinal(letter, "h") <= 0 && letter != "j" && !letter.StartsWith("j", StringComparison.Ordinal);

        /// <summary>
        /// Gives the lower and upper limit deviations of a tolerance field (for example "H7", "h9", "js6",
        /// "N9") for the nominal size, both in <paramref name="unit"/> (the nominal is read in that unit).
        /// Plain deviations such as "+0.1/-0.05" or "±0.02" are read too. False when the text is not a field.
        /// </summary>
        public static bool GetDeviation(string toleranceField, double nominal, Unit unit, out double lower, out double upper)
        {
            lower = upper = 0;
            if (string.IsNullOrWhiteSpace(toleranceField))
                return false;
            string text = toleranceField.Trim();
            if (TryPlainDeviations(text, out lower, out upper))
                return true;

            var m = Regex.Match(text, @"^([A-Za-z]{1,2})(\d{1,2})$");
            if (!m.Success)
                return false;
            string letters = m.Groups[1].Value;
            int grade = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            if (grade > 18)
                return false;
            bool isHole = char.IsUpper(letters[0]);
            string letter = letters.ToLowerInvariant();

            var mm = StandardUnits.Length.Millimeter;
            var um = StandardUnits.Length.Micrometer;
            double size = unit == null ? nominal : unit.ConvertTo(mm, nominal);
            if (size <= 0 || size > 3150)
                return false;
            double d = MeanSize(size);
            double it;
            try
            {
                it = It(grade, d);
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }

            double lo, up;
            if (letter == "js" || letter == "j")
            {
                lo = -it / 2;
                up = it / 2;
            }
            else
            {
                double fd;
                try
                {
                    fd = ShaftDeviation(letter, grade, d);
                }
                catch (ArgumentException)
                {
                    return false;
                }
                bool upperFd = IsUpperLetterShaft(letter);
                if (!isHole)
                {
                    if (upperFd) { up = fd; lo = fd - it; }
                    else { lo = fd; up = fd + it; }
                }
                else if (upperFd)
                {
                    // Holes A..H: EI = -es.
                    lo = -fd;
                    up = lo + it;
                }
                else
                {
                    // Holes K..ZC: ES = -ei, plus the delta IT(n) - IT(n-1) for fine grades.
                    bool delta = (letter == "k" || letter == "m" || letter == "n") ? grade <= 8 : grade <= 7;
                    up = letter == "n" && grade > 8 ? 0 : -fd + (delta && grade > 1 ? it - It(grade - 1, d) : 0);
                    lo = up - it;
                }
            }

            var target = unit ?? mm;
            lower = Math.Round(um.ConvertTo(target, Math.Round(lo)), 9);
            upper = Math.Round(um.ConvertTo(target, Math.Round(up)), 9);
            return true;
        }

        private static bool TryPlainDeviations(string text, out double lower, out double upper)
        {
            lower = upper = 0;
            var pm = Regex.Match(text, @"^±\s*([0-9]*[.,]?[0-9]+)$");
            if (pm.Success)
            {
                double v = ParseNumber(pm.Groups[1].Value);
                lower = -v;
                upper = v;
                return true;
            }
            var two = Regex.Match(text, @"^([+-]?\s*[0-9]*[.,]?[0-9]+)\s*[/;\s]\s*([+-]?\s*[0-9]*[.,]?[0-9]+)$");
            if (two.Success)
            {
                double a = ParseNumber(two.Groups[1].Value), b = ParseNumber(two.Groups[2].Value);
                lower = Math.Min(a, b);
                upper = Math.Max(a, b);
                return true;
            }
            return false;
        }

        private static double ParseNumber(string s) => double.Parse(s.Replace(" ", "").Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
