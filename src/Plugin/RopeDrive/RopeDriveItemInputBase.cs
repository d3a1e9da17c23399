/*
 * Keeps an ordered list of rope-drive items and edits it by index: insert before or after, swap
 * with a neighbour, remove, and copy from another list. Indexes that point outside the list are
 * ignored rather than throwing. Each item holds a shared RopeDriveInputParameters and declares
 * abstract steps for creating, initializing, removing and terminating its parameters.
 * CreateInstance maps an item type to a concrete class, and the list's Assign uses it to rebuild
 * copies.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.RopeDrive
{
    /// <summary>
    /// CreateInstance has a case for this value only; any other value would throw there.
    /// </summary>
    public enum RopeItemTypes
    {
        VBeltPulley
    }

    public class RopeCommandElementList : IContainEditable<RopeDriveItemInputBase>, ISwapableList
    {
        public List<RopeDriveItemInputBase> Holder { get; set; } = new List<RopeDriveItemInputBase>();

        public RopeCommandElementList()
        {
        }

        public RopeDriveItemInputBase this[int index]
        {
            get => GetByIndex(index);
        }

        /// <summary>
        /// Returns null instead of throwing when Utils.IsValidIndex rejects the index.
        /// </summary>
        private RopeDriveItemInputBase GetByIndex(int index)
        {
            if (!Utils.IsValidIndex(Holder, index))
            {
                return null;
            }

            return Holder[index];
        }

        public void AddAfter(int index, RopeDriveItemInputBase element)
        {
            // Inserting after the last element (index Count - 1) appends; index Count has no
            // element to follow and is ignored.
            if (index < 0 || index >= Holder.Count) { return; }

            // After the guard, index is never negative, so insertIndex is always index + 1; for
            // example, index 0 places the new item second.
            int insertIndex = index >= 0 ? index + 1 : 0;
            Holder.Insert(insertIndex, element);
        }

        /// <summary>
        /// The index must name an existing element, so an empty list accepts no insertion through
        /// this method or AddAfter; index 0 puts the new item first.
        /// </summary>
        public void AddBefore(int index, RopeDriveItemInputBase element)
        {
            if (index < 0 || index >= Holder.Count) { return; }

            var insertIndex = index;
            Holder.Insert(insertIndex, element);
        }

        public void MoveUp(int index)
        {
            // Only the target position is checked, so callers must pass an existing index; index 0
            // has no item above it and is ignored.
            int targetIndex = index - 1;
            if (!Utils.IsValidIndex(Holder, targetIndex))
            {
                return;
            }

            RopeDriveItemInputBase item = Holder[index];
            RopeDriveItemInputBase targetItem = Holder[targetIndex];
            Holder[index] = targetItem;
            Holder[targetIndex] = item;
        }

        public void MoveDown(int index)
        {
            // The last index has no item below it and is ignored.
            int targetIndex = index + 1;
            if (!Utils.IsValidIndex(Holder, targetIndex))
            {
                return;
            }

            RopeDriveItemInputBase item = Holder[index];
            RopeDriveItemInputBase targetItem = Holder[targetIndex];
            Holder[index] = targetItem;
            Holder[targetIndex] = item;
        }

        public void Remove(int index)
        {
            if (!Utils.IsValidIndex(Holder, index))
            {
                return;
            }

            // A null entry stays in the list; otherwise the item's parameters are terminated
            // before it leaves the list.
            RopeDriveItemInputBase itemToTerminate = Holder[index];
            if (itemToTerminate == null) { return; }

            itemToTerminate.TerminateParameters();
            Holder.RemoveAt(index);
        }

        public void Assign(RopeCommandElementList other)
        {
            Holder.Clear();

            foreach (var item in other.Holder)
            {
                // Copies are new objects, but each one receives the source item's Parameters
                // reference instead of a new parameter store.
                RopeDriveItemInputBase itemToCreate = RopeDriveItemInputBase.CreateInstance(item.Type, item.Parameters);
                itemToCreate.Assign(item);

                Holder.Add(itemToCreate);
            }
        }
    }

    public abstract class RopeDriveItemInputBase : IParametersHandle
    {
        /// <summary>
        /// Set only by the parameterized constructor; the parameterless constructor leaves it null.
        /// </summary>
        readonly internal RopeDriveInputParameters Parameters;

        public RotationDirection Direction { get; set; }

        public int RowNumber { get; set; }

        public abstract RopeItemTypes Type { get; }

        /// <summary>
        /// Id becomes the Index part of parameter keys in GenerateKey, so items with the same Id
        /// resolve to the same parameter entries.
        /// </summary>
        public int Id { get; set; }

        public RopeDriveItemInputBase()
        {
        }

        public RopeDriveItemInputBase(RopeDriveInputParameters parameters)
        {
            this.Parameters = parameters;
        }

        public abstract void CreateParameters();
        public abstract void InitializeParameters();
        public abstract void RemoveParameters();
        public abstract void TerminateParameters();

        internal virtual void Assign(RopeDriveItemInputBase other, bool copyParameters = true)
        {
            // Copying Id keeps the copy pointing at the same parameter keys as the source;
            // RowNumber is not copied.
            Direction = other.Direction;
            Id = other.Id;
        }

        public abstract void Recalculate();

        internal abstract List<PipePathPoint> SingleRowPoints();

        public static RopeDriveItemInputBase CreateInstance(RopeItemTypes value, RopeDriveInputParameters parameters)
        {
            switch (value)
            {
                case RopeItemTypes.VBeltPulley:
                    return new BeltDrive.VBeltPulleyInput(parameters);
            }

            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    public abstract class RopeContourUserGeometryInputBase : RopeDriveItemInputBase
    {
        public RopeContourUserGeometryInputBase()
        {
        }

        protected RopeContourUserGeometryInputBase(RopeDriveInputParameters parameters) : base(parameters)
        {
        }
    }

    public abstract class RopeDriveItemModelGeneratingInputBase : RopeDriveItemInputBase
    {
        public SplineJoints.ParentInformation ParentInformation { get; set; } = new SplineJoints.ParentInformation();

        public DocumentAndFragmentData FragmentData { get; set; } = new DocumentAndFragmentData();

        public RopeDriveItemModelGeneratingInputBase()
        {
        }

        protected RopeDriveItemModelGeneratingInputBase(RopeDriveInputParameters parameters) : base(parameters)
        {
        }

        /// <summary>
        /// Parent and fragment data are copied only when the source is also a model-generating
        /// item; otherwise only the base fields are copied.
        /// </summary>
        internal override void Assign(RopeDriveItemInputBase other, bool copyParameters = true)
        {
            base.Assign(other, copyParameters);

            if (other is RopeDriveItemModelGeneratingInputBase otherConverted)
            {
                ParentInformation.Assign(otherConverted.ParentInformation);
                FragmentData.Assign(otherConverted.FragmentData);
            }
        }
    }
}
