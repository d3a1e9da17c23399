using System;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Класс для определения данных модели для генерации типа шпонки "Призматическая, обыкновенная" согласно ГОСТ 23360-78
    /// </summary>
    internal partial class KeyModelDataCalculation
    {
        #region Closed methods

        /// <summary>
        /// Получить данные из стандарта для призматического типа с поперечным сечением прямоугольной формы согласно ГОСТ 24069, ISO 3117
        /// </summary>
        /// <param name="shaftDiameter">Диаметр вала</param>
        /// <param name="typeModelData">Общая модель данных для шпоночных соединений</param>
        /// <param name="dataMatrixFromStandard">Матрица значений из стандарта для заполнения полей</param>
        /// <param name="txtTableData">Модель данных 2D-таблицы для текстовки параметров</param>
        private static void GetStandardDataForGOST24069ISO3117(double shaftDiameter, KeyTypeModelData typeModelData, 
            double[,] dataMatrixFromStandard, TXTTableData txtTableData)
        {
            // DELTA is the absolute tolerance for every diameter comparison in this method.
            // Diameters within 0.001 of a table row or a band limit count as equal to it.
            const double DELTA = 0.001;

            // i is the matched row in the standard matrix and j is the matched row in
            // FacetForNonTableData. Both start at 0, and that row is used whenever a search finds
            // nothing.
            int i = 0, j = 0;

            //Если выбран стандарт ISO 3117 и условия работы тяжёлые
            if ((typeModelData.GeneralModelData.StandardForTangentialKey ==
                StandardForTangentialKey.GOST24069 ||
                typeModelData.GeneralModelData.StandardForTangentialKey ==
                StandardForTangentialKey.ISO3117) &&
                typeModelData.AssemblyModelData.AreConditionsSevere &&
                Utilities.FirstDoubleGreaterOrEqualThanSecond(shaftDiameter,
                    ConstantsForTangentialKeys.MinShaftDiameterForSevereConditions, DELTA))
            {
                //Определение данных для потребительской таблицы ГОСТ 24069-80
                //Ширина шпонки
                txtTableData.KeyWidthTableData = Math.Round(0.1 * shaftDiameter, ConstantsForKey.Value_0);
                //Высота шпонки в сборе
                typeModelData.KeyModelData.TangentialKeyAssemblyHeight = Math.Sqrt(txtTableData.KeyWidthTableData *
                    (typeModelData.AssemblyModelData.ShaftDiameter_shD - txtTableData.KeyWidthTableData));
                //Высота шпонки
                txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                    typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                    typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                    typeModelData.AssemblyModelData.KeySlope_KS);

                for (int k = 0; k < ConstantsForTangentialKeys.FacetForNonTableData.GetLength(0); k++)
                {
                    // Each row covers a half-open width range [column 0, column 1). There is no
                    // break, so if ranges overlap the last matching row wins. If no row matches, j
                    // stays 0 and row 0's chamfers are used.
                    if (ConstantsForTangentialKeys.FacetForNonTableData[k, 0] <= txtTableData.KeyWidthTableData &&
                        ConstantsForTangentialKeys.FacetForNonTableData[k, 1] > txtTableData.KeyWidthTableData)
                    {
                        // The last row whose width range contains the rounded key width is kept.
                        j = k;
                    }
                }

                //Размер фаски на ребре шпонки: верхняя граница и нижняя
                txtTableData.KeyEdgeFacetUpperValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_3];
                // The facet table holds the key chamfer lower/upper limits in columns 2/3 and the
                // groove chamfer lower/upper limits in columns 4/5.
                txtTableData.KeyEdgeFacetLowerValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_2];
                //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                txtTableData.KeywayEdgeFacetUpperValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_5];
                txtTableData.KeywayEdgeFacetLowerValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_4];
                //Длина шпонки самая длинная и самая короткая
                txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                // A single key length is used for both the longest and the shortest length, so the
                // table shows one length rather than a range.
                txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                //Ширина шпонки, ширина и высота пазов

                //Согласно ГОСТ 24071
                if (txtTableData.KeyWidthTableData <= ConstantsForKey.Value_10)
                {
                    // Outside the tables, t2 is the key width plus an allowance that grows with
                    // width. The bands are width ≤ Value_10, width ≤ Value_45, and wider. Each
                    // band limit belongs to the lower band.
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_3;
                }
                else if (txtTableData.KeyWidthTableData <= ConstantsForKey.Value_45)
                {
                    // Example: width 48 is above Value_45, so the next branch applies. Width 30
                    // lands here and gives t2 = 30 + Value_0_4.
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_4;
                }
                else
                {
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_5;
                }

                //Таблица размеров ГОСТ 24071 отсутствует полностью для стандарта ISO 3117

                //Ширина пазов будет определена исходя из диаметра вала
                txtTableData.HubKeywayHeightTableData_t1 = txtTableData.KeyWidthTableData;
                // The shaft groove width is sqrt(t2 * (D - t2)). For example, with D = 700 and t2
                // = 70.4 it is sqrt(70.4 * 629.6), about 210.5. If t2 exceeds D, the product is
                // negative and Math.Sqrt returns NaN.
                txtTableData.ShaftKeywayWidthTableData_b2 = Math.Sqrt(txtTableData.ShaftKeywayHeightTableData_t2 *
                    (typeModelData.AssemblyModelData.ShaftDiameter_shD - txtTableData.ShaftKeywayHeightTableData_t2));
                // Math.Round with a digit count uses banker's rounding by default, so a value
                // exactly halfway rounds to the even neighbour.
                txtTableData.HubKeywayWidthTableData_b1 = Math.Round(ConstantsForKey.Value_0_3 * shaftDiameter,
                    ConstantsForKey.Value_1);
            }
            else if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                ConstantsForTangentialKeys.Value_630, DELTA))
            {
                //Определение данных для таблицы ГОСТ 24069-80
                for (int k = 0; k < dataMatrixFromStandard.GetLength(0) - 1; k++)
                {
                    // This finds the row k whose diameter is at or below the shaft diameter while
                    // the next row's diameter is above it, both compared within DELTA. The loop
                    // stops one row early so that k + 1 always stays inside the matrix. The first
                    // match wins.
                    if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[k, 0],
                            shaftDiameter, DELTA) &&
                        Utilities.FirstDoubleGreaterThanSecond(
                            dataMatrixFromStandard[k + 1, 0], shaftDiameter, DELTA))
                    {
                        // The first bracketing row is taken. This relies on column 0 being sorted
                        // in ascending order.
                        i = k;

                        // The search stops at the first match, so a duplicated diameter in column
                        // 0 resolves to its first occurrence.
                        break;
                    }
                }
                // No pair brackets a diameter equal to the last row, so that row is taken here.
                if (Utilities.DoublesAreEqual(shaftDiameter, dataMatrixFromStandard[dataMatrixFromStandard.GetLength(0) - 1, 0])) i = dataMatrixFromStandard.GetLength(0) - 1;

                // The search above leaves i at 0 when no pair of neighbouring rows brackets the
                // diameter and it is not the last row, that is, when the diameter is below the
                // first row. So this comparison against row 0 also decides that case.
                if (Utilities.DoublesAreEqual(shaftDiameter, dataMatrixFromStandard[i, 0]))
                {
                    //Ширина шпонки
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[i, 1];
                    //Высота шпонки в сборе
                    typeModelData.KeyModelData.TangentialKeyAssemblyHeight = dataMatrixFromStandard[i, 2];
                    //Высота шпонки
                    txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                        typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                        typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                        typeModelData.AssemblyModelData.KeySlope_KS);

                    //Размер фаски на ребре шпонки: верхняя граница и нижняя
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[i, 4];
                    // The key height above is H/2 - offset/slope + L/(2·slope). For example, H =
                    // 20, offset = 1, slope = 100 and L = 200 give 10 - 0.01 + 1 = 10.99. A zero
                    // slope makes this infinite or NaN.
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[i, 3];
                    //Длина шпонки самая длинная и самая короткая
                    txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                    // A single key length is used for both the longest and the shortest length.
                    txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                    //Ширина шпонки, ширина и высота пазов
                    txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[i, 7];
                    //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                    txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[i, 12];
                    txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[i, 11];
                    txtTableData.ShaftKeywayWidthTableData_b2 = dataMatrixFromStandard[i, 10];
                    // Columns 9 and 10 hold the hub and shaft groove widths. Column 7 holds the
                    // shaft depth, and columns 3/4 and 11/12 hold the lower/upper chamfers of the
                    // key and of the groove.
                    txtTableData.HubKeywayWidthTableData_b1 = dataMatrixFromStandard[i, 9];
                }
                else
                {
                    //Ширина шпонки
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[i + 1, 1];
                    //Высота шпонки в сборе
                    typeModelData.KeyModelData.TangentialKeyAssemblyHeight = dataMatrixFromStandard[i + 1, 2];
                    //Высота шпонки
                    txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                        typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS
                             + typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                             typeModelData.AssemblyModelData.KeySlope_KS);

                    //Размер фаски на ребре шпонки: верхняя граница и нижняя
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[i + 1, 4];
                    // Lower chamfer from column 3, upper from column 4, both taken from the larger
                    // row.
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[i + 1, 3];
                    //Длина шпонки самая длинная и самая короткая
                    txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                    txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                    //Ширина шпонки, ширина и высота пазов
                    txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[i + 1, 7];
                    //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                    txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[i + 1, 12];
                    txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[i + 1, 11];
                    // Groove widths come from the same larger row as the key width, so the key and
                    // its groove stay consistent.
                    txtTableData.ShaftKeywayWidthTableData_b2 = dataMatrixFromStandard[i + 1, 10];
                    txtTableData.HubKeywayWidthTableData_b1 = dataMatrixFromStandard[i + 1, 9];
                }
            }
            else
            {
                //Ширина шпонки
                txtTableData.KeyWidthTableData = Math.Round(ConstantsForKey.Value_0_068 * shaftDiameter,
                    ConstantsForKey.Value_0);
                //Высота шпонки в сборе
                typeModelData.KeyModelData.TangentialKeyAssemblyHeight = Math.Sqrt(txtTableData.KeyWidthTableData *
                    (shaftDiameter - txtTableData.KeyWidthTableData));
                //Высота шпонки
                txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                    typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                    typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                    typeModelData.AssemblyModelData.KeySlope_KS);

                for (int k = 0; k < ConstantsForTangentialKeys.FacetForNonTableData.GetLength(0); k++)
                {
                    // Each row covers a half-open width range [column 0, column 1). There is no
                    // break, so if ranges overlap the last matching row wins. If no row matches, j
                    // stays 0 and row 0's chamfers are used.
                    if (ConstantsForTangentialKeys.FacetForNonTableData[k, 0] <= txtTableData.KeyWidthTableData &&
                        ConstantsForTangentialKeys.FacetForNonTableData[k, 1] > txtTableData.KeyWidthTableData)
                    {
                        j = k;
                    }
                }

                //Размер фаски на ребре шпонки: верхняя граница и нижняя
                txtTableData.KeyEdgeFacetUpperValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_3];
                // The facet table holds the key chamfer lower/upper limits in columns 2/3 and the
                // groove chamfer lower/upper limits in columns 4/5.
                txtTableData.KeyEdgeFacetLowerValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_2];
                //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                txtTableData.KeywayEdgeFacetUpperValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_5];
                txtTableData.KeywayEdgeFacetLowerValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_4];
                //Длина шпонки самая длинная и самая короткая
                txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                //Ширина шпонки, ширина и высота пазов

                //Согласно ГОСТ 24071
                if (txtTableData.KeyWidthTableData <= ConstantsForKey.Value_45)
                {
                    // This branch has only two bands, so widths at or below Value_10 also get the
                    // Value_0_4 allowance here.
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_4;
                }
                else
                {
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_5;
                }

                //Таблица размеров ГОСТ 24071 отсутствует полностью для стандарта ISO 3117

                //Ширина пазов будет определена исходя из диаметра вала
                txtTableData.ShaftKeywayWidthTableData_b2 = Math.Sqrt(txtTableData.ShaftKeywayHeightTableData_t2 *
                    (typeModelData.AssemblyModelData.ShaftDiameter_shD - txtTableData.ShaftKeywayHeightTableData_t2));
                // The hub groove width uses the same form as the assembly height: sqrt(b * (D -
                // b)). With D = 700 and b = 48 it is about 176.9.
                txtTableData.HubKeywayWidthTableData_b1 = Math.Sqrt(txtTableData.KeyWidthTableData *
                    (typeModelData.AssemblyModelData.ShaftDiameter_shD - txtTableData.KeyWidthTableData));
            }

            // This runs after every branch, so the hub groove depth t1 always ends equal to the
            // key width, whichever path set the width.
            txtTableData.HubKeywayHeightTableData_t1 = txtTableData.KeyWidthTableData;

            /**ГОСТ 23360-78 п.2.9 Если условия работы шпонок тяжёлые, то закруглением пренебрегают.
             Допускаемые отклонения на размер, определяющий положение паза для шпонки, не должны превышать величин, указанных в ГОСТ 23360-78,п.Х.3,
             у остальных поверхностей должны соответствовать 12 и 14-му ква­литетам.*/
            if (typeModelData.GeneralModelData.StandardForTangentialKey ==
                StandardForTangentialKey.GOST24069)
            {
                // For GOST 24069 there are three diameter bands: up to Value_150, up to
                // Value_630, and above. Each limit counts as inside the lower band within DELTA.
                if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                    ConstantsForTangentialKeys.Value_150, DELTA))
                {
                    // Only the upper tolerance of t2 and the lower tolerance of t1 are written
                    // here. The other tolerance fields keep whatever value they already had.
                    txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_2;
                    txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_2_minus;
                }
                else if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                    ConstantsForTangentialKeys.Value_630, DELTA))
                {
                    // Diameters above Value_150 and up to Value_630, within DELTA, get the middle
                    // tolerance.
                    txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_3;
                    txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_3_minus;
                }
                else
                {
                    // Only when no standard is chosen can a diameter above Value_630 reach this
                    // widest tolerance.
                    txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_4;
                    txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_4_minus;
                }
            }
            else
            {
                // For an explicitly chosen standard there are only two bands. Any diameter above
                // Value_150 gets the Value_0_3 tolerances, however large it is.
                if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                    ConstantsForTangentialKeys.Value_150, DELTA))
                {
                    txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_2;
                    txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_2_minus;
                }
                else
                {
                    txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_3;
                    txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_3_minus;
                }
            }
        }

        /// <summary>
        /// Получить данные из стандарта для установочного типа согласно ГОСТ 24070
        /// </summary>
        /// <param name="shaftDiameter">Диаметр вала</param>
        /// <param name="typeModelData">Общая модель данных для шпоночных соединений</param>
        /// <param name="dataMatrixFromStandard">Матрица значений из стандарта для заполнения полей</param>
        /// <param name="txtTableData">Модель данных 2D-таблицы для текстовки параметров</param>
        private static void GetStandardDataForGOST24070(double shaftDiameter, KeyTypeModelData typeModelData,
            double[,] dataMatrixFromStandard, TXTTableData txtTableData)
        {
            const double DELTA = 0.001;

            // i defaults to row 0, which is used when no bracketing pair of rows is found.
            int i = 0;
            
            //Определение данных для таблицы ГОСТ 24070-80
            for (int j = 0; j < dataMatrixFromStandard.GetLength(0) - 1; j++)
            {
                // The loop stops one row before the end so that j + 1 stays in range. If nothing
                // brackets the diameter, i stays 0.
                if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[j, 0],
                        shaftDiameter, DELTA) &&
                    Utilities.FirstDoubleGreaterThanSecond(
                        dataMatrixFromStandard[j + 1, 0], shaftDiameter, DELTA))
                {
                    // The first bracketing row is taken. This relies on column 0 being sorted in
                    // ascending order.
                    i = j;

                    // The search stops at the first match, so a duplicated diameter in column 0
                    // resolves to its first occurrence.
                    break;
                }
            }
            // No pair brackets a diameter equal to the last row, so that row is taken here.
            if (Utilities.DoublesAreEqual(shaftDiameter, dataMatrixFromStandard[dataMatrixFromStandard.GetLength(0) - 1, 0])) i = dataMatrixFromStandard.GetLength(0) - 1;

            // A diameter below the first row or beyond the last row also reaches here with i = 0.
            // Unless it equals row 0 within tolerance, row 1 is used.
            if (Utilities.DoublesAreEqual(shaftDiameter, dataMatrixFromStandard[i, 0]))
            {
                //Ширина шпонки
                txtTableData.KeyWidthTableData = dataMatrixFromStandard[i, 1];
                //Высота шпонки в сборе
                typeModelData.KeyModelData.TangentialKeyAssemblyHeight = dataMatrixFromStandard[i, 2];
                //Высота шпонки
                txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                    typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                    typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                    typeModelData.AssemblyModelData.KeySlope_KS);

                //Размер фаски на ребре шпонки: верхняя граница и нижняя
                txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[i, 4];
                txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[i, 3];
                //Длина шпонки самая длинная и самая короткая
                txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                //Ширина шпонки, ширина и высота пазов
                txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[i, 7];
                //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[i, 12];
                txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[i, 11];
                txtTableData.ShaftKeywayWidthTableData_b2 = dataMatrixFromStandard[i, 10];
                // Columns 9 and 10 hold the hub and shaft groove widths. Column 7 holds the shaft
                // depth, and columns 3/4 and 11/12 hold the lower/upper chamfers of the key and of
                // the groove.
                txtTableData.HubKeywayWidthTableData_b1 = dataMatrixFromStandard[i, 9];
            }
            else
            {
                //Ширина шпонки
                txtTableData.KeyWidthTableData = dataMatrixFromStandard[i + 1, 1];
                //Высота шпонки в сборе
                typeModelData.KeyModelData.TangentialKeyAssemblyHeight = dataMatrixFromStandard[i + 1, 2];
                //Высота шпонки
                txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                    typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS
                            + typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                            typeModelData.AssemblyModelData.KeySlope_KS);

                //Размер фаски на ребре шпонки: верхняя граница и нижняя
                txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[i + 1, 4];
                txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[i + 1, 3];
                //Длина шпонки самая длинная и самая короткая
                txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                //Ширина шпонки, ширина и высота пазов
                txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[i + 1, 7];
                //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[i + 1, 12];
                txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[i + 1, 11];
                txtTableData.ShaftKeywayWidthTableData_b2 = dataMatrixFromStandard[i + 1, 10];
                txtTableData.HubKeywayWidthTableData_b1 = dataMatrixFromStandard[i + 1, 9];
            }

            txtTableData.HubKeywayHeightTableData_t1 = txtTableData.KeyWidthTableData;

            //ГОСТ 23360-78 п.2.9 Если условия работы шпонок тяжёлые, то закруглением пренебрегают.
            //Допускаемые отклонения на размер, определяющий положение паза для шпонки, не должны превышать величин, указанных в ГОСТ 23360-78, 
            //у остальных поверхностей должны соответствовать 12 и 14-му ква­литетам.
            if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                    ConstantsForTangentialKeys.Value_110, DELTA))
            {
                // The bands for this standard are split at Value_110 and Value_500 instead of at
                // the limits used for GOST 24069.
                txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_2;
                txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_2_minus;
            }
            else if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                    ConstantsForTangentialKeys.Value_500, DELTA))
            {
                // This applies above Value_110 and up to Value_500.
                txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_3;
                txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_3_minus;
            }
            else
            {
                // This applies above Value_500.
                txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_4;
                txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_4_minus;
            }
        }

        /// <summary>
        /// Получить данные из стандарта для призматического типа согласно DIN 268
        /// </summary>
        /// <param name="shaftDiameter">Диаметр вала</param>
        /// <param name="typeModelData">Общая модель данных для шпоночных соединений</param>
        /// <param name="dataMatrixFromStandard">Матрица значений из стандарта для заполнения полей</param>
        /// <param name="txtTableData">Модель данных 2D-таблицы для текстовки параметров</param>
        private static void GetStandardDataForDIN268(double shaftDiameter, KeyTypeModelData typeModelData,
            double[,] dataMatrixFromStandard, TXTTableData txtTableData)
        {
            const double DELTA = 0.001;

            // i and j default to row 0 for the table search and the facet search.
            int i = 0, j = 0;

            //Определение данных для таблицы DIN268  
            if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                 ConstantsForTangentialKeys.Value_630, DELTA))
            {
                for (int k = 0; k < dataMatrixFromStandard.GetLength(0) - 1; k++)
                {
                    // The loop stops one row before the end so that k + 1 stays in range. The
                    // first bracketing row wins.
                    if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[k, 0],
                            shaftDiameter, DELTA) &&
                        Utilities.FirstDoubleGreaterThanSecond(
                            dataMatrixFromStandard[k + 1, 0], shaftDiameter, DELTA))
                    {
                        // The diameter lies in [row k, row k + 1), so k is the row at or below it.
                        i = k;

                        // The search stops at the first match, so a duplicated diameter in column
                        // 0 resolves to its first occurrence.
                        break;
                    }
                }
                // No pair brackets a diameter equal to the last row, so that row is taken here.
                if (Utilities.DoublesAreEqual(shaftDiameter, dataMatrixFromStandard[dataMatrixFromStandard.GetLength(0) - 1, 0])) i = dataMatrixFromStandard.GetLength(0) - 1;

                // For an exact match, all values come from that row, including the tabulated
                // assembly height.
                if (Utilities.DoublesAreEqual(shaftDiameter, dataMatrixFromStandard[i, 0]))
                {
                    //Ширина шпонки
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[i, 1];
                    //Высота шпонки в сборе
                    typeModelData.KeyModelData.TangentialKeyAssemblyHeight = dataMatrixFromStandard[i, 2];
                    //Высота шпонки
                    txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                        typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                        typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                        typeModelData.AssemblyModelData.KeySlope_KS);

                    //Размер фаски на ребре шпонки: верхняя граница и нижняя
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[i, 4];
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[i, 3];
                    //Длина шпонки самая длинная и самая короткая
                    txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                    txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                    //Ширина шпонки, ширина и высота пазов
                    txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[i, 5];
                    //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                    txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[i, 8];
                    // The DIN matrices use different column positions from the GOST ones: depth in
                    // column 5 and groove chamfers in columns 7 and 8. This method never writes
                    // the groove widths b1 and b2, so they keep their previous values.
                    txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[i, 7];
                }
                else
                {
                    //Ширина шпонки
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[i + 1, 1];
                    //Высота шпонки в сборе
                    typeModelData.KeyModelData.TangentialKeyAssemblyHeight = Math.Sqrt(txtTableData.KeyWidthTableData *
                        (shaftDiameter - txtTableData.KeyWidthTableData));
                    //Высота шпонки
                    txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                        typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                        typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                        typeModelData.AssemblyModelData.KeySlope_KS);

                    //Размер фаски на ребре шпонки: верхняя граница и нижняя
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[i + 1, 4];
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[i + 1, 3];
                    //Длина шпонки самая длинная и самая короткая
                    txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                    txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                    //Ширина шпонки, ширина и высота пазов
                    txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[i + 1, 5];
                    //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                    txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[i + 1, 8];
                    txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[i + 1, 7];
                }
            }
            else
            {
                //Ширина шпонки
                txtTableData.KeyWidthTableData = Math.Round(ConstantsForKey.Value_0_1 * shaftDiameter,
                    ConstantsForKey.Value_1);
                //Высота шпонки в сборе
                typeModelData.KeyModelData.TangentialKeyAssemblyHeight =
                    Math.Round(ConstantsForKey.Value_0_3 * shaftDiameter, ConstantsForKey.Value_1);
                //Высота шпонки
                txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                    typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                    typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                    typeModelData.AssemblyModelData.KeySlope_KS);

                for (int k = 0; k < ConstantsForTangentialKeys.FacetForNonTableData.GetLength(0); k++)
                {
                    // Each row covers a half-open width range [column 0, column 1). There is no
                    // break, so if ranges overlap the last matching row wins. If no row matches, j
                    // stays 0 and row 0's chamfers are used.
                    if (ConstantsForTangentialKeys.FacetForNonTableData[k, 0] <= txtTableData.KeyWidthTableData &&
                        ConstantsForTangentialKeys.FacetForNonTableData[k, 1] > txtTableData.KeyWidthTableData)
                    {
                        j = k;
                    }
                }

                //Размер фаски на ребре шпонки: верхняя граница и нижняя
                txtTableData.KeyEdgeFacetUpperValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_3];
                // The facet table holds the key chamfer lower/upper limits in columns 2/3 and the
                // groove chamfer lower/upper limits in columns 4/5.
                txtTableData.KeyEdgeFacetLowerValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_2];
                //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                txtTableData.KeywayEdgeFacetUpperValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_5];
                txtTableData.KeywayEdgeFacetLowerValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_4];
                //Длина шпонки самая длинная и самая короткая
                txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                //Ширина шпонки, ширина и высота пазов
                if (txtTableData.KeyWidthTableData <= ConstantsForKey.Value_10)
                {
                    // Same three width bands as in the severe-conditions path of the GOST 24069
                    // method. Each band limit belongs to the lower band.
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_3;
                }
                else if (txtTableData.KeyWidthTableData <= ConstantsForKey.Value_45)
                {
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_4;
                }
                else
                {
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_5;
                }   
            }

            //ГОСТ 23360-78 п.2.9 Если условия работы шпонок тяжёлые, то закруглением пренебрегают.
            //Допускаемые отклонения на размер, определяющий положение паза для шпонки, не должны превышать величин, указанных в ГОСТ 23360-78,
            //у остальных поверхностей должны соответствовать 12 и 14-му ква­литетам.
            if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                    ConstantsForTangentialKeys.Value_110, DELTA))
            {
                // For DIN 268 the hub depth t1 gets an upper tolerance equal to the shaft's and a
                // zero lower tolerance, unlike the GOST methods, which set a negative lower
                // tolerance.
                txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_2;
                txtTableData.HubKeywayHeightUpperToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_2;
                txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0;
            }
            else
            {
                // This applies above Value_110, with no further diameter band.
                txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_3;
                txtTableData.HubKeywayHeightUpperToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_3;
                txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0;
            }

            //Для DIN 268 глубина паза во втулке равна глубине паза на валу
            txtTableData.HubKeywayHeightTableData_t1 = txtTableData.ShaftKeywayHeightTableData_t2;
        }

        /// <summary>
        /// Получить данные из стандарта для специального типа согласно DIN 271
        /// </summary>
        /// <param name="shaftDiameter">Диаметр вала</param>
        /// <param name="typeModelData">Общая модель данных для шпоночных соединений</param>
        /// <param name="dataMatrixFromStandard">Матрица значений из стандарта для заполнения полей</param>
        /// <param name="txtTableData">Модель данных 2D-таблицы для текстовки параметров</param>
        private static void GetStandardDataForDIN271(double shaftDiameter, KeyTypeModelData typeModelData,
            double[,] dataMatrixFromStandard, TXTTableData txtTableData)
        {
            const double DELTA = 0.001;

            // i and j default to row 0 for the table search and the facet search.
            int i = 0, j = 0;

            //Определение данных для таблицы согласно DIN 271  
            if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                ConstantsForTangentialKeys.Value_630, DELTA))
            {
                // The loop stops one row before the end so that k + 1 stays in range. The first
                // bracketing row wins.
                for (int k = 0; k < dataMatrixFromStandard.GetLength(0) - 1; k++)
                {
                    if (Utilities.FirstDoubleLesserOrEqualThanSecond(dataMatrixFromStandard[k, 0],
                            shaftDiameter, DELTA) &&
                        Utilities.FirstDoubleGreaterThanSecond(
                            dataMatrixFromStandard[k + 1, 0], shaftDiameter, DELTA))
                    {
                        // The diameter lies in [row k, row k + 1), so k is the row at or below it.
                        i = k;

                        // The search stops at the first match, so a duplicated diameter in column
                        // 0 resolves to its first occurrence.
                        break;
                    }
                }
                // No pair brackets a diameter equal to the last row, so that row is taken here.
                if (Utilities.DoublesAreEqual(shaftDiameter, dataMatrixFromStandard[dataMatrixFromStandard.GetLength(0) - 1, 0])) i = dataMatrixFromStandard.GetLength(0) - 1;

                // For an exact match, all values come from that row, including the tabulated
                // assembly height.
                if (Utilities.DoublesAreEqual(shaftDiameter, dataMatrixFromStandard[i, 0]))
                {
                    //Ширина шпонки
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[i, 1];
                    //Высота шпонки в сборе
                    typeModelData.KeyModelData.TangentialKeyAssemblyHeight = dataMatrixFromStandard[i, 2];
                    //Высота шпонки
                    txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                        typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                        typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                        typeModelData.AssemblyModelData.KeySlope_KS);

                    //Размер фаски на ребре шпонки: верхняя граница и нижняя
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[i, 4];
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[i, 3];
                    //Длина шпонки самая длинная и самая короткая
                    txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                    txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                    //Ширина шпонки, ширина и высота пазов
                    txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[i, 5];
                    //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                    txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[i, 8];
                    // The DIN matrices use different column positions from the GOST ones: depth in
                    // column 5 and groove chamfers in columns 7 and 8. This method never writes
                    // the groove widths b1 and b2, so they keep their previous values.
                    txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[i, 7];
                }
                else
                {
                    //Ширина шпонки
                    txtTableData.KeyWidthTableData = dataMatrixFromStandard[i + 1, 1];
                    //Высота шпонки в сборе
                    typeModelData.KeyModelData.TangentialKeyAssemblyHeight = Math.Sqrt(txtTableData.KeyWidthTableData *
                        (shaftDiameter - txtTableData.KeyWidthTableData));
                    //Высота шпонки
                    txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                        typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                        typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                        typeModelData.AssemblyModelData.KeySlope_KS);

                    //Размер фаски на ребре шпонки: верхняя граница и нижняя
                    txtTableData.KeyEdgeFacetUpperValueTableData = dataMatrixFromStandard[i + 1, 4];
                    txtTableData.KeyEdgeFacetLowerValueTableData = dataMatrixFromStandard[i + 1, 3];
                    //Длина шпонки самая длинная и самая короткая
                    txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                    txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                    //Ширина шпонки, ширина и высота пазов
                    txtTableData.ShaftKeywayHeightTableData_t2 = dataMatrixFromStandard[i + 1, 5];
                    //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                    txtTableData.KeywayEdgeFacetUpperValueTableData = dataMatrixFromStandard[i + 1, 8];
                    txtTableData.KeywayEdgeFacetLowerValueTableData = dataMatrixFromStandard[i + 1, 7];
                }
            }
            else
            {
                //Ширина шпонки
                txtTableData.KeyWidthTableData = Math.Round(ConstantsForKey.Value_0_07 * shaftDiameter,
                    ConstantsForKey.Value_1);
                //Высота шпонки в сборе
                typeModelData.KeyModelData.TangentialKeyAssemblyHeight =
                    Math.Round(ConstantsForKey.Value_0_25 * shaftDiameter, ConstantsForKey.Value_1);
                //Высота шпонки
                txtTableData.KeyHeightTableData = typeModelData.KeyModelData.TangentialKeyAssemblyHeight / 2 -
                    typeModelData.KeyModelData.TangentialKeyOffset / typeModelData.AssemblyModelData.KeySlope_KS +
                    typeModelData.AssemblyModelData.KeyLength_kL / (2 *
                    typeModelData.AssemblyModelData.KeySlope_KS);

                for (int k = 0; k < ConstantsForTangentialKeys.FacetForNonTableData.GetLength(0); k++)
                {
                    // Each row covers a half-open width range [column 0, column 1). There is no
                    // break, so if ranges overlap the last matching row wins. If no row matches, j
                    // stays 0 and row 0's chamfers are used.
                    if (ConstantsForTangentialKeys.FacetForNonTableData[k, 0] <= txtTableData.KeyWidthTableData &&
                        ConstantsForTangentialKeys.FacetForNonTableData[k, 1] > txtTableData.KeyWidthTableData)
                    {
                        j = k;
                    }
                }

                //Размер фаски на ребре шпонки: верхняя граница и нижняя
                txtTableData.KeyEdgeFacetUpperValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_3];
                // The facet table holds the key chamfer lower/upper limits in columns 2/3 and the
                // groove chamfer lower/upper limits in columns 4/5.
                txtTableData.KeyEdgeFacetLowerValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_2];
                //Размер фаски на ребре паза под шпонку: верхняя граница и нижняя
                txtTableData.KeywayEdgeFacetUpperValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_5];
                txtTableData.KeywayEdgeFacetLowerValueTableData =
                    ConstantsForTangentialKeys.FacetForNonTableData[j, ConstantsForKey.Value_4];
                //Длина шпонки самая длинная и самая короткая
                txtTableData.KeyLongestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;
                txtTableData.KeyShortestLengthTableData = typeModelData.AssemblyModelData.KeyLength_kL;

                //Ширина шпонки, ширина и высота пазов
                if (txtTableData.KeyWidthTableData <= ConstantsForKey.Value_45)
                {
                    // Only two width bands here. Every width up to Value_45 gets the Value_0_4
                    // allowance.
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_4;
                }
                else
                {
                    txtTableData.ShaftKeywayHeightTableData_t2 = txtTableData.KeyWidthTableData + ConstantsForKey.Value_0_5;
                }
            }

            //ГОСТ 23360-78 п.2.9 Если условия работы шпонок тяжёлые, то закруглением пренебрегают.
            //Допускаемые отклонения на размер, определяющий положение паза для шпонки, не должны превышать величин, указанных в ГОСТ 23360-78,
            //у остальных поверхностей должны соответствовать 12 и 14-му ква­литетам.
            if (Utilities.FirstDoubleLesserOrEqualThanSecond(shaftDiameter,
                ConstantsForTangentialKeys.Value_150, DELTA))
            {
                // DIN 271 uses the Value_150 limit, and only two bands, for its tolerances.
                txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_2;
                txtTableData.HubKeywayHeightUpperToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_2;
                txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0;
            }
            else
            {
                // This applies above Value_150, with no further diameter band.
                txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2 = ConstantsForTangentialKeys.Value_0_3;
                txtTableData.HubKeywayHeightUpperToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0_3;
                txtTableData.HubKeywayHeightLowerToleranceTableData_t1 = ConstantsForTangentialKeys.Value_0;
            }

            //Для DIN 271 глубина паза во втулке равна глубине паза на валу
            txtTableData.HubKeywayHeightTableData_t1 = txtTableData.ShaftKeywayHeightTableData_t2;
        }
        #endregion
    }
}
