/*
 * Stores a centre distance plus DoublePair values Da and Offset, both created non-null.
 */
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    class MiddleToleranceRanges
    {
        public double CenterDistance { get; set; }
        public DoublePair Da { get; set; } = new DoublePair();
        public DoublePair Offset { get; set; } = new DoublePair();
    }
}
