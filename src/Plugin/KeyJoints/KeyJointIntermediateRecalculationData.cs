using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Содержит строительные элементы для выполнения перерасчета призматической шпоночно-шлицевой пары
    /// </summary>
    internal class KeyJointIntermediateRecalculationData
    {
        #region Поля
        /// <summary>
        /// Используется для хранения объекта с указанием типа призматической шпоночно-шлицевой пары
        /// </summary>
        internal Key.KeyTypeModelData KeyTypeModelData { get; set; }
        /// <summary>
        /// Используется для хранения объекта с указанием всех элементов сборки
        /// </summary>
        internal ShaftHubAssemblyInfo Binding { get; set; }
        /// <summary>
        /// Используется для хранения объекта с указанием настроек, используемых при перерасчете
        /// </summary>
        internal KeyJointRecalculateOptions Options { get; set; } = new KeyJointRecalculateOptions();
        #endregion
    }
}
