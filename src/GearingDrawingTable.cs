/*
 * Builds the rows of a two-column gearing table: the Pinion list holds the first member's column
 * (pinion or worm) and the Gear list holds the second (gear or wheel). Numbers are turned into
 * text with Utils.ToString(value, 3, false), and limit deviations can be added as a
 * "[[upper^lower]]" suffix. Rows come from three kinds of helpers. Plain rows take an explicit
 * report flag, and "chosen" rows take their flag from the Ids selected in the settings. Default
 * values are first stored by parameter Id, and the reference methods later read them back. Pair
 * methods write both columns, Worm methods write only Pinion, and Wheel methods write only Gear
 * and read their report flags from the second settings.
 */
using System.Collections.Generic;
using System.Globalization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Worm;
namespace TFlex.Gears
{
    /// <summary>
    /// The constructors are protected, so only this class or a derived one can create an instance.
    /// </summary>
    class GearingDrawingTable : BaseDrawingTable
    {
        /// <summary>
        /// Entries are in insertion order. Pair methods add one entry here and one to Gear per
        /// call, so the two lists stay the same length only while pair methods are used.
        /// </summary>
        public List<PsTableValueParameter> Pinion { get; } = new List<PsTableValueParameter>();
        public List<PsTableValueParameter> Gear { get; } = new List<PsTableValueParameter>();

        /// <summary>
        /// Both single-object and two-object tables set this field, and its selected Ids drive
        /// report flags for Pinion rows and for pair rows.
        /// </summary>
        protected readonly ProductStructureSettings Settings;
        /// <summary>
        /// Only the two-settings constructor sets this field; with the single-settings constructor
        /// it stays null.
        /// </summary>
        protected readonly ProductStructureSettings SettingsSecond;
        protected readonly List<string>             SelectedUserParameterIds;
        /// <summary>
        /// Read by the Wheel chosen and reference methods. It is null unless the two-settings
        /// constructor was used, and calling Contains on it then throws a NullReferenceException.
        /// </summary>
        protected readonly List<string>             SelectedUserParameterIdsSecond;
        /// <summary>
        /// Default values keyed by parameter Id, later read by the reference methods.
        /// Dictionary.Add throws ArgumentException on a duplicate Id, so each Id can be registered
        /// only once per dictionary.
        /// </summary>
        protected readonly Dictionary<string, PsTableDefaultParameter> DefaultPinionParameter      = new Dictionary<string, PsTableDefaultParameter>();
        protected readonly Dictionary<string, PsTableDefaultParameter> DefaultGearParameter        = new Dictionary<string, PsTableDefaultParameter>();

        /// <summary>
        /// Equals π/180, so multiplying a value in degrees by it gives radians; for example, 90
        /// gives about 1.5708.
        /// </summary>
        protected const double KoefPi = 0.017453292519943295;

        protected GearingDrawingTable(ProductStructureSettings settings)
        {
            Settings = settings;
            // The selected Ids are read once here, so every chosen and reference row checks
            // membership in this list.
            SelectedUserParameterIds = settings.IncludedInReportIds;
        }

        /// <summary>
        /// Use this constructor when the two members carry separate settings; the Wheel helpers
        /// need the second settings set here.
        /// </summary>
        protected GearingDrawingTable(ProductStructureSettings settingsFirstObject, ProductStructureSettings settingsSecondObject)
        {
            Settings = settingsFirstObject;
            SelectedUserParameterIds = settingsFirstObject.IncludedInReportIds;

            SettingsSecond = settingsSecondObject;
            SelectedUserParameterIdsSecond = settingsSecondObject.IncludedInReportIds;
        }

        /// <summary>
        /// Adds no rows here; the table's rows come only from the protected helpers below.
        /// </summary>
        public override void FillTable()
        {
        }

        /// <summary>
        /// Formats each side's number separately and then uses the string overload, which writes
        /// one row to each list.
        /// </summary>
        protected void AddRow(PsTableParameter parameter, double pinionValue, double gearValue, bool includeInReport = true)
        {
            AddRow(parameter, Utils.ToString(pinionValue, 3, false), Utils.ToString(gearValue, 3, false), includeInReport);
        }
        /// <summary>
        /// Formats one number once and puts the same text in both columns; for example, 20 for both
        /// pinion and gear.
        /// </summary>
        protected void AddRow(PsTableParameter parameter, double parameterValue, bool includeInReport = true)
        {
            AddRow(parameter, Utils.ToString(parameterValue, 3, false), Utils.ToString(parameterValue, 3, false), includeInReport);
        }
        protected void AddRow(PsTableParameter parameter, string parameterValue, bool includeInReport = true)
        {
            AddRow(parameter, parameterValue, parameterValue, includeInReport);
        }
        /// <summary>
        /// All AddRow overloads end here. Each list gets its own new PsTableValueParameter built
        /// from the same parameter, and both share the caller's report flag (true by default).
        /// </summary>
        protected void AddRow(PsTableParameter parameter, string pinionValue, string gearValue, bool includeInReport = true)
        {
            Pinion.Add(new PsTableValueParameter(parameter) { Value = pinionValue, IncludeInReport = includeInReport });
            Gear.Add(new PsTableValueParameter(parameter) { Value = gearValue, IncludeInReport = includeInReport });
        }

        protected void AddChosenParameterRow(PsTableParameter parameter, double pinionValue, double gearValue)
        {
            AddChosenParameterRow(parameter, Utils.ToString(pinionValue, 3, false), Utils.ToString(gearValue, 3, false));
        }
        /// <summary>
        /// The report flag is not passed in. It is true only when parameter.Id is among the Ids
        /// selected in the first settings, and the same flag is used for both columns.
        /// </summary>
        protected void AddChosenParameterRow(PsTableParameter parameter, string pinionValue, string gearValue)
        {
            Pinion.Add(new PsTableValueParameter(parameter) { Value = pinionValue, IncludeInReport = SelectedUserParameterIds.Contains(parameter.Id) });
            Gear.Add(new PsTableValueParameter(parameter) { Value = gearValue, IncludeInReport = SelectedUserParameterIds.Contains(parameter.Id) });
        }
        /// <summary>
        /// Each column gets its own deviation suffix. For example, a pinion value 50 with limits
        /// +0.012 and -0.025 gives the Utils.ToString text for 50 followed by "[[+0.012^-0.025]]",
        /// and a side with both limits at zero gets no suffix.
        /// </summary>
        protected void AddChosenParameterRow(PsTableParameter parameter, double pinionValue, double gearValue, GostDevietionsForTableObject deviations)
        {
            AddChosenParameterRow(parameter, Utils.ToString(pinionValue, 3, false) + FormatDeviations(deviations.Pinion), Utils.ToString(gearValue, 3, false) + FormatDeviations(deviations.Gear));
        }

        /// <summary>
        /// These overloads only store default values; no row is added until a matching reference
        /// method runs. Pair types pass each side's Value, and single values go to both sides.
        /// </summary>
        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, double value)
        {
            AddDefaultReferenceParameter(tableParameter, value, value);
        }
        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, double valuePinion, double valueWheel)
        {
            AddDefaultReferenceParameter(tableParameter, valuePinion, valueWheel);
        }
        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, AccuracyDataPair pair)
        {
            AddDefaultReferenceParameter(tableParameter, pair.Pinion.Value, pair.Gear.Value);
        }
        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, DoubleDefaultPair pair)
        {
            AddDefaultReferenceParameter(tableParameter, pair.Pinion.Value, pair.Gear.Value);
        }
        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, DoubleDefaultParameter parameter)
        {
            AddDefaultReferenceParameter(tableParameter, parameter.Value, parameter.Value);
        }

        /// <summary>
        /// Builds the value-plus-deviations string once and stores it as the default for both
        /// pinion and gear.
        /// </summary>
        protected void AddDefaultReferenceParameter(PsTableParameter parameter, DoubleUnitParameter value, GostDevietionsForTableValues deviations)
        {
            string stringValue = Utils.ToString((double)value, 3, false) + FormatDeviations(deviations);
            AddDefaultReferenceParameter(parameter, stringValue, stringValue);
        }

        /// <summary>
        /// Returns empty text when both limits round to zero; otherwise returns both parts between
        /// "[[" and "]]", joined by "^". For example, upper 0 and lower -0.02 give "[[^-0.02]]",
        /// because the zero side becomes an empty string.
        /// </summary>
        protected string FormatDeviations(GostDevietionsForTableValues values)
        {
            string upperLimit = FormatDeviation(values.UpperLimit);
            string bottomLimit = FormatDeviation(values.BottomLimit);

            if (string.IsNullOrEmpty(upperLimit) && string.IsNullOrEmpty(bottomLimit))
            {
                return "";
            }
            return "[[" + upperLimit + "^" + bottomLimit + "]]";
        }

        /// <summary>
        /// Rounds to three decimals and then checks the result with Utils.DoublesAreEqual. For
        /// example, 0.0123 becomes "+0.012", -0.0251 becomes "-0.025", and 0.0004 rounds to 0 and
        /// returns "". The invariant culture keeps the decimal point a dot whatever the user's
        /// locale.
        /// </summary>
        protected string FormatDeviation(double value)
        {
            double v = System.Math.Round(value, 3);

            if (!Utils.DoublesAreEqual(v, 0))
            {
                string strV = v.ToString(CultureInfo.InvariantCulture);
                return (v > 0 ? "+" + strV : strV);
            }
            return "";
        }

        /// <summary>
        /// Turns a reference parameter into one row per column, reading the defaults stored under
        /// its Id. Call the AddDefault... methods for that Id first; otherwise the row uses only
        /// the reference parameter's own DefaultValue.
        /// </summary>
        protected void AddReferenceParameter(PsTableDefaultParameter referenceParameter)
        {
            void SetupToothParameter(List<PsTableValueParameter> parametersList, Dictionary<string, PsTableDefaultParameter> defaultParameters)
            {
                PsTableValueParameter tableValueParameter;

                // With a stored default, the reference parameter's own DefaultValue still wins
                // unless it is null or empty, and only then is the stored value used. Name and
                // Symbol are set from the reference parameter in this branch.
                if (defaultParameters.ContainsKey(referenceParameter.Id))
                {
                    tableValueParameter = new PsTableValueParameter(referenceParameter)
                    {
                        Name = referenceParameter.Name,
                        Value = string.IsNullOrEmpty(referenceParameter.DefaultValue) ? defaultParameters[referenceParameter.Id].DefaultValue : referenceParameter.DefaultValue,
                        Symbol = referenceParameter.Symbol,
                    };
                }
                else
                {
                    tableValueParameter = new PsTableValueParameter(referenceParameter) { Value = referenceParameter.DefaultValue };
                }
                // The flag comes from the first settings' selected Ids for both columns, including
                // the Gear row.
                tableValueParameter.IncludeInReport = SelectedUserParameterIds.Contains(tableValueParameter.Id);
                parametersList.Add(tableValueParameter);
            }

            // Pinion is filled before Gear, so both lists grow by one entry at the same position.
            SetupToothParameter(Pinion, DefaultPinionParameter);
            SetupToothParameter(Gear, DefaultGearParameter);
        }

        protected void AddDefaultReferenceParameter(PsTableParameter parameter, double value)
        {
            AddDefaultReferenceParameter(parameter, value, value);
        }

        protected void AddDefaultReferenceParameter(PsTableParameter referenceParameter, double pinionValue, double gearValue)
        {
            AddDefaultReferenceParameter(referenceParameter, Utils.ToString(pinionValue, 3, false), Utils.ToString(gearValue, 3, false));
        }

        /// <summary>
        /// If the Id is already in DefaultGearParameter but not in DefaultPinionParameter, the
        /// pinion entry is added and the gear Add then throws, leaving the two dictionaries out of
        /// step.
        /// </summary>
        protected void AddDefaultReferenceParameter(PsTableParameter parameter, string pinionValue, string gearValue)
        {
            DefaultPinionParameter.Add(parameter.Id, new PsTableDefaultParameter(parameter)
            {
                DefaultValue = pinionValue
            });

            DefaultGearParameter.Add(parameter.Id, new PsTableDefaultParameter(parameter)
            {
                DefaultValue = gearValue,
            });
        }
        /// <summary>
        /// Worm rows go only to the Pinion list, so the Gear list does not grow.
        /// </summary>
        protected void AddWormRow(PsTableParameter parameter, double objectValue, bool includeInReport = true)
        {
            AddWormRow(parameter, Utils.ToString(objectValue, 3, false), includeInReport);
        }
        protected void AddWormRow(PsTableParameter parameter, string objectValue, bool includeInReport = true)
        {
            Pinion.Add(new PsTableValueParameter(parameter) { Value = objectValue, IncludeInReport = includeInReport });
        }

        protected void AddWormChosenParameterRow(PsTableParameter parameter, double objectValue)
        {
            AddWormChosenParameterRow(parameter, Utils.ToString(objectValue, 3, false));
        }
        /// <summary>
        /// The report flag comes from the first settings' selected Ids.
        /// </summary>
        protected void AddWormChosenParameterRow(PsTableParameter parameter, string objectValue)
        {
            Pinion.Add(new PsTableValueParameter(parameter) { Value = objectValue, IncludeInReport = SelectedUserParameterIds.Contains(parameter.Id) });
        }
        /// <summary>
        /// The nominal value from the deviations object is the number shown, followed by its
        /// formatted limits; for example, nominal 40 with +0.03 and 0 gives the Utils.ToString text
        /// for 40 followed by "[[+0.03^]]".
        /// </summary>
        protected void AddWormChosenParameterRow(PsTableParameter parameter, GostDevietionsForTableValues deviations)
        {
            AddWormChosenParameterRow(parameter, Utils.ToString(deviations.Nominal, 3, false) + FormatDeviations(deviations));
        }

        /// <summary>
        /// These overloads store a worm default only; a later AddWormReferenceParameter with the
        /// same Id picks it up.
        /// </summary>
        protected void AddWormDefaultUserControlParameter(PsTableParameter tableParameter, double value)
        {
            AddWormDefaultReferenceParameter(tableParameter, value);
        }
        protected void AddWormDefaultUserControlParameter(PsTableParameter tableParameter, string value)
        {
            AddWormDefaultReferenceParameter(tableParameter, value);
        }
        protected void AddWormDefaultUserControlParameter(PsTableParameter tableParameter, WormAccuracyParameter param)
        {
            AddWormDefaultReferenceParameter(tableParameter, param.Value);
        }
        protected void AddWormDefaultUserControlParameter(PsTableParameter tableParameter, DoubleDefaultParameter parameter)
        {
            AddWormDefaultReferenceParameter(tableParameter, parameter.Value);
        }

        protected void AddWormDefaultReferenceParameter(PsTableParameter parameter, DoubleUnitParameter value, GostDevietionsForTableValues deviations)
        {
            string stringValue = Utils.ToString((double)value, 3, false) + FormatDeviations(deviations);
            AddWormDefaultReferenceParameter(parameter, stringValue);
        }
        protected void AddWormDefaultReferenceParameter(PsTableParameter referenceParameter, double value)
        {
            AddWormDefaultReferenceParameter(referenceParameter, Utils.ToString(value, 3, false));
        }

        /// <summary>
        /// Worm defaults share DefaultPinionParameter with the pair defaults, so one Id cannot be
        /// registered both ways without Dictionary.Add throwing.
        /// </summary>
        protected void AddWormDefaultReferenceParameter(PsTableParameter parameter, string value)
        {
            DefaultPinionParameter.Add(parameter.Id, new PsTableDefaultParameter(parameter)
            {
                DefaultValue = value
            });
        }
        /// <summary>
        /// Same resolution as AddReferenceParameter, but it adds only to Pinion and reads only
        /// DefaultPinionParameter.
        /// </summary>
        protected void AddWormReferenceParameter(PsTableDefaultParameter referenceParameter)
        {
            void SetupToothParameter(List<PsTableValueParameter> parametersList, Dictionary<string, PsTableDefaultParameter> defaultParameters)
            {
                PsTableValueParameter tableValueParameter;

                if (defaultParameters.ContainsKey(referenceParameter.Id))
                {
                    tableValueParameter = new PsTableValueParameter(referenceParameter)
                    {
                        Name = referenceParameter.Name,
                        Value = string.IsNullOrEmpty(referenceParameter.DefaultValue) ? defaultParameters[referenceParameter.Id].DefaultValue : referenceParameter.DefaultValue,
                        Symbol = referenceParameter.Symbol,
                    };
                }
                else
                {
                    tableValueParameter = new PsTableValueParameter(referenceParameter) { Value = referenceParameter.DefaultValue };
                }
                // The flag uses the first settings' Ids, the same as the pair and chosen worm
                // rows.
                tableValueParameter.IncludeInReport = SelectedUserParameterIds.Contains(tableValueParameter.Id);
                parametersList.Add(tableValueParameter);
            }

            SetupToothParameter(Pinion, DefaultPinionParameter);
        }

        /// <summary>
        /// Wheel rows go only to the Gear list and take the caller's flag, so no second settings
        /// are needed here.
        /// </summary>
        protected void AddWheelRow(PsTableParameter parameter, double objectValue, bool includeInReport = true)
        {
            AddWheelRow(parameter, Utils.ToString(objectValue, 3, false), includeInReport);
        }
        protected void AddWheelRow(PsTableParameter parameter, string objectValue, bool includeInReport = true)
        {
            Gear.Add(new PsTableValueParameter(parameter) { Value = objectValue, IncludeInReport = includeInReport });
        }

        protected void AddWheelChosenParameterRow(PsTableParameter parameter, double objectValue)
        {
            AddWheelChosenParameterRow(parameter, Utils.ToString(objectValue, 3, false));
        }
        /// <summary>
        /// The flag comes from the second settings' Ids, so this method needs the two-settings
        /// constructor.
        /// </summary>
        protected void AddWheelChosenParameterRow(PsTableParameter parameter, string objectValue)
        {
            Gear.Add(new PsTableValueParameter(parameter) { Value = objectValue, IncludeInReport = SelectedUserParameterIdsSecond.Contains(parameter.Id) });
        }
        /// <summary>
        /// Shows the nominal value with its limit suffix, formatted the same way as the worm
        /// overload.
        /// </summary>
        protected void AddWheelChosenParameterRow(PsTableParameter parameter, GostDevietionsForTableValues deviations)
        {
            AddWheelChosenParameterRow(parameter, Utils.ToString(deviations.Nominal, 3, false) + FormatDeviations(deviations));
        }

        /// <summary>
        /// These overloads store a wheel default in DefaultGearParameter for a later
        /// AddWheelReferenceParameter.
        /// </summary>
        protected void AddWheelDefaultUserControlParameter(PsTableParameter tableParameter, double value)
        {
            AddWheelDefaultReferenceParameter(tableParameter, value);
        }
        protected void AddWheelDefaultUserControlParameter(PsTableParameter tableParameter, string value)
        {
            AddWheelDefaultReferenceParameter(tableParameter, value);
        }
        protected void AddWheelDefaultUserControlParameter(PsTableParameter tableParameter, WormAccuracyParameter param)
        {
            AddWheelDefaultReferenceParameter(tableParameter, param.Value);
        }
        protected void AddWheelDefaultUserControlParameter(PsTableParameter tableParameter, DoubleDefaultParameter parameter)
        {
            AddWheelDefaultReferenceParameter(tableParameter, parameter.Value);
        }

        protected void AddWheelDefaultReferenceParameter(PsTableParameter parameter, DoubleUnitParameter value, GostDevietionsForTableValues deviations)
        {
            string stringValue = Utils.ToString((double)value, 3, false) + FormatDeviations(deviations);
            AddWheelDefaultReferenceParameter(parameter, stringValue);
        }
        protected void AddWheelDefaultReferenceParameter(PsTableParameter referenceParameter, double value)
        {
            AddWheelDefaultReferenceParameter(referenceParameter, Utils.ToString(value, 3, false));
        }

        /// <summary>
        /// Shares DefaultGearParameter with pair defaults; a repeated Id makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        protected void AddWheelDefaultReferenceParameter(PsTableParameter parameter, string value)
        {
            DefaultGearParameter.Add(parameter.Id, new PsTableDefaultParameter(parameter)
            {
                DefaultValue = value,
            });
        }
        /// <summary>
        /// Resolves the value the same way as the pair method, but adds only to Gear and reads only
        /// DefaultGearParameter.
        /// </summary>
        protected void AddWheelReferenceParameter(PsTableDefaultParameter referenceParameter)
        {
            void SetupToothParameter(List<PsTableValueParameter> parametersList, Dictionary<string, PsTableDefaultParameter> defaultParameters)
            {
                PsTableValueParameter tableValueParameter;

                if (defaultParameters.ContainsKey(referenceParameter.Id))
                {
                    tableValueParameter = new PsTableValueParameter(referenceParameter)
                    {
                        Name = referenceParameter.Name,
                        Value = string.IsNullOrEmpty(referenceParameter.DefaultValue) ? defaultParameters[referenceParameter.Id].DefaultValue : referenceParameter.DefaultValue,
                        Symbol = referenceParameter.Symbol,
                    };
                }
                else
                {
                    tableValueParameter = new PsTableValueParameter(referenceParameter) { Value = referenceParameter.DefaultValue };
                }
                // The report flag uses the second settings' selected Ids, unlike the pair and worm
                // reference methods.
                tableValueParameter.IncludeInReport = SelectedUserParameterIdsSecond.Contains(tableValueParameter.Id);
                parametersList.Add(tableValueParameter);
            }

            SetupToothParameter(Gear, DefaultGearParameter);
        }
    }
}
