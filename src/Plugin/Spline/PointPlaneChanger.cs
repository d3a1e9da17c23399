/*
 * Moves a point from one view orientation to another. Each coordinate is read by the role its axis
 * plays in the initial PlaneOptions (vertical, horizontal or depth), then written to the axis that
 * plays the same role in the target. Calculate reads all three values before it writes any, so a
 * swap such as X with Y never overwrites a value that is still to be read. The point is changed in
 * place, and a null point is left alone.
 */
using TFlex.Gears.Plugin.Geometry;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Класс инкапсулирует в себя операции по изменению координат точки в зависимости от положения основного и целевого видов
    /// </summary>
    /// <typeparam name="T">Тип точки, производной от Point3D</typeparam>
    class PointPlaneChanger<T> where T : Point3D
    {
        private PlaneOptions _initial;
        private PlaneOptions _target;

        public PointPlaneChanger(PlaneOptions initialPlane, PlaneOptions targetPlane)
        {
            _initial = initialPlane;
            _target = targetPlane;
        }

        /// <summary>
        /// Произвести замену координат согласно вида
        /// </summary>
        public void Calculate(T point)
        {
            if (point == null)
            {
                return;
            }

            // Example: initial Vertical=Z, Horizontal=Y, Depth=X and target Vertical=Y,
            // Horizontal=X, Depth=Z. Point (X=1, Y=2, Z=3) gives vert 3, horizontal 2, depth 1,
            // and becomes (X=2, Y=3, Z=1).
            double vertValue = GetCoordByAxis(_initial.Vertical,   point);
            double horizontalValue = GetCoordByAxis(_initial.Horizontal, point);
            double depthValue = GetCoordByAxis(_initial.Depth,      point);

            // T derives from the Point3D class, so these writes change the caller's object.
            SetCoordByAxis(_target.Vertical,   ref point, vertValue);
            SetCoordByAxis(_target.Horizontal, ref point, horizontalValue);
            SetCoordByAxis(_target.Depth,      ref point, depthValue);
        }

        private double GetCoordByAxis(PlaneOptions.Axis axis, T point)
        {
            switch (axis)
            {
                case PlaneOptions.Axis.X:
                // Any axis value outside the three enum members is treated as X, both when reading
                // and when writing.
                default:
                    return point.X;

                case PlaneOptions.Axis.Y:
                    return point.Y;

                case PlaneOptions.Axis.Z:
                    return point.Z;
            }
        }

        private void SetCoordByAxis(PlaneOptions.Axis axis, ref T point, double value)
        {
            switch (axis)
            {
                case PlaneOptions.Axis.X:
                default:
                    point.X = value;
                    break;

                case PlaneOptions.Axis.Y:
                    point.Y = value;
                    break;

                case PlaneOptions.Axis.Z:
                    point.Z = value;

                    break;
            }
        }
    }
}
