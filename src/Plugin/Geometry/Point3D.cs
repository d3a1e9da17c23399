namespace TFlex.Gears.Plugin.Geometry
{
    /// <summary>
    /// A point in space, by its three coordinates; the base of the pipe path points and of the
    /// spline geometry.
    /// </summary>
    public class Point3D
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public Point3D()
        {
        }

        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Takes the coordinates of another point.
        /// </summary>
        public void Assign(Point3D other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        public Point3D Copy()
        {
            return new Point3D(X, Y, Z);
        }
    }
}
