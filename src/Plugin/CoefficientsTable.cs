/*
 * Builds report tables of gear parameters as lists of rows with five text cells: name, symbol,
 * pinion, gearing and gear. A CoefficientsTable starts with a header row unless told otherwise.
 * Its many AddRow overloads turn parameter objects, pairs and plain numbers into text. They append
 * units to the name and an optional ± to values, then pass the result to a few base overloads that
 * create a CoeffsColumnTableRow. Single values land in the gearing cell and pairs in the pinion
 * and gear cells. The Has… properties let a caller see which value columns hold any data below the
 * header.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	#region CoefficientsTable

	internal class CoefficientsTable
	{
		public string Name { get; }
		public List<CoeffsColumnTableRow> Rows { get; }
		/// <summary>
		/// The first row is skipped when AddHeader is true, because the header's default gearing
		/// label is never empty and would always count. Null and empty cells both count as no
		/// value. The two properties below use the same rule in one line.
		/// </summary>
		public bool HasGearingValues
		{
			get
			{
				if (AddHeader)
					return Rows.Skip(1).Any(row => !string.IsNullOrEmpty(row.GearingValue));
				else
					return Rows.Any(row => !string.IsNullOrEmpty(row.GearingValue));
			}
		}
		public bool HasPinionValues => Rows.Skip(AddHeader ? 1 : 0).Any(row => !string.IsNullOrEmpty(row.PinionValue));
		public bool HasGearValues => Rows.Skip(AddHeader ? 1 : 0).Any(row => !string.IsNullOrEmpty(row.GearValue));

		/// <summary>
		/// Only tells the Has… properties whether to skip the first row; it neither adds nor
		/// removes the header. It must keep matching whether row 0 really is a header, or those
		/// properties check the wrong rows.
		/// </summary>
		public bool AddHeader { get; set; } = true;

		public CoefficientsTable(string name = "", bool addHeader = true)
		{
			Name = name;
			AddHeader = addHeader;
			Rows = new List<CoeffsColumnTableRow>();
			if (addHeader)
			{
				// With all-empty arguments, AddHeaderRow fills the pinion, gearing and gear cells
				// with the default resource labels and leaves name and symbol blank.
				AddHeaderRow("", "", "", "", "");
			}
		}

		internal void AddRow(CoeffsColumnTableRow row)
		{
			Rows.Add(row);
		}

		internal void AddRow(Constants.ParameterNameInfo info, DoubleDefaultParameter parameter, bool plusMinus = false, string customUnits = "")
		{
			AddRow(info.Name, info.Symbol, parameter, plusMinus, customUnits);
		}

		internal void AddRow(string label, string symbol, DoubleDefaultParameter parameter, bool plusMinus = false, string customUnits = "")
		{
			AddRow(label, symbol, parameter.Value, plusMinus, customUnits);
		}

		/// <summary>
		/// Puts a single value in the gearing cell and leaves pinion and gear empty. With
		/// customUnits the label becomes "label, units"; with plusMinus the value text gets a
		/// leading ±. For example, label "Module", customUnits "mm" and plusMinus true give the
		/// name "Module, mm" and a gearing cell of "±" followed by Utils.ToString of the value.
		/// </summary>
		internal void AddRow(string label, string symbol, double value, bool plusMinus = false, string customUnits = "")
		{
			var symb = plusMinus ? "±" : "";
			var newLabel = string.IsNullOrEmpty(customUnits) ? label: $"{label}, {customUnits}";
			Rows.Add(new CoeffsColumnTableRow(newLabel, symbol, "", symb + GeneralUtils.Utils.ToString(value), ""));
		}
		
		internal void AddRow(string label, string symbol, DoubleUnitParameter value, bool plusMinus = false)
		{
			// Appends the unit's short name only when the parameter has a unit, then reuses the
			// double overload through the explicit conversion. No custom units are passed on, so
			// the name carries at most this one unit.
			string newLabel = value.Unit != null ? label + ", " + value.Unit.ShortName : label;
			AddRow(newLabel, symbol, (double)value, plusMinus);
		}

		/// <summary>
		/// Base overload for two-sided rows: pinion text goes to the third cell and gear text to
		/// the fifth, the gearing cell stays empty, and the strings are stored as given.
		/// </summary>
		internal void AddRow(string label, string symbol, string pinion, string gear)
		{
			Rows.Add(new CoeffsColumnTableRow(label, symbol, pinion, "", gear));
		}

		internal void AddRow(string label, string symbol, double pinion, double gear)
		{
			Rows.Add(new CoeffsColumnTableRow(label, symbol, GeneralUtils.Utils.ToString(pinion), "", GeneralUtils.Utils.ToString(gear)));
		}

		/// <summary>
		/// Gearing-only row from ready-made text, with both side cells left empty.
		/// </summary>
		internal void AddRow(string label, string symbol, string gearing)
		{
			Rows.Add(new CoeffsColumnTableRow(label, symbol, "", gearing, ""));
		}

		internal void AddRow(Constants.ParameterNameInfo info, DoubleDefaultParameter pinion, DoubleDefaultParameter gear, bool plusMinus = false)
		{
			AddRow(info.Name, info.Symbol, pinion, gear, plusMinus);
		}

		internal void AddRow(string label, string symbol, DoubleDefaultParameter pinion, DoubleDefaultParameter gear, bool plusMinus = false)
		{
			var sym = plusMinus ? "±" : "";
			Rows.Add(new CoeffsColumnTableRow(label, symbol, sym + GeneralUtils.Utils.ToString(pinion.Value), "", sym + GeneralUtils.Utils.ToString(gear.Value)));
		}

		internal void AddRow(Constants.ParameterNameInfo info, DoubleDefaultPair pair, bool plusMinus = false)
		{
			AddRow(info.Name, info.Symbol, pair, plusMinus);
		}

		internal void AddRow(string label, string symbol, DoubleDefaultPair pair, bool plusMinus = false)
		{
			var sym = plusMinus ? "±" : "";
			Rows.Add(new CoeffsColumnTableRow(label, symbol, sym + GeneralUtils.Utils.ToString(pair.Pinion.Value), "", sym + GeneralUtils.Utils.ToString(pair.Gear.Value)));
		}

		internal void AddRow(Constants.ParameterNameInfo info, IntDefaultPair pair)
		{
			// Integer values are widened to double so they use the same formatter. This overload
			// has no unit or ± options.
			Rows.Add(new CoeffsColumnTableRow(info.Name, info.Symbol, GeneralUtils.Utils.ToString((double)pair.Pinion.Value), "", GeneralUtils.Utils.ToString((double)pair.Gear.Value)));
		}

		internal void AddRow(Constants.ParameterNameInfo info, DoubleDefaultUnitPair pair, bool plusMinus = false)
		{
			AddRow(info.Name, info.Symbol, pair, plusMinus);
		}
		internal void AddRow(string label, string symbol, DoubleDefaultUnitParameter pinion, DoubleDefaultUnitParameter gear, bool plusMinus = false)
		{
			AddRow(label, symbol, new DoubleDefaultUnitPair { Pinion = pinion, Gear= gear }, plusMinus);
		}

		/// <summary>
		/// The name always gets the pinion's unit, and also the gear's unit when the two Unit
		/// objects compare unequal: units U1 and U2 give "label, U1, U2", while equal units give
		/// "label, U1". Both units must be non-null, since ShortName is read from each.
		/// </summary>
		internal void AddRow(string label, string symbol, DoubleDefaultUnitPair pair, bool plusMinus)
		{
			var newLabel = label + ", " + pair.Pinion.Unit.ShortName;
			if (pair.Pinion.Unit != pair.Gear.Unit)
			{
				newLabel += ", " + pair.Gear.Unit.ShortName;
			}
			var sym = plusMinus ? "±" : "";
			Rows.Add(new CoeffsColumnTableRow(newLabel, symbol, sym + GeneralUtils.Utils.ToString(pair.Pinion.Value), "", sym + GeneralUtils.Utils.ToString(pair.Gear.Value)));
		}

		internal void AddRow(Constants.ParameterNameInfo info, AccuracyDataPair accuracyDataPair, bool plusMinus = false, string customUnits = "")
		{
			AddRow(info, new Gears.Cylindrical.Calculation.DoublePair { Pinion = accuracyDataPair.Pinion, Gear =  accuracyDataPair.Gear }, plusMinus, customUnits);
		}

		internal void AddRow(Constants.ParameterNameInfo info, Gears.Cylindrical.Calculation.DoublePair doublePair, bool plusMinus = false, string customUnits = "")
		{
			// info.Unit takes precedence over customUnits. The custom text is used only when the
			// parameter info has no unit, so the name holds at most one unit.
			string newName;
			if (info.Unit != null)
			{
				newName = info.Name + ", " + info.Unit.ShortName;
			}
			else if (!string.IsNullOrEmpty(customUnits))
			{
				newName = info.Name + ", " + customUnits;
			}
			else
			{
				newName = info.Name;
			}
			var sym = plusMinus ? "±" : "";
			// Both sides are formatted here and then handed on as text to the string pinion/gear
			// overload.
			AddRow(newName, info.Symbol, sym + GeneralUtils.Utils.ToString(doublePair.Pinion), sym + GeneralUtils.Utils.ToString(doublePair.Gear));
		}

		internal void AddRow(Constants.ParameterNameInfo info, double value, bool plusMinus = false, string customUnits = "")
		{
			string newName;
			if (info.Unit != null)
			{
				newName = info.Name + ", " + info.Unit.ShortName;
			}
			else
			{
				newName = info.Name;
			}
			// info.Unit has already been appended and customUnits is still passed on. When both
			// are set, the name therefore gets both, as in "Name, unit, custom".
			AddRow(newName, info.Symbol, value, plusMinus, customUnits);
		}

		internal void AddRow(Constants.ParameterNameInfo info, GostDevietionsForTableValues valuePinion, GostDevietionsForTableValues valueGear)
		{
			string newName;


			if (info.Unit != null)
			{
				newName = info.Name + ", " + info.Unit.ShortName;
			}
			else
			{
				newName = info.Name;
			}
			// The pinion and gear cells get nominal values with their limits. GearingValue stays
			// null, which the Has… properties treat as empty.
			Rows.Add(new CoeffsColumnTableRow(newName, info.Symbol, valuePinion, valueGear));
		}

		internal void AddRow(Constants.ParameterNameInfo info, double pinion, string gear)
		{
			string newName;
			if (info.Unit != null)
			{
				newName = info.Name + ", " + info.Unit.ShortName;
			}
			else
			{
				newName = info.Name;
			}
			AddRow(newName, info.Symbol, GeneralUtils.Utils.ToString(pinion), gear);
		}

		/// <summary>
		/// Any empty value label is replaced with the default pinion, gearing or gear resource
		/// text, so a header never has a blank value cell. Name and symbol are kept as given, even
		/// when empty.
		/// </summary>
		internal void AddHeaderRow(string name = "", string symbol = "", string pinion = "", string gearing = "", string wheel = "")
		{
			if (pinion == "")
			{
				pinion = Resources.IDS_PinionLabel;
			}
			if (gearing == "")
			{
				gearing = Resources.IDS_GearingBrief;
			}
			if (wheel == "")
			{
				wheel = Resources.IDS_GearLabel;
			}
			Rows.Add(new CoeffsColumnTableRow(name, symbol, pinion, gearing, wheel));
		}

		internal void AddRow(Constants.ParameterNameInfo info, BevelDoublePair pair, bool plusMinus = false, string customUnits = "")
		{
			// The bevel pair's Wheel maps to the gear side of the shared DoublePair form.
			AddRow(info, new Gears.Cylindrical.Calculation.DoublePair { Pinion = pair.Pinion, Gear = pair.Wheel }, plusMinus, customUnits);
		}

		internal void AddRow(Constants.ParameterNameInfo info, Gears.Worm.WormDoublePair pair, bool plusMinus = false, string customUnits = "")
		{
			// The worm fills the pinion column and the wheel fills the gear column.
			AddRow(info, new Gears.Cylindrical.Calculation.DoublePair { Pinion = pair.Worm, Gear = pair.Wheel }, plusMinus, customUnits);
		}

		internal void AddWormHeaderRow(string name = "", string symbol = "")
		{
			AddHeaderRow(name, symbol, Resources.IDS_WormGearing_Report_WormLable, Resources.IDS_WormGearing_Report_GearingLable, Resources.IDS_WormGearing_Report_WheelLable);
		}

		internal void AddRackHeaderRow(string name = "", string symbol = "")
		{
			// Same as the default header, except that the gear column is labelled as a rack.
			AddHeaderRow(name, symbol, Resources.IDS_PinionLabel, Resources.IDS_GearingBrief, Resources.IDS_RackLabel);
		}

		internal void AddRow(string name, string symbol, GostDevietionsForTableValues valuePinion, GostDevietionsForTableValues valueGear)
		{
			Rows.Add(new CoeffsColumnTableRow(name, symbol, valuePinion, valueGear));
		}

		internal void AddRow(string name, string symbol, GostDevietionsForTableValues value)
		{
			// Gearing-column counterpart of the two-value tolerance row; the pinion and gear cells
			// stay null.
			Rows.Add(new CoeffsColumnTableRow(name, symbol, value));
		}
	}

	#endregion

	#region CoeffsColumnTableRow

	/// <summary>
	/// One report line: name, symbol and three value cells. Tolerance limits and types are set only
	/// by the GostDevietionsForTableValues constructors; the other constructors leave them null or
	/// default.
	/// </summary>
	internal class CoeffsColumnTableRow
	{
		#region Properties

		public string Name { get; private set; }
		public string Symbol { get; private set; }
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

		#endregion

		#region Constructors

		/// <summary>
		/// Arguments are positional: the third fills PinionValue and the fifth fills GearValue,
		/// whatever the parameter names say. Every AddRow in this table passes pinion third and
		/// gear fifth.
		/// </summary>
		public CoeffsColumnTableRow(string name, string symbol, string gear, string gearing, string pinion)
		{
			Name = name;
			Symbol = symbol;
			PinionValue = gear;
			GearingValue = gearing;
			GearValue = pinion;
		}

		/// <summary>
		/// Fills the four cells after the title from the numbers in order, using double.ToString
		/// with the current culture, and a null number gives an empty cell. For example, value2 =
		/// 1.5 and value3 = null give PinionValue "1.5" or "1,5", depending on culture, and an
		/// empty GearingValue.
		/// </summary>
		public CoeffsColumnTableRow(string title, double? value1, double? value2, double? value3, double? value4)
		{
			Name = title;
			Symbol = value1?.ToString() ?? "";
			PinionValue = value2?.ToString() ?? "";
			GearingValue = value3?.ToString() ?? "";
			GearValue = value4?.ToString() ?? "";
		}

		/// <summary>
		/// Конструктор для отчета по кинематической точности колес с пределами отклонения, например, fpr. Номинал и верхний пределы
		/// </summary>
		/// <param name="name">название</param>
		/// <param name="symbol">символ</param>
		/// <param name="valuePinion">данные по шестерне</param>
		/// <param name="valueGear">данные по колесу</param>
		public CoeffsColumnTableRow(string name, string symbol, GostDevietionsForTableValues valuePinion, GostDevietionsForTableValues valueGear)
		{
			Name = name;
			Symbol = symbol;
			PinionValue = GeneralUtils.Utils.ToString(valuePinion.Nominal);
			PinionUpperLimitValue = valuePinion.UpperLimit.ToString(3, true);
			PinionBottomLimitValue = valuePinion.BottomLimit.ToString(3, true);
			
			GearValue = GeneralUtils.Utils.ToString(valueGear.Nominal);
			GearUpperLimitValue = valueGear.UpperLimit.ToString(3, true);
			GearBottomLimitValue = valueGear.BottomLimit.ToString(3, true);

			// Each side takes its tolerance type from its own data, so the pinion and gear types
			// may differ. GearingToleranceType keeps its default here.
			PinionToleranceType = valuePinion.SetToleranceParameter();
			GearToleranceType = valueGear.SetToleranceParameter();

		}

		/// <summary>
		/// Конструктор для отчета по кинематической точности колес с пределами отклонения, например, fpr. Номинал и диапазоны 1:2 и 3:4
		/// </summary>
		/// <param name="name">название</param>
		/// <param name="symbol">символ</param>
		/// <param name="value">данные</param>
		public CoeffsColumnTableRow(string name, string symbol, GostDevietionsForTableValues value)
		{
			Name = name;
			Symbol = symbol;

			GearingValue = GeneralUtils.Utils.ToString(value.Nominal);
			GearingUpperLimitValue = value.UpperLimit.ToString(3, true);
			GearingBottomLimitValue = value.BottomLimit.ToString(3, true);

			GearingToleranceType = value.SetToleranceParameter();
		}

		#endregion
	}

	#endregion
}
