// Stand-in for the CAD host's model API (TFlex.Model.Model3D): transformation groups of 3D objects
// and the 4x4 matrices they compose to (real arithmetic; the model's lengths in metres, a move's
// value in the document's length unit, millimetres; angles in degrees).
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public enum TransformationCoordinate
    {
        X,
        Y,
        Z,
        Axis_X = X,
        Axis_Y = Y,
        Axis_Z = Z,
        XCoordinate = X,
        YCoordinate = Y,
        ZCoordinate = Z,
        GLOBAL,
    }

    /// <summary>A 4x4 transformation matrix, read as matrix[row][column]; column 3 is the translation.</summary>
    public class TransformationMatrix
    {
        protected readonly double[][] Rows;

        public TransformationMatrix()
        {
            Rows = new double[4][];
            for (int i = 0; i < 4; i++)
            {
                Rows[i] = new double[4];
                Rows[i][i] = 1;
            }
        }

        public TransformationMatrix(double[][] rows) : this()
        {
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    Rows[i][j] = rows[i][j];
        }

        public int Width => 4;
        public int Heigth => 4;

        public double[] this[int row] => Rows[row];

        public static TransformationMatrix operator *(TransformationMatrix a, TransformationMatrix b)
        {
            var r = new double[4][];
            for (int i = 0; i < 4; i++)
            {
                r[i] = new double[4];
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i][j] += a.Rows[i][k] * b.Rows[k][j];
            }
            return new TransformationMatrix(r);
        }

        /// <summary>The point moved by the matrix.</summary>
        public static Point3D operator *(BasePoint3D p, TransformationMatrix m) => m.TransformPoint(p);

        /// <summary>The direction turned by the matrix (no translation).</summary>
        public static Direction operator *(BaseVector d, TransformationMatrix m) => m.TransformDirection(d);

        public Point3D TransformPoint(BasePoint3D p) => new Point3D(
            Rows[0][0] * p.X + Rows[0][1] * p.Y + Rows[0][2] * p.Z + Rows[0][3],
            Rows[1][0] * p.X + Rows[1][1] * p.Y + Rows[1][2] * p.Z + Rows[1][3],
            Rows[2][0] * p.X + Rows[2][1] * p.Y + Rows[2][2] * p.Z + Rows[2][3]);

        public Direction TransformDirection(BaseVector d) => new Direction(
            Rows[0][0] * d.X + Rows[0][1] * d.Y + Rows[0][2] * d.Z,
            Rows[1][0] * d.X + Rows[1][1] * d.Y + Rows[1][2] * d.Z,
            Rows[2][0] * d.X + Rows[2][1] * d.Y + Rows[2][2] * d.Z);

        public static TransformationMatrix Translation(double x, double y, double z)
        {
            var m = new TransformationMatrix();
            m.Rows[0][3] = x;
            m.Rows[1][3] = y;
            m.Rows[2][3] = z;
            return m;
        }

        /// <summary>Rotation by <paramref name="angleRad"/> about a unit axis through the origin (Rodrigues).</summary>
        public static TransformationMatrix Rotation(BaseVector axis, double angleRad)
        {
            var u = axis.NormalizedVector();
            double c = Math.Cos(angleRad), s = Math.Sin(angleRad), t = 1 - c;
            var m = new TransformationMatrix();
            m.Rows[0][0] = t * u.X * u.X + c; m.Rows[0][1] = t * u.X * u.Y - s * u.Z; m.Rows[0][2] = t * u.X * u.Z + s * u.Y;
            m.Rows[1][0] = t * u.X * u.Y + s * u.Z; m.Rows[1][1] = t * u.Y * u.Y + c; m.Rows[1][2] = t * u.Y * u.Z - s * u.X;
            m.Rows[2][0] = t * u.X * u.Z - s * u.Y; m.Rows[2][1] = t * u.Y * u.Z + s * u.X; m.Rows[2][2] = t * u.Z * u.Z + c;
            return m;
        }
    }

    /// <summary>An affine map, kept as its matrix.</summary>
    public class AffineTransformation : TransformationMatrix
    {
        public AffineTransformation() { }

        public AffineTransformation(TransformationMatrix matrix) : base(Enumerable.Range(0, 4).Select(i => matrix[i]).ToArray()) { }

        /// <summary>The map from the global system to a system with the given origin, Z and X directions.</summary>
        public static AffineTransformation MoveToLCS(BasePoint3D origin, BaseVector zDirection, BaseVector xDirection)
        {
            var z = zDirection.NormalizedVector();
            var x = (xDirection - z * (xDirection * z)).NormalizedVector();
            var y = z.CrossProduct(x);
            var t = new AffineTransformation();
            BaseVector[] axes = { x, y, z };
            for (int col = 0; col < 3; col++)
            {
                t.Rows[0][col] = axes[col].X;
                t.Rows[1][col] = axes[col].Y;
                t.Rows[2][col] = axes[col].Z;
            }
            t.Rows[0][3] = origin.X;
            t.Rows[1][3] = origin.Y;
            t.Rows[2][3] = origin.Z;
            return t;
        }
    }

    /// <summary>One step of a transformation group.</summary>
    public class TransformationStep
    {
        public string Kind { get; set; }
        public TransformationCoordinate Coordinate { get; set; }
        public Parameter Value { get; set; }
        public TransformationMatrix Map { get; set; }
        public ModelPoint3D Point { get; set; }
    }

    /// <summary>A group of transformations applied in order.</summary>
    public class TransformationGroup
    {
        private readonly List<TransformationStep> _steps = new List<TransformationStep>();

        internal TransformationGroup(TransformationGroupContainer container) { TransfContainer = container; }

        public string Name { get; set; }

        public TransformationGroupContainer TransfContainer { get; }

        public int IndexInContainer => TransfContainer.IndexOf(this);

        public IReadOnlyList<TransformationStep> Steps => _steps;

        /// <summary>Move along axis 0 (X), 1 (Y) or 2 (Z).</summary>
        public void AddMoveTransf(int axis, Parameter value) => AddMoveTransf((TransformationCoordinate)axis, value);

        /// <summary>Rotate about axis 0 (X), 1 (Y) or 2 (Z).</summary>
        public void AddRotateTransf(int axis, Parameter angle) => AddRotateTransf((TransformationCoordinate)axis, angle);

        public void AddMoveTransf(TransformationCoordinate coordinate, Parameter value)
            => _steps.Add(new TransformationStep { Kind = "Move", Coordinate = coordinate, Value = value });

        public void AddRotateTransf(TransformationCoordinate coordinate, Parameter angle)
            => _steps.Add(new TransformationStep { Kind = "Rotate", Coordinate = coordinate, Value = angle });

        public void AddMap(TransformationMatrix map)
            => _steps.Add(new TransformationStep { Kind = "Map", Map = map });

        public void AddMoveToNodeTransf(ModelPoint3D point)
            => _steps.Add(new TransformationStep { Kind = "MoveToNode", Point = point });

        public void AddDirectAxisByAxisToPointTransf(TransformationCoordinate axis, TransformationCoordinate byAxis, ModelPoint3D point)
            => _steps.Add(new TransformationStep { Kind = "DirectAxis", Coordinate = axis, Point = point });

        private static Direction Unit(TransformationCoordinate c)
        {
            switch (c)
            {
                case TransformationCoordinate.X: return new Direction(1, 0, 0);
                case TransformationCoordinate.Y: return new Direction(0, 1, 0);
                default: return new Direction(0, 0, 1);
            }
        }

        /// <summary>
        /// The matrix of the group. A move, turn or map works in the frame the steps before it
        /// have made (a move after a map goes along the mapped system's axes); a move to a node
        /// takes the origin to the node's point in the model. A move's value is in millimetres, the
        /// model's lengths in metres.
        /// </summary>
        public TransformationMatrix Compose()
        {
            var m = new TransformationMatrix();
            foreach (var s in _steps)
            {
                switch (s.Kind)
                {
                    case "Move":
                        var d = Unit(s.Coordinate) * ((s.Value?.Value ?? 0) / 1000);
                        m = m * TransformationMatrix.Translation(d.X, d.Y, d.Z);
                        break;
                    case "Rotate":
                        m = m * TransformationMatrix.Rotation(Unit(s.Coordinate), (s.Value?.Value ?? 0) * Math.PI / 180);
                        break;
                    case "Map":
                        if (s.Map != null)
                            m = m * s.Map;
                        break;
                    case "MoveToNode":
                        if (s.Point != null)
                        {
                            var o = m.TransformPoint(new Point3D(0, 0, 0));
                            m = TransformationMatrix.Translation(s.Point.X - o.X, s.Point.Y - o.Y, s.Point.Z - o.Z) * m;
                        }
                        break;
                }
            }
            return m;
        }
    }

    /// <summary>The transformation groups of a 3D object.</summary>
    public class TransformationGroupContainer
    {
        private readonly List<TransformationGroup> _groups = new List<TransformationGroup>();

        public bool IsAssociative { get; private set; } = true;

        internal int IndexOf(TransformationGroup group) => _groups.IndexOf(group);

        public TransformationGroup AddBaseTransfGroup()
        {
            var group = new TransformationGroup(this);
            _groups.Add(group);
            return group;
        }

        public IEnumerable<TransformationGroup> GetBaseTransfGroups() => _groups.ToList();

        public int GetBaseTransfCount() => _groups.Count;

        public TransformationGroup GetBaseTransfGroupAt(int index) => _groups[index];

        public void DeleteBaseTransfGroup(int index)
        {
            if (index >= 0 && index < _groups.Count)
                _groups.RemoveAt(index);
        }

        public void DeleteAllBaseTransfGroups() => _groups.Clear();

        public void MakeNonAssociative() => IsAssociative = false;

        public TransformationMatrix Compose()
        {
            var m = new TransformationMatrix();
            foreach (var g in _groups)
                m = g.Compose() * m;
            return m;
        }
    }
}
