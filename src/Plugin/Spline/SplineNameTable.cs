/*
 * Builds the list of nominal spline sizes for a spline joint from the shared
 * StandardTables.Instance data. GenerateStandardSizeList dispatches on spline type, then on
 * standard and series or module, to one builder per table. Each builder returns a new SizeTable
 * tagged with its source type and filled with DialogSizeItem entries that hold an Id, a display
 * name and shaft and hub tip diameters. Id carries the row's own Id for straight tables and the
 * row index for the array-based tables. The fullStdForFiltering flag only changes involute
 * results, where it widens the list from the subset matching the chosen module, diameter or
 * recommendation to the whole table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Static builders only. Nothing is cached, so every call rereads the shared tables and
    /// allocates a fresh SizeTable.
    /// </summary>
    class SplineNameTable
    {
        /// <summary>
        /// The result starts as an empty SizeTable and is replaced only by a matching branch. A
        /// Geometry object that is not the class the spline type expects, or a standard or series
        /// without a case, yields an empty list with Type left at its default. Straight and
        /// serration tables are always returned whole, whatever fullStdForFiltering says.
        /// </summary>
        public static SizeTable GenerateStandardSizeList(SplineJointInput input, bool fullStdForFiltering)
        {
            SizeTable outputSizeList = new SizeTable();

            switch (input.GeometricProperties.SplineType)
            {
                case SplineType.Straight:
                    {
                        // The pattern match guards against a Geometry object of another spline
                        // type; on a mismatch nothing is built and the empty table is returned.
                        if (input.GeometricProperties.Geometry is StraightGeometricProperties straightGeo)
                        {
                            switch (straightGeo.Standard)
                            {
                                case StrSplineStandard.GOST1139:
                                    {
                                        // The series picks one of three separate GOST 1139 tables.
                                        switch (straightGeo.Gost1139Iso14SplineSeries)
                                        {
                                            case SplineSerieGOST1139ISO14.Light:
                                                {
                                                    outputSizeList = Gost1139L();
                                                    break;
                                                }

                                            case SplineSerieGOST1139ISO14.Medium:
                                                {
                                                    outputSizeList = Gost1139M();
                                                    break;
                                                }

                                            case SplineSerieGOST1139ISO14.Heavy:
                                                {
                                                    outputSizeList = Gost1139H();
                                                    break;
                                                }
                                        }
                                        break;
                                    }

                                case StrSplineStandard.ISODIN14:
                                    {
                                        // ISO 14 reuses the GOST 1139 series enum, but only Light
                                        // and Medium have cases here, so Heavy leaves the result
                                        // empty.
                                        switch (straightGeo.Gost1139Iso14SplineSeries)
                                        {
                                            case SplineSerieGOST1139ISO14.Light:
                                                {
                                                    outputSizeList = Iso14L();
                                                    break;
                                                }

                                            case SplineSerieGOST1139ISO14.Medium:
                                                {
                                                    outputSizeList = Iso14M();
                                                    break;
                                                }
                                        }
                                        break;
                                    }

                                // Each DIN straight standard has a single table and ignores the
                                // series value.
                                case StrSplineStandard.DIN5471: { outputSizeList = DIN5471(); break; }

                                case StrSplineStandard.DIN5472: { outputSizeList = DIN5472(); break; }

                                case StrSplineStandard.DIN5464: { outputSizeList = DIN5464(); break; }
                            }
                        }
                    }
                    break;

                case SplineType.Serration:
                    {
                        if (input.GeometricProperties.Geometry is SerrationGeometricProperties serrGeo)
                        {
                            switch (serrGeo.Standard)
                            {
                                // Serration tables are listed in full, with no filtering by any
                                // input value.
                                case SerrSplineStandard.OST100092:
                                    {
                                        outputSizeList = OST100092();
                                        break;
                                    }

                                case SerrSplineStandard.DIN5481:
                                    {
                                        outputSizeList = DIN5481();
                                        break;
                                    }
                            }
                        }
                    }
                    break;

                case SplineType.Involute:
                    {
                        if (input.GeometricProperties.Geometry is InvoluteGeometricProperties involuteGeo)
                        {

                            // These values are read once up front. The diameter and module ranges
                            // feed only the non-recommended GOST 6033 path, and the ISO builder
                            // reads its module from involuteGeo itself.
                            InvoluteSplineStandard standard = involuteGeo.Standard;

                            RangeNumber diam = involuteGeo.DiameterRange;
                            RangeNumber module = involuteGeo.ModuleRange;
                            CenteringType centering = involuteGeo.Centering;
                            ModuleIso4156 iso = involuteGeo.ModuleIso;
                            ModuleDIN5480 din = involuteGeo.ModuleDin;
                            ModuleOst086 ost = involuteGeo.ModuleOst;
                            bool recomendedSizes = involuteGeo.RecomendedSizes;

                            switch (standard)
                            {
                                case InvoluteSplineStandard.GOST6033:
                                    {
                                        // Selection by module applies only when not filtering.
                                        // With fullStdForFiltering set, control falls through to
                                        // the branches below, and both of them end with the entire
                                        // table.
                                        if (involuteGeo.SelectGostByModule && !fullStdForFiltering)
                                        {
                                            outputSizeList = GOST6033ByModule(involuteGeo.ModuleGost6033, centering);
                                            break;
                                        }

                                        if (!recomendedSizes)
                                        {
                                            // The filtered list is built first and then replaced
                                            // by GOST6033Entire when fullStdForFiltering is set. A
                                            // filtering caller therefore gets every row regardless
                                            // of diameter, module or the recommended flag.
                                            outputSizeList = GOST6033(diam, module, centering);
                                            if (fullStdForFiltering) { outputSizeList = GOST6033Entire(centering); break; }
                                        }
                                        else
                                        {
                                            // The recommended path ignores the diameter and module
                                            // ranges completely and depends only on the table's
                                            // own marker column.
                                            outputSizeList = GOST6033recom(centering);

                                            if (fullStdForFiltering) { outputSizeList = GOST6033Entire(centering); break; }
                                        }
                                        break;
                                    }

                                case InvoluteSplineStandard.OST1_00086:
                                    outputSizeList = OST100086(ost, fullStdForFiltering);
                                    break;

                                // Default shares this branch, so any involute standard without its
                                // own case is listed from the ISO 4156 data.
                                case InvoluteSplineStandard.ISO4156:
                                default:
                                    outputSizeList = ISO4156(involuteGeo, fullStdForFiltering);
                                    break;

                                case InvoluteSplineStandard.DIN5480:
                                    outputSizeList = DIN5480(din, fullStdForFiltering);
                                    break;
                            }
                        }
                    }
                    break;
            }

            return outputSizeList;
        }

        #region Straight

        /// <summary>
        /// Lists every row of the GOST 1139 light table in table order. The name combines teeth
        /// count, inner diameter and outer diameter with '✕' as the separator. The shaft tip takes
        /// the outer diameter and the hub tip the inner one. Each diameter comes from a second
        /// lookup on row Id, which always finds at least the current row, so FirstOrDefault never
        /// yields null here. If two rows share an Id, the first of them supplies both diameters.
        /// </summary>
        public static SizeTable Gost1139L()
        {
            SizeTable LsizeList = new SizeTable();
            LsizeList.Type = SplineNominalSizeSourceType.Gost1139_Table1Light;
            foreach (SplineTableRow row in StandardTables.Instance.Gost1139Table1Light.Rows)
            {
                DialogSizeItem item = new DialogSizeItem
                {
                    Id = row.Id,
                    Name = StraightGeometricProperties.DimensionsGOST1139.GetSizeName(row.TeethNumber, row.InnerDiam, row.OuterDiam, '✕'),
                    ShaftTipDiam = StandardTables.Instance.Gost1139Table1Light.Rows.FirstOrDefault(arow => arow.Id == row.Id).OuterDiam,
                    HubTipDiam = StandardTables.Instance.Gost1139Table1Light.Rows.FirstOrDefault(arow => arow.Id == row.Id).InnerDiam
                };
                // Items are appended in the table's row order; no sorting is applied.
                LsizeList.DialogSizeItems.Add(item);
            }
            return LsizeList;
        }

        /// <summary>
        /// Same construction as Gost1139L, reading the medium table and tagging the result as
        /// Table2Medium.
        /// </summary>
        public static SizeTable Gost1139M()
        {
            SizeTable MsizeList = new SizeTable();
            MsizeList.Type = SplineNominalSizeSourceType.Gost1139_Table2Medium;
            foreach (SplineTableRow row in StandardTables.Instance.Gost1139Table2Medium.Rows)
            {
                DialogSizeItem item = new DialogSizeItem
                {
                    Id = row.Id,
                    Name = StraightGeometricProperties.DimensionsGOST1139.GetSizeName(row.TeethNumber, row.InnerDiam, row.OuterDiam, '✕'),
                    ShaftTipDiam = StandardTables.Instance.Gost1139Table2Medium.Rows.FirstOrDefault(arow => arow.Id == row.Id).OuterDiam,
                    HubTipDiam = StandardTables.Instance.Gost1139Table2Medium.Rows.FirstOrDefault(arow => arow.Id == row.Id).InnerDiam
                };
                MsizeList.DialogSizeItems.Add(item);
            }
            return MsizeList;
        }

        /// <summary>
        /// Same construction as Gost1139L, reading the heavy table; the Id lookup for diameters
        /// behaves the same way.
        /// </summary>
        public static SizeTable Gost1139H()
        {
            SizeTable HsizeList = new SizeTable();
            HsizeList.Type = SplineNominalSizeSourceType.Gost1139_Table3Heavy;
            foreach (SplineTableRow row in StandardTables.Instance.Gost1139Table3Heavy.Rows)
            {
                DialogSizeItem item = new DialogSizeItem
                {
                    Id = row.Id,
                    Name = StraightGeometricProperties.DimensionsGOST1139.GetSizeName(row.TeethNumber, row.InnerDiam, row.OuterDiam, '✕'),
                    ShaftTipDiam = StandardTables.Instance.Gost1139Table3Heavy.Rows.FirstOrDefault(arow => arow.Id == row.Id).OuterDiam,
                    HubTipDiam = StandardTables.Instance.Gost1139Table3Heavy.Rows.FirstOrDefault(arow => arow.Id == row.Id).InnerDiam
                };
                HsizeList.DialogSizeItems.Add(item);
            }
            return HsizeList;
        }

        /// <summary>
        /// Same construction as Gost1139L over the ISO 14 light table, with the name formatted by
        /// the ISO 14 dimension helper instead of the GOST one.
        /// </summary>
        public static SizeTable Iso14L()
        {
            SizeTable LsizeList = new SizeTable();
            LsizeList.Type = SplineNominalSizeSourceType.ISO14_Table1Light;
            foreach (SplineTableRow row in StandardTables.Instance.Iso14Table1Light.Rows)
            {
                DialogSizeItem item = new DialogSizeItem
                {
                    Id = row.Id,
                    Name = StraightGeometricProperties.DimensionsISO14.GetSizeName(row.TeethNumber, row.InnerDiam, row.OuterDiam, '✕'),
                    ShaftTipDiam = StandardTables.Instance.Iso14Table1Light.Rows.FirstOrDefault(arow => arow.Id == row.Id).OuterDiam,
                    HubTipDiam = StandardTables.Instance.Iso14Table1Light.Rows.FirstOrDefault(arow => arow.Id == row.Id).InnerDiam
                };
                LsizeList.DialogSizeItems.Add(item);
            }
            return LsizeList;
        }

        /// <summary>
        /// ISO 14 medium counterpart of Iso14L; the source tag set below is ISO14_Table1Medium.
        /// </summary>
        public static SizeTable Iso14M()
        {
            SizeTable MsizeList = new SizeTable();
            MsizeList.Type = SplineNominalSizeSourceType.ISO14_Table1Medium;
            foreach (SplineTableRow row in StandardTables.Instance.Iso14Table1Medium.Rows)
            {
                DialogSizeItem item = new DialogSizeItem
                {
                    Id = row.Id,
                    Name = StraightGeometricProperties.DimensionsISO14.GetSizeName(row.TeethNumber, row.InnerDiam, row.OuterDiam, '✕'),
                    ShaftTipDiam = StandardTables.Instance.Iso14Table1Medium.Rows.FirstOrDefault(arow => arow.Id == row.Id).OuterDiam,
                    HubTipDiam = StandardTables.Instance.Iso14Table1Medium.Rows.FirstOrDefault(arow => arow.Id == row.Id).InnerDiam
                };
                MsizeList.DialogSizeItems.Add(item);
            }
            return MsizeList;
        }

        /// <summary>
        /// Rows here are SplineTableRowExtended, and the name is built from tooth width rather than
        /// teeth count. The diameter lookup by Id behaves as in Gost1139L, outer to shaft tip and
        /// inner to hub tip.
        /// </summary>
        public static SizeTable DIN5471()
        {
            SizeTable type = new SizeTable();
            type.Type = SplineNominalSizeSourceType.DIN5471;
            foreach (SplineTableRowExtended row in StandardTables.Instance.Din5471.Rows)
            {
                DialogSizeItem item = new DialogSizeItem()
                {
                    Id = row.Id,
                    Name = StraightGeometricProperties.DimensionsDIN5471.GetSizeName(row.TeethWidth, row.InnerDiam, row.OuterDiam, '✕'),
                    ShaftTipDiam = StandardTables.Instance.Din5471.Rows.FirstOrDefault(arow => arow.Id == row.Id).OuterDiam,
                    HubTipDiam = StandardTables.Instance.Din5471.Rows.FirstOrDefault(arow => arow.Id == row.Id).InnerDiam
                };
                type.DialogSizeItems.Add(item);
            }
            return type;
        }

        /// <summary>
        /// Same construction as DIN5471, over the DIN 5472 table with its own name helper.
        /// </summary>
        public static SizeTable DIN5472()
        {
            SizeTable type = new SizeTable();
            type.Type = SplineNominalSizeSourceType.DIN5472;
            foreach (SplineTableRowExtended row in StandardTables.Instance.Din5472.Rows)
            {
                DialogSizeItem item = new DialogSizeItem()
                {
                    Id = row.Id,
                    Name = StraightGeometricProperties.DimensionsDIN5472.GetSizeName(row.TeethWidth, row.InnerDiam, row.OuterDiam, '✕'),
                    ShaftTipDiam = StandardTables.Instance.Din5472.Rows.FirstOrDefault(arow => arow.Id == row.Id).OuterDiam,
                    HubTipDiam = StandardTables.Instance.Din5472.Rows.FirstOrDefault(arow => arow.Id == row.Id).InnerDiam
                };
                type.DialogSizeItems.Add(item);
            }
            return type;
        }

        /// <summary>
        /// Uses plain rows and teeth count like the GOST tables, with the DIN 5464 name helper and
        /// the same Id-based diameter lookup.
        /// </summary>
        public static SizeTable DIN5464()
        {
            SizeTable type = new SizeTable();
            type.Type = SplineNominalSizeSourceType.DIN5464;
            foreach (SplineTableRow row in StandardTables.Instance.Din5464.Rows)
            {
                DialogSizeItem item = new DialogSizeItem()
                {
                    Id = row.Id,
                    Name = StraightGeometricProperties.DimensionsDIN5464.GetSizeName(row.TeethNumber, row.InnerDiam, row.OuterDiam, '✕'),
                    ShaftTipDiam = StandardTables.Instance.Din5464.Rows.FirstOrDefault(arow => arow.Id == row.Id).OuterDiam,
                    HubTipDiam = StandardTables.Instance.Din5464.Rows.FirstOrDefault(arow => arow.Id == row.Id).InnerDiam
                };
                type.DialogSizeItems.Add(item);
            }
            return type;
        }

        #endregion

        #region Serration

        /// <summary>
        /// Lists every row of the OST 1 00092 array, with the row index as Id. Columns 4, 5, 0 and
        /// 1 form the name, column 4 is also the shaft tip diameter, and column 6 is the hub tip
        /// diameter. An array with zero rows gives an empty list.
        /// </summary>
        private static SizeTable OST100092()
        {
            SizeTable nominal = new SizeTable();
            double[,] table = StandardTables.Instance.OST100092;
            int count = table.GetLength(0);

            for (int i = 0; i != count; ++i)
            {
                DialogSizeItem item = new DialogSizeItem();
                item.Id = i;
                item.Name = SerrationGeometricProperties.DimensionsOST100092.GetSizeName(table[i, 4], table[i, 5], table[i, 0], table[i, 1]);
                item.ShaftTipDiam = table[i, 4];
                item.HubTipDiam = table[i, 6];

                nominal.DialogSizeItems.Add(item);
            }

            // The source tag is set after filling; nothing reads it in between, so the order of
            // these steps has no effect.
            nominal.Type = SplineNominalSizeSourceType.OST100092;

            return nominal;
        }

        /// <summary>
        /// Lists every DIN 5481 row by index. The name comes only from columns 13 and 14, while the
        /// tip diameters come from column 5 for the shaft and column 8 for the hub, so name and
        /// diameters are read from different columns of the same row.
        /// </summary>
        private static SizeTable DIN5481()
        {
            SizeTable nominal = new SizeTable();

            double[,] table = StandardTables.Instance.DIN5481;
            int count = table.GetLength(0);

            for (int i = 0; i != count; ++i)
            {
                DialogSizeItem item = new DialogSizeItem();
                item.Id = i;
                item.Name = SerrationGeometricProperties.DimensionsDIN5481.GetSizeName(table[i, 13], table[i, 14], '✕');
                item.ShaftTipDiam = table[i, 5];
                item.HubTipDiam = table[i, 8];

                nominal.DialogSizeItems.Add(item);
            }

            nominal.Type = SplineNominalSizeSourceType.DIN5481;

            return nominal;
        }

        #endregion

        #region Involute

        /// <summary>
        /// Keeps only rows whose columns 0 and 1 equal the module and diameter ranges converted to
        /// int. The test is exact double equality against whole numbers, so a row holding a
        /// fractional value in either column can never match on this path. Name and both tip
        /// diameters are computed from columns 2 and 3, and the shaft value also depends on
        /// centering. Id is the row index, so the kept items have gaps in their Ids.
        /// </summary>
        private static SizeTable GOST6033(RangeNumber diam, RangeNumber module, CenteringType centering)
        {
            SizeTable nominal = new SizeTable();
            nominal.Type = SplineNominalSizeSourceType.GOST6033;
            double[,] table = StandardTables.Instance.GOST6033;
            int rows = table.GetLength(0);

            for (int i = 0; i < rows; ++i)
            {
                double curModule = table[i, 0];
                double curDiam = table[i, 1];

                if (curModule == (int)module && curDiam == (int)diam)
                {
                    DialogSizeItem item = new DialogSizeItem();
                    item.Id = i;
                    item.Name = InvoluteGeometricProperties.DimensionsGOST6033.SizeName(table[i, 2], table[i, 3], '✕');
                    item.ShaftTipDiam = InvoluteGeometricProperties.DimensionsGOST6033.ShaftAddendumDiameter_da(centering, table[i, 2], table[i, 3]);
                    item.HubTipDiam = InvoluteGeometricProperties.DimensionsGOST6033.HubAddendumDiameter_Da(table[i, 2], table[i, 3]);

                    nominal.DialogSizeItems.Add(item);
                }
            }

            return nominal;
        }

        /// <summary>
        /// Includes a row only when column 5 equals exactly 1; any other value, including 0,
        /// excludes it. Items are built as in GOST6033 and keep their row index as Id.
        /// </summary>
        private static SizeTable GOST6033recom(CenteringType centering)
        {
            SizeTable nominal = new SizeTable();
            nominal.Type = SplineNominalSizeSourceType.GOST6033;
            double[,] table = StandardTables.Instance.GOST6033;
            int rows = table.GetLength(0);

            for (int i = 0; i < rows; ++i)
            {
                double recommended = table[i, 5];

                if (recommended == 1)
                {
                    DialogSizeItem item = new DialogSizeItem();
                    item.Id = i;
                    item.Name = InvoluteGeometricProperties.DimensionsGOST6033.SizeName(table[i, 2], table[i, 3], '✕');
                    item.ShaftTipDiam = InvoluteGeometricProperties.DimensionsGOST6033.ShaftAddendumDiameter_da(centering, table[i, 2], table[i, 3]);
                    item.HubTipDiam = InvoluteGeometricProperties.DimensionsGOST6033.HubAddendumDiameter_Da(table[i, 2], table[i, 3]);

                    nominal.DialogSizeItems.Add(item);
                }
            }

            return nominal;
        }

        /// <summary>
        /// Converts the chosen module enum through EnumModulesToDouble and matches it against
        /// column 3 with exact equality. Matches go into a side list first, so they can be sorted
        /// before being stored.
        /// </summary>
        private static SizeTable GOST6033ByModule(ModuleGOST6033 module, CenteringType centering)
        {
            SizeTable nominal = new SizeTable();
            nominal.Type = SplineNominalSizeSourceType.GOST6033;
            double[,] table = StandardTables.Instance.GOST6033;
            int count = table.GetLength(0);
            double moduleValue = new EnumModulesToDouble(module).Module;

            List<DialogSizeItem> toOrder = new List<DialogSizeItem>();

            for (int i = 0; i < count; ++i)
            {
                double curModule = table[i, 3];

                if (curModule == moduleValue)
                {
                    DialogSizeItem item = new DialogSizeItem();

                    item.Id = i;
                    item.Name = InvoluteGeometricProperties.DimensionsGOST6033.SizeName(table[i, 2], table[i, 3], '✕');
                    item.ShaftTipDiam = InvoluteGeometricProperties.DimensionsGOST6033.ShaftAddendumDiameter_da(centering, table[i, 2], table[i, 3]);
                    item.HubTipDiam = InvoluteGeometricProperties.DimensionsGOST6033.HubAddendumDiameter_Da(table[i, 2], table[i, 3]);

                    toOrder.Add(item);
                }
            }

            // Sorted ascending by computed shaft tip diameter. OrderBy is stable, so rows with
            // equal diameters keep table order. The sorted list replaces DialogSizeItems rather
            // than being appended to it.
            nominal.DialogSizeItems = toOrder.OrderBy(it => it.ShaftTipDiam).ToList();
            return nominal;
        }

        /// <summary>
        /// Lists every GOST 6033 row in table order with the row index as Id; the shaft tip
        /// diameters still vary with centering.
        /// </summary>
        private static SizeTable GOST6033Entire(CenteringType centering)
        {
            SizeTable nominal = new SizeTable();
            nominal.Type = SplineNominalSizeSourceType.GOST6033;
            double[,] table = StandardTables.Instance.GOST6033;
            int rows = table.GetLength(0);

            for (int i = 0; i < rows; ++i)
            {
                DialogSizeItem item = new DialogSizeItem();

                item.Id = i;
                item.Name = InvoluteGeometricProperties.DimensionsGOST6033.SizeName(table[i, 2], table[i, 3], '✕');
                item.ShaftTipDiam = InvoluteGeometricProperties.DimensionsGOST6033.ShaftAddendumDiameter_da(centering, table[i, 2], table[i, 3]);
                item.HubTipDiam = InvoluteGeometricProperties.DimensionsGOST6033.HubAddendumDiameter_Da(table[i, 2], table[i, 3]);

                nominal.DialogSizeItems.Add(item);
            }

            return nominal;
        }

        /// <summary>
        /// Includes a row when column 0 equals the chosen module exactly, or includes every row
        /// when fullForFiltering is set. The module is converted inside the loop, once per row. A
        /// DialogSizeItem is created for each row but added only when the test passes. The name is
        /// formatted from columns 1, 0 and 2, the shaft tip is column 11 and the hub tip is column
        /// 10.
        /// </summary>
        private static SizeTable DIN5480(ModuleDIN5480 moduleDIN, bool fullForFiltering)
        {
            SizeTable nominal = new SizeTable();
            nominal.Type = SplineNominalSizeSourceType.DIN5480;
            double[,] table = StandardTables.Instance.DIN5480;
            int count = table.GetLength(0);

            for (int i = 0; i < count; ++i)
            {
                DialogSizeItem item = new DialogSizeItem();
                if (new EnumModulesToDouble(moduleDIN).Module == table[i, 0] || fullForFiltering)
                {
                    item.Id = i;
                    item.Name = InvoluteGeometricProperties.DimensionsDIN5480.SizeName(table[i, 1], table[i, 0], table[i, 2], '✕');
                    item.ShaftTipDiam = table[i, 11];
                    item.HubTipDiam = table[i, 10];

                    nominal.DialogSizeItems.Add(item);
                }
            }

            return nominal;
        }

        /// <summary>
        /// Same scheme as DIN5480 over the OST 1 00086 array, but the module is converted once
        /// before the loop. The name is built from columns 5, 0 and 4, the shaft tip is column 9
        /// and the hub tip is column 10, which is the reverse order of the shaft and hub columns in
        /// DIN5480.
        /// </summary>
        private static SizeTable OST100086(ModuleOst086 moduleOst, bool fullForFiltering)
        {
            SizeTable nominal = new SizeTable();
            nominal.Type = SplineNominalSizeSourceType.OST100086;
            double[,] table = StandardTables.Instance.OST100086;
            int count = table.GetLength(0);
            double moduleValue = new EnumModulesToDouble(moduleOst).Module;

            for (int i = 0; i < count; ++i)
            {
                DialogSizeItem item = new DialogSizeItem();

                if (moduleValue == table[i, 0] || fullForFiltering)
                {
                    item.Id = i;
                    item.Name = InvoluteGeometricProperties.DimensionsOST100086.SizeName(table[i, 5], table[i, 0], table[i, 4], '✕');
                    item.ShaftTipDiam = table[i, 9];
                    item.HubTipDiam = table[i, 10];

                    nominal.DialogSizeItems.Add(item);
                }
            }

            return nominal;
        }

        /// <summary>
        /// The row count comes from the ISO4156 array, but module, name and diameters come from
        /// involute.FormulasISO416 by row index, so both must describe the same rows. The ModuleIso
        /// value is matched exactly against GetModule(i), and fullForFiltering includes every row.
        /// </summary>
        private static SizeTable ISO4156(InvoluteGeometricProperties involute, bool fullForFiltering)
        {
            SizeTable nominal = new SizeTable();
            nominal.Type = SplineNominalSizeSourceType.ISO4156;
            int count = StandardTables.Instance.ISO4156.GetLength(0);
            double moduleValue = new EnumModulesToDouble(involute.ModuleIso).Module;

            for (int i = 0; i < count; ++i)
            {
                DialogSizeItem item = new DialogSizeItem();

                if (moduleValue == involute.FormulasISO416.GetModule(i) || fullForFiltering)
                {
                    // Id is set first and then reused as the row index for the formula calls
                    // below, so name and diameters come from the same row that passed the module
                    // test.
                    item.Id = i;
                    item.Name = involute.FormulasISO416.SizeName(item.Id, '✕');
                    item.ShaftTipDiam = involute.FormulasISO416.GetShaftTipDiameter(item.Id);
                    item.HubTipDiam = involute.FormulasISO416.GetHubTipDiameter(item.Id);

                    nominal.DialogSizeItems.Add(item);
                }
            }

            return nominal;
        }

        #endregion

    }
}
