/*
 * Plain property holders for bevel gear values: a pinion and wheel pair of accuracy values, each
 * with an IsByStandard flag; drive and coast side doubles; right and left doubles; a value with a
 * percentage position; and a cone distance with a spiral rotation angle. No setter checks its
 * value.
 */
namespace TFlex.Gears.Plugin
{
    internal class BevelAccuracyDoublePair
    {
        public BevelAccuracyParameter Pinion { get; set; } = new BevelAccuracyParameter();
        public BevelAccuracyParameter Wheel { get; set; } = new BevelAccuracyParameter();

    }
    internal class BevelAccuracyParameter
    {
        public double Value { get; set; }
        public bool IsByStandard { get; set; }
    }
    internal class BevelDoubleTypeSide
    {
        public double DriveSide { get; set; }
        public double CoastSide { get; set; }
        /// <summary>
        /// Any side other than DriveSide yields CoastSide.
        /// </summary>
        internal double GetValue(BevelSideType type) => type == BevelSideType.DriveSide ? DriveSide : CoastSide;
    }
    internal class BevelDoubleRightLeft
    {
        public double Right { get; set; }
        public double Left { get; set; }
    }
    internal class AdditionalPointParameters
    {
        public double Value { get; set; }
        public double PositionPercent { get; set; }
    }
    internal class HypoidConeDistanceAndSpiralRotation
    {
        public double ConeDistance { get; set; }
        public double SpiralRotationAngle { get; set; }
    }
}
