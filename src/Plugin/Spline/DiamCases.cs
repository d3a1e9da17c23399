/*
 * Internal diameter cases: none selected, equal to a standard value, lower, upper, or between
 * standard values.
 */
namespace TFlex.Gears.Plugin.Spline
{
    internal enum DiamCases
    {
        NoDiamSelected,
        DiamEqualStandard,
        LowerStandard,
        UpperStandard,
        InterStandard
    }
}
