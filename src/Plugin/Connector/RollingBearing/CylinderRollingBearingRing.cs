/*
 * Declares a cylinder bearing ring that inherits all behaviour from Ring, adding nothing.
 */
namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
	class CylinderRollingBearingRing : Ring
	{
	}
}
