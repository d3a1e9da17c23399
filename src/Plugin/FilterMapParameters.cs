using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Объется содержит параметры командв и типа объекта, вычислится хэш код.
    /// </summary>
    internal class FilterMapParameters
    {
        /// <summary>
        /// Свойство типа объекта
        /// </summary>
        public ObjectType Filter { get; set; }
        /// <summary>
        /// Свойство типа команды
        /// </summary>
        public int ComandIndex { get; set; }

        public FilterMapParameters()
        {

        }

        public FilterMapParameters(ObjectType filter, int comandIndex)
        {
            this.Filter = filter;
            this.ComandIndex = comandIndex;
        }

        /// <summary>
        /// Two parameter sets are equal when both the object type and the command index match,
        /// which lets the class serve as a dictionary key.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is FilterMapParameters instance))
            {
                return false;
            }

            return this.Filter == instance.Filter && this.ComandIndex == instance.ComandIndex;
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes, so equal pairs always hash the same; swapped values may
            // collide, which only costs lookup speed.
            return this.Filter.GetHashCode() ^ this.ComandIndex.GetHashCode();
        }
    }
}
