namespace TFlex.Gears.Cylindrical.Calculation
{
    // Параметры зацепления в рабочей части
    internal class GearingParameters
    {
        // Смещение прямолинейной части
        public double LevelingFactorDy { get; set; }

        // Рабочий диаметр ШС и КС
        public double PinionWorkingDiameter { get; set; }

        /// <summary>
        /// Working diameter of the gear.
        /// </summary>
        public double GearWorkingDiameter { get; set; }

        // Передаточное число
        public double Ratio { get; set; }

        // Угол зацепления
        public double AngleToGearing { get; set; }

        // Profile start angle pinion
        public double StepAnglePinion { get; set; }

        // Profile start angle gear
        public double StepAngleGear { get; set; }
    }
}
