/*
 * Builds a list of label/value rows, converting booleans, numbers and unit parameters to strings
 * on insertion so each row holds text only. Unit-aware overloads attach the unit to the label, so
 * a parameter whose unit short name is U under label L becomes "L, U".
 */
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    class TwoColumnTable
    {
        public TwoColumnTable(string id = "")
        {
            Id = id;
            Rows = new List<TwoColumnTableRow>();
        }

        public string Id { get; private set; }
        public List<TwoColumnTableRow> Rows { get; private set; }
        


        internal void AddRow(string rowName, string value)
        {
            Rows.Add(new TwoColumnTableRow(rowName, value));
        }

        internal void AddRow(TwoColumnTableRow row)
        {
            // A null row is skipped rather than stored.
            if (row == null)
            {
                return;
            }
            Rows.Add(row);
        }

        internal void AddRow(string rowName, bool value)
        {
            Rows.Add(new TwoColumnTableRow(rowName, value ? Properties.Resources.IDS_ParameterTrue : Properties.Resources.IDS_ParameterFalse));
        }

        internal void AddRow(string rowName, DoubleUnitParameter parameter)
        {
            // The whole parameter goes to Utils.ToString, whereas the double overload passes a raw
            // number.
            Rows.Add(new TwoColumnTableRow(rowName + ", " + parameter.Unit.ShortName, Utils.ToString(parameter, 3)));
        }

        /// <summary>
        /// Like a unit parameter; a parameter without a unit keeps the plain row name.
        /// </summary>
        internal void AddRow(string rowName, RealParameter parameter)
        {
            AddRow(parameter.Unit == null ? rowName : rowName + ", " + parameter.Unit.ShortName, parameter.Value);
        }

        internal void AddRow(string rowName, DoubleDefaultParameter parameter)
        {
            // Only Value is shown, through the double overload, so no unit is added to the label.
            AddRow(rowName, parameter.Value);
        }

        internal void AddRow(string rowName, double value)
        {
            Rows.Add(new TwoColumnTableRow(rowName, Utils.ToString(value, 3)));
        }

        internal void AddRow(string rowName, int value)
        {
            // Integers use plain ToString, without the Utils.ToString formatting given to doubles.
            Rows.Add(new TwoColumnTableRow(rowName, value.ToString()));
        }
    }
}
