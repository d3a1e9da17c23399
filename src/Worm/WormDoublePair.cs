/*
 * Small holders that pair one value for the worm with one for the wheel.
 */
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;

namespace TFlex.Gears.Worm
{
    internal class WormDoublePair
    {
        public double Worm { get; set; }
        public double Wheel { get; set; }
        /// <summary>
        /// Any value other than WormToothType.Worm returns the wheel value.
        /// </summary>
        internal double GetValue(WormToothType type) => type == WormToothType.Worm ? Worm : Wheel;
    }
    internal class WormAccuracyDoublePair
    {
        /// <summary>
        /// Both sides start as new instances, so neither is null unless replaced.
        /// </summary>
        public WormAccuracyParameter Worm { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Wheel { get; set; } = new WormAccuracyParameter();
    }
    internal class WormAccuracyParameter : BevelAccuracyParameter
    {
    }
}
