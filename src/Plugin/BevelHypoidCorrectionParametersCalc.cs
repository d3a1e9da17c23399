namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс расчета межосевого расстояния спиральной конической передачи
    /// </summary>

    class BevelHypoidOffsetDimensions
    {
        /// <summary>
        /// V, H and J are the hypoid offset dimensions; the chord code takes the absolute value of
        /// V.
        /// </summary>
        public double DimensionV { get; set; }

        public double DimensionH { get; set; }

        public double DimensionJ { get; set; }
    }

    /// <summary>
    /// Replacement Y and Z coordinates for a curve point after offset correction.
    /// </summary>
    class BevelCorrectionOffsetToCurve
    {
        public double NewCoordinateY { get; set; }
        public double NewCoordinateZ { get; set; }
    }
    /// <summary>
    /// Класс для масштабирования исходного контура зуба
    /// </summary>
    class BevelScalingParameters
    {
        /// <summary>
        /// Per-member transverse scale passed into the ISO thickness calculation as the backlash
        /// multiplier.
        /// </summary>
        public BevelDoublePair ThicknessScale { get; set; } = 
            new BevelDoublePair();
    }
}
