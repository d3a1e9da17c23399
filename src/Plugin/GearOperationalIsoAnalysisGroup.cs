/*
 * Gear tab of the ISO operating analysis, which can reuse the pinion's inputs. While the "same as
 * pinion" toggle is checked, UpdateLock disables every other child control, and the toggle's
 * change event and LoadData keep that state in step. The toggle also picks the data source:
 * loading reads pinion or gear parameters and intermediate results give the pinion or gear base
 * thickness as the default. Saving always writes the controls to the gear parameters and stores
 * the toggle as the flag.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class GearOperationalIsoAnalysisGroup : BaseOperationalIsoAnalysisGroup
	{
		#region Controls

		public ToggleControl SameAsPinionControl { get; private set; }

		#endregion


		#region .ctor

		public GearOperationalIsoAnalysisGroup(StandardValuesLoader loader, IControlsData controlsData)
			: base(controlsData, ToothType.Gear)
		{
			this.Label = Resources.IDS_GearLabel;

			// Starts checked, but the other controls are only disabled once UpdateLock runs,
			// either on a toggle change or in LoadData.
			SameAsPinionControl = new ToggleControl() { Text = Resources.IDS_SameAsPinion, CheckState = CheckState.Checked };
			SameAsPinionControl.CheckedChanged += OnCheckedChanged;
			Children.Add(SameAsPinionControl);
		}

		#endregion


		#region Private methods

		private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			UpdateLock();
		}

		private void UpdateLock()
		{
			// Checked means the gear mirrors the pinion, so every other control is disabled, and
			// unchecked enables them all again.
			bool isEnabled = SameAsPinionControl.CheckState == CheckState.Unchecked;
			foreach (BaseControl control in Children)
			{
				if (control != SameAsPinionControl)
					control.IsEnabled = isEnabled;
			}
		}

		#endregion


		#region Internal methods

		internal void LoadData(IsoOperatingParameters parameters)
		{
			if (parameters.SameAsPinionGearParameters)
			{
				this.LoadData(parameters.Pinion);
				this.BaseThickness.Load(parameters.IsoLoadParameters.ThicknessSR.Pinion);
			}
			else
			{
				this.LoadData(parameters.Gear);
				this.BaseThickness.Load(parameters.IsoLoadParameters.ThicknessSR.Gear);
			}

			SameAsPinionControl.IsChecked = parameters.SameAsPinionGearParameters;

			// Called directly so the enabled states follow the loaded flag without relying on the
			// toggle's change event.
			UpdateLock();
		}

		internal void LoadDataFromControls(IsoOperatingParameters parameters)
		{
			// This writes to the gear block even while the toggle is checked; the flag stored
			// below tells which block applies.
			this.LoadDataFromControls(parameters.Gear);
			parameters.IsoLoadParameters.ThicknessSR.Gear.SetValue(BaseThickness);

			bool sameAsPinion = SameAsPinionControl.CheckState == CheckState.Checked;
			parameters.SameAsPinionGearParameters = sameAsPinion;
		}

		internal override void LoadFromIntermediate(GearData gearData)
		{
			base.LoadFromIntermediate(gearData);
            var isoIntermediate = gearData.IsoGeometricParametersForStrengthCal;

            if (this.SameAsPinionControl.CheckState == CheckState.Checked)
            {
                this.BaseThickness.SetDefault(isoIntermediate.ThicknessSRPinion);
            }
            else
            {
                this.BaseThickness.SetDefault(isoIntermediate.ThicknessSRGear);
            }
        }

        internal void UpdateAvailabilityGear(bool isRack)
		{
			if (isRack)
				Label = Resources.IDS_RackLabel;
			else
				Label = Resources.IDS_GearLabel;
		}

		#endregion
	}
}
