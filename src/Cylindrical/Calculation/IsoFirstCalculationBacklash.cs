/*
 * Holds backlash results as maximum and minimum doubles, plus one middle value, and tooth
 * thickness limits kept per pinion and gear in DoublePair instances that are created together with
 * the object.
 */
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class IsoFirstCalculationBacklash
    {
        public double BacklashJbnMax { get; set; }
        public double BacklashJbnMiddle { get; set; }
        public double BacklashJbnMin { get; set; }
        public double BacklashJwtMax { get; set; }
        public double BacklashJwtMin { get; set; }
        public DoublePair ToothThicknessSynMax { get; set; } = new DoublePair();
        public DoublePair ToothThicknessSynMin { get; set; } = new DoublePair();
        public double BacklashJrMax { get; set; }
        public double BacklashJrMin { get; set; }
    }
}
