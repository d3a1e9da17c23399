/*
 * Preview arcs for a tangential slot: each Circle is paired with the start and end points that
 * bound its arc. The layout matches the ellipsoidal spoke preview, but with a single inner
 * rounding and no inner circle.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class TangentialSlotCalculationOutputForPreview
    {
        public Circle OuterCircle { get; set; }
        public Point2D OuterCircleStartPoint { get; set; }
        public Point2D OuterCircleEndPoint { get; set; }

        public Circle InnerRounding { get; set; }
        public Point2D InnerRoundingStartPoint { get; set; }
        public Point2D InnerRoundingEndPoint { get; set; }

        public Circle OuterLeftRounding { get; set; }
        public Point2D OuterLeftRoundingStartPoint { get; set; }
        public Point2D OuterLeftRoundingEndPoint { get; set; }

        public Circle OuterRightRounding { get; set; }
        public Point2D OuterRightRoundingStartPoint { get; set; }
        public Point2D OuterRightRoundingEndPoint { get; set; }
    }
}
