/*
 * Builds the parallel-key assembly page of the key-joint dialog and keeps it in step with the
 * handler's input. The constructor adds every control to Parent and subscribes it to dialogEvents.
 * The local event handlers only raise flags, which UpdateData reads and clears on its next pass.
 * UpdateData works in two directions: when handler.IsSaved is true it copies control values into
 * the parallel-key and common parameters, and otherwise it loads the controls from them. In both
 * cases it then recomputes the cone bore slope or angle, resyncs the two lock states, clamps the
 * angle between key assemblies and sets visibility and enabled states.
 */
using System;

using TFlex.Dialogs;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
	internal class KeyJointAssemblyDialog : KeyJointAbstractDialog
    {
        public ToggleControl ManualKeyGaugeSelectionToggle { get; }
        public KeyJointNominalSizeSelect KeyJointNominalSizeSelect { get; }
        public KeyJointLengthSelect KeyJointLengthSelect { get; }
        public ToggleControl IgnoreKeyLengthCalculation { get; }
        public NumberOfKeyAssembliesSelect NumberOfKeyAssembliesSelect { get; }
        public NumericInputControl KeyAssembliesAngleNumeric { get; }
        internal HubBoreTypeSelect HubBoreTypeSelect { get; }
        internal ConeSideSelect ConeSideSelect { get; }
        public NumericInputControl ShaftDiameterNumeric { get; }
        internal NumericInputControl AngleNumeric { get; }
        internal GridControl BoreSlopeGrid { get; }
        internal NumericInputControl BoreSlopeNumeric { get; }
        internal NumericInputControl BoreSlopeNominalNumeric { get; }
        internal StaticTextControl SlopeText { get; }
        public NumericInputControl ShaftSlopeNumeric { get; }
        public NumericInputControl KeyHeightNumeric { get; }
        public NumericInputControl KeyWidthNumeric { get; }
        public NumericInputControl KeyLengthNumeric { get; }
        public KeyDirectionBindingSelect KeyDirectionBindingSelect { get; }
        public KeyParallelTypeOfConnectionSelect KeyParallelTypeOfConnectionSelect { get; }
        public ToggleControl IsAssemblyCrucialToggle { get; }
        public ToggleControl IsSetupAnotherAssemblyToggle { get; }
        /// <summary>
        /// Set when the ignore-key-length toggle changes; UpdateData then reselects the length
        /// entry that matches the current key length and clears the flag.
        /// </summary>
        private bool IsIgnoreKeyLengthCalculationChanged { get; set; }
        /// <summary>
        /// Read from parallelKey.MinLength on a load pass and written back unchanged on a saved
        /// pass; nothing else in this class changes it.
        /// </summary>
        public double MinLength { get; set; }
        /// <summary>
        /// Set on every value change of the shaft diameter input; this class never reads or clears
        /// it.
        /// </summary>
        public bool IsDiameterChanged { get; set; }
        /// <summary>
        /// Raised when the slope grid's lock is toggled; UpdateData turns the grid's lock state
        /// into IsConeSlopeUsed and then clears the flag.
        /// </summary>
        internal bool ConeSlopeLockIsChanged { get; set; }
        /// <summary>
        /// Raised when the angle lock is toggled; UpdateData turns the angle's lock state into
        /// IsConeSlopeUsed and then clears the flag.
        /// </summary>
        internal bool AngleLockIsChanged { get; set; }

        /// <summary>
        /// Creates and wires the controls. Most are only subscribed to dialogEvents. The
        /// ignore-length toggle, the shaft diameter, the slope grid and the angle also get a local
        /// handler that sets a flag for UpdateData.
        /// </summary>
        public KeyJointAssemblyDialog(DialogEvents dialogEvents)
        {
            ManualKeyGaugeSelectionToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Parallel_Assembly_ManualKeyGaugeSelection
            });
            dialogEvents.SubscribeToChanges(ManualKeyGaugeSelectionToggle);

            KeyJointNominalSizeSelect = Parent.Add(new KeyJointNominalSizeSelect());
            dialogEvents.SubscribeToChanges(KeyJointNominalSizeSelect);

            KeyJointLengthSelect = Parent.Add(new KeyJointLengthSelect());
            dialogEvents.SubscribeToChanges(KeyJointLengthSelect);

            KeyHeightNumeric = this.AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_KeyHeight);
            KeyWidthNumeric = this.AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_KeyWidth);
            KeyLengthNumeric = this.AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_KeyLength);

            IgnoreKeyLengthCalculation = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Parallel_Assembly_IgnoreKeyLengthCalculation
            });
            IgnoreKeyLengthCalculation.CheckedChanged += IgnoreKeyLengthCalculation_CheckedChanged;
            dialogEvents.SubscribeToChanges(IgnoreKeyLengthCalculation);

            NumberOfKeyAssembliesSelect = Parent.Add(new NumberOfKeyAssembliesSelect());
            dialogEvents.SubscribeToChanges(NumberOfKeyAssembliesSelect);

            KeyAssembliesAngleNumeric = this.AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_KeyAssembliesAngle);
            // The angle between key assemblies is in degrees, and UpdateData limits it to 360
            // divided by the number of assemblies.
            KeyAssembliesAngleNumeric.Unit = StandardUnits.Angle.Degree;

            HubBoreTypeSelect = Parent.Add(new HubBoreTypeSelect());
            dialogEvents.SubscribeToChanges(HubBoreTypeSelect);

            ConeSideSelect = Parent.Add(new ConeSideSelect
            {
                Label = Resources.IDS_Wheel_Hub_Direction,
                LabelPosition = LabelPosition.Left
            });
            dialogEvents.SubscribeToChanges(ConeSideSelect);

            ShaftDiameterNumeric = Parent.Add(new NumericInputControl()
            {
                Label = Resources.IDS_KeyJoint_Parallel_Assembly_ShaftDiameter,
                Unit = StandardUnits.Length.Millimeter,
                HasUpDown = true,
                AllowVariable = true
            });
            ShaftDiameterNumeric.ValueChanged += ShaftDiameterNumeric_ValueChanged;
            dialogEvents.SubscribeToChanges(ShaftDiameterNumeric, false);

            // The grid holds the nominal slope, the fixed "1  :" text and the editable ratio in
            // one row. Its lock starts checked while the angle lock starts unchecked, so at first
            // the slope ratio is the input and the angle is derived.
            BoreSlopeGrid = Parent.Add(new GridControl()
            {
                ColumnCount = 3,
                RowCount = 1,
                LabelPosition = LabelPosition.Left,
                Label = Resources.IDS_Wheel_Hub_Slope,
                LockMode = ToolVisibility.AboveVisible,
                LockBehavior = ControlLockBehavior.ExclusiveControl,
                LockState = CheckState.Checked
            });

            BoreSlopeNominalNumeric = Parent.Add(new NumericInputControl());
            BoreSlopeNumeric = Parent.Add(new NumericInputControl());

            SlopeText = Parent.Add(new StaticTextControl
            {
                Label = "1  :"
            });

            // The cells in row 0 run left to right: nominal value, the "1  :" text, then the
            // ratio.
            BoreSlopeGrid.SetControl(0, 0, BoreSlopeNominalNumeric);
            BoreSlopeGrid.SetControl(0, 1, SlopeText);
            BoreSlopeGrid.SetControl(0, 2, BoreSlopeNumeric);
            // Column 1, which holds the "1  :" text, is sized to its content.
            BoreSlopeGrid.SetAutoWidth(1);
            // The handler only flags the change; UpdateData converts the new lock state into
            // IsConeSlopeUsed.
            BoreSlopeGrid.LockedChanged += BoreSlopeGrid_LockedChanged;

            dialogEvents.SubscribeToChanges(BoreSlopeNominalNumeric, false);
            dialogEvents.SubscribeToLockChanges(BoreSlopeGrid);
            dialogEvents.SubscribeToChanges(BoreSlopeNumeric, false);

            // The angle starts unlocked, the opposite of the slope grid. UpdateData keeps exactly
            // one of the two locked.
            AngleNumeric = this.AddNumericWithLock(dialogEvents, Resources.IDS_Wheel_Hub_Angle, CheckState.Unchecked);
            AngleNumeric.LockedChanged += AngleNumeric_LockedChanged;
            dialogEvents.SubscribeToLockChanges(AngleNumeric);
            dialogEvents.SubscribeToChanges(AngleNumeric, false);

            // Shaft slope is in degrees; the load pass of UpdateData hides and disables it.
            ShaftSlopeNumeric = this.AddNumeric(dialogEvents, Resources.IDS_KeyJoint_Parallel_Assembly_ShaftSlope);
            ShaftSlopeNumeric.Unit = StandardUnits.Angle.Degree;

            KeyDirectionBindingSelect = Parent.Add(new KeyDirectionBindingSelect());
            dialogEvents.SubscribeToChanges(KeyDirectionBindingSelect);

            KeyParallelTypeOfConnectionSelect = Parent.Add(new KeyParallelTypeOfConnectionSelect());
            dialogEvents.SubscribeToChanges(KeyParallelTypeOfConnectionSelect);

            IsAssemblyCrucialToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Parallel_Assembly_IsAssemblyCrucial
            });
            dialogEvents.SubscribeToChanges(IsAssemblyCrucialToggle);

            IsSetupAnotherAssemblyToggle = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_KeyJoint_Parallel_Assembly_IsSetupAnotherAssemblyToggle
            });
            dialogEvents.SubscribeToChanges(IsSetupAnotherAssemblyToggle);
        }

        private void BoreSlopeGrid_LockedChanged(object sender, LockedChangedEventArgs e)
        {
            ConeSlopeLockIsChanged = true;
        }

        private void AngleNumeric_LockedChanged(object sender, LockedChangedEventArgs e)
        {
            AngleLockIsChanged = true;
        }

        private void KeyJointLengthSelect_SelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
        }

        private void ShaftDiameterNumeric_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            IsDiameterChanged = true;
        }

        private void IgnoreKeyLengthCalculation_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            IsIgnoreKeyLengthCalculationChanged = true;
        }

        /// <summary>
        /// The steps after the saved/load branch read the model, so on a saved pass they work on
        /// the values just written there.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler handler)
        {
            var input = handler.Input;
            var parallelKey = input.ParallelKey.Assembly;
            var commonParams = input.CommonParameters;
            // Keeps the cone slope ratio and the angle consistent over the hub length, or over the
            // shaft length when the shaft keyway is created. When IsConeSlopeUsed is true, the
            // ratio drives the angle: with d = 50 and ratio 10, length = 50 / 10 = 5 and the angle
            // = atan2(5 / 2, 50) ≈ 2.86°. Otherwise the angle drives the ratio: 2.86° over d = 50
            // gives length ≈ 2·tan(2.86°)·50 ≈ 5, so the ratio is about 10.
            void UpdateBoreAngle()
            {
                double length = 0;
                double d = commonParams.CustomHubLength;


                if (input.ParallelKey.Model.IsShaftKeywayToBeCreated)
                {
                    d = commonParams.CustomShaftLength;
                }
                if (commonParams.IsConeSlopeUsed)
                {
                    length = d / BoreSlopeNumeric.Value;
                    AngleNumeric.Set(1 * Utilities.ToDegrees(Math.Atan2(length / 2, d)));
                }
                else
                {
                    length = 2 * Math.Tan(Utilities.ToRadians(AngleNumeric.Value)) * d;
                    BoreSlopeNumeric.Set(1 * d / length);
                }
            }
            var standart = handler.Input.ParallelKey.Model.StandardForParallelKey;
            var typeOfConnectedSurface = GetTypeOfConnectedSurface(handler);
            bool isShaftDiameterAvailable = IsShaftDiameterAvailableToEditing(handler);
            // A cone bore always calls ReleaseVariable on the shaft diameter input, and so does a
            // diameter that is not editable.
            if (input.CommonParameters.HubBoreType == TFlex.Gears.Plugin.Connector.Wheel.HubBoreType.Cone)
            {
                ReleaseVariable(ShaftDiameterNumeric, parallelKey.ShaftDiameter);
            }
            if (!isShaftDiameterAvailable)
            {
                ReleaseVariable(ShaftDiameterNumeric, parallelKey.ShaftDiameter);
            }
            else
            {
                // For an editable diameter in a subcommand, the stored diameter is loaded once
                // during hub initialization. The stage flag is then cleared so later passes skip
                // this step.
                if (handler.Input.CommonParameters.IsSubcommand && handler.KeyJoint.IsHubInitialiationStage)
                {
                    ShaftDiameterNumeric.UpdateData(parallelKey.ShaftDiameter, false);
                    handler.KeyJoint.IsHubInitialiationStage = false;
                }
            }
            // This runs before the lock flags are applied below, so it uses the IsConeSlopeUsed
            // from the previous pass. It also works on the control values before the UpdateData
            // calls near the end touch them.
            UpdateBoreAngle();
            if (handler.IsSaved)
            {
                // An unset tri-state toggle is saved as false.
                parallelKey.IsKeyGaugeSelectionManual = ManualKeyGaugeSelectionToggle.IsChecked ?? false;
                parallelKey.NumberOfKeyAssemblies = NumberOfKeyAssembliesSelect.SelectedEnum;
                parallelKey.KeyDirectionBinding = KeyDirectionBindingSelect.SelectedEnum;
                parallelKey.TypeOfConnection = KeyParallelTypeOfConnectionSelect.SelectedEnum;
                parallelKey.IsAssemblyCrucial = IsAssemblyCrucialToggle.IsChecked ?? false;
                parallelKey.IsSetupGotFromAnotherAssembly = IsSetupAnotherAssemblyToggle.IsChecked ?? false;
                parallelKey.IgnoreKeyLengthCalculation = IgnoreKeyLengthCalculation.IsChecked ?? false;
                parallelKey.MinLength = MinLength;
                commonParams.HubBoreType = HubBoreTypeSelect.SelectedEnum;
                commonParams.ConeSide = ConeSideSelect.SelectedEnum;
            }
            else
            {
                // Toggle loads are wrapped in SuppressEvents so their change events are not
                // raised.
                using (ManualKeyGaugeSelectionToggle.SuppressEvents())
                {
                    ManualKeyGaugeSelectionToggle.IsChecked = parallelKey.IsKeyGaugeSelectionManual;
                    ManualKeyGaugeSelectionToggle.IsVisible = input.CommonParameters.KeyType == KeyType.Parallel && input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
                }
                NumberOfKeyAssembliesSelect.Load(parallelKey.NumberOfKeyAssemblies);
                KeyDirectionBindingSelect.Load(parallelKey.KeyDirectionBinding);
                KeyParallelTypeOfConnectionSelect.Load(parallelKey.TypeOfConnection);
                IgnoreKeyLengthCalculation.IsChecked = parallelKey.IgnoreKeyLengthCalculation;
                // The ignore toggle is shown only when the strength calculation targets key
                // length.
                IgnoreKeyLengthCalculation.IsVisible = input.Strength.CalculationTarget == CalculationTarget.KeyLength;
                ShaftSlopeNumeric.IsEnabled = false;
                ShaftSlopeNumeric.IsVisible = false;
                // Direction binding is shown only for a cone surface, and the type-of-connection
                // select is always hidden here.
                KeyDirectionBindingSelect.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cone;
                KeyParallelTypeOfConnectionSelect.IsVisible = false;
                MinLength = parallelKey.MinLength;
                using (IsAssemblyCrucialToggle.SuppressEvents())
                {
                    IsAssemblyCrucialToggle.IsChecked = parallelKey.IsAssemblyCrucial;
                    IsAssemblyCrucialToggle.IsVisible = !input.ParallelKey.Model.CreateOnlyKey &&
                                                        input.CommonParameters.KeyType == KeyType.Parallel &&
                                                        input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
                }
                using (IsSetupAnotherAssemblyToggle.SuppressEvents())
                {
                    IsSetupAnotherAssemblyToggle.IsChecked = parallelKey.IsSetupGotFromAnotherAssembly;
                    IsSetupAnotherAssemblyToggle.IsVisible = input.CommonParameters.KeyType == KeyType.Parallel;
                }
                // These assignments override the visibility set inside the suppressed blocks. The
                // another-assembly toggle ends up hidden, and the crucial toggle depends on the
                // key standard (GOST23360, GOST10748 or GOST29175) rather than the key type.
                IsSetupAnotherAssemblyToggle.IsVisible = false;
                IsAssemblyCrucialToggle.IsVisible = !input.ParallelKey.Model.CreateOnlyKey &&
                                                    (standart == StandardForParallelKey.GOST23360
                                                  || standart == StandardForParallelKey.GOST10748
                                                  || standart == StandardForParallelKey.GOST29175) &&
                                                    input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
                HubBoreTypeSelect.Load(commonParams.HubBoreType);
                ConeSideSelect.Load(commonParams.ConeSide);
            }
            // On both passes, a hidden manual-gauge toggle forces automatic gauge selection. The
            // visibility read here comes from earlier in this pass or from the previous call,
            // because it is recomputed further down.
            if (!ManualKeyGaugeSelectionToggle.IsVisible)
            {
                parallelKey.IsKeyGaugeSelectionManual = false;
            }
            // A checked slope lock, or an unchecked angle lock, makes the slope ratio the input.
            // If both locks changed since the last pass, the angle lock is applied second and
            // wins.
            if (ConeSlopeLockIsChanged)
            {
                commonParams.IsConeSlopeUsed = BoreSlopeGrid.LockState == CheckState.Checked;
                ConeSlopeLockIsChanged = false;
            }
            if (AngleLockIsChanged)
            {
                commonParams.IsConeSlopeUsed = AngleNumeric.LockState == CheckState.Unchecked;
                AngleLockIsChanged = false;
            }
            // Both lock states are rewritten from IsConeSlopeUsed with events suppressed. This
            // keeps exactly one of slope and angle locked, and these writes are not reported as
            // new lock changes.
            using (BoreSlopeGrid.SuppressEvents())
            {
                BoreSlopeGrid.LockState = commonParams.IsConeSlopeUsed ? CheckState.Checked : CheckState.Unchecked;
            }
            using (AngleNumeric.SuppressEvents())
            {
                AngleNumeric.LockState = commonParams.IsConeSlopeUsed ? CheckState.Unchecked : CheckState.Checked;
            }
            // Only after the ignore toggle changes, and only while the connection dialog reports
            // its lengths as actual, the length list reselects the entry for the current key
            // length. That index is then stored as LengthNumber.
            if (IsIgnoreKeyLengthCalculationChanged && handler.dialog.ConnectionDialog.IsLengthsActual)
            {
                KeyJointLengthSelect.SelectedIndex =
                    handler.Input.ParallelKey.FindCurrentKeyLengthNewIndex(parallelKey.CurrentLength);
                parallelKey.LengthNumber = KeyJointLengthSelect.SelectedIndex;
                IsIgnoreKeyLengthCalculationChanged = false;
            }
            // A single key assembly has no angle between assemblies, so the angle is zeroed and
            // disabled.
            if (parallelKey.NumberOfKeyAssemblies == NumberOfKeyAssembles.One)
            {
                KeyAssembliesAngleNumeric.IsEnabled = false;
                KeyAssembliesAngleNumeric.Set(0);
            }
            else
            {
                KeyAssembliesAngleNumeric.IsEnabled = true;
            }
            // The angle is kept within ±360 divided by the integer value of NumberOfKeyAssemblies.
            // A value above the limit, a value below its negative, or zero with several assemblies
            // is reset to the positive limit. Example: with an integer value of 3 the limit is
            // 120, so 150 or -130 becomes 120, while -90 stays.
            if (KeyAssembliesAngleNumeric.Value > 360d / (int)parallelKey.NumberOfKeyAssemblies ||
                KeyAssembliesAngleNumeric.Value == 0 && parallelKey.NumberOfKeyAssemblies != NumberOfKeyAssembles.One)
            {
                KeyAssembliesAngleNumeric.Set(360d / (int)parallelKey.NumberOfKeyAssemblies);
            }
            if (KeyAssembliesAngleNumeric.Value < -360d / (int)parallelKey.NumberOfKeyAssemblies)
            {
                KeyAssembliesAngleNumeric.Set(360d / (int)parallelKey.NumberOfKeyAssemblies);
            }
            // Standard keys take nominal size and length from lists, while custom keys take
            // height, width and length as direct input.
            this.KeyJointNominalSizeSelect.IsVisible = input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
            this.KeyJointLengthSelect.IsVisible = input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
            this.KeyHeightNumeric.IsVisible = input.ParallelKey.Model.KeyCreationType == KeyCreationType.Custom;
            this.KeyWidthNumeric.IsVisible = input.ParallelKey.Model.KeyCreationType == KeyCreationType.Custom;
            this.KeyLengthNumeric.IsVisible = input.ParallelKey.Model.KeyCreationType == KeyCreationType.Custom;
            // The nominal-size select stores its index on a saved pass and reloads otherwise. The
            // numeric inputs below receive handler.IsSaved as their second argument.
            this.KeyJointNominalSizeSelect.UpdateData(handler);
            this.KeyJointLengthSelect.UpdateData(handler);
            KeyAssembliesAngleNumeric.UpdateData(parallelKey.AngleBetweenKeyAssembles, handler.IsSaved);
            ShaftDiameterNumeric.UpdateData(parallelKey.ShaftDiameter, handler.IsSaved);
            KeyHeightNumeric.UpdateData(parallelKey.CustomHeight, handler.IsSaved);
            KeyWidthNumeric.UpdateData(parallelKey.CustomWidth, handler.IsSaved);
            KeyLengthNumeric.UpdateData(parallelKey.CustomLength, handler.IsSaved);
            ShaftSlopeNumeric.UpdateData(parallelKey.ShaftSlopeAngle, handler.IsSaved);
            BoreSlopeNumeric.UpdateData(commonParams.ShaftSlope, handler.IsSaved);
            BoreSlopeNominalNumeric.UpdateData(commonParams.ShaftSlopeNominal, handler.IsSaved);
            // The nominal slope is shown read-only; only the ratio beside it can be edited.
            BoreSlopeNominalNumeric.IsEnabled = false;
            AngleNumeric.UpdateData(commonParams.ShaftSlopeAngle, handler.IsSaved);
            // When only the key is created, all controls for the surrounding assembly are hidden:
            // assembly count and angle, shaft diameter, manual gauge toggle, bore type, cone side,
            // slope and angle.
            if (input.ParallelKey.Model.CreateOnlyKey)
            {
                NumberOfKeyAssembliesSelect.IsVisible = false;
                KeyAssembliesAngleNumeric.IsVisible = false;
                ShaftDiameterNumeric.IsVisible = false;
                ManualKeyGaugeSelectionToggle.IsVisible = false;
                BoreSlopeGrid.IsVisible = false;
                AngleNumeric.IsVisible = false;
                ConeSideSelect.IsVisible = false;
                HubBoreTypeSelect.IsVisible = false;
            }
            else
            {
                NumberOfKeyAssembliesSelect.IsVisible = true;
                KeyAssembliesAngleNumeric.IsVisible = true;
                // The shaft diameter shows for a cylindrical surface and the cone controls for a
                // conical one. The manual gauge toggle shows only for standard keys under
                // GOST23360, GOST10748 or ISOR773.
                ShaftDiameterNumeric.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cylinder;
                BoreSlopeGrid.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cone;
                AngleNumeric.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cone;
                ConeSideSelect.IsVisible = typeOfConnectedSurface == TypeOfConnectedSurface.Cone;
                HubBoreTypeSelect.IsVisible = true;
                ManualKeyGaugeSelectionToggle.IsVisible = (standart == StandardForParallelKey.GOST23360
                                                        || standart == StandardForParallelKey.GOST10748
                                                        || standart == StandardForParallelKey.ISOR773) &&
                                                        input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
            }
            // When the shaft diameter is not editable, the bore type, cone side, slope and angle
            // are disabled as well.
            ShaftDiameterNumeric.IsEnabled = isShaftDiameterAvailable;
            HubBoreTypeSelect.IsEnabled = isShaftDiameterAvailable;
            ConeSideSelect.IsEnabled = isShaftDiameterAvailable;
            BoreSlopeGrid.IsEnabled = isShaftDiameterAvailable;
            AngleNumeric.IsEnabled = isShaftDiameterAvailable;
        }
    }
}
