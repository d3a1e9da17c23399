/*
 * Maps a two-state toggle onto two enum values given at construction. Checked reads as the second
 * value, and any other check state reads as the first.
 */
using System;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Mechanism
{
    class EnumToggleControl<T> : ToggleControl where T : Enum
    {
        T uncheckedValue, checkedValue;

        public T SelectedEnum
        {
            get => CheckState == CheckState.Checked ?
                    checkedValue : uncheckedValue;
            set
            {
                // Equals is used because == is not defined for a generic T. Assigning any value
                // other than the checked item unchecks the toggle, including a third enum member.
                if (value.Equals(checkedValue))
                    CheckState = CheckState.Checked;
                else CheckState = CheckState.Unchecked;
            }
        }

        public EnumToggleControl(T falseItem, T trueItem)
        {
            uncheckedValue = falseItem;
            checkedValue = trueItem;
        }
    }
}
