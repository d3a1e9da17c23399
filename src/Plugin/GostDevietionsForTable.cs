/*
 * Groups nominal values with upper and lower limits for a deviations table. There are three
 * dimension entries, each split into pinion and gear values, and one center-distance entry that is
 * not split. Every nested object is created when its owner is, so a fresh instance has no null
 * members and all its numbers start at zero.
 */
namespace TFlex.Gears.Plugin
{
    internal class GostDevietionsForTable
    {
        public GostDevietionsForTableObject DimensionW { get; set; } = new GostDevietionsForTableObject();
        public GostDevietionsForTableObject DimensionM { get; set; } = new GostDevietionsForTableObject();
        public GostDevietionsForTableObject DimensionSc { get; set; } = new GostDevietionsForTableObject();
        public GostDevietionsForTableValues CenterDistance { get; set; } = new GostDevietionsForTableValues();
    }

    internal class GostDevietionsForTableObject
    {
        public GostDevietionsForTableValues Pinion { get; set; } = new GostDevietionsForTableValues();
        public GostDevietionsForTableValues Gear { get; set; } = new GostDevietionsForTableValues();
    }

    internal class GostDevietionsForTableValues
    {
        public double Nominal { get; set; }
        public double UpperLimit { get; set; }
        public double BottomLimit { get; set; }

        /// <summary>
        /// Leaves all three values at zero, which is the state every property initializer above
        /// produces.
        /// </summary>
        public GostDevietionsForTableValues()
        {
        }

        /// <summary>
        /// Stores the values as given, with no check that the bottom limit lies below the upper
        /// limit or that the nominal lies between them.
        /// </summary>
        public GostDevietionsForTableValues(double nominal, double upperLimit, double bottomLimit)
        {
            Nominal = nominal;
            UpperLimit = upperLimit;
            BottomLimit = bottomLimit;
        }
    }
}
