namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Offset values for pinion and gear, applied only when the recompute flag asks for it.
    /// </summary>
    internal class OffsetOptimisation
    {
        /// <summary>
        /// Свойство указывающее на необходимость пересчёта 
        /// </summary>
        public bool ComputeOffset { get; set; }

        /// <summary>
        /// Шаг ошибки для шестерни
        /// </summary>
        public double PinionOffset { get; set; }

        /// <summary>
        /// Шаг ошибки для колеса
        /// </summary>
        public double GearOffset { get; set; }
    }
}
