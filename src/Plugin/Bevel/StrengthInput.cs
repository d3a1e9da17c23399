/*
 * Passes copying, input correction and default filling straight through to the matching methods of
 * the ISO strength group.
 */
namespace TFlex.Gears.Plugin.Bevel
{
    /// <summary>
    /// Strength input. Only the ISO group is held and delegated to.
    /// </summary>
    public class StrengthInput
    {
        public StrengthStandard StrengthStandard { get; set; }
        public StrengthIsoInput StrengthIsoInput { get; set; } = new StrengthIsoInput();

        public void Assign(StrengthInput other)
        {
            StrengthStandard = other.StrengthStandard;
            // Copies into the existing ISO group instead of replacing its reference.
            StrengthIsoInput.Assign(other.StrengthIsoInput);
        }

        internal void FixIncorrectInput()
        {
            StrengthIsoInput.FixIncorrectInput();
        }

        internal void AssignDefaults(ComputedBevelData computedBevelData)
        {
            // Does nothing until an ISO strength result exists.
            StrengthIsoInput.AssignDefaults(computedBevelData);
        }
    }
}
