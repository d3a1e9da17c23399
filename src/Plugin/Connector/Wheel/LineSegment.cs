/*
 * Two-point segment type with helpers that move an endpoint a given distance along the segment's
 * own line and find where the segment meets a circle, another segment or an unbounded
 * ConstructionLine. Each helper builds a ConstructionLine through the two endpoints and passes the
 * geometry to Point2D routines. It then narrows the result either with the segment's coordinate
 * bounds or with the IsPointOnLine membership test. The constructors copy the coordinates into new
 * Point2D objects, so later changes to the caller's points do not move the segment.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    using System;
    using System.Linq;

    public class LineSegment
    {
        public Point2D startPoint;
        public Point2D endPoint;

        public LineSegment(Point2D startPoint, Point2D endPoint)
        {
            this.startPoint = new Point2D(startPoint.X, startPoint.Y);
            this.endPoint = new Point2D(endPoint.X, endPoint.Y);
        }

        public LineSegment(double startX, double startY, double endX, double endY)
        {
            this.startPoint = new Point2D(startX, startY);
            this.endPoint = new Point2D(endX, endY);
        }

        public enum LineOffsetDirection { Outward, Inward };

        /// <summary>
        /// Метод вычисляет смещение начальной точки отрезка на заданное расстояние
        /// </summary>
        public static Point2D StartOffset(LineSegment lineSegment, double offset, LineOffsetDirection lineOffsetDirection = LineOffsetDirection.Inward)
        {
            if (lineSegment == null || lineSegment.startPoint == null || lineSegment.endPoint == null)
            {
                return null;
            }

            // A zero offset returns the stored start point object itself rather than a copy, so
            // changing the returned point changes the segment.
            if (Utilities.DoublesAreEqual(offset, 0.0, double.Epsilon))
            {
                return lineSegment.startPoint;
            }

            Point2D result;

            ConstructionLine line = new ConstructionLine(lineSegment.startPoint, lineSegment.endPoint);

            // The circle of radius offset centred on the start point meets the segment's line at
            // the two points that lie offset away from the start, one on each side.
            Circle circle = new Circle(offset, lineSegment.startPoint.X, lineSegment.startPoint.Y);

            Point2D intersectionPoint1;
            Point2D intersectionPoint2;

            Point2D.LineCircleIntersection(line, circle, out intersectionPoint1, out intersectionPoint2);

            // The segment's bounding box is passed as the limit for Inward. Example: for
            // (0,0)-(10,0) with offset 3, the candidates are (3,0) and (-3,0), and only (3,0) lies
            // inside the box, so the point moves toward the end. For a horizontal or vertical
            // segment, one of the ranges is a single value.
            double minX = Math.Min(lineSegment.endPoint.X, lineSegment.startPoint.X);
            double maxX = Math.Max(lineSegment.endPoint.X, lineSegment.startPoint.X);

            double minY = Math.Min(lineSegment.endPoint.Y, lineSegment.startPoint.Y);
            double maxY = Math.Max(lineSegment.endPoint.Y, lineSegment.startPoint.Y);

            if (lineOffsetDirection == LineOffsetDirection.Inward)
            {
                result = Point2D.LineCircleIntersectionWithConstrain(line, circle, minX, maxX, minY, maxY);
            }
            else
            {
                Point2D tempPoint1;
                Point2D tempPoint2;

                Point2D.LineCircleIntersection(line, circle, out tempPoint1, out tempPoint2);

                // Outward keeps the candidate farther from the end point, which is the one beyond
                // the start. Example: for (0,0)-(10,0) with offset 3, (-3,0) is 13 from the end
                // and (3,0) is 7, so (-3,0) is chosen; on a tie the first candidate wins.
                if (Point2D.GetDistance(tempPoint1, lineSegment.endPoint) >= Point2D.GetDistance(tempPoint2, lineSegment.endPoint))
                {
                    result = tempPoint1;
                }
                else
                {
                    result = tempPoint2;
                }
            }

            return result;
        }

        /// <summary>
        /// Метод вычисляет смещение конечной точки отрезка на заданное расстояние
        /// </summary>
        public static Point2D EndOffset(LineSegment lineSegment, double offset, LineOffsetDirection lineOffsetDirection = LineOffsetDirection.Inward)
        {
            if (lineSegment == null || lineSegment.startPoint == null || lineSegment.endPoint == null)
            {
                return null;
            }

            if (Utilities.DoublesAreEqual(offset, 0.0, double.Epsilon))
            {
                return lineSegment.endPoint;
            }

            Point2D result;

            ConstructionLine line = new ConstructionLine(lineSegment.startPoint, lineSegment.endPoint);

            // This mirrors StartOffset: the circle sits on the end point, Inward keeps the hit
            // inside the bounding box, and Outward keeps the hit farther from the start, which
            // lies beyond the end.
            Circle circle = new Circle(offset, lineSegment.endPoint.X, lineSegment.endPoint.Y);

            double minX = Math.Min(lineSegment.endPoint.X, lineSegment.startPoint.X);
            double maxX = Math.Max(lineSegment.endPoint.X, lineSegment.startPoint.X);

            double minY = Math.Min(lineSegment.endPoint.Y, lineSegment.startPoint.Y);
            double maxY = Math.Max(lineSegment.endPoint.Y, lineSegment.startPoint.Y);

            if (lineOffsetDirection == LineOffsetDirection.Inward)
            {
                result = Point2D.LineCircleIntersectionWithConstrain(line, circle, minX, maxX, minY, maxY);
            }
            else
            {
                Point2D intersectionPoint1;
                Point2D intersectionPoint2;

                Point2D.LineCircleIntersection(line, circle, out intersectionPoint1, out intersectionPoint2);

                if (Point2D.GetDistance(intersectionPoint1, lineSegment.startPoint) >= Point2D.GetDistance(intersectionPoint2, lineSegment.startPoint))
                {
                    result = intersectionPoint1;
                }
                else
                {
                    result = intersectionPoint2;
                }
            }

            return result;
        }

        /// <summary>
        /// The bounding box is widened by calculationAllowance on every side, so hits that land
        /// just outside the segment through rounding still count. Example: (0,0)-(10,0) with an
        /// allowance of 0.01 gives X from -0.01 to 10.01 and Y from -0.01 to 0.01.
        /// </summary>
        public static Point2D GetIntersection(LineSegment lineSegment, Circle circle, double calculationAllowance = WheelConstants.CalculationAllowance)
        {
            double minX = (lineSegment.startPoint.X < lineSegment.endPoint.X ? lineSegment.startPoint.X : lineSegment.endPoint.X) - calculationAllowance;
            double minY = (lineSegment.startPoint.Y < lineSegment.endPoint.Y ? lineSegment.startPoint.Y : lineSegment.endPoint.Y) - calculationAllowance;

            double maxX = (lineSegment.startPoint.X > lineSegment.endPoint.X ? lineSegment.startPoint.X : lineSegment.endPoint.X) + calculationAllowance;
            double maxY = (lineSegment.startPoint.Y > lineSegment.endPoint.Y ? lineSegment.startPoint.Y : lineSegment.endPoint.Y) + calculationAllowance;

            return Point2D.LineCircleIntersectionWithConstrain(
                new ConstructionLine(lineSegment.startPoint, lineSegment.endPoint),
                circle,
                minX, maxX, minY, maxY);
        }

        /// <summary>
        /// First checks that the point is on the infinite line, then checks that its distance to
        /// each endpoint is no more than the segment length. Example: for (0,0)-(10,0), the point
        /// (12,0) is 12 from the start, which exceeds 10, so it fails.
        /// </summary>
        public bool IsPointOnLine(Point2D point)
        {
            ConstructionLine line = new ConstructionLine(this.startPoint, this.endPoint);

            if (!line.IsPointOnLine(point))
            {
                return false;
            }

            return (Point2D.GetDistance(this.startPoint, point) <= Point2D.GetDistance(this.startPoint, this.endPoint)) &&
                (Point2D.GetDistance(this.endPoint, point) <= Point2D.GetDistance(this.startPoint, this.endPoint));
        }

        /// <summary>
        /// Intersects the two infinite lines, then requires the crossing to pass the membership
        /// test of both segments; otherwise the result is null.
        /// </summary>
        public Point2D GetIntersection(LineSegment lineSegment)
        {
            if (lineSegment == null)
            {
                return null;
            }

            ConstructionLine line = new ConstructionLine(lineSegment);

            Point2D intersectionPoint;
            Point2D.LinesIntersection(new ConstructionLine(this), line, out intersectionPoint);

            if (!lineSegment.IsPointOnLine(intersectionPoint) || !this.IsPointOnLine(intersectionPoint))
            {
                return null;
            }

            return intersectionPoint;
        }

        /// <summary>
        /// Only the segment's membership is checked, because the ConstructionLine has no ends.
        /// </summary>
        public static Point2D GetIntersection(LineSegment lineSegment, ConstructionLine line)
        {
            if (lineSegment == null || line == null)
            {
                return null;
            }

            ConstructionLine segmentLine = new ConstructionLine(lineSegment);

            Point2D intersectionPoint;
            Point2D.LinesIntersection(line, segmentLine, out intersectionPoint);

            if (!lineSegment.IsPointOnLine(intersectionPoint))
            {
                return null;
            }

            return intersectionPoint;
        }
    }
}
