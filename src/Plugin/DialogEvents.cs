/*
 * Funnels events from many dialog control types into one InputChanged event, so a dialog can react
 * to any input change in a single handler. Each SubscribeToChanges overload hooks the events of
 * one control type and forwards the sender and event arguments. Some overloads filter first:
 * numeric value changes pass only while the field is unfocused, and object-select updates pass
 * only when an edit begins or objects are removed. Clicks on list buttons are wrapped in
 * SimpleListButtonArgs so handlers can tell which list and button fired.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal class DialogEvents : IControlsData
    {
        public event EventHandler InputChanged;

        public void UpdateAvailability()
        {
        }

        /// <summary>
        /// Lets code raise InputChanged directly, for example after changing a value in code, with
        /// empty arguments and an optional sender.
        /// </summary>
        public void TriggerInputChanged(object sender = null)
        {
            InputChanged?.Invoke(sender, EventArgs.Empty);
        }

        public void TriggerInputChanged(object sender, EventArgs args)
        {
            InputChanged?.Invoke(sender, args);
        }

        public void SubscribeToChanges(InputControlButton btn)
        {
            btn.Clicked += (sender, args) => InputChanged?.Invoke(sender, args);
        }
        public void SubscribeToChanges(CompoundStringControl cStringControl)
        {
            cStringControl.TextChanged += (sender, args) => InputChanged?.Invoke(sender, args);
        }
        /// <summary>
        /// Lock changes are forwarded only when the control's lock tool is enabled at subscription
        /// time; enabling it later does not add the handler.
        /// </summary>
        public void SubscribeToChanges(SelectControl selectControl)
        {
            selectControl.SelectedItemChanged += OnSelectedItemChanged;
            if (selectControl.LockMode == ToolVisibility.Enabled)
                selectControl.LockedChanged += (sender, args) => InputChanged?.Invoke(sender, args);
        }
        public void SubscribeToChanges(MaterialControl materialControl)
        {
            materialControl.MaterialSelected += OnMaterialSelected;
        }
        public void SubscribeToChanges(ButtonControl buttonControl)
        {
            buttonControl.Clicked += OnButtonControlClicked;
        }
        /// <summary>
        /// ObjectSelectControlButton clicks share the handler used for ButtonControl.
        /// </summary>
        public void SubscribeToChanges(ObjectSelectControlButton buttonControl)
        {
            buttonControl.Clicked += OnButtonControlClicked;
        }
        /// <summary>
        /// Makes a numeric field with the given label and up-down buttons, already subscribed to
        /// the changes; the caller places it in its panel.
        /// </summary>
        internal NumericInputControl AddNumeric(string label = "", bool valueChanged = false)
        {
            NumericInputControl control = new NumericInputControl() { Label = label, HasUpDown = true };
            SubscribeToChanges(control, valueChanged);
            return control;
        }
        /// <summary>
        /// ChangesApplied and lock changes are always forwarded. Raw value changes are forwarded
        /// only when valueChanged is true, which suits controls changed by the up-down buttons or
        /// by code rather than by typing.
        /// </summary>
        public void SubscribeToChanges(NumericInputControl numericInputControl, bool valueChanged = false)
        {
            if (valueChanged)
                numericInputControl.ValueChanged += NumericInputControlValueChanged;
            numericInputControl.ChangesApplied += OnNumericInputControlChangesApplied;
            numericInputControl.LockedChanged += OnNumericLockedChanged;
        }
        /// <summary>
        /// While the field has focus, value changes are ignored so typing does not fire once per
        /// keystroke; the finished edit arrives through ChangesApplied instead.
        /// </summary>
        private void NumericInputControlValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (sender is NumericInputControl nInput)
            {
                if (!nInput.IsFocused)
                    InputChanged?.Invoke(sender, e);
            }
        }
        private void OnNumericLockedChanged(object sender, LockedChangedEventArgs e)
        {
            InputChanged?.Invoke(sender, e);
        }
        private void OnButtonControlClicked(object sender, BaseEventArgs e)
        {
            InputChanged?.Invoke(sender, e);
        }
        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            InputChanged?.Invoke(sender, e);
        }

        private void OnNumericInputControlChangesApplied(object sender, BaseEventArgs e)
        {
            InputChanged?.Invoke(sender, e);
        }
        /// <summary>
        /// The material control's own arguments are replaced with EventArgs.Empty.
        /// </summary>
        private void OnMaterialSelected(object sender, EventArgs e)
        {
            InputChanged?.Invoke(sender, EventArgs.Empty);
        }
        public void SubscribeToChanges(SliderControl slider)
        {
            slider.ValueChanged += OnSliderValueChanged;
        }
        private void OnSliderValueChanged(object sender, SliderControlValueChangedEventArgs e)
        {
            InputChanged?.Invoke(sender, e);
        }
        /// <summary>
        /// Plain state refreshes are not forwarded; only the start of a new edit or a real removal
        /// of objects raises InputChanged.
        /// </summary>
        public void SubscribeToChanges(ObjectSelectControl control)
        {
            control.StateUpdated += (sender, args) =>
            {
                if (args.HasNewEditBegun || args.HasActuallyRemovedObjects())
                    InputChanged?.Invoke(sender, args);
            };
        }
        public void SubscribeToChanges(ToggleControl toggleControl)
        {
            toggleControl.CheckedChanged += (sender, args) => InputChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Only buttons already in the list at subscription time are hooked. For button clicks the
        /// sender is the list control rather than the button, and the arguments carry the list, the
        /// button and the original click arguments.
        /// </summary>
        public void SubscribeToChanges(SimpleListControl simpleListControl)
        {
            simpleListControl.SelectionChanged += (sender, args) => InputChanged?.Invoke(sender, args);
            foreach (var button in simpleListControl.Buttons)
            {
                button.Clicked += (sender, args) => InputChanged?.Invoke(simpleListControl, new SimpleListButtonArgs(simpleListControl, button, args));
            }
        }
        /// <summary>
        /// Unlike the other overloads, this hooks only lock changes and works for any BaseControl.
        /// </summary>
        internal void SubscribeToLockChanges(BaseControl control)
        {
            control.LockedChanged += (sender, args) => InputChanged?.Invoke(sender, args);
        }

        public void SubscribeToChanges(TabControl control)
        {
            control.SelectedTabChanged += (sender, args) => InputChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Event arguments for a list-button click. They let handlers switch on StandardButton,
        /// which is null for custom buttons.
        /// </summary>
        internal class SimpleListButtonArgs : EventArgs
        {
            public SimpleListControl Sender { get; }
            public ListControlButton Button { get; }
            public BaseEventArgs ClickArgs { get; }
            public ListControlStandardButton? StandardButton { get; }
            internal SimpleListButtonArgs(SimpleListControl sender, ListControlButton button, BaseEventArgs clickArgs)
            {
                Sender = sender;
                Button = button;
                ClickArgs = clickArgs;
                // Finds which standard button, if any, maps to the clicked one; null is returned
                // when none matches.
                StandardButton = ((ListControlStandardButton[])Enum.GetValues(typeof(ListControlStandardButton)))
                    .Where(it => Sender.Buttons.Contains(it) && Sender.Buttons[it] == Button)
                    .Select(it => (ListControlStandardButton?)it)
                    .FirstOrDefault();
            }
        }
    }
}
