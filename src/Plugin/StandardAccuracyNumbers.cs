/*
 * Holds integer accuracy grades for kinematics and smooth operation, with a separate pair of these
 * for the gear, and one contact grade. It also holds range limits for the smooth, contact and
 * coupling norms. The grades stay at zero until they are set.
 */
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    internal class StandardAccuracyNumbers
    {
        public int AccuracyGradeKinematics { get; set; }
        public int AccuracyGradeSmoothOperation { get; set; }
        public int AccuracyGradeKinematicsGear { get; set; }
        public int AccuracyGradeSmoothOperationGear { get; set; }
        public int AccuracyGradeContact { get; set; }

        public AccuracyNormRangeLimits SmoothRangeLimits { get; set; } = new AccuracyNormRangeLimits();
        public AccuracyNormRangeLimits ContactRangeLimits { get; set; } = new AccuracyNormRangeLimits();
        public AccuracyNormRangeLimits CouplingRangeLimits { get; set; } = new AccuracyNormRangeLimits();
    }
}
