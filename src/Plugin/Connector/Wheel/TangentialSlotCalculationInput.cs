/*
 * Input values for TangentialSlotCalculation. NumberOfSlots defaults to 1, the numeric values to
 * zero, and Direction to the enum's zero value until set.
 */
namespace TFlex.Gears.Plugin.Connector.Wheel
{
    public class TangentialSlotCalculationInput
    {
        public int NumberOfSlots { get; set; } = 1;
        public double InnerDiameter { get; set; }
        public double OuterDiameter { get; set; }
        public double Rounding { get; set; }
        public double GapAtInnerDiameter { get; set; }
        public double GapAtOuterDiameter { get; set; }
        public TangentialSlotsDirection Direction { get; set; }
    }
}
