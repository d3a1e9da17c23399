// Stand-in for the CAD host's dialog API (TFlex.Dialogs): number, text, check box, slider, button and static controls.
// Nothing is drawn: each control keeps its state and raises its events; methods named "User..." or
// "PerformClick" let a run act as a user would.
using System;
using System.Collections.Generic;
using System.Globalization;
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Dialogs
{
    /// <summary>A number field with unit, range, default value, proposed values and lock toggle.</summary>
    public class NumericInputControl : BaseControl
    {
        private double _value;
        private double? _defaultValue;
        private Range _range = Range.AnyRealValue;


        /// <summary>The value; a change raises <see cref="ValueChanged"/>.</summary>
        public double Value
        {
            get => _value;
            set
            {
                double old = _value;
                _value = value;
                if (!old.Equals(value))
                    Raise(ValueChanged, new ValueChangedEventArgs(old, value));
            }
        }

        /// <summary>The value the control had when the current edit began.</summary>
        public double OriginalValue { get; private set; }

        public Variable Variable { get; set; }
        public Unit Unit { get; set; }
        public Unit DefaultUnit { get; private set; }
        public bool AllowVariable { get; set; }
        public bool IsIntegral { get; set; }
        public bool HasUpDown { get; set; } = true;
        public double Precision { get; set; }
        public bool IsValid { get; set; } = true;
        public bool IsManyValues { get; set; }
        public string ManyValuesText { get; set; }

        public double DefaultValue
        {
            get => _defaultValue ?? 0;
            set => _defaultValue = value;
        }

        public void SetDefaultValue(double value, Unit unit = null)
        {
            _defaultValue = value;
            DefaultUnit = unit;
        }

        public void ClearDefaultValue()
        {
            _defaultValue = null;
            DefaultUnit = null;
        }

        /// <summary>Drops the entered value: the control goes back to its default value (0 without one) and loses its variable.</summary>
        public void ClearValue()
        {
            Variable = null;
            double value = _defaultValue ?? 0;
            if (_defaultValue.HasValue && DefaultUnit != null && Unit != null && DefaultUnit.Category == Unit.Category)
                value = DefaultUnit.ConvertTo(Unit, value);
            Value = value;
        }

        public void SetValue(double value)
        {
            Value = value;
        }

        /// <summary>Sets the value together with its variable (null for none) and unit.</summary>
        public void SetValue(double value, Variable variable, Unit unit)
        {
            Unit = unit;
            Variable = variable;
            Value = value;
        }

        public Range Range
        {
            get => _range;
            set => _range = value;
        }

        public double Min
        {
            get => _range.Min;
            set => _range = new Range(value, _range.Max);
        }

        public double Max
        {
            get => _range.Max;
            set => _range = new Range(_range.Min, value);
        }

        public void SetRange(double min, double max) => Range = new Range(min, max);

        public void SetRange(Range range) => Range = range;

        /// <summary>Sets the range; with <paramref name="setValue"/> a value outside it is moved to the nearest end, otherwise the value is left as it is.</summary>
        public void SetRange(Range range, bool setValue)
        {
            Range = range;
            if (setValue && !IsValueInRange)
                Value = Math.Min(range.Max, Math.Max(range.Min, _value));
        }

        public void SetMin(double min) => Min = min;

        public void SetMax(double max) => Max = max;

        public bool IsValueInRange => _range.Contains(_value);

        public List<ValueListItem> ValueList { get; } = new List<ValueListItem>();
        public ValueListMode ValueListMode { get; set; }
        public List<InputControlButton> Buttons { get; } = new List<InputControlButton>();

        /// <summary>Raised on every change of <see cref="Value"/>.</summary>
        public event EventHandler<ValueChangedEventArgs> ValueChanged;
        /// <summary>Raised when the user commits an edit.</summary>
        public event EventHandler<BaseEventArgs> ChangesApplied;
        /// <summary>Raised when the lock toggle gets checked.</summary>
        public event EventHandler<BaseEventArgs> Locked;
        /// <summary>Raised when the lock toggle gets unchecked.</summary>
        public event EventHandler<BaseEventArgs> Unlocked;
        public event EventHandler<BaseEventArgs> FocusChanged;

        protected override void OnLockedChanged(CheckState state)
        {
            base.OnLockedChanged(state);
            Raise(state == CheckState.Checked ? Locked : Unlocked, new BaseEventArgs());
        }

        /// <summary>Acts as a user typing <paramref name="value"/> and committing it (focus in, value, changes applied, focus out).</summary>
        public void UserInput(double value)
        {
            OriginalValue = _value;
            IsFocused = true;
            Raise(FocusChanged, new BaseEventArgs());
            Value = value;
            IsFocused = false;
            Raise(FocusChanged, new BaseEventArgs());
            Raise(ChangesApplied, new BaseEventArgs());
        }

        public override string ToString() => base.ToString() + " = " + _value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>An entry of the list of proposed values of an input control (a value, a separator or a divider).</summary>
    public class ValueListItem
    {
        public ValueListItem(string text)
        {
            Text = text;
        }

        public ValueListItem(double value) : this(value.ToString(CultureInfo.InvariantCulture))
        {
        }

        public ValueListItem(ValueListItemType type)
        {
            Type = type;
        }

        public string Text { get; set; }
        public ValueListItemType? Type { get; }

        public override string ToString() => Text ?? Type?.ToString();
    }

    /// <summary>A small button inside an input control.</summary>
    public class InputControlButton
    {
        public Icon Icon { get; set; }
        public string ToolTip { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool IsVisible { get; set; } = true;

        public event EventHandler<BaseEventArgs> Clicked;

        /// <summary>Acts as a user pressing the button (nothing happens while it is disabled or hidden).</summary>
        public void PerformClick()
        {
            if (IsEnabled && IsVisible)
                Clicked?.Invoke(this, new BaseEventArgs());
        }
    }

    /// <summary>A text field with proposed values and buttons.</summary>
    public class CompoundStringControl : BaseControl
    {
        private string _text = string.Empty;


        /// <summary>The text; a change raises <see cref="TextChanged"/>.</summary>
        public string Text
        {
            get => _text;
            set
            {
                value = value ?? string.Empty;
                if (_text == value)
                    return;
                _text = value;
                Raise(TextChanged, new BaseEventArgs());
            }
        }

        public string PlaceholderText { get; set; }
        public List<ValueListItem> ValueList { get; } = new List<ValueListItem>();
        public ValueListMode ValueListMode { get; set; }
        public List<InputControlButton> Buttons { get; } = new List<InputControlButton>();

        public event EventHandler<BaseEventArgs> TextChanged;

        /// <summary>Acts as a user typing <paramref name="text"/>.</summary>
        public void UserInput(string text) => Text = text;
    }

    /// <summary>A check box (or toggle button).</summary>
    public class ToggleControl : BaseControl
    {
        private CheckState _checkState;


        public string Text { get; set; }
        public ToggleControlType Type { get; set; }
        public Icon Icon { get; set; }

        /// <summary>The state; a change raises <see cref="CheckedChanged"/> (and <see cref="Checked"/> when it becomes checked).</summary>
        public CheckState CheckState
        {
            get => _checkState;
            set
            {
                if (_checkState == value)
                    return;
                _checkState = value;
                Raise(CheckedChanged, new CheckedChangedEventArgs(value));
                if (value == CheckState.Checked)
                    Raise(Checked, new BaseEventArgs());
            }
        }

        public bool? IsChecked
        {
            get => _checkState == CheckState.Checked;
            set => CheckState = value == true ? CheckState.Checked : CheckState.Unchecked;
        }

        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;
        public event EventHandler<BaseEventArgs> Checked;

        /// <summary>Acts as a user clicking the check box.</summary>
        public void UserToggle()
        {
            if (IsEnabled && IsVisible && !IsReadOnly)
                IsChecked = IsChecked != true;
        }
    }

    /// <summary>A slider, optionally linked to a number field.</summary>
    public class SliderControl : BaseControl
    {
        private double _value;


        /// <summary>The value; a change raises <see cref="ValueChanged"/>.</summary>
        public double Value
        {
            get => _value;
            set
            {
                if (_value.Equals(value))
                    return;
                _value = value;
                Raise(ValueChanged, new SliderControlValueChangedEventArgs(value));
            }
        }

        public Range Range { get; set; } = new Range(0, 100);
        public double Step { get; set; } = 1;
        public double VisualStep { get; set; } = 1;
        public NumericInputControl LinkedInputControl { get; set; }

        public event EventHandler<SliderControlValueChangedEventArgs> ValueChanged;

        /// <summary>Acts as a user moving the slider to <paramref name="value"/> (kept inside the range).</summary>
        public void UserInput(double value) => Value = Math.Min(Range.Max, Math.Max(Range.Min, value));
    }

    /// <summary>A label with a read-only text.</summary>
    public class StaticTextControl : BaseControl
    {
        public StaticTextControl() { }

        public StaticTextControl(string name)
        {
            Name = name;
        }

        public StaticTextControl(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Text { get; set; }
        public HorizontalAlignment TextAlignment { get; set; }
        public Icon Icon { get; set; }
    }

    /// <summary>A push button.</summary>
    public class ButtonControl : BaseControl
    {

        public string Text { get; set; }
        public Icon Icon { get; set; }

        public event EventHandler<BaseEventArgs> Clicked;

        /// <summary>Acts as a user pressing the button (nothing happens while it is disabled or hidden).</summary>
        public void PerformClick()
        {
            if (IsEnabled && IsVisible)
                Raise(Clicked, new BaseEventArgs());
        }
    }

    /// <summary>A horizontal line between controls.</summary>
    public class SeparatorControl : BaseControl
    {
    }

    /// <summary>A control that hosts a Windows Forms or WPF element.</summary>
    public class NativeControl : BaseControl
    {

        public object Window { get; set; }
    }

    /// <summary>Wraps a Windows Forms control for a <see cref="NativeControl"/>.</summary>
    public class WinFormsWindow
    {
        public WinFormsWindow(System.Windows.Forms.Control control)
        {
            Control = control;
        }

        public System.Windows.Forms.Control Control { get; }
    }

    /// <summary>Wraps a WPF element for a <see cref="NativeControl"/>.</summary>
    public class WPFWindow
    {
        public WPFWindow(System.Windows.UIElement element)
        {
            Element = element;
        }

        public System.Windows.UIElement Element { get; }
    }
}
