/*
 * Holds DIN 21773 results as DoublePair properties, mostly in pairs whose names differ only in
 * their last letter, plus a nested Din21773Flankenspiel; nothing is computed here.
 */
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    class Din21773Deviations
    {
        public DoublePair OffsetXEms { get; set; } = new DoublePair();
        public DoublePair OffsetXEm { get; set; } = new DoublePair();
        public DoublePair OffsetXEmi { get; set; } = new DoublePair();

        public DoublePair LengthChordScns { get; set; } = new DoublePair();
        public DoublePair LengthChordScni { get; set; } = new DoublePair();

        public DoublePair YLengthChordScnys { get; set; } = new DoublePair();
        public DoublePair YLengthChordScnyi { get; set; } = new DoublePair();

        public DoublePair GeneralNormalLengthWks { get; set; } = new DoublePair();
        public DoublePair GeneralNormalLengthWki { get; set; } = new DoublePair();

        public DoublePair DimensionMdKs { get; set; } = new DoublePair();
        public DoublePair DimensionMdKi { get; set; } = new DoublePair();

        public DoublePair DimensionDaMs { get; set; } = new DoublePair();
        public DoublePair DimensionDaMi { get; set; } = new DoublePair();
        /// <summary>
        /// Every property starts with a fresh instance, so a new object has no null members until a
        /// setter assigns null.
        /// </summary>
        public Din21773Flankenspiel Din21773Flankenspiel { get; set; } = new Din21773Flankenspiel();
    }
}
