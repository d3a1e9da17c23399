/*
 * Stores one row of three strings: name, symbol and value, settable only through a constructor.
 * The typed constructors turn each parameter into text with ToString, and in those constructors a
 * null argument becomes an empty string.
 */
namespace TFlex.Gears.Plugin
{
    class ThreeColumnTableRow
    {
        public string Name { get; private set; }
        public string Symbol { get; private set; }
        public string Value { get; private set; }

        public ThreeColumnTableRow(string name, string symbol, string value)
        {
            Name = name;
            Symbol = symbol;
            Value = value;
        }

        public ThreeColumnTableRow(string name, DoubleParameter symbol, DoubleParameter value)
        {
            Name = name;
            Symbol = symbol?.ToString() ?? "";
            Value = value?.ToString() ?? "";
        }

        public ThreeColumnTableRow(string name, DoubleDefaultUnitParameter symbol, DoubleDefaultUnitParameter value)
        {
            Name = name;
            Symbol = symbol?.ToString() ?? "";
            Value = value?.ToString() ?? "";
        }

        /// <summary>
        /// Nullable doubles use default ToString formatting, not the Utils.ToString helper used by
        /// the table classes.
        /// </summary>
        public ThreeColumnTableRow(string name, double? symbol, double? value)
        {
            Name = name;
            Symbol = symbol?.ToString() ?? "";
            Value = value?.ToString() ?? "";
        }
    }
}
