/*
 * Ties each enum value to one item of a select control through a dictionary, so callers read and
 * set the selection as an enum instead of an index. Items are added one at a time, and the first
 * one added becomes selected because SelectedIndex is still -1 at that point. Enabling, hiding and
 * Load run inside SuppressEvents, so moving the selection off a disabled or hidden item, or
 * loading a value, raises no change event. The Setup methods fix the display mode. The index-range
 * methods disable a band of items at each end of the list and move the selection to the nearest
 * index between those bands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
	internal class EnumSelectControl<T> : SelectControl
		where T : Enum
	{
		/// <summary>
		/// Enum value to item, one to one; Dictionary.Add throws on a repeated enum value, so each
		/// value can be added only once.
		/// </summary>
		protected readonly Dictionary<T, SelectControlItem> enumPairs;

		public T SelectedEnum
		{
			get
			{
				// Linear search by item reference; when nothing is selected or the item is not
				// mapped, FirstOrDefault yields default(T), the enum's zero value.
				return enumPairs
					.Where(pair => pair.Value == SelectedItem)
					.Select(pair => pair.Key)
					.FirstOrDefault();
			}

			set
			{
				// The dictionary indexer throws KeyNotFoundException for a value that was never
				// added.
				SelectedItem = enumPairs[value];
			}
		}

		public EnumSelectControl()
		{
			enumPairs = new Dictionary<T, SelectControlItem>();
		}

		public EnumSelectControl(Func<T, string> nameOfEnum, IEnumerable<T> values)
		{
			enumPairs = new Dictionary<T, SelectControlItem>();

			foreach (var value in values)
			{
				AddItem(value, nameOfEnum(value));
			}
		}

		public EnumSelectControl(Func<T, string> nameOfEnum)
		{
			enumPairs = new Dictionary<T, SelectControlItem>();

			// Adds items in the order Enum.GetValues returns, so the first value in that order
			// starts selected.
			foreach (T value in Enum.GetValues(typeof(T)))
			{
				AddItem(value, nameOfEnum(value));
			}
		}

		public T GetEnumByItem(SelectControlItem item)
		{
			return enumPairs
				.Where(pair => pair.Value == item)
				.Select(pair => pair.Key)
				.FirstOrDefault();
		}

		public void AddItem(T enumItem, string label)
		{
			AddItem(enumItem, label, "");
		}

		public void AddItem(T enumItem, string label, string hint)
		{
			SelectControlItem item = new SelectControlItem
			{
				Text = label,
				HintText = hint
			};

			Items.Add(item);
			enumPairs.Add(enumItem, item);

			// Only the first item added gets selected, because after that SelectedIndex is no
			// longer -1.
			if (SelectedIndex == -1)
			{
				SelectedItem = item;
			}
		}

		public void SetEnumItemEnabled(T enumItem, bool enabled)
		{
			using (SuppressEvents())
			{
				enumPairs[enumItem].IsEnabled = enabled;

				// When the selected item is disabled, the selection moves to the first other
				// enabled entry the dictionary enumerates; if there is none, the selection stays
				// where it is.
				if (SelectedEnum.Equals(enumItem) && !enabled)
				{
					foreach (var pair in enumPairs)
					{
						if (!pair.Key.Equals(enumItem) && pair.Value.IsEnabled)
						{
							SelectedEnum = pair.Key;
							return;
						}
					}
				}
			}
		}

		public void SetEnumItemVisible(T enumItem, bool visible)
		{
			using (SuppressEvents())
			{
				enumPairs[enumItem].IsVisible = visible;

				if (SelectedEnum.Equals(enumItem) && !visible)
				{
					foreach (var pair in enumPairs)
					{
						if (!pair.Key.Equals(enumItem) && pair.Value.IsVisible)
						{
							SelectedEnum = pair.Key;
							return;
						}
					}
				}
			}
		}

		public void AddIconItem(T enumItem, Icon icon, string hint)
		{
			SelectControlItem item = new SelectControlItem
			{
				Text = hint
			};
			item.Icon = icon;

			Items.Add(item);
			enumPairs.Add(enumItem, item);

			if (SelectedIndex == -1)
			{
				SelectedItem = item;
			}
		}

		public void AddIconItem(T enumItem, string iconName, string hint, bool isSvg = false, int squareSize = 16)
		{
			SelectControlItem item = new SelectControlItem
			{
				Text = hint
			};

			if (isSvg)
			{
				var size = new System.Drawing.Size
				{
					Width = squareSize,
					Height = squareSize,
				};

				// SVG icons are rendered at a square size, 16 by 16 by default.
				item.Icon = Icon.CreateByImagePath(Utils.GetSvgIcon(iconName, size));
			}
			else
			{
				item.Icon = Utils.LoadIcon(iconName);
			}

			Items.Add(item);
			enumPairs.Add(enumItem, item);

			if (SelectedIndex == -1)
			{
				SelectedItem = item;
			}
		}

		public void SetupIconOnlyMode()
		{
			// Leaves the wrap modes allowed, unlike SetupToolBarOnlyMode.
			Mode = SelectControlMode.ToolBar;
			AllowComboBoxMode = false;
			AllowListBoxMode = false;
			AllowRadioButtonMode = false;
		}

		public void SetupWrapToolBarOnlyMode()
		{
			Mode = SelectControlMode.WrapToolBar;
			AllowComboBoxMode = false;
			AllowListBoxMode = false;
			AllowRadioButtonMode = false;
			AllowWrapRadioButtonMode = false;
			// Disallows plain toolbar mode as well, so only the wrapping toolbar remains.
			AllowToolBarMode = false;
		}

		public void SetupToolBarOnlyMode()
		{
			Mode = SelectControlMode.ToolBar;
			AllowComboBoxMode = false;
			AllowListBoxMode = false;
			AllowRadioButtonMode = false;
			AllowWrapRadioButtonMode = false;
			AllowWrapToolBarMode = false;
		}

		internal virtual void Load(T selectedValue)
		{
			using (SuppressEvents())
			{
				SelectedEnum = selectedValue;
			}
		}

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

		internal void SetEnabledItems(AccuracySelectContorolDisableLimit limits)
		{
			// Each range is half-open, from LowerLimit up to but not including UpperLimit, and
			// negative indices are skipped.
			for (int i = limits.LowerCycleRange.LowerLimit; i < limits.LowerCycleRange.UpperLimit; i++)
			{
				if (i >= 0)
				{
					Items.ElementAt(i).IsEnabled = false;
				}
			}

			for (int i = limits.UpperCycleRange.LowerLimit; i < limits.UpperCycleRange.UpperLimit; i++)
			{
				if (i >= 0)
				{
					Items.ElementAt(i).IsEnabled = false;
				}
			}
		}

		internal void SetSelectValueInRange(AccuracySelectContorolDisableLimit limits)
		{
            // Example: ten items, lower range [0, 2) and upper range [8, 10). A selection at index
            // 1 moves to 2, and a selection at index 9 moves to 7, the last index below the upper
            // band.
            if (SelectedIndex < limits.LowerCycleRange.UpperLimit 
                && Items.Count - 1 >= limits.LowerCycleRange.UpperLimit 
                && limits.LowerCycleRange.UpperLimit >= 0)
            {
                SelectedIndex = limits.LowerCycleRange.UpperLimit;
            }

            if (SelectedIndex >= limits.UpperCycleRange.LowerLimit 
                && Items.Count - 1 >= limits.UpperCycleRange.LowerLimit - 1 
                && limits.UpperCycleRange.LowerLimit >= 1)
            {
                SelectedIndex = limits.UpperCycleRange.LowerLimit - 1;
            }
		}

		internal T UpdateData(T enumInDataModel, bool isSaved)
		{
			// When isSaved is false, the model value is loaded without events. Either way, the
			// current selection is returned.
			if (!isSaved)
			{
				Load(enumInDataModel);
			}

			return SelectedEnum;
		}
	}
}
