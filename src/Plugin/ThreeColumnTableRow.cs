namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// One row of a three-column table; for the two-number overloads, the first number fills the
    /// symbol column.
    /// </summary>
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

        /// <summary>
        /// A null number gives an empty cell instead of an exception.
        /// </summary>
        public ThreeColumnTableRow(string name, DoubleParameter num1, DoubleParameter num2)
        {
            Name = name;
            Symbol = num1?.ToString() ?? "";
            Value = num2?.ToString() ?? "";
        }

        public ThreeColumnTableRow(string name, DoubleDefaultUnitParameter num1, DoubleDefaultUnitParameter num2)
        {
            Name = name;
            Symbol = num1?.ToString() ?? "";
            Value = num2?.ToString() ?? "";
        }

        /// <summary>
        /// These use the default `ToString`, not the three-place formatting used by
        /// `ThreeColumnTable`.
        /// </summary>
        public ThreeColumnTableRow(string name, double? num1, double? num2)
        {
            Name = name;
            Symbol = num1?.ToString() ?? "";
            Value = num2?.ToString() ?? "";
        }
    }
}
