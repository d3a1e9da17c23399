/*
 * Pairs an ordinal number with a display name for a key size. The name is either given as text or
 * built by one of three formatters. The width-height, width-height-diameter and diameter-only
 * constructors each call the matching formatter, which joins the numbers with Utilities.xSymbol.
 */
namespace TFlex.Gears.Plugin.Key
{
    public class AvailableGauge
    {
        internal int OrdinalNumber { get; set; }
        internal string KeyName { get; set; } = "";

        public AvailableGauge(int ordinalNumber, string keyName)
        {
            OrdinalNumber = ordinalNumber;
            KeyName = keyName;
        }

        /// <summary>
        /// Width 8 and height 7 give the name "8", then xSymbol, then "7".
        /// </summary>
        public AvailableGauge(int ordinalNumber, double keyWidth, double keyHeight)
        {
            OrdinalNumber = ordinalNumber;
            KeyName = ParallelKeyNameToString(keyWidth, keyHeight);
        }

        public AvailableGauge(int ordinalNumber, double keyWidth, double keyHeight, double keyDiameter)
        {
            OrdinalNumber = ordinalNumber;
            KeyName = WoodruffKeyNameToString(keyWidth, keyHeight, keyDiameter);
        }

        /// <summary>
        /// An int literal passed as the second argument still resolves here, via implicit
        /// conversion to double, rather than to the string overload.
        /// </summary>
        public AvailableGauge(int ordinalNumber, double keyDiameter)
        {
            OrdinalNumber = ordinalNumber;
            KeyName = CylindricalKeyNameToString(keyDiameter);
        }

        public string ParallelKeyNameToString(double keyWidth, double keyHeight)
        {
            // Numbers are formatted by the default double ToString, so the decimal separator
            // follows the current culture.
            return $"{keyWidth}{Utilities.xSymbol}{keyHeight}";
        }

        public string WoodruffKeyNameToString(double keyWidth, double keyHeight, double diameter)
        {
            return $"{keyWidth}{Utilities.xSymbol}{keyHeight}{Utilities.xSymbol}{diameter}";
        }

        public string CylindricalKeyNameToString(double diameter)
        {
            return $"{diameter}";
        }
    }
}
