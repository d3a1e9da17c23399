/*
 * Key forms A, B and C shared by GOST29175, ISOR773 and ISO2491, with ordinals 0 to 2.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum KeyFormTypeForGOST29175ISOR773ISO2491
	{
		A,
		B,
		C
	}
}
