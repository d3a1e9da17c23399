/*
 * Arcs of the full slot outline for preview, each given as a Circle with a start point and an end
 * point, filled by SegmentSlotCalculation.Calculate. The left members mirror the right ones across
 * the Y axis by negating X. Consecutive arcs share endpoints, except where a straight side joins
 * the two fillets on each side.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class SegmentSlotCalculationOutputForPreview
    {
        public Circle InnerCircle { get; set; }
        public Point2D InnerCircleStartPoint { get; set; }
        public Point2D InnerCircleEndPoint { get; set; }
        public Circle OuterCircle { get; set; }
        public Point2D OuterCircleStartPoint { get; set; }
        public Point2D OuterCircleEndPoint { get; set; }
        public Circle InnerLeftRounding { get; set; }
        public Point2D InnerLeftRoundingStartPoint { get; set; }
        public Point2D InnerLeftRoundingEndPoint { get; set; }
        public Circle InnerRightRounding { get; set; }
        public Point2D InnerRightRoundingStartPoint { get; set; }
        public Point2D InnerRightRoundingEndPoint { get; set; }
        public Circle OuterLeftRounding { get; set; }
        public Point2D OuterLeftRoundingStartPoint { get; set; }
        public Point2D OuterLeftRoundingEndPoint { get; set; }
        public Circle OuterRightRounding { get; set; }
        public Point2D OuterRightRoundingStartPoint { get; set; }
        public Point2D OuterRightRoundingEndPoint { get; set; }
    }
}
