using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    internal partial class WheelPositioningPreviewDialog
    {
        /// <summary>
        /// Добавляет ряд спиц на предпросмотр. The series follow PrepareSeries: entityIndexInPreview
        /// is the front section from the axis, +1 the front outline, +2 the side ring between hub
        /// and rim, and then one side window (gap) between each spoke and the next. Returns false
        /// when the spokes stand so close at the rim that no window is left for the cutter; the
        /// windows are then not drawn.
        /// </summary>
        private bool AddSpoke(WheelTypeModelData data, int entityIndexInPreview, int spokeRowIndex, PlotGraphicsControl plotGraphicsControl)
        {
            SpokeModelData spoke = data.SpokeModelDatas[spokeRowIndex];

            // Preview2DSpokes holds outlines only for rows that have spokes, so the row index is
            // mapped onto that list.
            int previewIndex = data.SpokeModelDatas.Take(spokeRowIndex).Count(it => it.NumberOfSpokesInOneRow > 0);
            if (previewIndex >= data.Preview2DSpokes.Count || data.Preview2DSpokes[previewIndex].Points.Count < 4)
            {
                return true;
            }
            var outline = data.Preview2DSpokes[previewIndex].Points;

            for (int i = 0; i < outline.Count; i++)
            {
                plotGraphicsControl.Series[entityIndexInPreview + 1].Points.Add(new TFlex.Drawing.Point(outline[i].X, outline[i].Y));
            }

            // Section from the axis (Y = 0) up to the spoke, closed on the axis, as for the hub.
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(outline[0].X, 0));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(outline[0].X, outline[0].Y));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(outline[1].X, outline[1].Y));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(outline[2].X, outline[2].Y));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(outline[3].X, outline[3].Y));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(outline[3].X, 0));
            plotGraphicsControl.Series[entityIndexInPreview].Points.Add(new TFlex.Drawing.Point(outline[0].X, 0));

            // Points 0 and 1 lie on the hub and on the rim.
            double innerRadius = Math.Abs(outline[0].Y);
            double outerRadius = Math.Abs(outline[1].Y);

            var ring = GetProfileRotationSection(innerRadius, outerRadius);
            for (int i = 0; i < ring.Count; i++)
            {
                plotGraphicsControl.Series[entityIndexInPreview + 2].Points.Add(new TFlex.Drawing.Point(ring[i].X, ring[i].Y));
            }

            plotGraphicsControl.Series[entityIndexInPreview + 1].Color = CommonData.UnselectedColor;
            plotGraphicsControl.Series[entityIndexInPreview].Color = CommonData.UnselectedColor;

            int numberOfSpokes = spoke.NumberOfSpokesInOneRow;
            if (numberOfSpokes <= 0 || outerRadius <= 0)
            {
                return true;
            }

            // Half widths of a spoke across the row at the hub and at the rim: the ellipse lengths
            // for an ellipsoidal spoke, the thickness for a planar one.
            double innerHalfWidth = (spoke.TypeOfSpokes == TypeOfSpokes.Ellipsoidal ? spoke.SpokeEllipseInnerLenght_sEIL : spoke.SpokeThickness_sTh) / 2.0;
            double outerHalfWidth = (spoke.TypeOfSpokes == TypeOfSpokes.Ellipsoidal ? spoke.SpokeEllipseOuterLenght_sEOL : spoke.SpokeThickness_sTh) / 2.0;

            double pitch = 360.0 / numberOfSpokes;

            // Spoke sides in the frame of a spoke standing upright (along +Y): the side facing the
            // next spoke (counterclockwise) is at -X. Its ends lie on the hub and rim circles.
            double innerSideY = Math.Sqrt(Math.Max(innerRadius * innerRadius - innerHalfWidth * innerHalfWidth, 0));
            double outerSideY = Math.Sqrt(Math.Max(outerRadius * outerRadius - outerHalfWidth * outerHalfWidth, 0));
            double innerSideAngle = Math.Atan2(innerHalfWidth, innerSideY) * 180.0 / Math.PI;
            double outerSideAngle = Math.Atan2(outerHalfWidth, outerSideY) * 180.0 / Math.PI;

            // At the rim the two sides of neighbouring spokes must leave an opening.
            if (outerHalfWidth >= outerRadius || 2 * outerSideAngle >= pitch)
            {
                return false;
            }

            for (int k = 0; k < numberOfSpokes; k++)
            {
                int seriesIndex = entityIndexInPreview + 3 + k;
                if (plotGraphicsControl.Series.Count <= seriesIndex)
                {
                    break;
                }

                // Direction of the spoke centre line, counted from +X; the first spoke stands
                // upright and is turned by the row rotation.
                double centreAngle = 90.0 + spoke.SpokeRotationAngle_sRA + pitch * k;
                double nextCentreAngle = centreAngle + pitch;

                Point2D sideInner = Rotated(-innerHalfWidth, innerSideY, centreAngle - 90.0);
                Point2D sideOuter = Rotated(-outerHalfWidth, outerSideY, centreAngle - 90.0);
                Point2D nextSideInner = Rotated(innerHalfWidth, innerSideY, nextCentreAngle - 90.0);
                Point2D nextSideOuter = Rotated(outerHalfWidth, outerSideY, nextCentreAngle - 90.0);

                List<Point2D> gap = new List<Point2D>();
                gap.Add(sideOuter);
                AddArc(gap, outerRadius, centreAngle + outerSideAngle, nextCentreAngle - outerSideAngle);
                gap.Add(nextSideOuter);

                if (innerHalfWidth < innerRadius && 2 * innerSideAngle < pitch)
                {
                    // The window reaches the hub: back along the inner circle.
                    gap.Add(nextSideInner);
                    AddArc(gap, innerRadius, nextCentreAngle - innerSideAngle, centreAngle + innerSideAngle);
                    gap.Add(sideInner);
                }
                else
                {
                    // The spokes meet before the hub: the window ends where the two sides cross.
                    Point2D corner = IntersectLines(sideInner, sideOuter, nextSideInner, nextSideOuter);
                    if (corner != null)
                    {
                        gap.Add(corner);
                    }
                }
                gap.Add(new Point2D(sideOuter.X, sideOuter.Y));

                foreach (var point in gap)
                {
                    plotGraphicsControl.Series[seriesIndex].Points.Add(new TFlex.Drawing.Point(point.X, point.Y));
                }

                // Windows cover the ring drawn beneath them.
                plotGraphicsControl.Series[seriesIndex].Color = CommonData.UnselectedColor;
                plotGraphicsControl.Series[seriesIndex].FillColor = CommonData.BackgroundColor;
            }

            return true;
        }

        /// <summary>
        /// Добавляет ряд прорезей на боковой вид: one series per slot from entityIndexInPreview on.
        /// firstSlotShaperIndex is the position of the row's first slot in Preview2DSlots, which
        /// lists the slots of all rows one after another; the position after the row is returned.
        /// </summary>
        private int AddSlotRow(WheelTypeModelData data, int entityIndexInPreview, int slotRowIndex, int firstSlotShaperIndex, PlotGraphicsControl plotGraphicsControl)
        {
            SlotModelData slot = data.SlotModelDatas[slotRowIndex];
            int numberOfSlots = slot.NumberOfSlots;
            if (numberOfSlots <= 0)
            {
                return firstSlotShaperIndex;
            }

            double pitch = 360.0 / numberOfSlots;

            for (int j = 0; j < numberOfSlots; j++)
            {
                int seriesIndex = entityIndexInPreview + j;
                if (plotGraphicsControl.Series.Count <= seriesIndex)
                {
                    break;
                }

                // As in Preview2DSlots the angle is counted from the vertical, clockwise.
                double slotAngle = slot.SlotStartAngle + j * pitch;
                List<Point2D> contour = new List<Point2D>();

                if (slot.TypeOfSlots == TypeOfSlots.Round)
                {
                    Point2D centre;
                    int shaperIndex = firstSlotShaperIndex + j;
                    if (shaperIndex < data.Preview2DSlots.Count && data.Preview2DSlots[shaperIndex].Points.Count > 0)
                    {
                        centre = new Point2D(data.Preview2DSlots[shaperIndex].Points[0].X, data.Preview2DSlots[shaperIndex].Points[0].Y);
                    }
                    else
                    {
                        double basicRadius = slot.SlotBasicDiameter_sBD / 2.0;
                        centre = new Point2D(basicRadius * Math.Sin(slotAngle * Math.PI / 180.0), basicRadius * Math.Cos(slotAngle * Math.PI / 180.0));
                    }

                    double radius = slot.SlotDiameter_sD / 2.0;
                    if (radius > 0)
                    {
                        AddArc(contour, radius, 0, 360, centre);
                    }
                }
                else
                {
                    // Segment and tangential slots are shown by their window between the inner
                    // and outer diameters; the bridges to the neighbouring slots have the gap
                    // widths at these diameters.
                    double innerRadius = slot.SlotInnerDiameter_sID / 2.0;
                    double outerRadius = slot.SlotOuterDiameter_sOD / 2.0;
                    if (innerRadius > 0 && outerRadius > innerRadius)
                    {
                        double innerHalfSpan = pitch / 2.0 - Math.Asin(Math.Min(1, slot.SlotGapAtInnerDiameter_scID / 2.0 / innerRadius)) * 180.0 / Math.PI;
                        double outerHalfSpan = pitch / 2.0 - Math.Asin(Math.Min(1, slot.SlotGapAtOuterDiameter_scOD / 2.0 / outerRadius)) * 180.0 / Math.PI;
                        if (innerHalfSpan > 0 && outerHalfSpan > 0)
                        {
                            // Angle from the vertical (clockwise) turned into angle from +X.
                            double centreAngle = 90.0 - slotAngle;
                            AddArc(contour, outerRadius, centreAngle - outerHalfSpan, centreAngle + outerHalfSpan);
                            AddArc(contour, innerRadius, centreAngle + innerHalfSpan, centreAngle - innerHalfSpan);
                            contour.Add(new Point2D(contour[0].X, contour[0].Y));
                        }
                    }
                }

                foreach (var point in contour)
                {
                    plotGraphicsControl.Series[seriesIndex].Points.Add(new TFlex.Drawing.Point(point.X, point.Y));
                }

                // Slots are openings, so they cover the disk drawn beneath them.
                plotGraphicsControl.Series[seriesIndex].Color = CommonData.UnselectedColor;
                plotGraphicsControl.Series[seriesIndex].FillColor = CommonData.BackgroundColor;
            }

            return firstSlotShaperIndex + numberOfSlots;
        }

        /// <summary>
        /// Point (x, y) turned about the origin by angle degrees counterclockwise.
        /// </summary>
        private static Point2D Rotated(double x, double y, double angle)
        {
            Point2D point = new Point2D(x, y);
            point.RotateAround(new Point2D(0, 0), angle);
            return point;
        }

        /// <summary>
        /// Adds the arc from fromAngle to toAngle (degrees from +X, in the given order) with
        /// chords no further than CommonData.DrawingPrecision from the arc; both ends included.
        /// </summary>
        private static void AddArc(List<Point2D> points, double radius, double fromAngle, double toAngle, Point2D centre = null)
        {
            if (radius <= 0)
                return;
            Circle circle = centre == null ? new Circle(radius, 0, 0) : new Circle(radius, centre);
            double ratio = Math.Min(1, CommonData.DrawingPrecision / (2 * radius));
            double rawStep = 2 * Math.Asin(ratio) * 180 / Math.PI;
            int numberOfSteps = Math.Max(2, (int)Math.Ceiling(Math.Abs(toAngle - fromAngle) / Math.Max(rawStep, 1e-3)));
            double step = (toAngle - fromAngle) / numberOfSteps;
            for (int i = 0; i <= numberOfSteps; i++)
            {
                points.Add(circle.GetPointOnCircle(fromAngle + step * i));
            }
        }

        /// <summary>
        /// Crossing point of the line through a1, a2 with the line through b1, b2; null for
        /// parallel lines.
        /// </summary>
        private static Point2D IntersectLines(Point2D a1, Point2D a2, Point2D b1, Point2D b2)
        {
            double dax = a2.X - a1.X, day = a2.Y - a1.Y;
            double dbx = b2.X - b1.X, dby = b2.Y - b1.Y;
            double denominator = dax * dby - day * dbx;
            if (Math.Abs(denominator) < CommonData.GateValue)
                return null;
            double t = ((b1.X - a1.X) * dby - (b1.Y - a1.Y) * dbx) / denominator;
            return new Point2D(a1.X + t * dax, a1.Y + t * day);
        }
    }
}
