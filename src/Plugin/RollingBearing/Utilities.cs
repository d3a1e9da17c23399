/*
 * Helpers for the bearing interior calculations. One group snaps a computed dimension to the
 * nearest entry of a standard table. These cover ball, roller and needle diameters, needle lengths
 * per diameter, roller fillet radii, ball deviations and the angle phi; the nearest-value searches
 * rely on ascending tables, and some tables are read by the index of a matching diameter. A second
 * group parses a designation string. GetGOSTDesignVersionType first sorts it into regular, small
 * or specific-diameter form, and GetGOSTDesignVersion, GetGOSTDiameterSeries and
 * GetGOSTWidthSeries then pick digits at positions chosen by that form.
 */
using System;
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// Класс с набором вспомогательных функций
    /// </summary>
    internal class Utilities
    {
        /// <summary>
        /// Angle conversions and the tolerant comparison are those of the wheel connector, so the
        /// bearing calculations and the wheel agree on them.
        /// </summary>
        public static double ToRadians(double angleInDegrees) => Connector.Wheel.Utilities.ToRadians(angleInDegrees);

        public static double ToDegrees(double angleInRadians) => Connector.Wheel.Utilities.ToDegrees(angleInRadians);

        public static bool DoublesAreEqual(double first, double second, double precision = Double.Epsilon) => Connector.Wheel.Utilities.DoublesAreEqual(first, second, precision);

        /// <summary>
        /// Returns the first candidate only when it is strictly closer; a tie goes to the second,
        /// so input 5 with candidates 4 and 6 returns 6.
        /// </summary>
        public static double FindNearest(double input, double firstComparativeInput, double secondComparativeInput)
        {
            if (Math.Abs(firstComparativeInput - input) < Math.Abs(secondComparativeInput - input))
                return firstComparativeInput;
            return secondComparativeInput;
        }
        /// <summary>
        /// Выбирает ближайший стандартный диаметр шарика по заданному расчётному диаметру
        /// </summary>
        public static double FindNearestStandardBallDiameter(double rawDiameter)
        {
            // Below the smallest standard size, the smallest is returned. Otherwise the loop looks
            // for the bracket table[i] < raw ≤ table[i+1] and picks the closer end, with ties
            // going to the larger. Any value the loop does not place, such as one above the
            // largest size, gets the largest size. Example: between neighbours 9 and 10, a raw 9.6
            // gives 10.
            if (rawDiameter < RollingBearingInteriorCalculationConstants.BallDiametersAccordingToGOST3722[0])
                return RollingBearingInteriorCalculationConstants.BallDiametersAccordingToGOST3722[0];

            for (int i = 0; i < RollingBearingInteriorCalculationConstants.BallDiametersAccordingToGOST3722.Length - 1; i++)
            {
                if (RollingBearingInteriorCalculationConstants.BallDiametersAccordingToGOST3722[i] < rawDiameter && RollingBearingInteriorCalculationConstants.BallDiametersAccordingToGOST3722[i + 1] >= rawDiameter)
                {
                    return FindNearest(rawDiameter, RollingBearingInteriorCalculationConstants.BallDiametersAccordingToGOST3722[i], RollingBearingInteriorCalculationConstants.BallDiametersAccordingToGOST3722[i + 1]);
                }
            }
            return RollingBearingInteriorCalculationConstants.BallDiametersAccordingToGOST3722[RollingBearingInteriorCalculationConstants.BallDiametersAccordingToGOST3722.Length - 1];
        }
        /// <summary>
        /// Выбирает ближайший стандартный диаметр ролика по заданному расчётному диаметру
        /// </summary>
        public static double FindNearestStandardRollerDiameter(double rawDiameter)
        {
            // Uses the same bracket search as the ball version, over the roller diameter table.
            if (rawDiameter < RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696[0])
                return RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696[0];

            for (int i = 0; i < RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696.Length - 1; i++)
            {
                if (RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696[i] < rawDiameter && RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696[i + 1] >= rawDiameter)
                {
                    return FindNearest(rawDiameter, RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696[i], RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696[i + 1]);
                }
            }
            return RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696[RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696.Length - 1];
        }
        /// <summary>
        /// Выбирает ближайший стандартный диаметр игольчатого ролика по заданному расчётному диаметру
        /// </summary>
        public static double FindNearestStandardNeedleDiameter(double rawDiameter)
        {
            
            // Uses the same bracket search as the ball version, over the needle diameter table.
            if (rawDiameter < RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870[0])
                return RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870[0];

            for (int i = 0; i < RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870.Length - 1; i++)
            {
                if (RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870[i] < rawDiameter && RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870[i + 1] >= rawDiameter)
                {
                    return FindNearest(rawDiameter, RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870[i], RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870[i + 1]);
                }
            }
            return RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870[RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870.Length - 1];
        }
        /// <summary>
        /// Выбирает ближайшую стандартную длину игольчатого ролика по заданному диаметру
        /// </summary>
        public static double FindNearestStandardNeedleLength(double diameter, double rawLength)
        {
            // First gathers the standard lengths allowed for the diameter, then takes the one
            // closest to rawLength.
            var suitableLengths = new List<double>();

            var diameterIndex = 0;
            // The diameter is matched exactly, within double.Epsilon. When nothing matches,
            // diameterIndex stays 0, so the first row's length range is used.
            for (int i = 0; i < RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870.Length; i++)
                if (TFlex.Gears.Plugin.Connector.Wheel.Utilities.DoublesAreEqual(RollingBearingInteriorCalculationConstants.NeedleDiametersAccordingToGOST6870[i], diameter, double.Epsilon))
                {
                    diameterIndex = i;
                    break;
                }

            // Row diameterIndex holds the minimum length in column 0 and the maximum in column 1
            // for the needle diameter at the same index. Both bounds are inclusive in the filter
            // below.
            double minLength = RollingBearingInteriorCalculationConstants.NeedleAvailableLengthsAccordingToGOST6870[diameterIndex, 0];
            double maxLength = RollingBearingInteriorCalculationConstants.NeedleAvailableLengthsAccordingToGOST6870[diameterIndex, 1];

            for (int i = 0; i < RollingBearingInteriorCalculationConstants.NeedleLengthsAccordingToGOST6870.Length; i++)
            {
                if (RollingBearingInteriorCalculationConstants.NeedleLengthsAccordingToGOST6870[i] >= minLength && RollingBearingInteriorCalculationConstants.NeedleLengthsAccordingToGOST6870[i] <= maxLength)
                    suitableLengths.Add(RollingBearingInteriorCalculationConstants.NeedleLengthsAccordingToGOST6870[i]);
            }

            // The list must not be empty: with no standard length in the range, indexing [0]
            // throws ArgumentOutOfRangeException. Because the comparison is strict, ties keep the
            // earlier length; candidates 10, 12 and 14 with rawLength 13 give differences 3, 1 and
            // 1, so 12 is returned.
            double rawDifference = Math.Abs(rawLength - suitableLengths[0]);
            int characteristicIndex = 0;
            for (int i = 1; i < suitableLengths.Count; i++)
            {
                if (Math.Abs(rawLength - suitableLengths[i]) < rawDifference)
                {
                    rawDifference = Math.Abs(rawLength - suitableLengths[i]);
                    characteristicIndex = i;
                }
            }
            return suitableLengths[characteristicIndex];
            
        }
        /// <summary>
        /// Выбирает минимальный або максимальный радиус закругления радиального роликоподшипника по диаметру ролика
        /// </summary>
        public static double FindRollerFilletRadiusByDiameter(double rollerDiameter, bool getMinRadius = true)
        {
            // The diameter has to match a roller table entry, and an unmatched diameter returns 0.
            // Column 0 of the fillet table is the minimum radius and column 1 the maximum, with
            // rows aligned to the roller diameter table.
            int indexOfDiameter = -1;
            for (int i = 0; i < RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696.Length; i++)
            {
                if (TFlex.Gears.Plugin.Connector.Wheel.Utilities.DoublesAreEqual(rollerDiameter, RollingBearingInteriorCalculationConstants.RollerDiametersAccordingToGOST22696[i], double.Epsilon))
                {
                    indexOfDiameter = i;
                    break;
                }
            }
            if (indexOfDiameter == -1) return 0;
            if (getMinRadius)
                return RollingBearingInteriorCalculationConstants.RollerFilletRadiusesAccordingToGOST22696[indexOfDiameter, 0];
            else
                return RollingBearingInteriorCalculationConstants.RollerFilletRadiusesAccordingToGOST22696[indexOfDiameter, 1];
        }
        /// <summary>
        /// Выбирает верхнее отклонение диаметра шарика ГОСТ3722
        /// </summary>
        public static double FindBallUpperTolerance(double ballDiameter)
        {
            // Each row holds an upper diameter bound in column 0 and its deviation in column 1.
            // The first row whose bound is at least ballDiameter wins, so the rows must ascend by
            // bound, and a diameter above every bound gives 0.
            for (int i = 0; i < RollingBearingInteriorCalculationConstants.BallDiameterUpperToleranceAccordingToGOST3722.GetLength(0); i++)
            {
                if (ballDiameter <= RollingBearingInteriorCalculationConstants.BallDiameterUpperToleranceAccordingToGOST3722[i, 0])
                    return RollingBearingInteriorCalculationConstants.BallDiameterUpperToleranceAccordingToGOST3722[i, 1];
            }
            return 0;
        }
        /// <summary>
        /// Выбирает нижнее отклонение диаметра шарика ГОСТ3722
        /// </summary>
        public static double FindBallLowerTolerance(double ballDiameter)
        {
            // Applies the same row rule as the upper deviation, over the lower deviation table.
            for (int i = 0; i < RollingBearingInteriorCalculationConstants.BallDiameterLowerToleranceAccordingToGOST3722.GetLength(0); i++)
            {
                if (ballDiameter <= RollingBearingInteriorCalculationConstants.BallDiameterLowerToleranceAccordingToGOST3722[i, 0])
                    return RollingBearingInteriorCalculationConstants.BallDiameterLowerToleranceAccordingToGOST3722[i, 1];
            }
            return 0;
        }
        public static double FindPhi27365(double phiStar)
        {
            // The search starts from 0 and replaces it only with a strictly closer entry, so ties
            // keep the earlier candidate. A phiStar no closer to any entry than to 0, or an empty
            // table, returns 0.
            double bestAppropriotePhi = 0;
            for (int i = 0; i < RollingBearingInteriorCalculationConstants.PhiAccordingToGOST27365.Length; i++)
            {
                if (Math.Abs(phiStar - bestAppropriotePhi) > Math.Abs(phiStar - RollingBearingInteriorCalculationConstants.PhiAccordingToGOST27365[i]))
                    bestAppropriotePhi = RollingBearingInteriorCalculationConstants.PhiAccordingToGOST27365[i];
            }
            return bestAppropriotePhi;
            
        }

        public static double RoundWihPrecision(double rawInput, double precision)
        {
            // Rounds to the nearest multiple of precision, with halves going to even multiples by
            // Math.Round's default. Example: 2.37 with 0.05 gives 47.4, which rounds to 47, times
            // 0.05 is about 2.35. A zero precision yields NaN.
            return Math.Round(rawInput / precision) * precision;
        }
        public static int IndexOfFirstNonDigitChar(string input)
        {
            // Returns -1 when every character is a digit, and also for an empty string;
            // Char.IsDigit accepts any Unicode decimal digit.
            for (int i = 0; i < input.Length; i++)
            {
                if (!Char.IsDigit(input[i]))
                    return i;
            }
            return -1;
        }
        public static string GetMainDesignation(string fullDesignation)
        {
            // Drops everything up to and including the first '-', then keeps the leading run of
            // digits, so 7-1205A gives 1205. A remainder that starts with a non-digit gives an
            // empty string.
            string stringWithoutDecorators = fullDesignation;
            var symvol = fullDesignation.IndexOf('-');
            if (symvol != -1)
                stringWithoutDecorators = fullDesignation.Substring(symvol + 1);
            int indexOfNonDigit = IndexOfFirstNonDigitChar(stringWithoutDecorators);
            if (indexOfNonDigit == -1)
                return stringWithoutDecorators;
            return stringWithoutDecorators.Substring(0, indexOfNonDigit);
        }
        public static int GetKLetterAdditionalNum(string fullDesignation)
        {
            // Returns -1 when there is no letter К, and 0 when К ends the string or is followed by
            // a non-digit. Otherwise it returns the single digit after К; only the first К is
            // checked and only one digit is read, so К12 gives 1.
            int kLetterIndex = fullDesignation.IndexOf('К');
            if (kLetterIndex == -1)
                return -1;
            if (kLetterIndex == fullDesignation.Length - 1 || !Char.IsDigit(fullDesignation[kLetterIndex + 1]))
                return 0;
            return (int)Char.GetNumericValue(fullDesignation[kLetterIndex + 1]); ;
        }
        public static DesignVersionType GetGOSTDesignVersionType(string designation)
        {
            // A '/' after the first character marks a specific diameter before any other test
            // runs. Otherwise a two-character designation, or one whose third character from the
            // end is '0', is a small diameter; 6206 has '2' there and is regular. Other strings
            // shorter than three characters make ElementAt throw ArgumentOutOfRangeException.
            int length = designation.Length;
            int indexOfSplit = designation.IndexOf('/');
            String reversedDesignation = Reverse(designation);

            if (indexOfSplit > 0)
                return DesignVersionType.SpecificDiameter;
            if (length == 2 || System.Linq.Enumerable.ElementAt(reversedDesignation, 2).Equals('0'))
                return DesignVersionType.SmallDiameter;

            return DesignVersionType.RegularDiameter;
        }
        public static String Reverse(string input)
        {
            char[] charArray = input.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
        public static int GetGOSTDesignVersion(string designation)
        {
            int length = designation.Length;
            int indexOfSplit = designation.IndexOf('/');
            // For the regular and small forms, a five-character designation gives its first digit.
            // A longer one gives the two digits just before the last four, tens first, so 50306
            // gives 5 and 160206 gives 16. Shorter designations fall through to 0.
            var designationType = GetGOSTDesignVersionType(designation);

            switch (designationType)
            {
                case DesignVersionType.RegularDiameter:
                case DesignVersionType.SmallDiameter:
                    if (length == 5)
                        return (int)Char.GetNumericValue(System.Linq.Enumerable.ElementAt(designation, 0));

                    if (length > 5)
                    {
                        var lastValue = System.Linq.Enumerable.ElementAt(designation, length - 5);
                        var lastValueMinus10 = System.Linq.Enumerable.ElementAt(designation, length - 6);
                        return (int)Char.GetNumericValue(lastValue) + ((int)Char.GetNumericValue(lastValueMinus10) * 10);
                    }
                    break;

                case DesignVersionType.SpecificDiameter:
                    // Only the part before '/' counts: four characters give the first digit, fewer
                    // give 0, and more give the two digits before its last four.
                    // Char.GetNumericValue returns -1 for a non-numeric character, and that -1
                    // enters the result.
                    var diameterString = designation.Substring(0, indexOfSplit);
                    if (diameterString.Length == 4)
                        return (int)Char.GetNumericValue(System.Linq.Enumerable.ElementAt(designation, 0));
                    if (diameterString.Length < 4)
                        return 0;

                    return (int)Char.GetNumericValue(System.Linq.Enumerable.ElementAt(designation, diameterString.Length - 4)) + (int)Char.GetNumericValue(System.Linq.Enumerable.ElementAt(designation, diameterString.Length - 5)) * 10;

                default:
                    return 0;
            }
            return 0;
        }
        public static int GetGOSTDiameterSeries(string designation)
        {
            var designationType = GetGOSTDesignVersionType(designation);
            // Reversing the string lets positions be counted from the end. The regular form reads
            // the third character from the end and the small form the second, so 6206 gives 2. For
            // the specific form the '/' is found in the reversed string, so the digit just before
            // the last '/' is used.
            var reversedDesignation = Reverse(designation);
            int indexOfSplit = reversedDesignation.IndexOf('/');

            switch (designationType)
            {
                case DesignVersionType.RegularDiameter:
                    return (int)Char.GetNumericValue(System.Linq.Enumerable.ElementAt(reversedDesignation, 2));

                case DesignVersionType.SmallDiameter:
                    return (int)Char.GetNumericValue(System.Linq.Enumerable.ElementAt(reversedDesignation, 1));

                case DesignVersionType.SpecificDiameter:
                    return (int)Char.GetNumericValue(System.Linq.Enumerable.ElementAt(reversedDesignation.Substring(indexOfSplit + 1), 0));

                default:
                    return 0;
            }
        }

        public static int GetGOSTWidthSeries(string designation)
        {
            // A leading width digit is recognised only by length: seven characters for the regular
            // and small forms, six for the specific form. Any other length gives 0; 2180205 gives
            // 2.
            var designationType = GetGOSTDesignVersionType(designation);
            bool hasWidthSeries = false;
            switch (designationType)
            {
                case DesignVersionType.RegularDiameter:
                case DesignVersionType.SmallDiameter:
                    if (designation.Length == 7)
                        hasWidthSeries = true;
                    break;

                case DesignVersionType.SpecificDiameter:
                    if (designation.Length == 6)
                        hasWidthSeries = true;
                    break;
            }
            if (hasWidthSeries)
                return (int)Char.GetNumericValue(System.Linq.Enumerable.ElementAt(designation, 0));
            else
                return 0;
        }
    }
}
