/*
 * Chamfer data for one tooth side; GeometryCalculation derives the second offset from the first
 * using the chamfer angle's tangent.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    internal class GearToothChamfer
    {
        public double DaDiameter { get; set; }

        public double Depth { get; set; }

        public double ChamferOffsetFirst { get; set; }

        public double ChamferOffsetSecond { get; set; }
    }
}
