/*
 * Holds a pinion and wheel pair labelled xₙ₁,₂ with its GOST hint; all input and event behaviour
 * is inherited from BasePairGroup.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class OffsetCoefPinionGostGroup : BasePairGroup
	{
		public OffsetCoefPinionGostGroup(IControlsData data) : base(data)
		{
			Parent.Label = "xₙ₁,₂";
			Parent.HintText = Resources.IDS_BevelGearing_Main_OffsetCoefPinionGost_Hint;
		}
	}
}
