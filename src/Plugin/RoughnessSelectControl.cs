using System.Globalization;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Значения шероховатости поверхности зубьев.
	/// </summary>
	internal class RoughnessSelectControl : SelectControl
	{
		public RoughnessSelectControl(StandardValuesLoader loader)
		{
			// Не триггерим OnParameterChanged, т.к. контрола еще нет и что вызывыать неизвестно.
			foreach (var roughness in loader.Roughness)
			{
				var item = new SelectControlItem
				{
					Text = Utils.ToString(roughness)
				};

				Items.Add(item);
				// If more than one value matches the default, the last match stays selected.
				if (Utils.DoublesAreEqual(roughness, loader.DefaultRoughness))
				{
					SelectedItem = item;
				}
			}

			// Falls back to the first item when nothing matched the default. An empty list leaves
			// nothing selected.
			if (SelectedIndex < 0 && Items.Count > 0)
			{
				SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Matches by formatted text, so the value must format exactly as the item did. Anything
		/// unmatched selects the first item. Events are suppressed so loading is not treated as
		/// user input.
		/// </summary>
		internal void LoadData(double roughness)
		{
			var str = Utils.ToString(roughness);
			using (SuppressEvents())
			{
				foreach (var item in Items)
				{
					if (item.Text.Equals(str))
					{
						SelectedItem = item;
						return;
					}
				}

				if (Items.Count > 0)
				{
					SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Returns 0.0 when nothing is selected or the text does not parse under the invariant
		/// culture.
		/// </summary>
		internal double GetRoughness()
		{
			// Если такой элемент отсутствует - пробуем конвертировать то, что есть
			return double.TryParse(SelectedItem?.Text ?? "", NumberStyles.Any, CultureInfo.InvariantCulture, out var roughness) ? roughness : 0.0;
		}
	}
}
