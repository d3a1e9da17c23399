/*
 * Triangle built from three points that stores the length of the side opposite each vertex
 * (sideLengthA is the distance from B to C, and so on) and returns interior angles in degrees by
 * the law of cosines. The lengths are computed only in the constructor, so reassigning a point
 * field leaves them unchanged.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    using System;

    public class Triangle
    {
        public Triangle(Point2D pointA, Point2D pointB, Point2D pointC)
        {
            this.pointA = pointA;
            this.pointB = pointB;
            this.pointC = pointC;

            this.sideLengthA = Point2D.GetDistance(pointB, pointC);
            this.sideLengthB = Point2D.GetDistance(pointA, pointC);
            this.sideLengthC = Point2D.GetDistance(pointA, pointB);
        }

        public Point2D pointA;
        public Point2D pointB;
        public Point2D pointC;

        public double sideLengthA;
        public double sideLengthB;
        public double sideLengthC;

        public enum TriangleVertexPoint { VertexA, VertexB, VertexC };

        /// <summary>
        /// Example: for A(0,0), B(3,0), C(0,4), the sides are 5, 4 and 3, and the angle at A is
        /// acos((16+9-25)/24) = acos(0) = 90. If two points coincide, a side is zero and Acos
        /// returns NaN. An undefined enum value returns 0.
        /// </summary>
        public double GetAngleOnVertexPoint(TriangleVertexPoint triangleVertexPoint)
        {
            switch (triangleVertexPoint)
            {
                case TriangleVertexPoint.VertexA:
                    return Utilities.ToDegrees(Math.Acos((Math.Pow(this.sideLengthB, 2) + Math.Pow(this.sideLengthC, 2) - Math.Pow(this.sideLengthA, 2)) / (2 * this.sideLengthB * this.sideLengthC)));
                case TriangleVertexPoint.VertexB:
                    return Utilities.ToDegrees(Math.Acos((Math.Pow(this.sideLengthA, 2) + Math.Pow(this.sideLengthC, 2) - Math.Pow(this.sideLengthB, 2)) / (2 * this.sideLengthA * this.sideLengthC)));
                case TriangleVertexPoint.VertexC:
                    return Utilities.ToDegrees(Math.Acos((Math.Pow(this.sideLengthA, 2) + Math.Pow(this.sideLengthB, 2) - Math.Pow(this.sideLengthC, 2)) / (2 * this.sideLengthA * this.sideLengthB)));
                default:
                    return 0;
            }
        }
    }
}
