/*
 * Variants of the slider-plus-field pair where the slider works on a base-10 logarithmic scale.
 * The slider holds log10 of the field's value, and Math.Pow(10, ...) turns a position back into a
 * value. On load, each UpdateData sets the slider range to the log of the value range with Step 1
 * and VisualStep 2 and sets the field range. It then refreshes the field from the parameter and,
 * on load, moves the slider to match. Two handlers keep the pair in step: slider moves set the
 * field, and field edits move the slider only while the value is within range.
 * SliderNumericLogGroup extends SliderNumericGroup, while SliderNumericLogGroupOld builds its own
 * two-column grid.
 */
using System;
using TFlex.Dialogs;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Its two UpdateData overloads have the same signatures as the base ones and hide them. A call
    /// through a SliderNumericGroup reference therefore runs the base linear version. The
    /// RealParameter overload is inherited unchanged.
    /// </summary>
    class SliderNumericLogGroup : SliderNumericGroup
    {
        public NumericInputControl ParameterValueLogNumeric { get; }

        public SliderNumericLogGroup(DialogEvents dialogEvents, string label = "") : base(dialogEvents, label)
        {
            // These handlers are added on top of the base constructor's LockedChanged handler, so
            // lock-driven slider visibility still applies.
            ParameterValueSlider.ValueChanged += OnSliderChangedValue;
            ParameterValueNumeric.ValueChanged += OnChangedValue;

            // The base constructor already subscribed the field with false, so this adds a second
            // subscription with true.
            dialogEvents.SubscribeToChanges(ParameterValueNumeric, true);

            ParameterValueSlider.LinkedInputControl = ParameterValueLogNumeric;
        }

        /// <summary>
        /// This overload also uses a log slider range. The slider position is derived only after the
        /// field is refreshed.
        /// </summary>
        public void UpdateData(bool isSaved, DoubleUnitParameter parameter, Range range)
        {
            // Диапазон может измениться только в диалоге!
            if (!isSaved)
            {
                // Example: values 0.1 to 1000 give a slider range of -1 to 3, and with Step 1 each
                // step is a factor of ten. Range.Min must be above zero, since Math.Log10 returns
                // negative infinity for zero and NaN for negative numbers.
                using (ParameterValueSlider.SuppressEvents())
                {
                    Range logRange = new Range(Math.Log10(range.Min), Math.Log10(range.Max));
                    ParameterValueSlider.Step = 1;
                    ParameterValueSlider.VisualStep = 2;
                    ParameterValueSlider.Range = logRange;
                }
                using (ParameterValueNumeric.SuppressEvents())
                {
                    ParameterValueNumeric.SetRange(range);
                }
            }
            ParameterValueNumeric.UpdateData(parameter, isSaved);
            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                {
                    // For example, a field value of 50 puts the slider near 1.699. Suppressing
                    // slider events keeps OnSliderChangedValue from writing the converted value
                    // back into the field.
                    ParameterValueSlider.Value = Math.Log10(ParameterValueNumeric.Value);
                }
            }
        }

        /// <summary>
        /// Clears the unit for plain numbers. On load, the field is always refreshed and the slider
        /// follows. On save, the field's UpdateData runs only while its value is within range.
        /// </summary>
        public void UpdateData(bool isSaved, DoubleParameter parameter, Range range)
        {
            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                {
                    Range logRange = new Range(Math.Log10(range.Min), Math.Log10(range.Max));
                    ParameterValueSlider.Step = 1;
                    ParameterValueSlider.VisualStep = 2;
                    ParameterValueSlider.Range = logRange;
                }
                using (ParameterValueNumeric.SuppressEvents())
                {
                    ParameterValueNumeric.SetRange(range);
                    ParameterValueNumeric.Unit = null;
                }
                ParameterValueNumeric.UpdateData(parameter, isSaved);
            }
            else if (ParameterValueNumeric.IsValueInRange)
                ParameterValueNumeric.UpdateData(parameter, isSaved);
                
            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                {
                    ParameterValueSlider.Value = Math.Log10(ParameterValueNumeric.Value);
                }
            }
        }

        public void OnSliderChangedValue(object sender, SliderControlValueChangedEventArgs e)
        {   
            // Inverse of the log mapping: position 2 gives 100, and position -1 gives 0.1.
            ParameterValueNumeric.Value = Math.Pow(10, ParameterValueSlider.Value);
        }
        public void OnChangedValue(object sender, ValueChangedEventArgs e)
        {
            // Values outside the field's range leave the slider where it was.
            if (ParameterValueNumeric.IsValueInRange)
                ParameterValueSlider.Value = Math.Log10(ParameterValueNumeric.Value);
        }
    }

    /// <summary>
    /// Standalone pair laid out in a one-row grid, with the slider in column 0 and the auto-width
    /// field in column 1. It has the same log mapping and handlers, but no lock or visibility
    /// handling and no label.
    /// </summary>
    class SliderNumericLogGroupOld
    {
        public GridControl Parent { get; }
        public SliderControl ParameterValueSlider { get; }
        public NumericInputControl ParameterValueNumeric { get; }
        public NumericInputControl ParameterValueLogNumeric { get; }

        public SliderNumericLogGroupOld(DialogEvents dialogEvents)
        {
            Parent = new GridControl { LabelPosition = LabelPosition.TopLeft, ColumnCount = 2, RowCount = 1 };
            ParameterValueSlider = new SliderControl();
            Parent.SetControl(0, 0, ParameterValueSlider);
            ParameterValueSlider.ValueChanged += OnSliderChangedValue;
            dialogEvents.SubscribeToChanges(ParameterValueSlider);

            ParameterValueNumeric = new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                MinWidth = 80,
                HasUpDown = true
            };
            Parent.SetControl(0, 1, ParameterValueNumeric);
            Parent.SetAutoWidth(1);
            ParameterValueNumeric.ValueChanged += OnChangedValue;
            // Unlike SliderNumericLogGroup, the field is subscribed only once, with true.
            dialogEvents.SubscribeToChanges(ParameterValueNumeric, true);

            ParameterValueSlider.LinkedInputControl = ParameterValueLogNumeric;
        }

        /// <summary>
        /// Same steps, in the same order, as the DoubleUnitParameter overload of
        /// SliderNumericLogGroup.
        /// </summary>
        public void UpdateData(bool isSaved, DoubleUnitParameter parameter, Range range)
        {
            // Диапазон может измениться только в диалоге!
            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                {
                    Range logRange = new Range(Math.Log10(range.Min), Math.Log10(range.Max));
                    ParameterValueSlider.Step = 1;
                    ParameterValueSlider.VisualStep = 2;
                    ParameterValueSlider.Range = logRange;
                }
                using (ParameterValueNumeric.SuppressEvents())
                {
                    ParameterValueNumeric.SetRange(range);
                }
            }
            ParameterValueNumeric.UpdateData(parameter, isSaved);
            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                {
                    ParameterValueSlider.Value = Math.Log10(ParameterValueNumeric.Value);
                }
            }
        }

        /// <summary>
        /// Same as the DoubleParameter overload of SliderNumericLogGroup: on save, the field is
        /// refreshed only while its value is in range.
        /// </summary>
        public void UpdateData(bool isSaved, DoubleParameter parameter, Range range)
        {
            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                {
                    Range logRange = new Range(Math.Log10(range.Min), Math.Log10(range.Max));
                    ParameterValueSlider.Step = 1;
                    ParameterValueSlider.VisualStep = 2;
                    ParameterValueSlider.Range = logRange;
                }
                using (ParameterValueNumeric.SuppressEvents())
                {
                    ParameterValueNumeric.SetRange(range);
                    ParameterValueNumeric.Unit = null;
                }
                ParameterValueNumeric.UpdateData(parameter, isSaved);
            }
            else if (ParameterValueNumeric.IsValueInRange)
                ParameterValueNumeric.UpdateData(parameter, isSaved);

            if (!isSaved)
            {
                using (ParameterValueSlider.SuppressEvents())
                {
                    ParameterValueSlider.Value = Math.Log10(ParameterValueNumeric.Value);
                }
            }
        }

        public void OnSliderChangedValue(object sender, SliderControlValueChangedEventArgs e)
        {   
            // A slider position p sets the field to 10 to the power p.
            ParameterValueNumeric.Value = Math.Pow(10, ParameterValueSlider.Value);
        }
        public void OnChangedValue(object sender, ValueChangedEventArgs e)
        {
            if (ParameterValueNumeric.IsValueInRange)
                ParameterValueSlider.Value = Math.Log10(ParameterValueNumeric.Value);
        }
    }
}
