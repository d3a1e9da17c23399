/*
 * Mutable minimum, maximum and nominal triple; Assign overwrites all three from another instance,
 * which must not be null.
 */
namespace TFlex.Gears.Plugin.Spline
{
    class MinMaxValue
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double Nominal { get; set; }

        public void Assign(MinMaxValue other)
        {
            this.Min = other.Min;
            this.Max = other.Max;
            this.Nominal = other.Nominal;
        }
    }
}
