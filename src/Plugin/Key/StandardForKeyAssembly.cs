/*
 * Groups key assembly standards by key type: each group starts at its KeyType ordinal times 100
 * and counts up from there. For example, Woodruff gives GOST24071 = 100 and ISO3912 = 101, so
 * value / 100 yields the KeyType ordinal.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum StandardForKeyAssembly
	{
		GOST23360 = (int)KeyType.Parallel * 100,
		GOST10748,
		GOST29175,
		ISOR773,
		ISO2491,
		DIN6885,

		GOST24071 = (int)KeyType.Woodruff * 100,
		ISO3912,
		DIN6888,

		GOST24068 = (int)KeyType.Taper * 100,
		GOSTR50536,
		ISOR774,
		DIN6886,
		DIN6887,

		GOST24069 = (int)KeyType.Tangential * 100,

		GOST3128 = (int)KeyType.Cylindrical * 100
	}
}
