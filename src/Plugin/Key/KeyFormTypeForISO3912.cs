/*
 * Two ISO3912 key forms: NormalForm is 0 and WhitneyForm is 1.
 */
namespace TFlex.Gears.Plugin.Key
{
	public enum KeyFormTypeForISO3912
	{
		NormalForm,
		WhitneyForm
	}
}
