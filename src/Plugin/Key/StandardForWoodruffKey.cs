/*
 * Woodruff key standards GOST24071, ISO3912 and DIN6888, with ordinals 0 to 2.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum StandardForWoodruffKey
	{
		GOST24071,
		ISO3912,
		DIN6888
	}
}
