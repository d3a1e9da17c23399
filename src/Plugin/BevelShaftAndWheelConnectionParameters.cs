/*
 * Stores two groups of cone points, PithcConeParam and FaceConeParam. Each is a ConeParamrars
 * holding a base center point, a tip point, and inner and outer tooth surface points along Y and
 * along X. The type only stores data and computes nothing.
 */
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Параметры соединения конического колеса и вала
    /// </summary>
    class BevelShaftAndWheelConnectionParameters
    {
        public ConeParamrars PithcConeParam { get; set; } =
                                                                   new ConeParamrars();
        public ConeParamrars FaceConeParam { get; set; } =
                                                        new ConeParamrars();
          /// <summary>
          /// Элементы конуса
          /// </summary>
        internal class ConeParamrars
        {
            /// <summary>
            /// Every point starts at the origin and both cone groups exist from construction, so an
            /// unset point reads as (0, 0, 0) rather than null.
            /// </summary>
            public Point3D BaseConeCenterPoint { get; set; } =
                                                       new Point3D(0, 0, 0);
            public Point3D TipConePoint { get; set; } =
                                                        new Point3D(0, 0, 0);
            public Point3D InnerToothSurfacePointByY  { get; set; } =
                                                        new Point3D(0, 0, 0);
            public Point3D OuterToothSurfacePointByY { get; set; } =
                                                        new Point3D(0, 0, 0);
            public Point3D InnerToothSurfacePointByX { get; set; } =
                                                        new Point3D(0, 0, 0);
            public Point3D OuterToothSurfacePointByX { get; set; } =
                                                        new Point3D(0, 0, 0);
        }
    }
}
