/*
 * Right-half points of the slot outline from SegmentSlotCalculation.Calculate. Each stays null
 * until Calculate reaches the step that assigns it.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class SegmentSlotCalculationOutputForConstruction
    {
        public Point2D OuterLeftPoint { get; set; }
        public Point2D OuterRoundingStartPoint { get; set; }
        public Point2D OuterPoint { get; set; }
        public Point2D InnerPoint { get; set; }
        public Point2D InnerLeftPoint { get; set; }
        public Point2D InnerRoundingStartPoint { get; set; }
    }
}
