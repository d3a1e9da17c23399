/*
 * Refills a selection list with one entry per available gauge, shown by its key name, and selects
 * the entry at the given index, with events suppressed throughout.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Dialogs;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class AvailableGaugeSelectControl : EnumerableSelectControl
    {
        internal void Load(IEnumerable<AvailableGauge> items, int selectedIndex)
        {
            using (SuppressEvents())
            {
                Items.Clear();
                foreach (var item in items)
                {
                    Items.Add(new SelectControlItem
                    {
                        Text = item.KeyName
                    });
                }
                if (selectedIndex == -1)
                {
                    selectedIndex = 0;
                }
                // An index of -1 becomes 0, an index past the end selects the first entry, and an
                // empty list leaves nothing selected.
                SelectControlItem selectControlItem = this.Items.Skip(selectedIndex).FirstOrDefault() ?? this.Items.FirstOrDefault();
                if (selectControlItem == null)
                    return;
                selectControlItem.Select();
            }
        }
    }
}
