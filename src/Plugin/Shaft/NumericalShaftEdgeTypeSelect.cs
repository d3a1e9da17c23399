/*
 * Selector of the construction type for a tool-out, filled either with named DIN509 construction
 * types or with plain numbers. UpdateData saves SelectedIndex into
 * ToolOutInput.EdgeConstructionTypeIndex. When loading, it instead rebuilds the list through Init
 * and then picks the selection and shows or hides the selector.
 */
using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Shaft.ShaftNames;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Выбор типа для вала
    /// </summary>
    internal class NumericalShaftEdgeTypeSelect : EnumerableSelectControl
    {
        private void Init(int number, EdgeToolOutStandard std)
        {
            using (SuppressEvents())
            {
                Items.Clear();

                // For DIN509 the items are the DINConstructionType descriptions and number is
                // ignored; for any other standard they are the labels 1 to number, e.g. number 3
                // gives "1", "2", "3", and zero or less gives an empty list.
                if (std == EdgeToolOutStandard.DIN509)
                {
                    foreach (DINConstructionType type in (DINConstructionType[])Enum.GetValues(typeof(DINConstructionType)))
                        Items.Add(new SelectControlItem { Text = ShaftNames.GetDescription(type) ?? "" });

                    return;
                }

                for (int i = 0; i < number; i++)
                {
                    Items.Add(new SelectControlItem { Text = string.Format("{0}", i + 1) });
                }
            }
        }

        public void UpdateData(ToolOutInput input, bool isSaved)
        {
            using (SuppressEvents())
            {
                if (isSaved==true)
                {
                    input.EdgeConstructionTypeIndex = SelectedIndex;
                    return;
                }

                Init(input.NumberOfTypes(), input.Standard);

                // With no items the index becomes -1, and with one item it becomes 0; the result
                // is written back into the input and the selector is hidden.
                if (Items.Count == 0 || Items.Count == 1)
                {
                    SelectedIndex = Items.Count - 1;
                    input.EdgeConstructionTypeIndex = SelectedIndex;
                    IsVisible = false;
                    return;
                }

                // With several items and nothing selected yet, the first item is selected.
                if (Items.Any() && SelectedIndex == -1)
                {
                    SelectedItem = Items.First();
                    IsVisible = true;
                }

                if (Items.Any() == false)
                {
                    SelectedIndex = -1;
                    IsVisible = false;
                }

                // A stored index within the list overrides the defaults set above, and the selector ends
                // up visible.
                if (input.EdgeConstructionTypeIndex >= 0 && input.EdgeConstructionTypeIndex < Items.Count)
                    SelectedIndex = input.EdgeConstructionTypeIndex;
                IsVisible = true;
            }
        }

        public NumericalShaftEdgeTypeSelect()
        {
        }
    }
}
