/*
 * Holds a rolling body's output: a closed profile of route sections in the XZ plane, plus count,
 * offset and tilt values, on top of the wheel outputs it extends. AddRounding and AddChamfer
 * change one corner of the profile. They cut back the two edges that meet there and rewrite the
 * shared endpoints of the neighbouring sections, so the chain stays joined. GetEntityIndex wraps
 * neighbour indices, so corner 0 pairs with the last section. The sections must be filled before
 * either method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    class RollingBodyEntityOutParameters : WheelOutParameters
    {
        /// <summary>
        /// The last point of each section coincides with the first point of the next, and the
        /// section at a corner index starts at that corner's vertex.
        /// </summary>
        public List<RouteSection> RotationEntitySections { get; set; } = new List<RouteSection>();
        public double RotationEntitySectionRotationAngleValue { get; set; }
        public double RotationEntitySectionRotationStartAngle { get; set; }
        public int NumberOfElements { get; set; }
        public double OffsetX { get; set; }
        public double OffsetZ { get; set; }
        public double TiltY { get; set; }

        public void AddRounding(int corner, double value)
        {
            // Zero radius leaves the profile untouched.
            if (value == 0.0)
                return;

            // p1 and p3 are the points before and after the corner vertex p2. Point2D.Y carries
            // the section's Z coordinate.
            var p1 = new Point2D(RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].X, RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].Z);
            var p2 = new Point2D(RotationEntitySections.ElementAt(corner).Section[0].X, RotationEntitySections.ElementAt(corner).Section[0].Z);
            var p3 = new Point2D(RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].X, RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].Z);

            var l1 = new LineSegment(p1, p2);
            var l2 = new LineSegment(p2, p3);

            // p12 lies on the incoming edge and p23 on the outgoing edge, each set back from p2 by
            // the given distance.
            var p12 = LineSegment.EndOffset(l1, value, LineSegment.LineOffsetDirection.Inward);
            var p23 = LineSegment.StartOffset(l2, value, LineSegment.LineOffsetDirection.Inward);

            RotationEntitySections.ElementAt(corner).Section[0].X = p12.X;
            RotationEntitySections.ElementAt(corner).Section[0].Z = p12.Y;

            // The new point has Y 0 because the profile lies in the XZ plane. The writes that
            // follow need the corner section to hold at least two points before the call, so that
            // index 2 exists.
            RotationEntitySections.ElementAt(corner).Section.Add(new PipePathPoint(p2.X, 0, p2.Y));
            RotationEntitySections.ElementAt(corner).Section.ElementAt(1).Rounding = value;

            RotationEntitySections.ElementAt(corner).Section[2].X = p23.X;
            RotationEntitySections.ElementAt(corner).Section[2].Z = p23.Y;

            // The previous section's end and the next section's start are moved onto the cut
            // points, so the sections still meet.
            RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].X = p12.X;
            RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].Z = p12.Y;

            RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].X = p23.X;
            RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].Z = p23.Y;
        }

        public void AddChamfer(int corner, double value1, double value2)
        {
            // Either leg being zero skips the chamfer.
            if (value1 == 0.0 || value2 == 0.0)
                return;

            var p1 = new Point2D(RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].X, RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].Z);
            var p2 = new Point2D(RotationEntitySections.ElementAt(corner).Section[0].X, RotationEntitySections.ElementAt(corner).Section[0].Z);
            var p3 = new Point2D(RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].X, RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].Z);

            var l1 = new LineSegment(p1, p2);
            var l2 = new LineSegment(p2, p3);

            var p12 = LineSegment.EndOffset(l1, value1, LineSegment.LineOffsetDirection.Inward);
            var p23 = LineSegment.StartOffset(l2, value2, LineSegment.LineOffsetDirection.Inward);

            RotationEntitySections.ElementAt(corner).Section[0].X = p12.X;
            RotationEntitySections.ElementAt(corner).Section[0].Z = p12.Y;

            // Unlike rounding, no point is added: the corner section's first two points become the
            // chamfer's two ends.
            RotationEntitySections.ElementAt(corner).Section[1].X = p23.X;
            RotationEntitySections.ElementAt(corner).Section[1].Z = p23.Y;

            RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].X = p12.X;
            RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].Z = p12.Y;


            RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].X = p23.X;
            RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].Z = p23.Y;
        }

        /// <summary>
        /// Wraps a neighbour index into range: with 4 sections, -1 gives 3, 4 gives 0 and 2 stays
        /// 2.
        /// </summary>
        private int GetEntityIndex(int index)
        {
            if (index < 0)
                return RotationEntitySections.Count - 1;
            else if (index < RotationEntitySections.Count)
                return index;
            else return 0;
        }
    }
}
