/*
 * Joint type: Movable is 0 and Fixed is 1, the opposite order from Key TypeOfConnection, where
 * Fixed is 0.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum JointType
    {
        Movable, // 0 - Channel_1
        Fixed //1 - Channel_2
    }
}
