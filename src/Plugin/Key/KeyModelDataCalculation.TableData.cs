/*
 * Turns one row of a key standard's data table into a TXTTableData record of key, keyway and bore
 * dimensions for a key joint. GetTableData decides how that row is found. When the gauge is not
 * chosen manually and at least one keyway is to be created, it passes the shaft diameter, the
 * standard's table from StandardTables.Instance and a Woodruff series to the diameter-based
 * GetTXTTableData overload. Otherwise it takes the OrdinalNumber of the chosen gauge and passes it
 * as a row index to the row-based GetTXTTableData. That method copies cells column by column,
 * using a different column layout for each key type and for several standards, and fills some
 * fields with fixed values. Callers must expect either a null result or an object that was never
 * filled.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace TFlex.Gears.Plugin.Key
{
    partial class KeyModelDataCalculation
    {
        /// <summary>
        /// Builds the record from row numOfEntry of dataMatrixFromStandard. The matrix must contain
        /// that row and every column the chosen branch reads, or the array access throws
        /// IndexOutOfRangeException. Column meaning depends on the key type and standard in
        /// typeModelData, so one matrix yields different fields under different settings. A
        /// Tangential key matches no case and gets the object as constructed, with nothing copied.
        /// </summary>
        public static TXTTableData GetTXTTableData(int numOfEntry, KeyTypeModelData typeModelData, double[,] dataMatrixFromStandard)
        {
            // Created before the range check so that every path returns a non-null object.
            TXTTableData txtTableData = new TXTTableData();

            // A negative row index returns the unfilled record instead of indexing the array; an
            // index past the last row is not checked here.
            if (numOfEntry < 0)
            {
                return txtTableData;
            }

            switch (typeModelData.GeneralModelData.KeyType)
            {
                // Parallel layout: columns 2 and 3 hold width and height, 4 and 5 the lower and
                // upper key edge facet limits, 6 and 7 the shortest and longest length.
                case KeyType.Parallel:
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[numOfEntry, 2];
                    txtTableData.KeyHeightTableData = dataMatrixFromStandard[numOfEntry, 3];
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 5];
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 4];
                    txtTableData.KeyLongestLengthTableData = dataMatrixFromStandard[numOfEntry, 7];
                    txtTableData.KeyShortestLengthTableData = dataMatrixFromStandard[numOfEntry, 6];

                    // Bore sizes d3, d4, t3 and d5 are read only for the DIN 6885 and GOST 8790
                    // variants below, each with its own column order. Other parallel standards
                    // leave them at the object's defaults. KeyFootFacetHeight, d6 and t4 are set
                    // only in this DIN6885_1 branch.
                    if (typeModelData.GeneralModelData.StandardForParallelKey == StandardForParallelKey.DIN6885_1)
                    {
                        // Forms Type11, Type12 and Type13 take a foot facet height from column 14;
                        // every other form gets 0.
                        if (typeModelData.KeyModelData.KeyFormType == KeyFormType.Type11 ||
                                typeModelData.KeyModelData.KeyFormType == KeyFormType.Type12 ||
                                typeModelData.KeyModelData.KeyFormType == KeyFormType.Type13)
                        {
                            txtTableData.KeyFootFacetHeight = dataMatrixFromStandard[numOfEntry, 14];
                        }
                        else
                        {
                            txtTableData.KeyFootFacetHeight = 0;
                        }

                        // In DIN6885_1 the bore block spans columns 16 to 21, with the threaded
                        // bore d5 at 18 placed between d4 and the blind bore d6.
                        txtTableData.KeyBoreMainDiameter_d3 = dataMatrixFromStandard[numOfEntry, 16];
                        txtTableData.KeyBoreBoltHeadDiameter_d4 = dataMatrixFromStandard[numOfEntry, 17];
                        txtTableData.KeyBoreBoltHeadHeight_t3 = dataMatrixFromStandard[numOfEntry, 20];
                        txtTableData.KeyThreadedBoreDiameter_d5 = dataMatrixFromStandard[numOfEntry, 18];
                        txtTableData.KeyBlindBoreDiameter_d6 = dataMatrixFromStandard[numOfEntry, 19];
                        txtTableData.KeyBlindBoreHeight_t4 = dataMatrixFromStandard[numOfEntry, 21];
                    }

                    // DIN6885_2 reads the bore block from columns 15 to 18 and reads no blind bore
                    // values.
                    if (typeModelData.GeneralModelData.StandardForParallelKey == StandardForParallelKey.DIN6885_2)
                    {
                        txtTableData.KeyBoreMainDiameter_d3 = dataMatrixFromStandard[numOfEntry, 15];
                        txtTableData.KeyBoreBoltHeadDiameter_d4 = dataMatrixFromStandard[numOfEntry, 16];
                        txtTableData.KeyBoreBoltHeadHeight_t3 = dataMatrixFromStandard[numOfEntry, 18];
                        txtTableData.KeyThreadedBoreDiameter_d5 = dataMatrixFromStandard[numOfEntry, 17];
                    }

                    // DIN6885_3 orders the same four values differently: d4 at 15, d5 at 16, d3 at
                    // 17 and t3 at 19.
                    if (typeModelData.GeneralModelData.StandardForParallelKey == StandardForParallelKey.DIN6885_3)
                    {
                        txtTableData.KeyBoreMainDiameter_d3 = dataMatrixFromStandard[numOfEntry, 17];
                        txtTableData.KeyBoreBoltHeadDiameter_d4 = dataMatrixFromStandard[numOfEntry, 15];
                        txtTableData.KeyBoreBoltHeadHeight_t3 = dataMatrixFromStandard[numOfEntry, 19];
                        txtTableData.KeyThreadedBoreDiameter_d5 = dataMatrixFromStandard[numOfEntry, 16];
                    }

                    // GOST8790 puts d5 first, at column 14, followed by d3, d4 and t3 at columns
                    // 15 to 17.
                    if (typeModelData.GeneralModelData.StandardForParallelKey == StandardForParallelKey.GOST8790)
                    {
                        txtTableData.KeyBoreMainDiameter_d3 = dataMatrixFromStandard[numOfEntry, 15];
                        txtTableData.KeyBoreBoltHeadDiameter_d4 = dataMatrixFromStandard[numOfEntry, 16];
                        txtTableData.KeyBoreBoltHeadHeight_t3 = dataMatrixFromStandard[numOfEntry, 17];
                        txtTableData.KeyThreadedBoreDiameter_d5 = dataMatrixFromStandard[numOfEntry, 14];
                    }

                    // Parallel keys get zero head height and zero offset. Their keyway edge facet
                    // limits come from columns 12 (lower) and 13 (upper).
                    txtTableData.KeyHeadHeight = 0;
                    txtTableData.KeyWhitneyOffset = 0;
                    txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 13];
                    txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 12];

                    // Shaft depth t2 and its upper tolerance come from columns 8 and 9, and hub
                    // depth t1 and its upper tolerance from columns 10 and 11. Both lower
                    // tolerances are fixed at 0, so each depth has a one-sided tolerance: t2 = 4
                    // with +0.2 allows 4 to 4.2.
                    txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[numOfEntry, 8];
                    txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = dataMatrixFromStandard[numOfEntry, 9];
                    txtTableData.ShaftKeywayHeightLowerToleranceTableData_t2 = 0;

                    txtTableData.HubKeywayHeightTableData_t1 = dataMatrixFromStandard[numOfEntry, 10];
                    txtTableData.HubKeywayHeightUpperToleranceTableData_t1 = dataMatrixFromStandard[numOfEntry, 11];
                    txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = 0;

                    break;

                // The Woodruff layout differs: width is in column 4, height in 5, key diameter in
                // 6, and the edge facet limits in 7 and 8. No shortest length is read.
                case KeyType.Woodruff:
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[numOfEntry, 4];
                    txtTableData.KeyHeightTableData = dataMatrixFromStandard[numOfEntry, 5];
                    txtTableData.KeyDiameterTableData = dataMatrixFromStandard[numOfEntry, 6];
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 8];
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 7];
                    // The longest length is a fixed 160 and is not read from the table.
                    txtTableData.KeyLongestLengthTableData = 160;
                    txtTableData.KeyFootFacetHeight = 0;
                    // The offset is 20% of the key height, rounded to one decimal: a height of 7.5
                    // gives 1.5, and a height of 3.7 gives 0.74, which rounds to 0.7.
                    txtTableData.KeyWhitneyOffset = Math.Round(0.2 * txtTableData.KeyHeightTableData, 1);

                    // Keyway width tolerances are constants chosen by the fit, not table columns.
                    // A TypeOfFit value other than these three leaves all four at their defaults.
                    switch (typeModelData.GeneralModelData.TypeOfFit)
                    {
                        case TypeOfFit.Free:
                            txtTableData.ShaftKeywayWidthUpperToleranceTableData = 0.043;
                            txtTableData.ShaftKeywayWidthLowerToleranceTableData = 0;
                            txtTableData.HubKeywayWidthUpperToleranceTableData = 0.12;
                            txtTableData.HubKeywayWidthLowerToleranceTableData = 0.05;
                            break;

                        case TypeOfFit.Normal:
                            txtTableData.ShaftKeywayWidthUpperToleranceTableData = 0;
                            txtTableData.ShaftKeywayWidthLowerToleranceTableData = -0.043;
                            txtTableData.HubKeywayWidthUpperToleranceTableData = 0.021;
                            txtTableData.HubKeywayWidthLowerToleranceTableData = -0.021;
                            break;

                        case TypeOfFit.Close:
                            txtTableData.ShaftKeywayWidthUpperToleranceTableData = -0.018;
                            txtTableData.ShaftKeywayWidthLowerToleranceTableData = -0.061;
                            txtTableData.HubKeywayWidthUpperToleranceTableData = -0.018;
                            txtTableData.HubKeywayWidthLowerToleranceTableData = -0.061;
                            break;
                    }

                    // For every Woodruff standard the keyway edge facet limits come from columns
                    // 13 (lower) and 14 (upper).
                    txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 14];
                    txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 13];

                    // DIN6888 tables hold two shaft depths: column 9 for row A and column 10 for
                    // the other row, which moves t2's upper tolerance to column 11. Other Woodruff
                    // standards read t2 and its tolerance from columns 9 and 10.
                    if (typeModelData.GeneralModelData.StandardForWoodruffKey == StandardForWoodruffKey.DIN6888)
                    {
                        if (typeModelData.AssemblyModelData.DIN6888KeyRow == DIN6888KeyRow.A)
                        {
                            txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[numOfEntry, 9];
                        }
                        else
                        {
                            txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[numOfEntry, 10];
                        }

                        txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = dataMatrixFromStandard[numOfEntry, 11];
                    }
                    else
                    {
                        txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[numOfEntry, 9];
                        txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = dataMatrixFromStandard[numOfEntry, 10];
                    }

                    // Woodruff keyway depths always get a lower tolerance of 0.
                    txtTableData.ShaftKeywayHeightLowerToleranceTableData_t2 = 0;

                    // Hub depth follows the same split by row as the shaft. DIN6888 reads t1 from
                    // column 12 or 13 and its tolerance from 14; other standards read columns 11
                    // and 12.
                    if (typeModelData.GeneralModelData.StandardForWoodruffKey == StandardForWoodruffKey.DIN6888)
                    {
                        if (typeModelData.AssemblyModelData.DIN6888KeyRow == DIN6888KeyRow.A)
                        {
                            txtTableData.HubKeywayHeightTableData_t1 = dataMatrixFromStandard[numOfEntry, 12];
                        }
                        else
                        {
                            txtTableData.HubKeywayHeightTableData_t1 = dataMatrixFromStandard[numOfEntry, 13];
                        }
                        txtTableData.HubKeywayHeightUpperToleranceTableData_t1 = dataMatrixFromStandard[numOfEntry, 14];
                    }
                    else
                    {
                        txtTableData.HubKeywayHeightTableData_t1 = dataMatrixFromStandard[numOfEntry, 11];
                        txtTableData.HubKeywayHeightUpperToleranceTableData_t1 = dataMatrixFromStandard[numOfEntry, 12];
                    }

                    txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = 0;

                    break;

                // Taper keys reuse the parallel layout for columns 2 to 7 (width, height, edge
                // facet limits, lengths) and always get a foot facet height of 0.
                case KeyType.Taper:
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[numOfEntry, 2];
                    txtTableData.KeyHeightTableData = dataMatrixFromStandard[numOfEntry, 3];
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 5];
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 4];
                    txtTableData.KeyLongestLengthTableData = dataMatrixFromStandard[numOfEntry, 7];
                    txtTableData.KeyShortestLengthTableData = dataMatrixFromStandard[numOfEntry, 6];

                    txtTableData.KeyFootFacetHeight = 0;

                    // Head height is 0 for DIN6886. DIN6881 and DIN6889 read it from column 13 and
                    // also read the foot radius from column 15; all other taper standards read
                    // column 14. FootRadius is set only in that middle branch.
                    if (typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6886)
                    {
                        txtTableData.KeyHeadHeight = 0;
                    }

                    else if (typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6881 ||
                        typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6889)
                    {
                        txtTableData.KeyHeadHeight = dataMatrixFromStandard[numOfEntry, 13];
                        txtTableData.FootRadius = dataMatrixFromStandard[numOfEntry, 15];
                    }
                    else
                    {
                        txtTableData.KeyHeadHeight = dataMatrixFromStandard[numOfEntry, 14];
                    }

                    txtTableData.KeyWhitneyOffset = 0;

                    // DIN6881 and DIN6889 tables are laid out differently from the other taper
                    // tables, so this same two-way check recurs for the keyway edge facets, the
                    // shaft depth and the hub depth. Keyway edge facets use columns 10 and 11 for
                    // those two standards and 12 and 13 for the rest.
                    if (typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6881 ||
                        typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6889)
                    {
                        txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 11];
                        txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 10];
                    }
                    else
                    {
                        txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 13];
                        txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 12];
                    }

                    if (typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6881 ||
                        typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6889)
                    {
                        // For DIN6881 and DIN6889 the shaft keyway depth is 0, and the hub takes
                        // the depth and tolerance from columns 8 and 9 instead.
                        txtTableData.ShaftKeywayHeightTableData_t2 = 0;
                    }
                    else
                    {
                        // Other taper tables keep the shaft depth in column 8, as the parallel
                        // layout does.
                        txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[numOfEntry, 8];
                    }

                    // Column 9 is read here in both branches, so under DIN6881 and DIN6889 the
                    // shaft and the hub share the upper tolerance from column 9.
                    txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = dataMatrixFromStandard[numOfEntry, 9];
                    txtTableData.ShaftKeywayHeightLowerToleranceTableData_t2 = 0;
                    
                    if (typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6881 ||
                        typeModelData.GeneralModelData.StandardForTaperKey == StandardForTaperKey.DIN6889)
                    {
                        txtTableData.HubKeywayHeightTableData_t1 = dataMatrixFromStandard[numOfEntry, 8];
                        txtTableData.HubKeywayHeightUpperToleranceTableData_t1 = dataMatrixFromStandard[numOfEntry, 9];
                        txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = 0;
                    }
                    else
                    {
                        // Other taper standards read hub depth and tolerance from columns 10 and
                        // 11, after the shaft's columns 8 and 9.
                        txtTableData.HubKeywayHeightTableData_t1 = dataMatrixFromStandard[numOfEntry, 10];
                        txtTableData.HubKeywayHeightUpperToleranceTableData_t1 = dataMatrixFromStandard[numOfEntry, 11];
                        txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = 0;
                    }

                    break;

                // Column 0 supplies both width and height, and column 1 supplies both edge facet
                // limits.
                case KeyType.Cylindrical:
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[numOfEntry, 0];
                    txtTableData.KeyHeightTableData = dataMatrixFromStandard[numOfEntry, 0];
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 1];
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 1];

                    // Only GOST12207 reads the extra data: an alternative edge facet from column
                    // 4, and bore sizes and thread length from columns 6 to 10. Column 6 is reused
                    // for d3, d5 and d6.
                    if (typeModelData.GeneralModelData.StandardForCylindricalKey == StandardForCylindricalKey.GOST12207)
                    {
                        txtTableData.KeyEdgeAlternativeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 4];
                        txtTableData.KeyEdgeAlternativeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 4];
                        // The planar offset is column 0 minus column 11; for example, 10 minus 8.5
                        // gives 1.5.
                        txtTableData.KeyPlanarOffset = dataMatrixFromStandard[numOfEntry, 0] - dataMatrixFromStandard[numOfEntry, 11];
                        txtTableData.KeyBoreMainDiameter_d3 = dataMatrixFromStandard[numOfEntry, 6];
                        txtTableData.KeyBoreBoltHeadDiameter_d4 = dataMatrixFromStandard[numOfEntry, 7];
                        txtTableData.KeyBoreBoltHeadHeight_t3 = dataMatrixFromStandard[numOfEntry, 10];
                        txtTableData.KeyThreadedBoreDiameter_d5 = dataMatrixFromStandard[numOfEntry, 6];
                        txtTableData.KeyBlindBoreDiameter_d6 = dataMatrixFromStandard[numOfEntry, 6];
                        txtTableData.KeyBlindBoreHeight_t4 = dataMatrixFromStandard[numOfEntry, 9];
                        txtTableData.KeyThreadedBoreThreadLength = dataMatrixFromStandard[numOfEntry, 8];

                        // Type4 replaces both edge facet limits taken from column 1 with column 5.
                        // This must stay after those earlier assignments so that its values are
                        // the ones kept.
                        if (typeModelData.KeyModelData.KeyFormType == KeyFormType.Type4)
                        {
                            txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[numOfEntry, 5];
                            txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[numOfEntry, 5];
                        }

                        
                    }

                    // Every cylindrical standard gets a longest length fixed at 160, a shortest
                    // length from column 2, no foot facet and no offset.
                    txtTableData.KeyLongestLengthTableData = 160;
                    txtTableData.KeyShortestLengthTableData = dataMatrixFromStandard[numOfEntry, 2];
                    txtTableData.KeyFootFacetHeight = 0;
                    txtTableData.KeyWhitneyOffset = 0;
                    break;
            }

            // For a Tangential key, which has no case above, this is the object exactly as
            // constructed.
            return txtTableData;
        }


        /// <summary>
        /// Selects the standard table for the key type and standard in keyTypeModelData and returns
        /// its data, found either from the shaft diameter or from the chosen gauge. Returns null
        /// when the key type or standard has no matching case, and always returns null for
        /// Tangential keys in the gauge path.
        /// </summary>
        public static TXTTableData GetTableData(KeyTypeModelData keyTypeModelData, TFlex.Gears.Plugin.KeyJoints.KeyJointInput keyJointInput)
        {
            // Stays null unless a case below assigns it, so callers must handle a null result.
            TXTTableData txtTableData = null;
            double currentDiameter = 0;
            
            //Если размер не введен, то получаем параметры шпонки для детали
            if (!keyTypeModelData.AssemblyModelData.IsKeyGaugeSelectionManual &&
                (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated ||
                    keyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated))
            {
                    // Diameter path: runs only when the gauge is not chosen manually and at least
                    // one keyway is to be created. Every other combination, including a manual
                    // choice, goes to the gauge path below.
                    switch (keyTypeModelData.GeneralModelData.KeyType)
                    {
                        case KeyType.Parallel:
                            // Parallel keys take the diameter from
                            // keyTypeModelData.AssemblyModelData; the other key types read it from
                            // their own section of keyJointInput.
                            currentDiameter = keyTypeModelData.AssemblyModelData.ShaftDiameter_shD;

                            // A parallel standard that is not listed in this switch leaves the
                            // result null.
                            switch (keyTypeModelData.GeneralModelData.StandardForParallelKey)
                            {
                                case StandardForParallelKey.GOST23360:
                                    // Non-Woodruff calls always pass Series1; only the Woodruff
                                    // cases forward a chosen series.
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost23360, 
                                        WoodruffKeyTypeSeries.Series1);
                                    break;
                                case StandardForParallelKey.ISOR773:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.IsoR773,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                                case StandardForParallelKey.DIN6885_1:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din6885,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                                case StandardForParallelKey.DIN6885_2:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din6885_2,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                                case StandardForParallelKey.DIN6885_3:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din6885_3,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                                case StandardForParallelKey.GOST10748:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost10748,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                                // GOST29175 and ISO2491 share one table; several taper and
                                // tangential standards below are paired in the same way.
                                case StandardForParallelKey.GOST29175:
                                case StandardForParallelKey.ISO2491:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost29175,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                                case StandardForParallelKey.GOST8790:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost8790,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                            }
                            break;

                        case KeyType.Woodruff:
                            currentDiameter = keyJointInput.Woodruff.Assembly.ShaftDiameter;

                            switch (keyTypeModelData.GeneralModelData.StandardForWoodruffKey)
                            {
                                case StandardForWoodruffKey.GOST24071:
                                case StandardForWoodruffKey.ISO3912:
                                    // Woodruff lookups forward the series set in AssemblyModelData
                                    // instead of Series1.
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost24071,
        keyTypeModelData.AssemblyModelData.WoodruffKeyTypeSeries);
                                    break;

                                case StandardForWoodruffKey.DIN6888:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din6888,
        keyTypeModelData.AssemblyModelData.WoodruffKeyTypeSeries);
                                    break;
                            }
                            break;

                        case KeyType.Taper:
                            currentDiameter = keyJointInput.Taper.Assembly.ShaftDiameter;

                            switch (keyTypeModelData.GeneralModelData.StandardForTaperKey)
                            {
                                case StandardForTaperKey.GOST24068:
                                case StandardForTaperKey.ISOR774:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost24068,
        WoodruffKeyTypeSeries.Series1);
                                    break;

                                // DIN6883 and DIN6884 both read the Din6884 table, and DIN6881 and
                                // DIN6889 both read Din6889. The row-based method treats only
                                // DIN6881/DIN6889 and DIN6886 specially when choosing columns.
                                case StandardForTaperKey.DIN6883:
                                case StandardForTaperKey.DIN6884:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din6884,
        WoodruffKeyTypeSeries.Series1);
                                    break;

                                case StandardForTaperKey.DIN6886:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din6886,
        WoodruffKeyTypeSeries.Series1);
                                    break;

                                case StandardForTaperKey.DIN6887:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din6887,
        WoodruffKeyTypeSeries.Series1);
                                    break;

                                case StandardForTaperKey.DIN6881:
                                case StandardForTaperKey.DIN6889:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din6889,
        WoodruffKeyTypeSeries.Series1);
                                    break;

                                case StandardForTaperKey.GOSTR50536:
                                case StandardForTaperKey.ISO2492:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.GostR50536,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                            }
                            break;

                        // Tangential keys get a table lookup only in this path; the gauge path
                        // returns null for them, and the row-based GetTXTTableData has no
                        // Tangential case.
                        case KeyType.Tangential:
                            currentDiameter = keyJointInput.Tangential.Assembly.ShaftDiameter;

                            switch (keyTypeModelData.GeneralModelData.StandardForTangentialKey)
                            {
                                case StandardForTangentialKey.GOST24069:
                                case StandardForTangentialKey.ISO3117:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost24069,
        WoodruffKeyTypeSeries.Series1);
                                    break;

                                case StandardForTangentialKey.GOST24070:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost24070,
        WoodruffKeyTypeSeries.Series1);
                                    break;

                                case StandardForTangentialKey.DIN268:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din268,
        WoodruffKeyTypeSeries.Series1);
                                    break;

                                case StandardForTangentialKey.DIN271:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Din271,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                            }
                            break;

                        case KeyType.Cylindrical:
                            currentDiameter = keyJointInput.Cylindrical.Assembly.ShaftDiameter;

                            switch (keyTypeModelData.GeneralModelData.StandardForCylindricalKey)
                            {
                                case StandardForCylindricalKey.GOST3128:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost3128,
        WoodruffKeyTypeSeries.Series1);
                                    break;

                                case StandardForCylindricalKey.GOST12207:
                                    txtTableData = GetTXTTableData(currentDiameter, keyTypeModelData, StandardTables.Instance.Gost12207,
        WoodruffKeyTypeSeries.Series1);
                                    break;
                            }
                            break;

                        // Any key type outside the five listed gives null.
                        default:
                            txtTableData = null;
                            break;
                    }
            }
            else
            {
                //Размер по выбранному типоразмеру
                switch (keyTypeModelData.GeneralModelData.KeyType)
                {
                    // Gauge path: entry GaugeNumber of the key type's AvailableGauges supplies an
                    // OrdinalNumber, which becomes the row index into the standard table.
                    // ElementAt throws ArgumentOutOfRangeException when GaugeNumber is negative or
                    // past the end of the list.
                    case KeyType.Parallel:

                        switch (keyTypeModelData.GeneralModelData.StandardForParallelKey)
                        {
                            case StandardForParallelKey.GOST23360:
                                // GaugeNumber indexes AvailableGauges while OrdinalNumber indexes
                                // the table, so the two need not match: GaugeNumber 0 with
                                // OrdinalNumber 5 reads table row 5.
                                txtTableData = GetTXTTableData(keyJointInput.ParallelKey.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Gost23360);
                                break;
                            case StandardForParallelKey.ISOR773:
                                txtTableData = GetTXTTableData(keyJointInput.ParallelKey.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.IsoR773);
                                break;
                            case StandardForParallelKey.DIN6885_1:
                                txtTableData = GetTXTTableData(keyJointInput.ParallelKey.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Din6885);
                                break;
                            case StandardForParallelKey.DIN6885_2:
                                txtTableData = GetTXTTableData(keyJointInput.ParallelKey.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Din6885_2);
                                break;
                            case StandardForParallelKey.DIN6885_3:
                                txtTableData = GetTXTTableData(keyJointInput.ParallelKey.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Din6885_3);
                                break;
                            case StandardForParallelKey.GOST10748:
                                txtTableData = GetTXTTableData(keyJointInput.ParallelKey.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Gost10748);
                                break;
                            case StandardForParallelKey.GOST29175:
                            case StandardForParallelKey.ISO2491:
                                txtTableData = GetTXTTableData(keyJointInput.ParallelKey.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Gost29175);
                                break;
                            case StandardForParallelKey.GOST8790:
                                txtTableData = GetTXTTableData(keyJointInput.ParallelKey.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.ParallelKey.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Gost8790);
                                break;
                        }
                        break;

                    // Woodruff gauges read the Gost24071 table for both GOST24071 and ISO3912, and
                    // the Din6888 table for DIN6888.
                    case KeyType.Woodruff:
                        switch (keyTypeModelData.GeneralModelData.StandardForWoodruffKey)
                        {
                            case StandardForWoodruffKey.GOST24071:
                            case StandardForWoodruffKey.ISO3912:
                                txtTableData = GetTXTTableData(keyJointInput.Woodruff.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Woodruff.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Gost24071);
                                break;

                            case StandardForWoodruffKey.DIN6888:
                                txtTableData = GetTXTTableData(keyJointInput.Woodruff.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Woodruff.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Din6888);
                                break;
                        }
                        break;

                    // Taper standards map to tables exactly as in the diameter path, so both paths
                    // read the same column layout.
                    case KeyType.Taper:
                        switch (keyTypeModelData.GeneralModelData.StandardForTaperKey)
                        {
                            case StandardForTaperKey.GOST24068:
                            case StandardForTaperKey.ISOR774:
                                txtTableData = GetTXTTableData(keyJointInput.Taper.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Gost24068);
                                break;

                            case StandardForTaperKey.DIN6883:
                            case StandardForTaperKey.DIN6884:
                                txtTableData = GetTXTTableData(keyJointInput.Taper.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Din6884);
                                break;

                            case StandardForTaperKey.DIN6886:
                                txtTableData = GetTXTTableData(keyJointInput.Taper.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Din6886);
                                break;

                            case StandardForTaperKey.DIN6887:
                                txtTableData = GetTXTTableData(keyJointInput.Taper.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Din6887);
                                break;

                            case StandardForTaperKey.DIN6881:
                            case StandardForTaperKey.DIN6889:
                                txtTableData = GetTXTTableData(keyJointInput.Taper.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Din6889);
                                break;

                            case StandardForTaperKey.GOSTR50536:
                            case StandardForTaperKey.ISO2492:
                                txtTableData = GetTXTTableData(keyJointInput.Taper.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Taper.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.GostR50536);
                                break;
                        }
                        break;

                    // Tangential keys have no gauge lookup here, so the result stays null.
                    case KeyType.Tangential:
                        break;

                    // Cylindrical gauges read Gost3128 or Gost12207; only GOST12207 receives bore
                    // and alternative facet data in the row-based method.
                    case KeyType.Cylindrical:
                        switch (keyTypeModelData.GeneralModelData.StandardForCylindricalKey)
                        {
                            case StandardForCylindricalKey.GOST3128:
                                txtTableData = GetTXTTableData(keyJointInput.Cylindrical.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Cylindrical.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Gost3128);
                                break;

                            case StandardForCylindricalKey.GOST12207:
                                txtTableData = GetTXTTableData(keyJointInput.Cylindrical.Assembly.AvailableGauges
                                    .ElementAt(keyJointInput.Cylindrical.Assembly.GaugeNumber).OrdinalNumber, keyTypeModelData,
                                    StandardTables.Instance.Gost12207);
                                break;
                        }
                        break;

                    // Unknown key types return null.
                    default:
                        txtTableData = null;
                        break;
                }
            }

            // Null from any case that assigned nothing. Otherwise it is the record from the
            // row-based or diameter-based method, and a negative OrdinalNumber yields an unfilled
            // object.
            return txtTableData;
        }
    }
}
