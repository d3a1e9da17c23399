using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    class GloboidWormGearPair
    {
    }
}
