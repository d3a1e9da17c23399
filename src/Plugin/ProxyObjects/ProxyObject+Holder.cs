/*
 * Stores references from a proxy object to model objects, either single or in arrays, in one of
 * two modes. When the owning proxy is attached (its Owner is non-null), reads and writes go
 * through that model object's GetReference and SetReference under the holder's code and array
 * indices. Otherwise they fall back to a local field or dictionary. Array holders are enumerated
 * from index 0 up to the first empty slot, so a gap hides every later item. The utility methods
 * copy one array holder into another and then drop the source's local cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.ProxyObjects
{
    using TFlex.Model;
    using Plugin.Connector.Wheel;
    using GeneralUtils;

    /// <summary>
    /// Untyped base that lets callers get, set and release a single reference without knowing its
    /// model type.
    /// </summary>
    public abstract class ReferenceHolder
    {
        public abstract ModelObject GetValue();
        public abstract void SetValue(ModelObject val);

        public abstract void SetReferenceBase(ModelObject obj);
        public abstract void ReleaseReference();
    }

    static class ReferenceHolderUtils
    {
        /// <summary>
        /// Counts first's items up to its first gap, then writes null from that count down to 0;
        /// for example, 3 items clear slots 3, 2, 1 and 0. It then clears first's local cache,
        /// copies second's items at the same indices up to second's first gap, and clears second's
        /// local cache.
        /// </summary>
        internal static void Assign(this IReferenceArrayHolderBase first, IReferenceArrayHolderBase second)
        {
            var n = new ReferenceArrayModelObjectEnumerable(first).Count();
            while (n >= 0)
                first.SetReferenceBase(null, n--);
            first.ReleaseReferences();

            foreach (var (item, index) in new ReferenceArrayModelObjectEnumerable(second).WithIndex())
                first.SetReferenceBase(item, index);
            second.ReleaseReferences();
        }

        /// <summary>
        /// Unlike Assign, this clears only first's local cache, not slots already written to an
        /// attached model. It copies just the listed indices, so gaps between them remain, and a
        /// null source entry is written as null.
        /// </summary>
        internal static void AssignWithGaps(this IReferenceArrayHolderBase first, IReferenceArrayHolderBase second, List<int> indices)
        {
            first.ReleaseReferences();
            foreach (var index in indices)
            {
                var item = second.GetValueBase(index);
                first.SetReferenceBase(item, index);
            }
            second.ReleaseReferences();
        }
    }


    class ReferenceArrayModelObjectEnumerable : IEnumerable<ModelObject>
    {
        readonly IReferenceArrayHolderBase _referenceArrayHolderBase;

        public ReferenceArrayModelObjectEnumerable(IReferenceArrayHolderBase referenceArrayHolderBase)
        {
            _referenceArrayHolderBase = referenceArrayHolderBase;
        }

        public IEnumerator<ModelObject> GetEnumerator()
        {
            var i = 0;
            while (true)
            {
                var value = _referenceArrayHolderBase.GetValueBase(i);
                if (value is null)
                {
                    yield break;
                }
                yield return value;

                i++;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }


    public class ReferenceArrayHolder<T> : IReferenceArrayHolderBase, IEnumerable<T> where T : ModelObject
    {
        /// <summary>
        /// Local storage keyed by index, used while the owner is detached; sparse keys are allowed,
        /// but enumeration stops at the first missing one.
        /// </summary>
        protected readonly Dictionary<int, T> _objects;

        protected ProxyObject3D _owner;
        protected int _code;

        public ReferenceArrayHolder(int code, ProxyObject3D owner)
        {
            _code = code;
            _owner = owner;

            _objects = new Dictionary<int, T>();
        }

        /// <summary>
        /// When attached, the model reference is cast with as, so an object of another type reads
        /// as null; when detached, a missing key returns null.
        /// </summary>
        public T GetValue(int index)
        {
            if (_owner.Owner != null)
                return _owner.Owner.GetReference(_code, new ModelObject.ArrayIndices((uint)index)) as T;
            return _objects.ContainsKey(index) ? _objects[index] : default;
        }

        public ModelObject GetValueBase(int index) => GetValue(index);

        public void SetValueBase(ModelObject val, int index) => SetValue(val as T, index);
        public void SetReferenceBase(ModelObject obj, int index) => SetReference(obj as T, index);

        /// <summary>
        /// Writes only the local dictionary, even when the owner is attached; SetReference is the
        /// method that reaches the model.
        /// </summary>
        public void SetValue(T value, int index)
        {
            if (_objects.ContainsKey(index))
                _objects[index] = value;
            else
                _objects.Add(index, value);
        }

        /// <summary>
        /// Clears only the local dictionary; references already stored in an attached model object
        /// remain.
        /// </summary>
        public void ReleaseReferences()
        {
            _objects.Clear();
        }

        /// <summary>
        /// A null source clears the model reference rather than wrapping null in a Reference.
        /// </summary>
        internal void SetReference(T source, int index)
        {
            if (_owner.Owner != null)
                _owner.Owner.SetReference(_code, source == null ? null : new ModelObject.Reference(source), new ModelObject.ArrayIndices((uint)index));
            else
                SetValue(source, index);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public IEnumerator<T> GetEnumerator()
        {
            var i = 0;
            while (true)
            {
                var value = GetValue(i);
                if (value is null)
                {
                    yield break;
                }
                yield return value;

                i++;
            }
        }
    }

    /// <summary>
    /// Addresses a two-dimensional array by packing each index pair into one int with
    /// Utilities.PackIndexes, so both dimensions share the base holder's storage and code.
    /// </summary>
    public class Reference2DArrayHolder<T> : ReferenceArrayHolder<T> where T : ModelObject
    {
        public Reference2DArrayHolder(int code, ProxyObject3D owner) : base(code, owner)
        {
        }

        public T GetValue(int index1, int index2)
        {
            var index = Utilities.PackIndexes(index1, index2);
            return GetValue(index);
        }

        public void SetValue(T value, int index1, int index2)
        {
            var index = Utilities.PackIndexes(index1, index2);
            SetValue(value, index);
        }

        internal void SetReference(T source, int index1, int index2)
        {
            var index = Utilities.PackIndexes(index1, index2);
            SetReference(source, index);
        }

        /// <summary>
        /// These methods hide the base versions with new. The class does not re-declare
        /// IReferenceArrayHolderBase, so calls through that interface, as in ReferenceHolderUtils,
        /// still run the base methods on the packed index.
        /// </summary>
        public new ModelObject GetValueBase(int index)
        {
            var t = Utilities.UnpackIndexes(index);
            return GetValue(t[0], t[1]);
        }

        public new void SetValueBase(ModelObject val, int index)
        {
            var t = Utilities.UnpackIndexes(index);
            SetValue(val as T, t[0], t[1]);
        }

        public new void SetReferenceBase(ModelObject obj, int index)
        {
            var t = Utilities.UnpackIndexes(index);
            SetReference(obj as T, t[0], t[1]);
        }

        /// <summary>
        /// Counts local dictionary entries only, so values held in an attached model are not
        /// included.
        /// </summary>
        public int GetNumberOfObjects()
        {
            return _objects.Count();
        }
    }

    /// <summary>
    /// Cursor over an array holder: MoveNext advances and reports whether the new slot is filled,
    /// and Current throws InvalidOperationException when its slot is empty.
    /// </summary>
    class ReferenceArrayHolderEnumerator<T> : IEnumerator<T> where T : ModelObject
    {
        ReferenceArrayHolder<T> _holder;
        int position = -1;

        public ReferenceArrayHolderEnumerator(ReferenceArrayHolder<T> referenceArrayHolder)
        {
            _holder = referenceArrayHolder;
        }

        public T Current
        {
            get
            {
                var current = _holder.GetValue(position);
                if (current is null)
                {
                    throw new InvalidOperationException();
                }
                return current;
            }
        }

        object IEnumerator.Current => Current;

        public void Dispose() { /* ignore */ }

        public bool MoveNext()
        {
            position++;
            // The first empty slot ends the enumeration.
            return _holder.GetValue(position) is object;
        }

        public void Reset()
        {
            position = -1;
        }
    }

    /// <summary>
    /// Single reference addressed by a code plus two array indices, both 0 by default.
    /// </summary>
    public class ReferenceHolder<T> : ReferenceHolder where T : ModelObject
    {
        public int Index { get; private set; }
        public int Index1 { get; private set; }

        private T _object;
        internal readonly int Code;
        private ProxyObject3D _owner;

        public ReferenceHolder(int code, ProxyObject3D owner, int index = 0, int index1 = 0)
        {
            Index = index;
            Index1 = index1;

            Code = code;
            _owner = owner;
            _object = null;
        }

        /// <summary>
        /// The getter reads from the attached model when there is one, but the setter only writes
        /// the local field; SetReference is what stores into the model.
        /// </summary>
        public T Value
        {
            get
            {
                if (_owner?.Owner != null)
                    return _owner.Owner.GetReference(Code, new ModelObject.ArrayIndices((uint)Index, (uint)Index1)) as T;
                return _object;
            }
            set
            {
                _object = value;
            }
        }

        public override ModelObject GetValue() => Value;

        public override void SetValue(ModelObject val)
        {
            Value = val as T;
        }

        public void SetReference(T source)
        {
            if (_owner?.Owner != null)
                _owner.Owner.SetReference(Code, source == null ? null : new ModelObject.Reference(source), new ModelObject.ArrayIndices((uint)Index, (uint)Index1));
            else
                _object = source;
        }

        public override void SetReferenceBase(ModelObject obj) => SetReference(obj as T);

        /// <summary>
        /// Clears the local field only; an attached model's reference is left in place.
        /// </summary>
        public override void ReleaseReference()
        {
            _object = null;
        }

        public bool HasValue()
        {
            return Value != null;
        }

        /// <summary>
        /// Copies other's current value through SetReferenceBase, so the value reaches the model
        /// when attached. A null holder leaves this one unchanged, and a value of another type is
        /// stored as null.
        /// </summary>
        internal void Assign(ReferenceHolder other)
        {
            if (other == null)
                return;
            this.SetReferenceBase(other.GetValue());
        }

        /// <summary>
        /// Indices change only while an owner proxy is present; with no owner the call is ignored.
        /// </summary>
        internal void SetIndices(int index, int index1)
        {
            if (_owner is null)
                return;
            Index = index;
            Index1 = index1;
        }
    }
}
