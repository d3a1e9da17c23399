/*
 * Three form versions for GOST23360 keys, with ordinals 0 to 2 in declaration order.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum KeyFormTypeForGOST23360
	{
		Version_1,
		Version_2,
		Version_3
	}
}
