/*
 * Key forms A to D shared by GOSTR50536 and ISOR774, with ordinals 0 to 3.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum KeyFormTypeForGOSTR50536ISOR774
	{
		A,
		B,
		C,
		D
	}
}
