/*
 * Residual function for the angle search in CalculateAngleAlfaKtDinIso. It returns a +
 * inv(a)·sin²βb − (tan α' + sign·νb·cos²βb). Here βb and νb come from
 * SpecialParameresByBasicDiamaterDinIso, and α' is the adjusted pressure angle at the analysed
 * member's pitch and V-cylinder diameters.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    internal class EqationAngleAlfaKt
    {


        public static double FormulaCalculateAngle(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, double angleAlfaKt)
        {
            // The sign is −1 only when the gear of an internal gearing is analysed; the pinion of
            // an internal gearing keeps +1.
            double sign = 1d;
            if (gearingType == Type.Internal)
            {
                if (analysisType == AnalysisType.Gear)
                {
                    sign = -1d;
                }
            }

            // Stays 0 if analysisType is neither Pinion nor Gear.
            double diameter = default;

            if (analysisType == AnalysisType.Pinion)
            {
                diameter = diameters.PinionPitchDiameter;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                diameter = diameters.GearPitchDiameter;
            }

            return angleAlfaKt
                + Inv.CalculateInv(angleAlfaKt) * Math.Pow(Math.Sin(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), Convert.ToDouble(Power.Two))
                - (Math.Tan(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle,
                diameter, DiameterVCylinderDinIso.Calculate(gearingType, analysisType, estimatedParameters, diameters, typeModelData)))
                + sign * SpecialParameresByBasicDiamaterDinIso.CalculateNuB(gearingType, analysisType, estimatedParameters, typeModelData)
                * Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), Convert.ToDouble(Power.Two)));
        }
    }
}
