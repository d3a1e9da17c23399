namespace TFlex.Gears
{
    /// <summary>
    /// Таблица для заполнения базового рисунка
    /// </summary>
    internal abstract class BaseDrawingTable
    {

        /// <summary>
        /// Заполняет таблицу
        /// </summary>
        public abstract void FillTable();

    }
}
