/*
 * Holds one outline piece of a shaft drawing as a point list with fill and line colours, and turns
 * it into OxyPlot area series. Points are copied in at construction and may be closed by appending
 * a copy of the first point. GetVisiblePoints limits them to an x range, which GetVisibleAreas and
 * GetVisibleContour wrap as a series or a new instance.
 */
using System.Collections.Generic;
using System.Linq;
using OxyPlot;
using OxyPlot.Series;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftStepAreaPoints
    {
        private List<DataPoint> _points { get; set; } = new List<DataPoint>();

        public List<DataPoint> Points => _points;      
        public virtual OxyColor FillColour { get; set; }
        public virtual OxyColor LineColour { get; set; }

        /// <summary>
        /// Closes only when asked and only for three or more points, so two-point pieces, such as
        /// the end faces in ShaftStepContours, stay open lines.
        /// </summary>
        public ShaftStepAreaPoints(OxyColor fillColour, OxyColor lineColour, bool close, params DataPoint[] points)
        {
            _points.AddRange(points);
            FillColour = fillColour;
            LineColour = lineColour;

            if (close && _points.Count > 2)
            {
                Close(_points);
            }
        }

        /// <summary>
        /// This constructor always closes lists of three or more points, so a list that already
        /// ends on its first point, as when GetVisibleContour rebuilds a closed piece, gains one
        /// more copy of it.
        /// </summary>
        public ShaftStepAreaPoints(OxyColor fillColour, OxyColor lineColour, List<DataPoint> points)
        {
            _points.AddRange(points);
            FillColour = fillColour;
            LineColour = lineColour;

            if (_points.Count > 2)
            {
                Close(_points);
            }
        }

        public List<DataPoint> GetVisiblePoints(double xAxisMax, bool cutByMaxAxis)
        {
            // Returns null when no point lies left of xAxisMax; callers then get an empty series
            // or drop the entry.
            if (!IsAnyPointWithinView(Points, xAxisMax))
            {
                return null;
            }

            var cutPoints = Points.Select(it =>
            {
                // When cutting, points at or beyond xAxisMax are pulled just inside it: with
                // xAxisMax 200, x 250 becomes 199.8, so the shape ends inside the axis.
                var x = (it.X < xAxisMax || !cutByMaxAxis) ? it.X : xAxisMax - 0.001 * xAxisMax;
                var y = it.Y;
                var resultX = System.Math.Round(x, 7);
                var resultY = System.Math.Round(y, 7);
                return new DataPoint(resultX, resultY);
            }).ToList();

            return cutPoints;
        }

        public AreaSeries GetVisibleAreas(double xAxisMax, bool cutByMaxAxis = true)
        {
            var points = GetVisiblePoints(xAxisMax, cutByMaxAxis);
            return CreateAreaSeries(points);
        }

        private bool IsAnyPointWithinView(List<DataPoint> points, double xAxisMax)
        {
            for (int i = 0; i < points.Count; i++)
            {
                if (points[i].X < xAxisMax)
                {
                    return true;
                }
            }
            return false;
        }

        public ShaftStepAreaPoints GetVisibleContour(double xAxisMax, bool cutByMaxAxis = true)
        {
            var visiblePoints = GetVisiblePoints(xAxisMax, cutByMaxAxis);
            if (visiblePoints == null)
            {
                return null;
            }
            return new ShaftStepAreaPoints(FillColour, LineColour, visiblePoints);
        }

        protected void Close(List<DataPoint> points)
        {
            // An empty list is left as it is, since First would throw on it.
            if (points.Count < 1)
            {
                return;
            }
            var firstPoint = points.First();
            var endPoint = new DataPoint(firstPoint.X, firstPoint.Y);
            points.Add(endPoint);
        }

        protected AreaSeries CreateAreaSeries(List<DataPoint> points)
        {
            var series = new AreaSeries
            {
                Fill = FillColour,
                Color = LineColour
            };
            // A null list, from a piece lying wholly beyond the axis maximum, yields a coloured
            // series with no points.
            if (points != null)
            {
                series.Points.AddRange(points);
            }
            return series;
        }

        public AreaSeries GetFullAreas()
        {
            return CreateAreaSeries(Points);
        }
    }
}
