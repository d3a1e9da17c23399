/*
 * Carries shaft parameters, allocated at construction, plus pinion and gear thickness values that
 * default to zero.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    internal class IsoParametersForStrengthCal
    {
        public Plugin.IsoShaftParameters IsoShaftParameters { get; set; } = new Plugin.IsoShaftParameters();

        public double ThicknessSRPinion { get; set; }

        public double ThicknessSRGear { get; set; }
    }
}
