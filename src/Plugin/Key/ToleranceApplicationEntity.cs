/*
 * Twelve tolerance targets: width, height, length and diameter for the key (ordinals 0 to 3), the
 * shaft keyway (4 to 7) and the hub keyway (8 to 11).
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum ToleranceApplicationEntity
	{
		KeyWidth,
		KeyHeight,
		KeyLength,
		KeyDiameter,
		ShaftKeywayWidth,
		ShaftKeywayHeight,
		ShaftKeywayLength,
		ShaftKeywayDiameter,
		HubKeywayWidth,
		HubKeywayHeight,
		HubKeywayLength,
		HubKeywayDiameter
	}
}
