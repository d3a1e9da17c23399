/*
 * Meshing tab of the GOST operating analysis. It holds two micrometre tolerances (Fk, Fbeta), a
 * maximum torque and a load step number. LoadData fills the controls from the stored GOST
 * parameters and LoadDataFromControls writes them back. LoadFromIntermediate sets computed
 * tolerances as defaults and puts the computed torque in as the value while its lock is off. Value
 * edits raise the shared input-changed notification, lock toggles ask the shared controls data to
 * refresh availability, and event suppression around programmatic writes keeps loading from
 * raising those notifications.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	#region Using Directives


    #endregion

    internal class GearingOperationalGostAnalysisGroup : BaseOperationalAnalysisTabGroup
	{
		/// <summary>
		/// Shared dialog state that the handlers use to report value edits and lock changes.
		/// </summary>
		private readonly IControlsData _controlsData;
		#region Controls

		public NumericInputControl ContactLineBearingSkewControl { get; private set; }

		public NumericInputControl ToothDirectionMarginControl { get; private set; }

		public NumericInputControl MaxTorqueControl { get; private set; }

		public NumericInputControl LoadStepNumberControl { get; private set; }

		#endregion Controls

		#region .ctor

		public GearingOperationalGostAnalysisGroup(IControlsData controlsData)
		{
			_controlsData = controlsData;
			this.Label = Resources.IDS_Meshing;

			this.ContactLineBearingSkewControl = this.Add(new NumericInputControl()
			{
				Label = Constants.StrengthAnalysis.FkGost.Symbol,
				HintText = Constants.StrengthAnalysis.FkGost.Name,
				Unit = StandardUnits.Length.Micrometer,
				LockBehavior = ControlLockBehavior.Hide,
				LockMode = ToolVisibility.Visible,
				AllowVariable = true
			});
			this.ContactLineBearingSkewControl.AddClearOnUnlock();

			this.ToothDirectionMarginControl = this.Add(new NumericInputControl()
			{
				Label = Constants.StrengthAnalysis.FbetaGost.Symbol,
				HintText = Constants.StrengthAnalysis.FbetaGost.Name,
				Unit = StandardUnits.Length.Micrometer,
				LockBehavior = ControlLockBehavior.Hide,
				LockMode = ToolVisibility.Visible,
				AllowVariable = true
			});
			this.ToothDirectionMarginControl.AddClearOnUnlock();

			// Starts with its lock unchecked, so LoadIfUnchecked can overwrite it with the
			// computed torque until the user checks the lock.
			this.MaxTorqueControl = this.Add(new NumericInputControl()
			{
				Unit = StandardUnits.Torque.NewtonMeter,
				Label = Resources.IDS_MaxTorque,
				LockBehavior = ControlLockBehavior.Hide,
				LockState = CheckState.Unchecked,
				LockMode = ToolVisibility.Visible
			});

			// Whole hours only, and no lock toggle is shown for it.
			this.LoadStepNumberControl = this.Add(new NumericInputControl()
			{
				IsIntegral = true,
				Unit = StandardUnits.Time.Hour,
				Label = Resources.IDS_LoadStepNumber,

				LockMode = ToolVisibility.Hidden
			});

			// Unlocking the torque also raises the input-changed notification, on top of the
			// LockedChanged handler attached below.
			this.MaxTorqueControl.Unlocked += (object sender, BaseEventArgs args) => controlsData.TriggerInputChanged(null);

            this.ContactLineBearingSkewControl.ChangesApplied += OnNumericValueChanged;
			this.ToothDirectionMarginControl.ChangesApplied += OnNumericValueChanged;
			this.MaxTorqueControl.ChangesApplied += OnNumericValueChanged;
			this.LoadStepNumberControl.ChangesApplied += OnNumericValueChanged;

			this.ContactLineBearingSkewControl.LockedChanged += OnLockedChanged;
			this.ToothDirectionMarginControl.LockedChanged += OnLockedChanged;
			this.MaxTorqueControl.LockedChanged += OnLockedChanged;
			this.LoadStepNumberControl.LockedChanged += OnLockedChanged;
		}

        private void OnNumericValueChanged(object sender, BaseEventArgs e)
        {
			_controlsData.TriggerInputChanged(null);
        }

        /// <summary>
        /// Lock changes alter which inputs are available, so availability is recomputed through the
        /// shared controls data.
        /// </summary>
        private void OnLockedChanged(object sender, BaseEventArgs e)
        {
			_controlsData.UpdateAvailability();
		}

        #endregion .ctor

        #region public methods

        internal void LoadData(DialogData data)
		{
			var operatingCharacteristics = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

			this.ContactLineBearingSkewControl.UpdateData(operatingCharacteristics.LineContactBearingSkew, false);
			this.ToothDirectionMarginControl.UpdateData(operatingCharacteristics.ToothDirectionOffset, false);
			// Events are muted for the torque and step controls so loading them does not fire
			// ChangesApplied and a new input-changed notification.
			using (MaxTorqueControl.SuppressEvents())
			using (LoadStepNumberControl.SuppressEvents())
			{
				// A stored maximum torque is shown with the lock checked. Otherwise the field
				// shows the general operating torque: with UseValue false and a torque of 250, it
				// shows 250 and the lock state stays as it was.
				if (operatingCharacteristics.MaxTorqueDefUnits.UseValue)
				{
					MaxTorqueControl.LockState = CheckState.Checked;
					MaxTorqueControl.Load(operatingCharacteristics.MaxTorqueDefUnits, false);
				}
				else
				{
					MaxTorqueControl.Set(data.OperatingCharacteristics.Torque, false);
				}
				LoadStepNumberControl.Set(operatingCharacteristics.LoadStepNumber, false);
			}
		}

		internal void LoadDataFromControls(GostOperatingParameters standardOperatingParams)
		{
			// This mirrors LoadData: the same UpdateData calls run with true instead of false, and
			// the step and torque values are stored from their controls.
			standardOperatingParams.LoadStepNumber.SetValue(LoadStepNumberControl);
			this.ContactLineBearingSkewControl.UpdateData(standardOperatingParams.LineContactBearingSkew, true);
			this.ToothDirectionMarginControl.UpdateData(standardOperatingParams.ToothDirectionOffset, true);
			standardOperatingParams.MaxTorqueDefUnits.SetValue(MaxTorqueControl);
		}

		#endregion

		internal override void LoadFromIntermediate(GearData gearData)
		{
			var intermediateGear = gearData.AccuracyAnalysisResults.Gost;

            // GOST accuracy results may be absent, and then the two tolerance defaults are left
            // untouched.
            if (intermediateGear != null)
            {
                LoadFromIntermediate(this.ContactLineBearingSkewControl, intermediateGear.Gost1643ContactsNorm.ParameterFk.Value);
                LoadFromIntermediate(this.ToothDirectionMarginControl, intermediateGear.Gost1643ContactsNorm.ParameterFbeta.Value);
            }

			// Without power characteristics, the torque control keeps whatever it already holds.
			if (gearData.PowerCharacteristics != null)
			{
				LoadIfUnchecked(this.MaxTorqueControl, gearData.PowerCharacteristics.Torque);
			}
		}
		/// <summary>
		/// Sets the computed tolerance as the micrometre default. When the lock is off, any entered
		/// value is cleared so no stale number stays beside the new default.
		/// </summary>
		private void LoadFromIntermediate(NumericInputControl numericInput, double value)
		{
			using (numericInput.SuppressEvents())
			{
				numericInput.SetDefaultValue(value, StandardUnits.Length.Micrometer);
				if (numericInput.LockState == CheckState.Unchecked) numericInput.ClearValue();
			}
		}

		/// <summary>
		/// Only an unlocked control takes the computed value, and its variable binding is dropped
		/// so the plain number is used; a locked control keeps the user's value.
		/// </summary>
		private void LoadIfUnchecked(NumericInputControl control , double value)
        {
			using (control.SuppressEvents())
			{
				if (control.LockState == CheckState.Unchecked)
				{
					control.Value = value;
					control.Variable = null;
				}
			}
		}

		internal override void UpdateAvailability()
		{
			// Runs the base refresh first, then checks the up/down buttons of all four controls
			// with their events muted.
			base.UpdateAvailability();
			using (ContactLineBearingSkewControl.SuppressEvents())
			using (ToothDirectionMarginControl.SuppressEvents())
			using (MaxTorqueControl.SuppressEvents())
			using (LoadStepNumberControl.SuppressEvents())
			{
				TFlexUtils.CheckUpDownButtons(ContactLineBearingSkewControl);
				TFlexUtils.CheckUpDownButtons(ToothDirectionMarginControl);
				TFlexUtils.CheckUpDownButtons(MaxTorqueControl);
				TFlexUtils.CheckUpDownButtons(LoadStepNumberControl);
			}
		}
	}
}
