namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс, содержащий стандартизированные данные по точности зубчатых колес по ISO 1328
    /// </summary>
    internal class IsoStandardizedAccuracyAnalysisData
    {
        /// <summary>
        /// Данные для расчета точности по ИСО 1328-1 и отклонения шагов зубчатых колес
        /// </summary>
        public ISO1328PitchDeviations ISO1328PitchDeviations { get; set; } = new ISO1328PitchDeviations();

        /// <summary>
        /// Данные для расчета точности по ИСО 1328-1 и допуск на отклонение профиля
        /// </summary>
        public ISO1328ProfileDeviations ISO1328ProfileDeviations { get; set; } = new ISO1328ProfileDeviations();

        /// <summary>
        /// Данные для расчета точности по ИСО 1328-1 и допуск на отклонение направления зубьев
        /// </summary>
        public ISO1328HelixDeviations ISO1328HelixDeviations { get; set; } = new ISO1328HelixDeviations();

        /// <summary>
        /// Данные для расчета точности по ИСО 1328-1 и допуск на радиальное смещение
        /// </summary>
        public ISO1328RadialDeviations ISO1328RadialDeviations { get; set; } = new ISO1328RadialDeviations();
    }

    /// <summary>
    /// Данные для расчета точности по ИСО 1328-1 и отклонения шагов зубчатых колес
    /// </summary>
    internal class ISO1328PitchDeviations
    {
        /// <summary>
        /// Допуск на отклонение шага зубчатого колеса
        /// </summary>
        public AccuracyDataPair Parameter_fpT { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Отклонение шага зацепления
        /// </summary>
        public AccuracyDataPair Parameter_fpb { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Кумулятивный допуск на отклонение шагов
        /// </summary>
        public AccuracyDataPair ParameterFpT { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Допуск на отклонение шагов для z/8
        /// </summary>
        public AccuracyDataPair ParameterFpkT { get; set; } =
            new AccuracyDataPair();
    }

    /// <summary>
    /// Данные для расчета точности по ИСО 1328-1 и допуск на отклонение профиля
    /// </summary>
    internal class ISO1328ProfileDeviations
    {
        /// <summary>
        /// Допуск на отклонение угла профиля зуба
        /// </summary>
        public AccuracyDataPair Parameter_fHAlfaT { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Допуск на отклонение формы профиля зуба
        /// </summary>
        public AccuracyDataObj Parameter_ffAlfaT { get; set; } =
            new AccuracyDataObj();

        /// <summary>
        /// Допуск на суммарное отклонение профиля зуба
        /// </summary>
        public AccuracyDataPair ParameterFAlfaT { get; set; } =
            new AccuracyDataPair();
    }

    /// <summary>
    /// Данные для расчета точности по ИСО 1328-1 и допуск на отклонение направления зубьев
    /// </summary>
    internal class ISO1328HelixDeviations
    {
        /// <summary>
        /// Допуск на отклонение угла наклона линии зуба
        /// </summary>
        public AccuracyDataPair Parameter_fHBetaT { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Допуск на отклонение угла наклона линии зуба для 6-й степени точности
        /// </summary>
        public AccuracyDataPair Parameter_fHBetaT6 { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Допуск на отклонение формы линии зуба
        /// </summary>
        public AccuracyDataPair Parameter_ffBetaT { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Допуск на суммарное отклонение линии зуба
        /// </summary>
        public AccuracyDataPair ParameterFBetaT { get; set; } =
            new AccuracyDataPair();
    }

    /// <summary>
    /// Данные для расчета точности по ИСО 1328-1 и допуск на радиальное смещение
    /// </summary>
    internal class ISO1328RadialDeviations
    {

        /// <summary>
        /// Допуск на радиальное биение зубчатого колеса
        /// </summary>
        public AccuracyDataPair ParameterFrT { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Суммарное радиальное комплексное отклонение
        /// </summary>
        public AccuracyDataPair ParameterFdoubleDashi { get; set; } =
            new AccuracyDataPair();

        /// <summary>
        /// Радиальное комплексное отклонение на одном зубе
        /// </summary>
        public AccuracyDataPair Parameter_fDoubledashi { get; set; } =
            new AccuracyDataPair();
        
        /// <summary>
        /// Радиальное биение зубчатого колеса
        /// </summary>
        public AccuracyDataPair ParameterFr { get; set; } =
            new AccuracyDataPair();
    }

}
