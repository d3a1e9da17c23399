/*
 * Declares an empty internal class that has no members.
 */
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Worm
{
    class GloboidWormGearPair
    {
    }
}
