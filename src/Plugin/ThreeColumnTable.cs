/*
 * Holds a named list of report rows with name, symbol and value columns. Each AddRow overload
 * converts its arguments to strings before storing a ThreeColumnTableRow, so Rows holds text only.
 */
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    class ThreeColumnTable
    {
        public ThreeColumnTable(string name = "")
        {
            Name = name;
            Rows = new List<ThreeColumnTableRow>();
        }
        public string Name { get; private set; }
        public List<ThreeColumnTableRow> Rows { get; private set; }

        internal void AddRow(ThreeColumnTableRow row)
        {
            Rows.Add(row);
        }

        internal void AddRow(Constants.ParameterNameInfo info, string value)
        {
            Rows.Add(new ThreeColumnTableRow(info.Name, info.Symbol, value));
        }

        internal void AddRow(string column1, string column2, string column3)
        {
            Rows.Add(new ThreeColumnTableRow(column1, column2, column3));
        }

        /// <summary>
        /// Both numbers pass through Utils.ToString with 3, so this overload fills the symbol
        /// column with a number.
        /// </summary>
        internal void AddRow(string rowName, double symbol, double value)
        {
            Rows.Add(new ThreeColumnTableRow(rowName, Utils.ToString(symbol, 3), Utils.ToString(value, 3)));
        }

        /// <summary>
        /// Splits the name info into name and symbol and reuses the DoubleDefaultParameter string
        /// overload.
        /// </summary>
        internal void AddRow(Constants.ParameterNameInfo info, DoubleDefaultParameter parameter)
        {
            AddRow(info.Name, info.Symbol, parameter);
        }

        internal void AddRow(string rowName, string symbol, DoubleDefaultParameter parameter)
        {
            Rows.Add(new ThreeColumnTableRow(rowName, symbol, Utils.ToString(parameter.Value, 3)));
        }

        internal void AddRow(string rowName, string symbol, DoubleDefaultUnitParameter parameter)
        {
            // The unit short name is appended to the row name after a comma, not to the value
            // text.
            Rows.Add(new ThreeColumnTableRow(rowName + ", " + parameter.Unit.ShortName, symbol, Utils.ToString(parameter.Value, 3)));
        }
    }
}
