using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Units in which the results of the shaft strength calculation are shown on the diagrams and
    /// in the messages.
    /// </summary>
    internal class ResultDisplayUnits
    {
        internal Unit Length { get; set; } = StandardUnits.Length.Millimeter;
        internal Unit Forces { get; set; } = StandardUnits.Force.Newton;
        internal Unit Moments { get; set; } = StandardUnits.Torque.NewtonMeter;
        internal Unit Angle { get; set; } = StandardUnits.Angle.Degree;
        internal Unit Deflection { get; set; } = StandardUnits.Length.Micrometer;
        internal Unit Stress { get; set; } = StandardUnits.Pressure.Megapascal;
    }
}
