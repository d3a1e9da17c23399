/*
 * Holds a single shared string for wheel plugin code.
 */
namespace TFlex.Gears.Plugin.Wheel
{
    internal static class WheelCommonStrings
    {
        internal static string CrucialGeometryVisibilityVariable = "VisibilityVariable";
    }
}
