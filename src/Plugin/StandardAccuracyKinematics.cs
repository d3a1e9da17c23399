/*
 * Holds seven kinematic-accuracy parameters as AccuracyDataPair values, plus a static helper that
 * measures the pitch-circle arc covering a group of tooth pitches.
 */
using System;
using TFlex.Gears.Cylindrical;

namespace TFlex.Gears.Plugin
{
    internal class StandardAccuracyKinematics
    {
        /// <summary>
        /// Returns π·d·k/z, the arc over k pitches, where k = ceil(z/6). Example: z = 20 and d = 40
        /// give k = 4 and an arc of 8π, about 25.13.
        /// </summary>
        public static double PitchArcLength6(double teethNumber, double pitchDiameter)
        {
            var count6 = Math.Ceiling(teethNumber / 6);
            // For any positive tooth count the ceiling is already at least 1, so this floor only
            // applies when z is zero or negative.
            if (count6 < 1)
            {
                count6 = 1;
            }

            var pitchCircleLengthSixTeeths = Math.PI * pitchDiameter * count6 / teethNumber;
            return pitchCircleLengthSixTeeths;
        }

        public AccuracyDataPair ParameterFdashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFr { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFc { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFdoubleDashi { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFupsilonW { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFpk { get; set; } = new AccuracyDataPair();
        public AccuracyDataPair ParameterFp { get; set; } = new AccuracyDataPair();
    }
}
