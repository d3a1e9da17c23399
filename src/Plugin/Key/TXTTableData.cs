namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Класс данных из txt таблиц.
    /// </summary>
    internal class TXTTableData
    {
        #region Параметры шпонки

        #region Общие параметры
        /// <summary>
        /// Возвращает или задает ширину шпонки из таблицы.
        /// </summary>
        public double KeyWidthTableData { get; set; }

        /// <summary>
        /// Возвращает или задает высоту шпонки из таблицы.
        /// </summary>
        public double KeyHeightTableData { get; set; }

        /// <summary>
        /// Возвращает или задает диаметр сегмента шпонки Вудраффа из таблицы.
        /// </summary>
        public double KeyDiameterTableData { get; set; }

        /// <summary>
        /// Возвращает или задает верхнее значение фаски ребра шпонки из таблицы.
        /// </summary>
        public double KeyEdgeFacetUpperValueTableData { get; set; }

        /// <summary>
        /// Возвращает или задает нижнее значение фаски ребра шпонки из таблицы.
        /// </summary>
        public double KeyEdgeFacetLowerValueTableData { get; set; }

        /// <summary>
        /// Возвращает или задает верхнее значение альтернативной фаски ребра шпонки из таблицы.
        /// </summary>
        public double KeyEdgeAlternativeFacetUpperValueTableData { get; set; }

        /// <summary>
        /// Возвращает или задает нижнее значение альтернативной фаски ребра шпонки из таблицы.
        /// </summary>
        public double KeyEdgeAlternativeFacetLowerValueTableData { get; set; }

        /// <summary>
        /// Возвращает или задает длину целиком шпонки Вудраффа из таблицы.
        /// </summary>
        public double KeyLongestLengthTableData { get; set; }

        /// <summary>
        /// Возвращает или задает длину сегмента шпонки Вудраффа из таблицы.
        /// </summary>
        public double KeyShortestLengthTableData { get; set; }

        /// <summary>
        /// Возвращает или задает высоту фаски ножки из таблицы.
        /// </summary>
        public double KeyFootFacetHeight { get; set; }

        /// <summary>
        /// Возвращает или задает смещение от центра цилиндра по оси Х.
        /// </summary>
        public double KeyWhitneyOffset { get; set; }

        /// <summary>
        /// Возвращает или задает высоту головки из таблицы.
        /// </summary>
        public double KeyHeadHeight { get; set; }

        /// <summary>
        /// Возвращает или задает смещение цилиндра от плоскости = высоте усечённого сегмента шпонки Вудраффа.
        /// </summary>
        public double KeyPlanarOffset { get; set; }

        /// <summary>
        /// Возвращает или задает значение радиус-фаски подножия из таблицы.
        /// </summary>
        public double FootRadius { get; set; }

        /// <summary>
        /// Возвращает или задает диаметр выемки из таблицы.
        /// </summary>
        public double KeyBoreMainDiameter_d3 { get; set; }

        /// <summary>
        /// Возвращает или задает диаметр выемки под болт из таблицы.
        /// </summary>
        public double KeyBoreBoltHeadDiameter_d4 { get; set; }

        /// <summary>
        /// Возвращает или задает высоту выемки под болт из таблицы.
        /// </summary>
        public double KeyBoreBoltHeadHeight_t3 { get; set; }

        /// <summary>
        /// Возвращает или задает диаметр резьбовой выемки из таблицы.
        /// </summary>
        public double KeyThreadedBoreDiameter_d5 { get; set; }

        /// <summary>
        /// Возвращает или задает диаметр выемки глухого отверстия из таблицы.
        /// </summary>
        public double KeyBlindBoreDiameter_d6 { get; set; }

        /// <summary>
        /// Возвращает или задает высоту выемки не насквозь из таблицы.
        /// </summary>
        public double KeyBlindBoreHeight_t4 { get; set; }

        /// <summary>
        /// Возвращает или задает длину резьбы выемки из таблицы.
        /// </summary>
        public double KeyThreadedBoreThreadLength { get; set; }

        /// <summary>
        /// Возвращает или задает смещение выемки от центра шпонки по оси Х.
        /// </summary>
        public double KeyBoreOneXPosition { get; set; }

        /// <summary>
        /// Возвращает или задает смещение выемки от центра шпонки по оси Х.
        /// </summary>
        public double KeyBoreTwoXPosition { get; set; }

        /// <summary>
        /// Возвращает или задает смещение выемки от центра шпонки по оси Х.
        /// </summary>
        public double KeyBoreThreeXPosition { get; set; }

        #endregion // Общие параметры

        #region Параметры шпоночного паза вала

        /// <summary>
        /// Возвращает или задает положительное отклонение ширины шпоночного паза вала из таблицы.
        /// </summary>
        public double ShaftKeywayWidthUpperToleranceTableData { get; set; }

        /// <summary>
        /// Возвращает или задает отрицательное отклонение ширины шпоночного паза вала из таблицы.
        /// </summary>
        public double ShaftKeywayWidthLowerToleranceTableData { get; set; }

        /// <summary>
        /// Возвращает или задает высоту шпоночного паза вала из таблицы.
        /// </summary>
        public double ShaftKeywayHeightTableData_t2 { get; set; }

        /// <summary>
        /// Возвращает или задает верхнее отклонение высоты шпоночного паза вала.
        /// </summary>
        public double ShaftKeywayHeightUpperToleranceTableData_t2 { get; set; }

        /// <summary>
        /// Возвращает или задает нижнее отклонение высоты шпоночного паза вала.
        /// </summary>
        public double ShaftKeywayHeightLowerToleranceTableData_t2 { get; set; }

        /// <summary>
        /// Возвращает или задает ширину шпоночного паза вала из таблицы.
        /// </summary>
        public double ShaftKeywayWidthTableData_b2 { get; set; }

        #endregion // Параметры шпоночного паза вала

        #region Параметры шпоночного паза втулки

        /// <summary>
        /// Возвращает или задает положительное отклонение ширины шпоночного паза втулки.
        /// </summary>
        public double HubKeywayWidthUpperToleranceTableData { get; set; }

        /// <summary>
        /// Возвращает или задает отрицательное отклонение ширины шпоночного паза втулки.
        /// </summary>
        public double HubKeywayWidthLowerToleranceTableData { get; set; }

        /// <summary>
        /// Возвращает или задает высоту шпоночного паза втулки из таблицы.
        /// </summary>
        public double HubKeywayHeightTableData_t1 { get; set; }

        /// <summary>
        /// Возвращает или задает верхнее отклонение высоты шпоночного паза втулки.
        /// </summary>
        public double HubKeywayHeightUpperToleranceTableData_t1 { get; set; }

        /// <summary>
        /// Возвращает или задает нижнее отклонение высоты шпоночного паза втулки.
        /// </summary>
        public double HubKeywayHeightLowerToleranceTableData_t1 { get; set; }

        /// <summary>
        /// Возвращает или задает ширину шпоночного паза втулки из таблицы.
        /// </summary>
        public double HubKeywayWidthTableData_b1 { get; set; }

        /// <summary>
        /// Возвращает или задает верхнее значение фаски ребра шпоночной канавки из таблицы.
        /// </summary>
        public double KeywayEdgeFacetUpperValueTableData { get; set; }

        /// <summary>
        /// Возвращает или задает нижнее значение фаски ребра шпоночной канавки из таблицы.
        /// </summary>
        public double KeywayEdgeFacetLowerValueTableData { get; set; }

        #endregion // Параметры шпоночного паза втулки

        #endregion
    }
}
