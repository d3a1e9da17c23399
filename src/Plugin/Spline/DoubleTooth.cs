/*
 * Internal tooth choice: Double (0) or Single (1).
 */
namespace TFlex.Gears.Plugin.Spline
{
    internal enum DoubleTooth
    {
        Double,
        Single
    }
}
