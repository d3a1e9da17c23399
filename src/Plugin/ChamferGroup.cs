/*
 * Holds the pinion and gear chamfer settings on two tabs, with the tab control's lock acting as
 * the chamfer switch: an unchecked lock means chamfers are enabled. LoadData pushes DialogData
 * into both tabs. LoadDataFromControls writes them back through SimpleChamferGroup.SaveInput and
 * the chevron groove diameters. LoadFromIntermediate reloads and then applies the calculated
 * groove defaults. UpdateAvailability cascades enabling: the lock gates every side, the gear's
 * same-as-pinion switch gates the gear sides, and each Right side's Symmetrical switch gates that
 * side.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	class ChamferGroup : TabControl
	{
		public ChamferGroup(IControlsData controlsData, LeaningGroupControl leaningControls)
		{
			this._controlsData = controlsData;

			// The lock box is hidden, yet LockState is still set by LoadData and read by
			// UpdateAvailability.
			this.LockMode = ToolVisibility.Hidden;

			this._pinionGroup = new ChamferPinionGroup(controlsData, leaningControls) { Label = Properties.Resources.IDS_PinionLabel };
			this.Tabs.Add(new Tab { Control = this._pinionGroup });

			this._gearGroup = new ChamferGearGroup(controlsData, leaningControls) { Label = Properties.Resources.IDS_GearLabel };
			this.Tabs.Add(new Tab { Control = _gearGroup });

			this.LockedChanged += this.OnChamferGroupLockedChanged;
			// Switching tabs raises an input change with a null argument, like the lock handler
			// below.
			this.SelectedTabChanged += (s, e) => controlsData.TriggerInputChanged(null);
		}

		private void OnChamferGroupLockedChanged(object sender, LockedChangedEventArgs e)
		{
			this._controlsData.TriggerInputChanged(null);
		}

		public void LoadData(DialogData data)
		{
			// Events are suppressed so that loading the state does not fire LockedChanged and
			// raise an input change. Enabled true maps to Unchecked.
			using (this.SuppressEvents())
				this.LockState = data.ChamferParameters.Enabled ? CheckState.Unchecked : CheckState.Checked;

			this._pinionGroup.LoadData(data.ChamferParameters.Pinion, data.ChamferParameters.PinionRight, data.ChevronInput.Pinion);
			this._gearGroup.LoadData(data.ChamferParameters, data.ChevronInput);
		}

		internal void LoadDataFromControls(DialogData data)
		{
            SimpleChamferGroup.SaveInput(this._pinionGroup,this._gearGroup,this._gearGroup.SameAsPinionControl,data.ChamferParameters);

			this._pinionGroup.ChevronDiameter.Save(data.ChevronInput.Pinion.GrooveDiameter);
			this._gearGroup.ChevronDiameter.Save(data.ChevronInput.Gear.GrooveDiameter);
		}

		internal void LoadFromIntermediate(DialogData data, GearData gearData)
		{
			// LoadData runs first, so the groove defaults below are applied on top of freshly
			// loaded values.
			this.LoadData(data);

			this._pinionGroup.ChevronDiameter.SetDefault(gearData.ChevronParameters.ChannelDiameter.Pinion, TFlex.Model.Units.StandardUnits.Length.Millimeter);

			// The groove is not copied by the same-as-pinion switch: the gear keeps its own
			// channel diameter, as ChevronInput.AssignIntermediateParameters stores it.
			this._gearGroup.ChevronDiameter.SetDefault(gearData.ChevronParameters.ChannelDiameter.Gear, TFlex.Model.Units.StandardUnits.Length.Millimeter);
		}

        internal void UpdateAvailability(bool isRack)
		{
			this._pinionGroup.UpdateAvailability();
			this._gearGroup.UpdateAvailability();

            if (isRack)
                this._gearGroup.Label = Properties.Resources.IDS_RackLabel;
            else
                this._gearGroup.Label = Properties.Resources.IDS_GearLabel;
            // Example: with chamfers enabled and same-as-pinion checked, gearEnabled is false.
            // Both gear sides are then disabled, while the same-as-pinion switch itself stays
            // editable.
            bool enabled = this.LockState == CheckState.Unchecked;
            _pinionGroup.Left.SetEnabled(enabled);
            this._pinionGroup.Right.Symmetrical.IsEnabled = enabled;
            this._pinionGroup.Right.SetEnabled(enabled && this._pinionGroup.Right.Symmetrical.IsChecked == false);

            this._gearGroup.SameAsPinionControl.IsEnabled = enabled;
            bool gearEnabled = this._gearGroup.SameAsPinionControl.IsChecked == false;
            this._gearGroup.Left.SetEnabled(enabled && gearEnabled);
            this._gearGroup.Right.Symmetrical.IsEnabled = enabled && gearEnabled;
            this._gearGroup.Right.SetEnabled(enabled && gearEnabled && this._gearGroup.Right.Symmetrical.IsChecked == false);
		}

		private readonly IControlsData _controlsData;
		private ChamferPinionGroup _pinionGroup;
		private ChamferGearGroup _gearGroup;
    }
}
