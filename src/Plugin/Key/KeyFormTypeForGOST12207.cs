/*
 * Form versions for GOST12207 keys, with ordinals 0, 1 and 2.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum KeyFormTypeForGOST12207
	{
		Version_1,
		Version_2,
		Version_2variant
	}
}
