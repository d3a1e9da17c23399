/*
 * Adds no members to Ring; the thrust ball tight ring derives from it.
 */
namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    using TFlex.Gears.Plugin.Connector.Wheel;

    internal class ThrustBallRollingBearingRing : Ring
    {
    }
}
