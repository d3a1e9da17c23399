/*
 * Fills the tool panel of nominal worm gear data. It shows a read-only copy of the tool contour
 * group followed by tool pressure angles, tip diameter, curvature radius and grinding wheel
 * values. UpdateData refreshes the contour group first, with general precision, and only then
 * reads the standard geometry. As a result, the contour group is updated even when no geometry has
 * been computed. Visibility of every other row comes from a predicate in
 * Constants.WormNominalTool, evaluated on the current input.
 */
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormToolNominalParams : WormNominalControlsBase
	{
		internal WormToolContourGroup ContourGroup { get; }

		public NumericWithStaticText ToolNormalPressureAngle { get; }
		public NumericWithStaticText ToolTransversePressureAngle { get; }
		public NumericWithStaticText TipDiameter { get; }
		public NumericWithStaticText CurvatureRadius { get; }
		public NumericWithStaticText GrindingWheelCentreDistance { get; }
		public NumericWithStaticText GrindingWheelNominalRadius { get; }

		public WormToolNominalParams()
		{
			CoeffGrid.Label = Properties.Resources.IDS_WormGearing_Nominal_Tool;

			HeaderLabelsVisible = false;
			// The nominal copy of the contour group is read-only, and UpdateData shows its values
			// with the general precision.
			ContourGroup = new WormToolContourGroup(isReadonly: true);
			// Adds the group's ParentFrame to this panel ahead of the numeric rows created below.
			AddBaseControl(ContourGroup.ParentFrame, true);

			// Each row is a read-only numeric with static text spanning both columns, and
			// UpdateData writes to its NumericControl.
			ToolNormalPressureAngle = AddNumericWithStaticText(Constants.WormNominalTool.ToolNormalPressureAngle, isReadonly: true, labelFirst: true, breakLine: false, columnPosition: ColumnPosition.BothColumns);
			ToolTransversePressureAngle = AddNumericWithStaticText(Constants.WormNominalTool.ToolTransversePressureAngle, isReadonly: true, labelFirst: true, breakLine: false, columnPosition: ColumnPosition.BothColumns);
			TipDiameter = AddNumericWithStaticText(Constants.WormNominalTool.TipDiameter, isReadonly: true, labelFirst: true, breakLine: false, columnPosition: ColumnPosition.BothColumns);
			CurvatureRadius = AddNumericWithStaticText(Constants.WormNominalTool.CurvatureRadius, isReadonly: true, labelFirst: true, breakLine: false, columnPosition: ColumnPosition.BothColumns);
			GrindingWheelCentreDistance = AddNumericWithStaticText(Constants.WormNominalTool.GrindingWheelCentreDistance, isReadonly: true, labelFirst: true, breakLine: false, columnPosition: ColumnPosition.BothColumns);
			GrindingWheelNominalRadius = AddNumericWithStaticText(Constants.WormNominalTool.GrindingWheelNominalRadius, isReadonly: true, labelFirst: true, breakLine: false, columnPosition: ColumnPosition.BothColumns);
		}

		public override void UpdateData(WormDialogHandler dialogHandler)
		{
			// Runs before the null check, so the contour group is refreshed even when the standard
			// geometry is missing and the rows below keep their old values.
			ContourGroup.UpdateData(dialogHandler, isByGeneralPrecision: true);

			GeometricalParameters StandardGeometry = dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters;
			if (StandardGeometry == null)
			{
				return;
			}

			// Each visibility predicate below receives the whole input and decides from it alone.
			WormGearInput Input = dialogHandler.Input;

			// Values are written whether or not their row ends up visible.
			Set(ToolNormalPressureAngle.NumericControl, StandardGeometry.AngleInDg.ToolNormalPressureAngle_alfa0n);
			ToolNormalPressureAngle.IsVisible = Constants.WormNominalTool.IsNormalPressureAngleVisible(Input);
			Set(ToolTransversePressureAngle.NumericControl, StandardGeometry.AngleInDg.ToolTransversePressureAngle_alfa0t);
			ToolTransversePressureAngle.IsVisible = Constants.WormNominalTool.IsTransversePressureAngleVisible(Input);
			// The tip diameter and the three remaining rows come from the Tool group rather than
			// AngleInDg.
			Set(TipDiameter.NumericControl, StandardGeometry.Tool.TipDiameter_DGa);
			TipDiameter.IsVisible = Constants.WormNominalTool.IsOutsideDiameterVisible(Input);
			Set(CurvatureRadius.NumericControl, StandardGeometry.Tool.CurvatureRadius_roGm);
			CurvatureRadius.IsVisible = Constants.WormNominalTool.IsCurvatureRadiusVisible(Input);
			Set(GrindingWheelCentreDistance.NumericControl, StandardGeometry.Tool.GrindingWheelCentreDistance_a0);
			GrindingWheelCentreDistance.IsVisible = Constants.WormNominalTool.IsGrindingWheelCentreDistanceVisible(Input);
			Set(GrindingWheelNominalRadius.NumericControl, StandardGeometry.Tool.GrindingWheelNominalRadius_RGm);
			GrindingWheelNominalRadius.IsVisible = Constants.WormNominalTool.IsGrindingWheelNominalRadiusVisible(Input);
		}
	}
}
