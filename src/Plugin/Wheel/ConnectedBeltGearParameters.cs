
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Параметры для соединения шкива
    /// </summary>
	public class ConnectedBeltGearParameters : ConnectedGearParameters
	{
        /// <summary>
        /// Получить или задать исходный объект
        /// </summary>
        public BeltGearEntity BeltGearEntities { get; set; }

        #region Reading & Writing

        /// <summary>
        /// Копирует данные из другого объекта.
        /// </summary>
        /// <param name="other">Источник копируемых данных.</param>
        public void Assign(ConnectedBeltGearParameters other)
        {
            // Base fields are copied first. other must not be null, because its member is read
            // directly.
            base.Assign((ConnectedGearParameters)other);
            // The source entity is carried over without a check, so a null entity in other becomes
            // null here.
            BeltGearEntities = other.BeltGearEntities;
        }
        #endregion Reading & Writing
    }
}
