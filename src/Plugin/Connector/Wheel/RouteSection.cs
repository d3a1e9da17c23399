namespace TFlex.Gears.Plugin.Connector.Wheel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Model.Model3D;

    /// <summary>
    /// The points of a blade section datum-line contour and how they are joined. Point2D X and Y
    /// are mapped to the X and Z of the path points, and Y of the path point is set to 0.
    /// </summary>
    public class RouteSection
    {
        public List<PipePathPoint> Section { get; } = new List<PipePathPoint>();
        public TFlex.Model.Model3D.SegmentPipePathType RoutePathType { get; set; } = SegmentPipePathType.Straight;

        /// <summary>
        /// Метод задает фаску между grad и grad+1 точками в контуре датум-линии лопасти
        /// </summary>
        public void MakeFacet(int grad, double facet1, double facet2)
        {
            // grad must be at least 1, because the point before it is read. A grad of 0 makes
            // ElementAt throw.
            if (this.Section.Count <= grad + 1) return;

            var p1 = new Point2D(this.Section.ElementAt(grad - 1).X, this.Section.ElementAt(grad - 1).Z);
            var p2 = new Point2D(this.Section.ElementAt(grad).X, this.Section.ElementAt(grad).Z);
            var p3 = new Point2D(this.Section.ElementAt(grad + 1).X, this.Section.ElementAt(grad + 1).Z);

            var ls1 = new LineSegment(p1, p2);
            var ls2 = new LineSegment(p2, p3);

            var off1 = LineSegment.EndOffset(ls1, facet1);

            if (off1 == null) return;

            // The insertion shifts the old grad point to grad+1, which is then moved along the
            // next edge by facet2.
            this.Section.Insert(grad, new PipePathPoint(off1.X, 0, off1.Y));

            var off2 = LineSegment.StartOffset(ls2, facet2);

            if (off2 == null) return;

            this.Section.ElementAt(grad + 1).X = off2.X;
            this.Section.ElementAt(grad + 1).Z = off2.Y;
        }

       /// <summary>
       /// Метод задает тип соединения точек контура датум-линии секции лопасти
       /// </summary>
        public void SetRoutePathtype(TFlex.Model.Model3D.SegmentPipePathType routePathType)
        {
            this.RoutePathType = routePathType;
        }


        /// <summary>
        /// Метод изменяет порядок точек в контуре датум-линии (без первой и последней точки)
        /// </summary>
        public void ReversePointsInSection()
        {
            // The first and last points stay fixed. With three or fewer points there is at most
            // one inner point, so nothing is reversed.
            if (this.Section.Count > 3)
            {
                this.Section.Reverse(1, this.Section.Count - 2);
            }
        }
    }
}
