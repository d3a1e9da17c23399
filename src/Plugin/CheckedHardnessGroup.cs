/*
 * Wraps a hardness number input and a unit selector behind one lock toggle. When the toggle is
 * locked, the unit selector is disabled; when it is unlocked, the number is cleared and the
 * default units come back. Every value edit, unit change, lock and unlock raises OnInputChanged
 * for the whole group. Set loads a stored parameter and its defaults with events suppressed, and
 * records the default units that a later unlock restores.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal class CheckedHardnessGroup : HardnessGroup
    {
        public event EventHandler OnInputChanged;

        /// <summary>
        /// Holds the units restored on unlock. It is assigned only in Set, so an unlock before the
        /// first Set call restores the enum's default value.
        /// </summary>
        private TypeHardnessUnit _defaultUnits;

        /// <summary>
        /// The group starts with the lock checked. Each subscribed event funnels into
        /// OnInputChanged except LockedChanged, which only refreshes the up/down buttons.
        /// </summary>
        public CheckedHardnessGroup()
        {
            NumericControl.MinWidth = 80;
            NumericControl.LockMode = ToolVisibility.LockVisible;
            NumericControl.LockBehavior = ControlLockBehavior.BetweenValueAndDefault;
            NumericControl.LockState = CheckState.Checked;
            NumericControl.ChangesApplied += (sender, args) => OnInputChanged?.Invoke(this, EventArgs.Empty);
            NumericControl.Unlocked += OnControlUnlocked;
            NumericControl.LockedChanged += OnLockedChanged;
            NumericControl.Locked += OnControlLocked;
            SelectControl.SelectedItemChanged += OnSelectedItemChanged;
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnControlLocked(object sender, BaseEventArgs e)
        {
            SelectControl.IsEnabled= false;
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnControlUnlocked(object sender, BaseEventArgs e)
        {
            // Events are suppressed so that clearing the value and resetting the units do not fire
            // their own change handlers. A single OnInputChanged is raised after the block.
            using (NumericControl.SuppressEvents())
            using (SelectControl.SuppressEvents())
            {
                NumericControl.ClearValue();
                SelectControl.SelectedEnum = _defaultUnits;
                SelectControl.IsEnabled = true;
            }
            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnLockedChanged(object sender, TFlex.Dialogs.LockedChangedEventArgs e)
        {
            using (NumericControl.SuppressEvents())
            {
                TFlexUtils.CheckUpDownButtons(NumericControl);
            }
        }

        internal void Set(DoubleDefaultParameter parameter, 
            TypeHardnessUnit units, double defaultValue, TypeHardnessUnit defaultUnits)
        {
            var numeric = NumericControl;
            using (numeric.SuppressEvents())
            using (SelectControl.SuppressEvents())
            {
                // The default is rounded to general precision before the control stores it.
                numeric.SetDefaultValue(defaultValue.RoundByGeneralPrecision());
                _defaultUnits = defaultUnits;
                if (parameter.UseValue)
                {
                    // The value is skipped while the input has focus, so a reload does not
                    // overwrite text the user is still typing.
                    if (!numeric.IsFocused)
                    {
                        numeric.SetValue(parameter.Value);
                    }
                    numeric.LockState = CheckState.Unchecked;
                    SelectControl.SelectedEnum = units;
                    SelectControl.IsEnabled = true;
                }
                else
                {
                    // When the parameter has no value of its own, the selector shows the default
                    // units and is disabled. The lock state is left as it is.
                    SelectControl.SelectedEnum = defaultUnits;
                    SelectControl.IsEnabled = false;
                }
            }
        }
    }
}
