/*
 * Builds one row of controls for a fit tolerance: a name field with a picker button, two toggles,
 * and numeric fields for the nominal, the two deviations and the two limits. The user either types
 * or picks a tolerance name, or checks NameSelectToggle to enter the values by hand. A typed or
 * picked name has its deviations looked up through VariableTolerance and written into the
 * numerics. OnToggleChecked and UpdateEnable keep the two toggles opposite and enable only one of
 * the two ways of input. UpdateData copies values between the controls and a ParameterTolerances
 * object, in the direction chosen by isSaved.
 */
using System;
using TFlex.ControlService;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Строка с настройками информации о сопряжении <see cref="ParameterTolerances"/>
	/// </summary>
	class ToleranceRow
	{
		public StaticTextControl HeaderText { get; }
		public ToggleControl NameSelectToggle { get; }
		public ToggleControl DeviationToggle { get; }

		public NumericInputControl UpperLimitNumeric { get; }
		public NumericInputControl UpperDevNumeric { get; }
		public NumericInputControl NominalNumeric { get; }
		public NumericInputControl LowerLimitNumeric { get; }
		public NumericInputControl LowerDevNumeric { get; }

		/// <summary>
		/// Таблица заполнений
		/// </summary>
		public GridControl TableTolerances { get; }
		public CompoundStringControl ToleranceNameStringControl { get; }
		public InputControlButton ChooseFromWindowButton { get; }
		/// <summary>
		/// Хранит информацию о том, как отображать таблицу допусков в окне ввода
		/// </summary>
		public ToleranceOutput output { get; set; }

		/// <summary>
		/// Set once in the constructor; when false, the toggles and name field stay hidden and the
		/// name is never copied to or from the model.
		/// </summary>
		private bool _canSelectFromList { get; set; }

		public ToleranceRow(string id, string header, DialogEvents dialogEvents, bool canSelectFromList = true)
		{
			_canSelectFromList = canSelectFromList;
			HeaderText = new StaticTextControl(id + "Header") { AutoAddLabelColon = true, Label = header };

			NameSelectToggle = new ToggleControl() { IsVisible = _canSelectFromList, IsChecked = false };
			DeviationToggle = new ToggleControl() { IsVisible = _canSelectFromList, IsChecked = true };

			DeviationToggle.CheckedChanged += OnToggleChecked;
			NameSelectToggle.CheckedChanged += OnToggleChecked;
			// Only NameSelectToggle reports to dialogEvents; DeviationToggle acts through
			// OnToggleChecked, which inverts NameSelectToggle.
			dialogEvents.SubscribeToChanges(NameSelectToggle);

			// The four editable numerics start disabled; UpdateEnable enables them only while
			// NameSelectToggle is checked.
			LowerLimitNumeric = AddNumeric();
			LowerLimitNumeric.Unit = StandardUnits.Length.Millimeter;
			LowerLimitNumeric.IsEnabled = false;
			dialogEvents.SubscribeToChanges(LowerLimitNumeric, false);

			LowerDevNumeric = AddNumeric();
			LowerDevNumeric.Unit = StandardUnits.Length.Millimeter;
			LowerDevNumeric.IsEnabled = false;
			dialogEvents.SubscribeToChanges(LowerDevNumeric, false);

			// The nominal is display-only, so it is neither editable nor subscribed to
			// dialogEvents.
			NominalNumeric = new NumericInputControl() { IsReadOnly = true, IsEnabled = false, Unit = StandardUnits.Length.Millimeter };
			NominalNumeric.SetNumericPrecisionByGeneralSettings();

			UpperLimitNumeric = AddNumeric();
			UpperLimitNumeric.Unit = StandardUnits.Length.Millimeter;
			UpperLimitNumeric.IsEnabled = false;
			dialogEvents.SubscribeToChanges(UpperLimitNumeric, false);
			
			UpperDevNumeric = AddNumeric();
			UpperDevNumeric.Unit = StandardUnits.Length.Millimeter;
			UpperDevNumeric.IsEnabled = false;
			dialogEvents.SubscribeToChanges(UpperDevNumeric, false);

			ToleranceNameStringControl = new CompoundStringControl()
			{
				ValueListMode = ValueListMode.ValueListWithCustomMenu,
				IsVisible = _canSelectFromList,
				IsEnabled = true
			};

			ChooseFromWindowButton = new InputControlButton()
			{
				Icon = Utils.LoadIcon("Choice", 16, 16),
			};
			ToleranceNameStringControl.Buttons.Add(ChooseFromWindowButton);
			ChooseFromWindowButton.Clicked += OnChooseFromWindowButtonClicked;
			ToleranceNameStringControl.TextChanged += OnToleranceNameStringControlTextChanged;

			dialogEvents.SubscribeToChanges(ToleranceNameStringControl);
			dialogEvents.SubscribeToChanges(ChooseFromWindowButton);

			// A 1×1 grid holds the name field, so ChangeTableToleranceControl can swap another
			// control into the same cell.
			TableTolerances = new GridControl("Grid", 1, 1);
			TableTolerances.SetControl(0, 0, ToleranceNameStringControl);
			TableTolerances.MinHeight = ToleranceNameStringControl.MinHeight;
		}

		protected NumericInputControl AddNumeric()
		{
			// Numerics accept variables and start with the lock shown and checked; precision
			// follows the general settings.
			var numeric = new NumericInputControl()
			{
				AllowVariable = true,
				LockMode = ToolVisibility.Normal,
				LockBehavior = ControlLockBehavior.Extended,
				LockState = CheckState.Checked
			};
			numeric.SetNumericPrecisionByGeneralSettings();
			return numeric;
		}

		public void ChangeTableToleranceControl(BaseControl control)
		{
			TableTolerances.SetControl(0, 0, control);
		}

		private void OnToleranceNameStringControlTextChanged(object sender, BaseEventArgs e)
		{
			FindToleranceByText();
		}

		/// <summary>
		/// Ищет допуск в базе по введенному пользователем имени, и при ненулевом параметре заполняет соответсвующие строки
		/// </summary>
		private bool FindToleranceByText(bool loadToNumerics = true)
		{
			// An empty name returns false at once and leaves every numeric as it is.
			var text = ToleranceNameStringControl.Text;
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}

			var unit = StandardUnits.Length.Millimeter;
			// NominalNumeric is loaded with 0 mm before the lookup, so each limit written below
			// equals its deviation: a name giving -0.02 and 0.01 yields limits -0.02 and 0.01.
			var nominal = new DoubleUnitParameter(0, unit);

			NominalNumeric.UpdateData(nominal, false);
			// Events are suppressed so these writes raise no change notifications through
			// dialogEvents while the values are filled in.
			using (LowerDevNumeric.SuppressEvents())
			using (UpperDevNumeric.SuppressEvents())
			using (UpperLimitNumeric.SuppressEvents())
			using (LowerLimitNumeric.SuppressEvents())
			{
				if (VariableTolerance.GetDeviation(text, NominalNumeric.Value, NominalNumeric.Unit, out var lowerDev, out var upperDev))
				{
					if (loadToNumerics)
					{
						var valueOfUpperDev = new DoubleUnitParameter(upperDev, unit);
						var valueOfLowerDev = new DoubleUnitParameter(lowerDev, unit);
						LowerDevNumeric.UpdateData(valueOfLowerDev, false);
						UpperDevNumeric.UpdateData(valueOfUpperDev, false);
						LowerLimitNumeric.UpdateData(new DoubleUnitParameter(nominal.In_mm() + lowerDev, unit), false);
						UpperLimitNumeric.UpdateData(new DoubleUnitParameter(nominal.In_mm() + upperDev, unit), false);
					}
					return true;
				}
				else
				{
					// An unknown name zeroes both deviations and sets both limits to the nominal.
					if (loadToNumerics)
					{
						var valueOfUpperDev = new DoubleUnitParameter(0, unit);
						var valueOfLowerDev = new DoubleUnitParameter(0, unit);

						LowerDevNumeric.UpdateData(valueOfLowerDev, false);
						UpperDevNumeric.UpdateData(valueOfUpperDev, false);
						LowerLimitNumeric.UpdateData(nominal, false);
						UpperLimitNumeric.UpdateData(nominal, false);
					}
					return false;
				}
			}
		}

		private void OnChooseFromWindowButtonClicked(object sender, BaseEventArgs e)
		{
			try
			{
				// When the window returns a tolerance, its field name and min and max deviations
				// are copied in, and each limit is the nominal plus its deviation; for example,
				// nominal 20 and max 0.033 give an upper limit of 20.033.
				if (PopupManager.ShowSelectToleranceWindow(NominalNumeric.Value, StandardUnits.Length.Millimeter, out var toleranceProperties))
				{
					// Suppressing the name field's events keeps TextChanged from rerunning the
					// lookup, which would overwrite the values just taken from the window.
					using (ToleranceNameStringControl.SuppressEvents())
					{
						ToleranceNameStringControl.Text = toleranceProperties.ToleranceField;
						LowerDevNumeric.Value = toleranceProperties.Min;
						UpperDevNumeric.Value = toleranceProperties.Max;

						UpperLimitNumeric.Value = NominalNumeric.Value + UpperDevNumeric.Value;
						LowerLimitNumeric.Value = NominalNumeric.Value + LowerDevNumeric.Value;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void OnToggleChecked(object sender, CheckedChangedEventArgs e)
		{
			if (!(sender is ToggleControl toggle))
			{
				return;
			}

			if (toggle == DeviationToggle)
			{
				// A DeviationToggle change only inverts NameSelectToggle (true becomes false,
				// false becomes true, an unknown state becomes false) and returns; the enabling
				// logic below runs for NameSelectToggle.
				NameSelectToggle.IsChecked = NameSelectToggle.IsChecked is bool value && !value;
				return;
			}

			UpdateEnable(toggle);
			// Leaving manual entry clears all four numerics, then refills them from the name if
			// one is set.
			if (toggle.IsChecked == false)
			{
				ResetNumeric(UpperLimitNumeric);
				ResetNumeric(UpperDevNumeric);
				ResetNumeric(LowerLimitNumeric);
				ResetNumeric(LowerDevNumeric);

				if (!string.IsNullOrEmpty(ToleranceNameStringControl.Text))
				{
					FindToleranceByText();
				}
			}
		}

		private void UpdateEnable(ToggleControl toggle)
		{
			// Both toggles are reloaded from the given toggle's state, with DeviationToggle kept
			// opposite to NameSelectToggle.
			NameSelectToggle.Load(toggle.IsChecked ?? false);
			DeviationToggle.Load(!(NameSelectToggle.IsChecked ?? false));
			// Checked enables the numerics and disables the name field, picker and grid; unchecked
			// does the reverse; an unknown state disables both sides.
			ToleranceNameStringControl.IsEnabled = toggle.IsChecked == false;
			ChooseFromWindowButton.IsEnabled = toggle.IsChecked == false;
			UpperLimitNumeric.IsEnabled = toggle.IsChecked ?? false;
			UpperDevNumeric.IsEnabled = toggle.IsChecked ?? false;
			LowerLimitNumeric.IsEnabled = toggle.IsChecked ?? false;
			LowerDevNumeric.IsEnabled = toggle.IsChecked ?? false;
			TableTolerances.IsEnabled = toggle.IsChecked == false;
		}

		private void ResetNumeric(NumericInputControl numeric)
		{
			using (numeric.SuppressEvents())
			{
				numeric.Value = 0;
			}
		}

		internal void UpdateData(ParameterTolerances parameterTolerances, bool isSaved)
		{
			// The nominal is passed false in both directions, since it is read-only in this row.
			NominalNumeric.UpdateData(parameterTolerances.Nominal, false);
			UpperLimitNumeric.UpdateData(parameterTolerances.UpperLimit, isSaved);
			LowerLimitNumeric.UpdateData(parameterTolerances.LowerLimit, isSaved);
			UpperDevNumeric.UpdateData(parameterTolerances.UpperDev, isSaved);
			LowerDevNumeric.UpdateData(parameterTolerances.LowerDev, isSaved);

			// On save, the name (when list selection is allowed) and the manual-entry flag go into
			// the model; otherwise the model fills the toggles, the name and its value list.
			if (isSaved)
			{
				if (_canSelectFromList)
				{
					parameterTolerances.Name = ToleranceNameStringControl.Text;
				}
				parameterTolerances.IsUserUpperLowerValues = NameSelectToggle.IsChecked ?? false;
			}
			else
			{
				NameSelectToggle.Load(parameterTolerances.IsUserUpperLowerValues);
				DeviationToggle.Load(!parameterTolerances.IsUserUpperLowerValues);

				if (_canSelectFromList)
				{
					using (ToleranceNameStringControl.SuppressEvents())
					{
						ToleranceNameStringControl.Text = parameterTolerances.Name;
						ToleranceNameStringControl.ValueList.Clear();
						// The divider closes the list of available names and is skipped when there
						// are none.
						if (parameterTolerances.AvailableTolerances.Count > 0)
						{
							foreach (var item in parameterTolerances.AvailableTolerances)
							{
								ToleranceNameStringControl.ValueList.Add(new ValueListItem(item));
							}
							ToleranceNameStringControl.ValueList.Add(new ValueListItem(ValueListItemType.Divider));
						}
					}
				}

				UpdateEnable(NameSelectToggle);

				parameterTolerances.Update();
			}
	
			// The name field and picker are hidden when list selection is off, or when
			// Utils.DoublesAreEqual judges the nominal equal to 0.
			ChooseFromWindowButton.IsVisible = _canSelectFromList && !Utils.DoublesAreEqual(parameterTolerances.Nominal, 0);
			ToleranceNameStringControl.IsVisible = _canSelectFromList && !Utils.DoublesAreEqual(parameterTolerances.Nominal, 0);

			// In manual mode, a name that no longer resolves is cleared, while the deviation and
			// limit numerics stay as they are.
			if (NameSelectToggle.IsChecked ?? false)
			{
				ResetToleranceStringControlIfFailed();
			}
		}

		public void ResetToleranceStringControlIfFailed()
		{
			// Passing false only tests whether the name resolves; the deviation and limit numerics
			// are not written.
			if (!FindToleranceByText(false))
			{
				using (ToleranceNameStringControl.SuppressEvents())
				{
					// Suppressed so that clearing the text raises no TextChanged or change
					// notification.
					ToleranceNameStringControl.Text = string.Empty;
				}
			}
		}

		/// <summary>
		/// Меняет верхнее и нижнее отклонения местами
		/// </summary>
		internal void FlipDeviations()
		{
			// Both deviations are read from the controls; nothing changes when the upper one
			// already exceeds the lower.
			var upper = new DoubleDefaultUnitParameter();
			var lower = new DoubleDefaultUnitParameter();

			UpperDevNumeric.UpdateData(upper, true);
			LowerDevNumeric.UpdateData(lower, true);

			if (upper.In_mm() > lower.In_mm())
			{
				return;
			}

			// Otherwise the two swap: upper -0.02 and lower 0.01 become upper 0.01 and lower
			// -0.02, and equal values swap with no visible change.
			UpperDevNumeric.UpdateData(lower, false);
			LowerDevNumeric.UpdateData(upper, false);
		}
	}
}
