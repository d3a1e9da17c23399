/*
 * Groups four per-side chamfer records, allocated at construction. GeometryCalculation fills
 * Pinion and Gear with positive-tangent offsets and the Right records with negated ones.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    internal class GearsChamfers
    {
        public GearToothChamfer Pinion { get; set; } = new GearToothChamfer();

        public GearToothChamfer Gear { get; set; } = new GearToothChamfer();

        public GearToothChamfer PinionRight { get; set; } = new GearToothChamfer();

        public GearToothChamfer GearRight { get; set; } = new GearToothChamfer();
    }
}
