/*
 * Three involute spline bottom shapes: Flat, Rounded or HalfCircle; Flat is the default value.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum InvoluteSplineBottom
    {
        Flat, // 0 - INVOLUTE_DPRESET_INVOLUTE_BOTTOM_1
        Rounded, // 1 - INVOLUTE_DPRESET_INVOLUTE_BOTTOM_2
        HalfCircle //2 -  INVOLUTE_DPRESET_INVOLUTE_BOTTOM_3
    }
}
