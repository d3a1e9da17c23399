/*
 * Holds where a splined part is bound: two shaft ends, each with a surface centre point and an
 * axis direction, plus a base cylinder and an overall axis direction. All of these start as new
 * objects or FromPartBody rather than null.
 */
using TFlex.Gears.Plugin.Geometry;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Параметры базового вала и базового торца с шлицами
    /// </summary>
    class BindingInform
    {
        public BaseShaftEnd ShaftEnd1 { get; set; } = new BaseShaftEnd();

        public BaseShaftEnd ShaftEnd2 { get; set; } = new BaseShaftEnd();

        public Cylinder BaseCylinder { get; set; } = new Cylinder();

        public AxisDirection AxisDirection { get; set; } = AxisDirection.FromPartBody;

        public class BaseShaftEnd
        {
            public Point3D SurfaceCenter { get; set; } = new Point3D();

            public AxisDirection AxisDirection { get; set; } = AxisDirection.FromPartBody;
        }
    }
}
