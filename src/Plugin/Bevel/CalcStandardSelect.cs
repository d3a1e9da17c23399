
/*
 * Calculation standard drop-down limited to the bevel standards, each item shown by its
 * description.
 */
namespace TFlex.Gears.Plugin.Bevel
{
	internal class CalcStandardSelect : EnumSelectControl<CalcStandard>
	{
		public CalcStandardSelect()
			: base(it => it.GetDescription(), EnumItemUtils.GetBevelCalcStandards())
		{
			Label = Properties.Resources.IDS_CalcStandard;
		}
	}
}
