/*
 * Turns a flat input record into the circles and tooth axis used to build involute spline
 * geometry. The constructor passes each diameter through TypicalGeometricTasks.SplineCircle,
 * copies the scalar values and derives the tooth axis from the tooth count. RadiusOfHubCylinder is
 * set only afterwards through SetRadiusForPrototype, and SweepOpertionDiameter only through its
 * setter, so both read zero until callers set them.
 */
using System;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
	internal class InvoluteSplineGeometryObjects
	{
		internal Circle BaseDiamCircle { get; }

		internal Circle ShaftRootDiamCircle { get; }

		internal Circle ShaftTipDiamCircle { get; }

		internal Circle HubTipDiamCircle { get; }

		internal Circle HubRootDiamCircle { get; }

		internal StraightLine
			ToothAxis
		{
			get;
		}

		internal double Module { get; }

		public double InvoluteDeviation { get; }
		
		
		public double FilletStartDiamShaft { get; }
		
		public double FilletStartDiamHub { get; }

		public double RadiusOfHubCylinder { get; private set; }
		
		public double SweepOpertionDiameter { get; set; }

		/// <summary>
		/// Leaves every circle and the tooth axis null and every number zero.
		/// </summary>
		internal InvoluteSplineGeometryObjects() { } 

		internal InvoluteSplineGeometryObjects(InvoluteGeomObjectsInput input)
		{
			this.BaseDiamCircle = TypicalGeometricTasks.SplineCircle(input.BaseDiam);
			this.ShaftRootDiamCircle = TypicalGeometricTasks.SplineCircle(input.ShaftRootDiam);
			this.ShaftTipDiamCircle = TypicalGeometricTasks.SplineCircle(input.ShaftTipDiameter);
			this.HubTipDiamCircle = TypicalGeometricTasks.SplineCircle(input.HubTipDiameter);
			this.HubRootDiamCircle = TypicalGeometricTasks.SplineCircle(input.HubRootDiameter);
			this.InvoluteDeviation = input.InvoluteDeviation;
			this.FilletStartDiamShaft = input.FilletStartDiamShaft;
			this.FilletStartDiamHub = input.FilletStartDiamHub;
			this.ToothAxis = AxisLine(input.TeethNumber);
			this.Module = input.Module;
		}

		public void SetRadiusForPrototype(double radius)
		{
			this.RadiusOfHubCylinder = radius;
		}
		/// <summary>
		/// Builds a line through the origin whose slope is the tangent of the A1 angle that
		/// SplineAngleCalculation derives from the tooth count.
		/// </summary>
		private
			StraightLine AxisLine(double teethNumber_z)
		{
			StraightLine straightLine = new StraightLine();
			double angle_A1Deg_Output = SplineAngleCalculation.Angle_A1Deg_Output(teethNumber_z);
			double angle_ADeg_Output = SplineAngleCalculation.Angle_ADeg_Output(teethNumber_z);
			double angle_A1Rad_Output = SplineAngleCalculation.Angle_A1Rad_Output(teethNumber_z);
			double angle_ARad_Output = SplineAngleCalculation.Angle_ARad_Output(teethNumber_z);
			// Tan is avoided at exactly 90 degrees, where it has no finite value, and at exactly
			// 0, where the line is marked horizontal instead; any other A1, such as 45 degrees,
			// stores its tangent, about 1.
			if (angle_A1Deg_Output != 90.0 && angle_A1Deg_Output != 0.0)
			{
				straightLine.TangensAlfa = Math.Tan(angle_A1Rad_Output);
			}
			else
			{
				if (angle_A1Deg_Output == 90.0)
				{
					straightLine.SetVertical();
				}
				else
				{
					if (angle_A1Deg_Output == 0.0)
					{
						straightLine.SetHorizontal();
					}
				}
			}
			// A zero intercept keeps the axis passing through the origin.
			straightLine.Faktor_b = 0.0;
			return straightLine;
		}

	}
}
