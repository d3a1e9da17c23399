/*
 * Keeps a selected position within the lazily built array of an enum's values and exposes the
 * selected value.
 */
using System;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    public class EnumHolder<T> where T : Enum
    {
        private int _currentIndex;

        public int CurrentIndex
        {
            get => _currentIndex;
            set
            {
                // Values past the end clamp to the last index, so 7 with three elements stores 2.
                if (value > Elements.Length - 1)
                {
                    _currentIndex = Elements.Length - 1;
                    return;
                }
                _currentIndex = value;
            }
        }

        private T[] _elements = null;

        public T Current => Elements[_currentIndex];

        internal T[] Elements => _elements ?? (_elements = Utils.GetEnumArray<T>());

        public void Assign(EnumHolder<T> other)
        {
            // Copies the index only; each holder builds its own element array.
            CurrentIndex = other.CurrentIndex;
        }
    }
}
