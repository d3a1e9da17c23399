// Stand-in for the CAD host's dialog API (TFlex.Dialogs): the range of values an input control accepts.
namespace TFlex.Dialogs
{
    /// <summary>A closed range of accepted values.</summary>
    public struct Range
    {
        public Range(double minValue, double maxValue)
        {
            Min = minValue;
            Max = maxValue;
        }

        /// <summary>Any real value: from double.MinValue to double.MaxValue.</summary>
        public static Range AnyRealValue => new Range(double.MinValue, double.MaxValue);

        public double Min { get; set; }
        public double Max { get; set; }

        public bool Contains(double value) => value >= Min && value <= Max;

        public override string ToString() => "[" + Min + "; " + Max + "]";
    }
}
