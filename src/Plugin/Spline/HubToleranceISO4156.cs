/*
 * ISO4156 hub tolerance; H is the only member.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum HubToleranceISO4156
    {
        H // 0 - INVOLUTE_DPRESET_HUB_TOL_INTERNAL_1
    }
}
