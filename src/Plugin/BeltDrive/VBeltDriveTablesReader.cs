using System;
using System.Linq;

namespace TFlex.Gears.Plugin.BeltDrive
{
    /// <summary>
    /// Reads the groove tables of the V-belt pulley standards.
    /// </summary>
    internal class VBeltDriveTablesReader : BeltDriveStandardReader
    {
        private readonly Func<int, VBeltWidthType, StandardTableRow> _rowFinder;

        private VBeltDriveTablesReader(VBeltPulleyInput input, Func<int, VBeltWidthType, StandardTableRow> rowFinder)
            : base(input)
        {
            _rowFinder = rowFinder;
        }

        protected override StandardTableRow FindRow()
        {
            return _rowFinder(Section, Input.WidthType);
        }

        /// <summary>
        /// Reader of the table of the given standard. Tables with wide and tight (classic and
        /// narrow) sections pick the column by the pulley's width type.
        /// </summary>
        public static BeltDriveStandardReader GetInstance(VBeltPulleyStandards standard, VBeltPulleyInput input)
        {
            switch (standard)
            {
                case VBeltPulleyStandards.GOSTR50641:
                    return new VBeltDriveTablesReader(input, (section, width) =>
                        StandardTables.Instance.GOSTR50641Table2.Rows.FirstOrDefault(row => width == VBeltWidthType.Wide
                            ? row.GOSTR50641WideBeltSections == section
                            : row.GOSTR50641TightBeltSectionsEnum == section));
                case VBeltPulleyStandards.DIN2211:
                    return new VBeltDriveTablesReader(input, (section, width) =>
                        StandardTables.Instance.DIN2211Table1.Rows.FirstOrDefault(row => row.DIN2211BeltSections == section));
                case VBeltPulleyStandards.ISO4183:
                    return new VBeltDriveTablesReader(input, (section, width) =>
                        StandardTables.Instance.ISO4183Table2.Rows.FirstOrDefault(row => width == VBeltWidthType.Wide
                            ? row.ISO4183ClassicBeltTypesEnum == section
                            : row.ISO4183NarrowBeltTypesEnum == section));
                case VBeltPulleyStandards.ISO5290:
                    return new VBeltDriveTablesReader(input, (section, width) =>
                        StandardTables.Instance.ISO5290Table2.Rows.FirstOrDefault(row => row.ISO5290BeltTypesEnum == section));
                // Any standard not listed reads the GOST 20889 table, as the angle holders do.
                default:
                    return new VBeltDriveTablesReader(input, (section, width) =>
                        StandardTables.Instance.GOST20889Table2.Rows.FirstOrDefault(row => row.GOST20889BelSectionsEnum == section));
            }
        }
    }
}
