using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Параметры для соединения звездочки
    /// </summary>
	public class ConnectedChainGearParameters : ConnectedGearParameters
    {
        /// <summary>
        /// Получить или задать исходный объект
        /// </summary>
        public ChainGearEntity ChainGearEntities { get; set; }
        #region Reading & Writing

        /// <summary>
        /// Копирует данные из другого объекта.
        /// </summary>
        /// <param name="other">Источник копируемых данных.</param>
        public void Assign(ConnectedChainGearParameters other)
        {
            // Base fields are copied first, then the sprocket source.
            base.Assign((ConnectedGearParameters)other);
            // other must not be null. A null entity in it is carried over unchanged.
            ChainGearEntities = other.ChainGearEntities;
        }
        #endregion Reading & Writing
    }
}
