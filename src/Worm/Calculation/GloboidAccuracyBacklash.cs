/*
 * Holds the backlash results. CalculateParam fills each one from a table, a formula or a user
 * override, then derives the worm and wheel tooth thickness deviations from all four.
 */
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Worm.Calculation
{
    internal class GloboidAccuracyBacklash
    {
        public WormAccuracyParameter Parameter_jnmin { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter ParameterEss { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter ParameterTs1 { get; set; } = new WormAccuracyParameter();
        public WormAccuracyParameter ParameterTs2 { get; set; } = new WormAccuracyParameter();
    }
}
