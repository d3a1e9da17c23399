using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Drawing item for the mesh between two gears, holding both gears' symbol data and their
    /// signed center distance.
    /// </summary>
    internal class SymbolDrawingGearingItem : ISymbolDrawingItem
    {
        /// <summary>
        /// Является ли зацепление внутренним.
        /// </summary>
        public bool IsInternal { get; set; }
        /// <summary>
        /// Класс для хранения данных из соединителя колеса для вывода условного изображения колеса.
        /// </summary>
        public SymbolDrawingParameters Gear { get; set; }
        /// <summary>
        /// Класс для хранения данных из соединителя шестерни для вывода условного изображения колеса.
        /// </summary>
        public SymbolDrawingParameters Pinion { get; set; }
        /// <summary>
        /// Межосевое расстояние зацепления.
        /// </summary>
        public double CenterDistance { get; set; }
        /// <summary>
        /// Объемный контур, связанный с цилиндрическим зацеплением.
        /// </summary>
        public ProjectionOutline FragmentBindingLine { get; set; }
        /// <summary>
        /// Тип условного изображения, всегда возвращает <see cref="SymbolDrawingType.AssemblyExternal"/>.
        /// </summary>
        public SymbolDrawingType SymbolDrawingType { get; } = SymbolDrawingType.AssemblyExternal;
    }
}
