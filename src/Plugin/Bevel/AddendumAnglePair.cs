/*
 * Holds the pinion and wheel addendum angle inputs of a bevel pair, shown only when the
 * calculation standard is DIN 3971. Load fills the two lockable numeric controls from the stored
 * pinion and gear values, and Save writes them back. Locking either control disables its text box
 * and asks for recalculation.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class AddendumAnglePair : BasePairGroup
	{
		public AddendumAnglePair(IControlsData data) : base(data)
		{
			Parent.Label = "υₐ₁,₂";
			Parent.HintText = Resources.IDS_BevelGearing_Main_AddendumAngle;
			Pinion	.LockBehavior = ControlLockBehavior.DisableTextBox;
			Wheel	.LockBehavior = ControlLockBehavior.DisableTextBox;
			Pinion	.LockMode	  = ToolVisibility.Visible;
			Wheel	.LockMode	  = ToolVisibility.Visible;
			Pinion	.LockedChanged += OnLockedChanged;
			Wheel	.LockedChanged += OnLockedChanged;
		}

		/// <summary>
		/// This runs beside the base class lock handler, so a lock toggle both refreshes the spin
		/// buttons and raises the input-changed notification.
		/// </summary>
		private void OnLockedChanged(object sender, LockedChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}

		internal void Load(BevelGearPair bevelGear)
		{
			var iVisible = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Din3971;
			Parent.IsVisible = iVisible;
			var par = bevelGear.Parameters.MainGearingInput.AddendumAngle;
			Pinion.Load(par.Pinion, true);
			Wheel.Load(par.Gear, true);
		}

		internal void Save(DoubleDefaultUnitPair parameters)
		{
			Pinion.Save(parameters.Pinion);
			Wheel.Save(parameters.Gear);
		}
	}
}
