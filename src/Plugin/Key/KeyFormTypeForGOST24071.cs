/*
 * Two GOST24071 key forms: NormalForm is 0 and LowForm is 1.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum KeyFormTypeForGOST24071
	{
		NormalForm,
		LowForm
	}
}
