/*
 * Nine parallel key standards, GOST23360 (0) to DIN6885_3 (8); these ordinals differ from
 * StandardForKeyAssembly, since ISOR773 is 4 here but 3 there.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum StandardForParallelKey
	{
		GOST23360,
		GOST10748,
		GOST29175,
		GOST8790,
		ISOR773,
		ISO2491,
		DIN6885_1,
		DIN6885_2,
		DIN6885_3
	}
}
