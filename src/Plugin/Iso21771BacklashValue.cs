/*
 * Holds ISO 21771 results: the backlash limits as plain doubles, and the tooth-thickness, length,
 * chord, height, dimension and offset values as DoublePair properties, mostly in Max/Min pairs.
 * The class only stores values.
 */
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    class Iso21771BacklashValue
    {
        /// <summary>
        /// These backlash doubles stay 0 until set.
        /// </summary>
        public double BacklashJbnMax { get; set; }
        public double BacklashJbnMin { get; set; }
        public double BacklashJwtMax { get; set; }
        public double BacklashJwtMin { get; set; }
        public double BacklashJrMax { get; set; }
        public double BacklashJrMin { get; set; }

        /// <summary>
        /// Each DoublePair property starts as a new instance, so reads after construction never see
        /// null unless a setter assigns it.
        /// </summary>
        public DoublePair ToothThicknessSbnAMax { get; set; } = new DoublePair();
        public DoublePair ToothThicknessSbnAMin { get; set; } = new DoublePair();

        public DoublePair GeneralNormalLengthWkaMax { get; set; } = new DoublePair();
        public DoublePair GeneralNormalLengthWkaMin { get; set; } = new DoublePair();

        public DoublePair YNormalChordMax { get; set; } = new DoublePair();
        public DoublePair YNormalChordMin { get; set; } = new DoublePair();

        public DoublePair YHeightChordHccy { get; set; } = new DoublePair();
        public DoublePair YDeltaHMax { get; set; } = new DoublePair();
        public DoublePair YDeltaHMin { get; set; } = new DoublePair();

        public DoublePair DimensionMdkaMax { get; set; } = new DoublePair();
        public DoublePair DimensionMdkaMin { get; set; } = new DoublePair();

        public DoublePair OffsetXEsMax { get; set; } = new DoublePair();
        public DoublePair OffsetXEiMin { get; set; } = new DoublePair();
        public DoublePair OffsetXE { get; set; } = new DoublePair();
    }
}
