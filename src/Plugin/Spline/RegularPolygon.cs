/*
 * Builds a regular polygon around Center from its outer radius and side count, with
 * MultAngleGeometry supplying the center angle, inner diameter and side length. The constructor
 * places the corners on the circumscribed circle and wraps each pair of neighbouring corners in a
 * SideLine that covers a range of directions. GetAnyPoint picks the side whose range holds a
 * direction and intersects it with a given line. GetPoints sweeps directions from the center to
 * sample the outline. _geometry must be set before PolygonLines runs, because CenterAngle_deg
 * reads it.
 */
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Spline
{
    internal class RegularPolygon
    {
        internal enum StartAngle:int
        {
            Deg0,
            Deg90,
            Deg180,
            Deg270

        }

        internal enum StartFrom
        {
            CenterOfSide,
            Corner
        }

        private MultAngleGeometry _geometry { get; set; }
        private StartFrom _start;
        private StartAngle _angle;

        internal int SideNumber { get; private set; }

        internal double OuterRadius { get; private set; }

        internal double InternalRadius { get { return _geometry.InnerDiam; } }

        internal double CenterAngle_deg { get { return _geometry.AngleDeg; } }

        internal double SideLength { get { return _geometry.SideLength; } }

        private List<SideLine> SideLines;

        internal PipePathPoint Center = new PipePathPoint();

        public RegularPolygon(PipePathPoint center, int sideNumber, double outerRadius, StartFrom start, StartAngle angle)
        {
            this.Center = center;
            this.SideNumber = sideNumber;
            this.OuterRadius = outerRadius;
            this._start = start;
            this._angle = angle;
            _geometry = new MultAngleGeometry(this.OuterRadius * 2, sideNumber, MultAngleGeometry.CalculateBy.OuterDiameter);
            this.SideLines = PolygonLines();
        }

        private List<SideLine> PolygonLines()
        {
            var res = new List<SideLine>();

            int number = this.SideNumber;
            var centerAngle = this.CenterAngle_deg;
            // For a square (center angle 90°) with CenterOfSide and Deg0, the start is 45°. The
            // corners then fall at 45, 135, 225 and 315.
            var startAngle = GetStartAngle(_angle, _start, centerAngle);

            double angle = startAngle;

            // The corners are computed about Center.
            var enter = new Circle(this.OuterRadius, this.Center);
            var allanPoints = new List<PipePathPoint>();

            for (int i = 0; i != number; i++)
            {
                var point1 = enter.PointByAngle(angle, false);

                angle += centerAngle;

                // From the second corner on, each side runs from the previous corner to this one.
                // Its range is [previous corner angle, this corner angle), since angle has already
                // moved one step ahead. For the square, this gives [45,135), [135,225) and
                // [225,315).
                if (i != 0 && i != number)
                { 
                    var start_deg = angle - 2 * centerAngle;
                    var end_deg = angle - centerAngle;
                    var side = new SideLine(start_deg, end_deg, allanPoints.Last(), point1);

                    res.Add(side);
                }
                allanPoints.Add(point1);
            }

            // Closes the loop from the last corner back to the first, covering [315,405) for the
            // square.
            SideLine lastFrameSide = new SideLine((angle - centerAngle), 360 + startAngle, allanPoints.Last(), allanPoints.First());
            res.Add(lastFrameSide);
            // Also joins the last corner to the first, but covers the directions below the first
            // corner, [−45,45) for the square, so that low angles still find a side.
            SideLine firstFrameSide = new SideLine(-startAngle, startAngle, allanPoints.Last(), allanPoints.First());            
            res.Add(firstFrameSide);

            return res;
        }

        internal PipePathPoint GetAnyPoint(StraightLine arrowLine, double deg)
        {       
            // Find returns the first side whose half-open range holds deg. A direction outside
            // every range gives null.
            var side = SideLines.Find(it => it.IsSuitable(deg));
            if (side == null)
            {
                return null;
            }
            return TypicalGeometricTasks.TwoStraightLinesIntersection(side.Line, arrowLine);
        }

        internal List<PipePathPoint> GetPoints(int numberOfPoints)
        {
            var res = new List<PipePathPoint>();

            var centerAngle = this.CenterAngle_deg;
            var pointIncrement = 360 / numberOfPoints;

            var startAngle = GetStartAngle(_angle, _start, centerAngle);

            PipePathPoint firstSeedPoint = new PipePathPoint();
            // With CenterOfSide, the base angle without the half-step offset points at the middle
            // of a side, and that point is stored first.
            if (this._start == StartFrom.CenterOfSide)
            {
                var startAngle1 = AngleByStart(_angle);
                var line0 = TypicalGeometricTasks.LineByPointAndAngle(this.Center, startAngle1);
                firstSeedPoint = this.GetAnyPoint(line0, startAngle1);
                res.Add(firstSeedPoint);
            }

            for (int i = 0; i< numberOfPoints; i++)
            {
                var line = TypicalGeometricTasks.LineByPointAndAngle(this.Center, startAngle);
                var newPoint = this.GetAnyPoint(line, startAngle);
                // Directions that hit no side are skipped, so fewer than numberOfPoints points may
                // be added.
                if (newPoint != null)
                {
                    res.Add(newPoint);
                }

                startAngle += pointIncrement;
            }

            // With the Corner start, the first computed point is repeated to close the loop.
            if (this._start == StartFrom.Corner && res.Count > 0)
            {
                firstSeedPoint = res.First();
            }
            // Appends a copy of the seed, so the list ends where it began: the side middle for
            // CenterOfSide, or the first computed point for Corner.
            var lastSeedPoint = new PipePathPoint(firstSeedPoint);
            res.Add(lastSeedPoint);

            return res;
        }

        private double AngleByStart(StartAngle angle)
        {
            var res = 0d;
            // Deg0 has no case and keeps the default of 0.
            switch (angle)
            {
                case StartAngle.Deg90:
                    res = 90;
                    break;
                case StartAngle.Deg180:
                    res = 180;
                    break;
                case StartAngle.Deg270:
                    res = 270;
                    break;
            }
            return res;
        }

        private double GetStartAngle(StartAngle angle, StartFrom option, double centerAngle)
        {
            double res = AngleByStart(angle);

            // Shifting by half the center angle puts the corners halfway between the base
            // directions. A hexagon (60°) with Deg90 starts at 120.
            if (option == StartFrom.CenterOfSide)
            {
                res += (centerAngle / 2);
            }

            return res;
        }

        private class SideLine
        {
            private double StartAngle_deg { get; set; }

            private double EndAngle_deg { get; set; }

            private PipePathPoint StartPoint { get; set; }

            private PipePathPoint EndPoint { get; set; }

            internal StraightLine Line { get; }

            public SideLine(double start_deg, double end_deg, PipePathPoint startPoint, PipePathPoint endPoint)
            {
                this.StartAngle_deg = start_deg;
                this.EndAngle_deg = end_deg;
                this.StartPoint = startPoint;
                this.EndPoint = endPoint;
                Line = TypicalGeometricTasks.LineByTwoPoints(this.StartPoint, this.EndPoint);
            }

            internal bool IsSuitable(double angle_deg)
            {
                // The range is half-open, so a direction exactly on a corner belongs to the side
                // that starts there.
                return (StartAngle_deg <= angle_deg && EndAngle_deg > angle_deg);
            }
        }
    }
}
