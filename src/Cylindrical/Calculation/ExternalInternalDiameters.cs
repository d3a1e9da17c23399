namespace TFlex.Gears.Cylindrical.Calculation
{
    // Внешние и внутренние диаметры зубчатого колеса
    internal class ExternalInternalDiameters
    {
        /// <summary>
        /// Root (Df) and tip (Da) diameters; a suffix of 1 means the pinion and 2 means the gear.
        /// </summary>
        public double Df1 { get; set; }

        public double Da1 { get; set; }

        public double Df2 { get; set; }

        public double Da2 { get; set; }

        // Корректировка Da2
        public bool CorrectDa2 { get; set; }
    }
}
