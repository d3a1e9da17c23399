/*
 * A jagged table of RealParameter cells, whose rows may differ in length, used as one
 * IInputParameter. CreateHolder binds every cell to the owner with its code and row and column;
 * Regenerate and Assign pass through to the cells. Resize, InsertParameter and RemoveParameter
 * grow or shrink rows, and new cells are built from the defaults given at construction. Insertion
 * and removal shift values by assigning between neighbouring cells rather than moving cell objects
 * in the list.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D;
using TFlex.Model.Units;
using System.Linq;

namespace TFlex.Gears.Plugin
{
    [Serializable]
    public class RealParameter2DArray : IInputParameter
    {
        /// <summary>
        /// Recomputed on every access, one entry per row holding its length: rows of 3 and 0 cells
        /// give [3, 0].
        /// </summary>
        internal int[] ParameterCount => GetParametersCount(); 
        /// <summary>
        /// These defaults are used for every new cell the table creates.
        /// </summary>
        private readonly double _value;
        private readonly Unit _unit;
        private readonly bool? _defaultUseValue;

        /// <summary>
        /// Kept from CreateHolder so that cells added later by AddParameter get a holder; before
        /// CreateHolder they are null and 0.
        /// </summary>
        private ProxyOperation _owner;
        private int _code;

        public List<List<RealParameter>> Parameters { get; set; } = new();
        public RealParameter2DArray() { }

        public RealParameter2DArray(double defaultValue, Unit defaultUnit = null, bool? defaultUseValue = null)
        {
            _value = defaultValue;
            _unit = defaultUnit;
            _defaultUseValue = defaultUseValue;
        }
        private int[] GetParametersCount()
        {
            int[] parameterCount = new int[Parameters.Count];
            for (int i = 0; i < Parameters.Count; i++)
            {
                parameterCount[i] = Parameters[i].Count;
            }
            return parameterCount;
        }

        /// <summary>
        /// Only cells present at this call get a holder; cells that Resize adds afterwards do not
        /// get one here.
        /// </summary>
        public void CreateHolder(int id, ProxyOperation owner)
        {
            _owner = owner;
            _code = id;
            for (int i = 0; i < Parameters.Count; i++)
            {
                for (int j = 0; j < Parameters.ElementAt(i).Count; j++)
                {
                    Parameters.ElementAt(i).ElementAt(j).CreateHolder(_code, owner, i, j);
                }
            }
        }
        /// <summary>
        /// Result is true when any cell changed; an empty table returns false.
        /// </summary>
        public bool Regenerate(bool shouldRewrite)
        {
            bool Result = false;
            foreach (var list in Parameters)
            {
                foreach (var parameter in list)
                {
                    if (parameter.Regenerate(shouldRewrite))
                    {
                        Result = true;
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Any argument that is not a RealParameter2DArray is ignored. The table is first resized
        /// to the other's shape, then each cell is assigned; with other shape [2, 1] and this shape
        /// [3], row 0 is trimmed to 2 and row 1 is added with 1 cell.
        /// </summary>
        public void Assign(IInputParameter otherArrayParameter, bool withReferences)
        {
            if (otherArrayParameter is RealParameter2DArray otherParameter)
            {
                Resize(otherParameter.ParameterCount);
                for (int i = 0; i < Parameters.Count; i++)
                {
                    for (int j = 0; j < Parameters.ElementAt(i).Count; j++)
                    {
                        Parameters.ElementAt(i).ElementAt(j).Assign(otherParameter.Parameters.ElementAt(i).ElementAt(j), withReferences);
                    }
                }
            }
        }

        /// <summary>
        /// Only grows: rows are added up to newListSize and each row is filled up to newSize, while
        /// longer rows are left alone. A row of 1 cell with newSize 3 gets two cells at j = 0 and
        /// 1, then stops at j = 2.
        /// </summary>
        internal void Resize(int newListSize, int newSize)
        {
            for (int i = 0; i < newListSize; i++)
            {
                if (ParameterCount.Length <= i)
                {
                    Parameters.Add(new List<RealParameter>());
                }
                for (int j = 0; j < newSize; j++)
                {
                    if (ParameterCount.ElementAt(i) < newSize)
                    {
                        Parameters.ElementAt(i).Add(new RealParameter(_value, _unit, _defaultUseValue));
                    }
                }
            }
        }

        /// <summary>
        /// Makes the shape match newSizes exactly, adding or removing rows and cells at the ends.
        /// </summary>
        internal void Resize(int[] newSizes)
        {
            while (newSizes.Length > ParameterCount.Length)
            {
                Parameters.Add(new List<RealParameter>());
            }
            while (newSizes.Length < ParameterCount.Length)
            {
                Parameters.RemoveAt(Parameters.Count - 1);
            }
            for (int i = 0; i < newSizes.Length; i++)
            {
                while (ParameterCount.ElementAt(i) < newSizes[i])
                {
                    Parameters.ElementAt(i).Add(new RealParameter(_value, _unit, _defaultUseValue));
                }
                while (ParameterCount.ElementAt(i) > newSizes[i])
                {
                    Parameters.ElementAt(i).RemoveAt(Parameters.ElementAt(i).Count - 1);
                }
            }
        }

        private void SetRealParameter(RealParameter current, RealParameter other)
        {
            current.Assign(other, true);
        }

        /// <summary>
        /// parameterIndex is not used: the cell is always appended, its holder gets the row and the
        /// old row length, and that index is returned.
        /// </summary>
        internal int AddParameter(int listIndex, int parameterIndex)
        {
            RealParameter parameter = new(_value, _unit, _defaultUseValue);
            int lastAddedIndex = Parameters[listIndex].Count;
            parameter.CreateHolder(_code, _owner, listIndex, lastAddedIndex);
            Parameters[listIndex].Add(parameter);
            return lastAddedIndex;
        }
        /// <summary>
        /// Negative indices are clamped to 0 and missing rows are created. The new default cell is
        /// appended, then values are shifted one place toward the end from parameterIndex on, and
        /// the cell at parameterIndex is reset to the defaults without a reference.
        /// </summary>
        public void InsertParameter(int listIndex, int parameterIndex)
        {
            listIndex = listIndex < 0 ? 0 : listIndex;
            parameterIndex = parameterIndex < 0 ? 0 : parameterIndex;
            while (ParameterCount.Length <= listIndex)
            {
                Parameters.Add(new List<RealParameter>());
            }
            // Example: row [a, b, c] with insert at 1 gives oldSize 3, and appending a default d
            // gives [a, b, c, d]. The loop copies c into cell 3 and b into cell 2, giving [a, b,
            // b, c], and cell 1 is then reset, giving [a, default, b, c].
            int oldSize = ParameterCount[listIndex];
            AddParameter(listIndex, parameterIndex);
            // An index at or past the old length, such as 5 with oldSize 3, just leaves the
            // appended cell at position 3.
            if (parameterIndex >= oldSize)
            {
                return;
            }
            for (int i = Parameters.ElementAt(listIndex).Count - 2; i >= parameterIndex; i--)
            {
                SetRealParameter(Parameters.ElementAt(listIndex).ElementAt(i + 1), Parameters.ElementAt(listIndex).ElementAt(i));
            }
            Parameters[listIndex][parameterIndex].Assign(new RealParameter(_value, _unit, _defaultUseValue), false);
            Parameters[listIndex][parameterIndex].SetDouble(_value);
        }

        /// <summary>
        /// Out-of-range indices return a new detached cell with value 0 and no unit; writing to it
        /// does not change the table.
        /// </summary>
        internal RealParameter GetParameter(int listIndex, int parameterIndex)
        {
            if (Parameters.IsValidIndex(listIndex) && Parameters.ElementAt(listIndex).IsValidIndex(parameterIndex))
            {
                return Parameters.ElementAt(listIndex).ElementAt(parameterIndex);
            }
            return new RealParameter(0, null);
        }
        /// <summary>
        /// Invalid indices are ignored. Values shift one place toward the start and the last cell
        /// is dropped: removing index 0 from [a, b, c] gives [b, c, c], then [b, c].
        /// </summary>
        internal void RemoveParameter(int listIndex, int parameterIndex)
        {
            if (!Parameters.IsValidIndex(listIndex) || !Parameters.ElementAt(listIndex).IsValidIndex(parameterIndex))
            {
                return;
            }
            for (int i = parameterIndex + 1; i < Parameters.ElementAt(listIndex).Count; i++)
            {
                SetRealParameter(Parameters.ElementAt(listIndex).ElementAt(i - 1), Parameters.ElementAt(listIndex).ElementAt(i));
            }
            Parameters.ElementAt(listIndex).RemoveAt(Math.Max(0, Parameters.ElementAt(listIndex).Count - 1));
        }

        /// <summary>
        /// Removes the whole row, and later rows move up one index; an invalid index is ignored.
        /// </summary>
        internal void RemoveParameters(int listIndex)
        {
            if (!Parameters.IsValidIndex(listIndex))
            {
                return;
            }
            Parameters.RemoveAt(listIndex);
        }
    }
}
