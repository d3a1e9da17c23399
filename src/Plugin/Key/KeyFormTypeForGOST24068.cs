/*
 * Four form versions for GOST24068 keys, numbered 0 to 3 by declaration order.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum KeyFormTypeForGOST24068
	{
		Version_1,
		Version_2,
		Version_3,
		Version_4,
	}
}
