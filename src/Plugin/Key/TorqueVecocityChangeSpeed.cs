/*
 * Torque change speed: Fast (0) or Slow (1).
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum TorqueVecocityChangeSpeed
	{
		Fast,
		Slow
	}
}
