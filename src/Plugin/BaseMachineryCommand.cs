/*
 * Manages the selection filter panel for gear commands: which object types show a filter button,
 * whether each is pressed, and a custom toggle button that stands in for the Item type. Each
 * command's constructor builds a shared static SelectionFilterState, subscribes to button clicks
 * and loads that state into the panel. Filter owners later call SetVisibleFilters, CanSelect,
 * LoadState and SaveState against the same static state. Item is special-cased throughout: it
 * never goes through the panel's built-in button state and instead uses
 * ExternalOperationSelectorButton, which the command toggles itself on click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;


namespace TFlex.Gears.Plugin
{
	/// <summary> Команда для управления фильтром выбора объектов </summary>
	abstract internal class BaseMachineryCommand : PluginCommand
	{
		/// <summary>
		/// Static, so every command instance shares one state, and each new command replaces it
		/// with a fresh one in which all buttons are pressed.
		/// </summary>
		protected static SelectionFilterState _selectionFilterState;

		/// <summary>
		/// Builds the state before LoadFilterState because that method reads the state's dictionary
		/// and creates the custom Item button.
		/// </summary>
		public BaseMachineryCommand(LorroRex plugin) : base(plugin)
		{
			_selectionFilterState = new SelectionFilterState(this, ObjectType.TypedNode, ObjectType.LocalCoordinateSystem2D, ObjectType.Edge, ObjectType.Face, ObjectType.Item);
			SelectionFilterButtonClick += OnSelectionFilterButtonClick;
			LoadFilterState(this);
		}

		public void LoadFilterState(FilterOwner owner)
		{
			owner.SuspendSelectionFilterNotifications();
			owner.HideAllSelectionFilterButtons();

			// Edge has no hint, so it is shown and set without a tooltip. Item gets the custom
			// button instead of a tooltip.
			foreach (var pair in _selectionFilterState._buttonSelected)
			{
				var type = pair.Key.Filter;
				var state = pair.Value;
				var hint = _selectionFilterState.GetButtonHint(type);
				// Добавление кнопок
				owner.ShowSelectionFilterButton(type);
				//отжимаем кнопки
				owner.SetSelectionFilterButtonState(type, state);
				if (!string.IsNullOrEmpty(hint))
				{
					if (type == ObjectType.Item)
					{
						_selectionFilterState.AddCustomFilterButton(ObjectType.Item, "ExternalOperation");
					}
					else
					{
						owner.SetSelectionFilterButtonToolTip(type, hint);
					}
				}
			}
			owner.ResumeSelectionFilterNotifications();
		}

		internal void SetVisibleFilters(FilterOwner owner, params ObjectType[] visibleFilters)
		{
			SetVisibleFilters(owner, (IEnumerable<ObjectType>)visibleFilters);
		}

		/// <summary>
		/// Item does not go to ShowSelectionFilterButton. It makes the custom button visible
		/// instead, so it depends on LoadFilterState having created that button.
		/// </summary>
		internal void SetVisibleFilters(FilterOwner owner, IEnumerable<ObjectType> visibleFilters)
		{
			owner.SuspendSelectionFilterNotifications();
			owner.HideAllSelectionFilterButtons();
			foreach (var filter in visibleFilters)
			{
				if (filter == ObjectType.Item)
				{
					_selectionFilterState.ExternalOperationSelectorButton.Visible = true;
				}
				else
				{
					owner.ShowSelectionFilterButton(filter);
				}
			}
			owner.ResumeSelectionFilterNotifications();
		}

		/// <summary>
		/// The panel does not toggle custom buttons, so the Checked flag is flipped here on each
		/// click of the custom button.
		/// </summary>
		private void OnSelectionFilterButtonClick(object sender, SelectionFilterButtonClickEventArgs args)
		{
			if (args.Button != null && args.Button == _selectionFilterState.ExternalOperationSelectorButton)
			{
				_selectionFilterState.ExternalOperationSelectorButton.Checked = !_selectionFilterState.ExternalOperationSelectorButton.Checked;
			}
		}

		public bool CheckExternalOperationSelector()
		{
			return _selectionFilterState.ExternalOperationSelectorButton.Checked;
		}

		/// <summary> Статическое состояние фильтра выбора объектов для команд в диалоге </summary>
		internal class SelectionFilterState
		{
			private BaseMachineryCommand _command;
			public SelectionFilterButton ExternalOperationSelectorButton { get; protected set; }

			/// <summary>
			/// Keyed by object type plus command id. The constructor adds every type under
			/// Commands.Gearing with the value true, meaning pressed.
			/// </summary>
			public Dictionary<FilterMapParameters, bool> _buttonSelected = new Dictionary<FilterMapParameters, bool>();

			public SelectionFilterState(BaseMachineryCommand command, params ObjectType[] objectTypes)
			{
				_command = command;
				foreach (var objectType in objectTypes)
				{
					_buttonSelected[GenerateKey(objectType, Commands.Gearing)] = true;
				}
			}

			/// <summary>
			/// The icon is registered under the fixed ExternalOperation guid before the button is
			/// created with that same guid. The type argument only chooses the hint text.
			/// </summary>
			public void AddCustomFilterButton(ObjectType type, string iconName)
			{
				var icon = Resources.ResourceManager.GetStream("IDI_FilterPanel" + iconName);
				CustomCommand.RegisterAutomenuIcon(FilterIconGuids.ExternalOperation, icon);                        // Регистрируем иконку для панели справа 
				ExternalOperationSelectorButton = _command.CreateSelectionFilterButton(FilterIconGuids.ExternalOperation, GetButtonHint(type));

				ExternalOperationSelectorButton.Visible = true;
				ExternalOperationSelectorButton.Checked = true; // что бы при перезапуске плагина не было путаницы с состоянием
			}

			internal bool CanSelect(FilterOwner command, ObjectType type)
			{
				var isPushed = false;
				var isValid = false;

				// Item is answered from the custom button. Other types fall back to false when the
				// panel cannot report a state for them.
				if (type == ObjectType.Item)
				{
					return ExternalOperationSelectorButton.Checked;
				}

				if (command.GetSelectionFilterButtonState(type, out isPushed, out isValid))
				{
					return isPushed;
				}

				return false;
			}

			internal string GetButtonHint(ObjectType type)
			{
				switch (type)
				{
					case ObjectType.TypedNode: return Resources.IDS_GearCommand_Selector_Node;
					case ObjectType.LocalCoordinateSystem2D: return Resources.IDS_GearCommand_Selector_LCS;
					case ObjectType.Face: return Resources.IDS_GearCommand_Selector_Face;
					case ObjectType.Item: return Resources.IDS_GearCommand_Selector_ExternalOperation;
					default: return string.Empty;
				}
			}

			/// <summary>
			/// Same steps as LoadFilterState, except that Item gets an ordinary tooltip here rather
			/// than a custom button.
			/// </summary>
			internal void LoadState(FilterOwner owner)
			{
				owner.SuspendSelectionFilterNotifications();
				owner.HideAllSelectionFilterButtons();

				foreach (var pair in _buttonSelected)
				{
					var type = pair.Key;
					var state = pair.Value;
					var hint = GetButtonHint(type.Filter);
					// Добавление кнопок
					owner.ShowSelectionFilterButton(type.Filter);
					//отжимаем кнопки
					owner.SetSelectionFilterButtonState(type.Filter, state);
					if (!string.IsNullOrEmpty(hint))
					{
						owner.SetSelectionFilterButtonToolTip(type.Filter, hint);
					}
				}
				owner.ResumeSelectionFilterNotifications();
			}

			internal void SaveState(FilterOwner command)
			{
				// The keys are copied with ToList because writing to the dictionary while it is
				// being enumerated would throw. A key is updated only when the panel reports a
				// state for it; otherwise its old value is kept.
				foreach (var objectType in _buttonSelected.Select(pair => pair.Key).ToList())
				{
					var selectionFilterState = false;
					var isValid = false;
					// обновление состояния кнопок
					if (command.GetSelectionFilterButtonState(objectType.Filter, out selectionFilterState, out isValid))
					{
						_buttonSelected[objectType] = selectionFilterState;
					}
				}
			}

			internal void GetParameter()
			{

			}

			/// <summary>
			/// The command enum is stored as its int value, so keys for the same type under
			/// different commands stay distinct.
			/// </summary>
			internal static FilterMapParameters GenerateKey(ObjectType filter, Commands command)
			{
				return new FilterMapParameters(filter, (int)command);
			}
		}
	}

	/// <summary>
	/// Single guid that links the registered icon to the custom filter button created with it.
	/// </summary>
	internal class FilterIconGuids
	{
		public static readonly Guid ExternalOperation = new Guid("1AECDD30-A042-4F9F-97DA-ED855A26BAD0");
	}
}
