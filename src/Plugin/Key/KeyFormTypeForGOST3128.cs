/*
 * Three form versions for GOST3128 keys, with ordinals 0, 1 and 2.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum KeyFormTypeForGOST3128
	{
		Version_1,
		Version_2,
		Version_3,
	}
}
