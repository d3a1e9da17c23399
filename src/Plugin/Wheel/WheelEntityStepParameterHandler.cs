/*
 * Describes the shape that HandleParameters pads to: NumberOfSteps[i] is the minimum step count
 * for entity i, and DefaultValue fills every added slot.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Wheel
{
    public class WheelEntityStepParameterHandler<T>
    {
        public List<int> NumberOfSteps = new List<int>();

        public T DefaultValue { get; set; }

        public WheelEntityStepParameterHandler()
        {

        }

        public WheelEntityStepParameterHandler(List<int> numberOfSteps, T defaultValue = default)
        {
            // Keeps the given list itself, not a copy.
            this.NumberOfSteps = numberOfSteps;
            this.DefaultValue = defaultValue;
        }
    }
}
