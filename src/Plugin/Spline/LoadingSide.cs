/*
 * Two loading side schemes, Pic2a and Pic2b.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum LoadingSide
    {
        Pic2a, // 0 - Channel_1
        Pic2b  // 1 - Channel_2
    }
}
