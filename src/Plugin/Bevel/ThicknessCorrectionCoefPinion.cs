/*
 * Holds a pinion and wheel pair labelled xτ₁,₂ for the thickness correction coefficient. It adds
 * no Load or Save, so callers work with the inherited controls directly.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
    internal class ThicknessCorrectionCoefPinion : BasePairGroup
	{
        public ThicknessCorrectionCoefPinion(IControlsData data) : base(data)
		{
            Parent.Label = "xτ₁,₂";
            Parent.HintText = Resources.IDS_BevelGearing_Main_ThicknessCorrectionCoefPinion_Hint;
		}
	}
}
