/*
 * Builds the geometry section of a worm gearing dialog: enum selectors for build type, worm type,
 * calculation standard, profile type and tolerance method, plus a module input that can be typed
 * or picked from a list of standard values. Every selector is subscribed to the shared
 * DialogEvents as it is built. UpdateData works in two directions chosen by dialogHandler.IsSaved:
 * when true it copies control values into the geometry input, otherwise it loads the input into
 * the controls and sets visibility and enabled items. NumericOrSelectGroup and WormModuleGroup use
 * the parent's lock checkbox to switch between free numeric entry and the list, and their lock
 * handlers carry the value across when the user toggles it.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Worm;
using WormResources = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin.Worm
{
	internal class GeometryCalcParams
	{
		public GroupControl Parent { get; }
		public WormBuildTypeSelect BuildTypeSelect { get; }
		public WormTypeSelect TypeSelect { get; }
		public WormCalcStandardSelect CalcStandardSelect { get; }
		public GloboidWormCalcStandardSelect GloboidCalcStandardSelect { get; }
		public WormProfilesTypeSelect ProfilesTypeSelectIso { get; }
		public WormProfilesTypeGostSelect WormProfilesTypeGostSelect { get; }
		public WormToleranceCalcTypeSelect ToleranceCalcTypeSelect { get; }
		internal WormModuleGroup WormModuleGroup { get; }

		/// <summary>
		/// Each selector is added to Parent and then subscribed, so its changes reach dialogEvents.
		/// The module group builds and subscribes its own controls, and its panel is nested as the
		/// last child of Parent.
		/// </summary>
		public GeometryCalcParams(DialogEvents dialogEvents)
		{
			Parent = new GroupControl();
			BuildTypeSelect = Parent.Add(new WormBuildTypeSelect());
			dialogEvents.SubscribeToChanges(BuildTypeSelect);
			TypeSelect = Parent.Add(new WormTypeSelect());
			dialogEvents.SubscribeToChanges(TypeSelect);
			CalcStandardSelect = Parent.Add(new WormCalcStandardSelect());
			dialogEvents.SubscribeToChanges(CalcStandardSelect);
			GloboidCalcStandardSelect = Parent.Add(new GloboidWormCalcStandardSelect());
			dialogEvents.SubscribeToChanges(GloboidCalcStandardSelect);
			ProfilesTypeSelectIso = Parent.Add(new WormProfilesTypeSelect());
			dialogEvents.SubscribeToChanges(ProfilesTypeSelectIso);
			WormProfilesTypeGostSelect = Parent.Add(new WormProfilesTypeGostSelect());
			dialogEvents.SubscribeToChanges(WormProfilesTypeGostSelect);
			ToleranceCalcTypeSelect = Parent.Add(new WormToleranceCalcTypeSelect());
			dialogEvents.SubscribeToChanges(ToleranceCalcTypeSelect);
			WormModuleGroup = new WormModuleGroup(dialogEvents);
			Parent.Add(WormModuleGroup.Parent);
		}

		/// <summary>
		/// The save branch reads controls into the input and the load branch writes the input into
		/// controls. The module group is updated afterwards in both cases.
		/// </summary>
		public void UpdateData(WormDialogHandler dialogHandler)
		{
			var input = dialogHandler.Input.GeometryInput;
			if (dialogHandler.IsSaved)
			{
				// Every selector is read back, hidden ones included, so a value chosen under
				// another standard or worm type stays in the input.
				input.WormBuildType = BuildTypeSelect.SelectedEnum;
				input.CylindricalOrGloboid = TypeSelect.SelectedEnum;
				input.WormCalcStandard = CalcStandardSelect.SelectedEnum;
				input.GloboidWormCalcStandard = GloboidCalcStandardSelect.SelectedEnum;
				input.WormProfilesType = ProfilesTypeSelectIso.SelectedEnum;
				input.WormProfilesTypeGost = WormProfilesTypeGostSelect.SelectedEnum;
				input.ToleranceCalcType = ToleranceCalcTypeSelect.SelectedEnum;
			}
			else
			{
				// Visibility is derived from the loaded input. For a cylindrical worm with
				// Gost19650, the standard selector and GOST profile selector show while the ISO
				// profile and globoid standard selectors hide. For a globoid worm only the globoid
				// standard selector shows, and both profile selectors hide whatever the standard
				// is.
				var isGost = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
				var isGlobOid = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;

				BuildTypeSelect.Load(input.WormBuildType);
				TypeSelect.Load(input.CylindricalOrGloboid);

				CalcStandardSelect.Load(input.WormCalcStandard);
				CalcStandardSelect.IsVisible = !isGlobOid;

				GloboidCalcStandardSelect.Load(input.GloboidWormCalcStandard);
				GloboidCalcStandardSelect.IsVisible = isGlobOid;

				ProfilesTypeSelectIso.Load(input.WormProfilesType);
				ProfilesTypeSelectIso.IsVisible = !isGost && !isGlobOid;

				WormProfilesTypeGostSelect.Load(input.WormProfilesTypeGost);
				WormProfilesTypeGostSelect.IsVisible = isGost && !isGlobOid;

				ToleranceCalcTypeSelect.Load(input.ToleranceCalcType);

				// A ParentProxyId of 0 is read as "not bound". The Worm option is enabled only
				// when GearParent is 0, and the Wheel option only when PinionParent is 0.
				var wormIsFree = dialogHandler.Input.OnPluginBindingParam.GearParent.ParentProxyId == 0;
				var wheelIsFree = dialogHandler.Input.OnPluginBindingParam.PinionParent.ParentProxyId == 0;
				BuildTypeSelect.SetEnumItemEnabled(WormBuildType.Worm, wormIsFree);
				BuildTypeSelect.SetEnumItemEnabled(WormBuildType.Wheel, wheelIsFree);
			}

			WormModuleGroup.UpdateData(dialogHandler);
		}
	}

	/// <summary>
	/// A single-cell grid holding a numeric box and a list of values, where the grid's lock
	/// checkbox chooses which one supplies the value. Checked means the list is used and unchecked
	/// means the number is used.
	/// </summary>
	internal class NumericOrSelectGroup
	{
		internal GridControl Parent { get; }
		internal NumericInputControl Numeric { get; }
		internal EnumerableSelectControl EnumerableSelect { get; }
		/// <summary>
		/// List entry to prefer when switching to the list and the typed number is not among the
		/// items. When null, the first item is used.
		/// </summary>
		internal double? DefaultValue { get; set; }

		/// <summary>
		/// Shows or hides the lock checkbox, which is what allows list selection at all. The setter
		/// suppresses events so that changing the mode does not run the lock-changed handling.
		/// </summary>
		internal bool CanSelectValue
		{
			get => Parent.LockMode == ToolVisibility.Visible;
			set { using (Parent.SuppressEvents()) Parent.LockMode = value ? ToolVisibility.Visible : ToolVisibility.Hidden; }
		}

		internal string Label
		{
			get => Parent.Label;
			set => Parent.Label = value;
		}

		/// <summary>
		/// Disabling also hides the lock, so the list cannot be chosen while disabled. Enabling
		/// does not bring the lock back; CanSelectValue must be set again for that.
		/// </summary>
		internal bool IsEnabled
		{
			get => Numeric.IsEnabled;
			set
			{
				if (value == false)
				{
					using (Parent.SuppressEvents())
						Parent.LockMode = ToolVisibility.Hidden;
				}

				Numeric.IsEnabled = value;
			}
		}

		/// <summary>
		/// True only when the lock is shown and checked and the list has a numeric current value.
		/// Otherwise saving falls back to Numeric.
		/// </summary>
		private bool IsSelected
		{
			get
			{
				return CanSelectValue
					&& Parent.LockMode == ToolVisibility.Visible
					&& Parent.LockState == CheckState.Checked
					&& EnumerableSelect.CurrentAsDouble.HasValue;
			}
		}

		internal NumericOrSelectGroup(DialogEvents dialogEvents, IList<double> values)
		{
			// The lock starts visible, so list selection is allowed until CanSelectValue or
			// IsEnabled hides it.
			Parent = new GridControl() { LabelPosition = LabelPosition.Left, LockMode = ToolVisibility.Visible, ColumnCount = 1, RowCount = 1 };
			var group = new GroupControl();
			// Numeric starts at 4.0 before any parameter is loaded.
			Numeric = new NumericInputControl() { Value = 4.0, AllowVariable = true };
			EnumerableSelect = new EnumerableSelectControl(values);
			group.Add(Numeric);
			group.Add(EnumerableSelect);
			Parent.SetControl(0, 0, group);
			dialogEvents.SubscribeToChanges(Numeric, valueChanged: true);
			dialogEvents.SubscribeToChanges(EnumerableSelect);
			Parent.LockedChanged += OnParentLockedChanged;
			dialogEvents.SubscribeToLockChanges(Parent);
		}

		/// <summary>
		/// On check, selects the list item whose text matches the current number. If there is no
		/// match it tries DefaultValue and then the first item, and an empty list leaves the
		/// selection alone. On uncheck, the selected item's text is parsed back into Numeric, so
		/// the number shown matches what was picked. Each sync suppresses the target control's
		/// events so it does not raise a further change.
		/// </summary>
		private void OnParentLockedChanged(object sender, LockedChangedEventArgs e)
		{
			if (e.Checked)
			{
				using (EnumerableSelect.SuppressEvents())
				{
					// Invariant culture makes 2.5 format as "2.5" whatever the user's locale, so
					// it can match item text written with a dot separator.
					var str = Numeric.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
					if (!EnumerableSelect.TrySetSelectedEnum(str))
					{
						SelectControlItem selectedItem = null;
						if (DefaultValue.HasValue)
						{
							var toFind = DefaultValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
							selectedItem = EnumerableSelect.Items.FirstOrDefault(it => it.Text == toFind);
						}

						if (selectedItem == null)
							selectedItem = EnumerableSelect.Items.FirstOrDefault();
						if (selectedItem == null)
							return;

						selectedItem.Select();
					}
				}
			}
			else if (e.IsNotChecked)
			{
				using (Numeric.SuppressEvents())
				{
					var selectedItem = EnumerableSelect.SelectedItem;
					// Items whose text does not parse as a number leave Numeric unchanged.
					if (selectedItem != null && double.TryParse(selectedItem.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value))
						Numeric.Value = value;
				}
			}
		}

		/// <summary>
		/// On save, writes either the list value or the number into parameter, and returns in
		/// useNumeric which source was used so the caller can store it. On load, useNumeric says
		/// which source was last used. Example: a stored value of 3.15 with useNumeric false that
		/// is not in the list turns useNumeric true, unchecks the lock and shows the numeric box
		/// with 3.15.
		/// </summary>
		internal void UpdateData(DoubleParameter parameter, ref bool useNumeric, bool save)
		{
			if (save)
			{
				var selected = IsSelected;
				if (selected)
					parameter.Set(EnumerableSelect.CurrentAsDouble.GetValueOrDefault());
				else
					parameter.SetValue(Numeric);
				useNumeric = !selected;
			}
			else
			{
				if (CanSelectValue)
				{
					if (!useNumeric)
					{
						var str = parameter.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
						useNumeric = !EnumerableSelect.TrySetSelectedEnum(str);
					}

					// Suppressed so that setting the lock while loading does not run
					// OnParentLockedChanged and overwrite the values just loaded.
					using (Parent.SuppressEvents())
						Parent.LockState = useNumeric ? CheckState.Unchecked : CheckState.Checked;

					Numeric.IsVisible = useNumeric;
					EnumerableSelect.IsVisible = !useNumeric;

					if (useNumeric)
					{
						using (Numeric.SuppressEvents())
							Numeric.Set(parameter, false);
					}
				}
				else
				{
					Numeric.IsVisible = true;
					EnumerableSelect.IsVisible = false;

					using (Numeric.SuppressEvents())
						Numeric.Set(parameter, false);
				}
			}
		}
	}

	/// <summary>
	/// Module input for the worm: the same typed-or-listed scheme as NumericOrSelectGroup, with
	/// GOST 19672 modules from StandardValuesLoader as the list. The panel also holds the
	/// pitch/module input type selector and the pitch module type selector.
	/// </summary>
	internal class WormModuleGroup
	{
		internal WrapPanelControl Parent { get; }
		internal NumericInputControl Numeric { get; }
		internal EnumerableSelectControl EnumerableSelect { get; }
		internal WormPitchModuleInputTypeSelect PitchModuleSelect { get; }
		internal WormPitchModuleTypeSelect PitchModuleTypeSelect { get; }

		/// <summary>
		/// Starting value for Numeric, and the list item preferred when the typed value is not
		/// among the items.
		/// </summary>
		private readonly double _defaultValue = 4.0;

		private bool CanSelectValue
		{
			get => Parent.LockMode == ToolVisibility.Visible;
			set { using (Parent.SuppressEvents()) Parent.LockMode = value ? ToolVisibility.Visible : ToolVisibility.Hidden; }
		}

		private bool IsSelected
		{
			get
			{
				return CanSelectValue
					&& Parent.LockMode == ToolVisibility.Visible
					&& Parent.LockState == CheckState.Checked
					&& EnumerableSelect.CurrentAsDouble.HasValue;
			}
		}

		internal WormModuleGroup(DialogEvents dialogEvents)
		{
			Parent = new WrapPanelControl() { LabelPosition = LabelPosition.Left, LockMode = ToolVisibility.Visible, Label = WormResources.IDS_WormGearing_Geometry_Module };
			Numeric = new NumericInputControl() { Value = _defaultValue, AllowVariable = true, MinWidth = 80 };
			EnumerableSelect = new EnumerableSelectControl(StandardValuesLoader.Instance.WormModulesGost19672);

			Parent.Children.Add(Numeric);
			Parent.Children.Add(EnumerableSelect);
			dialogEvents.SubscribeToChanges(Numeric, valueChanged: true);
			dialogEvents.SubscribeToChanges(EnumerableSelect);
			dialogEvents.SubscribeToLockChanges(Parent);
			Parent.LockedChanged += OnParentLockedChanged;

			PitchModuleSelect = new WormPitchModuleInputTypeSelect();
			Parent.Children.Add(PitchModuleSelect);

			PitchModuleTypeSelect = new WormPitchModuleTypeSelect();
			Parent.Children.Add(PitchModuleTypeSelect);

			dialogEvents.SubscribeToChanges(PitchModuleSelect);
			dialogEvents.SubscribeToChanges(PitchModuleTypeSelect);
		}

		/// <summary>
		/// Same sync as NumericOrSelectGroup, but the fallback is the fixed _defaultValue before
		/// the first item.
		/// </summary>
		private void OnParentLockedChanged(object sender, LockedChangedEventArgs e)
		{
			if (e.Checked)
			{
				using (EnumerableSelect.SuppressEvents())
				{
					var str = Numeric.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
					if (!EnumerableSelect.TrySetSelectedEnum(str))
					{
						var toFind = _defaultValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
						var selectedItem = EnumerableSelect.Items.FirstOrDefault(it => it.Text == toFind) ?? EnumerableSelect.Items.FirstOrDefault();
						if (selectedItem == null)
							return;

						selectedItem.Select();
					}
				}
			}
			else if (e.IsNotChecked)
			{
				using (Numeric.SuppressEvents())
				{
					var selectedItem = EnumerableSelect.SelectedItem;
					if (selectedItem != null && double.TryParse(selectedItem.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var value))
						Numeric.Value = value;
				}
			}
		}

		/// <summary>
		/// The whole panel hides for globoid worms. On load, the pitch module type selector shows
		/// only for IsoTr10828, and list selection is allowed only for Gost19650 with ByModule
		/// input. The module value then goes through the two-way UpdateData below.
		/// </summary>
		internal void UpdateData(WormDialogHandler dialogHandler)
		{
			var input = dialogHandler.Input.GeometryInput;
			Parent.IsVisible = dialogHandler.Input.GeometryInput.CylindricalOrGloboid != WormType.Globoid;

			if (dialogHandler.IsSaved)
			{
				input.WormPitchModuleInputType = PitchModuleSelect.SelectedEnum;
				input.WormPitchModuleType = PitchModuleTypeSelect.SelectedEnum;
			}
			else
			{
				PitchModuleSelect.Load(input.WormPitchModuleInputType);
				PitchModuleTypeSelect.Load(input.WormPitchModuleType);

				var isIsoTr10828 = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.IsoTr10828;
				PitchModuleTypeSelect.IsVisible = isIsoTr10828;

				var isGost19650 = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
				var pitchModuleInputTypeIsModule = input.WormPitchModuleInputType == WormPitchModuleInputType.ByModule;
				// CanSelectValue is recomputed only on load, so a save uses the state from the
				// last load.
				CanSelectValue = isGost19650 && pitchModuleInputTypeIsModule;
			}

			// UserModule seeds useNumeric. A load may change it, for example when the stored
			// module is not in the list, but it is written back to the input only on save.
			var useNumeric = input.UserModule;
			UpdateData(input.Module, ref useNumeric, dialogHandler.IsSaved);
			if (dialogHandler.IsSaved)
				input.UserModule = useNumeric;
		}

		/// <summary>
		/// Same as NumericOrSelectGroup.UpdateData, but it also runs TFlexUtils.CheckUpDownButtons
		/// on Numeric after both saving and loading.
		/// </summary>
		internal void UpdateData(DoubleParameter parameter, ref bool useNumeric, bool save)
		{
			if (save)
			{
				var selected = IsSelected;
				if (selected)
					parameter.Set(EnumerableSelect.CurrentAsDouble.GetValueOrDefault());
				else
					parameter.SetValue(Numeric);
				useNumeric = !selected;
			}
			else
			{
				if (CanSelectValue)
				{
					if (!useNumeric)
					{
						var str = parameter.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
						useNumeric = !EnumerableSelect.TrySetSelectedEnum(str);
					}

					using (Parent.SuppressEvents())
						Parent.LockState = useNumeric ? CheckState.Unchecked : CheckState.Checked;

					Numeric.IsVisible = useNumeric;
					EnumerableSelect.IsVisible = !useNumeric;

					if (useNumeric)
					{
						using (Numeric.SuppressEvents())
							Numeric.Set(parameter, false);
					}
				}
				else
				{
					Numeric.IsVisible = true;
					EnumerableSelect.IsVisible = false;

					using (Numeric.SuppressEvents())
						Numeric.Set(parameter, false);
				}
			}

			TFlexUtils.CheckUpDownButtons(Numeric);
		}
	}

	internal class WormBuildTypeSelect : EnumSelectControl<WormBuildType>
	{
		public WormBuildTypeSelect() : base(EnumNamesExtensions.GetDescription)
		{
			Label = WormResources.IDS_WormGearing_Geometry_BuildType;
		}
	}

	internal class WormTypeSelect : EnumSelectControl<WormType>
	{
		public WormTypeSelect()
		{
			Label = WormResources.IDS_WormGearing_Geometry_Type;
			LabelPosition = LabelPosition.Left;

			// Shows the worm type as icons only, one item for cylindrical and one for globoid.
			SetupIconOnlyMode();

			AddIconItem(WormType.Cylindrical, WormResources.IDS_SvgIcons_WormGearing_Cylindrical, WormResources.IDS_WormGearing_Geometry_Type_Cylindrical, true, 24);
			AddIconItem(WormType.Globoid, WormResources.IDS_SvgIcons_WormGearing_Globoid, WormResources.IDS_WormGearing_Geometry_Type_Globoid, true, 24);
		}
	}

	internal class WormCalcStandardSelect : EnumSelectControl<WormCalcStandard>
	{
		public WormCalcStandardSelect() : base(EnumNamesExtensions.GetDescription, EnumItemUtils.GetWormCalcStandards())
		{
			Label = WormResources.IDS_WormGearing_Geometry_CalcStandard;
		}
	}

	internal class GloboidWormCalcStandardSelect : EnumSelectControl<GloboidWormCalcStandard>
	{
		public GloboidWormCalcStandardSelect() : base(EnumNamesExtensions.GetDescription, EnumItemUtils.GetGloboidWormCalcStandards())
		{
			Label = WormResources.IDS_WormGearing_Geometry_CalcStandard;
		}
	}

	internal class WormProfilesTypeSelect : EnumSelectControl<WormProfilesType>
	{
		/// <summary>
		/// Item text is the raw enum name from ToString, with no description lookup.
		/// </summary>
		public WormProfilesTypeSelect() : base(it => it.ToString())
		{
			Label = WormResources.IDS_WormGearing_Geometry_ProfileType;
		}
	}

	internal class WormProfilesTypeGostSelect : EnumSelectControl<TFlex.Gears.Worm.Calculation.ProfilesTypeGost>
	{
		public WormProfilesTypeGostSelect() : base(it => it.ToString())
		{
			Label = WormResources.IDS_WormGearing_Geometry_ProfileType;
			// ZK and ZT are disabled when the control is built, and nothing here enables them
			// again.
			SetEnumItemEnabled(TFlex.Gears.Worm.Calculation.ProfilesTypeGost.ZK, false);
			SetEnumItemEnabled(TFlex.Gears.Worm.Calculation.ProfilesTypeGost.ZT, false);
		}
	}

	internal class WormToleranceCalcTypeSelect : EnumSelectControl<ToleranceCalcType>
	{
		public WormToleranceCalcTypeSelect() : base(EnumNamesExtensions.GetDescription)
		{
			Label = WormResources.IDS_WormGearing_Geometry_ToleranceCalcType;
		}
	}

	/// <summary>
	/// No label is set here; the control sits inside the labelled module panel of WormModuleGroup.
	/// </summary>
	internal class WormPitchModuleInputTypeSelect : EnumSelectControl<WormPitchModuleInputType>
	{
		public WormPitchModuleInputTypeSelect() : base(EnumNamesExtensions.GetDescription)
		{
		}
	}

	internal class WormPitchModuleTypeSelect : EnumSelectControl<WormPitchModuleType>
	{
		public WormPitchModuleTypeSelect() : base(EnumNamesExtensions.GetDescription)
		{
		}
	}
}
