/*
 * Builds the standardized-analysis panel as one vertical group: a choice of control standard, a
 * Din21773 toggle, a frame with pinion and gear measuring roller diameters, the DIN/ISO tolerance
 * grid and a start button. LoadDialogData moves stored StandardizedControlParameters into the
 * controls, and LoadDialogDataFromControls writes them back. LoadFromIntermediate and
 * LoadNumericComputationData push calculated roller diameters and ranges in. A change to the
 * standard, the toggle or a roller lock notifies the shared IControlsData and then asks it to
 * refresh availability. UpdateAvailability shows, hides and enables controls based on the selected
 * standard, the pairing type, the tolerance range type and the edit mode stored by LoadDialogData.
 */
using System.Linq;
using Dialogs = TFlex.Dialogs;
using TFlex.Dialogs;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class StandardGeomAnalysisControls
    {
        public Dialogs.GroupControl Parent { get; }

        public DinIsoToleranceControls DinIsoToleranceControls { get; }

        public Dialogs.SelectControl AnalysisStandardComboBox { get; }

        /// <summary>
        /// The four items are kept as fields because the list is cleared and refilled from them.
        /// Every check of the chosen standard compares SelectedItem against these instances by
        /// reference.
        /// </summary>
        readonly Dialogs.SelectControlItem _gost16532AnalysisItem;
        readonly Dialogs.SelectControlItem _gost19274AnalysisItem;
        readonly Dialogs.SelectControlItem _dinIso21771AnalysisItem;
        readonly Dialogs.SelectControlItem _numericalComputationAnalysisItem;

        public Dialogs.ToggleControl DinIso21771ToggleControl { get; }

        public Dialogs.FrameControl ControlParametersGroup { get; }

        public Dialogs.NumericInputControl PinionMeasuringRollerDiameter { get; }

        public Dialogs.NumericInputControl GearMeasuringRollerDiameter { get; }

        public Dialogs.ButtonControl StartStandardAnalysisControl { get; }

        /// <summary>
        /// Receives the input-changed notifications and availability refresh requests from the
        /// three event handlers.
        /// </summary>
        readonly IControlsData _controlsData;

        /// <summary>
        /// These are taken from the geometric parameters group and are only read here. The pairing
        /// type chooses the item list, the tolerance range type gates enabling, and the 3D build
        /// type decides gear roller visibility.
        /// </summary>
        readonly PairingTypeSelectControl _pairingTypeSelectControl;

        readonly IToleranceRangeTypeProvider _toleranceRangeType;

        readonly BuildType3DSelectControl _buildType3DSelectControl;

        public StandardGeomAnalysisControls(
            IControlsData controlsData,
            GeometricParametersGroup geometricParametersGroup
        )
        {
            _controlsData = controlsData;

            _pairingTypeSelectControl = geometricParametersGroup.PairingTypeRadioBtns;

            _toleranceRangeType = geometricParametersGroup.ToleranceRangeType;

            _buildType3DSelectControl = geometricParametersGroup.BuildType3DSelectControl;

            #region Parent

            Parent = new Dialogs.GroupControl
            {
                Label = Resources.IDS_StandardizedAnalysis,
                Orientation = Dialogs.GroupControlOrientation.Vertical,
            };

            #endregion

            #region AnalysisStandardComboBox

            AnalysisStandardComboBox = new Dialogs.SelectControl
            {
                Label = Resources.IDS_AnalysisStandardChoice,
                LabelPadding = Dialogs.LabelPadding.Inside,
                LabelPosition = Dialogs.LabelPosition.Top,
                Mode = Dialogs.SelectControlMode.List
            };

            _gost16532AnalysisItem = new Dialogs.SelectControlItem
            {
                Text = Resources.IDS_Gost16532
            };

            _gost19274AnalysisItem = new Dialogs.SelectControlItem
            {
                Text = Resources.IDS_Gost19274
            };

            _dinIso21771AnalysisItem = new Dialogs.SelectControlItem
            {
                Text = Resources.IDS_DinIso21771
            };

            _numericalComputationAnalysisItem = new Dialogs.SelectControlItem
            {
                Text = Resources.IDS_NumericalComputation
            };

            AnalysisStandardComboBox.Items.Add(_gost16532AnalysisItem);
            AnalysisStandardComboBox.Items.Add(_gost19274AnalysisItem);
            AnalysisStandardComboBox.Items.Add(_dinIso21771AnalysisItem);
            AnalysisStandardComboBox.Items.Add(_numericalComputationAnalysisItem);

            // This four-item list is temporary. PopulateStandardControlItems at the end of the
            // constructor replaces it with three items that match the pairing type.
            AnalysisStandardComboBox.SelectedItem = _gost16532AnalysisItem;

            Parent.Children.Add(AnalysisStandardComboBox);

            #endregion

            #region DinIso21771ToggleControl

            // Hidden until UpdateAvailability finds DinIso21771 selected.
            DinIso21771ToggleControl = new Dialogs.ToggleControl
            {
                Text = Resources.IDS_UseDin21773,
                IsVisible = false
            };

            Parent.Children.Add(DinIso21771ToggleControl);

            #endregion

            #region ControlParametersGroup

            ControlParametersGroup = new Dialogs.FrameControl
            {
                HeaderText = Resources.IDS_ControlParameters,
                Orientation = Dialogs.GroupControlOrientation.Vertical
            };

            // A Checked lock state marks a user-chosen diameter. LoadDialogData maps it to
            // CustomPinionMeasuringRollerDiameter, and LoadFromIntermediate overwrites the value
            // only while the state is Unchecked.
            PinionMeasuringRollerDiameter = new Dialogs.NumericInputControl
            {
                Label = Resources.IDS_PinionMeasuringRollerDiameter,
                LockBehavior = Dialogs.ControlLockBehavior.Unlocked,
                LockMode = ToolVisibility.Automatic,
                AllowVariable = true,
            };

            ControlParametersGroup.Children.Add(PinionMeasuringRollerDiameter);

            GearMeasuringRollerDiameter = new Dialogs.NumericInputControl
            {
                Label = Resources.IDS_GearMeasuringRollerDiameter,
                LockBehavior = Dialogs.ControlLockBehavior.Unlocked,
                LockMode = ToolVisibility.Automatic,
                AllowVariable = true,
            };

            ControlParametersGroup.Children.Add(GearMeasuringRollerDiameter);

            Parent.Children.Add(ControlParametersGroup);

            #endregion

            #region DinIsoToleranceControls

            // The tolerance grid shares the same IControlsData and pairing type control. Its grid
            // is placed between the roller frame and the start button.
            DinIsoToleranceControls = new DinIsoToleranceControls(controlsData, geometricParametersGroup.PairingTypeRadioBtns);

            Parent.Children.Add(DinIsoToleranceControls.CoeffGrid);

            #endregion

            #region StartStandardAnalysis

            StartStandardAnalysisControl = new Dialogs.ButtonControl
            {
                Text = Resources.IDS_StartStanardizedAnalysis
            };

            Parent.Children.Add(StartStandardAnalysisControl);

            #endregion

            // Runs before any handler is attached and uses the pairing type control's current
            // value.
            PopulateStandardControlItems(null);

            AnalysisStandardComboBox.SelectedItemChanged += OnAnalysisStandardComboBoxSelectedItemChanged;
            // This handler runs on every lock change, locking as well as unlocking, so switching a
            // roller diameter between computed and custom counts as an input change.
            GearMeasuringRollerDiameter.LockedChanged += OnRollerDiameterUnlocked;
            PinionMeasuringRollerDiameter.LockedChanged += OnRollerDiameterUnlocked;
            DinIso21771ToggleControl.CheckedChanged += OnToggleControlCheckedChanged;
        }

        /// <summary>
        /// All three handlers do the same two steps in this order: report the input change first,
        /// then refresh availability.
        /// </summary>
        void OnAnalysisStandardComboBoxSelectedItemChanged(object sender, Dialogs.SelectControlItemChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged();

            _controlsData.UpdateAvailability();
        }

        private void OnRollerDiameterUnlocked(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged();

            _controlsData.UpdateAvailability();
        }

        void OnToggleControlCheckedChanged(object sender, Dialogs.CheckedChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged();

            _controlsData.UpdateAvailability();
        }

        public void PopulateStandardControlItems(Dialogs.SelectControlItem selected = null)
        {
            // Events are suppressed so that refilling and reselecting does not raise
            // SelectedItemChanged and reach the input-changed handler.
            using (AnalysisStandardComboBox.SuppressEvents())
            {
                // The selection is cleared before Items.Clear so that no removed item stays
                // selected while the list is rebuilt.
                AnalysisStandardComboBox.SelectedIndex = -1;
                AnalysisStandardComboBox.Items.Clear();

                // Internal pairings offer _gost19274AnalysisItem and all others offer
                // _gost16532AnalysisItem, so the other GOST item is left out. The GOST item comes
                // first when IsRussianVersion is true and the DIN item comes first otherwise.
                // Numerical computation is always last, which UpdateAvailability relies on through
                // Items.Last().
                if (_pairingTypeSelectControl.SelectedEnum == Type.Internal)
                {
                    if (LorroRex.CurrentInstance.IsRussianVersion)
                    {
                        AnalysisStandardComboBox.Items.Add(_gost19274AnalysisItem);
                        AnalysisStandardComboBox.Items.Add(_dinIso21771AnalysisItem);
                        AnalysisStandardComboBox.Items.Add(_numericalComputationAnalysisItem);
                    }
                    else
                    {
                        AnalysisStandardComboBox.Items.Add(_dinIso21771AnalysisItem);
                        AnalysisStandardComboBox.Items.Add(_gost19274AnalysisItem);
                        AnalysisStandardComboBox.Items.Add(_numericalComputationAnalysisItem);
                    }

                    // When no item is passed, the GOST item becomes the default under either
                    // ordering.
                    AnalysisStandardComboBox.SelectedItem = selected ?? _gost19274AnalysisItem;
                }
                else
                {
                    if (LorroRex.CurrentInstance.IsRussianVersion)
                    {
                        AnalysisStandardComboBox.Items.Add(_gost16532AnalysisItem);
                        AnalysisStandardComboBox.Items.Add(_dinIso21771AnalysisItem);
                        AnalysisStandardComboBox.Items.Add(_numericalComputationAnalysisItem);
                    }
                    else
                    {
                        AnalysisStandardComboBox.Items.Add(_dinIso21771AnalysisItem);
                        AnalysisStandardComboBox.Items.Add(_gost16532AnalysisItem);
                        AnalysisStandardComboBox.Items.Add(_numericalComputationAnalysisItem);
                    }

                    AnalysisStandardComboBox.SelectedItem = selected ?? _gost16532AnalysisItem;
                }
            }
        }
        /// <summary>
        /// Set only by LoadDialogData. UpdateAvailability reads it to decide when the gear roller
        /// input may be shown again.
        /// </summary>
        GearEditMode _mode;
        internal void UpdateAvailability()
        {
            // Example: with the DIN item selected and the toggle checked, the control parameters
            // frame is hidden and the tolerance grid gets UseDinIso21771 and UseDinIso21773 both
            // true. With any other item, the frame is shown and UseDinIso21773 is forced to false
            // whatever the toggle says.
            var visibleDinIso21771 = AnalysisStandardComboBox.SelectedItem == _dinIso21771AnalysisItem;

            DinIsoToleranceControls.UseDinIso21771 = visibleDinIso21771;

            if (visibleDinIso21771)
            {
                DinIso21771ToggleControl.IsVisible = true;

                ControlParametersGroup.IsVisible = false;

                DinIsoToleranceControls.UseDinIso21773 = DinIso21771ToggleControl.IsChecked.GetValueOrDefault();
            }
            else
            {
                DinIso21771ToggleControl.IsVisible = false;

                ControlParametersGroup.IsVisible = true;

                DinIsoToleranceControls.UseDinIso21773 = false;
            }

            // The tolerance grid's availability is refreshed only after both of its flags have
            // been set above.
            DinIsoToleranceControls.UpdateAvailability();

            // Ranges narrowed by LoadNumericComputationData are widened back to any real value
            // when another standard is selected. setValue false keeps the current values.
            if (AnalysisStandardComboBox.SelectedItem != _numericalComputationAnalysisItem)
            {
                PinionMeasuringRollerDiameter.SetRange(Range.AnyRealValue, setValue: false);
                GearMeasuringRollerDiameter.SetRange(Range.AnyRealValue, setValue: false);
            }

            // Outside the Nominal tolerance range, the start button, the standard list and the
            // toggle are disabled. The roller inputs stay enabled.
            var isNominal = _toleranceRangeType.SelectedValue == ToleranceRangeType.Nominal;

            StartStandardAnalysisControl.IsEnabled = isNominal;

            AnalysisStandardComboBox.IsEnabled = isNominal;

            DinIso21771ToggleControl.IsEnabled = isNominal;

            // For a rack, the last item, which PopulateStandardControlItems always fills with
            // numerical computation, is disabled and the gear roller input is hidden.
            if (_pairingTypeSelectControl.SelectedEnum == Type.Rack)
            {
                AnalysisStandardComboBox.Items.Last().IsEnabled = false;
                GearMeasuringRollerDiameter.IsVisible = false;
            }
            else
            {
                AnalysisStandardComboBox.Items.Last().IsEnabled = true;

                // The gear roller input is shown again only in Full mode, or when a single gear is
                // built as Gear. In other cases its visibility is left as it was.
                if (_mode == GearEditMode.Full
                    || (_mode == GearEditMode.SingleGear && _buildType3DSelectControl.SelectedEnum == BuildType3D.Gear))
                {
                    GearMeasuringRollerDiameter.IsVisible = true;
                }
            }

            // Up/down button checks run with both inputs' events suppressed so that they raise no
            // change events.
            using (PinionMeasuringRollerDiameter.SuppressEvents())
            using (GearMeasuringRollerDiameter.SuppressEvents())
            {
                TFlexUtils.CheckUpDownButtons(PinionMeasuringRollerDiameter);

                TFlexUtils.CheckUpDownButtons(GearMeasuringRollerDiameter);
            }
        }

        internal void LoadDialogData(GearPair gearPair)
        {
            var standardizedControl = gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters;

            // The edit mode is stored here so that later UpdateAvailability calls can use it.
            _mode = gearPair.Parameters.GearEditMode;

            using (PinionMeasuringRollerDiameter.SuppressEvents())
            using (GearMeasuringRollerDiameter.SuppressEvents())
            {
                // Values and lock states are loaded with events suppressed so that loading does
                // not count as user input.
                PinionMeasuringRollerDiameter.Set(standardizedControl.PinionMeasuringRollerDiameter, false);
                PinionMeasuringRollerDiameter.LockState = (standardizedControl.CustomPinionMeasuringRollerDiameter ? Dialogs.CheckState.Checked : Dialogs.CheckState.Unchecked);

                GearMeasuringRollerDiameter.Set(standardizedControl.GearMeasuringRollerDiameter, false);
                GearMeasuringRollerDiameter.LockState = (standardizedControl.CustomGearMeasuringRollerDiameter ? Dialogs.CheckState.Checked : Dialogs.CheckState.Unchecked);

                // In single gear mode, only the roller for the side being built stays visible.
                // Modes other than SingleGear and Full leave visibility unchanged.
                if (gearPair.Parameters.GearEditMode == GearEditMode.SingleGear)
                {
                    PinionMeasuringRollerDiameter.IsVisible = (gearPair.Parameters.BuildType3D == BuildType3D.Pinion);
                    GearMeasuringRollerDiameter.IsVisible = (gearPair.Parameters.BuildType3D == BuildType3D.Gear);
                }
                else if (gearPair.Parameters.GearEditMode == GearEditMode.Full)
                {
                    PinionMeasuringRollerDiameter.IsVisible = true;
                    GearMeasuringRollerDiameter.IsVisible = true;
                }
            }

            using (AnalysisStandardComboBox.SuppressEvents())
            {
                // The list is refilled for the current pairing type and the stored standard is
                // preselected. A standard that matches no case leaves the list untouched.
                switch (standardizedControl.ControlStandard)
                {
                    case ControlStandard.Gost16532:
                        PopulateStandardControlItems(_gost16532AnalysisItem);
                        break;

                    case ControlStandard.Gost19274:
                        PopulateStandardControlItems(_gost19274AnalysisItem);
                        break;

                    case ControlStandard.DinIso21771:
                        PopulateStandardControlItems(_dinIso21771AnalysisItem);
                        break;

                    case ControlStandard.NumericalComputation:
                        PopulateStandardControlItems(_numericalComputationAnalysisItem);
                        break;
                }
            }

            using (DinIso21771ToggleControl.SuppressEvents())
            {
                // The toggle state is restored with events suppressed. Visibility and the
                // tolerance flags follow only on the next UpdateAvailability call, which this
                // method does not make.
                if (gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.UseDin21773)
                {
                    DinIso21771ToggleControl.CheckState = Dialogs.CheckState.Checked;
                }
                else
                {
                    DinIso21771ToggleControl.CheckState = Dialogs.CheckState.Unchecked;
                }
            }

            DinIsoToleranceControls.LoadData(gearPair.Parameters);
        }

        internal void LoadDialogDataFromControls(GearPair gearPair)
        {
            var standardizedControl = gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters;

            // The inverse of LoadDialogData: a Checked lock state is saved as a custom diameter.
            standardizedControl.PinionMeasuringRollerDiameter.SetValue(PinionMeasuringRollerDiameter);

            standardizedControl.CustomPinionMeasuringRollerDiameter = PinionMeasuringRollerDiameter.LockState == Dialogs.CheckState.Checked;

            standardizedControl.GearMeasuringRollerDiameter.SetValue(GearMeasuringRollerDiameter);

            standardizedControl.CustomGearMeasuringRollerDiameter = GearMeasuringRollerDiameter.LockState == Dialogs.CheckState.Checked;

            DinIsoToleranceControls.SaveToDialogData(gearPair.Parameters);

            // If SelectedItem matches none of the four items, for example when nothing is
            // selected, ControlStandard keeps its previous value.
            if (AnalysisStandardComboBox.SelectedItem == _gost16532AnalysisItem)
            {
                standardizedControl.ControlStandard = ControlStandard.Gost16532;
            }
            else if (AnalysisStandardComboBox.SelectedItem == _gost19274AnalysisItem)
            {
                standardizedControl.ControlStandard = ControlStandard.Gost19274;
            }
            else if (AnalysisStandardComboBox.SelectedItem == _dinIso21771AnalysisItem)
            {
                standardizedControl.ControlStandard = ControlStandard.DinIso21771;
            }
            else if (AnalysisStandardComboBox.SelectedItem == _numericalComputationAnalysisItem)
            {
                standardizedControl.ControlStandard = ControlStandard.NumericalComputation;
            }

            // The toggle is saved as it is, even while it is hidden because another standard is
            // selected.
            gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.UseDin21773 = (DinIso21771ToggleControl.CheckState == Dialogs.CheckState.Checked);
        }
        internal void LoadFromIntermediate(GearData gearData, InputParametersGostDefine standardizedInputParameters, DialogData data)
        {
            // Only unlocked inputs take the calculated RollDiameterSize. Both sides get the same
            // value, any variable bound to the input is cleared, and events are suppressed so that
            // this raises no input change.
            if (GearMeasuringRollerDiameter.LockState == Dialogs.CheckState.Unchecked)
            {
                using (GearMeasuringRollerDiameter.SuppressEvents())
                {
                    GearMeasuringRollerDiameter.Value = standardizedInputParameters.RollDiameterSize;
                    GearMeasuringRollerDiameter.Variable = null;
                }
            }

            if (PinionMeasuringRollerDiameter.LockState == Dialogs.CheckState.Unchecked)
            {
                using (PinionMeasuringRollerDiameter.SuppressEvents())
                {
                    PinionMeasuringRollerDiameter.Value = standardizedInputParameters.RollDiameterSize;
                    PinionMeasuringRollerDiameter.Variable = null;
                }
            }

            DinIsoToleranceControls.LoadFromData(data, gearData);
        }
        public void LoadNumericComputationData(NumericalComputationData results)
        {
            // Example: a pinion lower limit of 3.2 from SizeDForLowerLimit and an upper limit of
            // 4.5 from SizeDForUpperLimit give a pinion range of 3.2 to 4.5. setValue false leaves
            // the current value as it is.
            PinionMeasuringRollerDiameter.SetRange(new Dialogs.Range(results.SizeDForLowerLimit.Pinion.LowerLimit,
                                                                    results.SizeDForUpperLimit.Pinion.UpperLimit),
                                                   setValue: false);

            GearMeasuringRollerDiameter.SetRange(new Dialogs.Range(results.SizeDForLowerLimit.Gear.LowerLimit,
                                                                    results.SizeDForUpperLimit.Gear.UpperLimit),
                                                   setValue: false);
        }
    }
}
