/*
 * Select that lists the precision analysis standards from GetPrecisionAnalysisStandard, showing
 * each standard by its description.
 */
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class PrecisionStandardControl : EnumSelectControl<PrecisionAnalysisStandard>
	{
		public PrecisionStandardControl() : base(it => it.GetDescription(), EnumItemUtils.GetPrecisionAnalysisStandard())
		{
			Label = Resources.IDS_StandardGridCtrlLbl;
		}
	}
}
