/*
 * Turns a circle, or an arc of it, into a polyline of sample points for the preview plot. The
 * angular step comes from GetRawAngleStep and is then shrunk so that a whole number of steps spans
 * the angle. Points where a secant line crosses the circle are inserted in order between the
 * samples that bracket them. The remaining helpers move point lists in place, copy the origin and
 * hint points into the front-view plot control, and flag wheel elements whose preview reports a
 * bad placement.
 */
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    internal partial class WheelPositioningPreviewDialog
    {
        /// <summary>
        /// Returns null when any of the three required inputs is null. Otherwise it returns
        /// numberOfSteps + 1 samples, starting at startPoint's angle and stepping clockwise or
        /// counterclockwise, with secant crossings spliced in.
        /// </summary>
        private List<Point2D> GetPointsOnCircle2(Point2D startPoint, Point2D endPoint, Circle throatCircle, bool isDirectionClockwise = true, ConstructionLine secantLine = null)
        {
            if (startPoint == null || endPoint == null || throatCircle == null)
            {
                return null;
            }

            Point2D secantPoint1 = null;
            Point2D secantPoint2 = null;

            if (secantLine != null)
            {
                // Both crossing points stay null when no secant is given, which turns off the
                // insertion checks in the loop below.
                Point2D.LineCircleIntersectionWithAngleConstrain(secantLine, throatCircle, startPoint, endPoint, out secantPoint1, out secantPoint2);
            }

            List<Point2D> result = new List<Point2D>();

            Point2D center = new Point2D(throatCircle.centerX, throatCircle.centerY);

            double startVectorX = startPoint.X - center.X;
            double startVectorY = startPoint.Y - center.Y;
            double endVectorX = endPoint.X - center.X;
            double endVectorY = endPoint.Y - center.Y;

            TFlex.Model.Model3D.Geometry.Direction startVector = new TFlex.Model.Model3D.Geometry.Direction(startVectorX, startVectorY, 0);
            TFlex.Model.Model3D.Geometry.Direction endVector = new TFlex.Model.Model3D.Geometry.Direction(endVectorX, endVectorY, 0);

            // The arc is walked from the start vector's polar angle in degrees. Its length is the
            // angle between the start and end vectors, and directionCoef sets the sign of each
            // step.
            double startAngle = Math.Atan2(startVectorY, startVectorX).ToDegrees();
            double directionCoef = 1;
            double totalAngleStep = startVector.GetAngle(endVector).ToDegrees();

            if (isDirectionClockwise)
            {
                directionCoef = -1;
            }

            // Both calls use the same raw step and ceiling, so angleStep × numberOfSteps equals
            // totalAngleStep exactly and the last sample lands at the arc's end.
            double angleStep = GetAngleStep(throatCircle, CommonData.DrawingPrecision, totalAngleStep);
            int numberOfSteps = GetNumberOfSteps(throatCircle, CommonData.DrawingPrecision, totalAngleStep);

            for (int i = 0; i <= numberOfSteps; i++)
            {
                Point2D point = throatCircle.GetPointOnCircle(startAngle + directionCoef * angleStep * i);
                // At i = 0 this is the sample one step before the start, but it is only read when
                // i > 0.
                Point2D previousPoint = throatCircle.GetPointOnCircle(startAngle + directionCoef * angleStep * (i - 1));

                // A crossing point goes in before the current sample when it lies closer to that
                // sample, and to the previous sample, than the two samples are to each other.
                if (i > 0 && secantPoint1 != null)
                {
                    double distance = Point2D.GetDistance(previousPoint, point);
                    double segment1Length = Point2D.GetDistance(point, secantPoint1);

                    // Example: samples 0.1 apart, and a crossing 0.04 from the current sample and
                    // 0.06 from the previous one. Both distances pass, so the crossing is placed
                    // just before the current sample. When both crossings fall in the same
                    // interval, secantPoint1 is added first.
                    if (segment1Length < distance && Point2D.GetDistance(previousPoint, secantPoint1) <= distance)
                    {
                        result.Add(new Point2D(secantPoint1.X, secantPoint1.Y));
                    }
                }

                if (i > 0 && secantPoint2 != null)
                {
                    double distance = Point2D.GetDistance(previousPoint, point);
                    double segment2Length = Point2D.GetDistance(point, secantPoint2);

                    if (segment2Length < distance && Point2D.GetDistance(previousPoint, secantPoint2) <= distance)
                    {
                        result.Add(new Point2D(secantPoint2.X, secantPoint2.Y));
                    }
                }

                // Copies of the samples are stored, so the caller owns independent points.
                result.Add(new Point2D(point.X, point.Y));
            }

            return result;
        }

        /// <summary>
        /// Mutates every point in the caller's list in place. Nothing is copied, and the angle's
        /// unit is whatever RotateAround expects.
        /// </summary>
        private void RotatePoints(List<Point2D> points, Point2D centerOfRotation, double angle)
        {
            foreach (var point in points)
            {
                point.RotateAround(centerOfRotation, angle);
            }
        }

        /// <summary>
        /// Mirrors each point in place about the Y axis. The order of the list itself is unchanged.
        /// </summary>
        private void ReversePoints(List<Point2D> points)
        {
            foreach (var point in points)
            {
                point.MirrorAroundYAxis();
            }
        }

        /// <summary>
        /// Samples the full circle counterclockwise from 0° to 360°. The sample at 360° repeats the
        /// first point and closes the outline.
        /// </summary>
        private List<Point2D> GetPointsOnCircle(Circle throatCircle, ConstructionLine secantLine = null)
        {
            List<Point2D> result = new List<Point2D>();

            Point2D secantPoint1 = null;
            Point2D secantPoint2 = null;

            if (secantLine != null)
            {
                // Uses the unconstrained line–circle intersection with a 1e-06 tolerance, because
                // on a full circle any crossing is in range.
                Point2D.LineCircleIntersection(secantLine, throatCircle, out secantPoint1, out secantPoint2, 1e-06);
            }

            double startAngle = 0;
            double endAngle = 360;
            double angleStep = GetAngleStep(throatCircle, CommonData.DrawingPrecision, endAngle);
            int numberOfSteps = GetNumberOfSteps(throatCircle, CommonData.DrawingPrecision, endAngle);

            for (int i = 0; i <= numberOfSteps; i++)
            {
                Point2D point = throatCircle.GetPointOnCircle(startAngle + angleStep * i);
                Point2D previousPoint = throatCircle.GetPointOnCircle(startAngle + angleStep * (i - 1));

                if (i > 0 && secantPoint1 != null)
                {
                    double distance = Point2D.GetDistance(previousPoint, point);
                    double segment1Length = Point2D.GetDistance(point, secantPoint1);

                    if (segment1Length < distance && Point2D.GetDistance(previousPoint, secantPoint1) <= distance)
                    {
                        result.Add(new Point2D(secantPoint1.X, secantPoint1.Y));
                    }
                }

                if (i > 0 && secantPoint2 != null)
                {
                    double distance = Point2D.GetDistance(previousPoint, point);
                    double segment2Length = Point2D.GetDistance(point, secantPoint2);

                    if (segment2Length < distance && Point2D.GetDistance(previousPoint, secantPoint2) <= distance)
                    {
                        result.Add(new Point2D(secantPoint2.X, secantPoint2.Y));
                    }
                }

                result.Add(new Point2D(point.X, point.Y));
            }

            return result;
        }

        private int GetNumberOfSteps(Circle throatCircle, double precision, double totalAngleStep)
        {
            double rawAngleStep = GetRawAngleStep(throatCircle, precision);
            // Example: if the raw step is about 0.573° and the total is 360°, 360 / 0.573 ≈ 628.3,
            // which rounds up to 629 steps.
            int numberOfSteps = (int)Math.Ceiling(totalAngleStep / rawAngleStep);

            return numberOfSteps;
        }

        private double GetAngleStep(Circle throatCircle, double precision, double totalAngleStep)
        {
            double rawAngleStep = GetRawAngleStep(throatCircle, precision);
            int numberOfSteps = (int)Math.Ceiling(totalAngleStep / rawAngleStep);
            // Continuing the example, 360 / 629 ≈ 0.5723°. This is slightly smaller than the raw
            // step, so spacing never exceeds what the raw step allows.
            double actualAngleStep = totalAngleStep / numberOfSteps;

            return actualAngleStep;
        }

        private double GetRawAngleStep(Circle throatCircle, double precision)
        {
            // Twice the sine of precision / (2·radius), converted with ToDegrees. Example:
            // precision 0.1 and radius 10 give sin(0.005) ≈ 0.005, which doubles to 0.01 and
            // converts to about 0.573°. A larger radius gives a finer angular step.
            return 2 * (Math.Sin(precision / (2 * throatCircle.radius)).ToDegrees());
        }

        private void AddOriginPoint(WheelTypeModelData data)
        {
            PlotGraphicsControlFrontView.OriginPoint.Point = new TFlex.Drawing.Point(data.OriginPoint.X, data.OriginPoint.Y);
        }

        private void AddHintGraphics(WheelTypeModelData data)
        {
            // Clears first, so repeated calls replace the hint outline instead of appending to it.
            PlotGraphicsControlFrontView.Hint.Points.Clear();

            for (int i = 0; i < data.PreviewHint.Points.Count; i++)
            {
                PlotGraphicsControlFrontView.Hint.Points.Add(new TFlex.Drawing.Point(data.PreviewHint.Points.ElementAt(i).X, data.PreviewHint.Points.ElementAt(i).Y));
                // Visibility is set inside the loop, so it only changes when the hint has at least
                // one point.
                PlotGraphicsControlFrontView.Hint.IsShown = (data.PreviewHint.GetHint() != WheelElementConstructionHint.None);
            }
        }

        /// <summary>
        /// Only ever raises the Error state. A correctly placed hub leaves its current preview
        /// state untouched, and the same holds for the rim, disk, spoke and slot checks below.
        /// </summary>
        private void CheckHubPlacementCorrectness(WheelTypeModelData data, int hubIndex)
        {
            if (!data.Preview2DHubs[hubIndex].IsPlacedCorrectly)
            {
                PlotGraphicsControlFrontView.SetPreviewEntityState(WheelEntity.Hub, hubIndex, PreviewEntityState.Error);
            }
        }

        private void CheckRimPlacementCorrectness(WheelTypeModelData data, int rimIndex)
        {
            if (!data.Preview2DRims[rimIndex].IsPlacedCorrectly)
            {
                PlotGraphicsControlFrontView.SetPreviewEntityState(WheelEntity.Rim, rimIndex, PreviewEntityState.Error);
            }
        }

        private void CheckDiskPlacementCorrectness(WheelTypeModelData data, int diskIndex)
        {
            if (!data.Preview2DDisks[diskIndex].IsPlacedCorrectly)
            {
                PlotGraphicsControlFrontView.SetPreviewEntityState(WheelEntity.Disk, diskIndex, PreviewEntityState.Error);
            }
        }

        private void CheckSpokePlacementCorrectness(WheelTypeModelData data, int spokeIndex)
        {
            if (!data.Preview2DSpokes[spokeIndex].IsPlacedCorrectly)
            {
                PlotGraphicsControlFrontView.SetPreviewEntityState(WheelEntity.Spoke, spokeIndex, PreviewEntityState.Error);
            }
        }

        private void CheckSlotPlacementCorrectness(WheelTypeModelData data, int slotIndex)
        {
            // Unlike the other checks, an index beyond the slot list is ignored rather than
            // indexed.
            if (data.Preview2DSlots.Count - 1 < slotIndex)
            {
                return;
            }

            if (!data.Preview2DSlots[slotIndex].IsPlacedCorrectly)
            {
                PlotGraphicsControlFrontView.SetPreviewEntityState(WheelEntity.Slot, slotIndex, PreviewEntityState.Error);
            }
        }
    }
}
