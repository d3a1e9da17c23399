/*
 * Pairs a millimetre numeric field with a linked slider and ties the slider's visibility to the
 * field's lock. The field starts locked and the slider hidden. Unlocking shows the slider while
 * the field is visible, whether the user does it through LockedChanged or a caller does it through
 * ChangeSliderVisibility. The three UpdateData overloads, one per parameter type, set the range
 * and steps only on load and then hand the parameter to the field.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// The constructor creates Parent but does not add the two controls to it.
    /// </summary>
    class SliderNumericGroup
    {
        public GroupControl Parent { get; }
        public SliderControl ParameterValueSlider { get; }
        public NumericInputControl ParameterValueNumeric { get; }

        public SliderNumericGroup(DialogEvents dialogEvents, string label = "")
        {
            Parent = new GroupControl();
            ParameterValueNumeric = new NumericInputControl
            {
                Label = label,
                Unit = StandardUnits.Length.Millimeter,
                MinWidth = 80,
                HasUpDown = true
            };
            ParameterValueSlider = new SliderControl();
            // Lock toggles are subscribed separately, so they reach the dialog as well as value
            // changes.
            dialogEvents.SubscribeToChanges(ParameterValueNumeric, false);
            dialogEvents.SubscribeToChanges(ParameterValueSlider);
            dialogEvents.SubscribeToLockChanges(ParameterValueNumeric);
            ParameterValueSlider.LinkedInputControl = ParameterValueNumeric;
            ParameterValueSlider.IsVisible = false;
            ParameterValueNumeric.LockBehavior = ControlLockBehavior.Sibling;
            ParameterValueNumeric.LockMode = ToolVisibility.Hide;
            // Starting locked matches the slider hidden above. From here on, the LockedChanged
            // handler keeps the two in step.
            ParameterValueNumeric.LockState = CheckState.Checked;
            ParameterValueNumeric.LockedChanged += ParameterValueNumeric_LockedChanged;
            ParameterValueNumeric.AllowVariable = false;
        }

        private void ParameterValueNumeric_LockedChanged(object sender, LockedChangedEventArgs e)
        {
            ChangeSliderVisibility();
        }

        /// <summary>
        /// Showing restores both controls and then lets ChangeSliderVisibility hide the slider
        /// again if the field is locked. Hiding hides both regardless of the lock.
        /// </summary>
        public void SetGroupVisibility(bool value)
        {
            if (value)
            {
                ParameterValueSlider.IsVisible = true;
                ParameterValueNumeric.IsVisible = true;
                ChangeSliderVisibility();
            }
            else
            {
                ParameterValueSlider.IsVisible = false;
                ParameterValueNumeric.IsVisible = false;
            }
        }

        /// <summary>
        /// Does nothing while the field is hidden, so a lock change cannot make the slider of a
        /// hidden group reappear.
        /// </summary>
        public void ChangeSliderVisibility()
        {
            if (ParameterValueNumeric.IsVisible)
                ParameterValueSlider.IsVisible = ParameterValueNumeric.LockState == CheckState.Unchecked;
        }

        /// <summary>
        /// Range and steps are set only on load. Step is a tenth and VisualStep a fifth of the
        /// range width: for 0.5 to 2.5, the width is 2, so Step is 0.2 and VisualStep 0.4. Equal
        /// bounds give zero steps. On save, only the field's UpdateData runs, with isSaved true.
        /// </summary>
        public void UpdateData(bool isSaved, DoubleUnitParameter parameter, Range range)
        {
            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                {
                    double length = range.Max - range.Min;
                    ParameterValueSlider.Step = length / 10;
                    ParameterValueSlider.VisualStep = length / 5;
                    ParameterValueSlider.Range = range;
                }
                using (ParameterValueNumeric.SuppressEvents())
                    using (ParameterValueSlider.SuppressEvents())
                    {
                        ParameterValueNumeric.SetRange(range);
                    }
            }
            ParameterValueNumeric.UpdateData(parameter, isSaved);
        }

        /// <summary>
        /// Unlike the other overloads, this one checks before SetRange whether the field's value
        /// differs from OriginalValue and passes that result to SetRange. Afterwards it puts
        /// OriginalValue back if the two differ. With double.Epsilon as the tolerance, the
        /// comparisons are practically exact. The final field update runs with events from both
        /// controls suppressed.
        /// </summary>
        public void UpdateData(bool isSaved, RealParameter parameter, Range range)
        {
            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                using (ParameterValueNumeric.SuppressEvents())
                {
                    double length = range.Max - range.Min;
                    ParameterValueSlider.Step = length / 10;
                    ParameterValueSlider.VisualStep = length / 5;
                    ParameterValueSlider.Range = range;
                }
                using (ParameterValueNumeric.SuppressEvents())
                using (ParameterValueSlider.SuppressEvents())
                {
                    bool resetValue = !Utilities.DoublesAreEqual(ParameterValueNumeric.OriginalValue, ParameterValueNumeric.Value, double.Epsilon);
                    ParameterValueNumeric.SetRange(range, resetValue);
                    if (!Utilities.DoublesAreEqual(ParameterValueNumeric.OriginalValue, ParameterValueNumeric.Value, double.Epsilon))
                        ParameterValueNumeric.Value = ParameterValueNumeric.OriginalValue;
                }
            }
            using (ParameterValueNumeric.SuppressEvents())
            using (ParameterValueSlider.SuppressEvents())
            {
                ParameterValueNumeric.UpdateData(parameter, isSaved, true);
            }
        }

        /// <summary>
        /// Same as the length overload, except that Unit is cleared on load so the value is shown
        /// without millimetres.
        /// </summary>
        public void UpdateData(bool isSaved, DoubleParameter parameter, Range range)
        {
            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                {
                    double length = range.Max - range.Min;
                    ParameterValueSlider.Step = length / 10;
                    ParameterValueSlider.VisualStep = length / 5;
                    ParameterValueSlider.Range = range;
                }
                using (ParameterValueNumeric.SuppressEvents())
                using (ParameterValueSlider.SuppressEvents())
                {
                    ParameterValueNumeric.SetRange(range);
                    ParameterValueNumeric.Unit = null;
                }
            }
            ParameterValueNumeric.UpdateData(parameter, isSaved);
        }
    }
}
