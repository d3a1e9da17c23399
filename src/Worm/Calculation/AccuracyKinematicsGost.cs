namespace TFlex.Gears.Worm.Calculation
{
    /// <summary>
    /// Содержит в себе все параметры кинетической точности для ГОСТ.
    /// </summary>
    internal class AccuracyKinematicsGost
    {
        /// <summary>
        /// Число k.
        /// </summary>
        public int KParameterWheel { get; set; }

        /// <summary>
        /// Радиальное биение.
        /// </summary>
        public WormAccuracyParameter ParameterFr { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Циклическая погрешность.
        /// </summary>
        public WormAccuracyParameter ParameterFc { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Накопленная погрешность шага.
        /// </summary>
        public WormAccuracyParameter ParameterFdoubleDashi { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Суммарная кинематическая погрешность.
        /// </summary>
        public WormAccuracyParameter ParameterFdashi { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Суммарная кинематическая погрешность другого колеса.
        /// </summary>
        public WormAccuracyParameter ParameterFdashio { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Допуск на кинематическую погрешность, вызванную накоплением погрешностей k шагов.
        /// </summary>
        public WormAccuracyParameter ParameterFpk { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Допуск на кинематическую погрешность по шагу зацепления.
        /// </summary>
        public WormAccuracyParameter ParameterFp { get; set; } = new WormAccuracyParameter();
    }
}
