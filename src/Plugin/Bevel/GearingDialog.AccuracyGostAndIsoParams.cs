/*
 * Builds the GOST 1758 and ISO 17485 accuracy sections of the bevel gearing dialog and moves their
 * values to and from the BevelGearPair input. Each section puts its controls in a vertical
 * GroupControl and sends every user edit, selection or lock change to the shared IControlsData
 * through TriggerInputChanged. LoadInput fills the controls inside SuppressEvents, so loading
 * stored input does not count as an edit, and SaveInput writes the control values back. For GOST,
 * LoadIntermediate then applies calculated results: it updates the backlash types that are locked
 * as calculated and, when range filtering is on, disables the grades that fall outside the
 * computed limits. Small select-control subclasses supply the item lists and labels for these
 * sections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Markup = System.Windows.Markup;
using Shapes = System.Windows.Shapes;

using File = System.IO.File;
using Button = System.Windows.Controls.Button;

using static System.Math;
using static System.Linq.Enumerable;


using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Bevel
{
    using TFlex.Gears.Plugin.Properties;

    internal partial class GearingDialog : IControlsData
    {
        private partial class AccuracyGostParams
        {
            /// <summary>
            /// Adds the controls to Parent in the order they are displayed. The event handlers are
            /// attached only after every control exists, and each one calls back into the same
            /// IControlsData instance.
            /// </summary>
            public AccuracyGostParams(IControlsData controlData)
            {
                _controlsData = controlData;

                // The GOST group is shown or hidden as a whole by LoadInput through
                // Parent.IsVisible.
                Parent = new GroupControl() { Orientation = GroupControlOrientation.Vertical };

                DifferentGradeToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_BevelAccuracy_Gost_DifferentGrade });
                FilterRangeToggle = Parent.Add(new ToggleControl() { Text = Resources.IDS_AccuracyAnalysis_FilterRange });

                // The common grade and the five separate grade selects share one place in the
                // layout. LoadInput shows one set or the other, depending on the different-grade
                // toggle.
                CommonGradeSelect = Parent.Add(new AccuracyGradeSelect() { Label = Resources.IDS_BevelAccuracy_Gost_CommonGrade });

                KinematicPinionGradeSelect = Parent.Add(new AccuracyGradeSelect() { Label = Resources.IDS_BevelAccuracy_Gost_KinematicGradePinion });
                // Wheel-side selects get a lock checkbox. For grades, LoadInput and SaveInput map
                // a checked lock to "same as pinion", and the hint text then says so.
                KinematicWheelGradeSelect = Parent.Add(new AccuracyGradeSelect() { Label = Resources.IDS_BevelAccuracy_Gost_KinematicGradeWheel, LockMode = ToolVisibility.Visible, LockBehavior = ControlLockBehavior.Checkbox });

                SmoothnessPinionGradeSelect = Parent.Add(new AccuracyGradeSelect() { Label = Resources.IDS_BevelAccuracy_Gost_SmoothnessGradePinion });
                SmoothnessWheelGradeSelect = Parent.Add(new AccuracyGradeSelect() { Label = Resources.IDS_BevelAccuracy_Gost_SmoothnessGradeWheel, LockMode = ToolVisibility.Visible, LockBehavior = ControlLockBehavior.Checkbox });

                ContactGradeSelect = Parent.Add(new AccuracyGradeSelect() { Label = Resources.IDS_BevelAccuracy_Gost_ContactGradeSelect });

                ParamsButton = new ButtonControl { Text = Resources.IDS_BevelAccuracy_Gost_Params };
                // The button is added through a compact horizontal grid, and the alignment is set
                // on that wrapper, which centres the button in the group.
                Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(ParamsButton)).HorizontalAlignment = HorizontalAlignment.Middle;

                CouplingAccuracySelect = Parent.Add(new CouplingAccuracySelect());
                // For the pinion backlash type, the lock has a different meaning than for grades:
                // checked means the type is calculated, not chosen by the user (see LoadInput and
                // LoadIntermediate).
                BacklashAccuracyTypeSelectPinion = Parent.Add(new BacklashAccuracyTypeSelect() { Label = Resources.IDS_BevelAccuracy_Gost_BacklashAccuracyTypePinion, LockMode = ToolVisibility.Visible, LockBehavior = ControlLockBehavior.Checkbox });
                BacklashAccuracyTypeSelectWheel = Parent.Add(new BacklashAccuracyTypeSelect() { Label = Resources.IDS_BevelAccuracy_Gost_BacklashAccuracyTypeWheel, LockMode = ToolVisibility.Visible, LockBehavior = ControlLockBehavior.Checkbox });

                BacklashNormsButton = new ButtonControl { Text = Resources.IDS_BevelAccuracy_Gost_BacklashNorms };
                Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(BacklashNormsButton)).HorizontalAlignment = HorizontalAlignment.Middle;

                // Every toggle, select and lock change is routed to TriggerInputChanged. The two
                // buttons get no handlers in this constructor.
                DifferentGradeToggle.CheckedChanged += OnCheckedChanged;
                FilterRangeToggle.CheckedChanged += OnCheckedChanged;

                CommonGradeSelect.SelectedItemChanged += OnSelectedItemChanged;

                KinematicPinionGradeSelect.SelectedItemChanged += OnSelectedItemChanged;
                KinematicWheelGradeSelect.SelectedItemChanged += OnSelectedItemChanged;
                KinematicWheelGradeSelect.LockedChanged += OnLockedChanged;

                SmoothnessPinionGradeSelect.SelectedItemChanged += OnSelectedItemChanged;
                SmoothnessWheelGradeSelect.SelectedItemChanged += OnSelectedItemChanged;
                SmoothnessWheelGradeSelect.LockedChanged += OnLockedChanged;

                ContactGradeSelect.SelectedItemChanged += OnSelectedItemChanged;

                CouplingAccuracySelect.SelectedItemChanged += OnSelectedItemChanged;
                BacklashAccuracyTypeSelectPinion.SelectedItemChanged += OnSelectedItemChanged;
                BacklashAccuracyTypeSelectPinion.LockedChanged += OnLockedChanged;
                BacklashAccuracyTypeSelectWheel.SelectedItemChanged += OnSelectedItemChanged;
                BacklashAccuracyTypeSelectWheel.LockedChanged += OnLockedChanged;
            }

            /// <summary>
            /// Lock changes count as input changes because SaveInput stores the lock state as a
            /// "same as pinion" or "user-defined" flag.
            /// </summary>
            private void OnLockedChanged(object sender, LockedChangedEventArgs e)
            {
                _controlsData.TriggerInputChanged();
            }

            private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
            {
                _controlsData.TriggerInputChanged();
            }

            private void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
            {
                _controlsData.TriggerInputChanged();
            }

            /// <summary>
            /// Copies the stored GOST input into the controls and sets visibility. Events are
            /// suppressed around each assignment, so OnSelectedItemChanged and OnCheckedChanged do
            /// not report the load as a user edit.
            /// </summary>
            internal void LoadInput(BevelGearPair bevelGear)
            {
                // The GOST block is shown only when tolerances are calculated (any type but Nominal) and
                // GOST 1758 is also the chosen accuracy standard.
                Parent.IsVisible = bevelGear.Parameters.GeometryCalcInput.ToleranceCalcType != ToleranceCalcType.Nominal
                    && bevelGear.Parameters.AccuracyInput.AccuracyStandard == BevelAccuracyStandard.Gost1758;

                var accuracyGostInput = bevelGear.Parameters.AccuracyInput.AccuracyGostInput;

                // The using block ends the suppression when it is disposed, so edits the user
                // makes after loading are still reported.
                using (DifferentGradeToggle.SuppressEvents())
                    DifferentGradeToggle.IsChecked = accuracyGostInput.DifferentAccuracyGrade;

                using (FilterRangeToggle.SuppressEvents())
                    FilterRangeToggle.IsChecked = accuracyGostInput.NormFilterRange;

                using (CommonGradeSelect.SuppressEvents())
                    CommonGradeSelect.Current = accuracyGostInput.CommonAccuracyGrade;

                // When DifferentAccuracyGrade is false, only the common grade is visible. When it
                // is true, the five kinematic, smoothness and contact selects replace it.
                // SaveInput still writes all six values either way.
                CommonGradeSelect.IsVisible = !accuracyGostInput.DifferentAccuracyGrade;

                foreach (var it in new[] { KinematicPinionGradeSelect, KinematicWheelGradeSelect, SmoothnessPinionGradeSelect, SmoothnessWheelGradeSelect, ContactGradeSelect })
                    it.IsVisible = accuracyGostInput.DifferentAccuracyGrade;

                using (KinematicPinionGradeSelect.SuppressEvents())
                    KinematicPinionGradeSelect.Current = accuracyGostInput.KinematicNormPinionGrade;

                using (KinematicWheelGradeSelect.SuppressEvents())
                {
                    KinematicWheelGradeSelect.Current = accuracyGostInput.KinematicNormWheelGrade;
                    // A checked lock shows the "same as pinion" hint. An unchecked lock sets the
                    // hint to an empty string, which clears any hint left from an earlier load.
                    KinematicWheelGradeSelect.LockState = accuracyGostInput.KinematicSameAsPinion ? CheckState.Checked : CheckState.Unchecked;
                    KinematicWheelGradeSelect.HintText = accuracyGostInput.KinematicSameAsPinion ? Resources.IDS_BevelAccuracy_SameAsPinion : "";
                }

                using (SmoothnessPinionGradeSelect.SuppressEvents())
                    SmoothnessPinionGradeSelect.Current = accuracyGostInput.SmoothNormPinionGrade;

                using (SmoothnessWheelGradeSelect.SuppressEvents())
                {
                    SmoothnessWheelGradeSelect.Current = accuracyGostInput.SmoothNormWheelGrade;
                    SmoothnessWheelGradeSelect.LockState = accuracyGostInput.SmoothSameAsPinion ? CheckState.Checked : CheckState.Unchecked;
                    SmoothnessWheelGradeSelect.HintText = accuracyGostInput.SmoothSameAsPinion ? Resources.IDS_BevelAccuracy_SameAsPinion : "";
                }

                using (ContactGradeSelect.SuppressEvents())
                    ContactGradeSelect.Current = accuracyGostInput.ContactNormGrade;

                CouplingAccuracySelect.Load(accuracyGostInput.CouplingAccuracyType);

                using (BacklashAccuracyTypeSelectPinion.SuppressEvents())
                {
                    BacklashAccuracyTypeSelectPinion.Load(accuracyGostInput.BacklashAccuracyTypePinion);
                    // The mapping is inverted: UserBacklashAccuracyType true gives an unchecked
                    // lock. SaveInput reverses the same mapping, so a load followed by a save
                    // keeps the flag.
                    BacklashAccuracyTypeSelectPinion.LockState = accuracyGostInput.UserBacklashAccuracyType ? CheckState.Unchecked : CheckState.Checked;
                }

                using (BacklashAccuracyTypeSelectWheel.SuppressEvents())
                {
                    BacklashAccuracyTypeSelectWheel.Load(accuracyGostInput.BacklashAccuracyTypeWheel);
                    // Unlike the pinion lock, the wheel lock maps directly to
                    // BacklashAccuracyTypeSameAsPinion.
                    BacklashAccuracyTypeSelectWheel.LockState = accuracyGostInput.BacklashAccuracyTypeSameAsPinion ? CheckState.Checked : CheckState.Unchecked;
                    BacklashAccuracyTypeSelectWheel.HintText = accuracyGostInput.BacklashAccuracyTypeSameAsPinion ? Resources.IDS_BevelAccuracy_SameAsPinion : "";
                }
            }

            /// <summary>
            /// Writes the control state back into the GOST input of the given pair. It writes every
            /// field whatever is visible, so hidden selects keep and save their last values.
            /// </summary>
            internal void SaveInput(BevelGearPair bevelGear)
            {
                var accuracyInput = bevelGear.Parameters.AccuracyInput;
                var accuracyGostInput = accuracyInput.AccuracyGostInput;

                // IsChecked is a nullable bool. An indeterminate (null) toggle is saved as false.
                accuracyGostInput.DifferentAccuracyGrade = DifferentGradeToggle.IsChecked.GetValueOrDefault();
                accuracyGostInput.NormFilterRange = FilterRangeToggle.IsChecked.GetValueOrDefault();

                // Current is nullable. If a select has no value, the class's DefaultAccuracyGrade
                // is stored instead.
                accuracyGostInput.CommonAccuracyGrade = CommonGradeSelect.Current.GetValueOrDefault(DefaultAccuracyGrade);

                accuracyGostInput.KinematicNormPinionGrade = KinematicPinionGradeSelect.Current.GetValueOrDefault(DefaultAccuracyGrade);
                accuracyGostInput.KinematicNormWheelGrade = KinematicWheelGradeSelect.Current.GetValueOrDefault(DefaultAccuracyGrade);

                accuracyGostInput.SmoothNormPinionGrade = SmoothnessPinionGradeSelect.Current.GetValueOrDefault(DefaultAccuracyGrade);
                accuracyGostInput.SmoothNormWheelGrade = SmoothnessWheelGradeSelect.Current.GetValueOrDefault(DefaultAccuracyGrade);

                accuracyGostInput.ContactNormGrade = ContactGradeSelect.Current.GetValueOrDefault(DefaultAccuracyGrade);

                // A checked wheel lock is saved as "same as pinion". This mirrors the mapping in
                // LoadInput.
                accuracyGostInput.KinematicSameAsPinion = KinematicWheelGradeSelect.LockState == CheckState.Checked;
                accuracyGostInput.SmoothSameAsPinion = SmoothnessWheelGradeSelect.LockState == CheckState.Checked;

                accuracyGostInput.CouplingAccuracyType = CouplingAccuracySelect.SelectedEnum;
                accuracyGostInput.BacklashAccuracyTypePinion = BacklashAccuracyTypeSelectPinion.SelectedEnum;
                // An unchecked pinion lock means the user chose the backlash type. This is the
                // inverse of the mapping used in LoadInput.
                accuracyGostInput.UserBacklashAccuracyType = BacklashAccuracyTypeSelectPinion.LockState == CheckState.Unchecked;
                accuracyGostInput.BacklashAccuracyTypeWheel = BacklashAccuracyTypeSelectWheel.SelectedEnum;
                accuracyGostInput.BacklashAccuracyTypeSameAsPinion = BacklashAccuracyTypeSelectWheel.LockState == CheckState.Checked;
            }

            /// <summary>
            /// Applies calculated GOST data after a calculation. It reads the current control
            /// state, not bevelGear, so it depends on the controls already holding the input that
            /// LoadInput set.
            /// </summary>
            internal void LoadIntermediate(BevelGearPair bevelGear, BevelGearData gearData)
            {
                var accuracyData = gearData.AccuracyGradesGost;

                // Calculated backlash types are written only while the pinion lock is checked. The
                // wheel is updated only when both locks are checked, so a checked wheel lock has
                // no effect here while the pinion type is user-chosen.
                if (BacklashAccuracyTypeSelectPinion.LockState == CheckState.Checked)
                {
                    using (BacklashAccuracyTypeSelectPinion.SuppressEvents())
                        BacklashAccuracyTypeSelectPinion.SelectedEnum = accuracyData.BacklashAccuracyPinion;

                    if (BacklashAccuracyTypeSelectWheel.LockState == CheckState.Checked)
                    {
                        using (BacklashAccuracyTypeSelectWheel.SuppressEvents())
                        {
                            BacklashAccuracyTypeSelectWheel.SelectedEnum = accuracyData.BacklashAccuracyWheel;
                        }
                    }
                }

                // Read once, because both the grade block and the coupling block below depend on
                // it.
                var isLimitedRange = FilterRangeToggle.IsChecked.GetValueOrDefault();

                // Smoothness and contact selects are limited only in different-grade mode. They
                // are re-enabled in full first, so limits from an earlier call do not carry over
                // when filtering is off or the limits have widened. Kinematic selects are not
                // limited here.
                if (DifferentGradeToggle.IsChecked.GetValueOrDefault())
                {
                    SmoothnessPinionGradeSelect.SetEnabledAllItems();
                    SmoothnessWheelGradeSelect.SetEnabledAllItems();

                    ContactGradeSelect.SetEnabledAllItems();

                    if (isLimitedRange)
                    {
                        // Each limit object combines the select's item count, the general norm
                        // limits and the limits for one part. SetEnabledItems disables entries
                        // outside that range, and SetSelectValueInRange moves the current
                        // selection into it.
                        var disableSmoothLimitPinion = new AccuracySelectContorolDisableLimit(SmoothnessPinionGradeSelect.Items.Count,
                            accuracyData.SmoothRangeLimits.GeneralNormLimits, accuracyData.SmoothRangeLimits.CurrentLimitsPinion);
                        SmoothnessPinionGradeSelect.SetEnabledItems(disableSmoothLimitPinion);
                        // These calls are not inside SuppressEvents, so any SelectedItemChanged
                        // they raise still reaches OnSelectedItemChanged.
                        SmoothnessPinionGradeSelect.SetSelectValueInRange(disableSmoothLimitPinion);

                        var disableSmoothLimitWheel = new AccuracySelectContorolDisableLimit(SmoothnessWheelGradeSelect.Items.Count,
                            accuracyData.SmoothRangeLimits.GeneralNormLimits, accuracyData.SmoothRangeLimits.CurrentLimitsWheel);
                        SmoothnessWheelGradeSelect.SetEnabledItems(disableSmoothLimitWheel);
                        SmoothnessWheelGradeSelect.SetSelectValueInRange(disableSmoothLimitWheel);

                        // Contact limits come from CurrentLimitsGearing, a single range for the
                        // whole pair, not a pinion and wheel pair of ranges.
                        var disableContactLimit = new AccuracySelectContorolDisableLimit(ContactGradeSelect.Items.Count,
                            accuracyData.ContactRangeLimits.GeneralNormLimits, accuracyData.ContactRangeLimits.CurrentLimitsGearing);
                        ContactGradeSelect.SetEnabledItems(disableContactLimit);
                        // Only the contact selection change is suppressed here, so moving it into
                        // range does not trigger another input change.
                        using (ContactGradeSelect.SuppressEvents())
                            ContactGradeSelect.SetSelectValueInRange(disableContactLimit);
                    }
                }

                // Coupling accuracy is re-enabled and filtered whatever the different-grade toggle
                // says, because it is not part of the split-grade set.
                CouplingAccuracySelect.SetEnabledAllItems();

                if (isLimitedRange)
                {
                    var disableCouplingLimit = new AccuracySelectContorolDisableLimit(CouplingAccuracySelect.Items.Count,
                        accuracyData.CouplingRangeLimits.GeneralNormLimits, accuracyData.CouplingRangeLimits.CurrentLimitsGearing);
                    CouplingAccuracySelect.SetEnabledItems(disableCouplingLimit);
                    CouplingAccuracySelect.SetSelectValueInRange(disableCouplingLimit);
                }
            }
        }

        /// <summary>
        /// Lists the values from EnumItemUtils.GetBevelAccuracyStandards and uses each one's
        /// GetDescription as its display text.
        /// </summary>
        internal class BevelAccuracyStandardSelect : EnumSelectControl<BevelAccuracyStandard>
        {
            public BevelAccuracyStandardSelect()
                : base(it => it.GetDescription(), EnumItemUtils.GetBevelAccuracyStandards())
            {
                Label = Resources.IDS_BevelAccuracy_Standard;
            }
        }

        internal class AccuracyGradeSelect : EnumerableSelectControl
        {
            /// <summary>
            /// Enumerable.Range(4, 9) takes a start and a count, so the items are the grades 4
            /// through 12, not 4 through 9.
            /// </summary>
            public AccuracyGradeSelect() : base(Range(4, 9)) { }
        }

        private class CouplingAccuracySelect : EnumSelectControl<BevelCouplingAccuracyTypeGost1758>
        {
            /// <summary>
            /// Items are shown by their enum member name through ToString. The label is fixed here.
            /// </summary>
            public CouplingAccuracySelect() : base(it => it.ToString())
            {
                Label = Resources.IDS_BevelAccuracy_Gost_CouplingAccuracyType;
            }
        }


        private class BacklashAccuracyTypeSelect : EnumSelectControl<BevelBacklashAccuracyTypeGost1758>
        {
            /// <summary>
            /// No label is set here. Each instance gets its pinion or wheel label where
            /// AccuracyGostParams creates it.
            /// </summary>
            public BacklashAccuracyTypeSelect() : base(it => it.ToString()) { }
        }

        /// <summary>
        /// The ISO 17485 counterpart of AccuracyGostParams. It has pinion and wheel grades,
        /// single-flank typical values, a thickness input type and deviation coefficients, but no
        /// intermediate-data step.
        /// </summary>
        private class AccuracyIsoParams
        {
            /// <summary>
            /// Fallback grade stored when a grade select has no current value. 7 lies inside the 4
            /// to 12 item range of AccuracyGradeSelect.
            /// </summary>
            const int DefaultAccuracyGrade = 7;

            private readonly IControlsData _controlData;

            public GroupControl Parent { get; }

            public AccuracyGradeSelect PinionAccuracyGradeSelect { get; }
            public AccuracyGradeSelect WheelAccuracyGradeSelect { get; }
            public SingleFlankSelect SingleFlankValuesSelect { get; }

            public ThicknessInputTypeSelect ThicknessInputTypeSelect { get; }
            /// <summary>
            /// Not a control itself. Its CoeffGrid is what gets placed in the deviation frame, and
            /// it reports edits through OnInputChanged.
            /// </summary>
            public IsoDeviationCoefficients IsoDeviationCoefficients { get; }

            public ButtonControl StartAnalysisButton { get; }

            public AccuracyIsoParams(IControlsData controlData)
            {
                _controlData = controlData;

                Parent = new GroupControl() { Orientation = GroupControlOrientation.Vertical };

                PinionAccuracyGradeSelect = Parent.Add(new AccuracyGradeSelect() { Label = Resources.IDS_BevelAccuracy_Iso_GradePinion });
                WheelAccuracyGradeSelect = Parent.Add(new AccuracyGradeSelect() { Label = Resources.IDS_BevelAccuracy_Iso_GradeWheel, LockMode = ToolVisibility.Visible, LockBehavior = ControlLockBehavior.Checkbox });

                SingleFlankValuesSelect = Parent.Add(new SingleFlankSelect());

                // The thickness type select and the coefficient grid sit together in one framed
                // group. The grid is added through Children because it is an existing element, not
                // a control that the frame's Add call creates.
                var deviationGroup = Parent.Add(new FrameControl() { HeaderText = Resources.IDS_BevelAccuracy_Iso_Deviation });
                ThicknessInputTypeSelect = deviationGroup.Add(new ThicknessInputTypeSelect());
                IsoDeviationCoefficients = new IsoDeviationCoefficients();
                deviationGroup.Children.Add(IsoDeviationCoefficients.CoeffGrid);

                StartAnalysisButton = new ButtonControl { Text = Resources.IDS_BevelAccuracy_Iso_StartAnalysis };
                Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(StartAnalysisButton)).HorizontalAlignment = HorizontalAlignment.Middle;

                PinionAccuracyGradeSelect.SelectedItemChanged += OnSelectedItemChanged;
                WheelAccuracyGradeSelect.SelectedItemChanged += OnSelectedItemChanged;
                WheelAccuracyGradeSelect.LockedChanged += OnLockedChanged;
                SingleFlankValuesSelect.SelectedItemChanged += OnSelectedItemChanged;

                ThicknessInputTypeSelect.SelectedItemChanged += OnSelectedItemChanged;
                // Coefficient edits go to TriggerInputChanged just like selection changes.
                IsoDeviationCoefficients.OnInputChanged += OnInputChanged;
            }

            private void OnLockedChanged(object sender, LockedChangedEventArgs e)
            {
                _controlData.TriggerInputChanged();
            }

            private void OnInputChanged(object sender, EventArgs e)
            {
                _controlData.TriggerInputChanged();
            }

            private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
            {
                _controlData.TriggerInputChanged();
            }

            /// <summary>
            /// Mirrors the GOST LoadInput: visible only when tolerances are calculated and ISO
            /// 17485 is selected. Grade assignments are made under SuppressEvents.
            /// </summary>
            internal void LoadInput(BevelGearPair bevelGear)
            {
                // The ISO block also requires a tolerance calculation type other than Nominal, and is
                // shown only when ISO 17485 is the chosen standard.
                Parent.IsVisible = bevelGear.Parameters.GeometryCalcInput.ToleranceCalcType != ToleranceCalcType.Nominal
                    && bevelGear.Parameters.AccuracyInput.AccuracyStandard == BevelAccuracyStandard.Iso17485;

                var accuracyIsoInput = bevelGear.Parameters.AccuracyInput.AccuracyIsoInput;

                using (PinionAccuracyGradeSelect.SuppressEvents())
                    PinionAccuracyGradeSelect.Current = accuracyIsoInput.AccuracyGradePinion;

                using (WheelAccuracyGradeSelect.SuppressEvents())
                {
                    WheelAccuracyGradeSelect.Current = accuracyIsoInput.AccuracyGradeWheel;
                    // Checked means the wheel grade is the same as the pinion grade. An unchecked
                    // lock clears the hint with an empty string.
                    WheelAccuracyGradeSelect.LockState = accuracyIsoInput.AccuracyGradeSameAsPinion ? CheckState.Checked : CheckState.Unchecked;
                    WheelAccuracyGradeSelect.HintText = accuracyIsoInput.AccuracyGradeSameAsPinion ? Resources.IDS_BevelAccuracy_SameAsPinion : "";
                }

                // These three loads are made through each control's own Load method, outside any
                // SuppressEvents block in this method.
                SingleFlankValuesSelect.Load(accuracyIsoInput.SingleFlankTypicalValues);
                ThicknessInputTypeSelect.Load(accuracyIsoInput.ThicknessInputType);
                IsoDeviationCoefficients.Load(accuracyIsoInput);
            }

            /// <summary>
            /// Writes every ISO field from the controls, including the wheel grade while it is
            /// locked to the pinion. The deviation coefficients are saved last through their own
            /// Save.
            /// </summary>
            internal void SaveInput(BevelGearPair bevelGear)
            {
                var accuracyIsoInput = bevelGear.Parameters.AccuracyInput.AccuracyIsoInput;

                accuracyIsoInput.ThicknessInputType = ThicknessInputTypeSelect.SelectedEnum;
                // A null Current falls back to 7, the DefaultAccuracyGrade of this class.
                accuracyIsoInput.AccuracyGradePinion = PinionAccuracyGradeSelect.Current.GetValueOrDefault(DefaultAccuracyGrade);
                accuracyIsoInput.AccuracyGradeWheel = WheelAccuracyGradeSelect.Current.GetValueOrDefault(DefaultAccuracyGrade);
                accuracyIsoInput.AccuracyGradeSameAsPinion = WheelAccuracyGradeSelect.LockState == CheckState.Checked;
                accuracyIsoInput.SingleFlankTypicalValues = SingleFlankValuesSelect.SelectedEnum;
                IsoDeviationCoefficients.Save(accuracyIsoInput);
            }
        }

        private partial class IsoDeviationCoefficients : BaseCoefficientControls
        {
            /// <summary>
            /// Thickness limits are pairs with separate Pinion and Gear inputs. Each backlash limit
            /// is a single input for the whole gearing.
            /// </summary>
            public NumericControlPair MeanNormalThicknessMax { get; }
            public NumericControlPair MeanNormalThicknessMin { get; }
            public NumericInputControl MeanNormalBacklashMax { get; }
            public NumericInputControl MeanNormalBacklashMin { get; }
            public NumericInputControl OuterNormalBacklashMax { get; }
            public NumericInputControl OuterNormalBacklashMin { get; }

            public IsoDeviationCoefficients()
            {
                // Each entry is created from a constant in Constants.BevelAccuracyIsoDeviations,
                // with the same two false flags passed to AddPair or AddSingleParameter.
                MeanNormalThicknessMax = AddPair(Constants.BevelAccuracyIsoDeviations.MeanNormalThicknessMax, false, false);
                MeanNormalThicknessMin = AddPair(Constants.BevelAccuracyIsoDeviations.MeanNormalThicknessMin, false, false);
                // The single backlash inputs are passed through AddPositiveRange before they are
                // stored, and the thickness pairs are not.
                MeanNormalBacklashMax = AddPositiveRange(AddSingleParameter(Constants.BevelAccuracyIsoDeviations.MeanNormalBacklashMax, false, false));
                MeanNormalBacklashMin = AddPositiveRange(AddSingleParameter(Constants.BevelAccuracyIsoDeviations.MeanNormalBacklashMin, false, false));
                OuterNormalBacklashMax = AddPositiveRange(AddSingleParameter(Constants.BevelAccuracyIsoDeviations.OuterNormalBacklashMax, false, false));
                OuterNormalBacklashMin = AddPositiveRange(AddSingleParameter(Constants.BevelAccuracyIsoDeviations.OuterNormalBacklashMin, false, false));

                // The list names both sides of each thickness pair along with the four backlash
                // inputs, so all eight inputs accept variables.
                foreach (var control in new[] { MeanNormalThicknessMax.Pinion, MeanNormalThicknessMax.Gear, MeanNormalThicknessMin.Pinion, MeanNormalThicknessMin.Gear,
                    MeanNormalBacklashMax, MeanNormalBacklashMin, OuterNormalBacklashMax, OuterNormalBacklashMin })
                    control.AllowVariable = true;
            }
        }
    }
}
