/*
 * Keeps module, pitch, height, gap and fillet figures as plain doubles that default to zero. The
 * backlash formulas in IsoSizeDeviationsControl read these fields: TanPressureAngle for the
 * involute and adjusted-angle terms, RadPressureAngle and RadToothLeaningAngle for the sine,
 * cosine and tangent factors, and Module for the offset-line conversion. Both pressure-angle
 * fields therefore need to be filled.
 */
namespace TFlex.Gears.Cylindrical.Calculation
{
    // Значения, которые будут передаваться в диалог для уточнения после расчета
    internal class EstimatedParameters
    {
        public double RadToothLeaningAngle { get; set; }

        public double RadPressureAngle { get; set; }

        public double TanPressureAngle { get; set; }

        public double Module { get; set; }

        public double HaCoefficient { get; set; }

        public double HiCoefficient { get; set; }
        
        public double HfCoefficient { get; set; }

        public double RadialGapCoefficient { get; set; }

        public double NormalPitch { get; set; }

        public double TransversePitch { get; set; }

        public double AxialPith { get; set; }

        public double HaParameter { get; set; }

        public double HiParameter { get; set; }

        public double HfParameter { get; set; }

        public double FilletRadiusCoefficient { get; set; }

        public double FilletRadiusParameter { get; set; }
    }
}
