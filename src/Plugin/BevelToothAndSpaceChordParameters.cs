namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Class: Returns all parameters of the tooth and space thickness chord
    /// </summary>
    class BevelToothAndSpaceChordParameters
    {
        /// <summary>
        /// Tooth and space results are initialized so callers can fill fields without null checks.
        /// </summary>
        public BevelCircularThicknessParameters Tooth { get; set; } =
            new BevelCircularThicknessParameters();
        public BevelCircularThicknessParameters Space { get; set; }=
            new BevelCircularThicknessParameters();
    }


    /// <summary>
    /// Per-member chord results for one section; every pair starts non-null with zero values.
    /// </summary>
    class BevelCircularThicknessParameters
    {
        /// <summary>
        /// Хорда внешнего конуса в заданном сечении
        /// </summary>
        public BevelDoublePair ConeChordBySourseConeDistance { get; set; } = 
            new BevelDoublePair();

        /// <summary>
        /// Пересчитанное внешнее конусное расстояние с учетом высоты хорды
        /// </summary>
        public BevelDoublePair CorrectionConeDistance { get; set; } = 
            new BevelDoublePair();

        /// <summary>
        /// Пересчитанное внешнее конусное расстояние для масштабирования вершинных кривых 
        /// </summary>
        public BevelDoublePair CorrectionConeDistanceForScale { get; set; } = 
            new BevelDoublePair();

        /// <summary>
        /// Пересчитанное внешнее конусное расстояние для кривых вершин
        /// </summary>
        public BevelDoublePair CorrectionConeDistanceForCurve { get; set; } = 
            new BevelDoublePair();

        /// <summary>
        /// Смещение дополнительного конуса вдоль оси OZ при применении к нармали от поверхности зуба
        /// </summary>
        public BevelDoublePair CorrectionCoordinateZ { get; set; } = 
            new BevelDoublePair();


        /// <summary>
        /// Высота хорды 
        /// </summary>
        public BevelDoublePair HeightChord { get; set; } =
            new BevelDoublePair();

        /// <summary>
        /// Расстояние между начальным окружным диаметром и вершиной хорды
        /// </summary>
        public BevelDoublePair DistanceBetweenPithDiameterAndConeChordDiameter { get; set; } = 
            new BevelDoublePair();

        /// <summary>
        /// Окружная толщина зуба по внешнему конусу(профиль XZ)
        /// </summary>
        public BevelDoublePair TransverseConeCircularThickness { get; set; } = 
            new BevelDoublePair();
    }
}
