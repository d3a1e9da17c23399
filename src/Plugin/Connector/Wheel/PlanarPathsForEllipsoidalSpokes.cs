/*
 * Holder for 2D point lists: outer and inner line points plus five numbered sections. No
 * initializers are given, so every list stays null until it is assigned.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    using System.Collections.Generic;

    public class PlanarPathsForEllipsoidalSpokes
    {
        public List<Point2D> OuterLinePoints { get; set; }
        public List<Point2D> InnerLinePoints { get; set; }

        public List<Point2D> Section1 { get; set; }

        public List<Point2D> Section2 { get; set; }

        public List<Point2D> Section3 { get; set; }

        public List<Point2D> Section4 { get; set; }

        public List<Point2D> Section5 { get; set; }
    }
}
