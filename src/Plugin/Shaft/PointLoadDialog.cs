/*
 * Builds and refreshes the input panel for a single point load on a shaft: the constructor lays
 * out labels, numeric fields and a plane selector, and the update methods copy values from the
 * selected load element into those controls. In normal mode the controls sit in a five-row grid
 * inside a framed group with the two base toggles. In gearing display mode only the load value and
 * the plane/angle row are placed in a two-row grid. UpdateData fills the fields and fixes the
 * angle for the chosen plane, then applies ranges, visibility and enabled state in that order.
 * Visibility and enabled state rely on the plane and angle values written just before them.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	internal class PointLoadDialog : StrengthInputValues
	{
		internal LoadTypeSelect LoadTypeSelect { get; }
		internal NumericInputControl RelativeCoordinateNumeric { get; }
		internal NumericInputControl AbsoluteCoordinateNumeric { get; }
		internal NumericInputControl StartCoordinateNumeric { get; }
		internal NumericInputControl LoadValueNumeric { get; }
		internal LoadPlaneSelect LoadPlaneSelect { get; }
		internal NumericInputControl AngleNumeric { get; }

		internal StaticTextControl RelativeCoordinateLabel { get; }
		internal StaticTextControl AbsoluteCoordinateLabel { get; }
		internal StaticTextControl StartCoordinateLabel { get; }
		internal StaticTextControl LoadValueLabel { get; }
		internal StaticTextControl LoadPlaneLabel { get; }
		private GridControl grid { get; }

		public PointLoadDialog(DialogEvents dialogEvents, bool isGearingDisplayMode = false) : base(dialogEvents, isGearingDisplayMode)
		{
			RelativeCoordinateLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_RelativeCoordinate, true);
			AbsoluteCoordinateLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_AbsoluteCoordinate, true);
			StartCoordinateLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_StartCoordinate, true);
			LoadPlaneLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_AngleInput, true);
			LoadValueLabel = ShaftUtils.AddStaticTextControl(Resources.IDS_Shaft_Strength_LoadValue, true);

			RelativeCoordinateNumeric = AddNumeric();
			AbsoluteCoordinateNumeric = AddNumeric();
			// Absolute coordinate is display-only: SetEnable never touches it and it is not
			// subscribed to changes, so it stays disabled.
			AbsoluteCoordinateNumeric.IsEnabled = false;
			StartCoordinateNumeric = AddNumeric();

			RelativeCoordinateNumeric = new NumericInputControl();
			LoadPlaneSelect = new LoadPlaneSelect();
			AngleNumeric = new NumericInputControl();
			LoadValueNumeric = new NumericInputControl();

			// Controls made by AddNumeric already got their precision there, so only the controls
			// created directly with new need it here.
			RelativeCoordinateNumeric.SetNumericPrecisionByGeneralSettings();
			AngleNumeric.SetNumericPrecisionByGeneralSettings();
			LoadValueNumeric.SetNumericPrecisionByGeneralSettings();

			// The base constructor has already stored the mode flag before this body runs, so it
			// is valid to branch on it here.
			if (!_isGearingDisplayMode)
			{
				// Five rows by three columns; only the plane row (label, angle field, selector)
				// uses the third column, and the other rows span columns 1 and 2 below.
				grid = new GridControl("PointLoadDataAuxGrid", 5, 3);

				int loadValueRow = grid.SetControlsToGridRow(0, LoadValueLabel, LoadValueNumeric);
				int startCoordinRow = grid.SetControlsToGridRow(1, StartCoordinateLabel, StartCoordinateNumeric);
				int relativeCoorRow = grid.SetControlsToGridRow(2, RelativeCoordinateLabel, RelativeCoordinateNumeric);
				int absoluteCoorRow = grid.SetControlsToGridRow(3, AbsoluteCoordinateLabel, AbsoluteCoordinateNumeric);
				int angleEnumRow = grid.SetControlsToGridRow(4, LoadPlaneLabel, AngleNumeric, LoadPlaneSelect);

				// The angle field shares its row with the plane selector, so it gets a minimum
				// width to stay usable next to it.
				AngleNumeric.MinWidth = 80;

				grid.SetColumnSpan(loadValueRow, 1, 2);
				grid.SetColumnSpan(relativeCoorRow, 1, 2);
				grid.SetColumnSpan(startCoordinRow, 1, 2);
				grid.SetColumnSpan(absoluteCoorRow, 1, 2);

				grid.SetAutoWidth(0);
				grid.SetAutoWidth(1);

				FrameControl loadDataFrame = new FrameControl
				{
					HeaderText = Resources.IDS_Shaft_Strength_LoadInputFrameHeader
				};

				// The frame holds the grid first, then the two base toggles underneath it.
				loadDataFrame.Add(grid);
				loadDataFrame.Add(IsUsedInCalculation);
				loadDataFrame.Add(IsVisibleOnGraph);

				Parent.Add(loadDataFrame);
			}
			else
			{
				// Gearing layout: two rows only, with no coordinates and no frame, and the grid
				// goes straight into Parent.
				grid = new GridControl("PointLoadDataAuxGrid", 2, 3);

				// This replaces the earlier load value control with one that carries its own
				// label, so no separate label cell is needed in this row.
				LoadValueNumeric = new NumericInputControl
				{
					Label = Resources.IDS_Shaft_Strength_LoadValue,
					LockMode = ToolVisibility.CheckOut,
				};

				int loadValueRow = grid.SetControlsToGridRow(0, LoadValueNumeric);
				int angleEnumRow = grid.SetControlsToGridRow(1, LoadPlaneLabel, AngleNumeric, LoadPlaneSelect);

				// With no label cell, the load value field spans all three columns of row 0.
				grid.SetColumnSpan(loadValueRow, 0, 3);

				Parent.Add(grid);
			}


			// Runs after both branches, so it subscribes whichever LoadValueNumeric instance the
			// branch left in place; the absolute coordinate is left out because it is never
			// edited.
			TFlexExtensions.SubscribeControlsToChanges(dialogEvents, new BaseControl[]
			{
				RelativeCoordinateNumeric,
				StartCoordinateNumeric,
				LoadPlaneSelect,
				AngleNumeric,
				LoadValueNumeric
			});
		}

		/// <summary>
		/// Creates an unlabeled field with general-settings precision; its caption comes from a
		/// separate static text control placed beside it in the grid.
		/// </summary>
		protected NumericInputControl AddNumeric()
		{
			NumericInputControl numeric = new NumericInputControl { AutoAddLabelColon = true };
			numeric.SetNumericPrecisionByGeneralSettings();
			return numeric;
		}

		internal override void UpdateData(ShaftDialogHandler handler)
		{
			// The base call loads the two toggles before anything specific to point loads is
			// filled in.
			base.UpdateData(handler);

			StrengthInputElement input = handler.Shaft.Input.Strength.SelectedElement;

			// If the selection is not a point load, the fields keep whatever they showed before.
			if (!(input is PointLoadInput load))
				return;

			bool saved = handler.IsSaved;

			RelativeCoordinateNumeric.UpdateData(load.RelativeCoordinate, saved);
			AbsoluteCoordinateNumeric.UpdateData(load.AbsoluteCoordinate, saved);
			StartCoordinateNumeric.UpdateData(load.StartPointCoordinate, saved);
			LoadValueNumeric.UpdateData(load.NominalLoadValue, saved);
			// The selector's resulting plane is written back to the model; UpdateAngleNumeric then
			// reads the selector's SelectedEnum rather than load.Plane.
			load.Plane = LoadPlaneSelect.UpdateData(load.Plane, saved);
			UpdateAngleNumeric(load, saved);

			SetRanges(handler);
			SetVisible(handler);

			SetEnable(input);
		}

		internal override void UpdateDataForGearing(StrengthInputElement strengthElement, bool isSaved)
		{
			base.UpdateDataForGearing(strengthElement, isSaved);

			if (!(strengthElement is PointLoadInput load))
				return;

			LoadValueNumeric.UpdateData(load.NominalLoadValue, isSaved);
		}

		/// <summary>
		/// Plane XZ forces 90 degrees and plane XY forces 0 degrees, writing that value into the
		/// model and locking the field. Any other plane keeps the stored angle and unlocks the
		/// field. For example, a load saved at 45 degrees is overwritten to 90 once XZ is selected.
		/// </summary>
		private void UpdateAngleNumeric(PointLoadInput load, bool isSaved)
		{
			if (LoadPlaneSelect.SelectedEnum == LoadPlane.XZ)
			{
				load.Angle.Set(90, null, StandardUnits.Angle.Degree);
				AngleNumeric.UpdateData(load.Angle, isSaved);
				AngleNumeric.IsEnabled = false;
			}
			else if (LoadPlaneSelect.SelectedEnum == LoadPlane.XY)
			{
				load.Angle.Set(0, null, StandardUnits.Angle.Degree);
				AngleNumeric.UpdateData(load.Angle, isSaved);
				AngleNumeric.IsEnabled = false;
			}
			else
			{
				AngleNumeric.UpdateData(load.Angle, isSaved);
				AngleNumeric.IsEnabled = true;
			}
		}

		/// <summary>
		/// The angle is limited to 0–360, and the relative coordinate to 0 through the shaft's
		/// total length; a shaft of total length 500 gives 0–500.
		/// </summary>
		internal override void SetRanges(ShaftDialogHandler handler)
		{
			double totalLength = handler.Shaft.Input.Geometry.TotalShaftLength;

			(AngleNumeric.Range, AngleNumeric.HintText) = ShaftUtils.NumericHintRangeGeneration(0, 360, true, true, 0.00001);
			(RelativeCoordinateNumeric.Range, RelativeCoordinateNumeric.HintText) = ShaftUtils.NumericHintRangeGeneration(0, totalLength, true, true, 0.00001);
		}


		/// <summary>
		/// Torque loads hide the plane label, angle and selector, and reset the model to angle 0
		/// and plane XY. Other load types show all three.
		/// </summary>
		private void SetVisible(ShaftDialogHandler handler)
		{
			bool saved = handler.IsSaved;

			var auxInput = handler.Shaft.Input.Strength.SelectedElement;

			if (!(auxInput is LoadInput input))
				return;

			if (input.Type == LoadTypes.Torque)
			{
				LoadPlaneLabel.IsVisible = false;
				AngleNumeric.IsVisible = false;
				input.Angle.Set(0, null, StandardUnits.Angle.Degree);
				AngleNumeric.Load(input.NominalLoadValue);
				LoadPlaneSelect.IsVisible = false;
				LoadPlaneSelect.Load(LoadPlane.XY);
				input.Plane = LoadPlaneSelect.SelectedEnum;
			}
			else
			{
				LoadPlaneLabel.IsVisible = true;
				AngleNumeric.IsVisible = true;
				LoadPlaneSelect.IsVisible = true;
			}

			// The angle field remains visible only when the plane is Angle. XY, XZ and the torque
			// case, which was just forced to XY, all end up hidden.
			AngleNumeric.IsVisible &= input.Plane == LoadPlane.Angle;

		}

		/// <summary>
		/// Externally provided elements lock every editable field and its label. Because this runs
		/// last in UpdateData, the AngleNumeric state set here replaces the one UpdateAngleNumeric
		/// chose.
		/// </summary>
		private void SetEnable(StrengthInputElement element)
		{
			RelativeCoordinateNumeric.IsEnabled = !element.IsExternalyProvided;
			LoadValueNumeric.IsEnabled = !element.IsExternalyProvided;
			LoadPlaneSelect.IsEnabled = !element.IsExternalyProvided;
			AngleNumeric.IsEnabled = !element.IsExternalyProvided;
			RelativeCoordinateLabel.IsEnabled = !element.IsExternalyProvided;
			StartCoordinateNumeric.IsEnabled = !element.IsExternalyProvided;
			LoadValueLabel.IsEnabled = !element.IsExternalyProvided;
			LoadPlaneLabel.IsEnabled = !element.IsExternalyProvided;
		}

		/// <summary>
		/// No point-load specific handling; the base writes the toggle state back to the selected
		/// element.
		/// </summary>
		internal override void TogglesClicked(ShaftDialogHandler handler, ToggleControl toggle)
		{
			base.TogglesClicked(handler, toggle);
		}
	}
}
