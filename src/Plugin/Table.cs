/*
 * Builds a report table whose rows hold a name plus pinion, gearing and gear text columns, with
 * optional tolerance limits for deviation rows. Callers fill it through the AddRow overloads.
 * These format numbers with Utils.ToString and append unit short names to labels. They route
 * single values to the gearing column and paired values to the pinion and gear columns. The Has
 * properties then report whether any row after the first fills a given column.
 */
using System.Collections.Generic;

using System.Linq;

using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal class FourColumnTable
    {
        /// <summary>
        /// Rows keep insertion order, and the first row is left out of every Has check below.
        /// </summary>
        public List<FourColumnTableRow> Rows { get; private set; } = new List<FourColumnTableRow>();

        /// <summary>
        /// A null or empty string both count as empty. So a row from the pinion-and-gear deviation
        /// constructor, which never sets GearingValue, does not make this true.
        /// </summary>
        public bool HasGearingValues => Rows.Skip(1).Any(row => !string.IsNullOrEmpty(row.GearingValue));

        public bool HasPinionValues => Rows.Skip(1).Any(row => !string.IsNullOrEmpty(row.PinionValue));
        public bool HasGearValues => Rows.Skip(1).Any(row => !string.IsNullOrEmpty(row.GearValue));

        internal void AddRow(FourColumnTableRow row)
        {
            Rows.Add(row);
        }

        internal void AddRow(string label, DoubleDefaultParameter parameter)
        {
            AddRow(label, parameter.Value);
        }

        internal void AddRow(string label, DoubleParameter parameter)
        {
            AddRow(label, parameter.Value);
        }

        internal void AddRow(string label, DoubleUnitParameter parameter)
        {
            // For example, label "Module" with unit short name "mm" becomes "Module, mm", and the
            // value goes to the gearing column through the double overload.
            AddRow(label + ", " + parameter.Unit.ShortName, parameter.Value);
        }

        internal void AddRow(string label, DoubleUnitParameter parameter, string extra)
        {
            // The value is formatted by string.Format's default conversion rather than
            // Utils.ToString. The joined text, such as "2.5, x" for value 2.5 and extra "x", lands
            // in the gearing column through the string overload.
            AddRow(label + ", " + parameter.Unit.ShortName, string.Format("{0}, {1}", parameter.Value, extra));
        }

        internal void AddRow(string label, double value)
        {
            // Unused columns get empty strings rather than null.
            Rows.Add(new FourColumnTableRow(label, "", Utils.ToString(value), ""));
        }

        internal void AddRow(string label, double pinion, double gear)
        {
            Rows.Add(new FourColumnTableRow(label, Utils.ToString(pinion), "", Utils.ToString(gear)));
        }

        internal void AddRow(string label, string gearing)
        {
            Rows.Add(new FourColumnTableRow(label, "", gearing, ""));
        }

        internal void AddRow(string label, string pinion, string gear)
        {
            Rows.Add(new FourColumnTableRow(label, pinion, "", gear));
        }
        internal void AddRow(string label, DoubleDefaultParameter pinion, DoubleDefaultParameter gear)
        {
            Rows.Add(new FourColumnTableRow(label, Utils.ToString(pinion.Value), "", Utils.ToString(gear.Value)));
        }

        internal void AddRow(string label, DoubleUnitParameter pinion, DoubleUnitParameter gear)
        {
            var actualLabel = label + ", " + pinion.Unit.ShortName;
            // When the units differ, both short names are appended, as in "Width, mm, in"; when
            // they are equal, only the pinion unit appears.
            if (pinion.Unit != gear.Unit)
                actualLabel += ", " + gear.Unit.ShortName;
            AddRow(actualLabel, Utils.ToString(pinion.Value), Utils.ToString(gear.Value));
        }

        internal void AddRow(string label, IntParameter pinion, IntParameter gear)
        {
            // The integers are widened to double so they pass through the same Utils.ToString
            // formatting as the double pair overload.
            AddRow(label, (double)pinion.Value, (double)gear.Value);
        }

        internal void AddRow(string label, DoubleDefaultPair pair)
        {
            Rows.Add(new FourColumnTableRow(label, Utils.ToString(pair.Pinion.Value), "", Utils.ToString(pair.Gear.Value)));
        }

        internal void AddRow(string label, DoubleDefaultUnitPair pair)
        {
            var columnLabel = label + ", " + pair.Pinion.Unit.ShortName;
            if (pair.Pinion.Unit != pair.Gear.Unit)
                columnLabel += ", " + pair.Gear.Unit.ShortName;
            Rows.Add(new FourColumnTableRow(columnLabel, Utils.ToString(pair.Pinion.Value), "", Utils.ToString(pair.Gear.Value)));
        }

        internal void AddRow(string label, GostDevietionsForTableValues valuePinion, GostDevietionsForTableValues valueGear)
        {
            Rows.Add(new FourColumnTableRow(label, valuePinion, valueGear));
        }
    }

    internal class FourColumnTableRow
    {
        public string Name { get; private set; }
        public string PinionValue { get; private set; }
        public string GearingValue { get; private set; }
        public string GearValue { get; private set; }

        public ReportToleranceParameterType PinionToleranceType { get; private set; }
        public ReportToleranceParameterType GearToleranceType { get; private set; }
        public ReportToleranceParameterType GearingToleranceType { get; private set; }
        public string PinionUpperLimitValue { get; private set; }
        public string PinionBottomLimitValue { get; private set; }
        public string GearUpperLimitValue { get; private set; }
        public string GearBottomLimitValue { get; private set; }
        public string GearingUpperLimitValue { get; private set; }
        public string GearingBottomLimitValue { get; private set; }

        /// <summary>
        /// Whatever the parameter names say, the second argument is stored as PinionValue and the
        /// fourth as GearValue. Every AddRow overload passes the pinion value second and the gear
        /// value fourth.
        /// </summary>
        public FourColumnTableRow(string name, string gear, string gearing, string pinion)
        {
            Name = name;
            PinionValue = gear;
            GearingValue = gearing;
            GearValue = pinion;
        }

        /// <summary>
        /// A null column becomes an empty string. Non-null values use double.ToString, which
        /// follows the current culture and not Utils.ToString.
        /// </summary>
        public FourColumnTableRow(string title, double? valueColumn1, double? valueColumn2, double? valueColumn3)
        {
            Name = title;
            PinionValue = valueColumn1?.ToString() ?? "";
            GearingValue = valueColumn2?.ToString() ?? "";
            GearValue = valueColumn3?.ToString() ?? "";
        }

        public FourColumnTableRow(string name, GostDevietionsForTableValues valuePinion, GostDevietionsForTableValues valueGear)
        {
            Name = name;
            PinionValue = Utils.ToString(valuePinion.Nominal);

            // Both limits of each side are formatted with the same precision argument and flag,
            // separately from the nominal value.
            PinionUpperLimitValue = Utils.ToString(valuePinion.UpperLimit, 3, true);
            PinionBottomLimitValue = Utils.ToString(valuePinion.BottomLimit, 3, true);

            GearValue = Utils.ToString(valueGear.Nominal);

            GearUpperLimitValue = Utils.ToString(valueGear.UpperLimit, 3, true);
            GearBottomLimitValue = Utils.ToString(valueGear.BottomLimit, 3, true);

            // The tolerance type is derived from each side's whole deviation object. The gearing
            // fields stay unset here, leaving GearingValue null and GearingToleranceType at its
            // default.
            PinionToleranceType = Utils.SetToleranceParameter(valuePinion);
            GearToleranceType = Utils.SetToleranceParameter(valueGear);
        }

        /// <summary>
        /// Fills only the gearing column, its limits and its tolerance type. The pinion and gear
        /// columns stay null, which the Has checks treat as empty.
        /// </summary>
        public FourColumnTableRow(string name, GostDevietionsForTableValues value)
        {
            Name = name;
            GearingValue = Utils.ToString(value.Nominal);
            GearingUpperLimitValue = Utils.ToString(value.UpperLimit, 3, true);
            GearingBottomLimitValue = Utils.ToString(value.BottomLimit, 3, true);

            GearingToleranceType = Utils.SetToleranceParameter(value);
        }
    }
}
