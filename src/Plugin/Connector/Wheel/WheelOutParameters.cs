/*
 * Holds output geometry and placement settings for wheel parts, with helpers that reshape 2D
 * profiles in place. The abstract base carries shared placement, facet and reference settings plus
 * three edits on a list of PipePathPoint: cutting a corner, storing a rounding, and moving a point
 * onto a sloped line. RotationEntityOutParameters keeps its profile as a ring of RouteSection
 * objects in the X/Z plane. Its rounding and chamfer methods edit a corner section together with
 * its neighbours, wrapping through GetEntityIndex. It also builds hidden subtract profiles beyond
 * the largest Z, merges sections and drops repeated points, while ExtrusionEntityOutParameters
 * only carries data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Controls;
using TFlex.Model.Model3D;
using static TFlex.Gears.Plugin.Connector.Wheel.Point2D;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    internal abstract class WheelOutParameters
	{
        public FacetEdgeType FacetEdgeType { get; set; } = FacetEdgeType.Rounded;
        public bool MergeIntoOneEntity { get; set; } = false;
		public double FacetValue { get; set; } = 0;
		public double XAxisTranslation { get; set; } = 0;
        public double YAxisTranslation { get; set; } = 0;
        public double ZAxisTranslation { get; set; } = 0;
		public double XAxisRotation { get; set; } = 0;
		public double YAxisRotation { get; set; } = 0;
		public double ZAxisRotation { get; set; } = 0;
		public DependableEntityBehaviour Behaviour { get; set; }
		public ulong RelatedReferenceId { get; set; } = 0;
		public bool IsReferenceChanged { get; set; } = false;

        /// <summary>
        /// Cuts the corner at pointIndex in the plane of the two chosen axes, replacing it with two
        /// points on its adjacent edges found by LineSegment's offset helpers at distance facet.
        /// </summary>
        public void MakeFacet(int pointIndex, double facet, List<PipePathPoint> points, LeadingAxis xAxis = LeadingAxis.X, LeadingAxis yAxis = LeadingAxis.Z)
        {
            double GetParameter(PipePathPoint point, LeadingAxis axis)
            {
                switch (axis)
                {
                    case LeadingAxis.X: return point.X;
                    case LeadingAxis.Y: return point.Y;
                    case LeadingAxis.Z: return point.Z;
                    default: return point.X;
                }
            }

            void SetParameter(PipePathPoint point, LeadingAxis axis, double value)
            {
                switch (axis)
                {
                    case LeadingAxis.Y: point.Y = value; break;
                    case LeadingAxis.Z: point.Z = value; break;
                    default: point.X = value; break;
                }
            }

            // Lifts a 2D point back to 3D: point2D.X goes to x1Axis, point2D.Y to y1Axis, and the
            // leftover axis copies freeAxisValue; e.g. X and Z leave Y, while Y and X leave Z.
            PipePathPoint SetPipePathPoint(Point2D point2D, LeadingAxis x1Axis, LeadingAxis y1Axis, PipePathPoint freeAxisValue)
            {
                PipePathPoint pipePathPoint = new PipePathPoint();
                LeadingAxis freeAxis = LeadingAxis.X;
                switch (x1Axis)
                {
                    case LeadingAxis.Y:
                        pipePathPoint.Y = point2D.X;
                        if (y1Axis != LeadingAxis.X) break;
                        freeAxis = LeadingAxis.Z;
                        break;
                    case LeadingAxis.Z:
                        pipePathPoint.Z = point2D.X;
                        break;
                    default:
                        pipePathPoint.X = point2D.X;
                        freeAxis = LeadingAxis.Y;
                        break;
                }
                switch (y1Axis)
                {
                    case LeadingAxis.Y:
                        pipePathPoint.Y = point2D.Y;
                        if (x1Axis != LeadingAxis.X) break;
                        freeAxis = LeadingAxis.Z;
                        break;
                    case LeadingAxis.Z:
                        pipePathPoint.Z = point2D.Y;
                        break;
                    default:
                        pipePathPoint.X = point2D.Y;
                        if (x1Axis == LeadingAxis.Y) freeAxis = LeadingAxis.Z;
                        else freeAxis = LeadingAxis.Y;
                        break;
                }
                switch (freeAxis)
                {
                    case LeadingAxis.Y:
                        pipePathPoint.Y = freeAxisValue.Y;
                        break;
                    case LeadingAxis.Z:
                        pipePathPoint.Z = freeAxisValue.Z;
                        break;
                    default:
                        pipePathPoint.X = freeAxisValue.X;
                        break;
                }
                return pipePathPoint;
            }

            // pointIndex must satisfy 1 <= pointIndex <= Count-2 because both neighbours are read; otherwise
            // ElementAt throws.
            Point2D firstPoint2D = default;
            firstPoint2D = new Point2D(GetParameter(points.ElementAt(pointIndex - 1), xAxis), GetParameter(points.ElementAt(pointIndex - 1), yAxis));
            Point2D secondPoint2D = default;
            secondPoint2D = new Point2D(GetParameter(points.ElementAt(pointIndex), xAxis), GetParameter(points.ElementAt(pointIndex), yAxis));
            Point2D thirdPoint2D = new Point2D(GetParameter(points.ElementAt(pointIndex + 1), xAxis), GetParameter(points.ElementAt(pointIndex + 1), yAxis));

            if (firstPoint2D == null || secondPoint2D == null || thirdPoint2D == null) return;

            LineSegment line1 = new LineSegment(firstPoint2D, secondPoint2D);
            LineSegment line2 = new LineSegment(secondPoint2D, thirdPoint2D);

            Point2D point1 = LineSegment.EndOffset(line1, facet, LineSegment.LineOffsetDirection.Inward);
            if (point1 == null) return;
            // Points are inserted before the corner and the corner point then sits at pointIndex+1; that
            // is why it gets moved to the second offset point, which turns one corner into two
            // chamfer ends.
            points.Insert(pointIndex, SetPipePathPoint(point1, xAxis, yAxis, points.ElementAt(0)));

            Point2D point2 = LineSegment.StartOffset(line2, facet, LineSegment.LineOffsetDirection.Inward);
            // A null here returns after the insert, so the list keeps the new point while the
            // corner keeps its old position.
            if (point2 == null) return;
            // Only the old corner's two plane coordinates change, and its third coordinate and
            // Rounding stay; the inserted point took its third coordinate from points[0], e.g.
            // points[0].Y with the default X and Z axes.
            SetParameter(points.ElementAt(pointIndex + 1), xAxis, point2.X);
            SetParameter(points.ElementAt(pointIndex + 1), yAxis, point2.Y);
        }

        /// <summary>
        /// Only records the radius on the point, moving no coordinates; an index outside the list
        /// throws.
        /// </summary>
        public void MakeRadius(int pointIndex, double radius, List<PipePathPoint> points)
        {
            points.ElementAt(pointIndex).Rounding = radius;
        }

        /// <summary>
        /// Works in the X/Z plane: the next point is moved to where a line through points[pointIndex] at the
        /// given angle crosses constructionLine, and Y is reset to 0.
        /// </summary>
        public void MakeSlope(int pointIndex, ConstructionLine constructionLine, double angle, List<PipePathPoint> points)
        {
			// The slope line starts from the point's X and Z, so its Y plays no part.
			ConstructionLine slopeConstructionLine = new ConstructionLine(new Point2D(points.ElementAt(pointIndex).X, points.ElementAt(pointIndex).Z), angle);
			Point2D point2D = new Point2D();
            LinesIntersection(slopeConstructionLine, constructionLine, out point2D);
            points.ElementAt(pointIndex + 1).X = point2D.X;
            points.ElementAt(pointIndex + 1).Y = 0;
            points.ElementAt(pointIndex + 1).Z = point2D.Y;
        }
    }

    /// <summary>
    /// Corner edits write each cut point into both the corner section and its neighbour, so
    /// adjacent sections in the ring keep meeting at the same coordinates.
    /// </summary>
    internal class RotationEntityOutParameters : WheelOutParameters
	{
		public List<RouteSection> RotationEntitySections { get; set; } = new List<RouteSection>();
		public double RotationEntitySectionRotationAngleValue { get; set; }
		public double RotationEntitySectionRotationStartAngle { get; set; }
		public double RotationEntitySectionXOffsetValue { get; set; }
		public double RotationEntitySectionYOffsetValue { get; set; }
		public double RotationEntitySectionZOffsetValue { get; set; }
		public double RotationEntitySectionXRotateValue { get; set; }
		public double RotationEntitySectionYRotateValue { get; set; }
		public double RotationEntitySectionZRotateValue { get; set; }
		public int NumberOfElements { get; set; }
		public double ExtrusionEntitySectionExtrusionValue { get; set; }
		public double ExtrusionEntitySectionXOffsetValue { get; set; }
		public List<RouteSection> RotationSubtractEntitySections { get; set; } = new List<RouteSection>();
		public List<RouteSection> ExtrusionSubtractEntitySections { get; set; } = new List<RouteSection>();
		public bool IsRotationSubtractEntityHidden { get; set; } = true;
		public bool IsExtrusionSubtractEntityHidden { get; set; } = true;

		/// <summary>
		/// The edges run from the previous section's second-to-last point to this section's first
		/// point, and on to the next section's second point. Both edges are cut at distance value.
		/// A value of 0 changes nothing, and every write comes after the null checks, so a failed
		/// offset leaves all sections untouched.
		/// </summary>
		public void AddRounding(int corner, double value)
		{
			if (value == 0) return;
			Point2D prevPoint = new Point2D(RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].X, RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].Z);
			if (prevPoint == null) return;
			Point2D cornerPoint = new Point2D(RotationEntitySections.ElementAt(corner).Section[0].X, RotationEntitySections.ElementAt(corner).Section[0].Z);
			if (cornerPoint == null) return;
			Point2D nextPoint = new Point2D(RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].X, RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].Z);
			if (nextPoint == null) return;
			LineSegment line1 = new LineSegment(prevPoint, cornerPoint);
			LineSegment line2 = new LineSegment(cornerPoint, nextPoint);
			Point2D prevEdgeCutPoint = LineSegment.EndOffset(line1, value, LineSegment.LineOffsetDirection.Inward);
			if (prevEdgeCutPoint == null) return;
			Point2D nextEdgeCutPoint = LineSegment.StartOffset(line2, value, LineSegment.LineOffsetDirection.Inward);
			if (nextEdgeCutPoint == null) return;
			// With a two-point corner section, the Add below gives the order prev cut, old
			// Section[1], appended copy. The copy is then overwritten with the next cut, so old
			// Section[1] carries the rounding between the cuts; with more points, Section[2] is an
			// existing point and the copy stays at the end with Y 0.
			RotationEntitySections.ElementAt(corner).Section[0].X = prevEdgeCutPoint.X;
			RotationEntitySections.ElementAt(corner).Section[0].Z = prevEdgeCutPoint.Y;
			RotationEntitySections.ElementAt(corner).Section.Add(new PipePathPoint(cornerPoint.X, 0, cornerPoint.Y));
			RotationEntitySections.ElementAt(corner).Section.ElementAt(1).Rounding = value;
			RotationEntitySections.ElementAt(corner).Section[2].X = nextEdgeCutPoint.X;
			RotationEntitySections.ElementAt(corner).Section[2].Z = nextEdgeCutPoint.Y;
			// The previous section's last point and the next section's first point move onto the
			// cuts, keeping the ring joined.
			RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].X = prevEdgeCutPoint.X;
			RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].Z = prevEdgeCutPoint.Y;
			RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].X = nextEdgeCutPoint.X;
			RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].Z = nextEdgeCutPoint.Y;
		}

		/// <summary>
		/// Uses the same reads and checks as AddRounding, but value1 cuts the incoming edge and
		/// value2 the outgoing one. The corner section's first two points move onto the cuts with
		/// no point added and no rounding set. A value of 0 on either side skips it.
		/// </summary>
		public void AddChamfer(int corner, double value1, double value2)
		{
			if (value1 == 0 || value2 == 0) return;
			Point2D prevPoint = new Point2D(RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].X, RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].Z);
			if (prevPoint == null) return;
			Point2D cornerPoint = new Point2D(RotationEntitySections.ElementAt(corner).Section[0].X, RotationEntitySections.ElementAt(corner).Section[0].Z);
			if (cornerPoint == null) return;
			Point2D nextPoint = new Point2D(RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].X, RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].Z);
			if (nextPoint == null) return;
			LineSegment line1 = new LineSegment(prevPoint, cornerPoint);
			LineSegment line2 = new LineSegment(cornerPoint, nextPoint);
			Point2D prevEdgeCutPoint = LineSegment.EndOffset(line1, value1, LineSegment.LineOffsetDirection.Inward);
			if (prevEdgeCutPoint == null) return;
			Point2D nextEdgeCutPoint = LineSegment.StartOffset(line2, value2, LineSegment.LineOffsetDirection.Inward);
			if (nextEdgeCutPoint == null) return;
			RotationEntitySections.ElementAt(corner).Section[0].X = prevEdgeCutPoint.X;
			RotationEntitySections.ElementAt(corner).Section[0].Z = prevEdgeCutPoint.Y;
			RotationEntitySections.ElementAt(corner).Section[1].X = nextEdgeCutPoint.X;
			RotationEntitySections.ElementAt(corner).Section[1].Z = nextEdgeCutPoint.Y;
			RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].X = prevEdgeCutPoint.X;
			RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].Z = prevEdgeCutPoint.Y;
			RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].X = nextEdgeCutPoint.X;
			RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].Z = nextEdgeCutPoint.Y;
		}

		/// <summary>
		/// Wraps a neighbour index around the ring without taking a modulus: below 0 gives the last
		/// index and Count or more gives 0. For example, with 4 sections both -1 and -2 give 3, and
		/// both 4 and 6 give 0; on an empty list the following ElementAt throws.
		/// </summary>
		private int GetEntityIndex(int index)
		{
			if (index < 0)
			{
				return RotationEntitySections.Count - 1;
			}
			else if (index < RotationEntitySections.Count)
			{
				return index;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Starts from 0, so a profile lying wholly at negative Z yields 0.
		/// </summary>
		private double FindOuterPointInRotationEntitySections()
		{
			double result = 0;
			for (int i = 0; i < RotationEntitySections.Count; i++)
			{
				for (int j = 0; j < RotationEntitySections.ElementAt(i).Section.Count; j++)
				{
					if (RotationEntitySections.ElementAt(i).Section.ElementAt(j).Z > result)
					{
						result = RotationEntitySections.ElementAt(i).Section.ElementAt(j).Z;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Adds a 10 by 10 square, closed by repeating its first point, at X -20 to -10 and Z from
		/// largest Z + 10 to + 20; e.g. largest Z 50 gives Z 60 to 70. Points go into the list's
		/// first section, which is the one just added only when the list started empty.
		/// </summary>
		public void CreateHuddenRotationSubtractEntitySections()
		{
			double outerPoint = FindOuterPointInRotationEntitySections() + 10;
			RotationEntitySectionXOffsetValue = 0;
			IsRotationSubtractEntityHidden = true;
			RotationSubtractEntitySections.Add(new RouteSection());
			RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-10, 0, outerPoint));
			RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-10, 0, outerPoint + 10));
			RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-20, 0, outerPoint + 10));
			RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-20, 0, outerPoint));
			RotationSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-10, 0, outerPoint));
		}

		/// <summary>
		/// Uses the same sizing as the rotation variant, but a 20 by 10 rectangle spans X -10 to 10
		/// on the negative Z side with depth 10; e.g. largest Z 50 gives Z -60 to -70. Points again
		/// go into the list's first section.
		/// </summary>
		public void CreateHuddenExtrusionSubtractEntitySections()
		{
			double outerPoint = FindOuterPointInRotationEntitySections() + 10;
			ExtrusionEntitySectionExtrusionValue = 10;
			ExtrusionEntitySectionXOffsetValue = 0;
			IsExtrusionSubtractEntityHidden = true;
			ExtrusionSubtractEntitySections.Add(new RouteSection());
			ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-10, 0, -outerPoint));
			ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-10, 0, -outerPoint - 10));
			ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(10, 0, -outerPoint - 10));
			ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(10, 0, -outerPoint));
			ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(-10, 0, -outerPoint));
		}

		/// <summary>
		/// Concatenates every section's points in order under one path type. These are the same
		/// PipePathPoint objects, so edits through the result change the sources, and a
		/// coordinate-equal end and start of consecutive sections appear twice in a row.
		/// </summary>
		public RouteSection MergeSectionsIntoOne(List<RouteSection> sections, SegmentPipePathType CommonRoutePathType)
		{
			RouteSection result = new RouteSection();
			result.SetRoutePathtype(CommonRoutePathType);
			foreach (RouteSection i in sections)
			{
				foreach (PipePathPoint j in i.Section)
				{
					result.Section.Add(j);
				}
			}
			return result;
		}

		/// <summary>
		/// Consecutive duplicates are found by exact double equality, so points that differ only by
		/// rounding error are kept. Each kept point keeps its rounding. The cleaned points then
		/// replace the contents of the input section.
		/// </summary>
		public void DeleteDuplicatePoints(RouteSection section)
		{
			RouteSection result = new RouteSection();
			result.SetRoutePathtype(section.RoutePathType);
			// An empty section throws here, since the first point is read unconditionally.
			PipePathPoint currentPoint = section.Section.ElementAt(0);
			PipePathPoint lastKeptPoint = section.Section.ElementAt(0);
			result.Section.Add(new PipePathPoint(currentPoint.X, currentPoint.Y, currentPoint.Z));
			result.Section.ElementAt(0).Rounding = currentPoint.Rounding;
			int resultIndex = 1;
			for (int i = 1; i < section.Section.Count; i++)
			{
				currentPoint = section.Section.ElementAt(i);
				// The comparison is against the last kept point, so A, A, B, A keeps A, B, A;
				// object.Equals on boxed doubles also treats NaN as equal to NaN, unlike ==.
				if (!object.Equals(currentPoint.X, lastKeptPoint.X) || !object.Equals(currentPoint.Y, lastKeptPoint.Y) || !object.Equals(currentPoint.Z, lastKeptPoint.Z))
				{
					lastKeptPoint = currentPoint;
					result.Section.Add(new PipePathPoint(currentPoint.X, currentPoint.Y, currentPoint.Z));
					result.Section.ElementAt(resultIndex).Rounding = section.Section.ElementAt(i).Rounding;
					resultIndex++;
				}
			}
			// The section now holds fresh point objects, so it no longer shares point instances
			// with any other section.
			section.Section.Clear();
			foreach (PipePathPoint point in result.Section)
			{
				section.Section.Add(point);
			}
		}
	}

    /// <summary>
    /// Carries the extrusion profile with its positive and negative depths, plus a rotation profile
    /// whose angle defaults to a full 360.
    /// </summary>
    internal class ExtrusionEntityOutParameters : WheelOutParameters
	{
		public List<RouteSection> ExtrusionEntitySections { get; set; } = new List<RouteSection>();
		public double ExtrusionEntitySectionExtrusionPositiveValue { get; set; }
		public double ExtrusionEntitySectionExtrusionNegativeValue { get; set; }
		public List<RouteSection> RotationEntitySections { get; set; } = new List<RouteSection>();
		public double RotationEntitySectionRotationAngleValue { get; set; } = 360;
		public double RotationEntitySectionRotationStartAngle { get; set; }
		public double RotationEntitySectionXOffsetValue { get; set; }
		public double RotationEntitySectionYOffsetValue { get; set; }
		public double RotationEntitySectionZOffsetValue { get; set; }
		public double RotationEntitySectionXRotateValue { get; set; }
		public double RotationEntitySectionYRotateValue { get; set; }
		public double RotationEntitySectionZRotateValue { get; set; }
		public int NumberOfElements { get; set; }
	}
}
