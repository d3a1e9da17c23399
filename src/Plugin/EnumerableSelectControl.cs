/*
 * A drop-down list whose items are number strings, filled from ints or doubles and read back as an
 * int or a double. Fill rebuilds the items with events suppressed. It keeps the previous selection
 * when that text appears again and otherwise selects the first item. Other members select an item
 * by exact text without raising change events, and enable, disable or move the selection using the
 * two index ranges of a limits object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Контрол-выпадашка, элементы которого - числа
    /// </summary>
    internal class EnumerableSelectControl : SelectControl
    {
        /// <summary>
        /// Одиночное число, выбранное в контроле
        /// </summary>
        public int? Current
        {
            // Parses the selected text with the current culture, so it needs a selected item whose
            // text is an integer; text such as "2.5" from the double fill throws instead of giving
            // null.
            get => int.Parse(SelectedItem.Text);
            set
            {
                // A null value becomes an empty string; when no item text matches, FirstOrDefault
                // yields null and that null is assigned as the selection.
                string valToCompare = value.ToString();
                SelectControlItem item = Items.FirstOrDefault(i => i.Text == valToCompare);
                SelectedItem = item;
            }
        }

        /// <summary>
        /// Lets derived lists start empty and fill themselves later through Fill.
        /// </summary>
        protected EnumerableSelectControl()
        {
        }

        /// <summary>
        /// Одиночное число как нецелое в контроле
        /// </summary>
        internal double? CurrentAsDouble
        {
            get
            {
                // Uses the invariant culture, matching the double fill, so "0.5" parses on any
                // locale; no selection or unparsable text gives null.
                if (SelectedIndex != -1 && double.TryParse(SelectedItem.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
                {
                    return result;
                }
                return null;
            }
        }

        public EnumerableSelectControl(IEnumerable<double> items) => Fill(items);

        public EnumerableSelectControl(IEnumerable<int> items) => Fill(items);

        /// <summary>
        /// Invariant formatting keeps "." as the decimal separator, so CurrentAsDouble can read the
        /// text back.
        /// </summary>
        protected void Fill(IEnumerable<double> items) =>
            Fill(items.Select(i => i.ToString(CultureInfo.InvariantCulture)));

        protected void Fill(IEnumerable<int> items) => Fill(items.Select(i => i.ToString()));

        protected void Fill(IEnumerable<string> items)
        {
            // Clearing and refilling would otherwise raise selection-change events for every
            // intermediate state.
            using (SuppressEvents())
            {
                // The old text is kept before Clear. For example, with "1","2","3" and "2"
                // selected, a refill with "2","4" keeps "2", while a refill with "5","6" selects
                // "5".
                string selected = SelectedItem?.Text;
                Items.Clear();
                foreach (string item in items)
                {
                    Items.Add(new SelectControlItem { Text = item });
                }
                if (!string.IsNullOrEmpty(selected))
                {
                    SelectControlItem item = Items.Where(i => i.Text == selected).FirstOrDefault();
                    if (item != null)
                    {
                        SelectedItem = item;
                        return;
                    }
                }
                // This enumerates the source a second time; an empty source leaves nothing
                // selected.
                if (items.Any())
                {
                    SelectedItem = Items.First();
                }
            }
        }

        /// <summary>
        /// Selects the first item whose text matches by ordinal comparison and returns true; with
        /// no match it returns false and leaves the selection as it was.
        /// </summary>
        internal bool TrySetSelectedEnum(string newText)
        {
            foreach (SelectControlItem item in Items)
            {
                if (item.Text.Equals(newText))
                {
                    using (SuppressEvents())
                    {
                        // установка вот так позволит не стриггерить событие OnSelectionChange, которое вызывает рефериш всего диалога
                        SelectedItem = item;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Re-enables every item, undoing SetEnabledItems.
        /// </summary>
        internal void SetEnabledAllItems()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (i >= 0)
                {
                    Items.ElementAt(i).IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Запрет выбора определенных чисел из разных интервалов
        /// </summary>
        /// <param name="limits">Количества чтных/нечетных чисел</param>
        internal void SetEnabledItems(AccuracySelectContorolDisableLimit limits)
        {
            // Each range is half-open, [LowerLimit, UpperLimit), and negative indices are skipped;
            // UpperLimit must not exceed Items.Count or ElementAt throws. For example, a lower
            // range of 0..2 disables items 0 and 1.
            for (int i = limits.LowerCycleRange.LowerLimit; i < limits.LowerCycleRange.UpperLimit; i++)
            {
                if (i >= 0)
                {
                    Items.ElementAt(i).IsEnabled = false;
                }
            }
            // This method only disables, so items disabled by an earlier call stay disabled until
            // SetEnabledAllItems runs.
            for (int i = limits.UpperCycleRange.LowerLimit; i < limits.UpperCycleRange.UpperLimit; i++)
            {
                if (i >= 0)
                {
                    Items.ElementAt(i).IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Выбор значения из прикрепленного к СК интервала значений
        /// </summary>
        /// <param name="limits">Количества нечетных/нечетных значений</param>
        internal void SetSelectValueInRange(AccuracySelectContorolDisableLimit limits)
        {
            // A selection below the lower range's end, including -1, moves to UpperLimit, the
            // first index past that range. For example, with range 0..3, at least four items and
            // index 1 selected, the selection becomes 3.
            if (SelectedIndex < limits.LowerCycleRange.UpperLimit && Items.Count - 1 >= limits.LowerCycleRange.UpperLimit &&
                limits.LowerCycleRange.UpperLimit >= 0)
            {
                SelectedIndex = limits.LowerCycleRange.UpperLimit;
            }
            // A selection at or past the upper range's start moves to the index just before it.
            // For example, with range 7..10 and index 8 selected, the selection becomes 6. This
            // check runs after the lower one and can override its result.
            if (SelectedIndex >= limits.UpperCycleRange.LowerLimit && Items.Count - 1 >= limits.UpperCycleRange.LowerLimit - 1 &&
                limits.UpperCycleRange.LowerLimit >= 1)
            {
                SelectedIndex = limits.UpperCycleRange.LowerLimit - 1;
            }
        }
    }
}
