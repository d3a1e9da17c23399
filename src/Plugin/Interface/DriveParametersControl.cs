/*
 * Builds a drive-parameter frame holding a by-diagram toggle, a load object selector and numeric
 * inputs for power, revolutions and torque, where the locked inputs mark the pair that
 * SelectedAnalysisParameters reports. When the user locks or unlocks an input, its handler resets
 * the other inputs' lock states, and _lastSelectedDriveParameter decides which control loses its
 * lock next. UpdateData loads values and the enable state from outside. Value and toggle changes
 * are passed back through IControlsData.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface
{
    internal class DriveParametersControl
    {
        /// <summary>
        /// Receives UpdateAvailability and TriggerInputChanged calls when the toggle or any numeric
        /// value changes.
        /// </summary>
        private readonly IControlsData _controlsData;
        /// <summary>
        /// Set by UpdateData and read by UpdateEnable, which shows the by-diagram toggle only when
        /// this is true.
        /// </summary>
        private bool _isDefineInAssembly;
        /// <summary>
        /// The control that RelockControls sets to Unlocked the next time the user locks an input;
        /// every handler and setter branch points it at one of the three inputs.
        /// </summary>
        private NumericInputControl _lastSelectedDriveParameter;

        #region Controls
        public FrameControl Parent { get; }

        public ToggleControl ByDiagram { get; }

        public LoadObjectSelectControl LoadObject { get; }

        public NumericInputControl DrivePowerControl { get; }

        public NumericInputControl RevolutionsControl { get; }
        
        public NumericInputControl TorqueControl { get; }
        #endregion

        public SelectedAnalysisParameters SelectedAnalysisParameters
        {
            get
            {
                // Power and revolutions locked gives PowerAndRevolutions, and power and torque
                // locked gives PowerAndTorque; any other combination, revolutions and torque
                // included, falls through to RevolutionsAndTorque.
                var isPowerLocked = DrivePowerControl.LockState == CheckState.Locked;
                var isRevolutionLocked = RevolutionsControl.LockState == CheckState.Locked;
                var isTorqueLocked = TorqueControl.LockState == CheckState.Locked;
                if (isPowerLocked && isRevolutionLocked)
                    return SelectedAnalysisParameters.PowerAndRevolutions;

                if (isPowerLocked && isTorqueLocked)
                    return SelectedAnalysisParameters.PowerAndTorque;

                return SelectedAnalysisParameters.RevolutionsAndTorque;
            }
            set
            {
                // UnlockControl sets LockState to Locked and LockControl sets it to Unlocked, so
                // each case locks its named pair and unlocks the third; a value outside the three
                // cases changes nothing.
                switch (value)
                {
                    case SelectedAnalysisParameters.PowerAndRevolutions:
                        _lastSelectedDriveParameter = RevolutionsControl;
                        UnlockControl(DrivePowerControl);
                        UnlockControl(RevolutionsControl);
                        LockControl(TorqueControl);
                        break;
                    case SelectedAnalysisParameters.RevolutionsAndTorque:
                        _lastSelectedDriveParameter = RevolutionsControl;
                        LockControl(DrivePowerControl);
                        UnlockControl(RevolutionsControl);
                        UnlockControl(TorqueControl);
                        break;
                    case SelectedAnalysisParameters.PowerAndTorque:
                        _lastSelectedDriveParameter = DrivePowerControl;
                        UnlockControl(DrivePowerControl);
                        LockControl(RevolutionsControl);
                        UnlockControl(TorqueControl);
                        break;
                }
            }
        }

        public DriveParametersControl(IControlsData controlsData)
        {
            _controlsData = controlsData;

            #region Create Controls
            Parent = new FrameControl
            {
                HeaderText = Resources.IDS_DriveParameters,
                Orientation = GroupControlOrientation.Horizontal
            };

            ByDiagram = new ToggleControl
            {
                Text = Resources.IDS_DriveParameters_ByDiagram,
            };

            Parent.Add(ByDiagram);

            LoadObject = new LoadObjectSelectControl(controlsData);
            
            Parent.Add(LoadObject);

            // Power and revolutions start Locked and torque Unlocked, so the getter first reports
            // PowerAndRevolutions.
            DrivePowerControl = new NumericInputControl
            {
                Unit = TFlex.Model.Units.StandardUnits.Power.Watt,
                Label = Resources.IDS_Power,				
                LockMode = ToolVisibility.Visible,
				LockBehavior = ControlLockBehavior.LockValue,
				LockState = CheckState.Locked,
                AllowVariable = true,
                HasUpDown = true,
            };
            Parent.Add(DrivePowerControl);

            RevolutionsControl = new NumericInputControl
            {
                Unit = TFlex.Model.Units.StandardUnits.AngularVelocity.RevolutionsPerMinute,
                Label = Resources.IDS_RevolutionsNumber,
                LockMode = ToolVisibility.Visible,
                LockBehavior = ControlLockBehavior.LockValue,
                LockState = CheckState.Locked,
                AllowVariable = true,
                HasUpDown = true,
            };
            Parent.Add(RevolutionsControl);
            
            TorqueControl = new NumericInputControl
            {
                Unit = TFlex.Model.Units.StandardUnits.Torque.NewtonMeter,
                Label = Resources.IDS_Torque,
                LockMode = ToolVisibility.Visible,
                LockBehavior = ControlLockBehavior.LockValue,
                LockState = CheckState.Unlocked,
                AllowVariable = true,
                HasUpDown = true,
            };
            Parent.Add(TorqueControl);
            #endregion

            #region Attach events
            // Handlers are attached only after every control exists and has its initial lock
            // state, so setting up the controls does not run them.
            ByDiagram.CheckedChanged += OnCheckedChanged;
            DrivePowerControl.ChangesApplied += OnNumericInputControlValueChanged;
            RevolutionsControl.ChangesApplied += OnNumericInputControlValueChanged;
            TorqueControl.ChangesApplied += OnNumericInputControlValueChanged;

            // Matches the setter's PowerAndRevolutions case, so the first relock unlocks
            // revolutions.
            _lastSelectedDriveParameter = RevolutionsControl;

            DrivePowerControl.Unlocked += OnDrivePowerControlUnlocked;
            RevolutionsControl.Unlocked += OnRevolutionsControlUnlocked;
            TorqueControl.Unlocked += OnTorqueControlUnlocked;

            DrivePowerControl.Locked += OnDrivePowerControlLocked;
            RevolutionsControl.Locked += OnRevolutionsControlLocked;
            TorqueControl.Locked += OnTorqueControlLocked;
            #endregion
        }

        /// <summary>
        /// _isDefineInAssembly is stored first because UpdateEnable reads it; the enable state is
        /// applied before the values when not in assembly mode and after them when in it.
        /// </summary>
        internal void UpdateData(DoubleUnitParameter power, DoubleUnitParameter revolutions, DoubleUnitParameter torque, bool isByDiagram, bool isSaved, bool isDefineInAssembly)
        {
            _isDefineInAssembly = isDefineInAssembly;
            if (!isDefineInAssembly)
            {
                UpdateEnable(isByDiagram);
            }

            // Saved parameters write themselves into the controls and null ones are skipped;
            // otherwise each control takes its parameter through Set while events are suppressed,
            // so loading sends no ChangesApplied to the host.
            if (isSaved)
            {
                if (power != null)
                    power.SetValue(DrivePowerControl);

                if (revolutions != null)
                    revolutions.SetValue(RevolutionsControl);

                if (torque != null)
                    torque.SetValue(TorqueControl);
            }
            else
            {
                using (DrivePowerControl.SuppressEvents())
                using (RevolutionsControl.SuppressEvents())
                using (TorqueControl.SuppressEvents())
                {
                    DrivePowerControl.Set(power, false);

                    RevolutionsControl.Set(revolutions, false);

                    TorqueControl.Set(torque, false);
                }
            }

            if (isDefineInAssembly)
            {
                UpdateEnable(isByDiagram);
            }
        }

        /// <summary>
        /// Refreshes availability first, then reports the input change with a null argument.
        /// </summary>
        private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            _controlsData.UpdateAvailability();
            _controlsData.TriggerInputChanged(null);
        }

        /// <summary>
        /// The toggle is shown only in assembly mode, and the selector and inputs are disabled only
        /// when both flags are true; for example, isByDiagram true with _isDefineInAssembly false
        /// leaves everything enabled.
        /// </summary>
        private void UpdateEnable(bool isByDiagram)
        {
            ByDiagram.IsVisible = _isDefineInAssembly;

            var isEnable = true;
            if (isByDiagram && _isDefineInAssembly)
            {
                isEnable = false;
            }

            LoadObject.IsEnabled = isEnable;

            DrivePowerControl.IsEnabled = isEnable;
            
            RevolutionsControl.IsEnabled = isEnable;

            TorqueControl.IsEnabled = isEnable;
        }

        /// <summary>
        /// Re-evaluates the up/down buttons of all three inputs after their lock states change,
        /// with their events suppressed during the update.
        /// </summary>
        void CheckUpDownButtons()
        {
            using (DrivePowerControl.SuppressEvents())
            using (RevolutionsControl.SuppressEvents())
            using (TorqueControl.SuppressEvents())
            {
                TFlexUtils.CheckUpDownButtons(DrivePowerControl);
                TFlexUtils.CheckUpDownButtons(RevolutionsControl);
                TFlexUtils.CheckUpDownButtons(TorqueControl);
            }
        }

        private void OnNumericInputControlValueChanged(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged(null);
        }

        /// <summary>
        /// The user unlocked power, so revolutions and torque become the locked pair, and
        /// revolutions is the next control to be unlocked.
        /// </summary>
        private void OnDrivePowerControlUnlocked(object sender, BaseEventArgs e)
        {
            _lastSelectedDriveParameter = RevolutionsControl;
            UnlockControl(RevolutionsControl);
            UnlockControl(TorqueControl);
            CheckUpDownButtons();
        }

        /// <summary>
        /// Same pattern: power and torque become the locked pair, and power is the next to be
        /// unlocked.
        /// </summary>
        private void OnRevolutionsControlUnlocked(object sender, BaseEventArgs e)
        {
            _lastSelectedDriveParameter = DrivePowerControl;
            UnlockControl(DrivePowerControl);
            UnlockControl(TorqueControl);
            CheckUpDownButtons();
        }

        /// <summary>
        /// Power and revolutions become the locked pair, and power is the next to be unlocked.
        /// </summary>
        private void OnTorqueControlUnlocked(object sender, BaseEventArgs e)
        {
            _lastSelectedDriveParameter = DrivePowerControl;
            UnlockControl(DrivePowerControl);
            UnlockControl(RevolutionsControl);
            CheckUpDownButtons();
        }

        /// <summary>
        /// Sets the control to Locked inside a SuppressEvents scope, so a handler calling this does
        /// not trigger the Locked handlers again.
        /// </summary>
        private static void UnlockControl(NumericInputControl control)
        {
            using (control.SuppressEvents())
                control.LockState = CheckState.Locked;
        }

        private void OnTorqueControlLocked(object sender, BaseEventArgs e)
        {
            RelockControls(TorqueControl, DrivePowerControl, RevolutionsControl);
        }

        private void OnRevolutionsControlLocked(object sender, BaseEventArgs e)
        {
            RelockControls(RevolutionsControl, DrivePowerControl, TorqueControl);
        }

        private void OnDrivePowerControlLocked(object sender, BaseEventArgs e)
        {
            RelockControls(DrivePowerControl, RevolutionsControl, TorqueControl);
        }

        /// <summary>
        /// The control in _lastSelectedDriveParameter is set to Unlocked and current to Locked;
        /// then whichever of firstControl and secondControl was not last is locked and becomes
        /// last. Example from the start state, with power and revolutions Locked and last =
        /// revolutions: locking torque unlocks revolutions, locks torque and re-locks power, then
        /// sets last to power, so the getter gives PowerAndTorque.
        /// </summary>
        private void RelockControls(NumericInputControl current, NumericInputControl firstControl, NumericInputControl secondControl)
        {
            LockControl(_lastSelectedDriveParameter);

            UnlockControl(current);
            if (_lastSelectedDriveParameter == firstControl)
            {
                UnlockControl(secondControl);
                _lastSelectedDriveParameter = secondControl;
            }
            else
            {
                UnlockControl(firstControl);
                _lastSelectedDriveParameter = firstControl;
            }

            CheckUpDownButtons();
        }

        /// <summary>
        /// Sets the control to Unlocked, leaving it outside the locked pair, with its events
        /// suppressed.
        /// </summary>
        private static void LockControl(NumericInputControl control)
        {
            using (control.SuppressEvents())
                control.LockState = CheckState.Unlocked;
        }
    }
}
