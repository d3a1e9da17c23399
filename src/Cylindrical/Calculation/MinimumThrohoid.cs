namespace TFlex.Gears.Cylindrical.Calculation
{
    // Параметры для определения минимального тронохоидального сечения
    internal class MinimumThrohoid
    {
        /// <summary>
        /// Smallest transverse section and critical radius for the pinion and for the gear.
        /// </summary>
        public DoublePair MinTranceverseSection { get; set; } = new DoublePair();

        public DoublePair CriticalRadius { get; set; } = new DoublePair();
    }
}
