/*
 * Assembles the tool parameter group of the worm dialog: an editable WormToolContourGroup frame
 * followed by four tool inputs for pressure angles and grinding wheel geometry. UpdateData pushes
 * ToolInput values into those four controls. It lets Constants.WormNominalTool decide each
 * control's visibility from the whole input, and then delegates the refresh of the contour frame.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormToolParams
	{
		public GroupControl Parent { get; }

		internal WormToolContourGroup ContourGroup { get; }
		public NumericInputControl ToolNormalPressureAngle { get; }
		public NumericInputControl ToolTransversePressureAngle { get; }
		public NumericInputControl GrindingWheelOutsideDiameter { get; }
		public NumericInputControl GrindingWheelCurvatureRadius { get; }

		public WormToolParams(DialogEvents dialogEvents)
		{
			Parent = new GroupControl();

			// Passing false makes the contour editable, apart from the controls that AddNumeric
			// always forces read-only.
			ContourGroup = new WormToolContourGroup(false);
			Parent.Add(ContourGroup.ParentFrame);

			// WormToolContourGroup takes no DialogEvents, so its controls are subscribed only
			// here. The list holds the six controls the contour group binds to ToolInput; the
			// three computed read-only ones are not in it.
			var controls = new[] { ContourGroup.DepthCoeff, ContourGroup.AddendumCoeff, ContourGroup.ThicknessCoeff, ContourGroup.CurvatureCoeff, ContourGroup.DiameterQuotient, ContourGroup.TeethNumber };
			foreach (var control in controls)
			{
				dialogEvents.SubscribeToChanges(control);
			}

			ToolNormalPressureAngle = Parent.Add(new NumericInputControl
			{
				Unit = StandardUnits.Angle.Degree,
				HintText = Constants.WormNominalTool.ToolNormalPressureAngle.Name,
				Label = Constants.WormNominalTool.ToolNormalPressureAngle.Symbol,
				AllowVariable = true
			});
			dialogEvents.SubscribeToChanges(ToolNormalPressureAngle);

			ToolTransversePressureAngle = Parent.Add(new NumericInputControl
			{
				Unit = StandardUnits.Angle.Degree,
				HintText = Constants.WormNominalTool.ToolTransversePressureAngle.Name,
				Label = Constants.WormNominalTool.ToolTransversePressureAngle.Symbol,
				AllowVariable = true
			});
			dialogEvents.SubscribeToChanges(ToolTransversePressureAngle);

			GrindingWheelOutsideDiameter = Parent.Add(new NumericInputControl
			{
				Unit = StandardUnits.Length.Millimeter,
				HintText = Constants.WormNominalTool.TipDiameter.Name,
				Label = Constants.WormNominalTool.TipDiameter.Symbol,
				AllowVariable = true
			});
			dialogEvents.SubscribeToChanges(GrindingWheelOutsideDiameter);

			GrindingWheelCurvatureRadius = Parent.Add(new NumericInputControl
			{
				Unit = StandardUnits.Length.Millimeter,
				HintText = Constants.WormNominalTool.CurvatureRadius.Name,
				Label = Constants.WormNominalTool.CurvatureRadius.Symbol,
				AllowVariable = true
			});
			dialogEvents.SubscribeToChanges(GrindingWheelCurvatureRadius);
		}

		/// <summary>
		/// Each control gets its value first and its visibility second. The contour refresh runs
		/// last with the default isByGeneralPrecision of false. Because this group is not
		/// read-only, a saved handler still refreshes its input-bound fields instead of returning
		/// early.
		/// </summary>
		public void UpdateData(WormDialogHandler dialogHandler)
		{
			var input = dialogHandler.Input;
			var toolInput = input.ToolInput;

			ToolNormalPressureAngle.UpdateData(toolInput.ToolNormalPressureAngle, dialogHandler.IsSaved);
			ToolNormalPressureAngle.IsVisible = Constants.WormNominalTool.IsNormalPressureAngleVisible(input);

			ToolTransversePressureAngle.UpdateData(toolInput.ToolTransversePressureAngle, dialogHandler.IsSaved);
			ToolTransversePressureAngle.IsVisible = Constants.WormNominalTool.IsTransversePressureAngleVisible(input);

			GrindingWheelOutsideDiameter.UpdateData(toolInput.GrindingWheelOutsideDiameter, dialogHandler.IsSaved);
			GrindingWheelOutsideDiameter.IsVisible = Constants.WormNominalTool.IsOutsideDiameterVisible(input);

			GrindingWheelCurvatureRadius.UpdateData(toolInput.GrindingWheelCurvatureRadius, dialogHandler.IsSaved);
			GrindingWheelCurvatureRadius.IsVisible = Constants.WormNominalTool.IsCurvatureRadiusVisible(input);

			ContourGroup.UpdateData(dialogHandler);
		}
	}
}
