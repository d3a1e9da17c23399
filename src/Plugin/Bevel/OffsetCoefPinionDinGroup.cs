/*
 * Holds a pinion and wheel pair labelled xₕ₁,₂ with its DIN hint; all input and event behaviour is
 * inherited from BasePairGroup.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class OffsetCoefPinionDinGroup : BasePairGroup
	{
		public OffsetCoefPinionDinGroup(IControlsData data) : base(data)
		{
			Parent.Label = "xₕ₁,₂";
			Parent.HintText = Resources.IDS_BevelGearing_Main_OffsetCoefPinionDin_Hint;
		}
	}
}
