/*
 * Wraps a double that is either a computed default or a value fixed by the user, with UseValue
 * marking the user's choice.
 */
namespace TFlex.Gears.Plugin
{
    using JetBrains.Annotations;
    using System;

    [Serializable]
    public class DoubleDefaultParameter
    {
        public DoubleDefaultParameter() : this( 0 )
        {
        }

        public DoubleDefaultParameter( double value )
        {
            Value = value;
        }

        public double Value { get; set; }

        public bool UseValue { get; set; }

        internal void Load( double defaultValue )
	    {
            // A user value wins: with Value 5, Load(2) leaves 5 when UseValue is true and sets 2
            // when it is false.
            if ( !UseValue )
            {
                Value = defaultValue;
            }
        }

        internal void Load( [NotNull] BevelAccuracyParameter parameter )
        {
            Load( parameter.Value );
        }

        internal void Assign( DoubleDefaultParameter other )
        {
            Value = other.Value;
            UseValue = other.UseValue;
        }
    }
}
