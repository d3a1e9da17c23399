/*
 * Holds the chamfer sizes for a spline, either the defaults or values from a ChamferElementInput
 * converted to millimetres and degrees. IsZeroValue tells callers whether either offset or the
 * rounding is zero.
 */
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.Spline
{
    internal class ChamferOption
    {
        public double SplineSideLength { get; set; } = 0.1;

        public double SplineDiamLength { get; set; } = 0.2;

        public double Rounding { get; set; } = 0.3;

        public double Angle { get; set; } = 45;

        public ChamferOption() { }

        public ChamferOption(ChamferElementInput chamfer)
        {
            SplineSideLength = chamfer.FirstOffset.In_mm();
            SplineDiamLength = chamfer.SecondOffset.In_mm();
            Rounding = chamfer.Rounding.In_mm();
            Angle = chamfer.Angle.In_deg();
        }

        internal bool IsZeroValue()
        {
            // Angle is not part of this test, so a zero angle on its own does not count as a zero
            // value.
            return SplineSideLength == 0 || SplineDiamLength == 0 || Rounding == 0;
        }
    }
}
