/*
 * Extends the numeric input control with a WheelElementConstructionHint, which the wheel dialog
 * helpers set to tag the field.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
  class NumericInputControlWithHint : NumericInputControl
  {
    public WheelElementConstructionHint Hint { get; set; }
  }
}
