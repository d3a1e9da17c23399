/*
 * Builds the strength and accuracy sections of the bevel gear pair dialog and copies values
 * between these controls and the gear pair's parameters. Each group class creates its controls in
 * its constructor and keeps them in a Parent group. LoadInput and SaveInput pass from the outer
 * group down to nested groups, and UpdateAvailability follows the same path. Control events report
 * back through the shared IControlsData, either with TriggerInputChanged or with
 * UpdateAvailability. The wheel group reuses the pinion group and adds a toggle that disables its
 * own fields.
 */
using TFlex.Gears.Plugin.Properties;
using TFlex.Dialogs;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel {
    internal partial class GearingDialog : IControlsData {
        private partial class StrengthParams {
            /// <summary>
            /// Only forwards the call. The strength-standard group writes the chosen standard and
            /// then the whole ISO subtree into the gear pair.
            /// </summary>
            internal void SaveInput(BevelGearPair bevelGear) {
                StrengthStandardParams.SaveInput(bevelGear);
            }

            /// <summary>
            /// Forwards the refresh down the same chain. Only the ISO groups below have
            /// availability work to do.
            /// </summary>
            internal void UpdateAvailability() {
                StrengthStandardParams.UpdateAvailability();
            }
        }

        /// <summary>
        /// Dropdown over every StrengthStandard value, with each item's text taken from its
        /// GetDescription.
        /// </summary>
        internal class StrengthStandardSelect : EnumSelectControl<StrengthStandard> {
            public StrengthStandardSelect() : base(it => it.GetDescription()) {
                Label = Resources.IDS_BevelStandardStrength_Standard;
            }
        }

        /// <summary>
        /// Like the standard dropdown, but the MethodB2 item is disabled as soon as the control is
        /// built.
        /// </summary>
        internal class BevelMethodBSwitchSelect : EnumSelectControl<BevelMethodBSwitch> {
            public BevelMethodBSwitchSelect() : base(it => it.GetDescription()) {
                Label = Resources.IDS_BevelStandardStrength_Method;
                // The item stays in the list but is disabled, so it cannot be picked from the
                // dropdown.
                SetEnumItemEnabled(BevelMethodBSwitch.MethodB2, false);
            }
        }

        /// <summary>
        /// Holds the standard dropdown and, nested inside the same group, the ISO 10300 parameter
        /// group.
        /// </summary>
        private class StrengthStandardParams {

            private readonly IControlsData _data;
            public GroupControl Parent { get; }
            public StrengthStandardSelect StrengthStandardSelect { get; }
            public StrengthStandardIsoParams StrengthStandardIsoParams { get; }

            public StrengthStandardParams(IControlsData data) {
                _data = data;
                // Parent.Add returns the control it was given, so each property below refers to
                // the same instance that sits in the group.
                Parent = new GroupControl() { Label = Resources.IDS_BevelStandardStrength_Title };
                StrengthStandardSelect = Parent.Add(new StrengthStandardSelect());
                StrengthStandardIsoParams = new StrengthStandardIsoParams(data);
                Parent.Add(StrengthStandardIsoParams.Parent);
            }

            internal void LoadInput(BevelGearPair bevelGear) {
                StrengthStandardSelect.SelectedEnum = bevelGear.Parameters.StrengthInput.StrengthStandard;
                // The ISO group is shown only when the stored standard is ISO10300. Its visibility
                // is set here from the model's value at load time.
                StrengthStandardIsoParams.Parent.IsVisible = bevelGear.Parameters.StrengthInput.StrengthStandard == StrengthStandard.ISO10300;
                // The ISO controls are loaded whether they are visible or not, so they hold the
                // model's values whichever standard is shown.
                StrengthStandardIsoParams.LoadInput(bevelGear);
            }

            internal void SaveInput(BevelGearPair bevelGear) {
                // The standard is written first. The ISO values are then saved whatever standard
                // was chosen.
                bevelGear.Parameters.StrengthInput.StrengthStandard = StrengthStandardSelect.SelectedEnum;
                StrengthStandardIsoParams.SaveInput(bevelGear);
            }

            internal void UpdateAvailability() {
                StrengthStandardIsoParams.UpdateAvailability();
            }
        }

        /// <summary>
        /// ISO 10300 block: the method B switch, three tabs (gearing, pinion, wheel) and a row with
        /// two buttons.
        /// </summary>
        private class StrengthStandardIsoParams {
            private readonly IControlsData _data;
            public GroupControl Parent { get; }
            public BevelMethodBSwitchSelect BevelMethodBSwitchSelect { get; }
            public StrengthStandardIsoGearingParams GearingParams { get; }
            public StrengthStandardIsoPinionParams PinionParams { get; }
            public StrengthStandardIsoWheelParams WheelParams { get; }
            public ButtonControl ShowCoefficientsButton { get; private set; }
            public ButtonControl ShowResultsButton { get; private set; }
            public TabControl Tabs { get; }

            public StrengthStandardIsoParams(IControlsData data) {
                _data = data;
                Parent = new GroupControl();
                BevelMethodBSwitchSelect = Parent.Add(new BevelMethodBSwitchSelect());
                // The tab control is added to the group before its tabs exist. Tabs are appended
                // below once the three groups are built.
                Tabs = Parent.Add(new TabControl());
                GearingParams = new StrengthStandardIsoGearingParams(data);
                // The pinion group is created with BevelToothType.Pinion. The wheel subclass
                // passes BevelToothType.Wheel to the same base itself. This choice selects which
                // pitch-error slot each group reads and writes.
                PinionParams = new StrengthStandardIsoPinionParams(data, BevelToothType.Pinion);
                WheelParams = new StrengthStandardIsoWheelParams(data);

                // Tabs appear in the order gearing, pinion, wheel, and each one shows its group's
                // Parent.
                Tabs.Tabs.Add(new Tab() { Control = GearingParams.Parent });
                Tabs.Tabs.Add(new Tab() { Control = PinionParams.Parent });
                Tabs.Tabs.Add(new Tab() { Control = WheelParams.Parent });

                ShowCoefficientsButton = new ButtonControl() { Text = Resources.IDS_BevelStandardStrength_ShowCoefficients };
                ShowResultsButton = new ButtonControl() { Text = Resources.IDS_BevelStandardStrength_StartAnalysis };
                // Both buttons go into one compact horizontal grid, and the grid is aligned to the
                // right edge of the group.
                Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(ShowCoefficientsButton, ShowResultsButton)).HorizontalAlignment = HorizontalAlignment.Right;

            }

            internal void LoadInput(BevelGearPair bevelGear) {
                var data = bevelGear.Parameters.StrengthInput.StrengthIsoInput;
                BevelMethodBSwitchSelect.SelectedEnum = data.BevelMethodBSwitch;
                GearingParams.LoadInput(bevelGear);
                // Pinion and wheel also receive AccuracyInput, because their pitch-error field is
                // stored there rather than in the strength input.
                PinionParams.LoadInput(bevelGear.Parameters.StrengthInput.StrengthIsoInput.Pinion, bevelGear.Parameters.AccuracyInput);
                WheelParams.LoadInput(bevelGear.Parameters.StrengthInput.StrengthIsoInput.Wheel, bevelGear.Parameters.AccuracyInput);
                // The toggle is set with its events suppressed, so its CheckedChanged handler does
                // not run UpdateLock and UpdateAvailability in the middle of loading. UpdateLock
                // is then called directly so the wheel fields' enabled state matches the loaded
                // flag. The wheel values are loaded before this block.
                using (WheelParams.SameAsPinionControl.SuppressEvents()) {
                    WheelParams.SameAsPinionControl.IsChecked = bevelGear.Parameters.StrengthInput.StrengthIsoInput.SameAsPinionWheelParameters;
                    WheelParams.UpdateLock();
                }

            }

            internal void SaveInput(BevelGearPair bevelGear) {
                bevelGear.Parameters.StrengthInput.StrengthIsoInput.BevelMethodBSwitch = BevelMethodBSwitchSelect.SelectedEnum;
                GearingParams.SaveInput(bevelGear);
                PinionParams.SaveInput(bevelGear.Parameters.StrengthInput.StrengthIsoInput.Pinion, bevelGear.Parameters.AccuracyInput);
                WheelParams.SaveInput(bevelGear.Parameters.StrengthInput.StrengthIsoInput.Wheel, bevelGear.Parameters.AccuracyInput);
                // IsChecked is nullable. An indeterminate (null) state is saved as false.
                bevelGear.Parameters.StrengthInput.StrengthIsoInput.SameAsPinionWheelParameters = WheelParams.SameAsPinionControl.IsChecked ?? default;
            }

            /// <summary>
            /// Passes the availability refresh to all three tab groups in tab order.
            /// </summary>
            internal void UpdateAvailability() {
                GearingParams.UpdateAvailability();
                PinionParams.UpdateAvailability();
                WheelParams.UpdateAvailability();
            }
        }

        internal class MountingConditionsSelect : EnumSelectControl<BevelMountingConditionsOfPinionAndWheel> {
            public MountingConditionsSelect() : base(it => it.GetDescription()) {
                Label = Resources.IDS_BevelStandardStrength_Iso_MountingConditions;
            }
        }

        /// <summary>
        /// Uses the base constructor without a description function. The items are added by hand,
        /// each with its own text and hint, so the list holds exactly these three values in this
        /// order.
        /// </summary>
        internal class ContactPatternSelect : EnumSelectControl<BevelContactPattern> {
            public ContactPatternSelect() {
                Label = Resources.IDS_BevelStandardStrength_Iso_ContactPattern;
                // The label sits above the list instead of beside it.
                LabelPosition = LabelPosition.Above;
                AddItem(BevelContactPattern.EachGearSetInItsHousingUnderFullLoad, Resources.IDS_BevelStandardStrength_Iso_ContactPattern_EachFullLoad, Resources.IDS_BevelStandardStrength_Iso_ContactPattern_EachFullLoad_Hint);
                AddItem(BevelContactPattern.EachGearSetUnderLightTestLoad, Resources.IDS_BevelStandardStrength_Iso_ContactPattern_EachLightLoad, Resources.IDS_BevelStandardStrength_Iso_ContactPattern_EachLightLoad_Hint);
                AddItem(BevelContactPattern.SampleGearSetAndEstimatedForFullLoad, Resources.IDS_BevelStandardStrength_Iso_ContactPattern_SampleFullLoad, Resources.IDS_BevelStandardStrength_Iso_ContactPattern_SampleFullLoad_Hint);
            }
        }

        internal class ProfileCrowningSelect : EnumSelectControl<BevelProfileCrowning> {
            public ProfileCrowningSelect() : base(it => it.GetDescription()) {
                Label = Resources.IDS_BevelStandardStrength_Iso_ProfileCrowning;
            }
        }

        /// <summary>
        /// Gearing tab: three dropdowns, a separator, a "work parameters" heading and two numeric
        /// inputs.
        /// </summary>
        private class StrengthStandardIsoGearingParams {
            private readonly IControlsData _data;
            public GroupControl Parent { get; }
            public MountingConditionsSelect MountingConditionsSelect { get; }
            public ContactPatternSelect ContactPatternSelect { get; }
            public ProfileCrowningSelect ProfileCrowningSelect { get; }
            public NumericInputControl LoadStepNumberNumeric { get; private set; }
            public NumericInputControl LubricantViscosityNumeric { get; private set; }

            public StrengthStandardIsoGearingParams(IControlsData data) {
                _data = data;
                Parent = new GroupControl() { Label = Resources.IDS_BevelStandardStrength_Iso_Gearing };
                MountingConditionsSelect = Parent.Add(new MountingConditionsSelect());
                ContactPatternSelect = Parent.Add(new ContactPatternSelect());
                ProfileCrowningSelect = Parent.Add(new ProfileCrowningSelect());

                Parent.Add(new SeparatorControl());
                Parent.Add(new StaticTextControl() { Label = Resources.IDS_BevelStandardStrength_Iso_WorkParameters, LabelPosition = LabelPosition.Above, LabelPadding = LabelPadding.Much });

                // Whole numbers only, shown in hours.
                LoadStepNumberNumeric = Parent.Add(new NumericInputControl() {
                    Label = Resources.IDS_BevelStandardStrength_Iso_LoadStepNumber,
                    IsIntegral = true,
                    Unit = StandardUnits.Time.Hour
                });

                // AllowVariable is set, unlike the load-step input above.
                LubricantViscosityNumeric = Parent.Add(new NumericInputControl() {
                    Label = Resources.IDS_BevelStandardStrength_Iso_LubricantViscosity,
                    AllowVariable = true,
                    Unit = StandardUnits.KinematicViscosity.SquareMillimeterPerSecond
                });
                // All five controls report edits through TriggerInputChanged. The dropdowns report
                // when their item changes, and the numerics report only once changes are applied.
                MountingConditionsSelect.SelectedItemChanged += OnSelectedItemChanged;
                ContactPatternSelect.SelectedItemChanged += OnSelectedItemChanged;
                ProfileCrowningSelect.SelectedItemChanged += OnSelectedItemChanged;
                LoadStepNumberNumeric.ChangesApplied += OnChangesApplied;
                LubricantViscosityNumeric.ChangesApplied += OnChangesApplied;
            }

            /// <summary>
            /// Passes null as the source, whereas the pinion group's toggle and unlock handlers
            /// pass PitchError.
            /// </summary>
            private void OnChangesApplied(object sender, TFlex.Dialogs.BaseEventArgs e) {
                _data.TriggerInputChanged(null);
            }

            private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e) {
                _data.TriggerInputChanged(null);
            }

            internal void LoadInput(BevelGearPair bevelGear) {
                StrengthIsoGearingInput loadingInput = bevelGear.Parameters.StrengthInput.StrengthIsoInput.Gearing;
                MountingConditionsSelect.Load(loadingInput.MountingConditions);
                ContactPatternSelect.Load(loadingInput.ContactPattern);
                ProfileCrowningSelect.Load(loadingInput.ProfileCrowning);
                LoadStepNumberNumeric.Load(loadingInput.LoadStepNumber);
                LubricantViscosityNumeric.Load(loadingInput.LubricantViscosity);
            }

            /// <summary>
            /// The enums are assigned directly. The numeric values go into the parameter objects
            /// the model already holds, since Save receives those objects and the properties
            /// themselves are never reassigned.
            /// </summary>
            internal void SaveInput(BevelGearPair bevelGear) {
                StrengthIsoGearingInput loadingInput = bevelGear.Parameters.StrengthInput.StrengthIsoInput.Gearing;
                loadingInput.MountingConditions = MountingConditionsSelect.SelectedEnum;
                loadingInput.ContactPattern = ContactPatternSelect.SelectedEnum;
                loadingInput.ProfileCrowning = ProfileCrowningSelect.SelectedEnum;
                LoadStepNumberNumeric.Save(loadingInput.LoadStepNumber);
                LubricantViscosityNumeric.Save(loadingInput.LubricantViscosity);
            }

            /// <summary>
            /// The up/down button check runs with events suppressed on both numerics, so anything
            /// it changes does not raise ChangesApplied and, through it, TriggerInputChanged.
            /// </summary>
            internal void UpdateAvailability() {
                using (LoadStepNumberNumeric.SuppressEvents()) {
                    using (LubricantViscosityNumeric.SuppressEvents()) {
                        TFlexUtils.CheckUpDownButtons(LoadStepNumberNumeric);
                        TFlexUtils.CheckUpDownButtons(LubricantViscosityNumeric);
                    }
                }
            }
        }

        /// <summary>
        /// Strength and accuracy inputs for one gear. It is used as is for the pinion and as the
        /// base of the wheel group. _data is protected so that the wheel subclass's handler can
        /// reach it.
        /// </summary>
        private class StrengthStandardIsoPinionParams {
            protected readonly IControlsData _data;
            /// <summary>
            /// Fixed at construction. It decides whether PitchError reads and writes
            /// ParameterFpt.Pinion or ParameterFpt.Gear.
            /// </summary>
            private readonly BevelToothType _toothType;
            public GroupControl Parent { get; }
            public IsoMaterialTypeSelectControl MaterialTypeSelect { get; }
            public IsoMaterialsDeterminationTypeSelectControl MaterialsDeterminationTypeSelectControl { get; }
            public IsoStrengthTypeQualitySelectControl StrengthTypeQualitySelect { get; }
            public NumericInputControl YieldStrengthNumeric { get; }
            public ToggleControl StressLimitToggle { get; }
            public RoughnessListGroup SurfaceRoughnessSelect { get; }
            public RoughnessListGroup RootRoughnessSelect { get; }
            public NumericInputControl PitchError { get; }

            public StrengthStandardIsoPinionParams(IControlsData data, BevelToothType toothType) {
                _data = data;
                _toothType = toothType;
                Parent = new GroupControl() { Label = Resources.IDS_PinionLabel };

                MaterialTypeSelect = Parent.Add(new IsoMaterialTypeSelectControl());
                StrengthTypeQualitySelect = Parent.Add(new IsoStrengthTypeQualitySelectControl());
                MaterialsDeterminationTypeSelectControl = Parent.Add(new IsoMaterialsDeterminationTypeSelectControl());
                YieldStrengthNumeric = Parent.Add(new NumericInputControl() {
                    Label = Resources.IDS_YieldStressStrength,
                    Unit = StandardUnits.Pressure.Megapascal
                });

                // A single on/off toggle, saved to HasStressLimit with null treated as false.
                StressLimitToggle = Parent.Add(new ToggleControl() {
                    Text = Resources.IDS_BevelStandardStrength_Iso_StressLimit,
                    HintText = Resources.IDS_BevelStandardStrength_Iso_StressLimit_Hint
                });

                Parent.Add(new StaticTextControl() {
                    Label = Resources.IDS_ManufacturingAccuracy,
                    LabelPosition = LabelPosition.Above,
                    LabelPadding = LabelPadding.Much
                });

                // Both roughness groups receive the shared data object, besides their label.
                SurfaceRoughnessSelect = Parent.Add(new RoughnessListGroup(data, Resources.IDS_BevelStandardStrength_Iso_SurfaceRoughness));
                RootRoughnessSelect = Parent.Add(new RoughnessListGroup(data, Resources.IDS_BevelStandardStrength_Iso_RootRoughness));

                // Lock-controlled input: ControlledByLock with LockMode InLock, and variables
                // allowed. Its lock events are handled separately below.
                PitchError = Parent.Add(new NumericInputControl() {
                    Label = Resources.IDS_BevelStandardStrength_Iso_PitchError,
                    LockBehavior = ControlLockBehavior.ControlledByLock,
                    LockMode = ToolVisibility.InLock,
                    AllowVariable = true,
                });

                MaterialTypeSelect.SelectedItemChanged += OnSelectedItemChanged;
                MaterialsDeterminationTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
                StrengthTypeQualitySelect.SelectedItemChanged += OnSelectedItemChanged;
                YieldStrengthNumeric.ChangesApplied += OnChangesApplied;
                PitchError.ChangesApplied += OnChangesApplied;
                // Unlocking reports an input change with PitchError as the source. Any lock-state
                // change instead triggers a full availability refresh through _data.
                PitchError.Unlocked += OnNumericUnlocked;
                PitchError.LockedChanged += OnLockedChanged;
                StressLimitToggle.CheckedChanged += OnToggleCheckedChanged;
            }

            private void OnToggleCheckedChanged(object sender, CheckedChangedEventArgs e) {
                _data.TriggerInputChanged(PitchError);
            }

            private void OnNumericUnlocked(object sender, TFlex.Dialogs.BaseEventArgs e) {
                _data.TriggerInputChanged(PitchError);
            }

            private void OnLockedChanged(object sender, TFlex.Dialogs.BaseEventArgs e) {
                _data.UpdateAvailability();
            }

            private void OnChangesApplied(object sender, TFlex.Dialogs.BaseEventArgs e) {
                _data.TriggerInputChanged(null);
            }

            private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e) {
                _data.TriggerInputChanged(null);
            }

            /// <summary>
            /// Reads the tooth's strength values from the strength input, and the pitch error from
            /// the accuracy input.
            /// </summary>
            internal void LoadInput(StrengthIsoToothInput tooth, AccuracyInput accuracyInput) {
                MaterialTypeSelect.Load(tooth.IsoMaterialsAbbreviation);
                MaterialsDeterminationTypeSelectControl.Load(tooth.MaterialsDeterminationType);
                StrengthTypeQualitySelect.Load(tooth.IsoStrengthTypeQuality);
                YieldStrengthNumeric.Load(tooth.YieldStrength);
                // Each roughness group receives the stored value together with the flag saying
                // whether a custom value was chosen.
                SurfaceRoughnessSelect.LoadData(tooth.FlankSurfaceRoughness, tooth.CustomFlankSurfaceRoughnessSelected);
                RootRoughnessSelect.LoadData(tooth.RootRoughness, tooth.CustomRootSurfaceRoughnessSelected);
                // A wheel group (tooth type Wheel) reads ParameterFpt.Gear; a pinion group reads
                // ParameterFpt.Pinion.
                PitchError.Load(_toothType == BevelToothType.Pinion ?
                    accuracyInput.ParameterFpt.Pinion : accuracyInput.ParameterFpt.Gear,
                    true);
                // Events are suppressed so that setting the toggle while loading does not fire
                // TriggerInputChanged.
                using (StressLimitToggle.SuppressEvents()) {
                    StressLimitToggle.IsChecked = tooth.HasStressLimit;
                }
            }

            internal void SaveInput(StrengthIsoToothInput tooth, AccuracyInput accuracyInput) {
                tooth.IsoMaterialsAbbreviation = MaterialTypeSelect.SelectedEnum;
                tooth.MaterialsDeterminationType = MaterialsDeterminationTypeSelectControl.SelectedEnum;
                tooth.IsoStrengthTypeQuality = StrengthTypeQualitySelect.SelectedEnum;
                YieldStrengthNumeric.Save(tooth.YieldStrength);
                // LoadDataFromControls writes the roughness controls' state into the tooth's
                // roughness object. The custom-selection flag is then copied separately, and the
                // same holds for the root roughness.
                SurfaceRoughnessSelect.LoadDataFromControls(tooth.FlankSurfaceRoughness);
                tooth.CustomFlankSurfaceRoughnessSelected = SurfaceRoughnessSelect.CustomValueSelected;
                RootRoughnessSelect.LoadDataFromControls(tooth.RootRoughness);
                tooth.CustomRootSurfaceRoughnessSelected = RootRoughnessSelect.CustomValueSelected;
                // The pitch error is written back to the same ParameterFpt slot that LoadInput
                // read from, chosen by _toothType.
                PitchError.Save(_toothType == BevelToothType.Pinion
                  ? accuracyInput.ParameterFpt.Pinion : accuracyInput.ParameterFpt.Gear);
                tooth.HasStressLimit = StressLimitToggle.IsChecked ?? default(bool);
            }

            /// <summary>
            /// Same pattern as the gearing group: the up/down buttons are checked for both numerics
            /// with their events suppressed.
            /// </summary>
            internal void UpdateAvailability() {
                using (YieldStrengthNumeric.SuppressEvents()) {
                    using (PitchError.SuppressEvents()) {
                        TFlexUtils.CheckUpDownButtons(YieldStrengthNumeric);
                        TFlexUtils.CheckUpDownButtons(PitchError);
                    }
                }
            }
        }

        /// <summary>
        /// Wheel tab: the pinion group relabelled, plus a "same as pinion" toggle added after all
        /// the base controls.
        /// </summary>
        private class StrengthStandardIsoWheelParams : StrengthStandardIsoPinionParams {
            /// <summary> Тот же, что и шестерня </summary>
            public ToggleControl SameAsPinionControl { get; private set; }

            public StrengthStandardIsoWheelParams(IControlsData data) : base(data, BevelToothType.Wheel) {

                // Replaces the pinion label set by the base constructor.
                Parent.Label = Resources.IDS_BevelStandardStrength_Iso_WheelTab;

                // Starts unchecked. StrengthStandardIsoParams.LoadInput later sets it from the
                // stored flag.
                SameAsPinionControl = new ToggleControl() {
                    Text = Resources.IDS_SameAsPinion,
                    CheckState = CheckState.Unchecked
                };

                SameAsPinionControl.CheckedChanged += OnCheckedChanged;
                // Added last, so it is the final child of Parent.
                Parent.Add(SameAsPinionControl);
            }

            /// <summary>
            /// Enablement is applied first, and the dialog-wide availability refresh then runs with
            /// the updated state.
            /// </summary>
            private void OnCheckedChanged(object sender, CheckedChangedEventArgs e) {
                UpdateLock();
                _data.UpdateAvailability();
            }

            /// <summary>
            /// Обновить доступность параметров
            /// </summary>
            public void UpdateLock() {
                // The wheel fields are enabled only when "same as pinion" is unchecked. When it is
                // checked, they are disabled. Every child except the toggle itself and
                // PitchError follows this state. The toggle has to stay enabled so it can be
                // switched back. PitchError is left alone because its availability comes from its
                // own lock.
                bool isEnabled = SameAsPinionControl.CheckState != CheckState.Checked;
                // Parent.Children includes everything the base constructor added: the selects, the
                // yield strength input, the stress-limit toggle, the heading and both roughness
                // groups.
                foreach (var childControl in Parent.Children) {
                    if (childControl != SameAsPinionControl && childControl != PitchError) {
                        childControl.IsEnabled = isEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// Accuracy section: a standard dropdown, a notice text and one parameter group for each of
        /// GOST, ISO and DIN.
        /// </summary>
        private class AccuracyParams {
            public GroupControl Parent { get; }
            public BevelAccuracyStandardSelect BevelAccuracyStandardSelect { get; }
            public StaticTextControl IsNotNominalStatic { get; }

            public AccuracyGostParams AccuracyGostParams { get; }
            public AccuracyIsoParams AccuracyIsoParams { get; }
            public AccuracyDinParamsBevel AccuracyDinParams { get; }

            public AccuracyParams(IControlsData controlData) {
                // Children are stacked vertically: the notice text, then the standard dropdown,
                // then the GOST, ISO and DIN groups.
                Parent = new GroupControl() { Orientation = GroupControlOrientation.Vertical };
                IsNotNominalStatic = Parent.Add(new StaticTextControl() {
                    Text = Resources.IDS_BevelAccuracy_Unavailable
                });
                BevelAccuracyStandardSelect = Parent.Add(new BevelAccuracyStandardSelect());
                AccuracyGostParams = new AccuracyGostParams(controlData);
                AccuracyIsoParams = new AccuracyIsoParams(controlData);
                AccuracyDinParams = new AccuracyDinParamsBevel(controlData);
                Parent.Add(AccuracyGostParams.Parent);
                Parent.Add(AccuracyIsoParams.Parent);
                Parent.Add(AccuracyDinParams.Parent);


                // A change of standard reports an input change with the dropdown itself as the
                // source.
                BevelAccuracyStandardSelect.SelectedItemChanged += (sender, args) => controlData.TriggerInputChanged(sender);
            }

            internal void LoadInput(BevelGearPair bevelGear) {
                // Only a Nominal tolerance calculation shows the standard dropdown. Any other type
                // hides it and shows the "unavailable" text instead. This method does not change
                // the visibility of the three standard groups.
                bool isNominal = bevelGear.Parameters.GeometryCalcInput.ToleranceCalcType == ToleranceCalcType.Nominal;
                IsNotNominalStatic.IsVisible = !isNominal;
                BevelAccuracyStandardSelect.IsVisible = isNominal;

                AccuracyInput input = bevelGear.Parameters.AccuracyInput;
                // All three standard groups are loaded whatever standard is selected. SaveInput
                // likewise saves all three.
                BevelAccuracyStandardSelect.Load(input.AccuracyStandard);
                AccuracyGostParams.LoadInput(bevelGear);
                AccuracyIsoParams.LoadInput(bevelGear);
                AccuracyDinParams.LoadInput(bevelGear);
            }

            internal void SaveInput(BevelGearPair bevelGear) {
                bevelGear.Parameters.AccuracyInput.AccuracyStandard = BevelAccuracyStandardSelect.SelectedEnum;
                AccuracyGostParams.SaveInput(bevelGear);
                AccuracyIsoParams.SaveInput(bevelGear);
                AccuracyDinParams.SaveInput(bevelGear);
            }

            /// <summary>
            /// Of the three groups, only the GOST group receives intermediate gear data.
            /// </summary>
            internal void LoadIntermediate(BevelGearPair bevelGear, BevelGearData gearData) {
                AccuracyGostParams.LoadIntermediate(bevelGear, gearData);
            }
        }

        private partial class AccuracyGostParams {
            public GroupControl Parent { get; }
            public ToggleControl DifferentGradeToggle { get; }
            public ToggleControl FilterRangeToggle { get; }
            /// <summary>
            /// One common grade select, separate kinematic and smoothness selects for pinion and
            /// wheel, and a single contact grade select.
            /// </summary>
            public AccuracyGradeSelect CommonGradeSelect { get; }
            public AccuracyGradeSelect KinematicPinionGradeSelect { get; }
            public AccuracyGradeSelect KinematicWheelGradeSelect { get; }
            public AccuracyGradeSelect SmoothnessPinionGradeSelect { get; }
            public AccuracyGradeSelect SmoothnessWheelGradeSelect { get; }
            public AccuracyGradeSelect ContactGradeSelect { get; }
            public ButtonControl ParamsButton { get; }
            public CouplingAccuracySelect CouplingAccuracySelect { get; }
            /// <summary>
            /// The backlash accuracy type is chosen separately for the pinion and the wheel.
            /// </summary>
            public BacklashAccuracyTypeSelect BacklashAccuracyTypeSelectPinion { get; }
            public BacklashAccuracyTypeSelect BacklashAccuracyTypeSelectWheel { get; }
            public ButtonControl BacklashNormsButton { get; }
            private const int DefaultAccuracyGrade = 7;
            private readonly IControlsData _controlsData;
        }
    }
}
