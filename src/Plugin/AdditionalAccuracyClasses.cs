/*
 * Holds four accuracy settings with defaults, a center-distance accuracy class and a backlash type
 * for each of the two standards in the type names; a new instance starts at classes IV with
 * backlash types c and f.
 */
namespace TFlex.Gears.Plugin
{
    internal class AdditionalAccuracyClasses
    {
        public CenterDistanceAccuracyClassGost1643 CenterDistanceAccuracyClassGost1643 { get; set; } = CenterDistanceAccuracyClassGost1643.IV;
        public BacklashAccuracyTypeGost1643 BacklashAccuracyTypeGost1643 { get; set; } = BacklashAccuracyTypeGost1643.c;
        public CenterDistanceAccuracyClassGost9178 CenterDistanceAccuracyClassGost9178 { get; set; } = CenterDistanceAccuracyClassGost9178.IV;
        public BacklashAccuracyTypeGost9178 BacklashAccuracyTypeGost9178 { get; set; } = BacklashAccuracyTypeGost9178.f;
    }
}
