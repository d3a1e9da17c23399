using System;
using System.Collections.Generic;
using System.Linq;
using OxyPlot;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    internal partial class WheelPositioningPreviewDialog
    {
        /// <summary>
        /// Side view of a body of revolution between two radii: the outer circle, then the inner
        /// circle, both centred on the axis and closed. A radius of zero or less adds no circle.
        /// </summary>
        private static List<Point2D> GetProfileRotationSection(double firstRadius, double secondRadius)
        {
            double outerRadius = Math.Max(Math.Abs(firstRadius), Math.Abs(secondRadius));
            double innerRadius = Math.Min(Math.Abs(firstRadius), Math.Abs(secondRadius));
            List<Point2D> result = new List<Point2D>();
            AddCircle(result, outerRadius);
            AddCircle(result, innerRadius);
            return result;
        }

        /// <summary>
        /// Adds a closed circle as a polyline whose chords deviate from the arc by no more than
        /// CommonData.DrawingPrecision.
        /// </summary>
        private static void AddCircle(List<Point2D> points, double radius)
        {
            if (radius <= 0)
                return;
            Circle circle = new Circle(radius, 0, 0);
            double ratio = Math.Min(1, CommonData.DrawingPrecision / (2 * radius));
            double rawStep = 2 * Math.Asin(ratio) * 180 / Math.PI;
            int numberOfSteps = Math.Max(12, (int)Math.Ceiling(360 / Math.Max(rawStep, 1e-3)));
            double step = 360.0 / numberOfSteps;
            for (int i = 0; i <= numberOfSteps; i++)
            {
                points.Add(circle.GetPointOnCircle(step * i));
            }
        }

        /// <summary>
        /// Copy of a region outline moved by the given offsets, so that it can be built in a frame
        /// bound to its top and moved back afterwards.
        /// </summary>
        private static List<DataPoint> RegionTopBind(IEnumerable<DataPoint> points, double xOffset, double yOffset)
        {
            return points.Select(it => new DataPoint(it.X + xOffset, it.Y + yOffset)).ToList();
        }
    }
}
