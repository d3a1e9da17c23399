/*
 * Holds the smooth-operation results filled by CalculateParam. fPt2, fzzo and fzk are found with
 * the wheel's grade, and fh, fhk, fPx and fPxk with the worm's. The fzk formula fallback needs the
 * final Fr, and fh later feeds Ess and Ts1.
 */
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Worm.Calculation
{
    internal class GloboidAccuracySmooth
    {
        public WormAccuracyParameter Parameter_fPt2 { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_fzzo { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_fzk { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_fh { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_fhk { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_fPx { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_fPxk { get; set; } = new WormAccuracyParameter();
    }
}
