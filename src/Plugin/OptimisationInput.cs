namespace TFlex.Gears.Plugin
{
    using System;

    /// <summary>
    /// Содержит базовую информацию об оптимизации.
    /// Используется для взаимодействия пользователя с диалогом исходных данных.
    /// </summary>
    [Serializable]
    public class OptimisationInput
    {
        /// <summary>
        /// Тип проводимой работы
        /// </summary>
        public AnalysisType Type { get; set; }

        /// <summary>
        /// Метод оптимизации
        /// </summary>
        public OptimisationMethodType OptimisationMethodType { get; set; }

        /// <summary>
        /// Доля высоты ножки шестерни
        /// </summary>
        public double PinionTopThicknessCoefficient { get; set; } = 0.3;

        /// <summary>
        /// Доля высоты ножки колеса
        /// </summary>
        public double GearTopThicknessCoefficient { get; set; } = 0.3;

        /// <summary>
        /// Ограничение высокого значения сдвига
        /// </summary>
        public double ShiftPositiveLimit { get; set; } = 1.5;

        /// <summary>
        /// Ограничение низкого значения сдвига
        /// </summary>
        public double ShiftNegativeLimit { get; set; } = -1.5;

        /// <summary>
        /// Шаг
        /// </summary>
        public double Step { get; set; } = 0.05;

        /// <summary>
        /// Максимальное количество шагов
        /// </summary>
        public int MaximumStepNumber { get; set; } = 100;

        /// <summary>
        /// Минимальный коэффициент осевого перекрытия
        /// </summary>
        public double AxialOverlapCoefficient { get; set; } = 1;
    }
}
