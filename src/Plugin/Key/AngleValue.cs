/*
 * Holds an angle as three parts: integer Grad and Min, fractional Sec.
 */
namespace TFlex.Gears.Plugin.Key
{
    public class AngleValue
    {
        public int Grad { get; set; }
        public int Min { get; set; }
        public double Sec { get; set; }
    }
}
