namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Вспомогательный класс - представляет текущую ступень равномерно распределенного параметра
    /// </summary>
    public class StepUnit
    {
        /// <summary>
        /// Индекс строки в таблице
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Идентификатор записи в таблице
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Parameterless form leaves Index and Id at 0.
        /// </summary>
        public StepUnit()
        {
        }

        /// <summary>
        /// Конструктор для создания класса шага
        /// </summary>
        /// <param name="index">Индекс параметра в таблице</param>
        /// <param name="id">Идентификатор параметра в таблицу</param>
        public StepUnit(int index, int id)
        {
            Index = index;
            Id = id;
        }

        /// <summary>
        /// Присвоить на основе другого экземпляра
        /// </summary>
        internal void Assign(StepUnit other)
        {
            Index = other.Index;
            Id = other.Id;
        }
    }
}
