/*
 * Extension methods that copy the value, variable and unit of a NumericInputControl into each
 * parameter type, with one SetValue overload per type. The overloads for default-capable
 * parameters also set UseValue, which is true when the control's lock is unchecked.
 */
using System;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	internal static class InputParameterExtentions
	{
		public static void SetValue(this DoubleParameter inputParameter, NumericInputControl control)
		{
			inputParameter.Set(control.Value, control.Variable);
		}
		public static void SetValue(this DoubleUnitParameter inputParameter, NumericInputControl control)
		{
			inputParameter.Set(control.Value, control.Variable, control.Unit);
		}
		public static void SetValue(this DoubleDefaultParameter inputParameter, NumericInputControl control)
		{
			// Only the value is copied here; the control's variable is not passed on.
			inputParameter.UseValue = control.LockState == TFlex.Dialogs.CheckState.Unchecked;
			inputParameter.Value = control.Value;
		}
		public static void SetValue(this DoubleDefaultUnitParameter inputParameter, NumericInputControl control)
		{
			bool isDefault = control.LockState == TFlex.Dialogs.CheckState.Unchecked;
			inputParameter.UseValue = isDefault;
			inputParameter.Set(control.Value, control.Variable, control.Unit);
		}
		public static void SetValue(this DoubleDefaultVarParameter inputParameter, NumericInputControl control)
		{
			bool isDefault = control.LockState == TFlex.Dialogs.CheckState.Unchecked;
			inputParameter.UseValue = isDefault;
			inputParameter.Set(control.Value, control.Variable);
		}
		public static void SetValue(this IntParameter inputParameter, NumericInputControl control)
		{
			// Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4.
			inputParameter.Set((int)Math.Round(control.Value), control.Variable);
		}
	}
}
