namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс входных параметров для расчета прочности.
    /// </summary>
    internal class InputParameresStrength
    {
        /// <summary>
        /// Основная окружность шестерни.
        /// </summary>
        public double BasicDiameterPinion { get; set; }

        /// <summary>
        /// Основная окружность колеса.
        /// </summary>
        public double BasicDiameterGear { get; set; }

        /// <summary>
        /// Модуль юнга шестерни.
        /// </summary>
        public double YoungModulePinion { get; set; }

        /// <summary>
        /// Модуль юнга колеса.
        /// </summary>
        public double YoungModuleGear { get; set; }

        /// <summary>
        /// Коэффициент Пуассона шестерни.
        /// </summary>
        public double PoissonRatioPinion { get; set; }

        /// <summary>
        /// Коэффициент Пуассона колеса.
        /// </summary>
        public double PoissonRatioGear { get; set; }
    }
}
