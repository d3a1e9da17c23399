/*
 * Ten taper key standards, from GOST24068 (0) through DIN6889 (9).
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum StandardForTaperKey
	{
		GOST24068,
		GOSTR50536,
		ISOR774,
		ISO2492,
		DIN6881,
		DIN6883,
		DIN6884,
		DIN6886,
		DIN6887,
		DIN6889
	}
}
