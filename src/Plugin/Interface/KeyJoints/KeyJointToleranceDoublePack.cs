/*
 * Groups three tolerance parameters: the key, the shaft keyway and the hub keyway. Each starts as
 * a new instance, so none is null unless a caller assigns null.
 */
namespace TFlex.Gears.Plugin.Interface.KeyJoints
{
    internal class KeyJointToleranceDoublePack
    {
        #region Свойства

        /// <summary>
        /// Шпоночное соединение
        /// </summary>
        public KeyJointToleranceParameter Key { get; set; } = new KeyJointToleranceParameter();
        /// <summary>
        /// Вал
        /// </summary>
        public KeyJointToleranceParameter ShaftKeyway { get; set; } = new KeyJointToleranceParameter();
        /// <summary>
        /// Втулка
        /// </summary>
        public KeyJointToleranceParameter HubKeyway { get; set; } = new KeyJointToleranceParameter();

        #endregion
    }
}
