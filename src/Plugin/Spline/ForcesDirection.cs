/*
 * Whether the forces act in the same direction or in different directions.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum ForcesDirection
    {
        SameDirec,  // 0 - Channel_1
        DiffDirec  // 1 - Channel_2

    }
}
