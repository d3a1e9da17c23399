/*
 * Twelve center hole forms: eight GOST14034 forms at ordinals 0 to 7, then four Din322_1 forms at
 * 8 to 11.
 */
namespace TFlex.Gears.Plugin.Shaft
{
	public enum CenterHoleStandardTypes
	{
		GOST14034FormA,
		GOST14034FormB,
		GOST14034FormT,
		GOST14034FormC,
		GOST14034FormE,
		GOST14034FormF,
		GOST14034FormH,
		GOST14034FormR,
		Din322_1FormA,
		Din322_1FormB,
		Din322_1FormC,
		Din322_1FormR
	}
}
