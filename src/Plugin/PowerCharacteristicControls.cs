/*
 * Displays the calculated circumferential, normal and radial transverse forces in a framed group
 * of three disabled numeric controls in newtons. LoadFromIntermediate runs the base load and then
 * copies the rounded values from GearData. UpdateAvailability refreshes the controls' up/down
 * buttons after the base update.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	internal class PowerCharacteristicControls : BaseControls
	{
		public FrameControl ForceGroup { get; private set; }

		public NumericInputControl CircumferentialTransverseForce { get; private set; }
		public NumericInputControl NormalTransverseForce { get; private set; }
		public NumericInputControl RadialTransverseForce { get; private set; }

		public PowerCharacteristicControls(IControlsData controlsData) : base(controlsData)
		{
			ForceGroup = Add(new FrameControl
			{
				HeaderText = Resources.IDS_PowerCharacteristicControls
			});

			CircumferentialTransverseForce = ForceGroup.Add(AddForce(Resources.IDS_PowerCharacteristicControls_Circumferential));
			NormalTransverseForce = ForceGroup.Add(AddForce(Resources.IDS_PowerCharacteristicControls_Normal));
			RadialTransverseForce = ForceGroup.Add(AddForce(Resources.IDS_PowerCharacteristicControls_Radial));
		}

		/// <summary>
		/// The controls are disabled because they only display calculated forces, and their unit is
		/// fixed to newtons.
		/// </summary>
		private NumericInputControl AddForce(string label)
		{
			return new NumericInputControl
			{
				Label = label,
				IsEnabled = false,
				Unit = StandardUnits.Force.Newton,
			};
		}

		internal override void LoadFromIntermediate(GearData gearData, DialogData data)
		{
			base.LoadFromIntermediate(gearData, data);

			TFlex.Gears.Cylindrical.Calculation.PowerCharacteristics power = gearData.PowerCharacteristics;

			// Values are rounded by the general precision before display.
			CircumferentialTransverseForce.Value = power.CircumferentialTransverseForce.RoundByGeneralPrecision();
			NormalTransverseForce.Value = power.NormalTransverseForce.RoundByGeneralPrecision();
			RadialTransverseForce.Value = power.RadialTransverseForce.RoundByGeneralPrecision();
		}

		internal override void UpdateAvailability()
		{
			base.UpdateAvailability();

			// Events of all three controls are suppressed while their up/down buttons are
			// refreshed, so the refresh is not taken as input.
			using (CircumferentialTransverseForce.SuppressEvents())
			using (NormalTransverseForce.SuppressEvents())
			using (RadialTransverseForce.SuppressEvents())
			{
				TFlexUtils.CheckUpDownButtons(CircumferentialTransverseForce);
				TFlexUtils.CheckUpDownButtons(NormalTransverseForce);
				TFlexUtils.CheckUpDownButtons(RadialTransverseForce);
			}
		}
	}
}
