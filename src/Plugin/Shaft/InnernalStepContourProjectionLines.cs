/*
 * Turns the contour points of an internal step list into projection lines. Each non-null point of
 * every step's prototype contour becomes one thin vertical segment reaching the axis. The
 * constructor runs Calculate once.
 */
using OxyPlot;
using OxyPlot.Series;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class InnernalStepContourProjectionLines
    {
        StepList _steps { get; }
        internal List<LineSeries> Lines { get; private set; }
        internal LineStyle LineStyle;
        internal OxyColor LineColor = OxyColors.Black;

        public InnernalStepContourProjectionLines(StepList steps)
        {
            this._steps = steps;
            Calculate();
        }

        void Calculate()
        {
            // For any other location the method returns before assigning Lines, so Lines stays
            // null.
            if (_steps.Location != StepLocation.Internal)
                return;

            var points = new List<PipePathPoint>();

            foreach (var step in this._steps.List)
            {
                // Steps without a contour are skipped, and null points are dropped.
                var prototypeContour = step.Body.PointsForPrototypeBetweenEdges();

                if (prototypeContour == null)
                    continue;

                IEnumerable<PipePathPoint> pathPoints = prototypeContour.Where(it => it != null);
                points.AddRange(pathPoints);
            }

            this.Lines = points.Select(p =>
            {
                var line = new LineSeries()
                {
                    LineStyle = LineStyle,
                    Color = LineColor,
                    StrokeThickness = 1
                };
                // The point is mirrored below the axis: a point (12, 8) gives a line from (12, -8)
                // to (12, 0).
                var p1 = new DataPoint(p.X, -p.Y);
                var p2 = new DataPoint(p.X, 0);
                line.Points.AddRange(new List<DataPoint> { p1, p2 });
                return line;
            }).ToList();
        }
    }
}
