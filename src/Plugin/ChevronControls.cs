/*
 * Dialog building blocks that pair pinion and gear inputs: depth, teeth count, chevron groove
 * depth, list-or-custom value groups and table rows. Every user edit ends in
 * IControlsData.TriggerInputChanged, so the shared controls data is the single path back to
 * recalculation. Teeth lock changes also call UpdateAvailability. Programmatic updates are wrapped
 * in SuppressEvents so that loading values does not fire those callbacks again. Chevron groove
 * depth is filled by LoadDialogData, then limited by LoadFromIntermediate from calculated data,
 * and written back by SaveFromControls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	internal class DepthGroup
	{
		private readonly IControlsData _controlsData;

		public GroupControl Parent { get; private set; }
		public NumericInputControl Pinion { get; private set; }
		public NumericInputControl Gear { get; private set; }

		public DepthGroup(IControlsData data)
		{
			_controlsData = data;

			Parent = new GroupControl()
			{
				Label = Resources.IDS_DepthLabel,
				LabelPosition = TFlex.Dialogs.LabelPosition.LeftWide,
				Orientation = GroupControlOrientation.Horizontal,
			};

			Pinion = Parent.Add(new NumericInputControl()
			{
				Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
				Label = Resources.IDS_PinionLabel,
				AllowVariable = true,
			});

			Gear = Parent.Add(new NumericInputControl()
			{
				Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
				Label = Resources.IDS_GearLabel,
				AllowVariable = true,
			});

			// Minimum 0.000001 rejects zero and negative depths; there is no upper bound.
			var range = new Range(minValue: 0.000001, maxValue: double.PositiveInfinity);
			Pinion.SetRange(range);
			Gear.SetRange(range);

			Pinion.ChangesApplied += OnNumericInputControlValueChanged;
			Gear.ChangesApplied += OnNumericInputControlValueChanged;
		}

		private void OnNumericInputControlValueChanged(object sender, BaseEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}
	}

	internal class TeethGroup
	{
		private readonly IControlsData _controlsData;

		public GroupControl Parent { get; private set; }

		public NumericInputControl Pinion { get; private set; }
		public NumericInputControl Gear { get; private set; }

		public TeethGroup(IControlsData controlsData)
		{
			_controlsData = controlsData;

			Parent = new GroupControl
			{
				Label = Resources.IDS_TeethNumberLabel,
				LabelPosition = TFlex.Dialogs.LabelPosition.LeftWide,
				Orientation = GroupControlOrientation.Horizontal,
			};
			// Shared by both teeth inputs; with IsIntegral set, this positive minimum keeps zero
			// out.
			var range = new Range(minValue: 0.000001, maxValue: double.PositiveInfinity);

			Pinion = Parent.Add(new NumericInputControl()
			{
				Label = Resources.IDS_PinionLabel,
				IsIntegral = true,
				AllowVariable = true,
				LockMode = ToolVisibility.Visible,
				LockBehavior = TFlex.Dialogs.ControlLockBehavior.UserControl,
			});
			Pinion.SetRange(range);

			Gear = Parent.Add(new NumericInputControl()
			{
				Label = Resources.IDS_GearLabel,
				IsIntegral = true,
				AllowVariable = true,
				LockMode = ToolVisibility.Visible,
				LockBehavior = TFlex.Dialogs.ControlLockBehavior.UserControl,
			});
			Gear.SetRange(range);

			Pinion.ChangesApplied += OnNumericInputControlValueChanged;
			Gear.ChangesApplied += OnNumericInputControlValueChanged;
			Pinion.LockedChanged += OnPinionTeethNumberControlLockedChanged;
			Gear.LockedChanged += OnGearTeethNumberControlLockedChanged;
		}

		private void OnNumericInputControlValueChanged(object sender, BaseEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}

		/// <summary>
		/// Unlocking the pinion forces the gear locked, so these two handlers never leave both
		/// teeth counts unlocked. The gear's events are suppressed so its own LockedChanged handler
		/// does not run in return. Availability, recalculation and the up/down buttons of both
		/// inputs are then refreshed.
		/// </summary>
		private void OnPinionTeethNumberControlLockedChanged(object sender, LockedChangedEventArgs e)
		{
			using (Gear.SuppressEvents())
			{
				if (e.Arg == CheckState.Unchecked)
				{
					Gear.LockState = CheckState.Checked;
				}
			}
			_controlsData.UpdateAvailability();
			_controlsData.TriggerInputChanged();
			Gear.CheckUpDownButtons();
			Pinion.CheckUpDownButtons();
		}

		/// <summary>
		/// Mirror of the pinion handler: unlocking the gear locks the pinion.
		/// </summary>
		private void OnGearTeethNumberControlLockedChanged(object sender, LockedChangedEventArgs e)
		{
			using (Pinion.SuppressEvents())
			{
				if (e.Arg == CheckState.Unchecked)
				{
					Pinion.LockState = CheckState.Checked;
				}
			}
			_controlsData.UpdateAvailability();
			_controlsData.TriggerInputChanged();
			Gear.CheckUpDownButtons();
			Pinion.CheckUpDownButtons();
		}
	}

	internal class ChevronGrooveDepthControls : GroupControl
	{
		private readonly IControlsData _controlsData;

		public NumericInputControl Pinion { get; }
		public NumericInputControl Gear { get; }

		public ChevronGrooveDepthControls(IControlsData controlsData)
		{
			_controlsData = controlsData;
			Label = Resources.IDS_MainParams_ChevronGroove;
			LabelPosition = LabelPosition.LeftWide;
			Orientation = GroupControlOrientation.Horizontal;

			Pinion = Add(new NumericInputControl()
			{
				Label = Resources.IDS_PinionLabel,
				Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
				AllowVariable = true,
			});
			Gear = Add(new NumericInputControl()
			{
				Label = Resources.IDS_GearLabel,
				LockBehavior = ControlLockBehavior.UserControl,
				LockMode = ToolVisibility.Visible,
				Unit = TFlex.Model.Units.StandardUnits.Length.Millimeter,
				AllowVariable = true,
			});

			// A locked gear means "same as pinion", so on unlock the gear starts from the pinion's
			// value, variable and unit. Events are suppressed so that recalculation is triggered
			// once, below.
			Gear.Unlocked += (sender, args) =>
				{
					using (Gear.SuppressEvents())
					{
						Gear.SetValue(Pinion.Value, Pinion.Variable, Pinion.Unit);
					}
					_controlsData.TriggerInputChanged();
				};

			Pinion.ChangesApplied += OnValueChanged;
			Gear.ChangesApplied += OnValueChanged;
		}
		private void OnValueChanged(object sender, TFlex.Dialogs.BaseEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}

		/// <summary>
		/// When SameGrooveDepthAsPinion is set, the gear shows the pinion's depth and is locked;
		/// otherwise it shows its own stored depth and is unlocked.
		/// </summary>
		internal void LoadDialogData(ChevronInput input)
		{
			using (Pinion.SuppressEvents())
			using (Gear.SuppressEvents())
			{
				// The valid range is not set here; it comes later from the calculated
				// limits in LoadFromIntermediate.
				Pinion.Set(input.Pinion.GrooveDepth);

				if(input.SameGrooveDepthAsPinion)
				{
					Gear.Set(input.Pinion.GrooveDepth);
				}
				else
				{
					Gear.Set(input.Gear.GrooveDepth);
				}

				Gear.LockState = input.SameGrooveDepthAsPinion ? CheckState.Checked : CheckState.Unchecked;
			}
		}

		/// <summary>
		/// Both depths are saved in every case; whether the gear follows the pinion is carried only
		/// by the flag taken from the lock.
		/// </summary>
		internal void SaveFromControls(ChevronInput input)
		{
			Pinion.Save(input.Pinion.GrooveDepth);
			Gear.Save(input.Gear.GrooveDepth);
			input.SameGrooveDepthAsPinion = Gear.LockState == CheckState.Checked;
		}

		/// <summary>
		/// A locked gear is first re-synced to the pinion's current value. Each input is then
		/// limited to 0 up to its ChannelDepthLimit (for example a pinion limit of 2.5 gives 0 to
		/// 2.5), and the calculated ChannelDepth becomes its default in millimetres.
		/// </summary>
		internal void LoadFromIntermediate(GearData gearData)
		{
			using (Pinion.SuppressEvents())
			using(Gear.SuppressEvents())
			{
				if(Gear.LockState == CheckState.Checked)
				{
					Gear.SetValue(Pinion.Value, Pinion.Variable, Pinion.Unit);
				}
				Pinion.SetRange(0, gearData.ChevronParameters.ChannelDepthLimit.Pinion);
				Gear.SetRange(0, gearData.ChevronParameters.ChannelDepthLimit.Gear);

				Pinion.SetDefaultValue(gearData.ChevronParameters.ChannelDepth.Pinion, TFlex.Model.Units.StandardUnits.Length.Millimeter);
				Gear.SetDefaultValue(gearData.ChevronParameters.ChannelDepth.Gear, TFlex.Model.Units.StandardUnits.Length.Millimeter);
			}
		}
	}

	internal class ListCustomValueParameterGroup : GroupControl
	{
		protected IControlsData ControlsData;

		public SelectControl SelectControl { get; }
		public NumericInputControl EditBox { get; }
		/// <summary>
		/// The group's own lock chooses the mode: Checked uses the list selection, Unchecked uses
		/// the typed value in EditBox.
		/// </summary>
		public bool CustomValueSelected
		{ get => LockState == CheckState.Unchecked; }

		public ListCustomValueParameterGroup(IControlsData controlsData, string name)
		{
			ControlsData = controlsData;
			Orientation = GroupControlOrientation.Horizontal;
			Label = name;
			LabelPosition = LabelPosition.LeftWide;
			LockMode = ToolVisibility.Visible;

			// Starts hidden; UpdateVisibility later shows exactly one of the list and the edit
			// box, according to the lock.
			SelectControl = Add(new SelectControl()
			{
				Mode = SelectControlMode.Expanding,
				MinHeight = 20,
				IsVisible = false
			});

			EditBox = Add(new NumericInputControl()
			{
				AllowVariable = true,
				IsVisible = true,
			});

			SelectControl.SelectedItemChanged += (s, e) => controlsData.TriggerInputChanged();
			EditBox.ChangesApplied += (s, e) => controlsData.TriggerInputChanged();
			LockedChanged += OnLockedChanged;
		}

		/// <summary>
		/// When switching to custom mode, the current list item is parsed with invariant culture
		/// and copied into EditBox, so "2.5" becomes 2.5. If nothing is selected or the text does
		/// not parse, EditBox keeps its old value. Switching back to list mode leaves the list
		/// selection untouched.
		/// </summary>
		private void OnLockedChanged(object sender, LockedChangedEventArgs e)
		{
			if (e.Arg == CheckState.Unchecked)
			{
				using(EditBox.SuppressEvents())
				{
					var item = SelectControl.SelectedItem;
					if (item != null
					&& double.TryParse(item.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value))
					{
						EditBox.Value = value;
					}
				}
			}
			UpdateVisibility();
			ControlsData.TriggerInputChanged();
		}

		private void UpdateVisibility()
		{
			EditBox.IsVisible = CustomValueSelected;
			SelectControl.IsVisible = !CustomValueSelected;
			EditBox.CheckUpDownButtons();
		}

		/// <summary>
		/// Compares the invariant string of the value with each item's text, so 2.5 matches only an
		/// item whose text is exactly "2.5". On a match it selects the item and locks the group
		/// into list mode. It returns false and changes nothing when no item matches.
		/// </summary>
		internal bool ChooseModuleInSelectControl(double moduleValue)
		{
			var moduleToString = moduleValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
			foreach (var item in SelectControl.Items)
			{
				if (item.Text.Equals(moduleToString))
				{
					using (SelectControl.SuppressEvents())
						SelectControl.SelectedItem = item;
					using (SuppressEvents())
						LockState = CheckState.Checked;
					UpdateVisibility();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Refills the list first. A value found in the list selects list mode. Otherwise, or when
		/// custom is requested, the value goes into EditBox and the group is unlocked into custom
		/// mode. For example, module 2.7 with no "2.7" item ends in custom mode showing 2.7.
		/// </summary>
		internal void LoadData(double moduleParameter, bool customParameterValue)
		{
			FillSelectControl();
			if (!customParameterValue && ChooseModuleInSelectControl(moduleParameter))
				return;

			using (EditBox.SuppressEvents())
				EditBox.Set(moduleParameter);

			using (SuppressEvents())
				LockState = CheckState.Unchecked;
			UpdateVisibility();
		}

		/// <summary>
		/// Same flow for a DoubleParameter; the list lookup uses its Value.
		/// </summary>
		internal void LoadData(DoubleParameter moduleParameter, bool customParameterValue)
		{
			FillSelectControl();
			if (!customParameterValue && ChooseModuleInSelectControl(moduleParameter.Value))
				return;

			using (EditBox.SuppressEvents())
				EditBox.Set(moduleParameter);

			using (SuppressEvents())
				LockState = CheckState.Unchecked;
			UpdateVisibility();
		}

		/// <summary>
		/// Falls back to EditBox.Value when custom mode is on, nothing is selected, or the selected
		/// text does not parse.
		/// </summary>
		internal double GetSelectedValue()
		{
			if (!CustomValueSelected
			 && SelectControl.SelectedIndex >= 0
			 && double.TryParse(SelectControl.SelectedItem.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var result))
				return result;
			else
				return EditBox.Value;
		}

		/// <summary>
		/// Rebuilds the list with events suppressed so refilling does not trigger recalculation.
		/// The item equal to defaultValue is selected (the last one if it repeats); otherwise the
		/// first item is selected. With no items, nothing is selected.
		/// </summary>
		protected void FillSelectControl(IEnumerable<double> items, double defaultValue)
		{
			using (SelectControl.SuppressEvents())
			{
				SelectControl.Items.Clear();
				var isDefaultFound = false;
				foreach (var element in items)
				{
					var newItem = new SelectControlItem
					{
						Text = GeneralUtils.Utils.ToString(element),
					};
					SelectControl.Items.Add(newItem);
					if (element.Equals(defaultValue))
					{
						SelectControl.SelectedItem = newItem;
						isDefaultFound = true;
					}
				}
				if (!isDefaultFound && SelectControl.Items.Count > 0)
				{
					SelectControl.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// In list mode, a missing or unparsable selection leaves the parameter unchanged.
		/// </summary>
		internal void LoadDataFromControls(DoubleParameter parameter)
		{
			if (CustomValueSelected)
				parameter.SetValue(EditBox);
			else
			{
				var item = SelectControl.SelectedItem;
				if (item != null && double.TryParse(item.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value))
					parameter.Set(value, null);
			}
		}

		/// <summary>
		/// The base adds no items; subclasses supply them, and both LoadData overloads call this
		/// before matching.
		/// </summary>
		public virtual void FillSelectControl()
		{
		}
	}

	internal class CustomListParameterGroup : ListCustomValueParameterGroup
	{
		private readonly IEnumerable<double> _items;

		public CustomListParameterGroup(IControlsData controlsData, string name, IEnumerable<double> items) : base(controlsData, name)
		{
			_items = items;
		}

		/// <summary>
		/// The first item is the default; an empty list gives FirstOrDefault's 0 and leaves nothing
		/// selected.
		/// </summary>
		public override void FillSelectControl()
		{
			FillSelectControl(_items, _items.FirstOrDefault());
		}
	}

	internal class ModuleGroup : ListCustomValueParameterGroup
	{
		/// <summary>
		/// Supplies the current module standard and signals when it changes, so the list can be
		/// refilled.
		/// </summary>
		public interface ISelectedParameterProvider
		{
			ModuleStandard GetCurrent();
			event EventHandler SelectedChanged;
		}

		private readonly ISelectedParameterProvider _selectedParameterProvider;

		public ModuleGroup(IControlsData controlsData, ISelectedParameterProvider moduleStandardProvider)
			: base(controlsData, Resources.IDS_ModulComboBoxLbl)
		{
			_selectedParameterProvider = moduleStandardProvider;
			_selectedParameterProvider.SelectedChanged += (s, e) => FillSelectControl();
		}

		/// <summary>
		/// Picks the module list for the current standard. Any other standard leaves the list
		/// empty, and the loader's DefaultModule is selected only if it appears in the list.
		/// </summary>
		public override void FillSelectControl()
		{
			IEnumerable<double> standardModules = Enumerable.Empty<double>();
			switch (_selectedParameterProvider.GetCurrent())
			{
				case ModuleStandard.Gost9563_60:
					standardModules = StandardValuesLoader.Instance.ModulesGost9563;
					break;
				case ModuleStandard.ISO54_96:
					standardModules = StandardValuesLoader.Instance.ModulesISO54;
					break;
				case ModuleStandard.DIN780:
					standardModules = StandardValuesLoader.Instance.ModulesDIN780;
					break;
			}
			FillSelectControl(standardModules, StandardValuesLoader.Instance.DefaultModule);
		}
	}

	/// <summary>
	/// One table row: a label and a horizontal group holding the pinion and gear inputs. LockMode
	/// and IsVisible are write-only and apply to both inputs.
	/// </summary>
	internal class NumericControlPair : ITableRowElement
	{
		public StaticTextControl Label { get; }

		public GroupControl NumericGroup { get;}
		public NumericInputControl Pinion { get; }
		public NumericInputControl Gear { get; }

		public ToolVisibility LockMode
		{
			set
			{
				Pinion.LockMode = value;
				Gear.LockMode = value;
			}
		}

		public bool IsVisible
		{
			set
			{
				Label.IsVisible = value;
				NumericGroup.IsVisible = value;

				Pinion.IsVisible = value;
				Gear.IsVisible = value;
			}
		}

		public NumericControlPair(string label, string hint)
		{
			Label = new StaticTextControl
			{
				Text = label,
				HintText = hint
			};

			NumericGroup = new GroupControl()
			{
				Orientation = GroupControlOrientation.Horizontal
			};

			// Both inputs start locked with the lock toggle hidden; SetReadonlyLock(false) shows
			// it.
			Pinion = new NumericInputControl()
			{
				LockMode = ToolVisibility.Unspecified,
				LockBehavior = ControlLockBehavior.UserControl,
				LockState = CheckState.Checked,
			};
			Gear = new NumericInputControl()
			{
				LockMode = ToolVisibility.Unspecified,
				LockBehavior = ControlLockBehavior.UserControl,
				LockState = CheckState.Checked,
			};
			NumericGroup.Children.Add(Pinion);
			NumericGroup.Children.Add(Gear);
		}

		/// <summary>
		/// The pinion is hidden only outside Full mode when building the gear, and the gear is
		/// hidden only outside Full mode when building the pinion. For example, a non-Full mode
		/// with BuildType3D.Pinion shows the pinion and hides the gear; the label is always shown.
		/// </summary>
		public void UpdateVisibility(GearEditMode mode, BuildType3D buildType)
		{
			Label.IsVisible = true;
			Pinion.IsVisible = mode == GearEditMode.Full || buildType != BuildType3D.Gear;
			Gear.IsVisible = mode == GearEditMode.Full || buildType != BuildType3D.Pinion;

			Pinion.CheckUpDownButtons();
			Gear.CheckUpDownButtons();
		}

		public void Load(DoubleDefaultUnitPair parameterPair)
		{
			Pinion.Set(parameterPair.Pinion);
			Gear.Set(parameterPair.Gear);
		}

		internal void SetReadonlyLock(bool isReadonly)
		{
			SetReadonlyLock(isReadonly, Pinion);
			SetReadonlyLock(isReadonly, Gear);
		}

		/// <summary>
		/// Read-only hides the lock toggle and forces the lock Checked. Editable shows the toggle
		/// and keeps the current lock state; events are suppressed throughout.
		/// </summary>
		private static void SetReadonlyLock(bool isReadonly, NumericInputControl control)
		{
			using (control.SuppressEvents())
			{
				control.IsReadOnly = isReadonly;
				control.LockMode = isReadonly ? ToolVisibility.Unspecified : ToolVisibility.Visible;
				if (isReadonly)
				{
					control.LockState = CheckState.Checked;
				}
			}
		}
	}
}
