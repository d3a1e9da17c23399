namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Представляет класс данных для внешних команд.
    /// </summary>
    public class ReportDataForExternalCommands
    {
        /// <summary>
        /// Возвращает или задает состояние "Прочностные расчёты выполнены".
        /// </summary>
        public bool AreStrengthCalculationResultsOk { get; set; }

        /// <summary>
        /// Возвращает или задает смещение точек приложения сил для вала.
        /// </summary>
        public double ForceApplicationOffsetFromStartForShaft { get; set; }

        /// <summary>
        /// Возвращает или задает смещение точек приложения сил для ступицы.
        /// </summary>
        public double ForceApplicationOffsetFromStartForHub { get; set; }
    }
}
