// Stand-in for the CAD host's model API (TFlex.Drawing): plane points and rectangles with real arithmetic.
using System;

namespace TFlex.Drawing
{
    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        public double Distance(Point other) => Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y));

        public static Point operator +(Point a, Point b) => new Point(a.X + b.X, a.Y + b.Y);
        public static Point operator -(Point a, Point b) => new Point(a.X - b.X, a.Y - b.Y);
        public static Point operator *(Point a, double k) => new Point(a.X * k, a.Y * k);

        public override string ToString() => $"({X}, {Y})";
    }

    public struct Rectangle
    {
        public Rectangle(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>The rectangle spanned by two opposite corners.</summary>
        public Rectangle(Point first, Point second) : this(Math.Min(first.X, second.X), Math.Max(first.Y, second.Y), Math.Max(first.X, second.X), Math.Min(first.Y, second.Y)) { }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public double Width => Math.Abs(Right - Left);
        public double Height => Math.Abs(Top - Bottom);

        public bool Contains(Point p) => p.X >= Math.Min(Left, Right) && p.X <= Math.Max(Left, Right) && p.Y >= Math.Min(Top, Bottom) && p.Y <= Math.Max(Top, Bottom);
    }
}
