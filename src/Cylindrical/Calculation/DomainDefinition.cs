/*
 * For pinion and gear each, stores a DoubleIntersectionET allocated at construction and a double
 * angle that defaults to zero.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    internal class DomainDefinition
    {
        public DoubleIntersectionET RadiusIntersectionETPinion { get; set; } = new DoubleIntersectionET();

        public double AdditionalEllipseAnglePinion { get; set; }

        public DoubleIntersectionET RadiusIntersectionETGear { get; set; } = new DoubleIntersectionET();

        public double AdditionalEllipseAngleGear { get; set; }
    }
}
