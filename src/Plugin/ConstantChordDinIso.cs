/*
 * Computes the constant-chord length (Wf) and its height (Hf) for one wheel of a pair. Both
 * methods pick the offset from TypeModelData by AnalysisType and share the bracket m(π/2 +
 * 2·hod·tan α), so the height is half the gap between Da1/Da2 and the pitch diameter, minus half
 * the length times tan(TanPressureAngle).
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
    class ConstantChordDinIso
    {
        /// <summary>
        /// Wf
        /// </summary>
        public static double CalculateLength(AnalysisType analysisType, EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            // For any AnalysisType other than Pinion or Gear, hod stays 0 and the zero-offset
            // value results.
            double hod = 0;

            if(analysisType == AnalysisType.Pinion)
            {
                hod = typeModelData.OffsetFirstObj;
            }
            else if(analysisType == AnalysisType.Gear)
            {
                hod = typeModelData.OffsetSecondObj;
            }

            // Example: Module 2, hod 0, RadToothLeaningAngle 0 and TanPressureAngle 20° give
            // 2·1.5708·cos²20° = 2·1.5708·0.8830 ≈ 2.774.
            return estimatedParameters.Module * (Math.PI / 2 + 2 * hod * Math.Tan(estimatedParameters.RadPressureAngle)) * Math.Pow(Math.Cos(estimatedParameters.TanPressureAngle), 2) / Math.Cos(estimatedParameters.RadToothLeaningAngle);
        }

        /// <summary>
        /// Hf
        /// </summary>
        public static double CalculateHeigth(AnalysisType analysisType, EstimatedParameters estimatedParameters, TypeModelData typeModelData, Diameters diameters, ExternalInternalDiameters externalInternalDiameters)
        {
            double hod = 0;
            double heigth = 0;

            if(analysisType == AnalysisType.Pinion)
            {
                heigth = Math.Abs(externalInternalDiameters.Da1 - diameters.PinionPitchDiameter) / 2;
                hod = typeModelData.OffsetFirstObj;
            }
            else if(analysisType == AnalysisType.Gear)
            {
                heigth = Math.Abs(externalInternalDiameters.Da2 - diameters.GearPitchDiameter) / 2;
                hod = typeModelData.OffsetSecondObj;
            }

            // The subtracted term equals CalculateLength·tan(TanPressureAngle)/2. With the example
            // values of CalculateLength it is 1.387·0.364 ≈ 0.505, so |Da − d|/2 = 2 gives ≈
            // 1.495.
            return heigth - estimatedParameters.Module / 2 * (Math.PI / 2 + 2 * hod * Math.Tan(estimatedParameters.RadPressureAngle)) * Math.Sin(estimatedParameters.TanPressureAngle) * Math.Cos(estimatedParameters.TanPressureAngle) / Math.Cos(estimatedParameters.RadToothLeaningAngle);
        }
    }
}
