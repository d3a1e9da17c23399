/*
 * Builds the data the key-joint module needs from standard tables and rules. It turns table rows
 * into lists of candidate key sizes, lists the tolerance fields allowed for each key and keyway
 * dimension, checks a shaft diameter against per-standard limits, and computes hub and key
 * geometry. Table rows arrive as a double[,] whose columns are read by fixed index, and the
 * GetTXTTableDataArray overloads wrap the selected rows in AvailableGauge objects that keep the
 * row index. The constraint methods read the standard and shaft diameter from a KeyTypeModelData
 * and report failures through its ErrorMessagesContainer. The class has no fields.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Класс-контейнер с объектами-командами, используемыми в модуле Keys
    /// </summary>
    public class CommonCommands
    {
        // метод для помещения данных, считанных из файла с таблицей, в доступный метод
        public List<AvailableGauge> GetTXTTableDataArray(KeyType keytype, double[,] dataMatrixFromStandard)
        {
            // Every row of the matrix becomes one AvailableGauge whose first argument is the row
            // index, so a gauge can be traced back to its table row. No row is filtered in this
            // overload.
            var availableGauges = new List<AvailableGauge>();

            // The key type decides which columns are copied: Parallel and Taper take columns 2 and
            // 3, Woodruff takes 4, 5 and 6, and Cylindrical takes only column 0. Any other key
            // type value falls through the switch and gives an empty list. An empty matrix also
            // gives an empty list, because every loop is bounded by GetLength(0).
            switch (keytype)
            {
                case KeyType.Parallel:
                    {
                        for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                        {
                            // Example: a row {10, 12, 4, 4} yields AvailableGauge(i, 4, 4).
                            // Columns 0 and 1 are ignored here, although the filtered overload
                            // below reads them as diameter bounds.
                            availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 2],
                                dataMatrixFromStandard[i, 3]));
                        }
                    }
                    break;
                case KeyType.Woodruff:
                    {
                        for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                        {        
                            // Woodruff rows use the three-value constructor. Columns 0 to 3 are
                            // skipped; the filtered overload reads its two series' diameter bounds
                            // from them.
                            availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 4],
                                                                        dataMatrixFromStandard[i, 5],
                                                                        dataMatrixFromStandard[i, 6]));
                        }
                    }
                    break;
                case KeyType.Taper:
                    {
                        for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                        {
                            availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 2],
                                dataMatrixFromStandard[i, 3]));
                        }
                    }
                    break;
                case KeyType.Cylindrical:
                    {
                        for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                        {
                            // Cylindrical rows carry a single value, so the one-value
                            // AvailableGauge constructor is used.
                            availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 0]));
                        }
                    }
                    break;
            }

            return availableGauges;

        }

        // метод для доступного набора стандартов (сортировка доступных стандартов и помещение в выборку)
        public static List<AvailableGauge> GetTXTTableDataArray(KeyType keytype, double shaftDiameter,
                                                                double[,] dataMatrixFromStandard,
                                                                WoodruffKeyTypeSeries woodruffKeyTypeSeries = WoodruffKeyTypeSeries.Series1,
                                                                TypeOfKeyGaugeSearch typeOfKeyGaugeSearch = 
                                                                TypeOfKeyGaugeSearch.UseExactShaftDiameter)
        {
            // Keeps only the rows suited to shaftDiameter. For Parallel, Taper and Woodruff, a
            // lower and an upper diameter bound are read from fixed columns and compared through
            // the Utilities helpers with tolerance epsilon. The kept rows copy the same columns as
            // the unfiltered overload. The search mode chooses between three results: the rows
            // whose range holds the diameter, every row whose lower bound is below it, or all
            // rows. Cylindrical rows are tested on the key value itself against fractions of the
            // shaft diameter.
            var availableGauges = new List<AvailableGauge>();
            // One tolerance is handed to every Utilities comparison in this method, so changing it
            // moves every boundary test at once.
            double epsilon = 0.001;

            switch (keytype)
            {
                case KeyType.Parallel:
                    {
                        // FindExactAndSmallerGauges keeps every row whose lower bound (column 0)
                        // is below the shaft diameter and ignores the upper bound in column 1. The
                        // result is the matching range plus all rows for smaller shafts. Example
                        // with lower bounds 6, 8 and 10 and d = 9: rows 0 and 1 are kept and row 2
                        // is not.
                        if (typeOfKeyGaugeSearch == TypeOfKeyGaugeSearch.FindExactAndSmallerGauges)
                        {
                            // Row 0 is tested with "lesser or equal" while later rows use strict
                            // "lesser", so only the first row accepts a diameter sitting exactly
                            // on its lower bound. The matrix needs at least one row here, or
                            // reading [0, 0] throws IndexOutOfRangeException.
                            if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 0],
                                shaftDiameter, epsilon))
                            {
                                availableGauges.Add(new AvailableGauge(0, dataMatrixFromStandard[0, 2],
                                dataMatrixFromStandard[0, 3]));
                            }

                            // The loop starts at 1 because row 0 was handled above with its own
                            // inclusive test.
                            for (int i = 1; i < dataMatrixFromStandard.GetLength(0); i++)
                            {
                                if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0], shaftDiameter,
                                    epsilon))
                                {
                                    availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 2],
                                    dataMatrixFromStandard[i, 3]));
                                }
                            }
                        }
                        else if (typeOfKeyGaugeSearch == TypeOfKeyGaugeSearch.UseExactShaftDiameter)
                        {
                            // UseExactShaftDiameter keeps only the rows whose range contains the
                            // diameter: the lower bound below it (inclusive for row 0) and the
                            // upper bound at or above it. With ranges 6–8, 8–10 and 10–12 and d =
                            // 8, row 0 passes (6 ≤ 8 ≤ 8) and row 1 fails because 8 is not
                            // strictly above 8. A shared boundary value therefore goes to the
                            // lower row.
                            if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 0],
                                shaftDiameter, epsilon) &&
                                Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[0, 1],
                                shaftDiameter, epsilon))
                            {
                                availableGauges.Add(new AvailableGauge(0, dataMatrixFromStandard[0, 2],
                                dataMatrixFromStandard[0, 3]));
                            }

                            for (int i = 1; i < dataMatrixFromStandard.GetLength(0); i++)
                            {
                                // Both bounds are needed here, so at most the rows whose ranges
                                // overlap at the diameter are returned. With ranges that do not
                                // overlap, that is one row.
                                if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0], shaftDiameter,
                                    epsilon) && Utilities.FirstDoubleGreaterOrEqualThanSecond(
                                    dataMatrixFromStandard[i, 1], shaftDiameter, epsilon))
                                {
                                    availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 2],
                                    dataMatrixFromStandard[i, 3]));
                                }
                            }
                        }
                        else
                        {
                            // Any other search mode, FindAll included, copies every row without
                            // looking at the diameter, the same as the instance overload.
                            for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                            {
                                availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 2],
                                dataMatrixFromStandard[i, 3]));
                            }
                        }
                    }
                    break;
                    // Woodruff rows hold two diameter ranges: Series1 reads columns 0 and 1, and
                    // any other series reads columns 2 and 3. The kept rows copy columns 4, 5 and
                    // 6.
                    case KeyType.Woodruff:
                    {
                        // In this mode row 0 still needs its full range to contain the diameter,
                        // while the Parallel branch checks only its lower bound.
                        if (typeOfKeyGaugeSearch == TypeOfKeyGaugeSearch.FindExactAndSmallerGauges)
                        {
                            if (Equals(woodruffKeyTypeSeries, WoodruffKeyTypeSeries.Series1))
                            {
                                if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 0],
                                    shaftDiameter, epsilon) &&
                                    Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[0, 1],
                                    shaftDiameter, epsilon))
                                {
                                    availableGauges.Add(new AvailableGauge(0, dataMatrixFromStandard[0, 4],
                                    dataMatrixFromStandard[0, 5], dataMatrixFromStandard[0, 6]));
                                }

                                // Later rows need a lower bound strictly below the diameter and
                                // strictly above zero, so a row holding 0 in the bound column for
                                // this series is never offered. The upper bound is not read in
                                // this loop.
                                for (int i = 1; i < dataMatrixFromStandard.GetLength(0); i++)
                                {
                                    if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0],
                                        shaftDiameter, epsilon) &&
                                        Utilities.FirstDoubleGreaterThanSecond(dataMatrixFromStandard[i, 0], 0, epsilon))
                                    {
                                        availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 4],
                                        dataMatrixFromStandard[i, 5], dataMatrixFromStandard[i, 6]));
                                    }
                                }
                            }
                            else
                            {
                                // The same tests run for any series other than Series1, using
                                // columns 2 and 3 as the range.
                                if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 2],
                                    shaftDiameter, epsilon) &&
                                    Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[0, 3],
                                    shaftDiameter, epsilon))
                                {
                                    availableGauges.Add(new AvailableGauge(0, dataMatrixFromStandard[0, 4],
                                    dataMatrixFromStandard[0, 5], dataMatrixFromStandard[0, 6]));
                                }

                                for (int i = 1; i < dataMatrixFromStandard.GetLength(0); i++)
                                {
                                    if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 2],
                                        shaftDiameter, epsilon) &&
                                        Utilities.FirstDoubleGreaterThanSecond(dataMatrixFromStandard[i, 2], 0, epsilon))
                                    {
                                        availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 4],
                                        dataMatrixFromStandard[i, 5], dataMatrixFromStandard[i, 6]));
                                    }
                                }
                            }
                        }
                        else if (typeOfKeyGaugeSearch == TypeOfKeyGaugeSearch.UseExactShaftDiameter)
                        {
                            // Exact mode for Series1: the diameter must lie in (column 0, column
                            // 1], and row 0 also accepts a diameter equal to its lower bound.
                            // Example with ranges 10–12 and 12–17 and d = 12: row 0 passes and row
                            // 1 fails, since 12 is not above 12.
                            if (Equals(woodruffKeyTypeSeries, WoodruffKeyTypeSeries.Series1))
                            {
                                if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 0],
                                    shaftDiameter, epsilon) &&
                                    Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[0, 1],
                                    shaftDiameter, epsilon))
                                {
                                    availableGauges.Add(new AvailableGauge(0, dataMatrixFromStandard[0, 4],
                                    dataMatrixFromStandard[0, 5], dataMatrixFromStandard[0, 6]));
                                }

                                for (int i = 1; i < dataMatrixFromStandard.GetLength(0); i++)
                                {
                                    // The third term drops rows whose Series1 lower bound is zero
                                    // or negative, even if the range test would pass.
                                    if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0],
                                        shaftDiameter, epsilon) &&
                                        Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[i, 1],
                                        shaftDiameter, epsilon) &&
                                        Utilities.FirstDoubleGreaterThanSecond(dataMatrixFromStandard[i, 0], 0, epsilon))
                                    {
                                        availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 4],
                                        dataMatrixFromStandard[i, 5], dataMatrixFromStandard[i, 6]));
                                    }
                                }
                            }
                            else
                            {
                                // Exact mode for the other series repeats the Series1 tests on
                                // columns 2 and 3.
                                if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 2],
                                    shaftDiameter, epsilon) &&
                                    Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[0, 3],
                                    shaftDiameter, epsilon))
                                {
                                    availableGauges.Add(new AvailableGauge(0, dataMatrixFromStandard[0, 4],
                                    dataMatrixFromStandard[0, 5], dataMatrixFromStandard[0, 6]));
                                }

                                for (int i = 1; i < dataMatrixFromStandard.GetLength(0); i++)
                                {
                                    // A row whose bounds for this series are zero cannot pass,
                                    // because of the final greater-than-zero term.
                                    if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 2],
                                        shaftDiameter, epsilon) &&
                                        Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[i, 3],
                                        shaftDiameter, epsilon) &&
                                        Utilities.FirstDoubleGreaterThanSecond(dataMatrixFromStandard[i, 2], 0, epsilon))
                                    {
                                        availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 4],
                                        dataMatrixFromStandard[i, 5], dataMatrixFromStandard[i, 6]));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The remaining search modes list every Woodruff row unfiltered.
                            for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                            {
                                availableGauges.Add(new AvailableGauge(i, 
                                                                       dataMatrixFromStandard[i, 4],
                                                                       dataMatrixFromStandard[i, 5], 
                                                                       dataMatrixFromStandard[i, 6]));
                            }
                        }
                    }
                    break;
                // Taper rows use the same column layout and the same tests as the Parallel branch.
                // The two branches are separate copies, so editing one leaves the other unchanged.
                case KeyType.Taper:
                    {
                        if (typeOfKeyGaugeSearch == TypeOfKeyGaugeSearch.FindExactAndSmallerGauges)
                        {
                            // Smaller-gauge mode for Taper: row 0 is inclusive on its lower bound,
                            // later rows are strict, and the upper bound is ignored.
                            if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 0],
                                shaftDiameter, epsilon))
                            {
                                availableGauges.Add(new AvailableGauge(0, dataMatrixFromStandard[0, 2],
                                dataMatrixFromStandard[0, 3]));
                            }

                            for (int i = 1; i < dataMatrixFromStandard.GetLength(0); i++)
                            {
                                if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0], shaftDiameter,
                                    epsilon))
                                {
                                    availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 2],
                                    dataMatrixFromStandard[i, 3]));
                                }
                            }
                        }
                        else if (typeOfKeyGaugeSearch == TypeOfKeyGaugeSearch.UseExactShaftDiameter)
                        {
                            // Exact mode for Taper: the diameter must be inside the row's range,
                            // and a boundary value belongs to the lower row, as traced for
                            // Parallel.
                            if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 0],
                                shaftDiameter, epsilon) &&
                                Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[0, 1],
                                shaftDiameter, epsilon))
                            {
                                availableGauges.Add(new AvailableGauge(0, dataMatrixFromStandard[0, 2],
                                dataMatrixFromStandard[0, 3]));
                            }

                            for (int i = 1; i < dataMatrixFromStandard.GetLength(0); i++)
                            {
                                // Later rows need the diameter strictly above the lower bound and
                                // at or below the upper bound.
                                if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0], shaftDiameter,
                                    epsilon) && Utilities.FirstDoubleGreaterOrEqualThanSecond(
                                    dataMatrixFromStandard[i, 1], shaftDiameter, epsilon))
                                {
                                    availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 2],
                                    dataMatrixFromStandard[i, 3]));
                                }
                            }
                        }
                        else
                        {
                            // FindAll and any other mode copy all Taper rows.
                            for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                            {
                                availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 2],
                                dataMatrixFromStandard[i, 3]));
                            }
                        }
                    }
                    break;
                case KeyType.Cylindrical:
                    {
                        // Cylindrical filtering is reversed: only FindAll skips the test, and
                        // every other mode, UseExactShaftDiameter included, runs the same window
                        // test on the key values in column 0.
                        if (typeOfKeyGaugeSearch == TypeOfKeyGaugeSearch.FindAll)
                        {
                            for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                            {
                                availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 0]));
                            }
                        }
                        else
                        {
                            // Row i is offered when its own value does not exceed 0.16·d while the
                            // next row's value still reaches 0.13·d. This test reads row 1, so the
                            // matrix needs at least two rows on this path.
                            if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[0, 0],
                                shaftDiameter * 0.16, epsilon) &&
                                Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[1, 0],
                                shaftDiameter * 0.13, epsilon))
                            {
                                availableGauges.Add(new AvailableGauge(0, dataMatrixFromStandard[0, 0]));
                            }

                            // Middle rows run from 1 to the second-to-last and use strict "lesser"
                            // against 0.16·d. Example with d = 50 (0.16·d = 8, 0.13·d = 6.5) and
                            // values 5, 6, 8, 10: row 0 fails because 6 < 6.5, row 1 passes (6 < 8
                            // and 8 ≥ 6.5), row 2 fails since 8 is not below 8, and the last row
                            // fails because 10 ≥ 8. The result is the single gauge from row 1.
                            for (int i = 1; i < dataMatrixFromStandard.GetLength(0) - 1; i++)
                            {
                                if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[i, 0],
                                    shaftDiameter * 0.16, epsilon) &&
                                    Utilities.FirstDoubleGreaterOrEqualThanSecond(dataMatrixFromStandard[i + 1, 0],
                                    shaftDiameter * 0.13, epsilon))
                                {
                                    availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 0]));
                                }
                            }

                            // The last row has no next row, so only its test against 0.16·d
                            // applies. It is added whenever its value is below that limit.
                            if (Utilities.FirstDoubleLesserThanSecond(dataMatrixFromStandard[dataMatrixFromStandard.GetLength(0) - 1, 0],
                                shaftDiameter * 0.16, epsilon))
                            {
                                availableGauges.Add(new AvailableGauge(dataMatrixFromStandard.GetLength(0) - 1,
                                    dataMatrixFromStandard[dataMatrixFromStandard.GetLength(0) - 1, 0]));
                            }
                        }
                    }
                    break;
            }
            // Unmatched key types and empty filter results both return an empty list, never null.
            return availableGauges;
        }

        /// <summary>
        /// Woodruff rows only. It runs the same range test as the exact mode above, but with plain
        /// &lt; and &gt;= on doubles: there is no tolerance, no inclusive case for row 0 and no
        /// zero check. Kept rows get a two-value AvailableGauge from columns 4 and 5; column 6 is
        /// not copied. Example with ranges 10–12 and 12–17: d = 12 gives row 0, and d = 10 does not
        /// keep row 0, because 10 is not strictly above 10.
        /// </summary>
        public List<AvailableGauge> GetTXTTableDataArray(double shaftDiameter, double[,] dataMatrixFromStandard,
                                                        WoodruffKeyTypeSeries woodruffKeyTypeSeries = WoodruffKeyTypeSeries.Series1)
        {
            var availableGauges = new List<AvailableGauge>();

            // Series1 reads its range from columns 0 and 1, and every other series reads columns 2
            // and 3.
            if (Equals(woodruffKeyTypeSeries, WoodruffKeyTypeSeries.Series1))
                {
                    for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                {

                    // A row whose bounds are both zero never matches a positive diameter: 0 < d
                    // holds but 0 >= d does not.
                    if (dataMatrixFromStandard[i, 0] < shaftDiameter && dataMatrixFromStandard[i, 1] >= shaftDiameter)
                    {
                        availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 4],
                            dataMatrixFromStandard[i, 5]));
                    }
                }
            }
                else
                {
                    for (int i = 0; i < dataMatrixFromStandard.GetLength(0); i++)
                {
                    if (dataMatrixFromStandard[i, 2] < shaftDiameter && dataMatrixFromStandard[i, 3] >= shaftDiameter)
                    {
                        availableGauges.Add(new AvailableGauge(i, dataMatrixFromStandard[i, 4],
                            dataMatrixFromStandard[i, 5]));
                    }
                }
            }
            

            
            // If no row's range contains the diameter, the result is an empty list.
            return availableGauges;
        }


        /// <summary>
        /// Returns the diameter of the circle through the key's outer top corners. Their radial
        /// distance from the axis is d/2 − t1 + h, their sideways offset is half the key width, and
        /// Pythagoras combines the two. Example with d = 40, h = 8, b = 12, t1 = 5: 20 − 5 + 8 =
        /// 23, 23² + 6² = 565, √565 ≈ 23.77, so the result is ≈ 47.54.
        /// </summary>
        public static double CalculateMinPassingHubDiameter(double shaftDiameter, double keyHeight, double KeyWidth, double KeyWayHeightInShaft_t1)
        {
            return (2 * Math.Sqrt(Math.Pow((shaftDiameter / 2) - KeyWayHeightInShaft_t1 + keyHeight, 2) + 
                                  Math.Pow((KeyWidth / 2), 2)));
        }


        /// <summary>
        /// Evaluates a cubic in the shaft diameter, with one coefficient set per material. The
        /// formula is used only for diameters from 20 to 200 inclusive. Outside that range, or for
        /// a material other than Steel and CastIron, the method returns 0, so a 0 result means no
        /// formula applied.
        /// </summary>
        public static double GetHubThicknessFactor(double shaftDiameter, HubMaterial hubMaterial)
        {
            if (shaftDiameter >= 20 && shaftDiameter <= 200)
            {
                switch (hubMaterial)
                {
                    case HubMaterial.Steel:
                        // Example with d = 100: −0.01536 + 0.1062 − 0.3148 + 1.671 ≈ 1.447.
                        return -1.536e-08 * Math.Pow(shaftDiameter, 3) + 1.062e-05 * Math.Pow(shaftDiameter, 2) -
                               0.003148 * shaftDiameter + 1.671;

                    case HubMaterial.CastIron:
                        // Example with d = 100: −0.008493 + 0.06846 − 0.2239 + 1.544 ≈ 1.380,
                        // slightly below the steel value at the same diameter.
                        return -8.493e-09 * Math.Pow(shaftDiameter, 3) + 6.846e-06 * Math.Pow(shaftDiameter, 2) -
                               0.002239 * shaftDiameter + 1.544;
                }
            }

            return 0;
        }

        /// <summary>
        /// Thickness grows with the cube root of torque/100, scaled by 1.1 for steel and 1.5 for
        /// cast iron; any other material returns 0. Example with torque 10000: ∛100 ≈ 4.642, giving
        /// ≈ 5.11 for steel and ≈ 6.96 for cast iron. A negative torque makes Math.Pow return NaN.
        /// </summary>
        public static double GetHubThicknessFromTorque(double torque, HubMaterial hubMaterial)
        {
            // As the switch below uses them, CoefficientE is the steel factor and CoefficientB the
            // cast-iron factor.
            var CoefficientB = 1.5;
            var CoefficientE = 1.1;

            switch (hubMaterial)
            {
                case HubMaterial.Steel:
                    return CoefficientE*Math.Pow(torque/100, (1.0/3));
                case HubMaterial.CastIron:
                    return CoefficientB * Math.Pow(torque / 100, (1.0 / 3));
            }
            return 0;
        }

        /// <summary>
        /// Uses the same cube-root law as the thickness method with larger factors: 3.5 for steel
        /// and 5.3 for cast iron, again E for steel and B for cast iron. Example with torque 10000:
        /// 3.5 × 4.642 ≈ 16.25 and 5.3 × 4.642 ≈ 24.60. Other materials return 0.
        /// </summary>
        public static double GetHubLengthFromTorque(double torque, HubMaterial hubMaterial)
        {
            var CoefficientB = 5.3;
            var CoefficientE = 3.5;

            switch (hubMaterial)
            {
                case HubMaterial.Steel:
                    return CoefficientE * Math.Pow(torque / 100, (1.0 / 3));
                case HubMaterial.CastIron:
                    return CoefficientB * Math.Pow(torque / 100, (1.0 / 3));
            }
            return 0;
        }

        /// <summary>
        /// Maps a parallel-key dimension, together with the standard, key size, fit type and keyway
        /// tool choices, to the tolerance field codes that may be offered. Following ISO fit
        /// notation, upper-case codes apply to keyway (hole) dimensions and lower-case codes to the
        /// key. Some branches add two entries, and the list keeps insertion order. Any combination
        /// with no matching case, HubKeywayLength included, returns an empty list.
        /// </summary>
        public static List<string> AvailableToleranceFitForParallelKey(ToleranceApplicationEntity toleranceApplicationEntity,
            StandardForParallelKey standardForParallelKey, double keyWidth, double keyHeight,
            TypeOfFit typeOfFit, KeywayToolType keywayToolType, bool isKeywayPartial)
        {
            var availableTolerances = new List<string>();

            switch (toleranceApplicationEntity)
            {
                case ToleranceApplicationEntity.KeyWidth:

                    // Every parallel standard offers h9 for key width. GOST8790 also offers f9, so
                    // that standard gets two entries.
                    availableTolerances.Add("h9");

                    if (standardForParallelKey == StandardForParallelKey.GOST8790)
                    {
                        availableTolerances.Add("f9");
                    }

                    break;

                case ToleranceApplicationEntity.KeyHeight:
                    switch (standardForParallelKey)
                    {
                        // GOST23360 always offers h11 and, for keys up to 6 wide, adds h9 as a
                        // second entry. ISOR773 below picks exactly one of the two by the same
                        // width limit.
                        case StandardForParallelKey.GOST23360:

                            availableTolerances.Add("h11");

                            if (keyWidth <= 6)
                            {
                                availableTolerances.Add("h9");
                            }

                            break;
                        // These four standards give h11 for any key size.
                        case StandardForParallelKey.GOST10748:
                        case StandardForParallelKey.ISO2491:
                        case StandardForParallelKey.GOST29175:
                        case StandardForParallelKey.GOST8790:

                            availableTolerances.Add("h11");

                            break;
                        case StandardForParallelKey.ISOR773:

                            if (keyWidth <= 6)
                            {
                                availableTolerances.Add("h9");
                            }
                            else
                            {
                                availableTolerances.Add("h11");
                            }

                            break;
                        case StandardForParallelKey.DIN6885_1:
                            // Only the height-by-width pairs listed here get h9; every other pair
                            // gets h11. Both values are matched with Utilities.DoublesAreEqual.
                            // For example, a key 8 high and 12 wide gets h9, while one 7 high and
                            // 8 wide gets h11.
                            if ((Utilities.DoublesAreEqual(keyHeight, 2) && Utilities.DoublesAreEqual(keyWidth, 2)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 3) && Utilities.DoublesAreEqual(keyWidth, 3)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 4) && Utilities.DoublesAreEqual(keyWidth, 4)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 5) && Utilities.DoublesAreEqual(keyWidth, 5)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 6) && Utilities.DoublesAreEqual(keyWidth, 6)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 8) && Utilities.DoublesAreEqual(keyWidth, 10)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 8) && Utilities.DoublesAreEqual(keyWidth, 12)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 5) && Utilities.DoublesAreEqual(keyWidth, 8)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 6) && Utilities.DoublesAreEqual(keyWidth, 10)))
                            {
                                availableTolerances.Add("h9");
                            }
                            else
                            {
                                availableTolerances.Add("h11");
                            }

                            break;
                        case StandardForParallelKey.DIN6885_2:
                            // DIN6885_2 has a shorter h9 list. For example, 6 × 6 still gets h9,
                            // but a key 5 high and 8 wide falls to h11, unlike under DIN6885_1.
                            if ((Utilities.DoublesAreEqual(keyHeight, 4) && Utilities.DoublesAreEqual(keyWidth, 4)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 5) && Utilities.DoublesAreEqual(keyWidth, 5)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 6) && Utilities.DoublesAreEqual(keyWidth, 6)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 8) && Utilities.DoublesAreEqual(keyWidth, 10)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 8) && Utilities.DoublesAreEqual(keyWidth, 12)))
                            {
                                availableTolerances.Add("h9");
                            }
                            else
                            {
                                availableTolerances.Add("h11");
                            }

                            break;
                        case StandardForParallelKey.DIN6885_3:
                            // DIN6885_3 gives h9 only to the 5 × 8 and 6 × 10 height-by-width
                            // pairs.
                            if ((Utilities.DoublesAreEqual(keyHeight, 5) && Utilities.DoublesAreEqual(keyWidth, 8)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 6) && Utilities.DoublesAreEqual(keyWidth, 10)))
                            {
                                availableTolerances.Add("h9");
                            }
                            else
                            {
                                availableTolerances.Add("h11");
                            }

                            break;
                    }

                    break;
                
                case ToleranceApplicationEntity.KeyLength:

                    // Key length is h14 whatever the standard.
                    availableTolerances.Add("h14");

                    break;
                
                case ToleranceApplicationEntity.ShaftKeywayWidth:
                    switch (standardForParallelKey)
                    {
                        // For the three GOST standards, shaft keyway width offers both H9 and H11
                        // for a free fit, N9 for a normal fit and P9 for a close fit.
                        case StandardForParallelKey.GOST23360:
                        case StandardForParallelKey.GOST10748:
                        case StandardForParallelKey.GOST29175:
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("H9");
                                    availableTolerances.Add("H11");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("N9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        // ISOR773 and ISO2491 differ from the GOST group only by offering H9 alone
                        // for a free fit.
                        case StandardForParallelKey.ISOR773:
                        case StandardForParallelKey.ISO2491:
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("H9");
                                    
                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("N9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForParallelKey.DIN6885_1:
                        case StandardForParallelKey.DIN6885_2:

                            // DIN6885_1 and DIN6885_2 offer two grades for normal and close fits
                            // (N8/N9 and P8/P9) but only H9 for a free fit.
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("H9");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("N8");
                                    availableTolerances.Add("N9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P8");
                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForParallelKey.DIN6885_3:

                            // DIN6885_3 matches the two DIN cases above, except that its free fit
                            // is H8 instead of H9.
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("H8");

                                    break;
                                case  TypeOfFit.Normal:

                                    availableTolerances.Add("N8");
                                    availableTolerances.Add("N9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P8");
                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        // GOST8790 ignores the fit type and always offers H9 and H11.
                        case StandardForParallelKey.GOST8790:

                            availableTolerances.Add("H9");
                            availableTolerances.Add("H11");

                            break;
                    }

                    break;
                case ToleranceApplicationEntity.ShaftKeywayHeight:

                    // Keyway depth has no fit code here; the single entry is the literal string
                    // Custom.
                    availableTolerances.Add("Custom");

                    break;
                case ToleranceApplicationEntity.ShaftKeywayLength:

                    // Shaft keyway length takes JS15 when the tool is either of the two WithWayout
                    // cutters. For any other tool it takes JS15 for a partial keyway and H15 for a
                    // full one. Example: with a tool outside those two, isKeywayPartial false
                    // gives H15 and true gives JS15.
                    if (keywayToolType == KeywayToolType.EndmillCutterWithWayout ||
                        keywayToolType == KeywayToolType.FaceCutterWithWayout)
                    {
                        availableTolerances.Add("JS15");
                    }
                    else
                    {
                        if (isKeywayPartial)
                        {
                            availableTolerances.Add("JS15");
                        }
                        else
                        {
                            availableTolerances.Add("H15");
                        }
                    }
                    
                    
                    break;
                case ToleranceApplicationEntity.HubKeywayWidth:

                    // For hub keyway width, GOST23360, GOST10748 and both ISO standards share D10,
                    // JS9 and P9 for free, normal and close fits.
                    switch (standardForParallelKey)
                    {
                        case StandardForParallelKey.GOST23360:
                        case StandardForParallelKey.GOST10748:
                        case StandardForParallelKey.ISOR773:
                        case StandardForParallelKey.ISO2491:

                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:
                                    
                                    availableTolerances.Add("D10");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("JS9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForParallelKey.GOST29175:

                            // GOST29175 adds D11 beside D10 for a free fit; its other fits match
                            // the group above.
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:
                                    availableTolerances.Add("D10");
                                    availableTolerances.Add("D11");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("JS9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForParallelKey.DIN6885_1:
                        case StandardForParallelKey.DIN6885_2:

                            // For DIN6885_1 and DIN6885_2, normal and close fits offer grades 8
                            // and 9: JS8/JS9 and P8/P9.
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("D10");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("JS8");
                                    availableTolerances.Add("JS9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P8");
                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForParallelKey.DIN6885_3:

                            // DIN6885_3 uses J8 and J9, not JS8 and JS9, for a normal hub fit.
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("D10");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("J8");
                                    availableTolerances.Add("J9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P8");
                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForParallelKey.GOST8790:

                            // GOST8790 offers D10 for the hub keyway whatever the fit type.
                            availableTolerances.Add("D10");

                            break;
                    }

                    break;
                case ToleranceApplicationEntity.HubKeywayHeight:

                    availableTolerances.Add("Custom");

                    break;
                
                // Hub keyway length, and any entity without a case, returns the empty list.
                case ToleranceApplicationEntity.HubKeywayLength:
                    break;
            }
            return availableTolerances;
        }

        /// <summary>
        /// Lists tolerance choices for Woodruff keys by dimension, standard and fit. There are no
        /// cases for key length or shaft keyway length, so those entities return an empty list, as
        /// HubKeywayLength does.
        /// </summary>
        public static List<string> AvailableToleranceFitForWoodruffKey(ToleranceApplicationEntity toleranceApplicationEntity,
            StandardForWoodruffKey standardForWoodruffKey, TypeOfFit typeOfFit)
        {
            var availableTolerances = new List<string>();

            switch (toleranceApplicationEntity)
            {
                case ToleranceApplicationEntity.KeyWidth:

                    // All Woodruff standards take h9 for key width.
                    availableTolerances.Add("h9");

                    break;

                case ToleranceApplicationEntity.KeyHeight:
                    // Key height is h11 for GOST24071 and ISO3912 and h12 for DIN6888.
                    switch (standardForWoodruffKey)
                    {
                        case StandardForWoodruffKey.GOST24071:
                        case StandardForWoodruffKey.ISO3912:

                            availableTolerances.Add("h11");

                            break;

                        case StandardForWoodruffKey.DIN6888:

                            availableTolerances.Add("h12");

                            break;
                    }

                    break;

                case ToleranceApplicationEntity.KeyDiameter:
                    // Key diameter is h12 for GOST24071 and ISO3912. DIN6888 adds nothing, so that
                    // standard gets an empty list.
                    switch (standardForWoodruffKey)
                    {
                        case StandardForWoodruffKey.GOST24071:
                        case StandardForWoodruffKey.ISO3912:

                            availableTolerances.Add("h12");

                            break;

                        case StandardForWoodruffKey.DIN6888:
                            break;
                    }

                    break;

                case ToleranceApplicationEntity.ShaftKeywayWidth:
                    switch (standardForWoodruffKey)
                    {
                        // Only GOST24071 handles a free fit (H9 and H11). ISO3912 and DIN6888 have
                        // no Free case, so a free fit yields an empty list for them.
                        case StandardForWoodruffKey.GOST24071:
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("H9");
                                    availableTolerances.Add("H11");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("N9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForWoodruffKey.ISO3912:

                            switch (typeOfFit)
                            {
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("N9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForWoodruffKey.DIN6888:

                            // DIN6888 offers two grades each for normal (N8, N9) and close (P8,
                            // P9) fits.
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("N8");
                                    availableTolerances.Add("N9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P8");
                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                    }

                    break;

                case ToleranceApplicationEntity.ShaftKeywayHeight:

                    availableTolerances.Add("Custom");

                    break;
                
                case ToleranceApplicationEntity.HubKeywayWidth:

                    // Hub keyway width mirrors the shaft side: GOST24071 gives D10, JS9 and P9,
                    // while ISO3912 and DIN6888 again have no free-fit entry.
                    switch (standardForWoodruffKey)
                    {
                        case StandardForWoodruffKey.GOST24071:
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("D10");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("JS9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForWoodruffKey.ISO3912:

                            switch (typeOfFit)
                            {
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("JS9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                        case StandardForWoodruffKey.DIN6888:

                            // DIN6888 hub width uses J8/J9 for normal and P8/P9 for close.
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("J8");
                                    availableTolerances.Add("J9");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("P8");
                                    availableTolerances.Add("P9");

                                    break;
                            }

                            break;
                    }

                    break;
                case ToleranceApplicationEntity.HubKeywayHeight:

                    // Hub keyway height returns Custom, the same marker used for the shaft keyway
                    // height.
                    availableTolerances.Add("Custom");

                    break;
                
                case ToleranceApplicationEntity.HubKeywayLength:
                    break;
            }

            return availableTolerances;
        }

        /// <summary>
        /// Lists tolerance choices for taper keys. Each keyway case lists only some standards. For
        /// example, GOSTR50536 and ISO2492 get key height and key length fields but an empty list
        /// for shaft and hub keyway width. Shaft and hub keyway height always return an empty list.
        /// </summary>
        public static List<string> AvailableToleranceFitForTaperKey(ToleranceApplicationEntity toleranceApplicationEntity, StandardForTaperKey standardForTaperKey, double keyWidth, double keyHeight,
            KeywayToolType keywayToolType, bool isKeywayPartial)
        {
            var availableTolerances = new List<string>();

            switch (toleranceApplicationEntity)
            {
                case ToleranceApplicationEntity.KeyWidth:

                    // Key width is h9 for every taper standard.
                    availableTolerances.Add("h9");
                    
                    break;

                case ToleranceApplicationEntity.KeyHeight:
                    switch (standardForTaperKey)
                    {
                        // GOST24068 and ISOR774 pick h9 for keys up to 6 wide and h11 above.
                        // Unlike the parallel-key GOST23360 rule, only one entry is returned.
                        case StandardForTaperKey.GOST24068:

                            if (keyWidth <= 6)
                            {
                                availableTolerances.Add("h9");
                            }
                            else
                            {
                                availableTolerances.Add("h11");
                            }

                            break;
                        // GOSTR50536 and ISO2492 always use h11. Standards missing from this
                        // switch, such as DIN6881 or DIN6889, get no key height entry.
                        case StandardForTaperKey.GOSTR50536:
                        case StandardForTaperKey.ISO2492:

                            availableTolerances.Add("h11");
                            
                            break;
                        case StandardForTaperKey.ISOR774:

                            if (keyWidth <= 6)
                            {
                                availableTolerances.Add("h9");
                            }
                            else
                            {
                                availableTolerances.Add("h11");
                            }

                            break;
                        case StandardForTaperKey.DIN6886:

                            // DIN6886 uses the same nine h9 pairs as parallel-key DIN6885_1.
                            if ((Utilities.DoublesAreEqual(keyHeight, 2) && Utilities.DoublesAreEqual(keyWidth, 2)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 3) && Utilities.DoublesAreEqual(keyWidth, 3)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 4) && Utilities.DoublesAreEqual(keyWidth, 4)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 5) && Utilities.DoublesAreEqual(keyWidth, 5)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 6) && Utilities.DoublesAreEqual(keyWidth, 6)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 8) && Utilities.DoublesAreEqual(keyWidth, 10)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 8) && Utilities.DoublesAreEqual(keyWidth, 12)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 5) && Utilities.DoublesAreEqual(keyWidth, 8)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 6) && Utilities.DoublesAreEqual(keyWidth, 10)))
                            {
                                availableTolerances.Add("h9");
                            }
                            else
                            {
                                availableTolerances.Add("h11");
                            }

                            break;
                        case StandardForTaperKey.DIN6887:

                            // DIN6887 has its own list of ten h9 pairs, from 4 × 4 up to a key 14
                            // high and 22 wide. For example, a key 9 high and 14 wide gets h9,
                            // while one 9 high and 16 wide gets h11.
                            if ((Utilities.DoublesAreEqual(keyHeight, 4) && Utilities.DoublesAreEqual(keyWidth, 4)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 5) && Utilities.DoublesAreEqual(keyWidth, 5)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 7) && Utilities.DoublesAreEqual(keyWidth, 8)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 8) && Utilities.DoublesAreEqual(keyWidth, 10)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 8) && Utilities.DoublesAreEqual(keyWidth, 12)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 9) && Utilities.DoublesAreEqual(keyWidth, 14)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 10) && Utilities.DoublesAreEqual(keyWidth, 16)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 11) && Utilities.DoublesAreEqual(keyWidth, 18)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 12) && Utilities.DoublesAreEqual(keyWidth, 20)) ||
                                (Utilities.DoublesAreEqual(keyHeight, 14) && Utilities.DoublesAreEqual(keyWidth, 22)))
                            {
                                availableTolerances.Add("h9");
                            }
                            else
                            {
                                availableTolerances.Add("h11");
                            }

                            break;
                    }
                    
                    break;
                
                case ToleranceApplicationEntity.KeyLength:

                    // Key length is h14 for every taper standard.
                    availableTolerances.Add("h14");

                    break;
                
                case ToleranceApplicationEntity.ShaftKeywayWidth:
                    // Shaft keyway width is D10 for the four listed standards and empty for the
                    // rest.
                    switch (standardForTaperKey)
                    {
                        case StandardForTaperKey.GOST24068:
                        case StandardForTaperKey.ISOR774:
                        case StandardForTaperKey.DIN6886:
                        case StandardForTaperKey.DIN6887:

                            availableTolerances.Add("D10");

                            break;
                    }

                    break;
                
                case ToleranceApplicationEntity.ShaftKeywayHeight:
                    switch (standardForTaperKey)
                    {
                        case StandardForTaperKey.GOST24068:
                        case StandardForTaperKey.ISOR774:
                        case StandardForTaperKey.DIN6886:
                        case StandardForTaperKey.DIN6887:
                        case StandardForTaperKey.DIN6881:

                            //не предусмотрено полей допусков
                            

                            break;
                    }
                    
                    break;
                
                case ToleranceApplicationEntity.ShaftKeywayLength:

                    // DIN6881 and DIN6889 get no shaft keyway length field. All other standards
                    // follow the same JS15/H15 rule as parallel keys.
                    if (standardForTaperKey != StandardForTaperKey.DIN6881 && standardForTaperKey != StandardForTaperKey.DIN6889)
                    {
                        if (keywayToolType == KeywayToolType.EndmillCutterWithWayout ||
                        keywayToolType == KeywayToolType.FaceCutterWithWayout)
                        {
                            availableTolerances.Add("JS15");
                        }
                        else
                        {
                            if (isKeywayPartial)
                            {
                                availableTolerances.Add("JS15");
                            }
                            else
                            {
                                availableTolerances.Add("H15");
                            }
                        }
                    }
                    
                    break;
                
                case ToleranceApplicationEntity.HubKeywayWidth:
                    // Hub keyway width adds DIN6889 to the D10 group. DIN6881 is not listed, so it
                    // gets an empty list here.
                    switch (standardForTaperKey)
                    {
                        case StandardForTaperKey.GOST24068:
                        case StandardForTaperKey.ISOR774:
                        case StandardForTaperKey.DIN6886:
                        case StandardForTaperKey.DIN6887:
                        case StandardForTaperKey.DIN6889:

                            availableTolerances.Add("D10");

                            break;
                    }

                    break;
                
                case ToleranceApplicationEntity.HubKeywayHeight:
                    break;
                
                case ToleranceApplicationEntity.HubKeywayLength:
                    break;
            }

            return availableTolerances;
        }

        /// <summary>
        /// Tangential keys get a field only for key width (h11). Every other entity, including
        /// those with empty cases, returns an empty list.
        /// </summary>
        public static List<string> AvailableToleranceFitForTangentialKey(
            ToleranceApplicationEntity toleranceApplicationEntity)
        {
            var availableTolerances = new List<string>();

            switch (toleranceApplicationEntity)
            {
                case ToleranceApplicationEntity.KeyWidth:

                    availableTolerances.Add("h11");
                    
                    break;
                
                case ToleranceApplicationEntity.KeyHeight:
                    break;
                case ToleranceApplicationEntity.KeyLength:
                    break;
                case ToleranceApplicationEntity.KeyDiameter:
                    break;
                case ToleranceApplicationEntity.ShaftKeywayWidth:
                    break;
                case ToleranceApplicationEntity.ShaftKeywayHeight:
                    break;
                case ToleranceApplicationEntity.ShaftKeywayLength:
                    break;
                case ToleranceApplicationEntity.ShaftKeywayDiameter:
                    break;
                case ToleranceApplicationEntity.HubKeywayWidth:
                    break;
                case ToleranceApplicationEntity.HubKeywayHeight:
                    break;
                case ToleranceApplicationEntity.HubKeywayLength:
                    break;
            }

            return availableTolerances;
        }

        /// <summary>
        /// Returns cylindrical-key choices that vary with the key form and fit type. The shaft and
        /// hub keyway diameter branches hold identical tables as separate copies, so editing one
        /// leaves the other unchanged.
        /// </summary>
        public static List<string> AvailableToleranceFitForCylindricalKey(
            ToleranceApplicationEntity toleranceApplicationEntity, StandardForCylindricalKey standardForCylindricalKey,
            KeyFormType keyFormType, TypeOfFit typeOfFit)
        {
            var availableTolerances = new List<string>();

            switch (toleranceApplicationEntity)
            {
                case ToleranceApplicationEntity.KeyDiameter:
                    // Key diameter is m6 for Type1 and Type4 to Type6, h8 for Type2 and h11 for
                    // Type3; any other form gives an empty list.
                    switch (keyFormType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type4:
                        case KeyFormType.Type5:
                        case KeyFormType.Type6:

                            availableTolerances.Add("m6");

                            break;
                        case KeyFormType.Type2:

                            availableTolerances.Add("h8");

                            break;
                        case KeyFormType.Type3:

                            availableTolerances.Add("h11");

                            break;
                    }

                    break;

                case ToleranceApplicationEntity.KeyLength:

                    // Key length uses the lower-case js15 for every form.
                    availableTolerances.Add("js15");

                    break;
                case ToleranceApplicationEntity.ShaftKeywayDiameter:
                    switch (keyFormType)
                    {
                        case KeyFormType.Type1:
                            // For a Type1 keyway, the offer goes from F7 (free) to H7 (normal) to
                            // both K7 and N7 (close).
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("F7");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("H7");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("K7");
                                    availableTolerances.Add("N7");

                                    break;
                            }

                            break;
                        case KeyFormType.Type2:
                            // Type2 has no close-fit case, so a close fit returns an empty list
                            // for this form.
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("H9");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("R8");

                                    break;
                            }

                            break;

                        case KeyFormType.Type3:

                            // Type3 ignores the fit type and always takes H12.
                            availableTolerances.Add("H12");

                            break;
                        case KeyFormType.Type4:
                        case KeyFormType.Type5:
                        case KeyFormType.Type6:
                            // Types 4 to 6 follow the Type1 table, except that a close fit offers
                            // K7 alone.
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("F7");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("H7");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("K7");

                                    break;
                            }

                            break;
                    }

                    break;
                case ToleranceApplicationEntity.HubKeywayDiameter:
                    // The hub keyway diameter repeats the shaft keyway table case for case.
                    switch (keyFormType)
                    {
                        case KeyFormType.Type1:
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("F7");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("H7");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("K7");
                                    availableTolerances.Add("N7");

                                    break;
                            }

                            break;
                        case KeyFormType.Type2:
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("H9");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("R8");

                                    break;
                            }

                            break;

                        case KeyFormType.Type3:

                            availableTolerances.Add("H12");

                            break;
                        case KeyFormType.Type4:
                        case KeyFormType.Type5:
                        case KeyFormType.Type6:
                            switch (typeOfFit)
                            {
                                case TypeOfFit.Free:

                                    availableTolerances.Add("F7");

                                    break;
                                case TypeOfFit.Normal:

                                    availableTolerances.Add("H7");

                                    break;
                                case TypeOfFit.Close:

                                    availableTolerances.Add("K7");

                                    break;
                            }
                            break;
                    }

                    break;
            }

            return availableTolerances;
        }

        #region Constrains

        /// <summary>
        /// Tests a diameter against an inclusive range using the tolerance helpers. Below the
        /// minimum or above the maximum, it adds a message to the model's error container and
        /// returns false. The message is built from a resource string, the violated limit and the
        /// millimetre unit's short name. The minimum is checked first, so if both limits fail only
        /// the minimum message is recorded. Example with limits 6–500: d = 5 records one message
        /// quoting 6 and returns false, while d = 500 passes.
        /// </summary>
        internal static bool CheckDiameter(double currentDiameter, double minConstrainDiameter, double maxConstrainDiameter, KeyTypeModelData keyTypeModelData)
        {
            string message;
            double epsilon = 0.001;
            // The limits are not converted; the unit only supplies the label appended to them.
            Unit unit = StandardUnits.Length.Millimeter;
            if (Utilities.FirstDoubleLesserThanSecond(currentDiameter, minConstrainDiameter, epsilon))
            {
                // The parts are joined with char spaces: resource text, space, the limit in
                // default double formatting, space, unit label.
                message = Resources.IDS_KeyJoint_Key_Input_Min_Shaft_Diameter + ' ' + minConstrainDiameter + ' ' +
                          unit.ShortName;
                // CheckDiameter reports a failure only through this container and its bool result;
                // nothing is thrown.
                keyTypeModelData.ErrorMessagesContainer.AddMessage(message, true, true);
                return false;
            }

            if (Utilities.FirstDoubleGreaterThanSecond(currentDiameter, maxConstrainDiameter, epsilon))
            {
                message = Resources.IDS_KeyJoint_Key_Input_Max_Shaft_Diameter + ' ' + maxConstrainDiameter + ' ' +
                          unit.ShortName;
                keyTypeModelData.ErrorMessagesContainer.AddMessage(message, true, true);
                return false;
            }

            return true;
        }


		/// <summary>
		/// Picks the diameter limits for the chosen parallel-key standard, checks the assembly's
		/// shaft diameter against them and returns CheckDiameter's result. The same limits are
		/// repeated in ParallelKeyShaftMinDiameter and ParallelKeyShaftMaxDiameter, so a change to
		/// one of the three needs the same change in the other two.
		/// </summary>
		internal static bool ParallelKeyShaftDiameterConstrain(KeyTypeModelData keyTypeModelData)
        {
            // Both limits start at 0. Every listed case overwrites them, and the default case
            // returns before they are used.
            var minConstrainDiameter = 0.0;
            var maxConstrainDiameter = 0.0;
            switch (keyTypeModelData.GeneralModelData.StandardForParallelKey)
            {
                case StandardForParallelKey.GOST23360:
                case StandardForParallelKey.ISOR773:
                case StandardForParallelKey.DIN6885_1:
                    minConstrainDiameter = 6.0;
                    maxConstrainDiameter = 500.0;
                        break;
				case StandardForParallelKey.DIN6885_2:
                    minConstrainDiameter = 10.0;
                    maxConstrainDiameter = 170.0;
                        break;
				case StandardForParallelKey.DIN6885_3:
                    minConstrainDiameter = 12.0;
                    maxConstrainDiameter = 150.0;
                        break;
				case StandardForParallelKey.GOST29175:
				case StandardForParallelKey.ISO2491:
                    minConstrainDiameter = 15.0;
                    maxConstrainDiameter = 150.0;
                        break;
				case StandardForParallelKey.GOST10748:
                    minConstrainDiameter = 30.0;
                    maxConstrainDiameter = 500.0;
                        break;
				case StandardForParallelKey.GOST8790:
                    minConstrainDiameter = 22.0;
                    maxConstrainDiameter = 200.0;
                        break;
				// An unlisted standard returns false without adding a message, whereas an
				// out-of-range diameter does record one.
				default:
					return false;
			}
			return CheckDiameter(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, minConstrainDiameter, maxConstrainDiameter, keyTypeModelData);
		}

		/// <summary>
		/// Returns the lower limit for the chosen parallel-key standard. An unlisted standard
		/// throws ArgumentOutOfRangeException rather than returning a default.
		/// </summary>
		internal static double ParallelKeyShaftMinDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForParallelKey)
			{
				case StandardForParallelKey.GOST23360:
				case StandardForParallelKey.ISOR773:
				case StandardForParallelKey.DIN6885_1:
					return 6.0;
				case StandardForParallelKey.DIN6885_2:
					return 10.0;
				case StandardForParallelKey.DIN6885_3:
					return 12.0;
				case StandardForParallelKey.GOST29175:
				case StandardForParallelKey.ISO2491:
					return 15.0;
                case StandardForParallelKey.GOST10748:
                    return 30.0;
                case StandardForParallelKey.GOST8790:
                    return 22.0;
            }
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Returns the upper limits used by ParallelKeyShaftDiameterConstrain. An unlisted standard
		/// throws.
		/// </summary>
		internal static double ParallelKeyShaftMaxDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForParallelKey)
			{
				case StandardForParallelKey.GOST23360:
				case StandardForParallelKey.ISOR773:
				case StandardForParallelKey.DIN6885_1:
					return 500.0;
				case StandardForParallelKey.DIN6885_2:
					return 170.0;
				case StandardForParallelKey.DIN6885_3:
					return 150.0;
				case StandardForParallelKey.GOST29175:
				case StandardForParallelKey.ISO2491:
					return 150.0;
                case StandardForParallelKey.GOST10748:
                    return 500.0;
                case StandardForParallelKey.GOST8790:
                    return 200.0;
            }
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// The minimum is 3 for every listed Woodruff standard. The maximum is 38 for Series1 and
		/// 45 for any other series value. CheckDiameter's result is discarded, so the only effect
		/// is the error message it may record.
		/// </summary>
		internal static void WoodruffKeyShaftDiameterConstrain(KeyTypeModelData keyTypeModelData)
        {
            double minConstrainDiameter = 3;
            double maxConstrainDiameter = 0;
            StandardForWoodruffKey standardForWoodruffKey = keyTypeModelData.GeneralModelData.StandardForWoodruffKey;
            switch (standardForWoodruffKey)
            {
                case StandardForWoodruffKey.GOST24071:
                case StandardForWoodruffKey.ISO3912:
                case StandardForWoodruffKey.DIN6888:
                    if (Equals(keyTypeModelData.AssemblyModelData.WoodruffKeyTypeSeries, WoodruffKeyTypeSeries.Series1))
                    {
                        maxConstrainDiameter = 38;
                    }
                    else
                    {
                        maxConstrainDiameter = 45;
                    }
                    break;
            }

            CheckDiameter(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, minConstrainDiameter, maxConstrainDiameter, keyTypeModelData);
		}

		/// <summary>
		/// Every listed Woodruff standard shares the minimum of 3; others throw.
		/// </summary>
		internal static double WoodruffKeyShaftMinDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForWoodruffKey)
			{
				case StandardForWoodruffKey.GOST24071:
				case StandardForWoodruffKey.ISO3912:
				case StandardForWoodruffKey.DIN6888:
					return 3.0;
			}
			throw new ArgumentOutOfRangeException();
		}

		internal static double WoodruffKeyShaftMaxDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForWoodruffKey)
			{
				case StandardForWoodruffKey.GOST24071:
				case StandardForWoodruffKey.ISO3912:
				case StandardForWoodruffKey.DIN6888:
					// Series1 returns 38 and Series2 returns 45. Any other series value breaks out
					// of the switch and reaches the throw below.
					if (keyTypeModelData.AssemblyModelData.WoodruffKeyTypeSeries == WoodruffKeyTypeSeries.Series1)
                    {
                        return 38.0;
                    }
                    if (keyTypeModelData.AssemblyModelData.WoodruffKeyTypeSeries == WoodruffKeyTypeSeries.Series2)
						{
							return 45.0;
						}
					break;
			}
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Taper limits by standard group are 6–500, 22–230, 10–500 and 22–150. CheckDiameter's
		/// result is discarded, so the recorded message is the only outcome. The same numbers
		/// appear in TaperKeyShaftMinDiameter and TaperKeyShaftMaxDiameter.
		/// </summary>
		internal static void TaperKeyShaftDiameterConstrain(KeyTypeModelData keyTypeModelData)
		{
			double minConstrainDiameter = 0;
			double maxConstrainDiameter = 0;
			switch (keyTypeModelData.GeneralModelData.StandardForTaperKey)
            {
                case StandardForTaperKey.GOST24068:
                case StandardForTaperKey.ISOR774:
                case StandardForTaperKey.DIN6886:
					minConstrainDiameter = 6;
                    maxConstrainDiameter = 500;
                    break;
                case StandardForTaperKey.GOSTR50536:
                case StandardForTaperKey.ISO2492:
                case StandardForTaperKey.DIN6883:
                case StandardForTaperKey.DIN6884:
					minConstrainDiameter = 22;
                    maxConstrainDiameter = 230;
                    break;
                case StandardForTaperKey.DIN6887:
					minConstrainDiameter = 10;
                    maxConstrainDiameter = 500;
                    break;
                case StandardForTaperKey.DIN6881:
                case StandardForTaperKey.DIN6889:
					minConstrainDiameter = 22;
                    maxConstrainDiameter = 150;
                    break;
            }

            CheckDiameter(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, minConstrainDiameter, maxConstrainDiameter, keyTypeModelData);
		}

		/// <summary>
		/// Returns the lower limits matching TaperKeyShaftDiameterConstrain; unlisted standards
		/// throw.
		/// </summary>
		internal static double TaperKeyShaftMinDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForTaperKey)
			{
				case StandardForTaperKey.GOST24068:
				case StandardForTaperKey.ISOR774:
				case StandardForTaperKey.DIN6886:
					return 6;
				case StandardForTaperKey.GOSTR50536:
				case StandardForTaperKey.ISO2492:
				case StandardForTaperKey.DIN6883:
				case StandardForTaperKey.DIN6884:
					return 22;
				case StandardForTaperKey.DIN6887:
					return 10;
				case StandardForTaperKey.DIN6881:
				case StandardForTaperKey.DIN6889:
					return 22;
			}
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Returns the upper limits matching TaperKeyShaftDiameterConstrain; unlisted standards
		/// throw.
		/// </summary>
		internal static double TaperKeyShaftMaxDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForTaperKey)
			{
				case StandardForTaperKey.GOST24068:
				case StandardForTaperKey.ISOR774:
				case StandardForTaperKey.DIN6886:
					return 500;
				case StandardForTaperKey.GOSTR50536:
				case StandardForTaperKey.ISO2492:
				case StandardForTaperKey.DIN6883:
				case StandardForTaperKey.DIN6884:
					return 230;
				case StandardForTaperKey.DIN6887:
					return 500;
				case StandardForTaperKey.DIN6881:
				case StandardForTaperKey.DIN6889:
					return 150;
			}
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Tangential limits are 60–1000 for GOST24069, ISO3117 and DIN271, and 100–1000 for
		/// GOST24070 and DIN268. Only the recorded message signals a failure.
		/// </summary>
		internal static void TangentialKeyShaftDiameterConstrain(KeyTypeModelData keyTypeModelData)
		{
			double minConstrainDiameter = 0;
			double maxConstrainDiameter = 0;
			switch (keyTypeModelData.GeneralModelData.StandardForTangentialKey)
			{
				case StandardForTangentialKey.GOST24069:
				case StandardForTangentialKey.ISO3117:
				case StandardForTangentialKey.DIN271:
					minConstrainDiameter = 60;
                    maxConstrainDiameter = 1000;
                    break;
                case StandardForTangentialKey.GOST24070:
                case StandardForTangentialKey.DIN268:
					minConstrainDiameter = 100;
                    maxConstrainDiameter = 1000;
                    break;
			}
            CheckDiameter(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, minConstrainDiameter, maxConstrainDiameter, keyTypeModelData);
		}

		/// <summary>
		/// The two tangential groups differ in their minimum, while the maximum is 1000 for all
		/// five standards.
		/// </summary>
		internal static double TangentialKeyShaftMinDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForTangentialKey)
            {
                case StandardForTangentialKey.GOST24069:
                case StandardForTangentialKey.ISO3117:
                case StandardForTangentialKey.DIN271:
                    return 60;
                case StandardForTangentialKey.GOST24070:
                case StandardForTangentialKey.DIN268:
					return 100;
			}
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Every listed tangential standard has the same maximum of 1000; DIN268 sits in its own
		/// case with the same value.
		/// </summary>
		internal static double TangentialKeyShaftMaxDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForTangentialKey)
			{
				case StandardForTangentialKey.GOST24069:
				case StandardForTangentialKey.GOST24070:
				case StandardForTangentialKey.ISO3117:
				case StandardForTangentialKey.DIN271:
					return 1000;
				case StandardForTangentialKey.DIN268:
					return 1000;
			}
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Cylindrical limits come from ConstantsForCylindricalKeys instead of literals, so they
		/// are kept in one place and shared with the Min and Max methods below.
		/// </summary>
		internal static void CylindricalKeyShaftDiameterConstrain(KeyTypeModelData keyTypeModelData)
		{
			double minConstrainDiameter = 0;
			double maxConstrainDiameter = 0;
			switch (keyTypeModelData.GeneralModelData.StandardForCylindricalKey)
			{
				case StandardForCylindricalKey.GOST3128:
					minConstrainDiameter = ConstantsForCylindricalKeys.MinShaftDiameterForGOST3128;
					maxConstrainDiameter = ConstantsForCylindricalKeys.MaxShaftDiameterForGOST3128;
					break;
				case StandardForCylindricalKey.GOST12207:
					minConstrainDiameter = ConstantsForCylindricalKeys.MinShaftDiameterForGOST12207;
					maxConstrainDiameter = ConstantsForCylindricalKeys.MaxShaftDiameterForGOST12207;
					break;
            }

            CheckDiameter(keyTypeModelData.AssemblyModelData.ShaftDiameter_shD, minConstrainDiameter, maxConstrainDiameter, keyTypeModelData);
		}

		/// <summary>
		/// Returns the constant that CylindricalKeyShaftDiameterConstrain uses as its lower limit;
		/// unlisted standards throw.
		/// </summary>
		internal static double CylindricalKeyShaftMinDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForCylindricalKey)
			{
				case StandardForCylindricalKey.GOST3128:
					return ConstantsForCylindricalKeys.MinShaftDiameterForGOST3128;
				case StandardForCylindricalKey.GOST12207:
					return ConstantsForCylindricalKeys.MinShaftDiameterForGOST12207;
			}
			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Returns the constant used as the upper limit for the chosen standard; unlisted standards
		/// throw.
		/// </summary>
		internal static double CylindricalKeyShaftMaxDiameter(KeyTypeModelData keyTypeModelData)
		{
			switch (keyTypeModelData.GeneralModelData.StandardForCylindricalKey)
			{
				case StandardForCylindricalKey.GOST3128:
					return ConstantsForCylindricalKeys.MaxShaftDiameterForGOST3128;
				case StandardForCylindricalKey.GOST12207:
					return ConstantsForCylindricalKeys.MaxShaftDiameterForGOST12207;
			}
			throw new ArgumentOutOfRangeException();
		}

		#endregion

		#region Spline graph and form commands

		/// <summary>
		/// Метод нахождения x-ой координаты точки пересечения двух линий:
		/// a) окружность с центром в начале координат и радиусом, равным
		/// диаметру вала;
		/// б) наклонная линия, выходящая из боковой грани шпонки в вал и имеющая угол
		/// наклона относительно горизонтальной стенки паза 15 градусов (ниже по виду)
		/// </summary>
		public static double GetCircleLineIntersectionXValue(double diameter, double length, double facet)
		{
			// The circle is x² + y² = a², where a is the full diameter as the summary states. The
			// line is y = b·x + c. Substituting gives (1 + b²)x² + 2bc·x + c² − a² = 0, whose
			// discriminant is D below.
			double a = diameter;

			// The angle is the 15 degrees from the summary, in radians. The negative tangent makes
			// the line fall as x grows.
			double b = -Math.Tan(0.2617993877991494);
			// The intercept raises the line above half the diameter by (diameter − facet)·tan 15°.
			// When facet equals the diameter, the line starts at height d/2.
			double c = ((diameter / 2) + ((diameter - facet) * Math.Tan(0.2617993877991494)));

			// If D were negative, Math.Sqrt would return NaN and so would the result.
			double D = Math.Pow((2 * b * c), 2) - 4 * (1 + Math.Pow(b, 2)) * (Math.Pow(c, 2) - Math.Pow(a, 2));

			// (2bc − √D)/(2(1 + b²)) is the negated larger root, so subtracting it adds the
			// intersection x, shifted by length/2 − diameter. Example with diameter 10, facet 10
			// and length 30: b ≈ −0.26795, c = 5, D ≈ 328.72, √D ≈ 18.131, x ≈ 9.708, so the
			// result is 15 − 10 + 9.708 ≈ 14.708.
			return (length / 2) - diameter - (2 * b * c - Math.Sqrt(D)) / (2 * (1 + Math.Pow(b, 2)));
		}

		/// <summary>
		/// Метод нахождения y-ой координаты точки пересечения двух линий:
		/// a) окружность с центром в начале координат и радиусом, равным
		/// диаметру вала;
		/// б) наклонная линия, выходящая из боковой грани шпонки в вал и имеющая угол
		/// наклона относительно горизонтальной стенки паза 15 градусов (ниже по виду)
		/// </summary>
		public static double GetCircleLineIntersectionYValue(double diameter, double facet)
		{
			// Repeats the a, b, c and D of the x-coordinate method. Both must change together so
			// that the two coordinates describe the same point.
			double a = diameter;

			double b = -Math.Tan(0.2617993877991494);
			double c = ((diameter / 2) + ((diameter - facet) * Math.Tan(0.2617993877991494)));

			double D = Math.Pow((2 * b * c), 2) - 4 * (1 + Math.Pow(b, 2)) * (Math.Pow(c, 2) - Math.Pow(a, 2));

			// Negating gives the larger root, the same x that the x-coordinate method adds.
			double xValue = -((2 * b * c - Math.Sqrt(D)) / (2 * (1 + Math.Pow(b, 2))));

			// The line's height at that x is subtracted from half the diameter. With diameter 10
			// and facet 10, x ≈ 9.708 gives y ≈ 5 − 0.26795·9.708 ≈ 2.399, and the method returns
			// 5 − 2.399 ≈ 2.601.
			return (diameter / 2) - (b * xValue + c);
		}

		#endregion

		#region Геометрия шпонки
		/// <summary>
		/// Метод расчета ширины тангенциальной шпонки в зависимости от стандарта, условий работы и
		/// диаметра вала
		/// </summary>
		public static double GetTangentialKeyWidth(StandardForTangentialKey standardForTangentialKey, bool areConditionsSevere, double shaftDiameter)
		{
			// The empty 0×0 table is the fallback for an unlisted standard. The second switch has
			// the same cases, so such a standard never reads it and the width stays 0.
			double[,] tangentialTable = new double[0, 0];

			switch (standardForTangentialKey)
			{
				case StandardForTangentialKey.GOST24069:
				case StandardForTangentialKey.ISO3117:
					// GOST24069 and ISO3117 share the Gost24069 table from the StandardTables
					// singleton.
					tangentialTable = StandardTables.Instance.Gost24069;
					break;
				case StandardForTangentialKey.GOST24070:
					tangentialTable = StandardTables.Instance.Gost24070;
					break;
				case StandardForTangentialKey.DIN268:
					tangentialTable = StandardTables.Instance.Din268;
					break;
				case StandardForTangentialKey.DIN271:
					tangentialTable = StandardTables.Instance.Din271;
					break;
			}

			var width = 0.0;
			int indexRow = 0;
			// Each branch has two regimes. Up to a shaft diameter of 630 the width is looked up in
			// the table. Above 630 it is a rounded multiple of the diameter: 0.068·d to a whole
			// number for GOST24069/ISO3117, and 0.1·d and 0.07·d to one decimal for
			// DIN268/GOST24070 and DIN271. Example with d = 700: 47.6 rounds to 48, 0.1·d gives 70
			// and 0.07·d gives 49.
			switch (standardForTangentialKey)
			{
				case StandardForTangentialKey.GOST24069:
				case StandardForTangentialKey.ISO3117:
					// For GOST24069 and ISO3117, severe conditions override both regimes: the
					// width is 0.1·d rounded to a whole number, e.g. 25 for d = 250. Math.Round
					// without a mode rounds an exact midpoint to the even neighbour.
					if ((standardForTangentialKey == StandardForTangentialKey.GOST24069 
                     || standardForTangentialKey == StandardForTangentialKey.ISO3117) 
                     && areConditionsSevere)
						width = Math.Round(0.1 * shaftDiameter,0);
					else if (shaftDiameter <= 630)
					{
						// A linear scan finds the first row i with table[i,0] ≤ d < table[i+1,0],
						// which needs the rows sorted by ascending diameter. Example with rows at
						// 100 and 110: d = 105 stops at the 100 row, the equality test below
						// fails, and the 110 row supplies the width.
						for (int i = 0; i < tangentialTable.GetLength(0) - 1; i++)
						{
							if (tangentialTable[i, 0] <= shaftDiameter && tangentialTable[i + 1, 0] > shaftDiameter)
							{
								indexRow = i;
								break;
							}
						}
						// No pair brackets a diameter equal to the last row, so that row is taken here.
						if (Utilities.DoublesAreEqual(shaftDiameter, tangentialTable[tangentialTable.GetLength(0) - 1, 0])) indexRow = tangentialTable.GetLength(0) - 1;

						// An exact row match takes that row's width. Otherwise the next row up is
						// taken, which rounds up to the larger tabulated diameter. If no row
						// brackets the diameter and it is not the last row, indexRow stays 0 and
						// row 1 is used.
						if (Utilities.DoublesAreEqual(shaftDiameter, tangentialTable[indexRow, 0]))
							width = tangentialTable[indexRow, 1];
						else
							width = tangentialTable[indexRow + 1, 1];
					}
					else
						width = Math.Round(0.068 * shaftDiameter,0);
					break;

				case StandardForTangentialKey.DIN268:
				case StandardForTangentialKey.GOST24070:
					if (shaftDiameter <= 630)
					{
						// The same bracketing search as the first branch, on the Gost24070 or
						// Din268 table.
						for (int i = 0; i < tangentialTable.GetLength(0) - 1; i++)
						{
							if (tangentialTable[i, 0] <= shaftDiameter && tangentialTable[i + 1, 0] > shaftDiameter)
							{
								indexRow = i;
								break;
							}
						}
						// No pair brackets a diameter equal to the last row, so that row is taken here.
						if (Utilities.DoublesAreEqual(shaftDiameter, tangentialTable[tangentialTable.GetLength(0) - 1, 0])) indexRow = tangentialTable.GetLength(0) - 1;

						// An exact diameter takes its own row's width; otherwise the row above
						// supplies it, as in the first branch.
						if (Utilities.DoublesAreEqual(shaftDiameter, tangentialTable[indexRow, 0]))
							width = tangentialTable[indexRow, 1];
						else
							width = tangentialTable[indexRow + 1, 1];
					}
					else
						width = Math.Round(0.1 * shaftDiameter, 1);
					break;
				case StandardForTangentialKey.DIN271:
					if (shaftDiameter <= 630)
					{
						// The same bracketing search on the Din271 table.
						for (int i = 0; i < tangentialTable.GetLength(0) - 1; i++)
						{
							if (tangentialTable[i, 0] <= shaftDiameter && tangentialTable[i + 1, 0] > shaftDiameter)
							{
								indexRow = i;
								break;
							}
						}
						// No pair brackets a diameter equal to the last row, so that row is taken here.
						if (Utilities.DoublesAreEqual(shaftDiameter, tangentialTable[tangentialTable.GetLength(0) - 1, 0])) indexRow = tangentialTable.GetLength(0) - 1;

						if (Utilities.DoublesAreEqual(shaftDiameter, tangentialTable[indexRow, 0]))
							width = tangentialTable[indexRow, 1];
						else
							width = tangentialTable[indexRow + 1, 1];
					}
					else
						width = Math.Round(0.07 * shaftDiameter,1);
					break;
			}


			// A standard outside the four handled cases returns 0.
			return width;
		}

		/// <summary>
		/// Метод получения угла наклона при рассчетной величине длины шпонки
		/// </summary>
		public static double GetAngleDeviation(double length)
		{
			// Scans the AT_Alpha10 rows for the one whose half-open interval (column 0, column 1]
			// contains the length and returns that row's column 2. A length equal to a row's lower
			// bound belongs to the row before it. The first matching row wins, and 0 is returned
			// when none matches, e.g. for a length at or below the first lower bound.
			for (int i = 0; i < KeysCommonConstants.AT_Alpha10.GetLength(0); i++)
			{
				if (length > KeysCommonConstants.AT_Alpha10[i, 0] && length <= KeysCommonConstants.AT_Alpha10[i, 1])
				{
					return (KeysCommonConstants.AT_Alpha10[i, 2]);
				}
			}

			return 0;
		}

		/// <summary>
		/// Расчет величины констутивного уклона клина в долях (0,5, 0,2, 0,1)
		/// </summary>
		public static double GetSlope(double angle)
		{
			// Converts degrees to radians through Utilities.ToRadians and returns the cotangent:
			// 45 gives 1, and smaller angles give larger values. An angle of 0 makes the tangent
			// 0, so the division yields positive infinity.
			return 1 / Math.Tan(Utilities.ToRadians(angle));
		}

		/// <summary>
		/// Расчет угла в градусах по величине уклона
		/// </summary>
		public static double GetAngleFromSlope(double slope)
		{
			// Inverse of GetSlope for angles between 0 and 90: atan(1/slope) in degrees, so
			// GetAngleFromSlope(GetSlope(a)) returns a up to rounding. A slope of 1 gives 45; a
			// slope of 0 gives 1/0 = infinity and an angle of 90.
			return Utilities.ToDegrees(Math.Atan(1 / slope));
		}

		/// <summary>
		/// Метод расчета бокового смещения паза цилиндрической шпонки в зависимости от диаметра вала и диаметра цилиндрической шпонки
		/// </summary>
		public static double GetCylindricalKeywayLateralOffset(double shaftDiameter, double keyDiameter)
			{
				// The two d/2 terms cancel, leaving (√(d² − k²) − k)/2. Example with d = 40 and k
				// = 8: √1536 ≈ 39.19, minus 8 is 31.19, halved ≈ 15.60. A key diameter larger than
				// the shaft diameter makes the square root, and the result, NaN.
				return shaftDiameter / 2 + ((Math.Sqrt(Math.Pow(shaftDiameter, 2) - Math.Pow(keyDiameter, 2)) / 2) - (keyDiameter / 2)) - (shaftDiameter / 2);
			}
        #endregion
    }
}
