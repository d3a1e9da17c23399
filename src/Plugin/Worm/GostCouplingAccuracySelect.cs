/*
 * Two drop-downs for the GOST worm accuracy types, one for coupling and one for backlash, each
 * labelling its items with the enum member name.
 */
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class CouplingAccuracyGostSelect : EnumSelectControl<CouplingAccuracyTypeGost3675>
	{
		public CouplingAccuracyGostSelect() : base((CouplingAccuracyTypeGost3675 it) => { return it.ToString(); })
		{
			Label = Properties.Resources.IDS_WormGearing_Accuracy_Gost_CouplingAccuracy;
		}
	}

	internal class BacklashAccuracyGostSelect : EnumSelectControl<BacklashAccuracyTypeGost3675>
	{
		public BacklashAccuracyGostSelect() : base((BacklashAccuracyTypeGost3675 it) => { return it.ToString(); })
		{
			Label = Properties.Resources.IDS_WormGearing_Accuracy_Gost_BacklashAccuracy;
			// Only the backlash select sets a lock mode and a strong lock behaviour; the coupling
			// select keeps the base defaults.
			LockMode = global::TFlex.Dialogs.ToolVisibility.Always;
			LockBehavior = global::TFlex.Dialogs.ControlLockBehavior.Strong;
		}
	}
}
