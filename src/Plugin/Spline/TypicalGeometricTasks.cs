/*
 * Static geometry helpers for the spline code. Points are worked in the Y–Z plane. An angled
 * StraightLine means Z = TangensAlfa·Y + Faktor_b, a horizontal one keeps its Z in Faktor_b, and a
 * vertical one keeps its Y, so every method branches on Orientation. Line helpers build their
 * result on a new line, copied with Assign where they start from one, so input lines stay
 * unchanged. Circles from SplineCircle are centred at the origin and are intersected with lines by
 * solving a quadratic. Parallel lines give a null intersection, and RoundingArc combines the other
 * helpers to find the corner of two tangents.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Geometry;
using TFlex.Model.Model3D.Geometry;
using Point3D = TFlex.Gears.Plugin.Geometry.Point3D;

namespace TFlex.Gears.Plugin.Spline
{
    class TypicalGeometricTasks
    {
        /// <summary>
        /// Определение расстояния между двумя точками в 3Д пространстве
        /// </summary>
        public static double DistanceBetwTwoPoint(PipePathPoint point1, PipePathPoint point2)
        {
            return Math.Sqrt(
                Math.Pow(point1.Y - point2.Y, 2) +
                Math.Pow(point1.Z - point2.Z, 2) +
                Math.Pow(point1.X - point2.X, 2));
        }

        /// <summary>
        /// Определение расстояния между двумя точками в 3Д пространстве от Tflex
        /// </summary>
        public static double DistanceBetwTwoPoint(ModelPoint3D point1, ModelPoint3D point2)
        {
            return Math.Sqrt(
                Math.Pow(point1.Y - point2.Y, 2) +
                Math.Pow(point1.Z - point2.Z, 2) +
                Math.Pow(point1.X - point2.X, 2));
        }

        /// <summary>
        /// All three overloads use the same full 3D formula, including X, even though the other
        /// helpers work only in Y and Z.
        /// </summary>
        public static double DistanceBetwTwoPoint(Point3D point1, Point3D point2)
        {
            return Math.Sqrt(
                Math.Pow(point1.Y - point2.Y, 2) +
                Math.Pow(point1.Z - point2.Z, 2) +
                Math.Pow(point1.X - point2.X, 2));
        }

        /// <summary>
        /// Поиск точки пересечения двух прямых
        /// </summary>
        public static PipePathPoint TwoStraightLinesIntersection(StraightLine line1, StraightLine line2)
        {
            // Parallel inputs have no single crossing, so null is returned. These are equal slopes
            // with at least one angled line, two horizontals, or two verticals.
            if (((line1.Orientation == StraightLine.LineOrientation.Angled || line2.Orientation == StraightLine.LineOrientation.Angled) && (line1.TangensAlfa.DoublesAreEqual(line2.TangensAlfa))) ||
                (line1.Orientation == StraightLine.LineOrientation.Horizontal && line2.Orientation == StraightLine.LineOrientation.Horizontal) ||
                (line1.Orientation == StraightLine.LineOrientation.Vertical && line2.Orientation == StraightLine.LineOrientation.Vertical))
                return null;

            var intersectionPoint = new PipePathPoint();
            if (line2.Orientation == StraightLine.LineOrientation.Angled && line1.Orientation == StraightLine.LineOrientation.Angled)
            {
                // Solving k1·Y + b1 = k2·Y + b2. Example: Z = 2Y + 1 and Z = −Y + 4 give Y = (4 −
                // 1)/(2 + 1) = 1 and Z = 3.
                intersectionPoint.Y = (line2.Faktor_b - line1.Faktor_b) / (line1.TangensAlfa - line2.TangensAlfa);
                intersectionPoint.Z = line1.Ordinat_Z(intersectionPoint.Y);
            }
            else if (line1.Orientation == StraightLine.LineOrientation.Horizontal && line2.Orientation == StraightLine.LineOrientation.Vertical)
            {
                // A horizontal line fixes Z and a vertical line fixes Y, so their Faktor_b values
                // together give the crossing.
                intersectionPoint.Z = line1.Faktor_b;
                intersectionPoint.Y = line2.Faktor_b;
            }
            else if (line2.Orientation == StraightLine.LineOrientation.Horizontal && line1.Orientation == StraightLine.LineOrientation.Vertical)
            {
                intersectionPoint.Z = line2.Faktor_b;
                intersectionPoint.Y = line1.Faktor_b;
            }
            else if (line1.Orientation == StraightLine.LineOrientation.Vertical && line2.Orientation == StraightLine.LineOrientation.Angled)
            {
                intersectionPoint.Y = line1.Faktor_b;
                intersectionPoint.Z = line2.Ordinat_Z(intersectionPoint.Y);
            }
            else if (line1.Orientation == StraightLine.LineOrientation.Horizontal && line2.Orientation == StraightLine.LineOrientation.Angled)
            {
                intersectionPoint.Z = line1.Faktor_b;
                // A horizontal line fixes Z, so Y is read back from the angled line.
                intersectionPoint.Y = line2.Absciss_y(intersectionPoint.Z);
            }
            else if (line2.Orientation == StraightLine.LineOrientation.Vertical && line1.Orientation == StraightLine.LineOrientation.Angled)
            {
                intersectionPoint.Y = line2.Faktor_b;
                intersectionPoint.Z = line1.Ordinat_Z(intersectionPoint.Y);
            }
            else if (line2.Orientation == StraightLine.LineOrientation.Horizontal && line1.Orientation == StraightLine.LineOrientation.Angled)
            {
                intersectionPoint.Z = line2.Faktor_b;
                intersectionPoint.Y = line1.Absciss_y(intersectionPoint.Z);
            }

            return intersectionPoint;
        }

        /// <summary>
        /// Зеркальное отображение тоски относительно прямой
        /// </summary>
        public static PipePathPoint MirrorPointRelativelyToLine(StraightLine line, PipePathPoint point)
        {
            // The foot of the perpendicular from the point is the midpoint between the point and
            // its mirror image.
            var normalToLine = TypicalGeometricTasks.LineNormalToLineThrPoint(line, point);
            var intersectionPoint = TypicalGeometricTasks.TwoStraightLinesIntersection(line, normalToLine);

            // Offsetting the line by the point's distance toward the side the point is not on puts
            // the offset line through the mirror point. The side is picked by comparing Z, or Y
            // for a vertical line, whose Faktor_b is a Y value.
            bool directionUp = line.Orientation == StraightLine.LineOrientation.Vertical ? point.Y < intersectionPoint.Y : point.Z < intersectionPoint.Z;
            // Example: line Z = 0 and point (Y=1, Z=2). The foot is (1, 0) and the distance is 2.
            // The line is moved down to Z = −2, and its crossing with the normal Y = 1 gives (1,
            // −2).
            var lenBetwPoints = DistanceBetwTwoPoint(point, intersectionPoint);
            var straightLineMirrored = StraightLineOffset(line, lenBetwPoints, directionUp);
            var resultPoint = TwoStraightLinesIntersection(normalToLine, straightLineMirrored);

            return resultPoint;
        }

        public static StraightLine LineByTwoPoints(PipePathPoint point1, PipePathPoint point2)
        {
            var line = new StraightLine();

            PipePathPoint lowPoint;
            PipePathPoint hightPoint;

            // The points are ordered by Y so the slope and intercept come from a fixed lowPoint.
            // Equal Z is tested first, so two identical points give a horizontal line.
            if (point1.Y > point2.Y)
            {
                lowPoint = point2;
                hightPoint = point1;
            }
            else
            {
                hightPoint = point2;
                lowPoint = point1;
            }

            if (lowPoint.Z.DoublesAreEqual(hightPoint.Z))
            {
                line.SetHorizontal();
                line.Faktor_b = lowPoint.Z;
            }
            else if (lowPoint.Y.DoublesAreEqual(hightPoint.Y))
            {
                line.SetVertical();
                line.Faktor_b = lowPoint.Y;
            }
            else
            {
                double deltaZ = lowPoint.Z - hightPoint.Z;
                double deltaY = lowPoint.Y - hightPoint.Y;
                // Example: (Y=0, Z=1) and (Y=2, Z=5) give slope (1 − 5)/(0 − 2) = 2 and Faktor_b =
                // 1 − 2·0 = 1.
                line.TangensAlfa = deltaZ / deltaY;
                line.Faktor_b = lowPoint.Z - line.TangensAlfa * lowPoint.Y;
            }

            return line;
        }

        public static StraightLine ParallLineThrPoint(PipePathPoint point, StraightLine initialLine)
        {
            var returnLine = new StraightLine();
            returnLine.Assign(initialLine);

            if (initialLine.Orientation == StraightLine.LineOrientation.Horizontal)
            {
                returnLine.Faktor_b = point.Z;
            }
            else if (initialLine.Orientation == StraightLine.LineOrientation.Vertical)
            {
                returnLine.Faktor_b = point.Y;
            }
            else if (initialLine.Orientation == StraightLine.LineOrientation.Angled)
            {
                // Keeps the slope and solves Z = k·Y + b for b at the given point.
                returnLine.Faktor_b = point.Z - returnLine.TangensAlfa * point.Y;
            }

            return returnLine;
        }

        /// <summary>
        /// Смещение прямой
        /// </summary>
        public static StraightLine StraightLineOffset(StraightLine initialLine, double distance, bool directionUp)
        {
            var returnLine = new StraightLine();
            returnLine.Assign(initialLine);
            // directionUp raises Faktor_b. For a vertical line that means moving toward larger Y.
            if (directionUp)
            {
                if (initialLine.Orientation == StraightLine.LineOrientation.Horizontal || initialLine.Orientation == StraightLine.LineOrientation.Vertical)
                {
                    returnLine.Faktor_b = initialLine.Faktor_b + distance;
                }
                else
                {
                    // d / sin(90° − atan k) equals d·√(1 + k²), the intercept change that gives a
                    // perpendicular distance d. Example: k = 1 and d = 1 shift Faktor_b by about
                    // 1.414.
                    returnLine.Faktor_b = initialLine.Faktor_b + (distance / Math.Sin(Utils.DegreeToRadians(90d) - Math.Atan(initialLine.TangensAlfa)));
                }
            }
            else
            {
                if (initialLine.Orientation == StraightLine.LineOrientation.Horizontal || initialLine.Orientation == StraightLine.LineOrientation.Vertical)
                {
                    returnLine.Faktor_b = initialLine.Faktor_b - distance;
                }
                else
                {
                    returnLine.Faktor_b = initialLine.Faktor_b - (distance / Math.Sin(Utils.DegreeToRadians(90d) - Math.Atan(initialLine.TangensAlfa)));
                }
            }

            return returnLine;
        }

        public static StraightLine LineNormalToLineThrPoint(StraightLine initialLine, PipePathPoint thrPoint)
        {
            var returnLine = new StraightLine();
            returnLine.Assign(initialLine);

            if (initialLine.Orientation == StraightLine.LineOrientation.Horizontal)
            {
                // The normal to a horizontal line is vertical through the point's Y, and the
                // normal to a vertical line is horizontal through its Z.
                returnLine.SetVertical();
                returnLine.Faktor_b = thrPoint.Y;
            }
            else if (initialLine.Orientation == StraightLine.LineOrientation.Vertical)
            {
                returnLine.SetHorizontal();
                returnLine.Faktor_b = thrPoint.Z;
            }
            else if (initialLine.Orientation == StraightLine.LineOrientation.Angled)
            {
                // Perpendicular slopes multiply to −1. Example: k = 2 gives −0.5, and through
                // (Y=2, Z=3) that makes Faktor_b = 3 + 1 = 4.
                returnLine.TangensAlfa = -1 / (initialLine.TangensAlfa);
                returnLine.Faktor_b = thrPoint.Z - returnLine.TangensAlfa * thrPoint.Y;
            }
            return returnLine;
        }

        public static StraightLine LineByPointAndAngle(PipePathPoint basePoint, double angleDeg)
        {
            // Only 0 and 180 (within DoublesAreEqual's tolerance) give a horizontal line, and only
            // 90 and 270 give a vertical one. Every other angle takes the angled branch through
            // basePoint.
            if (angleDeg.DoublesAreEqual(0d) || angleDeg.DoublesAreEqual(180d))
                return new StraightLine()
                {
                    Orientation = StraightLine.LineOrientation.Horizontal,
                    Faktor_b = basePoint.Z,
                    TangensAlfa = Math.Tan(angleDeg.DegreeToRadians())
                };
            else if (angleDeg.DoublesAreEqual(90d) || angleDeg.DoublesAreEqual(270d))
                return new StraightLine()
                {
                    Orientation = StraightLine.LineOrientation.Vertical,
                    Faktor_b = basePoint.Y,
                    TangensAlfa = Math.Tan(angleDeg.DegreeToRadians())
                };
            else
            {
                var basicLine = new StraightLine()
                {
                    Orientation = StraightLine.LineOrientation.Angled,
                    TangensAlfa = Math.Tan(angleDeg.DegreeToRadians())
                };
                return ParallLineThrPoint(basePoint, basicLine);
            }
        }

        /// <summary>
        /// Описанная окружность вокруг шлицевого соединения
        /// </summary>
        public static Circle SplineCircle(double diameter_D)
        {
            // The circle is centred at the origin, with radius half the given diameter; for
            // example, 20 gives a radius of 10.
            return new Circle()
            {
                Center =
                {
                    Y = 0d,
                    Z = 0d,
                },
                Radius = diameter_D / 2
            };
        }

        /// <summary>
        /// Пересечение окружности и прямой
        /// </summary>
        public static PipePathPoint CircleAndLineIntersection(Circle circle, StraightLine straightLine, bool positiveRoot = true)
        {
            var quadraticEquation = new QuadraticEquation();
            var intersectionPoint = new PipePathPoint();

            if (straightLine.Orientation == StraightLine.LineOrientation.Angled)
            {
                if (positiveRoot)
                {
                    // Substituting Z = kY + b into (Y − cy)² + (Z − cz)² = r² gives (1 + k²)Y² −
                    // 2(cy − kb + k·cz)Y + (cy² + b² − 2b·cz + cz² − r²) = 0. Example: an origin
                    // circle of radius 5 and Z = Y + 1 give Y² + Y − 12 = 0, so Y = 3 or −4, at
                    // points (3, 4) and (−4, −3).
                    quadraticEquation.Coeff_a = 1 + Math.Pow(straightLine.TangensAlfa, 2);
                    quadraticEquation.Coeff_b = -2 * (circle.Center.Y - straightLine.TangensAlfa * straightLine.Faktor_b + straightLine.TangensAlfa * circle.Center.Z);
                    quadraticEquation.Coeff_c = Math.Pow(circle.Center.Y, 2) + Math.Pow(straightLine.Faktor_b, 2) - (2 * straightLine.Faktor_b * circle.Center.Z) + Math.Pow(circle.Center.Z, 2) - Math.Pow(circle.Radius, 2);
                    intersectionPoint.Y = quadraticEquation.RootOne;
                    // Z is taken from the line at the root Y, so the point lies on both the line
                    // and the circle.
                    intersectionPoint.Z = straightLine.Ordinat_Z(intersectionPoint.Y);
                }
                else
                {
                    quadraticEquation.Coeff_a = 1 + Math.Pow(straightLine.TangensAlfa, 2);
                    quadraticEquation.Coeff_b = -2 * (circle.Center.Y - straightLine.TangensAlfa * straightLine.Faktor_b + straightLine.TangensAlfa * circle.Center.Z);
                    quadraticEquation.Coeff_c = Math.Pow(circle.Center.Y, 2) + Math.Pow(straightLine.Faktor_b, 2) - (2 * straightLine.Faktor_b * circle.Center.Z) + Math.Pow(circle.Center.Z, 2) - Math.Pow(circle.Radius, 2);
                    // positiveRoot only chooses between the quadratic's two roots, and only for
                    // angled lines.
                    intersectionPoint.Y = quadraticEquation.RootTwo;
                    intersectionPoint.Z = straightLine.Ordinat_Z(intersectionPoint.Y);
                }
            }
            else if (straightLine.Orientation == StraightLine.LineOrientation.Horizontal)
            {
                // For horizontal and vertical lines the fixed coordinate comes from Faktor_b and
                // the other from the circle, always with the positive-root flag, whatever
                // positiveRoot says.
                intersectionPoint.Z = straightLine.Faktor_b;
                intersectionPoint.Y = circle.Absciss_y(intersectionPoint.Z, true);
            }
            else if (straightLine.Orientation == StraightLine.LineOrientation.Vertical)
            {
                intersectionPoint.Y = straightLine.Faktor_b;
                intersectionPoint.Z = circle.Ordinat_z(intersectionPoint.Y, true);
            }

            return intersectionPoint;
        }

        /// <summary>
        /// The lines from the centre to each point are radii. Their normals at the points are
        /// tangents, and the tangents meet at the corner that the arc rounds. Example: centre (0,
        /// 0) with points (Y=0, Z=5) and (Y=5, Z=0) gives tangents Z = 5 and Y = 5, meeting at (5,
        /// 5).
        /// </summary>
        public static PipePathPoint RoundingArc(PipePathPoint circleCenter, PipePathPoint point1, PipePathPoint point2, double radius)
        {
            var line1 = LineByTwoPoints(point1, circleCenter);
            var line2 = LineByTwoPoints(point2, circleCenter);

            var normal1 = LineNormalToLineThrPoint(line1, point1);
            var normal2 = LineNormalToLineThrPoint(line2, point2);

            var intersection = TwoStraightLinesIntersection(normal1, normal2);
            // The returned corner point carries the arc radius in Rounding.
            intersection.Rounding = radius;
            return intersection;
        }

    }
}
