/*
 * Loads the belt-drive reference tables once into a single shared instance and exposes each one as
 * a typed row table. The private constructor reads one plain-text diameter array through
 * TableReader and five XML resources through SerializeUtils.LoadXmlResource. GetName builds every
 * resource name by adding the "BeltCommandTables." prefix. Each nested row class maps XML
 * attributes onto properties and answers GetParameter with a millimetre RealParameter picked by an
 * integer code. Because every row answers the same codes, callers can pull groove dimensions from
 * any standard's row in the same way.
 */
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.BeltDrive
{
    public class StandardTables
    {
        /// <summary>
        /// The static initializer creates this instance on the first access to the class, so all
        /// six tables are loaded at that moment. An exception from any load therefore surfaces at
        /// that first access, wrapped as a type initialization failure.
        /// </summary>
        public static StandardTables Instance { get; } = new StandardTables();

        /// <summary>
        /// Two-dimensional array exactly as ReadDoubleArray returns it; the row and column layout
        /// comes from the text file, not from this class.
        /// </summary>
        public double[,] GOST20889PulleyDiameters { get; }
        /// <summary>
        /// These getter-only properties are set only in the constructor and cannot be reassigned,
        /// but every caller of Instance shares the same table objects.
        /// </summary>
        public StandardTable<DIN2211Tabelle1Row> DIN2211Table1 { get; }
        public StandardTable<GOST20889Table2Row> GOST20889Table2 { get; }
        public StandardTable<GOSTR50641Table2Row> GOSTR50641Table2 { get; }
        public StandardTable<ISO4183Table2Row> ISO4183Table2 { get; }
        public StandardTable<ISO5290Table2Row> ISO5290Table2 { get; }

        /// <summary>
        /// Private, so Instance is the only way to reach the tables. The loads do not depend on
        /// each other, but if one throws, the tables after it are not read and no instance is
        /// created.
        /// </summary>
        private StandardTables()
        {
            var reader = new TableReader();
            // The text resource is passed with its file extension, while the XML resources below
            // are passed without one, so keep each name exactly as it is written.
            GOST20889PulleyDiameters = reader.ReadDoubleArray(GetName("GOST20889_PulleyDiameters.txt"));
            DIN2211Table1 = SerializeUtils.LoadXmlResource<StandardTable<DIN2211Tabelle1Row>>(GetName("DIN2211Table1"));
            GOST20889Table2 = SerializeUtils.LoadXmlResource<StandardTable<GOST20889Table2Row>>(GetName("GOST20889Table2"));
            GOSTR50641Table2 = SerializeUtils.LoadXmlResource<StandardTable<GOSTR50641Table2Row>>(GetName("GOSTR50641Table2"));
            ISO4183Table2 = SerializeUtils.LoadXmlResource<StandardTable<ISO4183Table2Row>>(GetName("ISO4183Table2"));
            ISO5290Table2 = SerializeUtils.LoadXmlResource<StandardTable<ISO5290Table2Row>>(GetName("ISO5290Table2"));
        }

        /// <summary>
        /// Builds the embedded resource key, for example "DIN2211Table1" becomes
        /// "BeltCommandTables.DIN2211Table1".
        /// </summary>
        private static string GetName(string resourceName)
        {
            return "BeltCommandTables." + resourceName;
        }

        /// <summary>
        /// One row of the DIN2211 table: an integer section identifier plus groove dimensions.
        /// XmlSerializer matches each property through the attribute name given in its
        /// XmlAttribute.
        /// </summary>
        public class DIN2211Tabelle1Row : StandardTableRow
        {
            /// <summary>
            /// Declared as int, so the XML holds the numeric section value and lookups compare
            /// against that number.
            /// </summary>
            [XmlAttribute("DIN2211BeltSections")]
            public int DIN2211BeltSections { get; set; }

            [XmlAttribute("GrooveWidth")]
            public double GrooveWidth { get; set; }

            [XmlAttribute("GrooveUpperDepth")]
            public double GrooveUpperDepth { get; set; }

            [XmlAttribute("GrooveLowerDepth")]
            public double GrooveLowerDepth { get; set; }

            [XmlAttribute("Step")]
            public double Step { get; set; }

            [XmlAttribute("StartOffset")]
            public double StartOffset { get; set; }

            [XmlAttribute("Rounding")]
            public double Rounding { get; set; }

            /// <summary>
            /// Maps a code to a millimetre value: 1001 gives Step, 1002 StartOffset, 1004
            /// GrooveWidth, 1006 Rounding, 1009 GrooveUpperDepth and 1008 GrooveLowerDepth. Any
            /// other code returns Step, so an unknown code raises no error.
            /// </summary>
            internal override RealParameter GetParameter(int code)
            {
                switch (code)
                {
                    case 1001:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                    case 1002:
                        return new RealParameter(StartOffset, StandardUnits.Length.Millimeter);
                    case 1004:
                        return new RealParameter(GrooveWidth, StandardUnits.Length.Millimeter);
                    case 1006:
                        return new RealParameter(Rounding, StandardUnits.Length.Millimeter);
                    case 1009:
                        return new RealParameter(GrooveUpperDepth, StandardUnits.Length.Millimeter);
                    case 1008:
                        return new RealParameter(GrooveLowerDepth, StandardUnits.Length.Millimeter);
                    default:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                }
            }
        }

        /// <summary>
        /// Same columns and code mapping as the DIN2211 row, keyed by the GOST20889BelSectionsEnum
        /// attribute. That attribute name is what XmlSerializer matches, so it must stay spelled as
        /// it is in the resource.
        /// </summary>
        public class GOST20889Table2Row : StandardTableRow
        {
            [XmlAttribute("GOST20889BelSectionsEnum")]
            public int GOST20889BelSectionsEnum { get; set; }

            [XmlAttribute("GrooveWidth")]
            public double GrooveWidth { get; set; }

            [XmlAttribute("GrooveUpperDepth")]
            public double GrooveUpperDepth { get; set; }

            [XmlAttribute("GrooveLowerDepth")]
            public double GrooveLowerDepth { get; set; }

            [XmlAttribute("Step")]
            public double Step { get; set; }

            [XmlAttribute("StartOffset")]
            public double StartOffset { get; set; }

            [XmlAttribute("Rounding")]
            public double Rounding { get; set; }

            /// <summary>
            /// Uses the same code-to-property mapping as DIN2211Tabelle1Row.GetParameter, so a
            /// change to the code scheme has to be repeated in every row class.
            /// </summary>
            internal override RealParameter GetParameter(int code)
            {
                switch (code)
                {
                    case 1001:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                    case 1002:
                        return new RealParameter(StartOffset, StandardUnits.Length.Millimeter);
                    case 1004:
                        return new RealParameter(GrooveWidth, StandardUnits.Length.Millimeter);
                    case 1006:
                        return new RealParameter(Rounding, StandardUnits.Length.Millimeter);
                    case 1009:
                        return new RealParameter(GrooveUpperDepth, StandardUnits.Length.Millimeter);
                    case 1008:
                        return new RealParameter(GrooveLowerDepth, StandardUnits.Length.Millimeter);
                    default:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                }
            }
        }

        /// <summary>
        /// A row with two section identifiers, read from the wide and tight attributes, and no
        /// Rounding column.
        /// </summary>
        public class GOSTR50641Table2Row : StandardTableRow
        {
            /// <summary>
            /// The property name differs from its attribute name. XmlSerializer uses the attribute
            /// name, so renaming the property does not change loading, but changing the attribute
            /// string does.
            /// </summary>
            [XmlAttribute("GOSTR50641WideBeltSectionsEnum")]
            public int GOSTR50641WideBeltSections { get; set; }

            [XmlAttribute("GOSTR50641TightBeltSectionsEnum")]
            public int GOSTR50641TightBeltSectionsEnum { get; set; }

            [XmlAttribute("GrooveWidth")]
            public double GrooveWidth { get; set; }

            [XmlAttribute("GrooveUpperDepth")]
            public double GrooveUpperDepth { get; set; }

            [XmlAttribute("GrooveLowerDepth")]
            public double GrooveLowerDepth { get; set; }

            [XmlAttribute("Step")]
            public double Step { get; set; }

            [XmlAttribute("StartOffset")]
            public double StartOffset { get; set; }


            internal override RealParameter GetParameter(int code)
            {
                switch (code)
                {
                    case 1001:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                    case 1002:
                        return new RealParameter(StartOffset, StandardUnits.Length.Millimeter);
                    case 1004:
                        return new RealParameter(GrooveWidth, StandardUnits.Length.Millimeter);
                    case 1006:
                        // This row has no Rounding column, so code 1006 returns a fixed 0.1 mm for
                        // every row.
                        return new RealParameter(0.1, StandardUnits.Length.Millimeter);
                    case 1009:
                        return new RealParameter(GrooveUpperDepth, StandardUnits.Length.Millimeter);
                    case 1008:
                        return new RealParameter(GrooveLowerDepth, StandardUnits.Length.Millimeter);
                    default:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                }
            }
        }

        /// <summary>
        /// Carries a classic and a narrow type identifier plus the full set of groove columns,
        /// including Rounding. Its code mapping matches the DIN2211 row.
        /// </summary>
        public class ISO4183Table2Row : StandardTableRow
        {
            [XmlAttribute("ISO4183ClassicBeltTypesEnum")]
            public int ISO4183ClassicBeltTypesEnum { get; set; }

            [XmlAttribute("ISO4183NarrowBeltTypesEnum")]
            public int ISO4183NarrowBeltTypesEnum { get; set; }

            [XmlAttribute("GrooveWidth")]
            public double GrooveWidth { get; set; }

            [XmlAttribute("GrooveUpperDepth")]
            public double GrooveUpperDepth { get; set; }

            [XmlAttribute("GrooveLowerDepth")]
            public double GrooveLowerDepth { get; set; }

            [XmlAttribute("Step")]
            public double Step { get; set; }

            [XmlAttribute("StartOffset")]
            public double StartOffset { get; set; }

            [XmlAttribute("Rounding")]
            public double Rounding { get; set; }


            internal override RealParameter GetParameter(int code)
            {
                switch (code)
                {
                    case 1001:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                    case 1002:
                        return new RealParameter(StartOffset, StandardUnits.Length.Millimeter);
                    case 1004:
                        return new RealParameter(GrooveWidth, StandardUnits.Length.Millimeter);
                    case 1006:
                        return new RealParameter(Rounding, StandardUnits.Length.Millimeter);
                    case 1009:
                        return new RealParameter(GrooveUpperDepth, StandardUnits.Length.Millimeter);
                    case 1008:
                        return new RealParameter(GrooveLowerDepth, StandardUnits.Length.Millimeter);
                    default:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                }
            }
        }

        /// <summary>
        /// Has GrooveTipWidth in place of GrooveWidth and no Rounding column. Code 1004 and code
        /// 1006 therefore return fixed values instead of table columns.
        /// </summary>
        public class ISO5290Table2Row : StandardTableRow
        {
            [XmlAttribute("ISO5290BeltTypesEnum")]
            public int ISO5290BeltTypesEnum { get; set; }

            [XmlAttribute("GrooveTipWidth")]
            public double GrooveTipWidth { get; set; }

            [XmlAttribute("GrooveUpperDepth")]
            public double GrooveUpperDepth { get; set; }

            [XmlAttribute("GrooveLowerDepth")]
            public double GrooveLowerDepth { get; set; }

            [XmlAttribute("Step")]
            public double Step { get; set; }

            /// <summary>
            /// Declared as int, so the XML attribute has to hold a whole number, or XmlSerializer
            /// rejects the resource when it loads.
            /// </summary>
            [XmlAttribute("StartOffset")]
            public int StartOffset { get; set; }


            internal override RealParameter GetParameter(int code)
            {
                switch (code)
                {
                    case 1001:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                    case 1002:
                        return new RealParameter(StartOffset, StandardUnits.Length.Millimeter);
                    case 1009:
                        return new RealParameter(GrooveUpperDepth, StandardUnits.Length.Millimeter);
                    case 1008:
                        return new RealParameter(GrooveLowerDepth, StandardUnits.Length.Millimeter);
                    // Code 1004 returns a constant 0 mm, and 1006 below returns a constant 0.1 mm,
                    // whatever the row holds.
                    case 1004:
                        return new RealParameter(0, StandardUnits.Length.Millimeter);
                    case 1006:
                        return new RealParameter(0.1, StandardUnits.Length.Millimeter);
                    default:
                        return new RealParameter(Step, StandardUnits.Length.Millimeter);
                }
            }
        }
    }


}
