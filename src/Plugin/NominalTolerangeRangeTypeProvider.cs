/*
 * Tolerance-range provider whose selected value is always Nominal.
 */
namespace TFlex.Gears.Plugin
{
	internal class NominalTolerangeRangeTypeProvider : IToleranceRangeTypeProvider
	{
		public ToleranceRangeType SelectedValue => ToleranceRangeType.Nominal;
	}
}
