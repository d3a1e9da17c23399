using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Drawing item for one gear; it is built both for lone gears and for each side of a meshing.
    /// </summary>
    internal class SymbolDrawingGearItem : ISymbolDrawingItem
    {
        /// <summary>
        /// Является ли колесо внутренним.
        /// </summary>
        public bool IsInternal { get; set; }
        /// <summary>
        /// Скрыть в сборке данное колесо.
        /// </summary>
        public bool HideSecondPartInAssembly { get; set; }
        /// <summary>
        /// Вывод с детализацией.
        /// </summary>
        public bool DifferentPartInDetail { get; set; }
        /// <summary>
        /// Зеркальный вывод этого колеса.
        /// </summary>
        public bool SwapPart { get; set; }
        /// <summary>
        /// Класс для хранения данных из соединителя колеса для вывода условного изображения колеса.
        /// </summary>
        public SymbolDrawingParameters DrawingData { get; set; }
        /// <summary>
        /// Объемный контур, связанный с колесом.
        /// </summary>
        public ProjectionOutline FragmentBindingLine { get; internal set; }
        /// <summary>
        /// Тип условного изображения.
        /// </summary>
        public SymbolDrawingType SymbolDrawingType { get; }
        /// <summary>
        /// Следует ли считать колесо более приоритетным при поиске элемента с максимальным радиусом.
        /// </summary>
        public bool HighPriority { get; set; }
    }
}
