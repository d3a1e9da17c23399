/*
 * Holds an entity index and a step index, and orders addresses by entity index first, then by step
 * index.
 */
using System;

namespace TFlex.Gears.Plugin.Wheel
{
    public class StepAddress:IComparable
    {
        public int EntityIndex { get; set; }

        public int StepIndex { get; set; }

        public StepAddress() { }

        public StepAddress(int entityIndex, int stepIndex)
        {
            EntityIndex = entityIndex;
            StepIndex = stepIndex;
        }

        /// <summary>
        /// A null or non-StepAddress argument returns -1, so this instance sorts before it. For
        /// example, (1,5) against (2,0) gives -1, because entity index decides before step index is
        /// compared.
        /// </summary>
        public int CompareTo(object obj)
        {
            StepAddress address = obj as StepAddress;
            if (address == null)
                return -1;

            if (EntityIndex < address.EntityIndex)
                return -1;

            if (EntityIndex > address.EntityIndex)
                return 1;

            if (StepIndex < address.StepIndex)
                return -1;

            if (StepIndex > address.StepIndex)
                return 1;

            return 0;
        }

        internal void Assign(StepAddress other)
        {
            EntityIndex = other.EntityIndex;
            StepIndex = other.StepIndex;
        }
    }
}
