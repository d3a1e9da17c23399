/*
 * Internal initial orientation: centered on the tooth axis or on the groove axis.
 */
namespace TFlex.Gears.Plugin.Spline
{
    internal enum InitialOrientation
    {
        ToothAxisCentering, // 0 - Channel_1
        GrooveAxisCentering //1 - Channel_2
    }
}
