// Stand-in for the CAD host's model API (TFlex.Model.Model2D): nodes, outlines, constructions,
// hatched areas and 2D fragments on the pages of a document.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model2D
{
    public enum OutlineStyle
    {
        Solid,
        Dash,
        DashDot,
        Dot,
    }

    public enum AreaFillStyle
    {
        None,
        Hatch,
        Solid,
        Color,
    }

    /// <summary>A 2D object placed on a page.</summary>
    public abstract class Object2D : ModelObject
    {
        protected Object2D() { }

        protected Object2D(Document document) : base(document) { }

        public Page Page { get; set; }
        public Layer Layer { get; set; }
        public Parameter Color { get; set; } = new Parameter(0);
        public int Priority { get; set; }
    }

    /// <summary>A 2D node.</summary>
    public abstract class Node : Object2D
    {
        protected Node() { }

        protected Node(Document document) : base(document) { }

        public abstract double AbsX { get; }
        public abstract double AbsY { get; }
    }

    /// <summary>A node at given coordinates.</summary>
    public class FreeNode : Node
    {
        public FreeNode() { }

        public FreeNode(Document document, double x, double y) : base(document)
        {
            X = new Parameter(x);
            Y = new Parameter(y);
        }

        public Parameter X { get; set; } = new Parameter(0);
        public Parameter Y { get; set; } = new Parameter(0);

        public override double AbsX => X?.Value ?? 0;
        public override double AbsY => Y?.Value ?? 0;
    }

    public abstract class OutlineGeometry
    {
    }

    public class PolylineGeometry : OutlineGeometry
    {
        private readonly List<TFlex.Drawing.Point> _points = new List<TFlex.Drawing.Point>();

        public PolylineGeometry() { }

        public PolylineGeometry(IEnumerable<TFlex.Drawing.Point> points) { _points.AddRange(points); }

        public int Count => _points.Count;
        public double GetX(int index) => _points[index].X;
        public double GetY(int index) => _points[index].Y;
    }

    public class CircleArcGeometry : OutlineGeometry
    {
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double Radius { get; set; }
        public double StartX { get; set; }
        public double StartY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }
    }

    public class CircleGeometry : OutlineGeometry
    {
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        public double Radius { get; set; }
    }

    public class LineGeometry : OutlineGeometry
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }

    /// <summary>Arrow kinds of outline ends.</summary>
    public static class ArrowType
    {
        public const int None = 0;
        public const int Profile45 = 9;
    }

    /// <summary>A node placed on an outline (at its start, 0, or end, 1).</summary>
    public class ObjectNode : Node
    {
        public ObjectNode() { }

        public ObjectNode(Document document, Outline outline, int index) : base(document)
        {
            Outline = outline;
            Index = index;
            AddParent(outline);
        }

        public Outline Outline { get; }
        public int Index { get; }

        /// <summary>
        /// Only a line outline gives coordinates in this stub, so a node on an arc or circle reads
        /// as (0, 0). The host places such a node on the actual outline.
        /// </summary>
        public override double AbsX => (Outline?.Geometry as LineGeometry) is LineGeometry g ? (Index == 0 ? g.X1 : g.X2) : 0;
        public override double AbsY => (Outline?.Geometry as LineGeometry) is LineGeometry g ? (Index == 0 ? g.Y1 : g.Y2) : 0;
    }

    /// <summary>A rectangle on a page that text is placed in.</summary>
    public class TextRectangle
    {
        public struct Point
        {
            public Point(double x, double y)
            {
                X = x;
                Y = y;
            }

            public double X { get; }
            public double Y { get; }
        }

        public TextRectangle(Point first, Point second, Page page, int layer)
        {
            First = first;
            Second = second;
            Page = page;
        }

        public Point First { get; }
        public Point Second { get; }
        public Page Page { get; }
    }

    /// <summary>A drawn line of a page.</summary>
    public abstract class Outline : Object2D
    {
        protected Outline() { }

        protected Outline(Document document) : base(document) { }

        public virtual OutlineGeometry Geometry { get; set; }
        public OutlineStyle Style { get; set; }
        public string PatternName { get; set; }
        public double PatternScale { get; set; } = 1;
        public double LineWidth { get; set; }
        public int StartArrowType { get; set; }
        public int EndArrowType { get; set; }
        public double StartArrowSize { get; set; }
        public double EndArrowSize { get; set; }
    }

    public class CircleOutline : Outline
    {
        public CircleOutline() { }

        public CircleOutline(Document document, Node centerNode, double radius) : base(document)
        {
            CenterNode = centerNode;
            Radius = radius;
            AddParent(centerNode);
        }

        public Node CenterNode { get; set; }
        public double Radius { get; set; }

        public override OutlineGeometry Geometry
        {
            get => new CircleGeometry { CenterX = CenterNode?.AbsX ?? 0, CenterY = CenterNode?.AbsY ?? 0, Radius = Radius };
            set { }
        }
    }

    /// <summary>A line between two nodes.</summary>
    public class ConstructionOutline : Outline
    {
        public ConstructionOutline() { }

        public ConstructionOutline(Document document, Node start, Node end) : base(document)
        {
            StartNode = start;
            EndNode = end;
            AddParent(start);
            AddParent(end);
        }

        public Node StartNode { get; set; }
        public Node EndNode { get; set; }

        public override OutlineGeometry Geometry
        {
            get => new LineGeometry { X1 = StartNode?.AbsX ?? 0, Y1 = StartNode?.AbsY ?? 0, X2 = EndNode?.AbsX ?? 0, Y2 = EndNode?.AbsY ?? 0 };
            set { }
        }
    }

    /// <summary>A construction line or circle of a page.</summary>
    public abstract class Construction : Object2D
    {
        protected Construction() { }

        protected Construction(Document document) : base(document) { }
    }

    public class LineConstruction : Construction
    {
        public LineConstruction() { }

        public LineConstruction(Document document) : base(document) { }

        /// <summary>The value (offset or angle) that places the line.</summary>
        public Parameter Param { get; set; } = new Parameter(0);
    }

    public class CircleConstruction : Construction
    {
        public CircleConstruction() { }

        public CircleConstruction(Document document) : base(document) { }

        /// <summary>The value (radius) that places the circle.</summary>
        public Parameter Param { get; set; } = new Parameter(0);
        public Parameter Radius
        {
            get => Param;
            set => Param = value;
        }
        public Parameter Diameter
        {
            get => new Parameter(2 * (Radius?.Value ?? 0));
            set => Radius = new Parameter((value?.Value ?? 0) / 2);
        }
    }

    public class SplineConstruction : Construction
    {
        private readonly List<TFlex.Drawing.Point> _points = new List<TFlex.Drawing.Point>();

        public SplineConstruction() { }

        public SplineConstruction(Document document) : base(document) { }

        private readonly List<Parameter> _weights = new List<Parameter>();

        public IReadOnlyList<TFlex.Drawing.Point> Points => _points;

        public int PointCount => _points.Count;

        public int Degree { get; private set; } = 3;

        public void SetDegree(int degree) => Degree = degree;

        public void AddPoint(TFlex.Drawing.Point point, Parameter weight)
        {
            _points.Add(point);
            _weights.Add(weight);
        }

        public void DeletePoint(int index)
        {
            _points.RemoveAt(index);
            _weights.RemoveAt(index);
        }
    }

    /// <summary>A closed contour of an area.</summary>
    public class Contour
    {
        public List<OutlineContourSegment> Segments { get; } = new List<OutlineContourSegment>();
    }

    /// <summary>A segment of a contour taken from an outline.</summary>
    public class OutlineContourSegment
    {
        public OutlineContourSegment(Contour contour)
        {
            Contour = contour;
            contour?.Segments.Add(this);
        }

        public Contour Contour { get; }
        public Outline Outline { get; set; }
        public bool Direction { get; set; }
    }

    /// <summary>A hatched or filled area bounded by contours.</summary>
    public class Area : Object2D
    {
        private readonly List<Contour> _contours = new List<Contour>();

        public Area() { }

        public Area(Document document) : base(document) { }

        public AreaFillStyle FillStyle { get; set; }
        public double HatchStep1 { get; set; }
        public IReadOnlyList<Contour> Contours => _contours;

        public Contour AppendContour()
        {
            var contour = new Contour();
            _contours.Add(contour);
            return contour;
        }

        public void DeleteAllContours() => _contours.Clear();
    }

    public enum RevolveArrayParameters
    {
        Count,
        Step,
        Angle,
    }

    /// <summary>A circular array of 2D elements.</summary>
    public class RevolveArray : Object2D
    {
        public RevolveArray() { }

        public RevolveArray(Document document) : base(document) { }

        public RevolveArrayParameters Mode { get; private set; }
        public Parameter Angle { get; private set; } = new Parameter(360);
        public Parameter Step { get; private set; } = new Parameter(0);
        public Parameter Count { get; private set; } = new Parameter(1);

        public void SetRowParameters(RevolveArrayParameters mode, Parameter angle, Parameter step, Parameter count)
        {
            Mode = mode;
            Angle = angle;
            Step = step;
            Count = count;
        }
    }

    /// <summary>A 2D fragment: another document inserted on a page.</summary>
    public class Fragment : Object2D
    {
        public Fragment() { }

        /// <summary>Inserts the file; a missing file is taken as a placeholder.</summary>
        public Fragment(Document document, string filePath) : base(document)
        {
            FileLink = new FileLink(document, filePath, false);
        }

        public Fragment(FileLink fileLink) : base(fileLink?.Document)
        {
            FileLink = fileLink;
        }

        public FileLink FileLink { get; set; }
        public Page FragmentDocumentPage { get; set; }
        public double StartX { get; set; }
        public double StartY { get; set; }
        public Parameter Angle { get; set; } = new Parameter(0);
        public Node StartNode { get; set; }
        public Node EndNode { get; set; }
        public Parameter Scale { get; set; } = new Parameter(1);
        public bool ScaleLineWidth { get; set; } = true;

        private readonly Dictionary<string, double> _variableValues = new Dictionary<string, double>();

        /// <summary>Gives a variable of the fragment's document a value for this insert only.</summary>
        public void SetVariableValue(string name, double value) => _variableValues[name] = value;
    }
}
