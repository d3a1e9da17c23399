/*
 * An integer setting paired with a flag that decides whether its own value overrides a default
 * passed to Load.
 */
using System;

namespace TFlex.Gears.Plugin
{
    [Serializable]
    public class IntDefaultParameter
    {
        public int Value { get; set; }
        public bool UseValue { get; set; }

        public IntDefaultParameter() { }
        public IntDefaultParameter(int value)
        {
            Value = value;
        }

        internal void Load(int defaultValue)
        {
            // With UseValue false, Value 5 and default 8 leave Value at 8; with UseValue true, 5
            // is kept.
            if (!UseValue)
            {
                Value = defaultValue;
            }
        }
        internal void Assign(IntDefaultParameter other)
        {
            Value = other.Value;
            UseValue = other.UseValue;
        }
    }
}
