using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Everything the geometry calculation needs; every member except the gear pair starts as a
    /// fresh instance, so callers only replace what they change.
    /// </summary>
    internal class CalculationInput
    {
        /// <summary>
        /// Свойство представляющее пару зубчатых колёс
        /// </summary>
        public GearPair GearPair { get; set; }
        /// <summary>
        /// Текущий припуск под номинальное отклонение
        /// </summary>
        public NominalOffsets NominalOffsets { get; set; } = new NominalOffsets();
        /// <summary>
        /// Средний зазор на боковую сторону зуба
        /// </summary>
        public MiddleToleranceRanges MiddleToleranceRanges { get; set; } = new MiddleToleranceRanges();
        /// <summary>
        /// Параметры вычисления с определённым ограничением
        /// </summary>
        public OffsetOptimisation OffsetOptimisation { get; set; } = new OffsetOptimisation();

        /// <summary>
        /// Flags that steer the calculation; plotting is one of them.
        /// </summary>
        public CalculationOptions CalculationOptions { get; set; } = new CalculationOptions();

        /// <summary>
        /// Флаг указывающий что вычиление муфтового соединения
        /// </summary>
        public bool IsSecondCalculation { get; set; }

    }
}
