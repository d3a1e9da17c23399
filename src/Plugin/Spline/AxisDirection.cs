/*
 * Internal axis direction: ToPartBody (0) or FromPartBody (1).
 */
namespace TFlex.Gears.Plugin.Spline
{
    internal enum AxisDirection
    {
        ToPartBody,
        FromPartBody
    }
}
