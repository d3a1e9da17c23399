using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс для хранения данных, полученных из диалога выбора настроек.
    /// </summary>
    class SymbolDrawingInterfaceData
    {
        /// <summary>
        /// Проекция, на которую следует выводить условное изображение.
        /// </summary>
        public Projection Projection { get; set; }
        /// <summary>
        /// Вывод с детализацией.
        /// </summary>
        public bool DifferentPartInDetail { get; set; }
        /// <summary>
        /// Зеркальный вывод.
        /// </summary>
        public bool SwapPart { get; set; }
        /// <summary>
        /// Выделенные пользователем тела
        /// </summary>
        public List<Fragment3D> SelectedFragments { get; set; } = new List<Fragment3D>();
    }
}
