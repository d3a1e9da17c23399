namespace TFlex.Gears
{
    /// <summary>
    /// Место объекта Machinery на линии нагружения. Undefined (значение по умолчанию) — место еще не определено
    /// </summary>
    public enum MachineryObjectLoadType
    {
        Undefined,
        /// <summary>
        /// Начальный объект линии, к нему приложена входная нагрузка
        /// </summary>
        Start,
        /// <summary>
        /// Промежуточный объект линии
        /// </summary>
        Intermediate,
        /// <summary>
        /// Конечный объект линии
        /// </summary>
        End,
        /// <summary>
        /// Объект, на котором объединяются линии
        /// </summary>
        Merge
    }
}
