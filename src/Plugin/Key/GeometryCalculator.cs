/*
 * Computes the net area and centre of gravity of a flat cross-section built from simple shapes,
 * some of which are cut away. Each nested shape computes its Area and centroid once, in its
 * constructor, from its dimensions, orientation and an offset added to its local coordinates. The
 * caller fills Figures. GetArea, GetXCenterOfGravity and GetYCenterOfGravity then walk that list
 * and weight each shape by its area, negated for shapes marked negative, so holes subtract. Shape
 * properties are plain values, so changing a dimension after construction leaves Area and the
 * centroid unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Key
{
  internal class GeometryCalculator
  {
    /// <summary>
    /// Base for all shapes: the calculator reads only Area, the two centroid coordinates and
    /// IsFigurePositive. Setting IsFigurePositive to false makes the shape a hole whose area is
    /// subtracted.
    /// </summary>
    internal class Figure
    {
      internal double XOffset { get; set; }
      internal double YOffset { get; set; }
      internal double Area { get; set; }
      internal double XCenterOfGravity { get; set; }
      internal double YCenterOfGravity { get; set; }
      internal bool   IsFigurePositive { get; set; } = true;
    }

    internal class Rectangle : Figure
    {
      internal double Length { get; set; }
      internal double Height { get; set; }

      internal Rectangle(double length, double height, double xOffset = 0, double yOffset = 0, bool isFigurePositive = true)
      {
        this.Length = length;
        this.Height = height;
        this.XOffset = xOffset;
        this.YOffset = yOffset;
        // The offset is the corner of the box with the smallest coordinates: a 10 × 4 rectangle at
        // offset (2, 0) has area 40 and centroid (7, 2).
        this.Area = length * height;
        this.XCenterOfGravity = length / 2 + xOffset;
        this.YCenterOfGravity = height / 2 + yOffset;
        this.IsFigurePositive = isFigurePositive;
      }
    }

    internal class Circle : Figure
    {
      internal double Radius { get; set; }

      /// <summary>
      /// Leaves every value at its default (zero area, centroid at the origin, positive) for
      /// subclasses that set everything in their own constructors.
      /// </summary>
      internal Circle()
      {

      }

      internal Circle(double radius, double xOffset = 0, double yOffset = 0, bool isFigurePositive = true)
      {
        Radius = radius;
        XOffset = xOffset;
        YOffset = yOffset;
        Area = Math.PI * Math.Pow(radius, 2);
        XCenterOfGravity = radius + xOffset;
        YCenterOfGravity = radius + yOffset;
        IsFigurePositive = isFigurePositive;
      }
    }

    internal class SemiCircle : Circle
    {
      internal Orientation FigureOrientation { get; set; } = Orientation.Top;

      internal SemiCircle()
      {

      }

      internal SemiCircle(double radius, Orientation orientation, double xOffset = 0, double yOffset = 0, bool isFigurePositive = true)
      {
        this.FigureOrientation = orientation;
        this.Radius = radius;
        this.XOffset = xOffset;
        this.YOffset = yOffset;
        this.Area = Math.PI * Math.Pow(radius, 2) / 2;
        this.IsFigurePositive = isFigurePositive;
        // The centroid lies 4r/(3π), about 0.424r, from the flat side; r = 3 gives 4/π ≈ 1.273.
        // Top and Bottom fit a box 2r wide and r tall, and Left and Right fit one r wide and 2r
        // tall. Top and Right put the flat side on the offset line, while Left and Bottom put it r
        // further along.
        switch (orientation)
        {
          case Orientation.Left:
            this.XCenterOfGravity = radius - 4 * radius / (3 * (Math.PI)) + xOffset;
            this.YCenterOfGravity =                                           radius + yOffset;
            break;
          case Orientation.Top:
            this.XCenterOfGravity =                                           radius + xOffset;
            this.YCenterOfGravity = 4 * radius / (3 * (Math.PI)) + yOffset;
            break;
          case Orientation.Right:
            this.XCenterOfGravity = 4 * radius / (3 * (Math.PI)) + xOffset;
            this.YCenterOfGravity =                                           radius + yOffset;
            break;
          case Orientation.Bottom:
            this.XCenterOfGravity =                                           radius + xOffset;
            // Bottom mirrors Top within the bounding box, so the flat side is at the top.
            this.YCenterOfGravity = radius - 4 * radius / (3 * (Math.PI)) + yOffset;
            break;
        }
      }

      internal enum Orientation
      {
        Left,
        Top,
        Right,
        Bottom
      }
    }

    /// <summary>
    /// Circular segment given by its radius and the height between chord and arc; the constructor
    /// derives the inherited Chord and Alpha from those two values instead of taking an angle.
    /// </summary>
    internal class Segment : Sector
    {
      internal double Height { get; set; }

      internal Segment()
      {

      }

      internal Segment(double radius, double height, SemiCircle.Orientation orientation,
        double xOffset = 0, double yOffset = 0, bool isFigurePositive = true)
      {
        this.FigureOrientation = orientation;
        this.Radius = radius;
        this.Height = height;
        this.XOffset = xOffset;
        this.YOffset = yOffset;
        this.IsFigurePositive = isFigurePositive;
        // The chord for height h is 2·√(2rh − h²); r = 5, h = 2 gives √64 = 8. For h above 2r the
        // argument is negative and Math.Sqrt returns NaN.
        this.Chord = Math.Sqrt(8 * radius * height - 4 * (Math.Pow(height, 2)));
        // Central angle in degrees from the chord's distance to the centre. Example: 2·acos(3/5) ≈
        // 106.26°. Heights above r give angles above 180°.
        this.Alpha = 2 * Utilities.ToDegrees(Math.Acos((radius - height) / radius));
        // Sector area minus the triangle between chord and centre: r = 5, h = 2 gives (1.8546·25 −
        // 8·3)/2 ≈ 11.18. For h above r, r − h is negative, so the triangle term is added and the
        // result is a segment larger than half the circle.
        this.Area = (Utilities.ToRadians(Alpha) * Math.Pow(radius, 2) - (this.Chord * (radius - height))) / 2;
        // Distance from the circle centre to the centroid, c³/(12A); the example gives 512/134.2 ≈
        // 3.82.
        double figureGravityY = Math.Pow(Chord, 3) / (12 * Area);

        switch (orientation)
        {
          case SemiCircle.Orientation.Left:
            this.XCenterOfGravity = radius - figureGravityY + radius + xOffset;
            this.YCenterOfGravity =                           radius + yOffset;
            break;
          case SemiCircle.Orientation.Top:
            this.XCenterOfGravity =                           radius + xOffset;
            this.YCenterOfGravity = figureGravityY - radius + yOffset;
            break;
          case SemiCircle.Orientation.Right:
            this.XCenterOfGravity = figureGravityY - radius + xOffset;
            this.YCenterOfGravity =                           radius + yOffset;
            break;
          case SemiCircle.Orientation.Bottom:
            this.XCenterOfGravity =                           radius + xOffset;
            this.YCenterOfGravity = -figureGravityY + radius + yOffset;
            break;
        }

      }
    }

    /// <summary>
    /// Circular sector with Alpha in degrees; it reuses Radius and FigureOrientation from
    /// SemiCircle. Chord is protected so that Segment and Ring can set it.
    /// </summary>
    internal class Sector : SemiCircle
    {
      protected double Chord { get; set; }
      public double Alpha { get; set; }

      internal Sector()
      {

      }

      internal Sector(double radius, double alpha, SemiCircle.Orientation orientation,
        double xOffset = 0, double yOffset = 0, bool isFigurePositive = true)
      {
        this.FigureOrientation = orientation;
        this.Radius = radius;
        this.Alpha = alpha;
        this.XOffset = xOffset;
        this.YOffset = yOffset;
        this.IsFigurePositive = isFigurePositive;
        // Area is αr²/2 with α in radians: 90° and r = 3 give 1.5708·9/2 ≈ 7.07.
        this.Area = Utilities.ToRadians(Alpha) * Math.Pow(radius, 2) / 2;
        this.Chord = 2 * radius * Math.Sin(Utilities.ToRadians(alpha) / 2);
        // 2c/(3α) equals the centre-to-centroid distance 4r·sin(α/2)/(3α). For 90° and r = 3, c ≈
        // 4.243 and the distance is ≈ 1.80. An angle of 0 gives 0/0, so the centroid becomes NaN.
        double figureGravityY = 2 * Chord / (3 * (Utilities.ToRadians(alpha)));

        switch (orientation)
        {
          case SemiCircle.Orientation.Left:
            this.XCenterOfGravity = radius - figureGravityY + radius + xOffset;
            this.YCenterOfGravity =                           radius + yOffset;
            break;
          case SemiCircle.Orientation.Top:
            this.XCenterOfGravity =                           radius + xOffset;
            this.YCenterOfGravity = figureGravityY - radius + yOffset;
            break;
          case SemiCircle.Orientation.Right:
            this.XCenterOfGravity = figureGravityY - radius + xOffset;
            this.YCenterOfGravity =                           radius + yOffset;
            break;
          case SemiCircle.Orientation.Bottom:
            this.XCenterOfGravity =                           radius + xOffset;
            this.YCenterOfGravity = -figureGravityY + radius + yOffset;
            break;
        }
      }
    }

    internal class Ring : Sector
    {
      public double InnerRadius { get; set; }
      internal Ring(double radius, double innerRadius, double alpha, SemiCircle.Orientation orientation,
        double xOffset = 0, double yOffset = 0, bool isFigurePositive = true)
      {
        this.FigureOrientation = orientation;
        this.Radius = radius;
        this.InnerRadius = innerRadius;
        this.Alpha = alpha;
        this.XOffset = xOffset;
        this.YOffset = yOffset;
        this.IsFigurePositive = isFigurePositive;
        // Outer sector area minus inner sector area: 180° with radii 2 and 1 gives π·3/2 ≈ 4.71.
        this.Area = Utilities.ToRadians(Alpha) * (Math.Pow(radius, 2) - Math.Pow(innerRadius, 2)) / 2;
        this.Chord = 2 * radius * Math.Sin(Utilities.ToRadians(alpha) / 2);
        // With InnerRadius 0 this reduces to the Sector distance 4r·sin(α/2)/(3α); 180° with radii
        // 2 and 1 gives 4·7/(9π) ≈ 0.99. The Chord above uses only the outer radius and does not
        // enter this value.
        double figureGravityY = 4 * Math.Sin(Utilities.ToRadians(alpha) / 2) 
          * (Math.Pow(radius, 2) + radius * innerRadius + Math.Pow(innerRadius, 2)) / 
          (3 * (radius + innerRadius) * Utilities.ToRadians(alpha));

        switch (orientation)
        {
          case SemiCircle.Orientation.Left:
            this.XCenterOfGravity = radius - figureGravityY + radius + xOffset;
            this.YCenterOfGravity =                           radius + yOffset;
            break;
          case SemiCircle.Orientation.Top:
            this.XCenterOfGravity =                           radius + xOffset;
            this.YCenterOfGravity = figureGravityY - radius + yOffset;
            break;
          case SemiCircle.Orientation.Right:
            this.XCenterOfGravity = figureGravityY - radius + xOffset;
            this.YCenterOfGravity =                           radius + yOffset;
            break;
          case SemiCircle.Orientation.Bottom:
            this.XCenterOfGravity =                           radius + xOffset;
            this.YCenterOfGravity = -figureGravityY + radius + yOffset;
            break;
        }
      }
    }

    /// <summary>
    /// The centroid formulas match a triangle whose vertices are three corners of the length ×
    /// height box, leaving out the corner opposite the named one; TopLeft averages (0,0), (0,h) and
    /// (l,h) to (l/3, 2h/3).
    /// </summary>
    internal class Triangle : Figure
    {
      internal Orientation FigureOrientation { get; set; }
      internal double Length { get; set; }
      internal double Height { get; set; }
      internal Triangle(double length, double height, Orientation orientation,
        double xOffset = 0, double yOffset = 0, bool isFigurePositive = true)
      {
        this.Length = length;
        this.Height = height;
        this.XOffset = xOffset;
        this.YOffset = yOffset;
        this.Area = length * height / 2;
        this.IsFigurePositive = isFigurePositive;

        switch (orientation)
        {
          case Orientation.TopLeft:
            this.XCenterOfGravity =                   length / 3 + xOffset;
            this.YCenterOfGravity = 2 * height / 3  + yOffset;
            break;
          case Orientation.TopRight:
            this.XCenterOfGravity = 2 * length / 3 + xOffset;
            this.YCenterOfGravity = 2 * height / 3 + yOffset;
            break;
          case Orientation.BottomLeft:
            this.XCenterOfGravity =                   length / 3 + xOffset;
            this.YCenterOfGravity = height / 3 + yOffset;
            break;
          case Orientation.BottomRight:
            this.XCenterOfGravity = 2 * length / 3 + xOffset;
            this.YCenterOfGravity = height / 3 + yOffset;
            break;
        }
      }


      internal enum Orientation
      {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
      }
    }
    /// <summary>
    /// Area-weighted mean of the x centroids, with holes weighted negatively. A 10 × 4 rectangle
    /// (area 40, x 5) less a circle of r = 1 at the origin (area π, x 1) gives (200 − π)/(40 − π) ≈
    /// 5.34. Returns 0 for an empty list or for a net area within Utils.DefaultPrecision of zero,
    /// which a caller cannot tell apart from a real centroid at 0.
    /// </summary>
    public double GetXCenterOfGravity()
    {
      if (Figures.Count == 0)
      {
        return 0;
      }
      double numerator = 0;
      double denominator = 0;
      for (int i = 0; i < Figures.Count; i++)
      {
        Figure figure = Figures.ElementAt(i);
        numerator += figure.Area * (figure.IsFigurePositive ? 1 : -1) * figure.XCenterOfGravity;
        denominator += figure.Area * (figure.IsFigurePositive ? 1 : -1);
      }
      if (!Utilities.DoublesAreEqual(denominator, 0))
      {
        return numerator / denominator;
      }
      return 0;
    }

    /// <summary>
    /// Uses the same weighting and zero cases as GetXCenterOfGravity, applied to the y centroids.
    /// </summary>
    public double GetYCenterOfGravity()
    {
      if (Figures.Count == 0)
      {
        return 0;
      }
      double numerator = 0;
      double denominator = 0;
      for (int i = 0; i < Figures.Count; i++)
      {
        Figure figure = Figures.ElementAt(i);
        numerator += figure.Area * (figure.IsFigurePositive ? 1 : -1) * figure.YCenterOfGravity;
        denominator += figure.Area * (figure.IsFigurePositive ? 1 : -1);
      }
      if (!Utilities.DoublesAreEqual(denominator, 0))
      {
        return numerator / denominator;
      }
      return 0;
    }

    /// <summary>
    /// Net area with holes subtracted; it is negative if the holes outweigh the rest and 0 for an
    /// empty list.
    /// </summary>
    public double GetArea()
    {
      if (Figures.Count == 0)
      {
        return 0;
      }
      double area = 0;
      for (int i = 0; i < Figures.Count; i++)
      {
        Figure figure = Figures.ElementAt(i);
        area += figure.Area * (figure.IsFigurePositive ? 1 : -1);
      }
      return area;
    }
    /// <summary>
    /// Shared input of the three methods; each call rereads it, so shapes added or removed between
    /// calls change the results.
    /// </summary>
    public List<Figure> Figures { get; set; } = new List<Figure>();
  }
}
