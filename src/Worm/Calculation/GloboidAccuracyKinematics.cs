/*
 * Holds the kinematic results plus the integer KParameterWheel. CalculateParam sets
 * KParameterWheel before Fpk, because Fpk is looked up or computed from the arc length, which is
 * transverse pitch times that number.
 */
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Worm.Calculation
{
    internal class GloboidAccuracyKinematics
    {
        public WormAccuracyParameter Parameter_Fdashi { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_Fvj { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_Fc { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_Fr { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_Fp { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter Parameter_Fpk { get; set; } = new WormAccuracyParameter();
        public int KParameterWheel { get; set; }
    }
}
