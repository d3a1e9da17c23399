/*
 * Grid control for editing one tolerance in one of two ways. The first is by name: a read-only
 * text field with a value list and a chooser button. The second is by explicit upper and lower
 * values. Two toggles switch between the modes, and each one keeps the other in the opposite
 * state. A name is turned into deviations by VariableTolerance.GetDeviation, using NominalValue in
 * millimeters, and the result is raised through DialogEvents.TriggerInputChanged with
 * ToleranceSelectedArgs. UpdateData either loads the controls from a ParameterTolerances object or
 * saves them into it.
 */
using System;
using TFlex.ControlService;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{

    /// <summary>
    /// This carries the resolved tolerance field and its Max and Min deviations to the handlers of
    /// the dialog's input-changed event.
    /// </summary>
    internal class ToleranceSelectedArgs : EventArgs
    {
        internal ToleranceProperties Selected { get; }

        internal ToleranceSelectedArgs(ToleranceProperties selected)
        {
            Selected = selected;
        }
    }

    internal class ParameterToleranceControl
    {
        private readonly DialogEvents _dialogEvents;
        private readonly bool _canSelectFromList;
        internal GridControl Parent { get; }
        internal ToggleControl NameSelectToggle { get; }
        internal CompoundStringControl ToleranceNameStringControl { get; }
        public InputControlButton ChooseFromWindowButton { get; }
        internal NumericInputControl UpperValueNumeric { get; }
        internal NumericInputControl LowerValueNumeric { get; }
        internal ToggleControl UserUpperLowerToggle { get; }
        /// <summary>
        /// This is set from parameterTolerances.Nominal on each load, and every name lookup and the
        /// chooser window use it as the nominal size.
        /// </summary>
        internal double NominalValue { get; set; }

        public ParameterToleranceControl(string label, DialogEvents dialogEvents, bool canSelectFromList = true)
        {
            // Layout: column 0 holds the name toggle across both rows, and column 1 holds the name
            // field. Column 2 holds the values toggle, and column 3 holds the upper value in row 0
            // and the lower value in row 1.
            Parent = new GridControl("ToleranceGrid", 2, 4)
            {
                Label = label,
                LabelPosition = LabelPosition.Top,
            };
            _dialogEvents = dialogEvents;
            _canSelectFromList = canSelectFromList;
            NameSelectToggle = new ToggleControl()
            {
                IsVisible = _canSelectFromList
            };
            Parent.SetControl(0, 0, NameSelectToggle);
            Parent.SetRowSpan(0, 0, 2);
            Parent.SetAutoWidth(0);
            // Both toggles share OnToggleChecked, which keeps them opposite to each other.
            NameSelectToggle.CheckedChanged += OnToggleChecked;

            ToleranceNameStringControl = new CompoundStringControl()
            {
                IsVisible = _canSelectFromList,
                IsReadOnly = true,
                ValueListMode = ValueListMode.Editable,
            };
            ChooseFromWindowButton = new InputControlButton()
            {
                Icon = GeneralUtils.Utils.LoadIcon("Choice", 16, 16),
            };
            ToleranceNameStringControl.Buttons.Add(ChooseFromWindowButton);
            ChooseFromWindowButton.Clicked += OnChooseFromWindowButtonClicked;
            Parent.SetControl(0, 1, ToleranceNameStringControl);
            Parent.SetRowSpan(0, 1, 2);

            UserUpperLowerToggle = new ToggleControl();
            Parent.SetControl(0, 2, UserUpperLowerToggle);
            Parent.SetRowSpan(0, 2, 2);
            Parent.SetAutoWidth(2);
            UserUpperLowerToggle.CheckedChanged += OnToggleChecked;

            UpperValueNumeric = new NumericInputControl();
            Parent.SetControl(0, 3, UpperValueNumeric);
            LowerValueNumeric = new NumericInputControl();
            Parent.SetControl(1, 3, LowerValueNumeric);

            dialogEvents.SubscribeToChanges(UserUpperLowerToggle);
            dialogEvents.SubscribeToChanges(UpperValueNumeric, false);
            dialogEvents.SubscribeToChanges(LowerValueNumeric, false);
            // The name field is not subscribed to dialogEvents. Its edits reach the dialog only
            // through this handler, and only when the name resolves to a tolerance.
            ToleranceNameStringControl.TextChanged += OnToleranceNameStringControlTextChanged;
        }

        private void OnToleranceNameStringControlTextChanged(object sender, BaseEventArgs e)
        {
            FindToleranceByText();
        }

        /// <summary>
        /// An empty name raises nothing, and so does a name for which GetDeviation returns false.
        /// </summary>
        private void FindToleranceByText()
        {
            var s = ToleranceNameStringControl.Text;
            if (string.IsNullOrEmpty(s))
                return;
            double Min;
            double Max;
            if (VariableTolerance.GetDeviation(s, NominalValue, StandardUnits.Length.Millimeter, out Min, out Max))
            {
                var t = new ToleranceProperties()
                {
                    ToleranceField = s,
                    Max = Max,
                    Min = Min,
                };
                _dialogEvents.TriggerInputChanged(this, new ToleranceSelectedArgs(t));
            }
        }

        /// <summary>
        /// The text is set while the field's events are suppressed, so the TextChanged lookup does
        /// not run as well, and the change is raised once. Any exception thrown here is caught and
        /// discarded.
        /// </summary>
        private void OnChooseFromWindowButtonClicked(object sender, BaseEventArgs e)
        {
            try
            {
                if (PopupManager.ShowSelectToleranceWindow(NominalValue, StandardUnits.Length.Millimeter, out ToleranceProperties t))
                {
                    using (ToleranceNameStringControl.SuppressEvents())
                    {
                        ToleranceNameStringControl.Text = t.ToleranceField;
                    }
                    _dialogEvents.TriggerInputChanged(this, new ToleranceSelectedArgs(t));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The other toggle gets the opposite state: true gives false, and false gives true. A null
        /// state also gives false, because the comparison is with false. Turning on the name toggle
        /// resolves the current text again.
        /// </summary>
        private void OnToggleChecked(object sender, CheckedChangedEventArgs e)
        {
            if (!(sender is ToggleControl toggle))
                return;
            var otherToggle = toggle == NameSelectToggle ? UserUpperLowerToggle : NameSelectToggle;
            using (otherToggle.SuppressEvents())
                otherToggle.IsChecked = toggle.IsChecked == false;
            if (toggle == NameSelectToggle)
                FindToleranceByText();
        }

        internal void UpdateData(TFlex.Gears.Plugin.Key.ParameterTolerances parameterTolerances, bool isSaved)
        {
            if (isSaved)
            {
                if (_canSelectFromList)
                {
                    // The name is saved only when choosing from a list is allowed. The user-values
                    // flag is always saved.
                    parameterTolerances.Name = ToleranceNameStringControl.Text;
                }
                parameterTolerances.IsUserUpperLowerValues = UserUpperLowerToggle.IsChecked == true;
            }
            else
            {
                NominalValue = parameterTolerances.Nominal;
                NameSelectToggle.IsVisible = _canSelectFromList;
                ToleranceNameStringControl.IsVisible = _canSelectFromList;
                // Column 1 gets a width ratio of 1 when the name field is shown, and auto width
                // when it is hidden.
                if (_canSelectFromList)
                    Parent.WidthRatios[1] = 1;
                else
                    Parent.SetAutoWidth(1);
                var toUpperLowerValues = parameterTolerances.IsUserUpperLowerValues;
                LowerValueNumeric.IsEnabled = toUpperLowerValues;
                UpperValueNumeric.IsEnabled = toUpperLowerValues;
                using (UserUpperLowerToggle.SuppressEvents()) // изменение состояния чекбокса не будет вызывать обновление контрола в другом месте (2-n)
                    UserUpperLowerToggle.IsChecked = toUpperLowerValues;
                if (_canSelectFromList)
                {
                    using (ToleranceNameStringControl.SuppressEvents())
                    {
                        ToleranceNameStringControl.Text = parameterTolerances.Name;
                        ToleranceNameStringControl.ValueList.Clear();
                        if (parameterTolerances.AvailableTolerances.Count > 0)
                        {
                            foreach (var toleranceItem in parameterTolerances.AvailableTolerances)
                                ToleranceNameStringControl.ValueList.Add(new ValueListItem(toleranceItem));
                            // A separator is added after the tolerance names only when at least
                            // one name exists.
                            ToleranceNameStringControl.ValueList.Add(new ValueListItem(ValueListItemType.Separator));
                        }
                    }
                    // The name field can be edited only when user values are off, and the name
                    // toggle shows the same state.
                    ToleranceNameStringControl.IsEnabled = !toUpperLowerValues;
                    using (NameSelectToggle.SuppressEvents())
                        NameSelectToggle.IsChecked = !toUpperLowerValues;
                }
            }

            // On load, both values are always filled in. On save, they are written back only when
            // the user-values toggle is checked, so stored values are otherwise left unchanged.
            if (!isSaved || UserUpperLowerToggle.IsChecked == true)
            {
                LowerValueNumeric.UpdateData(parameterTolerances.LowerValue, isSaved);
                UpperValueNumeric.UpdateData(parameterTolerances.UpperValue, isSaved);
            }
        }
    }
}
