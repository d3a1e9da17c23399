using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Units in which new loads of the shaft strength calculation are entered.
    /// </summary>
    internal static class DefaultState
    {
        internal static class Unit
        {
            internal static readonly TFlex.Model.Units.Unit Forces = StandardUnits.Force.Newton;
            internal static readonly TFlex.Model.Units.Unit Torque = StandardUnits.Torque.NewtonMeter;
            internal static readonly TFlex.Model.Units.Unit Rotation = StandardUnits.AngularVelocity.RevolutionsPerMinute;
            internal static readonly TFlex.Model.Units.Unit Angles = StandardUnits.Angle.Degree;
            /// <summary>
            /// Lengths of distributed loads, in the metres that the calculation works in; a
            /// specific load is then a force per metre.
            /// </summary>
            internal static readonly TFlex.Model.Units.Unit LoadLengths = StandardUnits.Length.Meter;
            internal static readonly TFlex.Model.Units.Unit SpecificForce = StandardUnits.TorsionalStrength.NewtonPerMeter;
        }
    }
}
