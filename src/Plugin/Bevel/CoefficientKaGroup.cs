/*
 * Holds the pinion and wheel Kₐ coefficient pair, visible only for GOST 19624/19326 calculations
 * with depthwise taper form II. The lock of each control reflects whether that side is
 * user-entered, and Save writes a side only when the caller marks it as user-entered, so computed
 * values are left alone.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class CoefficientKaGroup : BasePairGroup
	{
		public CoefficientKaGroup(IControlsData data) : base(data)
		{
			Parent.Label = "Kₐ₁,₂";
			Parent.HintText = Resources.IDS_BevelGearing_Main_CoefficientKa;
			Pinion.LockBehavior = ControlLockBehavior.DisableTextBox;
			Wheel.LockBehavior = ControlLockBehavior.DisableTextBox;
			Pinion.LockMode = ToolVisibility.Visible;
			Wheel.LockMode = ToolVisibility.Visible;
			Pinion.LockedChanged += OnLockedChanged;
			Wheel.LockedChanged += OnLockedChanged;
		}

		/// <summary>
		/// A lock toggle also raises the input-changed notification, in addition to the base button
		/// refresh.
		/// </summary>
		private void OnLockedChanged(object sender, LockedChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}

		internal void Load(BevelGearPair bevelGear)
		{
			var iround = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73
			          && bevelGear.Parameters.StandardizedInput.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormII;
			Parent.IsVisible = iround;
			bool uPin = bevelGear.Parameters.MainGearingInput.UserPinionCoefficientKa;
			bool uWhe = bevelGear.Parameters.MainGearingInput.UserWheelCoefficientKa;
			var mgi = bevelGear.Parameters.MainGearingInput;
			Pinion.Load(mgi.PinionCoefficientKa);
			Wheel.Load(mgi.WheelCoefficientKa);
			// A user-entered coefficient leaves the lock unchecked so the text box stays editable;
			// a computed one is locked, which disables the box.
			Pinion.LockState = uPin ? CheckState.Unchecked : CheckState.Checked;
			Wheel.LockState = uWhe ? CheckState.Unchecked : CheckState.Checked;
		}

		internal void Save(DoubleParameter pinion, DoubleParameter wheel, bool isUserPinion, bool isUserWheel)
		{
			if (isUserPinion)
				Pinion.Save(pinion);
			if (isUserWheel)
				Wheel.Save(wheel);
		}

	}
}
