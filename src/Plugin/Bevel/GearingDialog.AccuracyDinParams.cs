/*
 * Builds parts of the bevel gearing dialog's accuracy section: ISO deviation coefficients, two ISO
 * enum dropdowns and a row of DIN accuracy controls. Load methods copy model input into the
 * controls, either with events suppressed or through the controls' own Load helpers. Save methods
 * write the control values back into the same input objects. Every selection or lock change in the
 * DIN row calls TriggerInputChanged(null) on the shared IControlsData so that the dialog reacts to
 * the edit. For the ISO coefficients, the thickness input type decides which group of values stays
 * editable.
 */
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
    internal partial class GearingDialog : IControlsData
    {
        private partial class IsoDeviationCoefficients : BaseCoefficientControls
        {
            /// <summary>
            /// Each control is switched under SuppressEvents, so changing its state raises no input
            /// events. In read-only mode the lock is shown as Locked and forced to Checked. In
            /// editable mode the lock is only made Visible and its check state is left as it was.
            /// </summary>
            private static void MarkReadonly(IEnumerable<NumericInputControl> controls, bool isReadonly)
            {
                foreach (var control in controls)
                {
                    using (control.SuppressEvents())
                    {
                        control.IsReadOnly = isReadonly;
                        control.LockMode = isReadonly ? ToolVisibility.Locked : ToolVisibility.Visible;
                        if (isReadonly)
                        {
                            control.LockState = CheckState.Checked;
                        }
                    }
                }
            }

            public void Load(AccuracyIsoInput input)
            {
                // Only the group that matches ThicknessInputType stays editable. For example,
                // ByMeanNormalBacklash leaves the mean backlash pair editable and locks the
                // thickness and outer backlash groups. Read-only state is applied before the
                // values are loaded.
                MarkReadonly(new[] { MeanNormalThicknessMax.Pinion, MeanNormalThicknessMax.Gear, MeanNormalThicknessMin.Pinion, MeanNormalThicknessMin.Gear }, input.ThicknessInputType != BevelIsoAccuracyThicknessInputType.ByThickness);
                MarkReadonly(new[] { MeanNormalBacklashMax, MeanNormalBacklashMin }, input.ThicknessInputType != BevelIsoAccuracyThicknessInputType.ByMeanNormalBacklash);
                MarkReadonly(new[] { OuterNormalBacklashMax, OuterNormalBacklashMin }, input.ThicknessInputType != BevelIsoAccuracyThicknessInputType.ByOuterNormalBacklash);
                // The thickness rows hold a pinion and a gear value and load through their own
                // Load. Each backlash value is a single control and is set directly.
                MeanNormalThicknessMax.Load(input.MeanNormalThicknessMax);
                MeanNormalThicknessMin.Load(input.MeanNormalThicknessMin);
                MeanNormalBacklashMax.Set(input.MeanNormalBacklashMax, true);
                MeanNormalBacklashMin.Set(input.MeanNormalBacklashMin, true);
                OuterNormalBacklashMax.Set(input.OuterNormalBacklashMax, true);
                OuterNormalBacklashMin.Set(input.OuterNormalBacklashMin, true);
            }

            public void Save(AccuracyIsoInput input)
            {
                // All six values are written back, including those in locked groups.
                // UpdateParameter comes from BaseCoefficientControls.
                UpdateParameter(MeanNormalThicknessMax, input.MeanNormalThicknessMax);
                UpdateParameter(MeanNormalThicknessMin, input.MeanNormalThicknessMin);
                UpdateParameter(MeanNormalBacklashMax, input.MeanNormalBacklashMax);
                UpdateParameter(MeanNormalBacklashMin, input.MeanNormalBacklashMin);
                UpdateParameter(OuterNormalBacklashMax, input.OuterNormalBacklashMax);
                UpdateParameter(OuterNormalBacklashMin, input.OuterNormalBacklashMin);
            }
        }

        #region controls

        internal class SingleFlankSelect : EnumSelectControl<BevelAccuracyIsoSingleFlankTypicalValues>
        {
            public SingleFlankSelect() : base(iterator => iterator.GetDescription())
            {
                Label = Resources.IDS_BevelAccuracy_Iso_SingleFlankTypicalValues;
            }
        }

        internal class ThicknessInputTypeSelect : EnumSelectControl<BevelIsoAccuracyThicknessInputType>
        {
            public ThicknessInputTypeSelect() : base(iterator => iterator.GetDescription())
            {
                Label = Resources.IDS_BevelAccuracy_Iso_ThicknessType;
            }
        }

        /// <summary>
        /// Builds one horizontal row: pinion grade, wheel grade with a lock, the two DIN 3967
        /// series selectors and a centred start-analysis button. The constructor subscribes every
        /// selector to the shared input-changed trigger. The button gets no handler here and is
        /// exposed as internal for the owning dialog.
        /// </summary>
        internal class BaseAccuracyDinParams
        {
            private readonly IControlsData _controlData;

            public GroupControl Parent { get; }

            protected AccuracyGradeSelect PinionAccuracyGradeSelect { get; }

            protected AccuracyGradeSelect WheelAccuracyGradeSelect { get; }

            protected Din3967AbmassreicheSelect Din3967AbmassreicheSelect { get; }

            protected Din3967ToleranzereicheSelect Din3967ToleranzereicheSelect { get; }

            internal ButtonControl StartAnalysisButton { get; }

            /// <summary>
            /// Fallback grade that SaveInput stores when a grade select has no current value.
            /// </summary>
            protected const int DefaultAccuracyGrade = 7;

            protected BaseAccuracyDinParams(IControlsData controlData)
            {
                _controlData = controlData;
                Parent = new GroupControl { Orientation = GroupControlOrientation.Horizontal };

                PinionAccuracyGradeSelect = Parent.Add(new AccuracyGradeSelect { Label = Resources.IDS_BevelAccuracy_Din_GradePinion });
                // Only the wheel grade carries a lock. Its checked state is saved as "same as
                // pinion" in SaveInput.
                WheelAccuracyGradeSelect = Parent.Add(new AccuracyGradeSelect { Label = Resources.IDS_BevelAccuracy_Din_GradeWheel, LockMode = ToolVisibility.Visible, LockBehavior = ControlLockBehavior.AlterNextControlVisibility });
                Din3967AbmassreicheSelect = Parent.Add(new Din3967AbmassreicheSelect());
                Din3967ToleranzereicheSelect = Parent.Add(new Din3967ToleranzereicheSelect());
                
                StartAnalysisButton = new ButtonControl { Text = Resources.IDS_BevelAccuracy_Din_StartAnalysis };
                // The button sits in a compact grid so that it can be centred inside the
                // horizontal row.
                Parent.Add(TFlexUtils.GetCompactHorizontalGridControl(StartAnalysisButton)).HorizontalAlignment = HorizontalAlignment.Center;

                PinionAccuracyGradeSelect.SelectedItemChanged += OnSelectedItemChanged;
                WheelAccuracyGradeSelect.SelectedItemChanged += OnSelectedItemChanged;
                // Toggling the wheel lock counts as an input change, just like a new selection.
                WheelAccuracyGradeSelect.LockedChanged += OnLockedChanged;
                Din3967AbmassreicheSelect.SelectedItemChanged += OnSelectedItemChanged;
                Din3967ToleranzereicheSelect.SelectedItemChanged += OnSelectedItemChanged;
            }

            private void OnLockedChanged(object sender, LockedChangedEventArgs e)
            {
                // Passes null, so the change carries no specific source.
                _controlData.TriggerInputChanged(null);
            }

            private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
            {
                _controlData.TriggerInputChanged(null);
            }
        }

        /// <summary>
        /// Binds the DIN row to the AccuracyDinInput of a BevelGearPair. LoadInput fills the
        /// controls and SaveInput reads them back.
        /// </summary>
        private class AccuracyDinParamsBevel : BaseAccuracyDinParams
        {
            #region public void Load, save

            public AccuracyDinParamsBevel(IControlsData controlData) : base(controlData)
            {
                
            }

            public void LoadInput(BevelGearPair bevelGear)
            {
                // The row is shown only when tolerances are calculated (any type but Nominal) and the
                // accuracy standard is DIN 3965. It is still loaded while hidden.
                Parent.IsVisible = bevelGear.Parameters.GeometryCalcInput.ToleranceCalcType != ToleranceCalcType.Nominal
                    && bevelGear.Parameters.AccuracyInput.AccuracyStandard == BevelAccuracyStandard.Din3965;

                var dinInput = bevelGear.Parameters.AccuracyInput.AccuracyDinInput;

                // Each assignment runs under SuppressEvents, so loading does not reach
                // OnSelectedItemChanged and trigger an input change.
                using (PinionAccuracyGradeSelect.SuppressEvents())
                {
                    PinionAccuracyGradeSelect.Current = dinInput.AccuracyGradePinion;
                }

                using (WheelAccuracyGradeSelect.SuppressEvents())
                {
                    WheelAccuracyGradeSelect.Current = dinInput.AccuracyGradeWheel;
                    WheelAccuracyGradeSelect.LockState = dinInput.AccuracyGradeSameAsPinion ? CheckState.Checked : CheckState.Unchecked;
                    // The hint explains the locked state. It is cleared to an empty string when
                    // the lock is off.
                    WheelAccuracyGradeSelect.HintText = dinInput.AccuracyGradeSameAsPinion ? Resources.IDS_BevelAccuracy_SameAsPinion : "";
                }

                // This selector loads through its own Load instead of an assignment to Current.
                Din3967AbmassreicheSelect.Load(dinInput.Din3967Abmassreiche);

                using (Din3967ToleranzereicheSelect.SuppressEvents())
                {
                    Din3967ToleranzereicheSelect.Current = dinInput.Din3967Toleranzereiche;
                }
            }

            public void SaveInput(BevelGearPair bevelGear)
            {
                var dinInput = bevelGear.Parameters.AccuracyInput.AccuracyDinInput;

                // A null Current falls back to grade 7. The wheel grade is stored even when the
                // same-as-pinion lock is checked, because the flag is saved separately on the next
                // line.
                dinInput.AccuracyGradePinion = PinionAccuracyGradeSelect.Current ?? DefaultAccuracyGrade;
                dinInput.AccuracyGradeWheel = WheelAccuracyGradeSelect.Current ?? DefaultAccuracyGrade;
                dinInput.AccuracyGradeSameAsPinion = WheelAccuracyGradeSelect.LockState == CheckState.Checked;
                dinInput.Din3967Abmassreiche = Din3967AbmassreicheSelect.SelectedEnum;
                // The tolerance series falls back to 21 when the select has no current value.
                dinInput.Din3967Toleranzereiche = Din3967ToleranzereicheSelect.Current ?? 21;
            }
            #endregion
        }
        #endregion
    }
}
