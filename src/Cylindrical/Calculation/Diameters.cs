/*
 * Groups the pitch and basic diameters of pinion and gear as four plain doubles, each zero until
 * set.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    internal class Diameters
    {
        public double PinionPitchDiameter { get; set; }

        public double PinionBasicDiameter { get; set; }

        public double GearPitchDiameter { get; set; }

        public double GearBasicDiameter { get; set; }
    }
}
