using System;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Worm
{
    /// <summary>
    /// Reads the objects the worm and the wheel are bound to (an LCS, or a plane face with a
    /// circular edge) and works out how the two axes stand to each other: which parts are bound,
    /// the centre distance and where the common perpendicular of the axes meets each axis.
    /// The LCS built for a binding has its X axis along the gear axis (the face normal) and its Y
    /// axis towards the middle of the circular edge. Lengths are returned in millimetres.
    /// </summary>
    internal class WormBindingGeometry
    {
        /// <summary>
        /// Model geometry is in metres; the worm calculation works in millimetres.
        /// </summary>
        private const double MetersToMillimeters = 1000.0;

        /// <summary>
        /// Worm gearing has crossed axes at 90 degrees; a cosine of the angle between the axes
        /// above this counts as not perpendicular.
        /// </summary>
        private const double PerpendicularTolerance = 1e-6;

        /// <summary>
        /// Axes closer than this (in millimetres) intersect, which leaves no room for a worm pair.
        /// </summary>
        private const double MinCenterDistance = 1e-4;

        internal enum BindingType
        {
            None,
            ByWorm,
            ByWheel,
            ByBoth
        }

        /// <summary>
        /// The binding of one part.
        /// </summary>
        internal class GearInfo
        {
            /// <summary>
            /// Centre of the circular edge (the origin of an LCS binding).
            /// </summary>
            public ModelPoint3D FaceCircleCenter { get; set; }

            /// <summary>
            /// Middle point of the circular edge; the binding LCS points its Y axis at it. Null for
            /// an LCS binding.
            /// </summary>
            public ModelPoint3D EdgeMiddlePoint { get; set; }

            /// <summary>
            /// Normal of the bound face, which is the axis of the part.
            /// </summary>
            public ModelDirection FaceNormal { get; set; }

            /// <summary>
            /// The part axis, through the centre along the face normal.
            /// </summary>
            public Axis AxisX { get; set; }

            /// <summary>
            /// From the centre towards the middle of the edge.
            /// </summary>
            public Axis AxisY { get; set; }

            /// <summary>
            /// Diameter of the circular edge in millimetres, the diameter of the shaft the part
            /// sits on; zero for an LCS binding.
            /// </summary>
            public double Diameter { get; set; }
        }

        /// <summary>
        /// How the pair is bound. The lengths are set only when both parts are bound.
        /// </summary>
        internal class Info
        {
            public BindingType BindingType { get; set; }
            public GearInfo Worm { get; set; }
            public GearInfo Wheel { get; set; }

            /// <summary>
            /// Length of the common perpendicular of the two axes.
            /// </summary>
            public double CenterDistance { get; set; }

            /// <summary>
            /// Where the common perpendicular meets the wheel axis, measured along the wheel axis
            /// from the wheel centre: the worm centre projected onto the wheel axis.
            /// </summary>
            public double WormCenterProjectedLength { get; set; }

            /// <summary>
            /// Where the common perpendicular meets the worm axis, measured along the worm axis
            /// from the worm centre: the wheel centre projected onto the worm axis.
            /// </summary>
            public double WheelCenterProjectedLength { get; set; }
        }

        private readonly GearInfo _worm;
        private readonly GearInfo _wheel;

        /// <summary>
        /// A binding that is null or that gives no axis leaves that part unbound.
        /// </summary>
        public WormBindingGeometry(ModelObject wormBinding, ModelObject wheelBinding, Document document)
        {
            _worm = GetGearInfo(wormBinding);
            _wheel = GetGearInfo(wheelBinding);
        }

        /// <summary>
        /// Correct when both parts are bound, their axes cross at a right angle and do not
        /// intersect.
        /// </summary>
        public bool IsCorrect()
        {
            if (_worm == null || _wheel == null)
                return false;

            double cos = _worm.AxisX.Direction * _wheel.AxisX.Direction;
            if (Math.Abs(cos) > PerpendicularTolerance)
                return false;

            return GetInfo().CenterDistance > MinCenterDistance;
        }

        public Info GetInfo()
        {
            var info = new Info
            {
                Worm = _worm,
                Wheel = _wheel
            };

            if (_worm != null && _wheel != null)
                info.BindingType = BindingType.ByBoth;
            else if (_worm != null)
                info.BindingType = BindingType.ByWorm;
            else if (_wheel != null)
                info.BindingType = BindingType.ByWheel;
            else
                info.BindingType = BindingType.None;

            if (info.BindingType != BindingType.ByBoth)
                return info;

            Direction wormAxis = _worm.AxisX.Direction;
            Direction wheelAxis = _wheel.AxisX.Direction;
            Direction between = _worm.AxisX.Origin - _wheel.AxisX.Origin;

            // Feet of the common perpendicular: worm centre + s * worm axis and wheel centre +
            // t * wheel axis. Parallel axes have no single perpendicular; the lengths stay zero.
            double a = wormAxis * wormAxis;
            double b = wormAxis * wheelAxis;
            double c = wheelAxis * wheelAxis;
            double d = wormAxis * between;
            double e = wheelAxis * between;
            double denominator = a * c - b * b;
            if (Math.Abs(denominator) < PerpendicularTolerance)
                return info;

            double s = (b * e - c * d) / denominator;
            double t = (a * e - b * d) / denominator;

            // The distance between skew lines is the offset of their points along the normal
            // common to both directions.
            Direction normal = wormAxis.CrossProduct(wheelAxis).NormalizedVector();
            info.CenterDistance = Math.Abs(between * normal) * MetersToMillimeters;
            info.WheelCenterProjectedLength = s * Math.Sqrt(a) * MetersToMillimeters;
            info.WormCenterProjectedLength = t * Math.Sqrt(c) * MetersToMillimeters;

            return info;
        }

        /// <summary>
        /// An LCS gives its origin and axes as they are (it has no edge, so no edge middle point).
        /// A plane face gives the centre and the middle point of its circular edge and its normal.
        /// Anything else gives null.
        /// </summary>
        private static GearInfo GetGearInfo(ModelObject binding)
        {
            if (binding is LCS lcs)
            {
                return new GearInfo
                {
                    FaceCircleCenter = lcs.Geometry.Origin,
                    FaceNormal = lcs.Geometry.AxisX.Direction,
                    AxisX = new Axis(lcs.Geometry.AxisX),
                    AxisY = new Axis(lcs.Geometry.AxisY),
                    Diameter = 0
                };
            }

            if (binding is TopolReference reference && reference.Topol is ModelFace face)
            {
                ModelEdge edge = TFlexUtils.GetPlaneSurfaceCircleEdge(face);
                ModelPoint3D center = edge?.Geometry?.CurvePoint;
                ModelPoint3D middle = edge?.Geometry?.MiddlePoint;
                ModelDirection faceNormal = face.Geometry?.Direction;
                if (center == null || middle == null || faceNormal == null)
                    return null;

                return new GearInfo
                {
                    FaceCircleCenter = center,
                    EdgeMiddlePoint = middle,
                    FaceNormal = faceNormal,
                    AxisX = new Axis(center, faceNormal),
                    AxisY = new Axis(center, (middle - center).NormalizedVector()),
                    Diameter = 2 * center.Distance(middle) * MetersToMillimeters
                };
            }

            return null;
        }
    }
}
