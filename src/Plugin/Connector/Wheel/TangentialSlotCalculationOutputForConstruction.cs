/*
 * Holds seven settable construction points for a tangential slot; the class has no logic of its
 * own.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class TangentialSlotCalculationOutputForConstruction
    {
        public Point2D Point1 { get; set; }
        public Point2D Point2 { get; set; }
        public Point2D Point3 { get; set; }
        public Point2D Point4 { get; set; }
        public Point2D Point5 { get; set; }
        public Point2D Point6 { get; set; }
        public Point2D Point7 { get; set; }
    }
}
