/*
 * Internal spline chamfer input: two lengths (0) or a length and an angle (1).
 */
namespace TFlex.Gears.Plugin.Spline
{
    internal enum ChamferOptions
    {
        TwoLengths,
        LengthAndAngle
    }
}
