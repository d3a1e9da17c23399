/*
 * Models a circle in the Y–Z plane, with a center and a radius, where an angle is measured from +Y
 * toward +Z (Y = r·cos, Z = r·sin). Missing coordinates are found by building a QuadraticEquation
 * from the circle equation and picking one of its two roots. Other methods convert between angles,
 * arc lengths and points, or sample points along an arc. Points are classified as inside, on or
 * outside by comparing their distance from Center with Radius. PointByArcLength and
 * PointByArcAngle take a diameter argument and build their own circle through
 * TypicalGeometricTasks, so they use neither Radius nor Center.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Spline
{
    internal class Circle
    {
        public double Radius { get; set; }

        public PipePathPoint Center { get; set; } = new PipePathPoint();

        public Circle(double radius, PipePathPoint center)
        {
            this.Radius = radius;
            this.Center = center;
        }

        public Circle()
        {
        }

        /// <summary>
        /// Absciss by ordinat
        /// </summary>
        /// <param name="ordinat_z"></param>
        /// <returns></returns>
        public double Absciss_y(double ordinat_z, bool positiveRoot = true)
        {
            // Expands (y−cy)² + (z−cz)² = r² into y² − 2·cy·y + cy² + (z−cz)² − r² = 0. Its roots
            // are cy ± √(r² − (z−cz)²). With center (0,0), r = 5 and z = 3 the roots are ±4. If
            // |z−cz| > r, the discriminant is negative, both roots are NaN, and so is the result.
            var square = new QuadraticEquation();
            square.Coeff_a = 1;
            square.Coeff_b = -2 * this.Center.Y;
            square.Coeff_c = Math.Pow(this.Center.Y, 2) + Math.Pow(ordinat_z - this.Center.Z, 2) - Math.Pow(this.Radius, 2);

            var roots = new double[] { square.RootOne, square.RootTwo };

            // positiveRoot chooses the larger root, not a root with a positive sign. For a center
            // at y = 10, both roots can be positive.
            if (!positiveRoot)
            {
                return roots.Min();
            }
            else
            {
                return roots.Max();
            }
        }

        /// <summary>
        /// Ordinat by absciss
        /// </summary>
        /// <param name="absciss_y"></param>
        /// <returns></returns>
        public double Ordinat_z(double absciss_y, bool positiveRoot = true)
        {
            // Uses the same expansion as Absciss_y with the axes swapped, so z = cz ± √(r² −
            // (y−cy)²). The larger root is returned unless positiveRoot is false.
            var square = new QuadraticEquation();
            square.Coeff_a = 1;
            square.Coeff_b = -2 * this.Center.Z;
            square.Coeff_c = Math.Pow(this.Center.Z, 2) + Math.Pow(absciss_y - this.Center.Y, 2) - Math.Pow(this.Radius, 2);

            var roots = new double[] { square.RootOne, square.RootTwo };
            if (!positiveRoot)
            {
                return roots.Min();
            }
            else
            {
                return roots.Max();
            }
        }

        public double Length()
        {
            return (2 * Math.PI * this.Radius);
        }

        public double Area()
        {
            return Math.PI * Math.Pow(this.Radius, 2);
        }

        public double ArcLength(double centerAngle)
        {
            // centerAngle is in degrees. For r = 10 and 90°, the result is π·10/180·90 ≈ 15.708.
            return (Math.PI * this.Radius) / 180 * centerAngle;
        }

        public DoubleUnitParameter ArcAngle(double arcLength, double actualDiam)
        {
            // Takes a diameter rather than a radius and halves it. For arcLength = π and
            // actualDiam = 2, the result is 180°.
            return new DoubleUnitParameter((180 * arcLength) / (Math.PI * (actualDiam / 2)), StandardUnits.Angle.Degree);
        }

        /// <summary>
        /// Возвращает точку на окружности по координате Z
        /// </summary>
        /// <param name="zCoord"></param>
        /// <param name="positiveRoot"></param>
        /// <returns></returns>
        public PipePathPoint PointByZCoordinate(double zCoord, bool positiveRoot = true)
        {
            double absciss_y = this.Absciss_y(zCoord, positiveRoot);
            return new PipePathPoint()
            {
                X = 0,
                Y = absciss_y,
                Z = zCoord,
            };
        }

        public PipePathPoint PointByYCoordinate(double yCoord, bool positiveRoot = true)
        {
            double ordinat_z = this.Ordinat_z(yCoord, positiveRoot);
            return new PipePathPoint()
            {
                X = 0,
                Y = yCoord,
                Z = ordinat_z,
            };
        }

        public PipePathPoint PointByArcLength(double arcLength, double arcDiameter)
        {
            // The angle comes back in degrees, and PointByArcAngle converts it to radians because
            // angleInDeg defaults to true.
            double arcAngle = this.ArcAngle(arcLength, arcDiameter).In_deg();
            return PointByArcAngle(arcAngle, arcDiameter);
        }

        public PipePathPoint PointByArcAngle(double angleDeg, double arcDiameter, bool angleInDeg = true)
        {
            var Circle = TypicalGeometricTasks.SplineCircle(arcDiameter);
            if (angleInDeg)
            {
                angleDeg = Utils.DegreeToRadians(angleDeg);
            }

            // Builds a line through the origin (Faktor_b = 0) with slope tan(π/2 − angle) and
            // intersects it with a circle of the given diameter.
            var line = new StraightLine() { TangensAlfa = Math.Tan(Math.PI / 2 - angleDeg), Faktor_b = 0 };
            return TypicalGeometricTasks.CircleAndLineIntersection(Circle, line);
        }

        public PipePathPoint PointByAngle(double angleDeg, bool addRounding = true)
        {
            double realAngleRad = Utils.DegreeToRadians(angleDeg);
            double sin = Math.Sin(realAngleRad);
            double cos = Math.Cos(realAngleRad);

            // At 90° with the center at the origin and r = 2, this gives Z = 2 and Y ≈ 0, because
            // cos does not return exactly zero. Rounding carries the radius only when addRounding
            // is true.
            return new PipePathPoint()
            {
                Z = this.Radius * sin + this.Center.Z,
                Y = this.Radius * cos + this.Center.Y,
                X = this.Center.X,
                Rounding = addRounding ? this.Radius : 0,
            };
        }

        public double AngleDegByPoint(PipePathPoint point)
        {
            var centerPoint = new PipePathPoint()
            {
                Z = point.Z - this.Center.Z,
                Y = point.Y - this.Center.Y,
                X = point.X - this.Center.X,
            };
            // This is the full 3D distance, including X, so an offset in X lowers the ratio passed
            // to Asin. A point equal to Center gives 0/0, and the result is NaN.
            var hypothenuse = TypicalGeometricTasks.DistanceBetwTwoPoint(point, this.Center);
            double sectorStartAngle = 0;
            double sideOffset = Math.Abs(centerPoint.Z);
            // Quadrant bases follow a sequence with Y first. A point exactly on an axis other than
            // -Y falls through to base 0.
            if (centerPoint.Z > 0 && centerPoint.Y < 0)
            {
                sectorStartAngle = 90d;
                sideOffset = Math.Abs(centerPoint.Y);
            }
            else if (centerPoint.Z <= 0 && centerPoint.Y < 0)
            {
                sectorStartAngle = 180d;
            }
            else if (centerPoint.Z < 0 && centerPoint.Y > 0)
            {
                sectorStartAngle = 270d;
                sideOffset = Math.Abs(centerPoint.Y);
            }

            // Asin(|dz|/r) gives the angle from +Y inside the first and third quadrants. For the
            // second and fourth bases |dy| is used instead. Example: (y,z) = (-1, 1) gives 90 + 45 =
            // 135.
            return sectorStartAngle + Utils.RadiansToDegree(Math.Asin(sideOffset / hypothenuse));
        }

        public List<PipePathPoint> PointsOnCircleByAngles(double startAngleDeg, double endEngleDeg, int pointsNumber, bool isClockWise)
        {
            // Produces pointsNumber points starting at startAngleDeg, and the end angle itself is
            // never reached. Start 0, end 90 and 3 points give 0, 30 and 60. A clockwise direction
            // increases the angle. Zero points give an empty list.
            double increment = (Math.Abs(startAngleDeg - endEngleDeg) / pointsNumber);
            int direction = (isClockWise) ? 1 : -1;
            var res = new List<PipePathPoint>();

            for (int i= 0; i < pointsNumber; i++)
            {
                double angle = startAngleDeg + direction * i * increment;
                var point = PointByAngle(angle);
                res.Add(point);
            }
            return res;
        }

        internal bool IsPointWithinCircle(PipePathPoint point)
        {
            bool res = false;
            // The test is strict, so a point exactly at distance Radius is not counted as inside.
            if (TypicalGeometricTasks.DistanceBetwTwoPoint(point, this.Center) < this.Radius)
            {
                res = true;
            }

            return res;
        }
        internal bool IsPointOnCircle(PipePathPoint point ,int accuracyDigitNumber = 9)
        {
            bool res = false;
            // The default of 9 digits gives a tolerance of 1e-9 on the distance.
            double accuracyFactor = Math.Pow(10, -accuracyDigitNumber);
            if (Math.Abs(TypicalGeometricTasks.DistanceBetwTwoPoint(point, this.Center)  - this.Radius) < accuracyFactor)
            {
                res = true;
            }

            return res;
        }

        public PointOnCircleOption RelationToPoint(PipePathPoint point)
        {
            // The inside test runs first, so a point just inside Radius, even within the on-circle
            // tolerance, reports WithinCircle.
            if (IsPointWithinCircle(point))
            {
                return PointOnCircleOption.WithinCircle;
            }
            else if (IsPointOnCircle(point))
            {
                return PointOnCircleOption.OnCircle;
            }
            else
            {
                return PointOnCircleOption.OutsideCircle;
            }
        }
    }
}
