/*
 * Holds one double for the pinion and one for the wheel; GetValue returns Pinion for the Pinion
 * type and Wheel otherwise.
 */
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    internal class BevelDoublePair
    {
        public double Pinion { get; set; }
        public double Wheel { get; set; }

        internal double GetValue(BevelToothType type)
        {
            return type == BevelToothType.Pinion ? this.Pinion : this.Wheel;
        }
    }
}
