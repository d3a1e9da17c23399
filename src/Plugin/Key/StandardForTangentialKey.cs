/*
 * Five tangential key standards, from GOST24069 (0) to DIN271 (4).
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum StandardForTangentialKey
	{
		GOST24069,
		GOST24070,
		ISO3117,
		DIN268,
		DIN271
	}
}
