/*
 * Holds one label/value pair of strings for TwoColumnTable. The double constructor uses plain
 * ToString, so it formats by the current culture rather than through Utils.ToString.
 */
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    class TwoColumnTableRow
    {
        public string Name { get; private set; }
        public string Value { get; private set; }

        public TwoColumnTableRow(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public TwoColumnTableRow(string name, double value)
        {
            Name = name;
            Value = value.ToString();
        }
    }
}
