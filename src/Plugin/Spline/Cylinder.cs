/*
 * Plain data for a cylinder: height, diameter, start and end points, and axis direction. Only the
 * direction has a default; the points start as null.
 */
using TFlex.Gears.Plugin.Geometry;

namespace TFlex.Gears.Plugin.Spline
{
    internal class Cylinder
    {
        public double Height { get; set; }

        public double Diameter { get; set; }

        public Point3D StartPoint { get; set; }

        public Point3D EndPoint { get; set; }

        public AxisDirection AxisDirection { get; set; } = AxisDirection.FromPartBody;
    }
}
