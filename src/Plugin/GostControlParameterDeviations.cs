namespace TFlex.Gears.Plugin 
{
    /// <summary>
    /// класс хранения параметров гост для контрольных отклонений
    /// </summary>
    class GostControlParameterDeviations
    {
        /// <summary>
        /// свойство хранения параметров гост для контрольных отклонений для боковых зазоров 
        /// </summary>
        public StandardAccuracyBacklash StandardAccuracyBacklash { get; set; } = new StandardAccuracyBacklash();
        /// <summary>
        /// свойство хранения параметров гост для контрольных отклонений для боковых зазоров для рейки
        /// </summary>
        public RackStandardAccuracyParameters.Backlash StandardAccuracyBacklashRack { get; set; } = new RackStandardAccuracyParameters.Backlash();
        /// <summary>
        /// свойство хранения угловой таблицы для всех контрольных отклонений
        /// </summary>
        public GostDevietionsForTable GostDevietionsForTable { get; set; } = new GostDevietionsForTable();
        /// <summary>
        /// свойство хранения таблицы для допусков на радиальное биение зубчатого венца >630мм
        /// </summary>
        public MiddleToleranceRanges MiddleToleranceRanges { get; set; } = new MiddleToleranceRanges();
    }
}
