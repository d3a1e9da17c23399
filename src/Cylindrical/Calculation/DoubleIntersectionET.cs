/*
 * Holds a pair of doubles, Evol and Throhoid. Clone returns a new instance with both values
 * copied, so later edits to the copy do not affect the source.
 */
using System;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class DoubleIntersectionET : ICloneable
    {
        public double Evol { get; set; }
        public double Throhoid { get; set; }
        public object Clone()
        {
            return new DoubleIntersectionET()
            {
                Evol = this.Evol,
                Throhoid = this.Throhoid,
            };
        }
    }
}
