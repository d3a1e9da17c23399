/*
 * Collects the rows of a parameter table with a name, a symbol, and pinion and gear value columns,
 * all held as strings. The constructor always puts a header row first, so Rows[0] holds the column
 * labels. Each AddRow overload turns one kind of parameter into strings with Utils.ToString and
 * builds the name with its unit. Several overloads reduce their input to another overload: list
 * parameters resolve the selected value and pass through the standardized-parameter overload,
 * which ends in the private double overload.
 */
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    internal class ParameterPinionGearTable
    {
        public List<ParameterPinionGearTableRow> Rows { get; } = new List<ParameterPinionGearTableRow>();

        public ParameterPinionGearTable(bool isRack = false)
        {
            AddHeaderRow(isRack);
        }

        internal void AddRow(Constants.ParameterNameInfo info, string pinion, string gear)
        {
            Rows.Add(new ParameterPinionGearTableRow()
            {
                Name = FormatName(info),
                Symbol = info.Symbol,
                Pinion = pinion,
                Gear = gear
            });
        }

        /// <summary>
        /// For each member, Value is set from Values only when SelectedIndex is zero or more. A
        /// negative index, meaning nothing is selected, leaves the existing Value for the row.
        /// </summary>
        internal void AddRow(Constants.ParameterNameInfo info, GearingStandardizedListParameter listParameter)
        {
            var parameter = new GearingStandardizedParameter()
            {
                Pinion = listParameter.Pinion,
                Gear = listParameter.Gear,
            };

            if (listParameter.Pinion.SelectedIndex >= 0)
            {
                parameter.Pinion.Value = listParameter.Pinion.Values[listParameter.Pinion.SelectedIndex];
            }

            if (listParameter.Gear.SelectedIndex >= 0)
            {
                parameter.Gear.Value = listParameter.Gear.Values[listParameter.Gear.SelectedIndex];
            }

            AddRow(info, parameter);
        }

        public void AddRow(Constants.ParameterNameInfo info, DoubleDefaultParameter pinion, DoubleDefaultParameter gear)
        {
            Rows.Add(new ParameterPinionGearTableRow()
            {
                Name = FormatName(info),
                Symbol = info.Symbol,
                Pinion = Utils.ToString(pinion.Value),
                Gear = Utils.ToString(gear.Value)
            });
        }

        public void AddRow(Constants.ParameterNameInfo info, DoubleDefaultPair pair)
        {
            AddRow(info, pair.Pinion, pair.Gear);
        }

        /// <summary>
        /// A null parameter on either side shows the IDS_ParameterFalse resource text in place of a
        /// number, so one missing member does not drop the row.
        /// </summary>
        public void AddRow(Constants.ParameterNameInfo info, DoubleParameter pinion, DoubleParameter gear)
        {
            Rows.Add(new ParameterPinionGearTableRow()
            {
                Name = FormatName(info),
                Symbol = info.Symbol,
                Pinion = pinion != null ? Utils.ToString(pinion.Value) : Properties.Resources.IDS_ParameterFalse,
                Gear = gear != null ? Utils.ToString(gear.Value) : Properties.Resources.IDS_ParameterFalse
            });
        }

        public void AddRow(Constants.ParameterNameInfo info, DoubleUnitParameter pinion, DoubleUnitParameter gear)
        {
            Rows.Add(new ParameterPinionGearTableRow()
            {
                Name = FormatName(info, pinion?.Unit, gear?.Unit),
                Symbol = info.Symbol,
                Pinion = pinion != null ? Utils.ToString(pinion.Value) : Properties.Resources.IDS_ParameterFalse,
                Gear = gear != null ? Utils.ToString(gear.Value) : Properties.Resources.IDS_ParameterFalse
            });
        }

        public void AddRow(Constants.ParameterNameInfo info, DoubleDefaultUnitPair pair)
        {
            Rows.Add(new ParameterPinionGearTableRow()
            {
                Name = FormatName(info, pair.Pinion.Unit, pair.Gear.Unit),
                Symbol = info.Symbol,
                Pinion = Utils.ToString(pair.Pinion.Value),
                Gear = Utils.ToString(pair.Gear.Value)
            });
        }

        /// <summary>
        /// The unit in info is used only when neither unit is passed. For example, name "Diameter"
        /// with info unit "mm" and no explicit units gives "Diameter, mm". Otherwise the pinion
        /// unit is appended after ", ", and the gear unit's short name is appended only when it
        /// differs from the pinion unit.
        /// </summary>
        private static string FormatName(Constants.ParameterNameInfo info, Unit pinionUnit = null, Unit gearUnit = null)
        {
            string name;
            if (info.Unit is not null && pinionUnit is null && gearUnit is null)
                name = $"{info.Name}, {info.Unit.ShortName}";
            else
            {
                name = info.Name;
                if (pinionUnit is not null)
                    name += $", {pinionUnit.ShortName}";

                if (gearUnit is not null && gearUnit != pinionUnit)
                    name += gearUnit.ShortName;
            }

            return name;
        }

        public void AddRow(Constants.ParameterNameInfo info, GearingStandardizedParameter parameter)
        {
            AddRow(info, parameter.Pinion.Value, parameter.Gear.Value);
        }

        public void AddRow(Constants.ParameterNameInfo info, GearingParameter parameter)
        {
            AddRow(info, parameter.Pinion, parameter.Gear);
        }

        private void AddRow(Constants.ParameterNameInfo info, double pinion, double gear)
        {
            // The name is built directly from info.Unit, without FormatName, because plain doubles
            // carry no unit.
            string name = info.Unit != null
                ? info.Name + ", " + info.Unit.ShortName
                : info.Name;
            Rows.Add(new ParameterPinionGearTableRow()
            {
                Name = name,
                Symbol = info.Symbol,
                Pinion = Utils.ToString(pinion),
                Gear = Utils.ToString(gear)
            });
        }

        /// <summary>
        /// Header rows leave Name and Symbol null. isRack switches the second column's label from
        /// gear to rack.
        /// </summary>
        internal void AddHeaderRow(bool isRack = false)
        {
            if (isRack)
            {
                Rows.Add(new ParameterPinionGearTableRow()
                {
                    Pinion = Properties.Resources.IDS_PinionLabel,
                    Gear = Properties.Resources.IDS_RackLabel,
                });
            }
            else
            {
                Rows.Add(new ParameterPinionGearTableRow()
                {
                    Pinion = Properties.Resources.IDS_PinionLabel,
                    Gear = Properties.Resources.IDS_GearLabel,
                });
            }
        }
    }

    /// <summary>
    /// One table row as ready-to-display strings, in the order name, symbol, pinion value, gear
    /// value.
    /// </summary>
    internal class ParameterPinionGearTableRow
    {
        public string Name { get; set; }
        public string Symbol { get; set; }
        public string Pinion { get; set; }
        public string Gear { get; set; }
    }
}
