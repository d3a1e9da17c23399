/*
 * Wraps a ToleranceFieldName together with its underlying integer value, both taken from the same
 * enum member.
 */
namespace TFlex.Gears.Plugin.Key
{
    public class AvailableTolerance
    {
        internal int ToleranceNumber { get; set; }
        internal ToleranceFieldName ToleranceFieldName { get; set; } = ToleranceFieldName.Custom;

        public AvailableTolerance(ToleranceFieldName toleranceFieldName)
        {
            ToleranceFieldName = toleranceFieldName;
            // The two properties match only until either one is reassigned.
            ToleranceNumber = (int)toleranceFieldName;
        }
    }
}
