/*
 * Declares two plain holders: three hardness scale values, and two string DIN row parameters.
 */
using System.Xml.Serialization;

namespace TFlex.Gears.Plugin
{
    class Hardness
    {
        public double HB { get; set; }
        public double HRC { get; set; }
        public double HV { get; set; }
    }

    class DinParametersRow
    {
        public string RadialBacklash { get; set; }
        public string FilletRadius { get; set; }
    }
}
