/*
 * Models a polygonal shaft step whose inner and outer diameters are kept consistent through a
 * MultAngleGeometry calculator. MultAngleEnter picks which diameter drives the other, and
 * RecalculateInput derives the second one in millimetres, then converts it back into that
 * parameter's unit. The step's parameters live in the owner step's parameter set and are fetched
 * by type on each property access, so CreateParameters must have run on a non-null owner first.
 * The conversion constructors create these parameters, seed them from the source step,
 * recalculate, and remove the source step's parameters. The sweep and cut-profile methods turn the
 * geometry into point lists, and these differ for external and internal steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Shaft
{
	public class MultAngularStepInput : ShaftStepInputBase
	{
		/// <summary>
		/// Both end diameters report InternalDiameter, so MinDiam and MaxDiam effectively compare
		/// only the inner and outer values.
		/// </summary>
		public override RealParameter DiameterLeft => InternalDiameter;

		public override RealParameter DiameterRight
		{
			get
			{
				return InternalDiameter;
			}
		}

		public override ShaftStepTypes Type
		{
			get
			{
				return ShaftStepTypes.Mult;
			}
		}

		/// <summary>
		/// This is recomputed by GetDiameter on every read as a new millimetre RealParameter. It is
		/// not a stored step parameter.
		/// </summary>
		public RealParameter CalculatedDiameterForRounding
		{
			get
			{
				return GetDiameter();
			}
		}

		public RealParameter OuterDiameter
		{
			get
			{
				return ShaftInputParameters.GetParameter(ShaftGeometryParameters.OuterDiameter, _ownerStep);
			}
		}

		public RealParameter InternalDiameter
		{
			get
			{
				return ShaftInputParameters.GetParameter(ShaftGeometryParameters.InternalDiameter, _ownerStep);
			}
		}

		public RealParameter SideNumber
		{
			get
			{
				return ShaftInputParameters.GetParameter(ShaftGeometryParameters.SideNumber, _ownerStep);
			}
		}

		public RealParameter RotationAngle
		{
			get
			{
				return ShaftInputParameters.GetParameter(ShaftGeometryParameters.RotationAngle, _ownerStep);
			}
		}

		public RealParameter MultAngleEdgeRounding
		{
			get
			{
				return ShaftInputParameters.GetParameter(ShaftGeometryParameters.MultyangleRounding, _ownerStep);
			}
		}

		/// <summary>
		/// Selects the diameter that drives RecalculateInput. For any value other than the two
		/// handled cases, the recalculation changes nothing.
		/// </summary>
		public MultAngle MultAngleEnter { get; set; }

		/// <summary>
		/// Each RecalculateBy method overwrites the calculator's diameter and side count before it
		/// recalculates.
		/// </summary>
		private MultAngleGeometry _multAngleCalculator = new MultAngleGeometry();

		public MultAngularStepInput()
		{
			InitializeParameters();
		}

		public MultAngularStepInput(ShaftStepInput owner) : base(owner)
		{
			InitializeParameters();
		}

		public MultAngularStepInput(CylinderStepInput cyl) : base(cyl.GetOwnerStep())
		{
			CreateParameters();

			// The switch reads MultAngleEnter before this constructor assigns it, so the cylinder
			// diameter lands in whichever field the current value selects.
			switch (MultAngleEnter)
			{
				case MultAngle.InnerDiameter:
					InternalDiameter.Assign(cyl.Diameter, true);
					break;
				case MultAngle.OuterDiameter:
					OuterDiameter.Assign(cyl.Diameter, true);
					break;
			}

			// The derived diameter is filled in before the cylinder's parameters are removed and
			// the remaining data is copied.
			RecalculateInput();
			cyl.RemoveParameters();
			Assign(cyl, true, true);
		}

		public MultAngularStepInput(ConeStepInput cone) : base(cone.GetOwnerStep())
		{
			CreateParameters();

			RealParameter refDiam = cone.ConeSide == ConeSide.Left
				? cone.ConeDiameterLeft
				: cone.ConeDiameterRight;

			switch (MultAngleEnter)
			{
				case MultAngle.InnerDiameter:
					InternalDiameter.Assign(refDiam, true);
					break;
				case MultAngle.OuterDiameter:
					OuterDiameter.Assign(refDiam, true);
					break;
			}
			RecalculateInput();
			// Unlike the cylinder path, Assign runs before the cone parameters are removed. Between
			// different step types it copies no body data, so the diameter set above stays.
			Assign(cone, true, true);
			cone.RemoveParameters();
		}

		/// <summary>
		/// Shares the source's owner step and creates only the polygon-specific parameters. The
		/// overload that takes an explicit owner also creates the base ones through
		/// InitializeParameters.
		/// </summary>
		public MultAngularStepInput(MultAngularStepInput mult) : base(mult.GetOwnerStep())
		{
			CreateParameters();
			Assign(mult);
			RecalculateInput();
		}

		public MultAngularStepInput(ShaftStepInput owner, MultAngularStepInput mult) : base(owner)
		{
			InitializeParameters();
			Assign(mult);
			RecalculateInput();
		}


		/// <summary>
		/// The matching Assign overload ignores the workpiece's sizes and resets both diameters to
		/// 50 mm, so the new step starts from fixed values.
		/// </summary>
		public MultAngularStepInput(BevelWorpieceStepInput bevelWorkpiece) : base(bevelWorkpiece.GetOwnerStep())
		{
			CreateParameters();
			Assign(bevelWorkpiece);
			RecalculateInput();
			bevelWorkpiece.RemoveParameters();
		}

		public MultAngularStepInput(BlindHoleStepInput blindHole) : base(blindHole.GetOwnerStep())
		{
			CreateParameters();
			Assign(blindHole);
			RecalculateInput();
			blindHole.RemoveParameters();
		}

		/// <summary>
		/// Nothing is copied from the centre hole, so the step keeps the CreateParameters defaults:
		/// six sides, 1 mm diameters, and zero angle and rounding.
		/// </summary>
		public MultAngularStepInput(CenterHoleStepInput centerHole) : base(centerHole.GetOwnerStep())
		{
			CreateParameters();
			RecalculateInput();
			centerHole.RemoveParameters();
		}

		/// <summary>
		/// Moves the base point along the axis by the chamfer's Second leg, inward from whichever
		/// edge it sits on. For example, X = 10 with Second = 2 gives 12 on the left edge and 8 on
		/// the right, with Y unchanged.
		/// </summary>
		internal override PipePathPoint PointOnSide(ChamferInput cmfr, PipePathPoint basePoint)
		{
			PipePathPoint point = new PipePathPoint();
			int direct = cmfr.EdgeSide == EditedEdge.Left ? 1 : -1;
			point.X = basePoint.X + (direct * cmfr.Second);
			point.Y = basePoint.Y;
			return point;
		}

		/// <summary>
		/// For strength checks the polygonal step is treated as a single cylinder section.
		/// </summary>
		internal override IEnumerable<ShaftSection> GetSectionForStrengthCalculation()
		{
			yield return new CylinderSection(this);
		}

		private void RecalculateByInnerDiameter()
		{
			// The side count is stored as a real number and rounded to the nearest integer.
			// Math.Round rounds midpoints to even, so 5.6 gives 6 and 4.5 gives 4.
			int side = (int)System.Math.Round(SideNumber.Value);

			_multAngleCalculator.InnerDiam = InternalDiameter.In_mm();
			_multAngleCalculator.SideNumber = side;

			_multAngleCalculator.Recalculate(MultAngleGeometry.CalculateBy.InnerDiameter);

			// The calculator works in millimetres, so its result is converted into OuterDiameter's
			// own unit before it is stored.
			OuterDiameter.Value = Unit.Convert(StandardUnits.Length.Millimeter,
				OuterDiameter.Unit, _multAngleCalculator.OuterDiam);
		}

		private void RecalculateByOuterDiameter()
		{
			int side = (int)System.Math.Round(SideNumber.Value);

			_multAngleCalculator.OuterDiam = OuterDiameter.In_mm();
			_multAngleCalculator.SideNumber = side;

			_multAngleCalculator.Recalculate(MultAngleGeometry.CalculateBy.OuterDiameter);

			// This mirrors the outer-driven case: the derived inner diameter is converted from
			// millimetres into InternalDiameter's unit.
			InternalDiameter.Value = Unit.Convert(StandardUnits.Length.Millimeter,
				InternalDiameter.Unit, _multAngleCalculator.InnerDiam);
		}

		/// <summary>
		/// The label sits at the step's axial midpoint, at the inner radius. For example, start 0,
		/// end 40 and inner diameter 20 give (20, 10, 0).
		/// </summary>
		internal override Point3D GetLabelBindingPoint()
		{
			double y = InternalDiameter.In_mm() / 2;
			Point3D result = new Point3D(
				(StartCoordinate + EndCoordinate) / 2,
				y,
				0);
			return result;
		}

		public override void RecalculateInput()
		{
			switch (MultAngleEnter)
			{
				case MultAngle.InnerDiameter:
					RecalculateByInnerDiameter();
					break;
				case MultAngle.OuterDiameter:
					RecalculateByOuterDiameter();
					break;
			}
		}

		public override double MaxDiam()
		{
			return ShaftUtils.FindMaxDouble(new double[]
			{
				DiameterLeft.In_mm(),
				DiameterRight.In_mm(),
				OuterDiameter.In_mm()
			});
		}

		public override double MinDiam()
		{
			return ShaftUtils.FindMinDouble(new double[]
			{
				DiameterLeft.In_mm(),
				DiameterRight.In_mm(),
				InternalDiameter.In_mm()
			});
		}

		/// <summary>
		/// Both base points lie at half of CalculatedDiameterForRounding. That is a clearance
		/// height built from the edges, not the polygon's surface.
		/// </summary>
		public override PipePathPoint GetRightBasePoint()
		{
			return new PipePathPoint(EndCoordinate, CalculatedDiameterForRounding.In_mm() / 2, 0);
		}

		public override PipePathPoint GetLeftBasePoint()
		{
			return new PipePathPoint(StartCoordinate, CalculatedDiameterForRounding.In_mm() / 2, 0);
		}

		/// <summary>
		/// Copies the cone's diameter on its ConeSide into the inner diameter, then always switches
		/// to inner-driven mode and derives the outer diameter.
		/// </summary>
		protected override void Assign(ConeStepInput other, bool copyParameters = true)
		{
			if (copyParameters)
			{
				InternalDiameter.Assign(other.ConeSide == ConeSide.Left
					? other.DiameterLeft
					: other.DiameterRight, true);
			}

			MultAngleEnter = MultAngle.InnerDiameter;

			RecalculateInput();
		}

		protected override void Assign(CylinderStepInput other, bool copyParameters = true)
		{
			if (copyParameters)
			{
				InternalDiameter.Assign(other.Diameter, true);
			}

			MultAngleEnter = MultAngle.InnerDiameter;

			RecalculateInput();
		}

		/// <summary>
		/// MultAngleEnter is copied even when copyParameters is false. No recalculation happens
		/// here, so the callers run RecalculateInput themselves.
		/// </summary>
		protected override void Assign(MultAngularStepInput other, bool copyParameters = true)
		{
			if (copyParameters)
			{
				SideNumber.Assign(other.SideNumber, true);
				OuterDiameter.Assign(other.OuterDiameter, true);
				InternalDiameter.Assign(other.InternalDiameter, true);
				RotationAngle.Assign(other.RotationAngle, true);
				MultAngleEdgeRounding.Assign(other.MultAngleEdgeRounding, true);
				Length.Assign(other.Length, true);
			}

			MultAngleEnter = other.MultAngleEnter;
		}

		protected override void Assign(BevelWorpieceStepInput bWork, bool copyParameters = true)
		{
			InternalDiameter.Assign(new RealParameter(50, StandardUnits.Length.Millimeter), false);
			OuterDiameter.Assign(new RealParameter(50, StandardUnits.Length.Millimeter), false);

			RecalculateInput();
		}

		/// <summary>
		/// Disk conversion follows the same rule as cylinder conversion: the disk diameter becomes
		/// the driving inner diameter.
		/// </summary>
		protected override void Assign(DiskStepInput diskInput, bool copyParameters = true)
		{
			if (copyParameters)
			{
				InternalDiameter.Assign(diskInput.Diameter, true);
			}

			MultAngleEnter = MultAngle.InnerDiameter;

			RecalculateInput();
		}

		protected override void Assign(BlindHoleStepInput blindHole, bool copyParameters = true)
		{
			if (copyParameters)
			{
				InternalDiameter.Assign(blindHole.Diameter, true);
			}

			MultAngleEnter = MultAngle.InnerDiameter;

			RecalculateInput();
		}

		protected override void Assign(CenterHoleStepInput centerHole, bool copyParameters = true)
		{
		}

		/// <summary>
		/// The outer diameter is returned for every coordinate, while GetDiameterForToolOut returns
		/// the inner one.
		/// </summary>
		public override double GetDiameterAtAnyLength(double coordWithinStep, bool isCoorFromLeft = true)
		{
			return OuterDiameter.In_mm();
		}

		#region Parameters
		/// <summary>
		/// Without an owner step nothing is created. Otherwise five parameters get defaults: 0°
		/// rotation, 6 sides with no unit, 0 mm rounding and 1 mm for both diameters, until a
		/// recalculation replaces one of them.
		/// </summary>
		public override void CreateParameters()
		{
			if (_ownerStep == null)
				return;

			var recommendedSides = 6;

			var rotationAngle = ShaftInputParameters.CreateParameter(
				0,
				StandardUnits.Angle.Degree,
				ShaftGeometryParameters.RotationAngle,
				_ownerStep);

			var sideNumber = ShaftInputParameters.CreateParameter(
				recommendedSides,
				null,
				ShaftGeometryParameters.SideNumber,
				_ownerStep);

			var edgeRounding = ShaftInputParameters.CreateParameter(
				0,
				StandardUnits.Length.Millimeter,
				ShaftGeometryParameters.MultyangleRounding,
				_ownerStep);

			var outerDiameter = ShaftInputParameters.CreateParameter(
				1,
				StandardUnits.Length.Millimeter,
				ShaftGeometryParameters.OuterDiameter,
				_ownerStep);

			var internalDiameter = ShaftInputParameters.CreateParameter(
				1,
				StandardUnits.Length.Millimeter,
				ShaftGeometryParameters.InternalDiameter,
				_ownerStep);

			_ownerStep?.Parameters.AddNew(
				rotationAngle,
				sideNumber,
				outerDiameter,
				internalDiameter,
				edgeRounding);
		}

		/// <summary>
		/// Removes only the five polygon-specific types. TerminateParameters removes the base ones
		/// as well.
		/// </summary>
		public override void RemoveParameters()
		{
			var types = MultParameters();
			_ownerStep?.Parameters?.RemoveByTypes(_ownerStep, types);
		}

		/// <summary>
		/// The base types come first, followed by the five from MultParameters.
		/// </summary>
		public override ShaftGeometryParameters[] AllParameterTypes()
		{
			var list = new List<ShaftGeometryParameters>();
			list.AddRange(base.AllParameterTypes());
			list.AddRange(MultParameters());
			return list.ToArray();
		}

		internal ShaftGeometryParameters[] MultParameters()
		{
			return new ShaftGeometryParameters[]
			{
				ShaftGeometryParameters.OuterDiameter,
				ShaftGeometryParameters.InternalDiameter,
				ShaftGeometryParameters.RotationAngle,
				ShaftGeometryParameters.SideNumber,
				ShaftGeometryParameters.MultyangleRounding
			};
		}

		public override void TerminateParameters()
		{
			base.RemoveParameters();
			RemoveParameters();
		}

		public override void InitializeParameters()
		{
			base.CreateParameters();
			CreateParameters();
		}
		#endregion

		#region Sweep Op

		/// <summary>
		/// An external step yields the polygon outline. An internal step yields a straight axial
		/// line from StartCoordinate to EndCoordinate at Y = 0. Any other location yields an empty
		/// list.
		/// </summary>
		internal List<PipePathPoint> SweepPath()
		{
			List<PipePathPoint> points = new List<PipePathPoint>();
			if (_ownerStep.StepLocationValue == StepLocation.External)
			{
				points = MultyAnglePoints();
				// Every polygon vertex is moved to half the body length, so the outline sits in a
				// single cross-section at mid-body rather than at the step midpoint.
				points.ForEach(it => it.X = _ownerStep.Body.Length.In_mm() / 2);
			}
			else if (_ownerStep.StepLocationValue == StepLocation.Internal)
			{
				PipePathPoint startPoint = new PipePathPoint(StartCoordinate, 0, 0);
				PipePathPoint endPoint = new PipePathPoint(EndCoordinate, 0, 0);
				points.Add(startPoint);
				points.Add(endPoint);
			}
			return points;
		}

		/// <summary>
		/// For an external step this builds a closed outline. It runs above the step at 1.1 times
		/// bigDiam, then down through the left and right edge profiles at the inner radius. For an
		/// internal step it returns the polygon outline.
		/// </summary>
		internal List<PipePathPoint> CutProfileContour(bool createAsInternal)
		{
			List<PipePathPoint> points = new List<PipePathPoint>();

			if (_ownerStep.StepLocationValue == StepLocation.External)
			{
				ShaftGeometryChecker.StepDimensionsResult check = _ownerStep.DimensionsRelativeNextAndPrev;
				double startX = 0,
					endX = _ownerStep.Body.Length.In_mm();
				var startPoint = new PipePathPoint(startX, InternalDiameter.In_mm() / 2, 0);
				var endPoint = new PipePathPoint(endX, InternalDiameter.In_mm() / 2, 0);

				// Adds an extra point only when that edge is a rounding and the neighbour check
				// reports -1 for that side. The point lies one rounding radius below the
				// inner-radius start or end point.
				void AdditionalPointForRounding(EditedEdge edgeSide)
				{
					EdgeElementInputBase cmp = edgeSide == EditedEdge.Left
						? _ownerStep.LeftEdge
						: _ownerStep.RightEdge;

					PipePathPoint additionalPoint = new PipePathPoint(edgeSide == EditedEdge.Left
						? startPoint
						: endPoint);

					int dir = edgeSide == EditedEdge.Left
						? check.IsPreviousDiamGreater
						: check.IsNextDiamGreater;

					if (cmp is RoundingInput rnd
						&& _ownerStep.StepLocationValue == StepLocation.External
						&& dir == -1)
					{
						var pointForLine = additionalPoint;
						pointForLine.Y -= rnd.Rounding.In_mm();
						points.Add(pointForLine);
					}
				}

				List<PipePathPoint> startChamfer = _ownerStep.LeftEdge.PointsForPrototype(check, startPoint);
				List<PipePathPoint> endChamfer = _ownerStep.RightEdge.PointsForPrototype(check, endPoint);

				// For example, a 40 mm outer diameter with chamfer legs 1 and 2 on both edges
				// gives heights of 22. GetDiameter then returns 48.4, so bigDiam is 24.2 and the
				// outline's top Y is 26.62.
				double bigDiam = CalculatedDiameterForRounding.In_mm() / 2;

				var lastStepPoint =
					new PipePathPoint(endChamfer.Last().X, bigDiam * 1.1, 0);
				var firstStepPoint =
					new PipePathPoint(startChamfer.First().X, bigDiam * 1.1, 0);

				var secondStepPointSide = new PipePathPoint(firstStepPoint);

				// Point order: top-left, an optional left rounding point, the left edge points,
				// the right edge points, an optional right rounding point, top-right, and finally
				// a copy of top-left that closes the contour.
				points.Add(firstStepPoint);

				AdditionalPointForRounding(EditedEdge.Left);

				points.AddRange(startChamfer);
				points.AddRange(endChamfer);

				AdditionalPointForRounding(EditedEdge.Right);

				points.Add(lastStepPoint);
				points.Add(secondStepPointSide);
				return points;
			}
			else if (_ownerStep.StepLocationValue == StepLocation.Internal)
			{
				points = MultyAnglePoints();
			}
			return points;
		}
		#endregion
		/// <summary>
		/// Builds a regular polygon centred on the axis at the step's midpoint. Its radius is half
		/// the outer diameter, it has the rounded side count, and it starts from the centre of a
		/// side at 0°. Every vertex carries the edge rounding value.
		/// </summary>
		private List<PipePathPoint> MultyAnglePoints()
		{
			var startPoint = new PipePathPoint(0.5 * (EndCoordinate - StartCoordinate) + StartCoordinate, 0, 0);
			var side = (int)System.Math.Round(SideNumber.Value);
			var radiusOuter = OuterDiameter.In_mm() / 2;

			RegularPolygon poly = new RegularPolygon(startPoint, side, radiusOuter, 
				RegularPolygon.StartFrom.CenterOfSide, RegularPolygon.StartAngle.Deg0);

			var points = poly.GetPoints(side);

			points.ForEach(it => it.Rounding = MultAngleEdgeRounding.In_mm());

			return points;
		}

		/// <summary>
		/// An internal step gives 0 mm. For an external step, each edge contributes the outer
		/// radius plus its rounding radius or its larger chamfer leg, or the bare radius for
		/// no-edge and tool-out edges. The largest value is then multiplied by 2.2. If neither edge
		/// matches any listed type, heights is empty and Max throws.
		/// </summary>
		private RealParameter GetDiameter()
		{
			if (_ownerStep.StepLocationValue == StepLocation.Internal)
			{
				return new RealParameter(0, StandardUnits.Length.Millimeter);
			}
			else
			{
				List<double> heights = new List<double>();
				double value = OuterDiameter.In_mm();

				if (_ownerStep.LeftEdge is RoundingInput lr)
				{
					heights.Add(lr.Rounding.In_mm() + value / 2);
				}
				else if (_ownerStep.LeftEdge is ChamferInput lc)
				{
					double[] chSide = { lc.First.In_mm(), lc.Second.In_mm() };
					heights.Add(chSide.Max() + value / 2);
				}
				else if (_ownerStep.LeftEdge is NoEdgeInput lnc)
				{
					heights.Add(value / 2);
				}
				else if (_ownerStep.LeftEdge is ToolOutInput lto)
				{
					heights.Add(value / 2);
				}

				if (_ownerStep.RightEdge is RoundingInput rr)
				{
					heights.Add(rr.Rounding.In_mm() + value / 2);
				}
				else if (_ownerStep.RightEdge is ChamferInput rc)
				{
					double[] chSide = { rc.First.In_mm(), rc.Second.In_mm() };
					heights.Add(chSide.Max() +  value / 2);
				}
				else if (_ownerStep.RightEdge is NoEdgeInput rnc)
				{
					heights.Add(value / 2);
				}
				else if (_ownerStep.RightEdge is ToolOutInput rto)
				{
					heights.Add(value / 2);
				}
				return new RealParameter(heights.Max() * 2.2, StandardUnits.Length.Millimeter);
			}
		}

		public override double GetDiameterForToolOut(double coordWithinStep, bool isCoordinateFromLeft = true)
		{
			return InternalDiameter.In_mm();
		}

		/// <summary>
		/// Each target type is built by its own constructor from this step. Asking for Mult
		/// produces a copy through the copy constructor.
		/// </summary>
		public override ShaftStepInputBase ConvertTo(ShaftStepTypes newType)
		{
			switch (newType)
			{
				case ShaftStepTypes.Cylinder:
					return new CylinderStepInput(this);
				case ShaftStepTypes.Cone:
					return new ConeStepInput(this);
				case ShaftStepTypes.Mult:
					return new MultAngularStepInput(this);
				case ShaftStepTypes.BevelWorpieceStepInput:
					return new BevelWorpieceStepInput(this);
				case ShaftStepTypes.DiskStepInput:
					return new DiskStepInput(this);
				case ShaftStepTypes.BlindHole:
					return new BlindHoleStepInput(this);
				case ShaftStepTypes.CenterHoleStepInput:
					return new CenterHoleStepInput(this);
			};

			throw new System.NotSupportedException($"Casting CylinderStepInput to {newType} is not supported");
		}
	}
}
