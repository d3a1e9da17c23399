/*
 * Drop-down for choosing the worm gearing accuracy standard, listing the worm accuracy standards
 * by their descriptions.
 */
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class AccuracyStandardSelect : EnumSelectControl<AccuracyStandard>
	{
		public AccuracyStandardSelect() : base(EnumNamesExtensions.GetDescription, EnumItemUtils.GetWormAccuracyStandards())
		{
			Label = Properties.Resources.IDS_WormGearing_Accuracy_Standard;
		}
	}
}
