using System.Collections.Generic;
using OxyPlot;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Interface.Wheel
{
    /// <summary>
    /// Closed outline of one wheel part (hub, rim, disk, spoke or slot) in the 2D preview, in the
    /// plane of the wheel axis (X) and the radius (Y).
    /// </summary>
    public class Preview2DEntity
    {
        public List<DataPoint> Points { get; } = new List<DataPoint>();

        public WheelEntity WheelEntity { get; set; }

        /// <summary>
        /// False when the part overlaps another part or itself; the preview and the element list
        /// show such parts as errors.
        /// </summary>
        public bool IsPlacedCorrectly { get; set; } = true;

        /// <summary>
        /// True for the part being edited in the dialog.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// True when two edges of the outline that do not follow one another cross.
        /// </summary>
        public bool HasInternalIntersection()
        {
            int count = Points.Count;
            for (int i = 0; i + 1 < count; i++)
            {
                for (int j = i + 2; j + 1 < count; j++)
                {
                    // The first and the last edge meet at the closing point of the outline.
                    if (i == 0 && j + 1 == count - 1 && Equal(Points[0], Points[count - 1]))
                        continue;
                    if (SegmentsCross(Points[i], Points[i + 1], Points[j], Points[j + 1]))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when an edge of this outline crosses an edge of the other one. Outlines that only
        /// touch, along a common edge or at a point, do not intersect.
        /// </summary>
        public bool IsIntersectedWith(Preview2DEntity other)
        {
            if (other == null)
                return false;
            for (int i = 0; i + 1 < Points.Count; i++)
            {
                for (int j = 0; j + 1 < other.Points.Count; j++)
                {
                    if (SegmentsCross(Points[i], Points[i + 1], other.Points[j], other.Points[j + 1]))
                        return true;
                }
            }
            return false;
        }

        const double Tolerance = 1e-9;

        static bool Equal(DataPoint a, DataPoint b)
        {
            return System.Math.Abs(a.X - b.X) < Tolerance && System.Math.Abs(a.Y - b.Y) < Tolerance;
        }

        static int Orientation(DataPoint a, DataPoint b, DataPoint c)
        {
            double cross = (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
            if (cross > Tolerance) return 1;
            if (cross < -Tolerance) return -1;
            return 0;
        }

        /// <summary>
        /// Proper crossing: each segment has the ends of the other strictly on its two sides.
        /// </summary>
        static bool SegmentsCross(DataPoint p1, DataPoint p2, DataPoint q1, DataPoint q2)
        {
            int o1 = Orientation(p1, p2, q1);
            int o2 = Orientation(p1, p2, q2);
            int o3 = Orientation(q1, q2, p1);
            int o4 = Orientation(q1, q2, p2);
            return o1 * o2 < 0 && o3 * o4 < 0;
        }
    }
}
