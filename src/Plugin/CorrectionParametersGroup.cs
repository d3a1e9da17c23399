/*
 * Groups the center-distance and tip-diameter overrides with the chamfer settings. Each numeric
 * control uses its lock as an override switch: checked shows and uses the calculated value,
 * unchecked uses the user's value. LoadData fills the controls from DialogData under event
 * suppression, and LoadDataFromControls writes them back. LoadFromIntermediate refreshes only the
 * still-locked controls from the calculated GearData. Lock toggles and applied edits notify the
 * shared IControlsData, which refreshes availability and raises an input change.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	class CorrectionParametersGroup : GroupControl
	{
		public NumericInputControl UserCenterDistanceControl { get; private set; }
		public NumericInputControl PinionExternalDiameterControl { get; private set; }
		public NumericInputControl GearExternalDiameterControl { get; private set; }

        public ChamferEnabledSelectControl ChamferEnabledSelect { get; private set; }
		public ChamferGroup ChamferGroup { get; private set; }
        private readonly IControlsData _controlsData;

        public CorrectionParametersGroup(IControlsData controlsData, LeaningGroupControl leaningGroup)
        {
            this._controlsData = controlsData;

            // The control starts locked, so the calculated center distance applies until the user
            // unlocks it. AllowVariable lets the override be bound to a variable, and LoadData
            // clears that binding when no override is in force.
            UserCenterDistanceControl = new NumericInputControl()
            {
                Label = Resources.IDS_CenterDistanceChange,
				HintText = Resources.IDS_AnalysisCorrectedCenterDistance,
				LockBehavior = ControlLockBehavior.Fixed,
                LockMode = ToolVisibility.Normal,
                LockState = CheckState.Checked,
                AllowVariable = true,
            };
            this.Children.Add(UserCenterDistanceControl);

            // Both diameter controls start locked and show their values in millimetres.
            PinionExternalDiameterControl = new NumericInputControl()
            {
                Label = Resources.IDS_ExternalDiameterPinion,
                LockBehavior = ControlLockBehavior.Fixed,
                LockMode = ToolVisibility.Normal,
                LockState = CheckState.Checked,
                Unit = StandardUnits.Length.Millimeter,
            };
            this.Children.Add(PinionExternalDiameterControl);

            GearExternalDiameterControl = new NumericInputControl()
            {
                LockBehavior = ControlLockBehavior.Fixed,
                LockMode = ToolVisibility.Normal,
                LockState = CheckState.Checked,
                Label = Resources.IDS_ExternalDiameterGear,
                Unit = StandardUnits.Length.Millimeter,
            };
            this.Children.Add(GearExternalDiameterControl);

            ChamferEnabledSelect = new ChamferEnabledSelectControl();
            this.Children.Add(ChamferEnabledSelect);

            this.ChamferGroup = new ChamferGroup(controlsData,leaningGroup);
            this.Children.Add(ChamferGroup);

            // Only these three numeric controls get lock and applied-change handlers; the chamfer
            // group wires its own events.
            this.SetupHandlers(UserCenterDistanceControl);
            this.SetupHandlers(PinionExternalDiameterControl);
            this.SetupHandlers(GearExternalDiameterControl);
            
            ChamferEnabledSelect.SelectedItemChanged += OnSelectChanged;
        }

        private void SetupHandlers(NumericInputControl control)
        {
            control.LockedChanged += OnLockedChanged;
            control.ChangesApplied += OnValueChanged;
        }

        private void OnValueChanged(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
        }

        /// <summary>
        /// A lock toggle changes which values are editable, so availability is refreshed before the
        /// input change is raised.
        /// </summary>
        private void OnLockedChanged(object sender, LockedChangedEventArgs e)
        {
            _controlsData.UpdateAvailability();
            _controlsData.TriggerInputChanged(null);
        }

        /// <summary>
        /// The order is the reverse of OnLockedChanged: the input change is raised first, then
        /// availability is refreshed.
        /// </summary>
        private void OnSelectChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
            _controlsData.UpdateAvailability();
        }

        public void LoadData(DialogData data)
		{
			// Every write happens under SuppressEvents, so loading does not re-enter the handlers
			// and raise an input change for each field.
			using (this.UserCenterDistanceControl.SuppressEvents())
			{
				// When overriding, the lock is cleared and the stored user value is copied with
				// its variable. Otherwise the calculated CenterDistance is shown and no variable
				// stays attached.
				if (data.UseUserCenterDistance)
				{
					UserCenterDistanceControl.LockState = CheckState.Unchecked;
					UserCenterDistanceControl.Set(data.UserCenterDistance, false);
				}
				else
				{
					UserCenterDistanceControl.LockState = CheckState.Checked;
					UserCenterDistanceControl.Value = data.CenterDistance.Value;
					UserCenterDistanceControl.Variable = null;
				}

                // The allowed range depends on the meshing type. An internal pair may only shrink
                // the distance: a calculated 80 gives 0 to 80. External and rack pairs may only
                // grow it: 80 to double.MaxValue.
                if (data.Type == GeneralUtils.Type.Internal)
                {
                    this.UserCenterDistanceControl.SetRange(0, data.CenterDistance.Value);
                }
                else
                {
                    this.UserCenterDistanceControl.SetRange(data.CenterDistance.Value, double.MaxValue);
                }
			}

			using (PinionExternalDiameterControl.SuppressEvents())
			{
				// The stored user diameter is set whatever the lock state. If the lock is still
				// checked, LoadFromIntermediate later replaces it with the calculated diameter.
				PinionExternalDiameterControl.Set(data.UserDaPinion, false);
				if (data.UserInputDaPinion)
				{
					PinionExternalDiameterControl.LockState = CheckState.Unchecked;
				}
				else
				{
                    PinionExternalDiameterControl.LockState = CheckState.Checked;
				}
			}

			using (GearExternalDiameterControl.SuppressEvents())
			{
				GearExternalDiameterControl.Set(data.UserDaGear, false);
				if (data.UserInputDaGear)
				{
					GearExternalDiameterControl.LockState = CheckState.Unchecked;
				}
				else
				{
					GearExternalDiameterControl.LockState = CheckState.Checked;
				}
			}

			using (ChamferEnabledSelect.SuppressEvents())
			{
				if (data.ChamferParameters.Enabled)
				{
					ChamferEnabledSelect.SelectedEnum = GearingChamferEdgeType.Edge;
				}
				else
				{
					ChamferEnabledSelect.SelectedEnum = GearingChamferEdgeType.None;
				}
			}

			ChamferGroup.LoadData(data);
		}

		/// <summary>
		/// Mirrors LoadData: an unchecked lock means the user's value is in force, and chamfers
		/// count as enabled only for the Edge choice.
		/// </summary>
		internal void LoadDataFromControls(DialogData data)
		{
			data.UserCenterDistance.SetValue(UserCenterDistanceControl);
			data.UseUserCenterDistance = UserCenterDistanceControl.LockState == CheckState.Unchecked;

			data.UserInputDaPinion = PinionExternalDiameterControl.LockState == CheckState.Unchecked;
			data.UserDaPinion.SetValue(PinionExternalDiameterControl);

			data.UserInputDaGear = GearExternalDiameterControl.LockState == CheckState.Unchecked;
			data.UserDaGear.SetValue(GearExternalDiameterControl);

			data.ChamferParameters.Enabled = ChamferEnabledSelect.SelectedEnum == GearingChamferEdgeType.Edge;

			ChamferGroup.LoadDataFromControls(data);
		}

		/// <summary>
		/// Controls the user has unlocked keep their values; only locked ones are refreshed from
		/// the calculated GearData.
		/// </summary>
		internal void LoadFromIntermediate(GearData gearData, DialogData data)
		{
			using (UserCenterDistanceControl.SuppressEvents())
			{
                // Ranges are reset with the same internal/external rule as LoadData before the
                // locked value is written.
                if (data.Type == GeneralUtils.Type.Internal)
                {
                    this.UserCenterDistanceControl.SetRange(0, data.CenterDistance.Value);
                }
                else
                {
                    this.UserCenterDistanceControl.SetRange(data.CenterDistance.Value, double.MaxValue);
                }

                if (UserCenterDistanceControl.LockState == CheckState.Checked)
				{
					// For a rack pair, the shown center distance comes from the intermediate
					// CenterDistanceCorrections instead of DialogData.CenterDistance.
					if (data.Type == GeneralUtils.Type.Rack )
                    {
                        UserCenterDistanceControl.Value = gearData.IntermediateParameters.CenterDistanceCorrections;
                    }
                    else
                    {
					UserCenterDistanceControl.Value = data.CenterDistance.Value;
                    }
					UserCenterDistanceControl.Variable = null;
				}
			}

			using (PinionExternalDiameterControl.SuppressEvents())
			{
				if (PinionExternalDiameterControl.LockState == CheckState.Checked)
				{
					PinionExternalDiameterControl.Value = gearData.IntermediateParameters.PinionDiameterDa;
					PinionExternalDiameterControl.Variable = null;
				}
			}

			using (GearExternalDiameterControl.SuppressEvents())
			{
				if (GearExternalDiameterControl.LockState == CheckState.Checked)
				{
					GearExternalDiameterControl.Value = gearData.IntermediateParameters.GearDiameterDa;
					GearExternalDiameterControl.Variable = null;
				}
			}

			ChamferGroup.LoadFromIntermediate(data, gearData);
		}

        /// <summary>
        /// For a rack, the gear diameter lock is forced checked and the control hidden.
        /// LoadDataFromControls then stores UserInputDaGear as false.
        /// </summary>
        internal void UpdateAvailability(bool isRack)
        {
			ChamferGroup.UpdateAvailability(isRack);

			if (isRack)
			{
				this.GearExternalDiameterControl.LockState = CheckState.Checked;
                GearExternalDiameterControl.IsVisible = false;
			}
            else

            {
                GearExternalDiameterControl.IsVisible = true;
            }

			// Events on all three controls are suppressed while their up/down buttons are
			// rechecked.
			using (UserCenterDistanceControl.SuppressEvents())
			{
				using (PinionExternalDiameterControl.SuppressEvents())
				{
					using (GearExternalDiameterControl.SuppressEvents())
					{
                        UserCenterDistanceControl.CheckUpDownButtons();
                        PinionExternalDiameterControl.CheckUpDownButtons();
                        GearExternalDiameterControl.CheckUpDownButtons();
					}
				}
			}
		}
    }
}
