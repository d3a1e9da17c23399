/*
 * Extension methods move values between NumericInputControl and the plugin's parameter types in
 * both directions. Each UpdateData overload chooses Save or Load from its save flag. Then, except
 * for a null RealParameter, it refreshes the up/down buttons through
 * TFlexUtils.CheckUpDownButtons. Most Load methods run inside SuppressEvents, so filling the
 * control raises no change events. The lock check box maps to UseValue: Unchecked means the
 * parameter's own value is used, and Checked means it is not. Where a parameter holds a variable,
 * the Load and Set methods give the control that variable; otherwise they write the plain number.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	internal static class NumericInputControlExtensions
	{
		/// <summary>
		/// Whenever the control is unlocked, its value is cleared without raising events. The
		/// control is returned so the call can be chained.
		/// </summary>
		public static NumericInputControl AddClearOnUnlock(this NumericInputControl control)
		{
			control.Unlocked += (sender, args) =>
			{
				using (control.SuppressEvents())
				{
					control.ClearValue();
				}
			};
			return control;
		}

		public static void UpdateLimits(this NumericInputControl control, StandardizedParameter parameter, bool isSetRange = true)
		{
			// double.MinValue and double.MaxValue mark open ends and show as infinity signs; any
			// other value goes through Utils.ToString.
			string Format(double value)
			{
				if (Utils.DoublesAreEqual(value, double.MinValue))
				{
					return "-∞";
				}
				else if (Utils.DoublesAreEqual(value, double.MaxValue))
				{
					return "∞";
				}
				else
				{
					return Utils.ToString(value, 2, false);
				}
			}

			// With isSetRange false, only the hint text changes and the control's range is left as
			// it was.
			if (isSetRange)
			{
				control.SetRange(parameter.LowerLimit, parameter.UpperLimit);
			}

			string limits;

			// Less and Greater use parentheses for exclusive bounds; every other condition
			// uses brackets, for example "[0.5; ∞]".
			if (parameter.LimitCondition == LimitCondition.Less || parameter.LimitCondition == LimitCondition.Greater)
			{
				limits = "(" + Format(parameter.LowerLimit) + "; " + Format(parameter.UpperLimit) + ")";
			}
			else
			{
				limits = "[" + Format(parameter.LowerLimit) + "; " + Format(parameter.UpperLimit) + "]";
			}

			control.HintText = limits;
		}

		/// <summary>
		/// Загружает значение из параметра.
		/// </summary>
		/// <param name="control">Элемент управления.</param>
		/// <param name="parameter">Параметр.</param>
		/// <param name="valueToDll">The saved value is kept in the parameter's own unit, so values handed on
		/// to the calculation stay in one unit.</param>
		/// <param name="allowLimitOrHint">When false, loading leaves the control's lock as the dialog set it.</param>
		public static void UpdateData(this NumericInputControl control, RealParameter parameter, bool save, bool updateLock = true, bool valueToDll = false, bool allowLimitOrHint = true)
		{
			// A null parameter does nothing, not even the up/down button refresh.
			if (parameter == null)
			{
				return;
			}

			if (save)
			{
				if (control.LockMode == ToolVisibility.On || control.LockMode == ToolVisibility.On)
				{
					// UseValue becomes true only when the lock box is unchecked.
					parameter.UseValue = control.LockState == CheckState.Unchecked;
				}

				// If either unit is null, the value is stored together with the control's unit
				// instead of being converted.
				if (valueToDll && control.Unit != null && parameter.Unit != null)
					parameter.Set(control.Unit.ConvertTo(parameter.Unit, control.Value), control.Variable);
				else
					parameter.Set(control.Value, control.Variable, control.Unit);
				TFlexUtils.CheckUpDownButtons(control);
			}
			else
			{
				using (control.SuppressEvents())
				{
					control.Unit = parameter.Unit;
					// A parameter without a variable holder clears the control's variable.
					control.Variable = parameter.VariableHolder?.Value;
					control.Value = parameter.Value;

					// When UseValue has no value, the lock state is left untouched; otherwise true
					// maps to Unchecked and false to Checked.
					if (allowLimitOrHint && parameter.UseValue.HasValue)
					{
						control.LockState = parameter.UseValue.Value ? CheckState.Unchecked : CheckState.Checked;

						if (updateLock)
						{
							control.LockBehavior = ControlLockBehavior.InvertLock;
							control.LockMode = ToolVisibility.On;
						}
					}

					TFlexUtils.CheckUpDownButtons(control);
				}
			}
		}

		/// <summary>
		/// Загружает значение из параметра.
		/// </summary>
		/// <param name="control">Элемент управления.</param>
		/// <param name="parameter">Параметр.</param>
		public static void UpdateData(this NumericInputControl control, DoubleParameter parameter, bool save)
		{
			if (save)
			{
				control.Save(parameter);
			}
			else
			{
				control.Load(parameter);
			}
			TFlexUtils.CheckUpDownButtons(control);
		}

		/// <summary>
		/// With allowLimitOrHint false, loading leaves the lock state alone and only the value, or
		/// the variable, is shown.
		/// </summary>
		internal static void UpdateData(this NumericInputControl control, DoubleDefaultVarParameter parameter, bool save, bool isByGeneralPrecision = false, bool allowLimitOrHint = true)
		{
			if (save)
			{
				control.Save(parameter);
			}
			else if (allowLimitOrHint)
			{
				control.Load(parameter, isByGeneralPrecision);
			}
			else
			{
				// The lock state set by the dialog is kept; only the value is shown.
				control.Set((DoubleParameter)parameter, isByGeneralPrecision);
			}
			TFlexUtils.CheckUpDownButtons(control);
		}

		/// <summary>
		/// Загружает значения из параметра "Параметр с размерностью и значением по умолчанию".
		/// </summary>
		/// <param name="control">Элемент управления.</param>
		/// <param name="parameter">Параметр (<see cref="DoubleDefaultUnitParameter"/>).</param>
		public static void UpdateData(this NumericInputControl control, DoubleDefaultUnitParameter parameter, bool save)
		{
			if (save)
			{
				control.Save(parameter);
			}
			else
			{
				// loadIfDefault is true, so the value is loaded even when the parameter's default
				// is in use.
				control.Load(parameter, true);
			}
			TFlexUtils.CheckUpDownButtons(control);
		}

		/// <summary>
		/// Загружает значения из параметра с размерностью"".
		/// </summary>
		/// <param name="control">Элемент управления.</param>
		/// <param name="parameter">Параметр (<see cref="DoubleUnitParameter"/>).</param>
		public static void UpdateData(this NumericInputControl control, DoubleUnitParameter parameter, bool save)
		{
			if (save)
			{
				control.Save(parameter);
			}
			else
			{
				control.Load(parameter);
			}
			TFlexUtils.CheckUpDownButtons(control);
		}

		/// <summary>
		/// Загружает значения из параметра "Параметр со значением по умолчанию".
		/// </summary>
		/// <param name="control">Элемент управления.</param>
		/// <param name="parameter">Параметр (<see cref="DoubleDefaultParameter"/>).</param>
		public static void UpdateData(this NumericInputControl control, DoubleDefaultParameter parameter, bool save)
		{
			if (save)
			{
				control.Save(parameter);
			}
			else
			{
				control.Load(parameter);
			}
			TFlexUtils.CheckUpDownButtons(control);
		}

		/// <summary>
		/// Загружает значения из параметра 
		/// </summary>
		/// <param name="control">Элемент управления.</param>
		/// <param name="parameter">Параметр (<see cref="IntParameter"/>).</param>
		public static void UpdateData(this NumericInputControl control, IntParameter parameter, bool save)
		{
			if (save)
			{
				control.Save(parameter);
			}
			else
			{
				control.Load(parameter);
			}
			TFlexUtils.CheckUpDownButtons(control);
		}

		public static void SetIfUnchecked(this NumericInputControl inputControl, double value, bool isByGeneralPrecision = false)
		{
			using (inputControl.SuppressEvents())
			{
				// Writes only when the lock is Checked, that is when UseValue would be false, and
				// leaves a value the user has kept alone.
				if (inputControl.LockState == CheckState.Checked)
				{
					inputControl.Value = SetByGeneralPrecision(value, isByGeneralPrecision);
					inputControl.Variable = null;
				}
			}
		}

		public static void Set(this NumericInputControl inputControl, double value, bool isByGeneralPrecision = false)
		{
			using (inputControl.SuppressEvents())
			{
				inputControl.Value = SetByGeneralPrecision(value, isByGeneralPrecision);
				// The variable is cleared, so the control shows the plain number instead of a
				// variable.
				inputControl.Variable = null;
			}
		}

		public static void Load(this NumericInputControl control, DoubleUnitParameter parameter)
		{
            using (control.SuppressEvents())
            {
                control.Unit = parameter.Unit;
                // When a variable is present, only the variable is written and Value is left as it
                // was.
                if (parameter?.VariableHolder?.Value != null)
                {
                    control.Variable = parameter.VariableHolder.Value;
                }
                else
                {
                    control.Value = parameter.Value;
                }
            }
		}

		public static void Load(this NumericInputControl control, DoubleParameter inputVariable)
		{
			using (control.SuppressEvents())
			{
				if (inputVariable?.VariableHolder?.Value != null)
				{
					control.Variable = inputVariable.VariableHolder.Value;
				}
				else
				{
					control.Value = inputVariable.Value;
					control.Variable = null;
				}
			}
		}

		public static void Load(this NumericInputControl control, IntParameter inputVariable)
		{
			if (inputVariable?.VariableHolder?.Value != null)
			{
				control.Variable = inputVariable.VariableHolder.Value;
			}
			else
			{
				control.Value = inputVariable.Value;
			}
		}

		public static void Set(this NumericInputControl control, DoubleDefaultUnitParameter parameter, bool loadIfUnused = false)
		{
			using (control.SuppressEvents())
			{
				// The lock is Unchecked when the parameter uses its own value or holds a variable.
				control.LockState = parameter.UseValue || parameter?.VariableHolder?.Value != null ? CheckState.Unchecked : CheckState.Checked;
			}

			// The cast selects the DoubleUnitParameter overload of Set, and false there turns off
			// general-precision rounding.
			if (loadIfUnused || parameter.UseValue)
			{
				control.Set((DoubleUnitParameter)parameter, false);
			}
		}

		public static void Load(this NumericInputControl control, DoubleDefaultVarParameter parameter, bool isByGeneralPrecision = false)
		{
			using (control.SuppressEvents())
			{
				control.LockState = parameter.UseValue || parameter?.VariableHolder?.Value != null ? CheckState.Unchecked : CheckState.Checked;
			}

			// The cast selects the DoubleParameter overload of Set, which leaves the control's
			// unit unchanged.
			control.Set((DoubleParameter)parameter, isByGeneralPrecision);
		}

		public static void Set(this NumericInputControl control, DoubleUnitParameter parameter, bool isByGeneralPrecision = false)
		{
            // A null parameter clears the unit and variable but leaves Value as it was.
            control.Unit = parameter?.Unit;

			if (parameter?.VariableHolder?.Value != null)
			{
				control.Variable = parameter.VariableHolder.Value;
			}
			else
			{
                if (parameter != null)
                {
                    control.Value = SetByGeneralPrecision(parameter.Value, isByGeneralPrecision);
                }

				control.Variable = null;
			}
		}

		public static void Save(this NumericInputControl control, DoubleUnitParameter parameter)
		{
			parameter.Set(control.Value, control.Variable, control.Unit);
		}

		public static void Save(this NumericInputControl control, IntParameter inputParameter)
		{
			// Math.Round uses banker's rounding by default, so 2.5 is stored as 2 and 3.5 as 4.
			inputParameter.Set((int)Math.Round(control.Value), control.Variable);
		}

		public static void Save(this NumericInputControl control, DoubleParameter inputParameter)
		{
			inputParameter.Set(control.Value, control.Variable);
		}

		public static void Save(this NumericInputControl control, DoubleDefaultUnitParameter inputParameter)
		{
			bool isChecked = control.LockState == CheckState.Unchecked;
			inputParameter.UseValue = isChecked;
			inputParameter.Set(control.Value, control.Variable, control.Unit);
		}

		public static void Save(this NumericInputControl control, DoubleDefaultVarParameter inputParameter)
		{
			bool isChecked = control.LockState == CheckState.Unchecked;
			inputParameter.UseValue = isChecked;
			inputParameter.Set(control.Value, control.Variable);
		}

		public static void Save(this NumericInputControl control, DoubleDefaultParameter inputParameter)
		{
			bool isChecked = control.LockState == CheckState.Unchecked;
			inputParameter.UseValue = isChecked;
			// Only the value and the flag are stored; this parameter type takes no variable or
			// unit here.
			inputParameter.Value = control.Value;
		}

		public static void Load(this NumericInputControl control, DoubleDefaultUnitParameter parameter, bool loadIfDefault = false)
		{
			using (control.SuppressEvents())
			{
				control.Unit = parameter.Unit;
				// Value and variable are loaded only when the parameter's value is in use or
				// loadIfDefault is set; the lock state is written afterwards in every case.
				if (loadIfDefault || parameter.UseValue)
				{
					control.Value = parameter.Value;

					if (parameter.VariableHolder?.Value != null)
					{
						control.Variable = parameter.VariableHolder.Value;
					}
					else
					{
						control.Value = parameter.Value;
						control.Variable = null;
					}
				}

				control.LockState = parameter.UseValue ? CheckState.Unchecked : CheckState.Checked;
			}
		}

		public static void Set(this NumericInputControl control, DoubleParameter inputVariable, bool isByGeneralPrecision = false)
		{
			if (inputVariable?.VariableHolder?.Value != null)
			{
				control.Variable = inputVariable.VariableHolder.Value;
			}
			else
			{
				// Unlike Load(DoubleParameter), this leaves the control's variable in place when
				// it writes a plain value.
				control.Value = SetByGeneralPrecision(inputVariable.Value, isByGeneralPrecision);
			}
		}

		public static void Set(this NumericInputControl control, IntParameter inputVariable)
		{
			if (inputVariable?.VariableHolder?.Value != null)
			{
				control.Variable = inputVariable.VariableHolder.Value;
			}
			else
			{
				control.Value = inputVariable.Value;
			}
		}

		public static void Load(this NumericInputControl control, DoubleDefaultParameter parameterValue)
		{
			using (control.SuppressEvents())
			{
				// When the default is in use, the control's value is not touched and only the lock
				// becomes Checked.
				if (parameterValue.UseValue)
				{
					control.Value = parameterValue.Value;
					control.LockState = CheckState.Unchecked;
				}
				else
				{
					control.LockState = CheckState.Checked;
				}
			}
		}

		public static void SetDefault(this NumericInputControl control, double defaultValue, Unit unit = null)
		{
			using (control.SuppressEvents())
			{
				control.SetDefaultValue(defaultValue, unit);

				// When the lock is Checked, the current value is cleared after the new default is
				// set.
				if (control.LockState == CheckState.Checked)
				{
					control.ClearValue();
				}
			}
		}

		public static double SetByGeneralPrecision(double value, bool isByGeneralPrecision)
		{
			// Rounding through Utils.RoundByGeneralPrecision happens only on request; otherwise
			// the value passes through unchanged.
			return isByGeneralPrecision
				? Utils.RoundByGeneralPrecision(value)
				: value;
		}
	}
}
