/*
 * Computes points and segments in the Y-Z plane for the tooth profile of an involute spline. The
 * flanks come from InvoluteCurve; the other helpers build the chamfers and roundings where a flank
 * meets the outer or inner diameter, the root fillets and the full-round bottoms. A segment is a
 * list of PipePathPoint, and a point's Rounding gives the radius used to round the path at that
 * point. PointMirror negates Y to produce the symmetric flank. The Find... searches return the
 * radius or diameter where the involute must end, and the center, tangent and arc helpers turn
 * such a radius into points, as GetSplineBottom does. The class keeps no state between calls.
 */
using System;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Класс описывает вычисление точек при построении эвольвенты и скругления зубьев 
    /// шлицевого эвольвентного вала
    /// </summary>
    class InvolutePointCalculation
    {
        /// <summary>
        /// Builds a four-point Arc segment through a groove: start, a point at the groove circle's
        /// lowest Z (center Z minus radius) level with start in Y, the mirror of that point, then
        /// end. Both inner points carry the groove radius as Rounding.
        /// </summary>
        public PipePathSegment ShaftHalfCircleInGroove(SerrationSplineGeometryObjects geomObjects, PipePathPoint startPoint, PipePathPoint endPoint)
        {
            PipePathSegment segmentHalfCircle = new PipePathSegment();
            PipePathPoint point1 = new PipePathPoint
            {               
                Z = geomObjects.ShaftHCircleGroove.Center.Z - geomObjects.ShaftHCircleGroove.Radius,
                Y = startPoint.Y,
                Rounding = geomObjects.ShaftHCircleGroove.Radius,
            };
            PipePathPoint point2 = new PipePathPoint();
            // Hand-made mirror of point1, with the same result PointMirror(point1) would give.
            point2.Y = -point1.Y;
            point2.Z = point1.Z;
            point2.X = point1.X;
            point2.Rounding = point1.Rounding;

            segmentHalfCircle.Points.Add(startPoint);
            segmentHalfCircle.Points.Add(point1);
            segmentHalfCircle.Points.Add(point2);
            segmentHalfCircle.Points.Add(endPoint);
            segmentHalfCircle.PipePath = SegmentPipePathType.Arc;

            return segmentHalfCircle;
        }
        /// <summary>
        /// Halves both diameters and delegates to InvoluteCurve.InvoluteSegment, passing the outer
        /// radius before the inner one and splineDegree after delta.
        /// </summary>
        public PipePathSegment InvoluteProfileRight(int  pointNumber, int splineDegree, double innerDiam, double outerDiam,
            double baseDiam, double module, double pressureAngleRad, double teethNumber, double delta, double involuteDeviation)
        {
            InvoluteCurve involuteCurve = new InvoluteCurve();

            return involuteCurve.InvoluteSegment(outerDiam / 2, innerDiam / 2, pointNumber, module, baseDiam,
                    pressureAngleRad, teethNumber, delta, splineDegree, involuteDeviation);
        }
        /// <summary>
        /// The line from the origin through start meets a line with tangent 0 and offset
        /// root.Radius, that is Z = root.Radius. That crossing gets Rounding Double.MaxValue and is
        /// mirrored, giving start, crossing, mirrored crossing, mirrored start.
        /// </summary>
        public PipePathSegment FullRoundBaseDiameterGreater(Circle root, PipePathPoint start)
        {
            PipePathSegment segment = new PipePathSegment();
            StraightLine lineStartToCenter = TypicalGeometricTasks.LineByTwoPoints(new PipePathPoint(), start);

            StraightLine lineX = new StraightLine();
            lineX.Faktor_b = root.Radius;
            lineX.SetHorizontal();

            PipePathPoint point = TypicalGeometricTasks.TwoStraightLinesIntersection(lineStartToCenter, lineX);
            point.Rounding = Double.MaxValue;
            segment.Points.Add(start);
            segment.Points.Add(point);
            segment.Points.Add(PointMirror(point));
            segment.Points.Add(PointMirror(start));
            return segment;

        }
        /// <summary>
        /// Mirrors every point and copies Degree and PipePath, then reverses the list. A segment
        /// running A to B therefore yields one running mirror(B) to mirror(A).
        /// </summary>
        public PipePathSegment SegmentMirror(PipePathSegment segment)
        {
            PipePathSegment newSegment = new PipePathSegment();
            foreach (PipePathPoint point in segment.Points)
            {
                newSegment.Points.Add(PointMirror(point));
            }
            newSegment.Degree = segment.Degree;
            newSegment.PipePath = segment.PipePath;
            newSegment.Points.Reverse();
            return newSegment;
        }
        /// <summary>
        /// Three-point Line segment from point to its mirror, with a corner from RoundingArc around
        /// the origin in between. The corner carries radius, so the bottom is rounded about the
        /// symmetry axis.
        /// </summary>
        public PipePathSegment GetSplineBottom(PipePathPoint point, double radius)
        {
            return new PipePathSegment()
            {
                Points = { point, RoundingArc(new PipePathPoint(),point, PointMirror(point), radius), PointMirror(point) },
                PipePath = SegmentPipePathType.Line,
            };
        }
        /// <summary>
        /// Finds the fillet center for the involute end radius and projects it onto the bottom
        /// circle along the line from bottom.Center, giving c. It then takes the tangent corner
        /// between the involute's last point and c. It returns the fillet (last point, corner with
        /// rounding, c) and the bottom from c to its mirror rounded with bottom.Radius.
        /// </summary>
        public (PipePathSegment, PipePathSegment) GetSplineBottom(PipePathPoint involuteLastPoint, Circle bottom,
            double involuteEndDiameter, double module, double baseDiam, double pressAngleRad, double teethNumber, double delta,
            double involuteDeviation, double rounding)
        {
            PipePathSegment segmentBottom = new PipePathSegment();
            PipePathSegment bottomMirror = new PipePathSegment();
            PipePathPoint roundingCenter = FindRoundingCenterInnerDiam(involuteEndDiameter / 2, rounding,
                    module, baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);

            PipePathPoint c = RoundingPointOnInnerDiam(roundingCenter, bottom, bottom.Center);
            PipePathPoint middle = RoundingArc(roundingCenter, involuteLastPoint, c, rounding);

            InvoluteRoundingPoint(involuteEndDiameter / 2, baseDiam, involuteLastPoint, bottom).Rounding = bottom.Radius;

            segmentBottom.Points.Add(involuteLastPoint);
            segmentBottom.Points.Add(middle);
            segmentBottom.Points.Add(c);

            bottomMirror = GetSplineBottom(c, bottom.Radius);
            return (segmentBottom, bottomMirror);
        }
        #region Chamfer 
        /// <summary>
        /// Walks along the outer circle in +Y from the involute point on it until the walked point
        /// lies on a circle of radius chamferLength centered at that involute point. This finds the
        /// chamfer's end on the outer diameter.
        /// </summary>
        public PipePathPoint ChamferOnOuterDiam(double chamferLength, Circle outerDiamCircle, double module, double baseDiam,
            double pressAngleRad, double teethNumber, double delta, double invDeviation)
        {
            PipePathPoint chamferCenter = InvoluteCurve.SingleInvolutePoint(outerDiamCircle.Radius, module, baseDiam,
                   pressAngleRad, teethNumber, delta, invDeviation);

            Circle chamferCircleCalculat = new Circle()
            {
                Center = chamferCenter,
                Radius = chamferLength,
            };
            PipePathPoint chamferPointCalculat = new PipePathPoint()
            {
                Rounding = chamferCenter.Rounding,
                X = chamferCenter.X,
                Y = chamferCenter.Y,
                Z = chamferCenter.Z
            };
            int i = 0;// счетчик
            // The first step equals the whole chamfer length, and each overshoot divides it by
            // ten.
            double delYChamferPoint = 1 * chamferLength;
            // Invariant: the walked point stays inside the chamfer circle. A step that leaves the
            // circle is undone and shrunk tenfold, so the distance closes on chamferLength from
            // inside. Example with chamferLength 0.5: try +0.5; if outside, undo and try +0.05
            // repeatedly, then +0.005, and so on.
            while (!chamferCircleCalculat.IsPointOnCircle(chamferPointCalculat, 9))
            {
                double sensor = delYChamferPoint;
                chamferPointCalculat.Y += sensor;
                chamferPointCalculat.Z = outerDiamCircle.Ordinat_z(chamferPointCalculat.Y, true);
                if (!chamferCircleCalculat.IsPointWithinCircle(chamferPointCalculat))
                {
                    chamferPointCalculat.Y -= sensor;
                    chamferPointCalculat.Z = outerDiamCircle.Ordinat_z(chamferPointCalculat.Y, true);
                    delYChamferPoint /= 10;
                    i = 0;
                }
                i++;
            }
            return chamferPointCalculat;
        }
        /// <summary>
        /// Same walk as ChamferOnInnerDiam's outer twin, but along the inner circle in −Y and with
        /// steps that grow within each refinement level.
        /// </summary>
        public PipePathPoint ChamferOnInnerDiam(double chamferLength,
    Circle innerDiamCircle, double module, double baseDiam, double pressAngleRad, double teethNumber,
    double delta, double invDeviation)
        {
            PipePathPoint chamferCenter = InvoluteCurve.SingleInvolutePoint(innerDiamCircle.Radius,
                module, baseDiam, pressAngleRad, teethNumber, delta, invDeviation);

            Circle chamferCircleCalculat = new Circle()
            {
                Center = chamferCenter,
                Radius = chamferLength,
            };
            PipePathPoint chamferPointCalculat = new PipePathPoint()
            {
                Rounding = chamferCenter.Rounding,
                X = chamferCenter.X,
                Y = chamferCenter.Y,
                Z = chamferCenter.Z
            };
            int i = 0;// счетчик
            double delYChamferPoint = 0.1 * chamferLength;
            while (!chamferCircleCalculat.IsPointOnCircle(chamferPointCalculat, 9))
            {
                // Step is delY times i. With chamferLength 1 the steps are 0, 0.1, 0.2, 0.3, so
                // the cumulative shifts are 0, 0.1, 0.3, 0.6. On overshoot the last step is
                // undone, delY becomes 0.01 and i restarts.
                double sensor = delYChamferPoint * i;
                chamferPointCalculat.Y -= sensor;
                chamferPointCalculat.Z = innerDiamCircle.Ordinat_z(chamferPointCalculat.Y, true);
                if (!chamferCircleCalculat.IsPointWithinCircle(chamferPointCalculat))
                {
                    chamferPointCalculat.Y += sensor;
                    chamferPointCalculat.Z = innerDiamCircle.Ordinat_z(chamferPointCalculat.Y, true);
                    delYChamferPoint /= 10;
                    i = 0;
                }
                i++;
            }
            return chamferPointCalculat;
        }
        /// <summary>
        /// Returns the corner where the lines normal to the center-point radii through point1 and
        /// point2 cross, meaning the tangents of the circle at both points, tagged with radius.
        /// Example with center at the origin, point1 (Y 3, Z 4) and point2 (Y −3, Z 4): the
        /// tangents are Z = −0.75Y + 6.25 and Z = 0.75Y + 6.25, which meet at (0, 6.25).
        /// </summary>
        public PipePathPoint RoundingArc(PipePathPoint circleCenter, PipePathPoint point1, PipePathPoint point2,
           double radius)
        {
            StraightLine lineTip1Middle = TypicalGeometricTasks.LineByTwoPoints(point1, circleCenter);
            StraightLine lineBottom1Middle = TypicalGeometricTasks.LineByTwoPoints(point2, circleCenter);

            StraightLine normalLine1 = TypicalGeometricTasks.LineNormalToLineThrPoint(lineTip1Middle, point1);
            StraightLine normalLine2 = TypicalGeometricTasks.LineNormalToLineThrPoint(lineBottom1Middle, point2);

            PipePathPoint middlePoint = TypicalGeometricTasks.TwoStraightLinesIntersection(normalLine1, normalLine2);
            // The intersection helper can return null, and that null is passed to the caller
            // without a Rounding.
            if (middlePoint != null)
            {
                middlePoint.Rounding = radius;
            }
            return middlePoint;
        }
        /// <summary>
        /// Closes the profile with straight lines: start, then a point at startPoint.Y and Z equal
        /// to inner radius plus cutter radius, then its mirror, then end. Example: innerDiam 20 and
        /// cutterDiam 6 put both corners at Z 13.
        /// </summary>
        public PipePathSegment AdditionalClosingSegment(PipePathPoint startPoint, PipePathPoint endPoint, double innerDiam, double cutterDiam)
        {
            PipePathSegment segment = new PipePathSegment();
            PipePathPoint point1 = new PipePathPoint();
            PipePathPoint point2 = new PipePathPoint();
            point1.Y = 0;
            point1.Z = (innerDiam / 2) + (cutterDiam / 2);
            point2.Z = (innerDiam / 2) + (cutterDiam / 2);
            point2.Y = startPoint.Y;
            PipePathPoint point3 = PointMirror(point2);
            
            segment.Points.Add(startPoint);
            segment.Points.Add(point2);
            segment.Points.Add(point3);
            segment.Points.Add(endPoint);
            segment.PipePath = SegmentPipePathType.Line;

            return segment;
        }
        /// <summary>
        /// Lowers the radius from outerDiam/2, recomputing the involute point each time, until that
        /// point lies chamferLength from the involute point on the outer diameter. It returns that
        /// radius, or null.
        /// </summary>
        public double? FindInvoluteRadiusForChamferOuterDiam(double baseDiam, double chamferLength, double outerDiam, double module,
            double pressAngleRad, double teethNumber, double delta, double involuteDeviation)
        {
            int i = 1; //счетчик
            double actualRadius = outerDiam / 2; //вычисляемый радиус эвольвенты
            PipePathPoint involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                pressAngleRad, teethNumber, delta, involuteDeviation);////найденная точка на эвольвенте;
            Circle chamferCircle = new Circle()
            {
                Center = involutePoint,
                Radius = chamferLength
            };
            double delYInvPoint = 0.1 * chamferLength;
            while (!chamferCircle.IsPointOnCircle(involutePoint, 9))
            {
                // i counts steps since the last refinement, so the 1000 limit caps one run of
                // growing steps, not the total number of passes. NaN in any coordinate also ends
                // the search with null.
                if (Double.IsNaN(involutePoint.X) || Double.IsNaN(involutePoint.Y) || Double.IsNaN(involutePoint.Z) || Double.IsNaN(involutePoint.Rounding) || i > 1000)
                {
                    return null;
                }
                double sensor = i * delYInvPoint;
                actualRadius -= sensor;
                involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                pressAngleRad, teethNumber, delta, involuteDeviation);
                // A step is undone and refined when it leaves the chamfer circle, gives a negative
                // radius, or goes below the base radius, where the involute does not exist.
                if (!chamferCircle.IsPointWithinCircle(involutePoint) || (actualRadius < 0) || (actualRadius < baseDiam / 2))
                {
                    actualRadius += sensor;
                    involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                        pressAngleRad, teethNumber, delta, involuteDeviation);
                    delYInvPoint /= 10;
                    i = 0;
                }
                i++;
            }
            return actualRadius;
        }
        /// <summary>
        /// Raises the involute radius from the inner diameter until the point lies chamferLength
        /// from the start point. The end diameter goes in InvoluteEndDiameter, and RootValue
        /// defaults to chamferLength. It returns null when the search fails.
        /// </summary>
        public UpdatedInvoluteDimensions FindInvoluteRadiusForChamferInnerDiam(double baseDiam, double chamferLength,
            double innerDiam, double module, double pressAngleRad, double teethNumber, double delta, double involuteDeviation, bool isForHub = false)
        {
            int i = 1; //счетчик
            UpdatedInvoluteDimensions updatedInvoluteDimensions = new UpdatedInvoluteDimensions();
            updatedInvoluteDimensions.RootValue = chamferLength;

            double diffRadii = innerDiam - baseDiam;
            double actualRadius = innerDiam / 2; //вычисляемый радиус эвольвенты

            // Hub case with innerDiam no larger than baseDiam. When the radial gap exceeds the
            // chamfer, the flank ends at the base diameter and the gap becomes RootValue. Example:
            // inner 18, base 20, chamfer 0.5 gives a gap of 1, so the end diameter is 20 and
            // RootValue is 1. Otherwise the search starts at the base radius.
            if (isForHub && diffRadii <= 0 && Math.Abs(diffRadii / 2) > chamferLength)
            {
                updatedInvoluteDimensions.InvoluteEndDiameter = baseDiam;
                updatedInvoluteDimensions.RootValue = Math.Abs(diffRadii / 2);
                return updatedInvoluteDimensions;
            } else if (isForHub && diffRadii <= 0 && Math.Abs(diffRadii / 2) <= chamferLength)
            {
                actualRadius = baseDiam / 2;
            }

            PipePathPoint involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                pressAngleRad, teethNumber, delta, involuteDeviation);////найденная точка на эвольвенте;
            Circle chamferCircle = new Circle()
            {
                Center = involutePoint,
                Radius = chamferLength
            };
            double delYInvPoint = 0.1 * chamferLength;
            while (!chamferCircle.IsPointOnCircle(involutePoint, 9))
            {
                if (Double.IsNaN(involutePoint.X) || Double.IsNaN(involutePoint.Y) || Double.IsNaN(involutePoint.Z) || Double.IsNaN(involutePoint.Rounding) || i > 1000)
                {
                    return null;
                }
                double sensor = i * delYInvPoint;
                actualRadius += sensor;
                involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                    pressAngleRad, teethNumber, delta, involuteDeviation);
                if (!chamferCircle.IsPointWithinCircle(involutePoint))
                {
                    actualRadius -= sensor;
                    involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                    pressAngleRad, teethNumber, delta, involuteDeviation);
                    delYInvPoint /= 10;
                    i = 0;
                }
                i++;
            }
            updatedInvoluteDimensions.InvoluteEndDiameter = actualRadius * 2;
            return updatedInvoluteDimensions;
        }
        #endregion Chamfer
        #region Rounding
        /// <summary>
        /// The fillet center must lie on a circle of radius outer radius minus rounding, for
        /// example 14 for outerDiam 30 and rounding 1. The search lowers the involute radius until
        /// the center returned by FindRoundingCenterOuterDiam lands on that circle, then returns
        /// the radius.
        /// </summary>
        public double? FindInvoluteRadiusForRoundingOuterDiam(double rounding, double outerDiam, double module, double baseDiam,
            double pressAngleRad, double teethNumber, double delta, double involuteDeviation)
        {
            int i = 0; //счетчик
            double actualRadius = outerDiam / 2; //вычисляемый радиус эвольвенты
            double circleRadius = (outerDiam - 2 * rounding) / 2;
            Circle tiRounding = TypicalGeometricTasks.SplineCircle(2 * circleRadius);
            double sensorSearch = actualRadius;
            PipePathPoint roundingCenter = FindRoundingCenterOuterDiam(sensorSearch, rounding, module,
                baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);
            double delYInvPoint = 0.1 * rounding;
            while (!tiRounding.IsPointOnCircle(roundingCenter, 9))
            {
                if (Double.IsNaN(roundingCenter.X) || Double.IsNaN(roundingCenter.Y) || Double.IsNaN(roundingCenter.Z) || Double.IsNaN(roundingCenter.Rounding) || i > 1000)
                {
                    return null;
                }
                // i starts at 0, so the first pass moves nothing and only retests the initial
                // center.
                double sensor = delYInvPoint * i;
                sensorSearch -= sensor;
                roundingCenter = FindRoundingCenterOuterDiam(sensorSearch, rounding, module,
                   baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);
                // Falling inside the center circle, or reaching a non-positive radius, counts as
                // overshoot: the step is undone and shrunk tenfold.
                if (tiRounding.IsPointWithinCircle(roundingCenter) || sensorSearch <= 0)
                {
                    sensorSearch += sensor;
                    roundingCenter = FindRoundingCenterOuterDiam(sensorSearch, rounding, module,
                      baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);
                    delYInvPoint /= 10;
                    i = 0;
                }
                i++;
            }
            return sensorSearch;
        }
        /// <summary>
        /// Inner-diameter rounding. In the hub case with innerDiam up to baseDiam, the flank ends
        /// at the base diameter and the bottom is flagged full-round, with RootValue the larger of
        /// rounding and the gap. Otherwise it raises the radius until the fillet center lies on the
        /// circle of radius inner radius plus rounding, for example 11 for innerDiam 20 and
        /// rounding 1.
        /// </summary>
        public UpdatedInvoluteDimensions FindInvoluteRadiusForRoundingInnerDiam(double rounding, double innerDiam, double module, double baseDiam,
            double pressAngleRad, double teethNumber, double delta, double involuteDeviation, bool isForHub = false)
        {
            int i = 0; //счетчик
            UpdatedInvoluteDimensions updatedInvoluteDimensions = new UpdatedInvoluteDimensions();
            updatedInvoluteDimensions.RootValue = rounding;

            double diffRadii = innerDiam - baseDiam;
            double actualRadius = innerDiam / 2; //вычисляемый радиус эвольвенты
            
            if (isForHub && diffRadii <= 0)
            {
                updatedInvoluteDimensions.InvoluteEndDiameter = baseDiam;
                updatedInvoluteDimensions.IsFullRound = true;
                if (Math.Abs(diffRadii / 2) > rounding)
                {
                    updatedInvoluteDimensions.RootValue = Math.Abs(diffRadii / 2);
                }
                return updatedInvoluteDimensions;
            }

            double circleRadius = (innerDiam + 2 * rounding) / 2;
            Circle toolCircle = TypicalGeometricTasks.SplineCircle(2 * circleRadius);
            double sensorSearch = actualRadius;

            // This first center is taken at circleRadius. The loop's first pass, with step 0,
            // replaces it with the center at the inner radius.
            PipePathPoint roundingCenter = FindRoundingCenterInnerDiam(circleRadius, rounding, module,
                    baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);
            double delYInvPoint = 0.1 * rounding;
            while (!toolCircle.IsPointOnCircle(roundingCenter, 9))
            {
                if (Double.IsNaN(roundingCenter.X) || Double.IsNaN(roundingCenter.Y) || Double.IsNaN(roundingCenter.Z) || Double.IsNaN(roundingCenter.Rounding) || i > 1000)
                {
                    return null;
                }
                double sensor = delYInvPoint * i;
                sensorSearch += sensor;
                roundingCenter = FindRoundingCenterInnerDiam(sensorSearch, rounding, module,
                   baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);
                // A center outside the target circle, or a search radius beyond that circle's
                // radius, is treated as overshoot.
                if (!toolCircle.IsPointWithinCircle(roundingCenter) || (sensorSearch > circleRadius))
                {
                    sensorSearch -= sensor;
                    roundingCenter = FindRoundingCenterInnerDiam(sensorSearch, rounding, module,
                      baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);
                    delYInvPoint /= 10;
                    i = 0;
                }
                i++;
            }
            // The result is a diameter, twice the found radius.
            updatedInvoluteDimensions.InvoluteEndDiameter = sensorSearch * 2;
            return updatedInvoluteDimensions;
        }
        /// <summary>
        /// Same outward chamfer search as the non-hub branch of
        /// FindInvoluteRadiusForChamferInnerDiam, with no base-diameter shortcut. It returns the
        /// radius itself, or null.
        /// </summary>
        public double? FindInvoluteRadiusForChamferInnerDiamHub(double baseDiam, double chamferLength,
            double innerDiam, double module, double pressAngleRad, double teethNumber, double delta, double involuteDeviation)
        {
            int i = 1; //счетчик
            double actualRadius = innerDiam / 2; //вычисляемый радиус эвольвенты
            PipePathPoint involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                pressAngleRad, teethNumber, delta, involuteDeviation);////найденная точка на эвольвенте;
            Circle chamferCircle = new Circle()
            {
                Center = involutePoint,
                Radius = chamferLength
            };
            double delYInvPoint = 0.1 * chamferLength;
            while (!chamferCircle.IsPointOnCircle(involutePoint, 9))
            {
                if (Double.IsNaN(involutePoint.X) || Double.IsNaN(involutePoint.Y) || Double.IsNaN(involutePoint.Z) || Double.IsNaN(involutePoint.Rounding) || i > 1000)
                {
                    return null;
                }
                double sensor = i * delYInvPoint;
                actualRadius += sensor;
                involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                    pressAngleRad, teethNumber, delta, involuteDeviation);
                if (!chamferCircle.IsPointWithinCircle(involutePoint))
                {
                    actualRadius -= sensor;
                    involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                    pressAngleRad, teethNumber, delta, involuteDeviation);
                    delYInvPoint /= 10;
                    i = 0;
                }
                i++;
            }
            return actualRadius;
        }
        /// <summary>
        /// Same outward rounding search as FindInvoluteRadiusForRoundingInnerDiam, with no hub
        /// shortcut. It returns a radius rather than a diameter, or null.
        /// </summary>
        public double? FindInvoluteRadiusForRoundingInnerDiamHub(double rounding, double innerDiam, double module, double baseDiam,
            double pressAngleRad, double teethNumber, double delta, double involuteDeviation)
        {
            int i = 0; //счетчик
            double actualRadius = innerDiam / 2; //вычисляемый радиус эвольвенты
            double circleRadius = (innerDiam + 2 * rounding) / 2;
            Circle toolCircle = TypicalGeometricTasks.SplineCircle(2 * circleRadius);
            double sensorSearch = actualRadius;
            PipePathPoint roundingCenter = FindRoundingCenterInnerDiam(sensorSearch, rounding, module,
                    baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);
            double delYInvPoint = 0.1 * rounding;
            while (!toolCircle.IsPointOnCircle(roundingCenter, 9))
            {
                if (Double.IsNaN(roundingCenter.X) || Double.IsNaN(roundingCenter.Y) || Double.IsNaN(roundingCenter.Z) || Double.IsNaN(roundingCenter.Rounding) || i > 1000)
                {
                    return null;
                }
                double sensor = delYInvPoint * i;
                sensorSearch += sensor;
                roundingCenter = FindRoundingCenterInnerDiam(sensorSearch, rounding, module,
                   baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);
                if (!toolCircle.IsPointWithinCircle(roundingCenter) || (sensorSearch > circleRadius))
                {
                    sensorSearch -= sensor;
                    roundingCenter = FindRoundingCenterInnerDiam(sensorSearch, rounding, module,
                      baseDiam, pressAngleRad, teethNumber, delta, involuteDeviation);
                    delYInvPoint /= 10;
                    i = 0;
                }
                i++;
            }
            return sensorSearch;
        }
        /// <summary>
        /// A fillet touches the circle on the line of centers, so the contact point is where the
        /// line from zeroPoint through the rounding center cuts outerDiam.
        /// </summary>
        public PipePathPoint RoundingPointOnOuterDiam(PipePathPoint roundingCenter, Circle outerDiam, PipePathPoint zeroPoint)
        {
            StraightLine lineHelp = TypicalGeometricTasks.LineByTwoPoints(zeroPoint, roundingCenter);

            return TypicalGeometricTasks.CircleAndLineIntersection(outerDiam, lineHelp, true);
        }
        /// <summary>
        /// Inner-diameter counterpart: the contact point lies where the line of centers from
        /// zeroPoint cuts innerDiam.
        /// </summary>
        public PipePathPoint RoundingPointOnInnerDiam(PipePathPoint roundingCenter, Circle innerDiam, PipePathPoint zeroPoint)
        {
            StraightLine lineHelp = TypicalGeometricTasks.LineByTwoPoints(zeroPoint, roundingCenter);

            return TypicalGeometricTasks.CircleAndLineIntersection(innerDiam, lineHelp, true);
        }
        /// <summary>
        /// Takes the flank point at actualRadius, its tangent and its normal. Offsetting the
        /// tangent by rounding to one side and crossing it with the normal gives the point rounding
        /// away from the flank along the normal, which is the center of a fillet tangent there.
        /// </summary>
        public PipePathPoint FindRoundingCenterOuterDiam(double actualRadius, double rounding, double module, double baseDiam,
            double pressAngleRad, double teethNumber, double delta, double involuteDeviation)
        {
            PipePathPoint involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                pressAngleRad, teethNumber, delta, involuteDeviation);////найденная точка на эвольвенте;

            StraightLine involuteTangentLine = InvoluteTangentLine(actualRadius, baseDiam, involutePoint);//касательная к эвольвенте в точке Involute Point;
            StraightLine involuteNormalLine = TypicalGeometricTasks.LineNormalToLineThrPoint(involuteTangentLine, involutePoint);

            StraightLine parallelNormalLine = TypicalGeometricTasks.StraightLineOffset(involuteTangentLine, rounding, false);

            return TypicalGeometricTasks.TwoStraightLinesIntersection(involuteNormalLine, parallelNormalLine);
        }
        public PipePathPoint FindRoundingCenterInnerDiam(double actualRadius, double rounding, double module, double baseDiam,
            double pressAngleRad, double teethNumber, double delta, double involuteDeviation)
        {
            PipePathPoint involutePoint = InvoluteCurve.SingleInvolutePoint(actualRadius, module, baseDiam,
                pressAngleRad, teethNumber, delta, involuteDeviation);////найденная точка на эвольвенте;

            StraightLine involuteTangentLine = InvoluteTangentLine(actualRadius, baseDiam, involutePoint);//касательная к эвольвенте в точке Involute Point;
            StraightLine involuteNormalLine = TypicalGeometricTasks.LineNormalToLineThrPoint(involuteTangentLine, involutePoint);

            // Offsets to the opposite side from the outer-diameter version, which places the
            // center on the root side of the flank.
            StraightLine parallelNormalLine = TypicalGeometricTasks.StraightLineOffset(involuteTangentLine, rounding, true);

            return TypicalGeometricTasks.TwoStraightLinesIntersection(involuteNormalLine, parallelNormalLine);
        }
        /// <summary>
        /// Tangent to the involute at point, where α is the pressure angle at actualRadius. The
        /// slope is tan(90° − α − inv α), and the offset comes from point's Z and Y. Orientation
        /// keeps its default, Angled, unless a flag below changes it.
        /// </summary>
        public StraightLine InvoluteTangentLine(double actualRadius, double baseDiam, PipePathPoint point)
        {
            double alfaInvute = InvoluteCurve.InvoluteFindAngleAlfaByRadiusRad(actualRadius, baseDiam);

            StraightLine lineResult = new StraightLine();

            lineResult.TangensAlfa = Math.Tan(Utils.DegreeToRadians(90) - alfaInvute - InvoluteCurve.Involute(alfaInvute, false));
            lineResult.Faktor_b = lineResult.Factor_b(lineResult.TangensAlfa, point.Z, point.Y);

            //Очень странные условия, но без них построения выдает ошибку из-за rad (deg) Math.Tan(90)
            if (Utils.DoublesAreEqual(alfaInvute, 90.0, 1e-05))
            {
                lineResult.SetVertical();
            }
            // With α within 1e-05 of 0, as at the base circle, the line is flagged Horizontal.
            // InvoluteRoundingPoint branches on this flag.
            if (Utils.DoublesAreEqual(alfaInvute, 0.0, 1e-05))
            {
                lineResult.SetHorizontal();
            }

            return lineResult;
        }
        /// <summary>
        /// At the base radius it projects point radially onto the bottom circle. Otherwise it
        /// intersects the flank tangent with that circle, except that a tangent flagged Horizontal
        /// returns a copy of point.
        /// </summary>
        public PipePathPoint InvoluteRoundingPoint(double actualRadius, double baseDiam, PipePathPoint point, Circle shaftToothBottom)
        {
            if (Utils.DoublesAreEqual(actualRadius, baseDiam / 2))
            {
                StraightLine lineHelp = TypicalGeometricTasks.LineByTwoPoints(new PipePathPoint(), point);
                return TypicalGeometricTasks.CircleAndLineIntersection(shaftToothBottom, lineHelp, true);
            }

            StraightLine involuteTangentLine = InvoluteTangentLine(actualRadius, baseDiam, point);
            if (involuteTangentLine.Orientation == StraightLine.LineOrientation.Horizontal)
            {
                return point.Copy();
            }
            else
            {
                return TypicalGeometricTasks.CircleAndLineIntersection(shaftToothBottom, involuteTangentLine, true);
            }
        }
        /// <summary>
        /// Same tangent, with the radius taken as point's distance from the origin instead of being
        /// passed in.
        /// </summary>
        public StraightLine InvoluteTangentLine(double baseDiam, PipePathPoint point)
        {
            double alfaInvute = InvoluteCurve.InvoluteFindAngleAlfaByRadiusRad(TypicalGeometricTasks.DistanceBetwTwoPoint(new PipePathPoint(0, 0, 0), point), baseDiam);

            StraightLine lineResult = new StraightLine();

            lineResult.TangensAlfa = Math.Tan(Utils.DegreeToRadians(90) - alfaInvute - InvoluteCurve.Involute(alfaInvute, false));
            lineResult.Faktor_b = lineResult.Factor_b(lineResult.TangensAlfa, point.Z, point.Y);

            //Очень странные условия, но без них построения выдает ошибку из-за rad (deg) Math.Tan(90)
            if (Utils.DoublesAreEqual(alfaInvute, 90.0, 1e-05))
            {
                lineResult.SetVertical();
            }
            if (Utils.DoublesAreEqual(alfaInvute, 0.0, 1e-05))
            {
                lineResult.SetHorizontal();
            }

            return lineResult;
        }
        /// <summary>
        /// Where the line through point1 and point2 crosses the Z axis (Y = 0), tagged with
        /// rounding.
        /// </summary>
        public PipePathPoint InvoluteBootomFullRound(PipePathPoint point1, PipePathPoint point2, double rounding)
        {
            StraightLine line = TypicalGeometricTasks.LineByTwoPoints(point1, point2);
            PipePathPoint point = line.PointOnLineByY(0);
            point.Rounding = rounding;
            return point;

        }
        /// <summary>
        /// Example: fillet start 12.3 and root 12 give about 0.3. A start below the root gives 0.1
        /// instead of a negative radius, while an exact 0 is kept.
        /// </summary>
        public double FullRoundingCalc(double filletStartRadius, double shaftRootRadius)
        {
            double rounding = filletStartRadius - shaftRootRadius;
            if (rounding < 0)
                rounding = 0.1;
            return rounding;
        }
        
        /// <summary>
        /// Extends the tangent at the involute's last point to the symmetry axis. That crossing,
        /// rounded with roundRadius, is the only corner between the flank end and its mirror.
        /// </summary>
        public PipePathSegment InvoluteFullRoundBottom(PipePathPoint involuteLastPoint, double invBaseDiam, double bottomStartRadius, double roundRadius)
        {
            PipePathSegment segment = new PipePathSegment();
            StraightLine tangent = InvoluteTangentLine(bottomStartRadius, invBaseDiam, involuteLastPoint);
            PipePathPoint startBottom = tangent.PointOnLineByY(0);
            startBottom.Rounding = roundRadius;
            segment.Points.Add(involuteLastPoint);
            segment.Points.Add(startBottom);
            segment.Points.Add(PointMirror(involuteLastPoint));

            return segment;
     

        }
        /// <summary>
        /// Like InvoluteFullRoundBottom, but the corner radius is the distance from invPoint to the
        /// point where the flank normal crosses Y = 0. That is the radius of a circle centered on
        /// the axis and tangent to the flank at invPoint.
        /// </summary>
        public PipePathSegment FullRoundingShaft(PipePathPoint invPoint, double baseDiam, double filletStartRadius)
        {
            PipePathSegment segment = new PipePathSegment();
            StraightLine tangent = InvoluteTangentLine(filletStartRadius, baseDiam, invPoint);
            Circle circle = new Circle();
            StraightLine lineHelp = TypicalGeometricTasks.LineNormalToLineThrPoint(tangent, invPoint);
            circle.Center = lineHelp.PointOnLineByY(0);
            PipePathPoint start = tangent.PointOnLineByY(0);
            start.Rounding = TypicalGeometricTasks.DistanceBetwTwoPoint(invPoint, circle.Center);
            segment.Points.Add(invPoint);
            segment.Points.Add(start);
            segment.Points.Add(PointMirror(invPoint));
            return segment;
             

        }
        
        /// <summary>
        /// Builds the same axis-centered circle, turns it into an ElypseCurve, and reduces
        /// VerticalThick by twice deltaZ. It then returns 10 points between two angles taken from
        /// the tangent slope.
        /// </summary>
        public PipePathSegment FullRoundingShaft1(PipePathPoint invPoint, double baseDiam, double filletStartRadius, double shaftRootDiam)
        {
            StraightLine tangent = InvoluteTangentLine(filletStartRadius, baseDiam, invPoint);
            Circle circle = new Circle();
            StraightLine lineHelp = TypicalGeometricTasks.LineNormalToLineThrPoint(tangent, invPoint);
            circle.Center = lineHelp.PointOnLineByY(0);
            circle.Radius = TypicalGeometricTasks.DistanceBetwTwoPoint(invPoint, circle.Center);
            ElypseCurve elypse = new ElypseCurve();

            elypse.AssignCirce(circle);

            // Gap between the circle's lowest Z and the root radius. Example: center Z 12, radius
            // 1.5 and root diameter 20 give 12 − 1.5 − 10 = 0.5.
            double deltaZ = circle.Center.Z - circle.Radius - (shaftRootDiam/2);

            elypse.VerticalThick -= deltaZ * 2;

            // Example: a tangent slope of 1 gives atan π/4, so angleStart is 7π/4 and angleEnd is
            // 5π/4.
            double angleStart = 2 * Math.PI - Math.Atan(tangent.TangensAlfa);

            double angleEnd = Math.PI + Math.Atan(tangent.TangensAlfa);

            PipePathPoint tangentPoint = elypse.PointOnElypseByAngle(angleStart, elypse);
            double lengh = TypicalGeometricTasks.DistanceBetwTwoPoint(invPoint, tangentPoint);
            // Raises the ellipse center by the distance between invPoint and the ellipse point at
            // angleStart. The distance is always positive, so the shift is always upward in Z.
            elypse.Center.Z += lengh;
            return elypse.FindElypsePoints(angleEnd, angleStart, elypse, 10);
            

        }
        /// <summary>
        /// The fillet center lies where the flank normal at invPoint crosses toothAxis, and its
        /// radius is the distance to invPoint. firstPoint is where toothAxis meets an
        /// origin-centered circle of radius center distance plus fillet radius. This call also
        /// changes HubGeomObj by passing it that radius.
        /// </summary>
        public PipePathSegment FullRoundingHub(PipePathPoint invPoint, double baseDiam, double filletStartRadius, StraightLine toothAxis
            , InvoluteSplineGeometryObjects HubGeomObj)
        {
            Circle circle = new Circle();
            StraightLine lineHelp = TypicalGeometricTasks.LineNormalToLineThrPoint(InvoluteTangentLine(filletStartRadius, baseDiam, invPoint), invPoint);
            circle.Center = TypicalGeometricTasks.TwoStraightLinesIntersection(toothAxis, lineHelp);
            double d = TypicalGeometricTasks.DistanceBetwTwoPoint(invPoint, circle.Center);
            circle.Radius = d;
            double centerDistance = TypicalGeometricTasks.DistanceBetwTwoPoint(new PipePathPoint(0, 0, 0), circle.Center);
            PipePathPoint firstPoint = TypicalGeometricTasks.CircleAndLineIntersection(TypicalGeometricTasks.SplineCircle((centerDistance+circle.Radius)*2), toothAxis, true);
            PipePathPoint middlePoint = RoundingArc(circle.Center, firstPoint, invPoint, circle.Radius);
            PipePathSegment segment = new PipePathSegment();
            HubGeomObj.SetRadiusForPrototype(centerDistance+circle.Radius);
            segment.Points.Add(firstPoint);
            segment.Points.Add(middlePoint);
            segment.Points.Add(invPoint);
            return segment;

        }
        /// <summary>
        /// Returns a new point reflected across the Z axis. X, Z and Rounding are kept, and the
        /// argument is left unchanged.
        /// </summary>
        public PipePathPoint PointMirror(PipePathPoint point)
        {
            var mirrorPoint = new PipePathPoint();
            mirrorPoint.X = point.X;
            mirrorPoint.Y = point.Y;
            mirrorPoint.Z = point.Z;
            mirrorPoint.Rounding = point.Rounding;
            mirrorPoint.Y = -1 * mirrorPoint.Y;
            return mirrorPoint;
        }
        #endregion Rounding
    }
    /// <summary>
    /// Result of the inner-diameter searches. RootValue holds the chamfer length, the rounding, or
    /// the hub gap when that is larger. IsFullRound is set only by the hub branch of the rounding
    /// search.
    /// </summary>
    class UpdatedInvoluteDimensions
    {
        public double RootValue { get; set; }

        public bool IsFullRound { get; set; }

        public double? InvoluteEndDiameter { get; set; }
    }
}
