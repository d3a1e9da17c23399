/*
 * Computes tooth thickness at an arbitrary diameter (adjustedDiameter) for the pinion or the gear
 * of a cylindrical pair. CalculateTransverseThickness picks the pitch diameter, offset coefficient
 * and tooth count for the analysed member. It then adds the involute-function difference between
 * the pressure angle at the pitch circle and the pressure angle at adjustedDiameter.
 * CalculateNormalThickness reuses that result and projects it with the helix angle at the same
 * diameter. CalculateTransverseThicknessType2 does the same involute step from a half-thickness
 * angle the caller supplies.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class AdjustedToothThicknessDinIso
    {
        public static double CalculateTransverseThickness(Gears.GeneralUtils.Type gearingType, AnalysisType analysisType,
                                                          EstimatedParameters estimatedParameters, Diameters diameters,
                                                          TypeModelData typeModelData, double adjustedDiameter)
        {
            // Only the gear of an internal gearing gets -1, so there the involute difference is
            // subtracted. Pinions and external gears keep +1.
            double symbol = 1;

            if (gearingType == GeneralUtils.Type.Internal && analysisType == AnalysisType.Gear)
            { symbol = -1; }

            double workDiameter = 0;

            // If analysisType is neither Pinion nor Gear, this value and the two below stay 0.
            if (analysisType == AnalysisType.Pinion)
            { workDiameter = diameters.PinionPitchDiameter; }
            else if (analysisType == AnalysisType.Gear)
            { workDiameter = diameters.GearPitchDiameter; }

            double offsetCoef = 0;

            if (analysisType == AnalysisType.Pinion)
            { offsetCoef = typeModelData.OffsetFirstObj; }
            else if (analysisType == AnalysisType.Gear)
            { offsetCoef = typeModelData.OffsetSecondObj; }

            double numberTeeth = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                numberTeeth = typeModelData.PinionTeethNumber;
            }
            else if (analysisType == AnalysisType.Gear)
            { numberTeeth = typeModelData.GearTeethNumber; }

            // Arc thickness is d_y·(s/d + symbol·(inv α − inv α_y)), where (π + 4x·tanα)/(2z) is
            // s/d at the pitch circle. For example, x = 0 and z = 20 give π/40 ≈ 0.0785.
            return adjustedDiameter * ((Math.PI + 4 * offsetCoef * Math.Tan(estimatedParameters.RadPressureAngle)) / (2 * numberTeeth) +
                          symbol * (Inv.CalculateInv(estimatedParameters.TanPressureAngle) - Inv.CalculateInv(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle,
                                                                                           workDiameter, adjustedDiameter))));
        }

        public static double CalculateNormalThickness(Gears.GeneralUtils.Type gearingType, AnalysisType analysisType,
                                                      EstimatedParameters estimatedParameters, Diameters diameters,
                                                      TypeModelData typeModelData, double adjustedDiameter)
        {
            double workDiameter = 0;

            if (analysisType == AnalysisType.Pinion)
            { workDiameter = diameters.PinionPitchDiameter; }
            else if (analysisType == AnalysisType.Gear)
            {
                workDiameter = diameters.GearPitchDiameter;
            }

            // Normal thickness is the transverse thickness times the cosine of the helix angle
            // that AdjustedBetaDinIso returns for adjustedDiameter.
            return (CalculateTransverseThickness(gearingType, analysisType, estimatedParameters, diameters,
                                                 typeModelData, adjustedDiameter) * Math.Cos(AdjustedBetaDinIso.Calculate(estimatedParameters.RadToothLeaningAngle,
                workDiameter, adjustedDiameter)));
        }

        public static double CalculateTransverseThicknessType2(double tanPressureAngle, double pithDiameter, double halfPithThicknessAngle, double adjustedDiameter)
        {
            // Uses the base-circle relation cos α_y = d·cos α / d_y. For d_y = d this yields α_y =
            // α, so the involute terms cancel and the result is d·halfPithThicknessAngle. A d_y
            // below d·cos α makes the ratio exceed 1, and Math.Acos returns NaN.
            double angleTanAdjustedDiameterCircle = Math.Acos(Math.Cos(tanPressureAngle) * pithDiameter / adjustedDiameter);
            return adjustedDiameter * (halfPithThicknessAngle + (Inv.CalculateInv(tanPressureAngle) - Inv.CalculateInv(angleTanAdjustedDiameterCircle)));
        }
    }
}
