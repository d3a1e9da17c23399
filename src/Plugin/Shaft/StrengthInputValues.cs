/*
 * Serves as the shared base for the strength element panels. It owns the Parent group that derived
 * dialogs fill, the "used in calculation" and "visible on graph" toggles, and the gearing display
 * flag that derived constructors branch on. Derived UpdateData overrides call this UpdateData
 * first so the toggles are loaded before their own fields. TogglesClicked writes a clicked
 * toggle's state back to the selected element.
 */
using System.Collections.Generic;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Shaft
{
	internal abstract class StrengthInputValues
	{
		internal GroupControl Parent { get; } = new GroupControl();
		internal ToggleControl IsUsedInCalculation { get; } = new ToggleControl();
		internal ToggleControl IsVisibleOnGraph { get; } = new ToggleControl();
		/// <summary>
		/// Assigned in the constructor, so it is already set when a derived constructor body runs.
		/// </summary>
		protected bool _isGearingDisplayMode;

		public StrengthInputValues(DialogEvents dialogEvents, bool isGearingDisplayMode)
		{
			IsUsedInCalculation.Label = Resources.IDS_Shaft_Geometry_IsUsedInCalculation;
			IsVisibleOnGraph.Label = Resources.IDS_Shaft_Geometry_IsVisibleOnGraph;

			TFlexExtensions.SubscribeControlsToChanges(dialogEvents, new BaseControl[]
			{
				IsUsedInCalculation,
				IsVisibleOnGraph
			});

			_isGearingDisplayMode = isGearingDisplayMode;

			// In gearing display mode neither toggle is shown.
			IsUsedInCalculation.IsVisible = !_isGearingDisplayMode;
			IsVisibleOnGraph.IsVisible = !_isGearingDisplayMode;
		}

		internal virtual void UpdateData(ShaftDialogHandler handler)
		{
			StrengthInputElement input = handler.Input.Strength.SelectedElement;
			if (input == null)
				return;

			IsUsedInCalculation.Load(input.IsUsedInCalculation);
			IsVisibleOnGraph.Load(input.IsVisibleOnGraph);

			// The graph toggle can only be changed while the element is used in calculation.
			IsVisibleOnGraph.IsEnabled = input.IsUsedInCalculation;
		}

		/// <summary>
		/// Обновления исходных данных напрямую из исходного массива редуктора
		/// </summary>
		/// <param name="strengthElement">Элемент исходных данных на основании которого будет обновлятся диалог </param>
		/// <param name="isSaved">Флаг обновления данных</param>
		internal virtual void UpdateDataForGearing(StrengthInputElement strengthElement, bool isSaved)
		{
		}

		internal virtual void SetRanges(ShaftDialogHandler handler)
		{
		}

		/// <summary>
		/// Enables or disables every direct child of Parent at once.
		/// </summary>
		internal void IsEnable(bool isEnable)
		{
			ShaftUtils.IsControlsEnabled(isEnable, Parent.Children);
		}

		internal virtual void TogglesClicked(ShaftDialogHandler handler, ToggleControl toggle)
		{
			StrengthInputElement input = handler.Shaft.Input.Strength.SelectedElement;
			if (input == null)
				return;

			// An unset check state is stored as false.
			if (toggle == IsUsedInCalculation)
				input.IsUsedInCalculation = toggle.IsChecked.GetValueOrDefault();
			else if (toggle == IsVisibleOnGraph)
				input.IsVisibleOnGraph = toggle.IsChecked.GetValueOrDefault();
		}
	}
}
