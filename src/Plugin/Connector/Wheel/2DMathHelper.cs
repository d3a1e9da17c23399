/*
 * Planar geometry for the wheel connector: a mutable Point2D, a ConstructionLine stored as the
 * coefficients of A·x + B·y + C = 0, and an Ellipse given by its two diameters. Point2D's static
 * methods intersect lines with lines, circles and ellipses by putting y = -(A·x + C)/B into the
 * other curve and solving, with separate branches when A or B is zero or near zero. Methods that
 * can find two crossings return them through out parameters. The "WithConstrain" variants then
 * keep one crossing by a coordinate box, an arc of angles or a PointSelectionRule applied by
 * ChoosePoint. Angles are passed in degrees and converted with Utilities.ToRadians and ToDegrees
 * around the trigonometric calls. ConstructionLine uses these helpers in turn: GetOffsetLine draws
 * a perpendicular, cuts it with a circle of the offset radius, and draws a second perpendicular
 * through the chosen crossing.
 */
using System;
using System.Linq;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// A mutable point. RotateAround and the mirror methods change X and Y in place, and
    /// CircleCircleIntersection shifts the points it gets back, so a Point2D shared between callers
    /// sees those changes.
    /// </summary>
    public class Point2D
    {
        #region Fields

        /// <summary>
        /// Both accessors are internal, so code outside this assembly can create points through the
        /// public constructors but cannot read or set the coordinates.
        /// </summary>
        internal double X { get; set; }

        internal double Y { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public Point2D()
        {
            
        }
        
        /// <summary>
        /// Конструктор по координатам
        /// </summary>
        /// <param name="x"> Координата Х </param>
        /// <param name="y"> Координата Y </param>
        public Point2D(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }
        /// <summary>
        /// Copies the coordinates into a new instance, so later in-place changes to either point
        /// leave the other alone. A null argument throws NullReferenceException on point.X.
        /// </summary>
        public Point2D(Point2D point)
        {
            this.X = point.X;
            this.Y = point.Y;
        }
        /// <summary>
        /// Метод, вращающий точку вокруг центра.
        /// </summary>
        /// <param name="centerOfRotation"> Центр, вокруг которого происходит вращение </param>
        /// <param name="angleOfRotation"> Угол, на который происходит вращение </param>
        public void RotateAround(Point2D centerOfRotation, double angleOfRotation)
        {
            // Converts the point to polar form around the centre, adds the rotation in degrees,
            // and converts back. Since Atan2 measures from +X towards +Y, positive angles turn
            // counterclockwise. Example: (1, 0) turned 90 about the origin keeps distance 1 and
            // gets angle 0 + 90, ending near (0, 1), with rounding error left in X.
            double xDiff = X - centerOfRotation.X;
            double yDiff = Y - centerOfRotation.Y;
            double distance = Utilities.Hypot(xDiff, yDiff);
            double angle = Utilities.ToDegrees(Math.Atan2(yDiff, xDiff)) + angleOfRotation;
            X = centerOfRotation.X + Math.Cos(Utilities.ToRadians(angle)) * distance;
            Y = centerOfRotation.Y + Math.Sin(Utilities.ToRadians(angle)) * distance;
        }

        /// <summary>
        /// Метод, отражающий данную точку зеркально относительно оси Х.
        /// </summary>
        public void MirrorAroundXAxis()
        {
            // Negates only Y, so the reflection is across the X axis through the origin, not
            // across a line through any other centre.
            this.Y *= -1;
        }

        /// <summary>
        /// Метод, отражающий данную точку зеркально относительно оси Y.
        /// </summary>
        public void MirrorAroundYAxis()
        {
            // Negates only X, which reflects across the Y axis through the origin.
            this.X *= -1;
        }

        /// <summary>
        /// Метод, определяющий, не находится ли данная точка с другой в одном местоположении с учетом заданной точности. 
        /// </summary>
        /// <param name="other"> Другая точка </param>
        /// <param name="precision"> Точность вычислений </param>
        /// <returns> Логическое значение. True, если точки совпадают, false - если не совпадают </returns>
        public bool HasTheSamePosition(Point2D other, double precision = double.Epsilon)
        {
            // With the default precision the tolerance is double.Epsilon, the smallest positive
            // double, so callers that need a looser match must pass their own precision.
            return Utilities.DoublesAreEqual(X, other.X, precision) && Utilities.DoublesAreEqual(Y, other.Y, precision);
        }
        #endregion

        #region Intersections
        /// <summary>
        /// Solves A1·x + B1·y + C1 = 0 together with A2·x + B2·y + C2 = 0. It returns false for
        /// null lines and for lines it judges parallel, and in those cases outputPoint is a new
        /// point at the origin rather than null, so the return value must be checked before the
        /// point is used.
        /// </summary>
        public static bool LinesIntersection(ConstructionLine line1, ConstructionLine line2, out Point2D outputPoint)
        {
            outputPoint = new Point2D();
            if ((line1 == null) || (line2 == null))
            {
                return false;
            }
            // Line1 is horizontal, so its y is -C1/B1 and x follows from line2 solved for x. If
            // line2 is horizontal too, the lines are parallel or identical and the method returns
            // false.
            if(Utilities.DoublesAreEqual(line1.AFactor, 0, double.Epsilon))
            {
                if(Utilities.DoublesAreEqual(line2.AFactor, 0, double.Epsilon))
                {
                    return false;
                }
                else
                {
                    outputPoint.Y = -line1.CFactor / line1.BFactor;
                    outputPoint.X = -line2.BFactor * outputPoint.Y / line2.AFactor - line2.CFactor / line2.AFactor;
                    return true;
                }
            }
            else
            {
                // Line1 is vertical, so its x is -C1/A1 and y follows from line2 solved for y. A
                // second vertical line is parallel and gives false.
                if (Utilities.DoublesAreEqual(line1.BFactor, 0, double.Epsilon))
                {
                    if (Utilities.DoublesAreEqual(line2.BFactor, 0, double.Epsilon))
                    {
                        return false;
                    }
                    else
                    {
                        outputPoint.X = -line1.CFactor / line1.AFactor;
                        outputPoint.Y = -line2.AFactor * outputPoint.X / line2.BFactor - line2.CFactor / line2.BFactor;
                        return true;
                    }
                }
                else
                {
                    // Line2 is vertical while line1 is neither horizontal nor vertical, so x comes
                    // from line2 and y from line1.
                    if (Utilities.DoublesAreEqual(line2.BFactor, 0, double.Epsilon))
                    {
                        outputPoint.X = -line2.CFactor / line2.AFactor;
                        outputPoint.Y = -line1.AFactor * outputPoint.X / line1.BFactor - line1.CFactor / line1.BFactor;
                        return true;
                    }
                    // Parallel test on the coefficient ratios. When line2 is horizontal, A1/A2 is
                    // infinite while B1/B2 is finite. If that case gets past this test, the
                    // general formula below still holds, because A2/B2 is then 0.
                    if(Utilities.DoublesAreEqual(line1.AFactor / line2.AFactor, line1.BFactor / line2.BFactor, double.Epsilon))
                    {
                        return false;
                    }
                    else
                    {
                        // Both lines are written as y = -(A/B)·x - C/B, and equating them gives x
                        // = (C1/B1 - C2/B2) / (A2/B2 - A1/B1). Example: x - y = 0 and x + y - 2 =
                        // 0 give x = (0 + 2)/(1 + 1) = 1, and line1 then gives y = 1.
                        outputPoint.X = (line1.CFactor / line1.BFactor - line2.CFactor / line2.BFactor) / (line2.AFactor / line2.BFactor - line1.AFactor / line1.BFactor);
                        outputPoint.Y = -line1.AFactor * outputPoint.X / line1.BFactor - line1.CFactor / line1.BFactor;
                        return true;
                    }                   
                }                
            }          
        }

        /// <summary>
        /// Uses the same branches as LinesIntersection, but each success also needs the crossing's
        /// X to pass Utilities.IsWithinBounds with minX and maxX; Y is not limited. Null lines give
        /// a null outputPoint, a parallel pair leaves it at the origin, and a crossing outside the
        /// X range returns false with the computed crossing left in outputPoint.
        /// </summary>
        public static bool LinesIntersectionWithConstrain(ConstructionLine line1, ConstructionLine line2, out Point2D outputPoint, double minX, double maxX)
        {
            outputPoint = new Point2D();
            if ((line1 == null) || (line2 == null))
            {
                outputPoint = null;
                return false;
            }
            if (Utilities.DoublesAreEqual(line1.AFactor, 0, double.Epsilon))
            {
                if (Utilities.DoublesAreEqual(line2.AFactor, 0, double.Epsilon))
                {
                    return false;
                }
                else
                {
                    outputPoint.Y = -line1.CFactor / line1.BFactor;
                    outputPoint.X = -line2.BFactor * outputPoint.Y / line2.AFactor - line2.CFactor / line2.AFactor;
                    return Utilities.IsWithinBounds(outputPoint.X, minX, maxX);
                }
            }
            else
            {
                if (Utilities.DoublesAreEqual(line1.BFactor, 0, double.Epsilon))
                {
                    if (Utilities.DoublesAreEqual(line2.BFactor, 0, double.Epsilon))
                    {
                        return false;
                    }
                    else
                    {
                        outputPoint.X = -line1.CFactor / line1.AFactor;
                        outputPoint.Y = -line2.AFactor * outputPoint.X / line2.BFactor - line2.CFactor / line2.BFactor;
                        return Utilities.IsWithinBounds(outputPoint.X, minX, maxX);
                    }
                }
                else
                {
                    if (Utilities.DoublesAreEqual(line2.BFactor, 0, double.Epsilon))
                    {
                        outputPoint.X = -line2.CFactor / line2.AFactor;
                        outputPoint.Y = -line1.AFactor * outputPoint.X / line1.BFactor - line1.CFactor / line1.BFactor;
                        return Utilities.IsWithinBounds(outputPoint.X, minX, maxX);
                    }
                    // Unlike LinesIntersection, this parallel test compares the signed ratios with
                    // exact equality.
                    if (line1.AFactor / line2.AFactor == line1.BFactor / line2.BFactor)
                    {
                        return false;
                    }
                    else
                    {
                        outputPoint.X = (line1.CFactor / line1.BFactor - line2.CFactor / line2.BFactor) / (line2.AFactor / line2.BFactor - line1.AFactor / line1.BFactor);
                        outputPoint.Y = -line1.AFactor * outputPoint.X / line1.BFactor - line1.CFactor / line1.BFactor;
                        return Utilities.IsWithinBounds(outputPoint.X, minX, maxX);
                    }
                }
            }          
        }

        /// <summary>
        /// Finds up to two crossings of a line and a circle, returned through out parameters that
        /// start as null. A line with |B| below calculationAllowance is solved as vertical and one
        /// with |A| below it as horizontal; any other line goes through a quadratic in x. In the
        /// two special branches the caller can get two points, a single tangent point in
        /// outputPoint1, or two nulls.
        /// </summary>
        public static void LineCircleIntersection(ConstructionLine line, Circle circle, out Point2D outputPoint1, out Point2D outputPoint2, double calculationAllowance = WheelConstants.CalculationAllowance)
        {
            outputPoint1 = null;
            outputPoint2 = null;
            if ((line == null) || (circle == null))
            {
                return;
            }
            // Coefficients of a·x² + b·x + c = 0, found by putting y = -(A·x + C)/B into (x - cx)²
            // + (y - cy)² = r². They are computed before the B check, so for B = 0 they come out
            // infinite or NaN, but only the general branch reads them.
            double a = 1 + Math.Pow(line.AFactor, 2) / Math.Pow(line.BFactor, 2);
            double b = 2 * (line.AFactor * line.CFactor / Math.Pow(line.BFactor, 2) + line.AFactor * circle.centerY / line.BFactor - circle.centerX);
            double c = 2 * line.CFactor * circle.centerY/line.BFactor + Math.Pow(circle.centerY, 2) - Math.Pow(circle.radius, 2) + Math.Pow(circle.centerX, 2) + Math.Pow(line.CFactor, 2) / Math.Pow(line.BFactor, 2);
            // Vertical line x = -C/A. Where |x - cx| < r, it cuts the circle at y = cy ± sqrt(r² -
            // (x - cx)²), and the upper point is returned first. Example: x = 1 (A 1, B 0, C -1)
            // and a circle of radius 2 at the origin give (1, 1.732) and (1, -1.732).
            if (Math.Abs(line.BFactor) < calculationAllowance)
            {
                double xPos = -line.CFactor / line.AFactor;
                if ((circle.centerX - circle.radius) < xPos && (circle.centerX + circle.radius) > xPos)
                {
                    outputPoint1 = new Point2D(xPos, circle.centerY + Math.Sqrt(Math.Pow(circle.radius, 2) - Math.Pow(xPos - circle.centerX, 2)));
                    outputPoint2 = new Point2D(xPos, circle.centerY - Math.Sqrt(Math.Pow(circle.radius, 2) - Math.Pow(xPos - circle.centerX, 2)));
                }
                else
                {
                    // A tangent is found only when x equals cx - r or cx + r within
                    // double.Epsilon. A line just outside the circle leaves both points null.
                    if((Utilities.DoublesAreEqual(circle.centerX - circle.radius, xPos, double.Epsilon) || Utilities.DoublesAreEqual(circle.centerX + circle.radius, xPos, double.Epsilon)))
                    {
                        outputPoint1 = new Point2D(xPos, circle.centerY);
                    }                    
                }
                return;
            }
            else
            {
                // Horizontal line y = -C/B, handled like the vertical case with the axes swapped:
                // both points share y, and the first one has the larger x. A tangent gives only
                // outputPoint1, at (cx, y).
                if(Math.Abs(line.AFactor) < calculationAllowance)
                {
                    double yPos = -line.CFactor / line.BFactor;
                    if ((circle.centerY - circle.radius) < yPos && (circle.centerY + circle.radius) > yPos)
                    {
                        outputPoint1 = new Point2D(circle.centerX + Math.Sqrt(Math.Pow(circle.radius, 2) - Math.Pow(yPos - circle.centerY, 2)), yPos);
                        outputPoint2 = new Point2D(circle.centerX - Math.Sqrt(Math.Pow(circle.radius, 2) - Math.Pow(yPos - circle.centerY, 2)), yPos);
                    }
                    else
                    {
                        if ((Utilities.DoublesAreEqual(circle.centerY - circle.radius, yPos, double.Epsilon) || Utilities.DoublesAreEqual(circle.centerY + circle.radius, yPos, double.Epsilon)))
                        {
                            outputPoint1 = new Point2D(circle.centerX, yPos);
                        }
                    }
                    return;
                }
                else
                {
                    // General case: the QuadraticEquation roots are x values, and each y is
                    // recovered from the line. Both out points are created here from Root1 and
                    // Root2 whatever the discriminant, so this branch never leaves them null.
                    QuadraticEquation equation = new QuadraticEquation(a, b, c);
                    equation.Solve();
                    outputPoint1 = new Point2D(equation.Root1, -equation.Root1 * line.AFactor / line.BFactor - line.CFactor / line.BFactor);
                    outputPoint2 = new Point2D(equation.Root2, -equation.Root2 * line.AFactor / line.BFactor - line.CFactor / line.BFactor);
                }              
            }
        }

        /// <summary>
        /// Returns a copy of the first crossing that lies in the box [minX, maxX] × [minY, maxY],
        /// widened on every side by WheelConstants.CalculationAllowance; point1 is checked before
        /// point2. Because both points are required, a tangent line, which leaves point2 null,
        /// returns null here just as a miss does.
        /// </summary>
        public static Point2D LineCircleIntersectionWithConstrain(ConstructionLine line, Circle circle, double minX, double maxX, double minY, double maxY)
        {
            if ((line == null) || (circle == null))
            {
                return null;
            }
            LineCircleIntersection(line, circle, out Point2D point1, out Point2D point2);
            if(point1 == null || point2 == null)
            {
                return null;
            }
            if(point1.X >= minX - WheelConstants.CalculationAllowance && point1.X <= maxX + WheelConstants.CalculationAllowance && point1.Y >= minY - WheelConstants.CalculationAllowance && point1.Y <= maxY + WheelConstants.CalculationAllowance)
            {
                return new Point2D(point1.X, point1.Y);
            }
            if (point2.X >= minX - WheelConstants.CalculationAllowance && point2.X <= maxX + WheelConstants.CalculationAllowance && point2.Y >= minY - WheelConstants.CalculationAllowance && point2.Y <= maxY + WheelConstants.CalculationAllowance)
            {
                return new Point2D(point2.X, point2.Y);
            }
            return null;
        }

        /// <summary>
        /// Leaves the choice to ChoosePoint. With three arguments the call binds to the overload
        /// without secondRule, because C# prefers the candidate that needs no default arguments. A
        /// single tangent point is returned as it is, since ChoosePoint returns the only non-null
        /// point whatever the rule.
        /// </summary>
        public static Point2D LineCircleIntersectionWithConstrain(ConstructionLine line, Circle circle, PointSelectionRule rule)
        {
            if ((line == null) || (circle == null))
            {
                return null;
            }
            LineCircleIntersection(line, circle, out Point2D outPoint1, out Point2D outPoint2);
            return ChoosePoint(outPoint1, outPoint2, rule);
        }

        /// <summary>
        /// Intersects the line with the circle, then clears each crossing that is not on the arc
        /// running counterclockwise from startPoint's direction to endPoint's direction, as seen
        /// from the circle centre. startPoint and endPoint supply only directions; their distance
        /// from the centre plays no part.
        /// </summary>
        public static void LineCircleIntersectionWithAngleConstrain(ConstructionLine line, Circle circle, Point2D startPoint, Point2D endPoint, out Point2D point1, out Point2D point2)
        {
            // Direction from firstPoint to secondPoint in degrees, in the range Atan2 gives, -180
            // to 180.
            double GetAngle(Point2D firstPoint, Point2D secondPoint)
            {
                return Utilities.ToDegrees(Math.Atan2(secondPoint.Y - firstPoint.Y, secondPoint.X - firstPoint.X));
            }
            point1 = null;
            point2 = null;
            if((line == null) || (circle == null) || (startPoint == null) || (endPoint == null))
            {
                return;
            }
            LineCircleIntersection(line, circle, out point1, out point2);
            if((point1 == null) && (point2 == null))
            {
                return;
            }
            Point2D centerPoint = new Point2D(circle.centerX, circle.centerY);
            double angle1 = GetAngle(centerPoint, startPoint);
            double angle2 = GetAngle(centerPoint, endPoint);
            // Unwraps the arc so that angle2 ≥ angle1. Example: a start at 90 and an end at -90
            // give angle2 = 270, so the arc covers the left half of the circle, through 180.
            if (angle2 < angle1)
            {
                angle2 += 360;
            }
            double angle = 0;
            if (point1 != null)
            {
                angle = GetAngle(centerPoint, point1);
                // Crossing angles below the start angle are shifted by 360. A crossing at -175 is
                // therefore compared as 185.
                if (angle < angle1)
                {
                    angle += 360;
                }
                // The comparison is inclusive, so a crossing exactly at the start or end direction
                // is kept.
                if(!(angle >= angle1 && angle <= angle2))
                {
                    point1 = null;
                }
            }
            // Point2 is tested on its own in the same way, so the method can return either point,
            // both or neither.
            if(point2 != null)
            {
                angle = GetAngle(centerPoint, point2);
                if (angle < angle1)
                {
                    angle += 360;
                }
                if (!(angle >= angle1 && angle <= angle2))
                {
                    point2 = null;
                }
            }
        }

        /// <summary>
        /// Foot of the perpendicular dropped from point onto line. The bool from LinesIntersection
        /// is not checked, so when line or point is null the result is the origin point that
        /// LinesIntersection created, not null. Example: line x - y = 0 and point (2, 0) give the
        /// perpendicular x + y - 2 = 0 and the foot (1, 1).
        /// </summary>
        public static Point2D LineIntersectionWithPerpendicularThroughtAPoint(ConstructionLine line, Point2D point)
        {
            Point2D answerPoint = new Point2D();
            ConstructionLine newLine = GetPerpendicularThroughtAPoint(line, point);
            LinesIntersection(line, newLine, out answerPoint);
            return answerPoint;
        }

        /// <summary>
        /// Returns the line through point at right angles to line, or null when either argument is
        /// null.
        /// </summary>
        public static ConstructionLine GetPerpendicularThroughtAPoint(ConstructionLine line, Point2D point)
        {
            if((line == null) || (point == null))
            {
                return null;
            }
            else
            {
                ConstructionLine answerLine;
                // A line with A ≠ 0 has slope -A/B, so its perpendicular has slope k = B/A and
                // intercept b = y0 - k·x0, stored as -k·x + y - b = 0. Example: x - y = 0 through
                // (2, 0) gives k = -1 and b = 2, so (1, 1, -2). The test is exact, so even a tiny
                // nonzero A takes this branch.
                if(line.AFactor != 0)
                {
                    double newLineKFactor = line.BFactor / line.AFactor;
                    double newLineBFactor = point.Y - newLineKFactor * point.X;
                    answerLine = new ConstructionLine(-newLineKFactor, 1, -newLineBFactor);
                }
                else
                {
                    // A = 0 means a horizontal line, so the perpendicular is the vertical line x =
                    // x0, built by the point-and-angle constructor with 90 degrees.
                    answerLine = new ConstructionLine(point, 90);
                }
                return answerLine;
            }
            
        }

        /// <summary>
        /// Moves circle1 to the origin and subtracts the two circle equations, which gives the
        /// radical line -2dx·x - 2dy·y + dx² + dy² + r1² - r2² = 0. That line is then intersected
        /// with circle1. Example: radius 5 at (0, 0) and radius 5 at (6, 0) give -12x + 36 = 0, so
        /// x = 3 and the points are (3, 4) and (3, -4).
        /// </summary>
        public static void CircleCircleIntersection(Circle circle1, Circle circle2, out Point2D outputPoint1, out Point2D outputPoint2)
        {
            outputPoint1 = null;
            outputPoint2 = null;
            double xDistanceBetween = circle2.centerX - circle1.centerX;
            double yDistanceBetween = circle2.centerY - circle1.centerY;
            LineCircleIntersection(new ConstructionLine(xDistanceBetween * (-2), yDistanceBetween * (-2), Math.Pow(xDistanceBetween, 2) + Math.Pow(yDistanceBetween, 2) + Math.Pow(circle1.radius, 2) - Math.Pow(circle2.radius, 2)), new Circle(circle1.radius, 0, 0), out outputPoint1, out outputPoint2);
            // Only the out points that LineCircleIntersection set are shifted back. A point left
            // null, such as for a tangent or no crossing, stays null.
            if (outputPoint1 != null)
            {
                outputPoint1.X += circle1.centerX;
                outputPoint1.Y += circle1.centerY;
            }
            if (outputPoint2 != null)
            {
                outputPoint2.X += circle1.centerX;
                outputPoint2.Y += circle1.centerY;
            }
        }

        /// <summary>
        /// Returns a copy of point1 if it lies in the box [minX, maxX] × [minY, maxY], edges
        /// included and with no allowance. Otherwise it returns a copy of point2 without testing it
        /// against the box.
        /// </summary>
        public static Point2D CircleCircleIntersectionWithConstrain(Circle circle1, Circle circle2, double minX, double maxX, double minY, double maxY)
        {
            CircleCircleIntersection(circle1, circle2, out Point2D point1, out Point2D point2);
            if (point1.X >= minX && point1.X <= maxX && point1.Y >= minY && point1.Y <= maxY)
            {
                return new Point2D(point1.X, point1.Y);
            }
            else
            {
                return new Point2D(point2.X, point2.Y);
            }
        }

        
        /// <summary>
        /// Crossings of a line with an ellipse centred at the origin, whose semi-axes are
        /// xDiameter/2 and yDiameter/2. Each branch builds both out points from the
        /// QuadraticEquation roots.
        /// </summary>
        public static void LineEllipseIntersection(ConstructionLine line, Ellipse ellipse, out Point2D outputPoint1, out Point2D outputPoint2)
        {
            double a, b;
            QuadraticEquation equation;
            // The test on B is exact, so only a line with B exactly 0 takes the vertical branch.
            // LineCircleIntersection uses an allowance for the same test.
            if (line.BFactor != 0)
            {
                // With p = xDiameter/2, q = yDiameter/2 and y = -(A·x + C)/B, the equation q²x² +
                // p²y² = p²q² becomes a·x² + b·x + c = 0 with these coefficients. Example: y = 0
                // (A 0, B -1, C 0) on an ellipse 4 by 2 gives a = 1, b = 0, c = -4, so x = ±2.
                a = Math.Pow(ellipse.yDiameter / 2, 2) + Math.Pow(ellipse.xDiameter / 2, 2) * Math.Pow(line.AFactor, 2) / Math.Pow(line.BFactor, 2);
                b = 2 * (Math.Pow(ellipse.xDiameter / 2, 2) * line.AFactor / line.BFactor * (line.CFactor / line.BFactor));
                double cFactor = Math.Pow(ellipse.xDiameter / 2, 2) * Math.Pow(line.CFactor / line.BFactor, 2) - Math.Pow(ellipse.yDiameter / 2, 2) * Math.Pow(ellipse.xDiameter / 2, 2);
                equation = new QuadraticEquation(a, b, cFactor);
                equation.Solve();
                outputPoint1 = new Point2D(equation.Root1, -equation.Root1 * line.AFactor / line.BFactor - line.CFactor / line.BFactor);
                outputPoint2 = new Point2D(equation.Root2, -equation.Root2 * line.AFactor / line.BFactor - line.CFactor / line.BFactor);
            }
            else
            {
                // Vertical line x = -C/A. The equation y² = q²(1 - x²/p²) is written as y² + c =
                // 0, and its two roots are the y values. Example: x = 1 on the 4 by 2 ellipse
                // gives c = -(1 - 1/4)·1 = -0.75, so y = ±0.866.
                double aFactor = 1;
                double bFactor = 0;
                double cFactor = -(1 - Math.Pow(line.CFactor / line.AFactor, 2) / Math.Pow(ellipse.xDiameter / 2, 2)) * Math.Pow(ellipse.yDiameter / 2, 2);
                equation = new QuadraticEquation(aFactor, bFactor, cFactor);
                equation.Solve();
                outputPoint1 = new Point2D(-line.CFactor / line.AFactor, equation.Root1);
                outputPoint2 = new Point2D(-line.CFactor / line.AFactor, equation.Root2);
            }                      
        }

        /// <summary>
        /// Point where the ray from the origin at the given angle, in degrees, meets the ellipse.
        /// It draws the whole line through the origin at that angle and keeps whichever of the two
        /// crossings lies on the ray. Example: a 4 by 2 ellipse at angle 0 gives crossings (±2, 0),
        /// and the ray test keeps (2, 0).
        /// </summary>
        public static Point2D GetPointOnEllipse(Ellipse ellipse, double angle)
        {
            // For exactly 90 or -90 degrees the constructor makes the vertical line x = 0, which
            // LineEllipseIntersection handles in its B = 0 branch. Any other angle gives y =
            // tan(angle)·x.
            ConstructionLine lineFromCenter = new ConstructionLine(new Point2D(0, 0), angle);
            Point2D point1 = new Point2D();
            Point2D point2 = new Point2D();
            LineEllipseIntersection(lineFromCenter, ellipse, out point1, out point2);
            // Point1 is returned when it lies on the side of the center the angle points to.
            // Otherwise the method returns point2.
            if(point1.X * Math.Cos(Utilities.ToRadians(angle)) + point1.Y * Math.Sin(Utilities.ToRadians(angle)) >= 0)
            {
                return point1;
            }
            else
            {
                return point2;
            }
        }
        #endregion

        /// <summary>
        /// Distance computed with Utilities.Hypot, or -1 when either point is null. A distance
        /// cannot be negative, so -1 can be told apart from any real result.
        /// </summary>
        public static double GetDistance(Point2D point1, Point2D point2)
        {
            if ((point1 == null) || (point2 == null))
            {
                return -1;
            }
            return Utilities.Hypot(point1.X - point2.X, point1.Y - point2.Y);
            
        }
        /// <summary>
        /// Rules ChoosePoint uses to pick one of two points. The XAxis rules compare distance from
        /// the X axis, that is |Y|, and the YAxis rules compare |X|. The Positive and Negative
        /// forms first drop points on the wrong side of the axis, and the Zero rules compare
        /// distance from the origin.
        /// </summary>
        public enum PointSelectionRule
        {
            NearestToXAxis,
            FarthestToXAxis,
            NearestToYAxis,
            FarthestToYAxis,
            NearestPositiveToXAxis,
            FarthestPositiveToXAxis,
            NearestPositiveToYAxis,
            FarthestPositiveToYAxis,
            NearestNegativeToXAxis,
            FarthestNegativeToXAxis,
            NearestNegativeToYAxis,
            FarthestNegativeToYAxis,
            NearestToZero,
            FarthestFromZero,
            None
        };
        /// <summary>
        /// Picks one of two points by rule. When only one point is non-null it is returned whatever
        /// the rule, even if a Positive or Negative rule would reject it. Null is returned only
        /// when both points are null or a signed rule rejects both. All comparisons are strict, so
        /// a tie goes to secondPoint, except with None and unknown values, which return firstPoint.
        /// </summary>
        public static Point2D ChoosePoint(Point2D firstPoint, Point2D secondPoint, PointSelectionRule rule)
        {
            if (firstPoint == null && secondPoint == null)
            {
                return null;
            }
            if(firstPoint == null)
            {
                return secondPoint;
            }
            if(secondPoint == null)
            {
                return firstPoint;
            }
            // The origin, used only by the NearestToZero and FarthestFromZero rules.
            Point2D center = new Point2D(0, 0);
            switch (rule)
            {
                case PointSelectionRule.NearestToXAxis:
                    if(Math.Abs(firstPoint.Y) < Math.Abs(secondPoint.Y))
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                case PointSelectionRule.FarthestToXAxis:
                    if (Math.Abs(firstPoint.Y) > Math.Abs(secondPoint.Y))
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                case PointSelectionRule.NearestToYAxis:
                    if (Math.Abs(firstPoint.X) < Math.Abs(secondPoint.X))
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                case PointSelectionRule.FarthestToYAxis:
                    if (Math.Abs(firstPoint.X) > Math.Abs(secondPoint.X))
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                // Positive rules treat a coordinate of 0 as not positive, so a point on the axis
                // is dropped. If only one point is left, it wins without comparison. Example: Y
                // values 0 and 3 return the point with Y = 3.
                case PointSelectionRule.NearestPositiveToXAxis:
                    if (firstPoint.Y <= 0 && secondPoint.Y <= 0)
                    {
                        return null;
                    }
                    if (firstPoint.Y <= 0)
                    {
                        return secondPoint;
                    }
                    if (secondPoint.Y <= 0)
                    {
                        return firstPoint;
                    }
                    if (firstPoint.Y < secondPoint.Y)
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                case PointSelectionRule.FarthestPositiveToXAxis:
                    if (firstPoint.Y <= 0 && secondPoint.Y <= 0)
                    {
                        return null;
                    }
                    if (firstPoint.Y <= 0)
                    {
                        return secondPoint;
                    }
                    if (secondPoint.Y <= 0)
                    {
                        return firstPoint;
                    }
                    if (firstPoint.Y > secondPoint.Y)
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }                    
                case PointSelectionRule.NearestPositiveToYAxis:
                    if (firstPoint.X <= 0 && secondPoint.X <= 0)
                    {
                        return null;
                    }
                    if (firstPoint.X <= 0)
                    {
                        return secondPoint;
                    }
                    if (secondPoint.X <= 0)
                    {
                        return firstPoint;
                    }
                    if (firstPoint.X < secondPoint.X)
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                case PointSelectionRule.FarthestPositiveToYAxis:
                    if (firstPoint.X <= 0 && secondPoint.X <= 0)
                    {
                        return null;
                    }
                    if (firstPoint.X <= 0)
                    {
                        return secondPoint;
                    }
                    if (secondPoint.X <= 0)
                    {
                        return firstPoint;
                    }
                    if (firstPoint.X > secondPoint.X)
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                // Negative rules drop only coordinates above 0, so a point on the axis counts as
                // negative here. Of two negative values, the nearest is the larger one: Y = -1
                // beats Y = -3.
                case PointSelectionRule.NearestNegativeToXAxis:
                    if (firstPoint.Y > 0 && secondPoint.Y > 0)
                    {
                        return null;
                    }
                    if (firstPoint.Y > 0)
                    {
                        return secondPoint;
                    }
                    if (secondPoint.Y > 0)
                    {
                        return firstPoint;
                    }
                    if (firstPoint.Y > secondPoint.Y)
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                // The farthest negative point is the one with the smaller value: Y = -3 beats Y =
                // -1.
                case PointSelectionRule.FarthestNegativeToXAxis:
                    if (firstPoint.Y > 0 && secondPoint.Y > 0)
                    {
                        return null;
                    }
                    if (firstPoint.Y > 0)
                    {
                        return secondPoint;
                    }
                    if (secondPoint.Y > 0)
                    {
                        return firstPoint;
                    }
                    if (firstPoint.Y < secondPoint.Y)
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                case PointSelectionRule.NearestNegativeToYAxis:
                    if (firstPoint.X > 0 && secondPoint.X > 0)
                    {
                        return null;
                    }
                    if (firstPoint.X > 0)
                    {
                        return secondPoint;
                    }
                    if (secondPoint.X > 0)
                    {
                        return firstPoint;
                    }
                    if (firstPoint.X > secondPoint.X)
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                case PointSelectionRule.FarthestNegativeToYAxis:
                    if (firstPoint.X > 0 && secondPoint.X > 0)
                    {
                        return null;
                    }
                    if (firstPoint.X > 0)
                    {
                        return secondPoint;
                    }
                    if (secondPoint.X > 0)
                    {
                        return firstPoint;
                    }
                    if (firstPoint.X < secondPoint.X)
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                // Both points are non-null here, so GetDistance never returns its -1 marker on
                // this path.
                case PointSelectionRule.NearestToZero:
                    if (GetDistance(center, firstPoint) < GetDistance(center, secondPoint))
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                case PointSelectionRule.FarthestFromZero:
                    if (GetDistance(center, firstPoint) > GetDistance(center, secondPoint))
                    {
                        return firstPoint;
                    }
                    else
                    {
                        return secondPoint;
                    }
                // None and any value outside the enum keep firstPoint.
                case PointSelectionRule.None:              
                default:
                    return firstPoint;
            }
        }

        /// <summary>
        /// Applies rule, and when the two points tie on the quantity that rule measures, decides
        /// with secondRule instead. Each call inside passes three arguments, so it binds to the
        /// single-rule overload and cannot recurse into this one. Example: rule NearestToXAxis,
        /// secondRule NearestPositiveToYAxis, points (-2, 1) and (3, 1): the Y values tie, the
        /// second rule drops X = -2, and (3, 1) is returned.
        /// </summary>
        public static Point2D ChoosePoint(Point2D firstPoint, Point2D secondPoint, PointSelectionRule rule, PointSelectionRule secondRule = PointSelectionRule.None)
        {
            if (firstPoint == null && secondPoint == null)
            {
                return null;
            }
            if (firstPoint == null)
            {
                return secondPoint;
            }
            if (secondPoint == null)
            {
                return firstPoint;
            }            
            Point2D center = new Point2D(0, 0);
            switch (rule)
            {
                case PointSelectionRule.NearestToXAxis:
                case PointSelectionRule.FarthestToXAxis:
                case PointSelectionRule.NearestPositiveToXAxis:
                case PointSelectionRule.FarthestPositiveToXAxis:
                case PointSelectionRule.NearestNegativeToXAxis:
                case PointSelectionRule.FarthestNegativeToXAxis:
                    // Y values count as tied when they are equal within double.Epsilon. With the
                    // default secondRule None, a tie returns firstPoint.
                    if (Utilities.DoublesAreEqual(firstPoint.Y, secondPoint.Y, double.Epsilon))
                    {
                        return ChoosePoint(firstPoint, secondPoint, secondRule);
                    }
                    else
                    {
                        return ChoosePoint(firstPoint, secondPoint, rule);
                    }
                case PointSelectionRule.NearestToYAxis:
                case PointSelectionRule.FarthestToYAxis:
                case PointSelectionRule.NearestPositiveToYAxis:
                case PointSelectionRule.FarthestPositiveToYAxis:
                case PointSelectionRule.NearestNegativeToYAxis:
                case PointSelectionRule.FarthestNegativeToYAxis:
                    if (Utilities.DoublesAreEqual(firstPoint.X, secondPoint.X, double.Epsilon))
                    {
                        return ChoosePoint(firstPoint, secondPoint, secondRule);
                    }
                    else
                    {
                        return ChoosePoint(firstPoint, secondPoint, rule);
                    }
                case PointSelectionRule.NearestToZero:
                case PointSelectionRule.FarthestFromZero:
                    // Distance ties fall back to secondRule only when one was given. Otherwise the
                    // single-rule branch runs, and its strict comparison hands a tie to
                    // secondPoint. For the axis rules, a tie with secondRule None returns
                    // firstPoint instead.
                    if (Utilities.DoublesAreEqual(GetDistance(center, firstPoint), GetDistance(center, secondPoint), double.Epsilon) && secondRule != PointSelectionRule.None)
                    {
                        return ChoosePoint(firstPoint, secondPoint, secondRule);
                    }
                    else
                    {
                        return ChoosePoint(firstPoint, secondPoint, rule);
                    }                     
                // Here None and unknown rules return null, unlike in the single-rule overload.
                // That happens only when both points are non-null, because the null checks above
                // run first.
                default:
                    return null;
            }
        }
        /// <summary>   
        /// Метод, сдвигающий все точки в списке без сохранения исходных координат.
        /// </summary>
        /// <remarks>Исходные координаты точек будут сдвинуты на указанные смещения</remarks>
        /// <param name="input"> Список точек, которые требуется сдвинуть </param>
        /// <param name="xOffset"> Смещение по координате Х </param>
        /// <param name="yOffset"> Смещение по координате Y </param>
        /// <returns> Список точек, в котором координаты сдвинуты на выбранные смещения </returns>
        public static System.Collections.Generic.List<Point2D> OffsetPoints(System.Collections.Generic.List<Point2D> input, double xOffset, double yOffset)
        {
            // Builds new Point2D objects, so the points in input keep their coordinates and the
            // returned list shares no instances with input. An empty input gives an empty list.
            // Example: (1, 2) with offsets 3 and -1 becomes (4, 1).
            System.Collections.Generic.List<Point2D> pointsList = new System.Collections.Generic.List<Point2D>();
            for(int i = 0; i < input.Count; i++)
            {
                pointsList.Add(new Point2D(input.ElementAt(i).X + xOffset, input.ElementAt(i).Y + yOffset));
            }
            return pointsList;
        }
    }

    /// <summary>
    /// A straight line held as A·x + B·y + C = 0, together with a cached angle, the axis
    /// intercepts, and flags for horizontal, vertical and degenerate coefficients. Changing a
    /// coefficient later does not update the cached fields by itself; call
    /// CalculateIntersectionsWithAxes to refresh the intercepts and flags.
    /// </summary>
    public class ConstructionLine
    {
        #region fields
        /// <summary>
        /// The coefficients are not normalised, so one line can have many coefficient sets: (1, -1,
        /// 0) and (2, -2, 0) both describe y = x.
        /// </summary>
        internal double AFactor;

        internal double BFactor;

        internal double CFactor;

        /// <summary>
        /// Angle in degrees. The point-and-angle constructor stores the angle it was given. Every
        /// other constructor except the default one stores GetAngle(), which is atan2(A, B) in
        /// degrees.
        /// </summary>
        internal double Angle;

        /// <summary>
        /// X and Y where the line meets the X and Y axes, set by CalculateIntersectionsWithAxes. A
        /// 0 for an axis the line runs parallel to is a placeholder, so check the flags before
        /// using these values.
        /// </summary>
        internal double XValueIntersectionWithAxis;

        internal double YValueIntersectionWithAxis;

        /// <summary>
        /// CalculateIntersectionsWithAxes sets these flags together: at most one of the two
        /// parallel flags is true, and isImpossible marks A and B both near zero. The two-point
        /// constructor also sets isImpossible directly when a point is null.
        /// </summary>
        internal bool isParallelToXAxis;

        internal bool isParallelToYAxis;

        internal bool isImpossible;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the coefficients, Angle, intercepts and flags at their defaults and computes
        /// nothing, so isImpossible stays false even though A and B are both 0.
        /// </summary>
        public ConstructionLine()
        {
            
        }

        /// <summary>
        /// Takes the coefficients as given and derives Angle and the axis data from them. Example:
        /// (2, 4, -8) is 2x + 4y = 8, with X intercept 4, Y intercept 2 and Angle atan2(2, 4) ≈
        /// 26.57 degrees.
        /// </summary>
        public ConstructionLine(double A, double B, double C)
        {
            this.AFactor = A;
            this.BFactor = B;
            this.CFactor = C; 
            Angle = GetAngle();
            CalculateIntersectionsWithAxes();
        }
       /// <summary>
       /// Конструктор по двум точкам
       /// </summary>
       /// <param name="startPoint"> Начальная точка прямой </param>
       /// <param name="finishPoint"> Конечная точка прямой </param>
        public ConstructionLine(Point2D startPoint, Point2D finishPoint)
        {
            if(startPoint != null && finishPoint != null)
            {
                // A = y2 - y1 and B = x1 - x2, with C chosen so that the start point gives 0; the
                // finish point gives 0 as well. Example: (0, 0) to (2, 2) gives (2, -2, 0), that
                // is y = x, and GetAngle returns atan2(2, -2) = 135. Two identical points give A =
                // B = 0, which CalculateIntersectionsWithAxes marks as impossible.
                this.AFactor = finishPoint.Y - startPoint.Y;
                this.BFactor = startPoint.X - finishPoint.X;
                this.CFactor = startPoint.Y * (finishPoint.X - startPoint.X) - startPoint.X * (finishPoint.Y - startPoint.Y);
                Angle = GetAngle();
                CalculateIntersectionsWithAxes();
            }
            else
            {
                // Null endpoints skip every calculation: the coefficients, Angle and intercepts
                // stay 0, and only isImpossible is set.
                this.isImpossible = true;
            }
        }
        /// <summary>
        /// Конструктор по двум точкам
        /// </summary>
        /// <param name="startX"> координата Х начальной точки </param>
        /// <param name="startY"> координата Y начальной точки </param>
        /// <param name="finishX"> координата Х конечной точки </param>
        /// <param name="finishY"> координата Y конечной точки </param>
        public ConstructionLine(double startX, double startY, double finishX, double finishY)
        {
            // Same formulas as the point-based constructor, written with raw coordinates and with
            // no null case.
            this.AFactor = finishY - startY;
            this.BFactor = startX - finishX;
            this.CFactor = startY * (finishX - startX) - startX * (finishY - startY);
            Angle = GetAngle();
            CalculateIntersectionsWithAxes();
        }
       /// <summary>
       /// Конструктор, который принимает координаты начальной точки и угол, под которым проходит линия относительно OX
       /// </summary>
       /// <param name="startPoint"> Точка, через которую проходит линия </param>
       /// <param name="Angle"> Угол наклона линии относительно OX </param>
        public ConstructionLine(Point2D startPoint, double Angle)
        {
            // Stores the angle as given, without AngleConstrain. Example: 45 degrees through (1,
            // 0) gives A ≈ 1, B = -1 and, from the final assignment below, C = -1, that is x - y -
            // 1 = 0.
            this.Angle = Angle;
            this.AFactor = Math.Tan(Utilities.ToRadians(AngleConstrain(Angle)));
            // Only exactly 90 or -90 is treated as vertical, where the tangent is undefined. The
            // line becomes x = x0, with A = 1 and B = 0.
            if(Math.Abs(Angle) == 90)
            {
                this.AFactor = 1;
                this.BFactor = 0;
            }
            else
            {
                this.AFactor = Math.Tan(Utilities.ToRadians(AngleConstrain(Angle)));
                this.BFactor = -1;
                this.CFactor = -this.AFactor * startPoint.X + startPoint.Y;
            }
            
            // Runs in both branches, so C is always -A*x0 - B*y0 and the start point satisfies the
            // equation.
            this.CFactor = -this.AFactor * startPoint.X - this.BFactor * startPoint.Y;
            CalculateIntersectionsWithAxes();

        }
        /// <summary>
        /// Конструктор, который принимает линейный сегмент и возвращает уравнение прямой
        /// </summary>
        /// <param name="lineSegment"> Линейный сегмент </param>
        public ConstructionLine(LineSegment lineSegment)
        {
            // Same two-point formulas, with the segment's startPoint and endPoint as the two
            // points.
            this.AFactor = lineSegment.endPoint.Y - lineSegment.startPoint.Y;
            this.BFactor = lineSegment.startPoint.X - lineSegment.endPoint.X;
            this.CFactor = lineSegment.startPoint.Y * (lineSegment.endPoint.X - lineSegment.startPoint.X) - lineSegment.startPoint.X * (lineSegment.endPoint.Y - lineSegment.startPoint.Y);
            Angle = GetAngle();
            CalculateIntersectionsWithAxes();
        }
        #endregion


        /// <summary>
        /// Метод, который возвращает остаток от деления полученного угла на 360.
        /// </summary>
        /// <param name="angle">Угол, который входит заранее</param>
        /// <returns>Возвращает угол, который по модулю меньше 360 градусов и имеет знак исходного угла</returns>
        public static double AngleConstrain(double angle)
        {
            // The C# % operator keeps the sign of the dividend: 725 gives 5 and -450 gives -90.
            return angle % 360;
        }

        /// <summary>
        /// Builds the line parallel to original at distance offset, on the side named by direction.
        /// It takes a point on original, draws the perpendicular there, and cuts it with a circle
        /// of radius offset around that point. It keeps the crossing inside the box for the
        /// direction and returns the perpendicular to the perpendicular through that crossing.
        /// </summary>
        public static ConstructionLine GetOffsetLine(ConstructionLine original, double offset, EntityOffsetDirection direction)
        {
            // An offset of 0 returns the same instance rather than a copy, so changes to the
            // result also change original.
            if(Utilities.DoublesAreEqual(offset, 0, double.Epsilon))
            {
                return original;
            }            
            Point2D centerOfOriginal;
            // A point on original: its X-axis crossing when the line is vertical (B exactly 0),
            // otherwise its Y-axis crossing at x = 0.
            if (original.BFactor == 0)
            {
                centerOfOriginal = new Point2D(-original.CFactor / original.AFactor, 0);
            }
            else
            {
                centerOfOriginal = new Point2D(0, -original.CFactor / original.BFactor);
            }
            Circle directionCircle = new Circle(offset, centerOfOriginal.X, centerOfOriginal.Y);
            ConstructionLine directionLine = Point2D.GetPerpendicularThroughtAPoint(original, centerOfOriginal);
            Point2D PerpendicularCrossingPoint = new Point2D();
            // Each direction limits the crossing to the half or quarter of the circle's bounding
            // square on that side of the centre. Example: y = 0 with offset 2 and Top gives the
            // vertical perpendicular x = 0 and crossings (0, 2) and (0, -2). The box y ∈ [0, 2]
            // keeps (0, 2), and the result is y - 2 = 0.
            switch (direction)
            {
                case EntityOffsetDirection.Top:
                    PerpendicularCrossingPoint = Point2D.LineCircleIntersectionWithConstrain(directionLine, directionCircle, centerOfOriginal.X - offset, centerOfOriginal.X + offset, centerOfOriginal.Y, centerOfOriginal.Y + offset);
                    break;
                case EntityOffsetDirection.TopRight:
                    PerpendicularCrossingPoint = Point2D.LineCircleIntersectionWithConstrain(directionLine, directionCircle, centerOfOriginal.X, centerOfOriginal.X + offset, centerOfOriginal.Y, centerOfOriginal.Y + offset);
                    break;
                case EntityOffsetDirection.Right:
                    PerpendicularCrossingPoint = Point2D.LineCircleIntersectionWithConstrain(directionLine, directionCircle, centerOfOriginal.X, centerOfOriginal.X + offset, centerOfOriginal.Y - offset, centerOfOriginal.Y + offset);
                    break;
                case EntityOffsetDirection.BottomRight:
                    PerpendicularCrossingPoint = Point2D.LineCircleIntersectionWithConstrain(directionLine, directionCircle, centerOfOriginal.X, centerOfOriginal.X + offset, centerOfOriginal.Y - offset, centerOfOriginal.Y);
                    break;
                case EntityOffsetDirection.Bottom:
                    PerpendicularCrossingPoint = Point2D.LineCircleIntersectionWithConstrain(directionLine, directionCircle, centerOfOriginal.X - offset, centerOfOriginal.X + offset, centerOfOriginal.Y - offset, centerOfOriginal.Y);
                    break;
                case EntityOffsetDirection.BottomLeft:
                    PerpendicularCrossingPoint = Point2D.LineCircleIntersectionWithConstrain(directionLine, directionCircle, centerOfOriginal.X - offset, centerOfOriginal.X, centerOfOriginal.Y - offset, centerOfOriginal.Y);
                    break;
                case EntityOffsetDirection.Left:
                    PerpendicularCrossingPoint = Point2D.LineCircleIntersectionWithConstrain(directionLine, directionCircle, centerOfOriginal.X - offset, centerOfOriginal.X, centerOfOriginal.Y - offset, centerOfOriginal.Y + offset);
                    break;
                case EntityOffsetDirection.TopLeft:
                    PerpendicularCrossingPoint = Point2D.LineCircleIntersectionWithConstrain(directionLine, directionCircle, centerOfOriginal.X - offset, centerOfOriginal.X, centerOfOriginal.Y, centerOfOriginal.Y + offset);
                    break;
                // A direction not listed here leaves PerpendicularCrossingPoint at the origin set
                // above, so the result is the parallel through (0, 0). A null from the constrained
                // intersection makes GetPerpendicularThroughtAPoint return null.
                default:
                    break;
            }
            return Point2D.GetPerpendicularThroughtAPoint(directionLine, PerpendicularCrossingPoint);
        }

        /// <summary>
        /// Returns atan2(A, B) in degrees, between -180 and 180, which is the direction of the
        /// vector (B, A). For A = 1 and B = -1 it gives 135.
        /// </summary>
        public double GetAngle()
        {
            return Utilities.ToDegrees(Math.Atan2(AFactor, BFactor));
        }

        /// <summary>
        /// Метод, который вычисляет Х и Y координаты пересечения линии с осями
        /// </summary>
        public void CalculateIntersectionsWithAxes()
        {
            // A and B both near zero describe no line, so the flags and intercepts are cleared and
            // isImpossible is set.
            if (Utilities.DoublesAreEqual(AFactor, 0, double.Epsilon) && Utilities.DoublesAreEqual(BFactor, 0, double.Epsilon))
            {
                isImpossible = true;
                isParallelToXAxis = false;
                isParallelToYAxis = false;
                this.XValueIntersectionWithAxis = 0;
                this.YValueIntersectionWithAxis = 0;
                return;
            }
            isImpossible = false;
            // Horizontal line y = -C/B. It has no single X-axis crossing, so
            // XValueIntersectionWithAxis is stored as 0.
            if (Utilities.DoublesAreEqual(AFactor, 0, double.Epsilon))
            {
                isParallelToXAxis = true;
                isParallelToYAxis = false;
                this.XValueIntersectionWithAxis = 0;
                this.YValueIntersectionWithAxis = -this.CFactor / this.BFactor;
                return;
            }
            // Vertical line x = -C/A. By the same convention, YValueIntersectionWithAxis is stored
            // as 0.
            if (Utilities.DoublesAreEqual(BFactor, 0, double.Epsilon))
            {
                isParallelToXAxis = false;
                isParallelToYAxis = true;
                this.XValueIntersectionWithAxis = -this.CFactor / this.AFactor;
                this.YValueIntersectionWithAxis = 0;
                return;
            }
            isParallelToXAxis = false;
            isParallelToYAxis = false;
            // General line with intercepts -C/A and -C/B. A line through the origin gives 0 for
            // both.
            this.XValueIntersectionWithAxis = -this.CFactor / this.AFactor;
            this.YValueIntersectionWithAxis = -this.CFactor / this.BFactor;
        }

        /// <summary>
        /// Метод, который проверяет, находится ли точка на прямой
        /// </summary>
        /// <param name="point2D">Точка, которую мы проверяем на нахождение</param>
        /// <returns>Если точка лежит на линии, то метод вернет значение True, иначе - False</returns>
        public bool IsPointOnLine(Point2D point2D)
        {
            // The residual A·x + B·y + C is compared with 0 within
            // WheelConstants.CalculationAllowance. It is not divided by the length of (A, B), so
            // the tolerance as a distance depends on how the coefficients are scaled. For the
            // point (1, 1.1), the line (1, -1, 0) gives -0.1 and (2, -2, 0) gives -0.2.
            if(Utilities.DoublesAreEqual(AFactor * point2D.X + BFactor * point2D.Y + CFactor, 0, WheelConstants.CalculationAllowance))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


    }

    /// <summary>
    /// An axis-aligned ellipse described only by its full widths along X and Y, with no centre
    /// field. LineEllipseIntersection treats it as centred at the origin and uses half of each
    /// diameter as the semi-axis.
    /// </summary>
    public class Ellipse
    {
        public double xDiameter;
        public double yDiameter;
        public Ellipse(double xDiameter,double yDiameter)
        {
            this.xDiameter = xDiameter;
            this.yDiameter = yDiameter;
        }
    }
}
