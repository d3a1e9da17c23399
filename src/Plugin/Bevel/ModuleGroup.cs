/*
 * Builds the module row: either a typed numeric module or a pick from the GOST standard module
 * list, with a module-type selector beside them. Both inner controls share column 0, and Load
 * shows only one of them: an unchecked lock shows the number and a checked lock shows the list.
 * Load picks the mode from the stored input and falls back to the typed number when the stored
 * module matches no list entry. Save records the mode in UserModule and writes either the picked
 * or the typed value.
 */
using System.Globalization;
using System.Linq;

using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class ModuleGroup
	{
		private readonly IControlsData _controlsData;
		public GridControl Parent { get; }
		public NumericInputControl Module { get; }
		public BevelModuleSelectControl BevelModuleSelectControl { get; }
		public ModuleTypeSelectControl ModuleType { get; }

		public ModuleGroup(IControlsData data)
		{
			_controlsData = data;
			Parent = new GridControl("ModuleGrid", 1, 2)
			{
				Label = Resources.IDS_Module,
				LabelPosition = LabelPosition.Left,
				LockMode = ToolVisibility.Visible,
			};

			var groupControl = new GroupControl();
			Module = new NumericInputControl
			{
				Value		  = 3,
				AllowVariable = true,
			};
			BevelModuleSelectControl = new BevelModuleSelectControl();

			groupControl.Add(Module);
			groupControl.Add(BevelModuleSelectControl);

			ModuleType = new ModuleTypeSelectControl();

			Parent.SetControl(0, 0, groupControl);
			Parent.SetControl(0, 1, ModuleType);

			Module.ChangesApplied += (sender, args) => { data.TriggerInputChanged(); };
			ModuleType.SelectedItemChanged += (sender, args) => { data.TriggerInputChanged(); };
			BevelModuleSelectControl.SelectedItemChanged += (sender, args) => { data.TriggerInputChanged(); };
			Parent.LockedChanged += OnParentLockedChanged;
		}

		private void OnParentLockedChanged(object sender, LockedChangedEventArgs e)
		{
			// Locking copies the typed module into the list by matching its invariant-culture text
			// against the entries; with no match, the first entry is selected. The list's events
			// are suppressed so the copy fires no extra notification.
			if (e.Arg == CheckState.Checked)
			{
				using (BevelModuleSelectControl.SuppressEvents())
				{
					var text = Module.Value.ToString(CultureInfo.InvariantCulture);
					if (!BevelModuleSelectControl.TrySetSelectedEnum(text))
						BevelModuleSelectControl.Items.FirstOrDefault()?.Select();
				}
			}
			else if (e.Arg == CheckState.Unchecked)
			{
				// Unlocking copies the selected list value back into the numeric box when its text
				// parses; otherwise the box keeps its old value.
				using (Module.SuppressEvents())
				{
					var item = BevelModuleSelectControl.SelectedItem;
					if (item != null && double.TryParse(item.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out var res))
						Module.Value = res;
				}
			}
			// This raises a single notification after either copy, since the inner controls' own
			// events were suppressed above.
			_controlsData.TriggerInputChanged();
			TFlexUtils.CheckUpDownButtons(Module);
		}

		internal void Load(GeometryCalcInput input)
		{
			using (Parent.SuppressEvents())
			{
				// Whatever events these setters raise are suppressed so that loading does not run
				// the lock handler.
				Parent.LockMode = input.CanModuleBeSelectable ? ToolVisibility.Visible : ToolVisibility.Invisible;
				Parent.IsVisible = input.ModuleDiameterType == ModuleDiameterType.Module;
			}
			ModuleType.Load(input);
			if (input.CanModuleBeSelectable)
			{
				var userModule = input.UserModule;
				// A stored list module must match a list entry by its invariant text; if none
				// matches, the group switches to user mode so the value stays visible and
				// editable.
				if (!userModule)
				{
					var text = input.Module.Value.ToString(CultureInfo.InvariantCulture);
					if (!BevelModuleSelectControl.TrySetSelectedEnum(text))
						userModule = true;
				}
				using (Parent.SuppressEvents())
					Parent.LockState = userModule ? CheckState.Unchecked : CheckState.Checked;
				Module.IsVisible = userModule;
				BevelModuleSelectControl.IsVisible = !userModule;
				if (userModule)
				{
					using (Module.SuppressEvents())
						Module.Set(input.Module, false);
				}
			}
			else
			{
				Module.IsVisible = true;
				using (Module.SuppressEvents())
					Module.Set(input.Module, false);
				BevelModuleSelectControl.IsVisible = false;
			}
		}

		internal void Save(GeometryCalcInput input)
		{
			if (input.ModuleDiameterType == ModuleDiameterType.Module)
			{
				input.BevelModuleType = ModuleType.SelectedEnum;
			}
			// The list path applies only when selection is possible and the lock tool is shown;
			// otherwise the typed value is saved.
			if (input.CanModuleBeSelectable && Parent.LockMode == ToolVisibility.Visible)
			{
				input.UserModule = Parent.LockState == CheckState.Unchecked;
				// Even with the lock checked, a missing or unparsable selection falls through,
				// forcing UserModule back to true and saving the typed value.
				if (!input.UserModule && BevelModuleSelectControl.TryGetSelectedModule(out double val))
				{
					input.Module.Set(val);
					return;
				}
				input.UserModule = true;
				input.Module.SetValue(Module);
			}
			else
				input.Module.SetValue(Module);
		}
	}
}
