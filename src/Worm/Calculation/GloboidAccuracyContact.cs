/*
 * Holds the contact results filled by CalculateParam. When their table lookups miss, fsumm, fx1
 * and fx2 are computed from the final fa, and ff2 from the final ff1, so fa and ff1 are filled
 * first.
 */
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Worm.Calculation
{
    internal class GloboidAccuracyContact
    {
        public WormAccuracyParameter Parameter_fa { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_fsumm { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_fx1 { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_fx2 { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_ff1 { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_ff2 { get; set; } = new WormAccuracyParameter();
    }
}
