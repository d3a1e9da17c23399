/*
 * Reverse choice: OftenReverses or NoReverses.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum Reverse
    {
        OftenReverses, // 0 - Channel_1
        NoReverses  // 1 - Channel_2
    }
}
