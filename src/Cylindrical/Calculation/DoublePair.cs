/*
 * Holds one double for the pinion and one for the gear. GetValue returns Pinion only for
 * ToothType.Pinion and Gear for every other value. Clone copies both values into a new instance.
 */
using System;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class DoublePair : ICloneable
    {
        public double Pinion { get; set; }
        public double Gear { get; set; }
        internal double GetValue(ToothType type)
        {
            return type == ToothType.Pinion ? Pinion : Gear;
        }
        public object Clone()
        {
            return new DoublePair()
            {
                Pinion = this.Pinion,
                Gear = this.Gear,
            };
        }
    }
}
