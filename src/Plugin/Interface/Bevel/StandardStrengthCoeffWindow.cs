/*
 * Modal window that puts an IsoCoefficientsControls layout in a single tab and passes LoadInput
 * and SaveInput straight through to it, so all loading and saving logic lives in that class.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	internal class StandardStrengthCoeffWindow : ModalDialog
	{
		public IsoCoefficientsControls Controls { get; }

		public StandardStrengthCoeffWindow(BevelGearPair bevelGearPair) : base(Resources.IDS_BevelStandardStrength_IsoCoeff_WindowTitle)
		{
			this.Controls = new IsoCoefficientsControls(bevelGearPair);
			this.AppendTab(this.Controls.Parent, Resources.IDS_BevelStandardStrength_IsoCoeff_TabTitle);
		}

		internal void LoadInput(BevelGearPair bevelGearPair, ComputedBevelData computedBevelData)
		{
			this.Controls.LoadInput(bevelGearPair, computedBevelData);
		}

		internal void SaveInput(BevelGearPair bevelGearPair)
		{
			this.Controls.SaveInput(bevelGearPair);
		}
	}
}
