/*
 * Builds dialog controls and connects them to parents, grids and change events. AddNumeric returns
 * a numeric input whose precision comes from the general settings and which is already subscribed
 * to the given dialog events. The grid helpers place a list of controls along one column or one
 * row by position. SubscribeControlsToChanges routes each control to the SubscribeToChanges
 * overload for its concrete type.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
	internal static partial class TFlexExtensions
	{
		#region Controls Adding

		internal static void AddControlsToParrent(this BaseControl parent, params BaseControl[] controls)
		{
			foreach (BaseControl control in controls)
				parent.Add(control);
		}

		internal static NumericInputControl AddNumeric(DialogEvents dialogEvents, string label = "", bool hasLock = false)
		{
			// With hasLock the lock tool is visible and shown on edit; without it the lock is
			// hidden with no lock behaviour. AllowVariable is set in both cases.
			NumericInputControl numeric = new NumericInputControl
			{
				Label = label,
				LockBehavior = hasLock ? ControlLockBehavior.LockModeVisibleOnEdit : ControlLockBehavior.None,
				LockMode = hasLock ? ToolVisibility.Visible : ToolVisibility.Hidden,
				AllowVariable = true
			};
			Utils.SetNumericPrecisionByGeneralSettings(numeric);
			// Uses the same false argument that SubscribeControlsToChanges passes for numeric
			// inputs, so both paths register numerics the same way.
			dialogEvents.SubscribeToChanges(numeric, false);
			return numeric;
		}
		
		/// <summary>
		/// Control i goes to row i of the given column, starting at row 0; for example three
		/// controls fill rows 0, 1 and 2.
		/// </summary>
		internal static void SetControlsToGridColumn(this GridControl grid, int columnId, params BaseControl[] controls)
		{
			if (controls.Length == 0)
				return;
			for (int i = 0; i < controls.Length; i++)
				grid.SetControl(i, columnId, controls[i]);
		}

		/// <summary>
		/// Control i goes to column i of the given row; the row index is returned unchanged, even
		/// for an empty array.
		/// </summary>
		internal static int SetControlsToGridRow(this GridControl grid, int rowId, params BaseControl[] controls)
		{
			if (controls.Length == 0)
				return rowId;
			for (int i = 0; i < controls.Length; i++)
				grid.SetControl(rowId, i, controls[i]);
			return rowId;
		}
		#endregion

		#region Subscribe to changes

		internal static void SubscribeControlsToChanges(this DialogEvents events, params BaseControl[] controls)
		{
			foreach (BaseControl control in controls)
			{
				// The first matching case wins, so order matters only for a control that matches
				// more than one type; a control of any other type matches no case and is not
				// subscribed.
				switch (control)
				{
					case SelectControl selectControl:
						events.SubscribeToChanges(selectControl);
						continue;

					case NumericInputControl inputControl:
						events.SubscribeToChanges(inputControl, false);
						continue;

					case SimpleListControl simpleListControl:
						events.SubscribeToChanges(simpleListControl);
						continue;

					case ToggleControl toggleControl:
						events.SubscribeToChanges(toggleControl);
						continue;

					case ButtonControl buttonControl:
						events.SubscribeToChanges(buttonControl);
						continue;

					case CompoundStringControl compoundStringControl:
						events.SubscribeToChanges(compoundStringControl);
						continue;

					case SliderControl sliderControl:
						events.SubscribeToChanges(sliderControl);
						continue;

					case ObjectSelectControl objectSelectControl:
						events.SubscribeToChanges(objectSelectControl);
						continue;

					case TabControl tabControl:
						events.SubscribeToChanges(tabControl);
						continue;
				}
			}
		}

		#endregion
	}
}
