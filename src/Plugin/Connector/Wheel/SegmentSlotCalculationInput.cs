/*
 * Input values for SegmentSlotCalculation. NumberOfSlots defaults to 1, and every other value is
 * zero until set.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class SegmentSlotCalculationInput
    {
        public int NumberOfSlots { get; set; } = 1;
        public double InnerDiameter { get; set; }
        public double OuterDiameter { get; set; }
        public double Rounding { get; set; }
        public double GapAtInnerDiameter { get; set; }
        public double GapAtOuterDiameter { get; set; }
    }
}
