/*
 * Three cases for factor calculation: torque only, with a gear, or common load.
 */
namespace TFlex.Gears.Plugin.Spline
{
    public enum FactorCalculationCases
    {
        OnlyTorque, // 0 - Channel_1
        WithGear,   // 1 - Channel_2
        CommonLoad  // 2 - Channel_3
    }
}
