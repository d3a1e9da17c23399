// Stand-in for the CAD host's model API (TFlex.Model.Model3D.Geometry): points, directions, axes, planes
// with real vector arithmetic, and the model topology (faces, edges, bodies) the plug-in reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A point in space.</summary>
    public class BasePoint3D
    {
        public BasePoint3D() { }

        public BasePoint3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>Coordinate by index: 0 is X, 1 is Y, 2 is Z.</summary>
        public double this[int index]
        {
            get => index == 0 ? X : index == 1 ? Y : index == 2 ? Z : throw new IndexOutOfRangeException();
            set
            {
                switch (index)
                {
                    case 0: X = value; break;
                    case 1: Y = value; break;
                    case 2: Z = value; break;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }

        public double Distance(BasePoint3D other) => other == null ? 0 : Math.Sqrt(Sqr(X - other.X) + Sqr(Y - other.Y) + Sqr(Z - other.Z));

        private static double Sqr(double v) => v * v;

        /// <summary>The vector from <paramref name="b"/> to <paramref name="a"/>.</summary>
        public static Direction operator -(BasePoint3D a, BasePoint3D b) => new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point3D operator +(BasePoint3D a, BaseVector d) => new Point3D(a.X + d.X, a.Y + d.Y, a.Z + d.Z);

        public static Point3D operator -(BasePoint3D a, BaseVector d) => new Point3D(a.X - d.X, a.Y - d.Y, a.Z - d.Z);

        public bool IsEqual(BasePoint3D other, double tolerance = 1e-9) => other != null && Distance(other) <= tolerance;

        public override string ToString() => $"({X}, {Y}, {Z})";
    }

    public class Point3D : BasePoint3D
    {
        public Point3D() { }

        public Point3D(double x, double y, double z) : base(x, y, z) { }

        public Point3D(BasePoint3D other) : base(other?.X ?? 0, other?.Y ?? 0, other?.Z ?? 0) { }

        public void Assign(BasePoint3D other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        public static Point3D operator *(Point3D p, double k) => new Point3D(p.X * k, p.Y * k, p.Z * k);
    }

    /// <summary>A point of the model (from a node, edge or coordinate system).</summary>
    public class ModelPoint3D : Point3D
    {
        public ModelPoint3D() { }

        public ModelPoint3D(double x, double y, double z) : base(x, y, z) { }

        public ModelPoint3D(BasePoint3D other) : base(other) { }

        public bool Valid { get; set; } = true;

        /// <summary>The object the point belongs to (a node, a system, a topology reference).</summary>
        public ModelObject Owner { get; set; }
    }

    /// <summary>A vector in space, with its arithmetic (dot product by *, cross product, norms, angles).</summary>
    public class BaseVector
    {
        public BaseVector() { }

        public BaseVector(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public double Magnitude => Math.Sqrt(X * X + Y * Y + Z * Z);

        public Direction NormalizedVector()
        {
            double m = Magnitude;
            return m == 0 ? new Direction(0, 0, 0) : new Direction(X / m, Y / m, Z / m);
        }

        public Direction CrossProduct(BaseVector b) => new Direction(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X);

        public double DotProduct(BaseVector b) => X * b.X + Y * b.Y + Z * b.Z;

        public bool Colinear(BaseVector b, double tolerance = 1e-9)
        {
            if (b == null)
                return false;
            return CrossProduct(b).Magnitude <= tolerance * Math.Max(1, Magnitude * b.Magnitude);
        }

        /// <summary>Angle to <paramref name="b"/> in radians, 0..pi.</summary>
        public double Angle(BaseVector b)
        {
            double m = Magnitude * b.Magnitude;
            if (m == 0)
                return 0;
            return Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(b) / m)));
        }

        /// <summary>Signed angle to <paramref name="b"/> in radians, -pi..pi, positive counterclockwise about <paramref name="normal"/>.</summary>
        public double GetAngle(BaseVector b, BaseVector normal)
        {
            double angle = Angle(b);
            return normal != null && CrossProduct(b).DotProduct(normal) < 0 ? -angle : angle;
        }

        public Direction Reverse() => new Direction(-X, -Y, -Z);

        /// <summary>Dot product.</summary>
        public static double operator *(BaseVector a, BaseVector b) => a.DotProduct(b);

        public static Direction operator *(BaseVector a, double k) => new Direction(a.X * k, a.Y * k, a.Z * k);

        public static Direction operator *(double k, BaseVector a) => new Direction(a.X * k, a.Y * k, a.Z * k);

        public static Direction operator /(BaseVector a, double k) => new Direction(a.X / k, a.Y / k, a.Z / k);

        public static Direction operator +(BaseVector a, BaseVector b) => new Direction(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Direction operator -(BaseVector a, BaseVector b) => new Direction(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Direction operator -(BaseVector a) => new Direction(-a.X, -a.Y, -a.Z);

        public static bool operator ==(BaseVector a, BaseVector b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;
            const double eps = 1e-9;
            return Math.Abs(a.X - b.X) <= eps && Math.Abs(a.Y - b.Y) <= eps && Math.Abs(a.Z - b.Z) <= eps;
        }

        public static bool operator !=(BaseVector a, BaseVector b) => !(a == b);

        public override bool Equals(object obj) => obj is BaseVector d && this == d;

        public override int GetHashCode() => 0;

        public override string ToString() => $"<{X}, {Y}, {Z}>";
    }

    /// <summary>A direction in space.</summary>
    public class BaseDirection : BaseVector
    {
        /// <summary>The model object the direction was taken from, if any.</summary>
        public ModelObject Reference { get; set; }

        public BaseDirection() { }

        public BaseDirection(double x, double y, double z) : base(x, y, z) { }
    }

    public class Direction : BaseDirection
    {
        public Direction() { }

        public Direction(double x, double y, double z) : base(x, y, z) { }

        public Direction(BaseVector other) : base(other?.X ?? 0, other?.Y ?? 0, other?.Z ?? 0) { }
    }

    /// <summary>A direction of the model (normal of a face, axis of an edge or system).</summary>
    public class ModelDirection : Direction
    {
        public ModelDirection() { }

        public ModelDirection(double x, double y, double z) : base(x, y, z) { }

        public ModelDirection(BaseVector other) : base(other) { }
    }

    /// <summary>A straight line through a point along a direction.</summary>
    public class BaseAxis
    {
        public BaseAxis() { }

        public BaseAxis(BasePoint3D origin, BaseVector direction)
        {
            Origin = new ModelPoint3D(origin);
            Direction = new ModelDirection(direction);
        }

        public BaseAxis(BaseAxis other) : this(other.Origin, other.Direction) { }

        public ModelPoint3D Origin { get; set; } = new ModelPoint3D();
        public ModelDirection Direction { get; set; } = new ModelDirection(0, 0, 1);

        /// <summary>Foot of the perpendicular from <paramref name="point"/> to the axis.</summary>
        public ModelPoint3D PointProjection(BasePoint3D point)
        {
            if (point == null)
                return null;
            var d = Direction.NormalizedVector();
            double t = (point - Origin) * d;
            return new ModelPoint3D(Origin + d * t);
        }

        /// <summary>The point of the two axes that is nearest to both (their crossing when they meet).</summary>
        public ModelPoint3D LineIntersection(BaseAxis other)
        {
            var d1 = Direction;
            var d2 = other.Direction;
            var r = Origin - other.Origin;
            double a = d1 * d1, b = d1 * d2, c = d2 * d2, d = d1 * r, e = d2 * r;
            double den = a * c - b * b;
            if (Math.Abs(den) < 1e-15)
                return null;
            double s = (b * e - c * d) / den;
            double t = (a * e - b * d) / den;
            var p1 = Origin + d1 * s;
            var p2 = other.Origin + d2 * t;
            return new ModelPoint3D((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2, (p1.Z + p2.Z) / 2);
        }
    }

    /// <summary>A piece of model geometry that belongs to an object.</summary>
    public class Geometry
    {
        public ModelObject Owner { get; set; }
    }

    /// <summary>An axis of the model (of an edge, face or system).</summary>
    public class ModelAxis : Axis
    {
        public ModelAxis() { }

        public ModelAxis(BasePoint3D origin, BaseVector direction) : base(origin, direction) { }

        public ModelObject Owner { get; set; }
    }

    public class Axis : BaseAxis
    {
        public Axis() { }

        public Axis(BasePoint3D origin, BaseVector direction) : base(origin, direction) { }

        public Axis(BaseAxis other) : base(other) { }
    }

    /// <summary>A plane through a point with a normal.</summary>
    public class BasePlane
    {
        public BasePlane() { }

        public BasePlane(BasePoint3D origin, BaseVector normal)
        {
            Origin = new ModelPoint3D(origin);
            Normal = new ModelDirection(normal.NormalizedVector());
        }

        /// <summary>A plane through <paramref name="origin"/> with normal <paramref name="normal"/> and X direction <paramref name="xDirection"/>.</summary>
        public BasePlane(BasePoint3D origin, BaseVector normal, BaseVector xDirection) : this(origin, normal)
        {
            XDirection = new ModelDirection(xDirection.NormalizedVector());
        }

        public ModelPoint3D Origin { get; set; } = new ModelPoint3D();
        public ModelDirection Normal { get; set; } = new ModelDirection(0, 0, 1);
        public ModelDirection XDirection { get; set; } = new ModelDirection(1, 0, 0);

        public ModelPoint3D PointProjection(BasePoint3D point)
        {
            if (point == null)
                return null;
            var n = Normal.NormalizedVector();
            double t = (point - Origin) * n;
            return new ModelPoint3D(point - n * t);
        }

        /// <summary>The point where the line crosses the plane, or null when parallel.</summary>
        public ModelPoint3D LineIntersection(BaseAxis line)
        {
            if (line == null)
                return null;
            var n = Normal.NormalizedVector();
            double den = line.Direction * n;
            if (Math.Abs(den) < 1e-15)
                return null;
            double t = ((Origin - line.Origin) * n) / den;
            return new ModelPoint3D(line.Origin + line.Direction * t);
        }
    }

    public class Plane : BasePlane
    {
        public Plane() { }

        public Plane(BasePoint3D origin, BaseVector normal) : base(origin, normal) { }

        public Plane(BasePoint3D origin, BaseVector normal, BaseVector xDirection) : base(origin, normal, xDirection) { }
    }

    /// <summary>A plane of the model (of a workplane, face or system).</summary>
    public class ModelPlane : Plane
    {
        public ModelPlane() { }

        public ModelPlane(BasePoint3D origin, BaseVector normal) : base(origin, normal) { }

        public ModelPlane(BasePoint3D origin, BaseVector normal, BaseVector xDirection) : base(origin, normal, xDirection) { }

        public ModelObject Owner { get; set; }
    }

    public class Box
    {
        public Box() { }

        public Box(Point3D minimum, Point3D maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public Point3D Minimum { get; set; } = new Point3D();
        public Point3D Maximum { get; set; } = new Point3D();
    }

    public class UV
    {
        public UV() { }

        public UV(double u, double v)
        {
            U = u;
            V = v;
        }

        public double U { get; set; }
        public double V { get; set; }
    }

    public class BaseUVBox
    {
        public double LowU { get; set; }
        public double LowV { get; set; }
        public double HighU { get; set; }
        public double HighV { get; set; }
    }

    // ----- curves and surfaces -----

    public class CurveParam
    {
        public Interval Interval { get; set; } = new Interval();
    }

    /// <summary>A curve; Eval gives the point at a curve parameter.</summary>
    public abstract class BaseCurve : IDisposable
    {
        public void Dispose() { }

        public bool Valid { get; set; } = true;

        public CurveParam Param { get; set; } = new CurveParam();

        public abstract Point3D Eval(double t);
    }

    public class LineCurve : BaseCurve
    {
        public Axis Axis { get; set; } = new Axis();

        public override Point3D Eval(double t) => Axis.Origin + Axis.Direction.NormalizedVector() * t;
    }

    public class CircleCurve : BaseCurve
    {
        public ModelPoint3D Center { get; set; } = new ModelPoint3D();
        public ModelDirection Normal { get; set; } = new ModelDirection(0, 0, 1);
        public ModelDirection XDirection { get; set; } = new ModelDirection(1, 0, 0);
        public double Radius { get; set; }

        public override Point3D Eval(double t)
        {
            var x = XDirection.NormalizedVector();
            var y = Normal.NormalizedVector().CrossProduct(x);
            return Center + x * (Radius * Math.Cos(t)) + y * (Radius * Math.Sin(t));
        }
    }

    public class ModelCircleCurve : CircleCurve
    {
    }

    public class EllipseCurve : BaseCurve
    {
        public ModelPoint3D Center { get; set; } = new ModelPoint3D();
        public ModelDirection Normal { get; set; } = new ModelDirection(0, 0, 1);
        public ModelDirection MajorDirection { get; set; } = new ModelDirection(1, 0, 0);
        public double MajorRadius { get; set; }
        public double MinorRadius { get; set; }

        public override Point3D Eval(double t)
        {
            var x = MajorDirection.NormalizedVector();
            var y = Normal.NormalizedVector().CrossProduct(x);
            return Center + x * (MajorRadius * Math.Cos(t)) + y * (MinorRadius * Math.Sin(t));
        }
    }

    /// <summary>A surface; Eval gives the point and Normal the unit normal at (u, v).</summary>
    public abstract class BaseSurface
    {
        public abstract Point3D Eval(UV uv);

        public abstract Direction Normal(UV uv);
    }

    public class PlaneSurface : BaseSurface
    {
        public Plane Plane { get; set; } = new Plane();

        public override Point3D Eval(UV uv)
        {
            var x = Plane.XDirection.NormalizedVector();
            var y = Plane.Normal.NormalizedVector().CrossProduct(x);
            return Plane.Origin + x * uv.U + y * uv.V;
        }

        public override Direction Normal(UV uv) => Plane.Normal.NormalizedVector();
    }

    /// <summary>u is the angle (radians) about the axis from XDirection, v the distance along the axis.</summary>
    public class CylinderSurface : BaseSurface
    {
        public Axis Axis { get; set; } = new Axis();
        public ModelDirection XDirection { get; set; } = new ModelDirection(1, 0, 0);
        public double Radius { get; set; }

        public override Point3D Eval(UV uv) => Axis.Origin + Axis.Direction.NormalizedVector() * uv.V + Normal(uv) * Radius;

        public override Direction Normal(UV uv)
        {
            var z = Axis.Direction.NormalizedVector();
            var x = (XDirection - z * (XDirection * z)).NormalizedVector();
            var y = z.CrossProduct(x);
            return (x * Math.Cos(uv.U) + y * Math.Sin(uv.U)).NormalizedVector();
        }
    }

    /// <summary>u is the angle about the axis, v the distance along the axis; Angle is the half angle (radians).</summary>
    public class ModelConeSurface : ConeSurface
    {
        /// <summary>Half angle of the cone (radians).</summary>
        public double SemiAngle
        {
            get => Angle;
            set => Angle = value;
        }
    }

    public class ConeSurface : BaseSurface
    {
        public Axis Axis { get; set; } = new Axis();
        public ModelDirection XDirection { get; set; } = new ModelDirection(1, 0, 0);
        public double Radius { get; set; }
        public double Angle { get; set; }

        private Direction Radial(UV uv)
        {
            var z = Axis.Direction.NormalizedVector();
            var x = (XDirection - z * (XDirection * z)).NormalizedVector();
            var y = z.CrossProduct(x);
            return (x * Math.Cos(uv.U) + y * Math.Sin(uv.U)).NormalizedVector();
        }

        public override Point3D Eval(UV uv) => Axis.Origin + Axis.Direction.NormalizedVector() * uv.V + Radial(uv) * (Radius + uv.V * Math.Tan(Angle));

        public override Direction Normal(UV uv) => (Radial(uv) * Math.Cos(Angle) - Axis.Direction.NormalizedVector() * Math.Sin(Angle)).NormalizedVector();
    }

    // ----- topology -----

    /// <summary>Base of topology items.</summary>
    public abstract class BaseTopol
    {
        /// <summary>A text that identifies the item within its body.</summary>
        public string Identify { get; set; }
    }

    /// <summary>Base of the model's topology items (bodies, faces, edges, loops).</summary>
    public abstract class ModelTopol : BaseTopol, IDisposable
    {
        public Object3D Owner { get; set; }

        public TopolReference ExistentReference { get; set; }

        public TopolReference CreateReference() => ExistentReference ??= new TopolReference(Owner?.Document, this);

        public bool Valid { get; set; } = true;

        public void Dispose() { }
    }

    public class FaceGeometry
    {
        public BaseSurface Surface { get; set; }

        public ModelDirection Direction { get; set; }
        public ModelDirection FaceNormal { get; set; }
        public ModelPlane Plane { get; set; }
        public ModelAxis Axis { get; set; }
    }

    public class ModelFace : ModelTopol
    {
        public BaseSurface Surface { get; set; }

        public FaceGeometry Geometry { get; set; } = new FaceGeometry();

        public List<ModelEdge> Edges { get; set; } = new List<ModelEdge>();

        public ModelBody Body { get; set; }

        public BaseUVBox UVBox { get; set; } = new BaseUVBox();

        public bool Sense { get; set; } = true;

        public Box Box { get; set; } = new Box();

        public Box FindBoundBox() => Box;

        public ModelPoint3D RangePoint(BasePoint3D point) => point == null ? null : new ModelPoint3D(point);

        public ModelEdge GetPlaneSurfaceCircleEdge() => Surface is PlaneSurface ? Edges.FirstOrDefault(e => e.Curve is CircleCurve) : null;
    }

    public class EdgeGeometry
    {
        public ModelPoint3D CurvePoint { get; set; }
        public ModelPoint3D MiddlePoint { get; set; }
        public ModelDirection Direction { get; set; }
        public BaseCurve Curve { get; set; }
        public ModelPlane Plane { get; set; }
        public ModelAxis Axis { get; set; }
    }

    public class Interval : IDisposable
    {
        public double Start { get; set; }
        public double End { get; set; }

        public void Dispose() { }
    }

    public class ModelEdge : ModelTopol
    {
        public EdgeGeometry Geometry { get; set; } = new EdgeGeometry();

        public BaseCurve Curve
        {
            get => Geometry.Curve;
            set => Geometry.Curve = value;
        }

        public List<ModelFace> Faces { get; set; } = new List<ModelFace>();

        public List<ModelLoop> Loops { get; set; } = new List<ModelLoop>();

        public Interval Interval { get; set; } = new Interval();
    }

    public enum LoopType
    {
        Outer,
        Hole,
        Ring,
        Edge,
    }

    public class ModelLoop : ModelTopol
    {
        public LoopType LoopType { get; set; }
        public List<ModelEdge> Edges { get; set; } = new List<ModelEdge>();
    }

    public class ModelContour : ModelTopol
    {
        public List<ModelEdge> Edges { get; set; } = new List<ModelEdge>();
    }

    public class ModelBody : ModelTopol
    {
        public List<ModelFace> Faces { get; set; } = new List<ModelFace>();
        public List<ModelEdge> Edges { get; set; } = new List<ModelEdge>();
        public Operation TopOperation { get; set; }
    }

    /// <summary>The solid of an operation: its bodies.</summary>
    public class ModelSolid : ModelTopol, IEnumerable<ModelBody>
    {
        public IEnumerator<ModelBody> GetEnumerator() => Bodies.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public List<ModelBody> Bodies { get; set; } = new List<ModelBody>();

        public ModelBody this[int index] => Bodies[index];

        public int Count => Bodies.Count;
    }
}
