namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// набор параметров для расчёта величины отклонения
    /// нормального делительного шага
    /// </summary>
    class BevelThicknessCalculationByDeviationParamDin
    {
        /// <summary>
        /// This is scaled from MeanConeDistance and MeanSpiraleAngle to the current section before
        /// being added to the thickness.
        /// </summary>
        public double Deviation { get; set; }
        public double MeanConeDistance { get; set; }
        public double MeanSpiraleAngle { get; set; }
    }
}
