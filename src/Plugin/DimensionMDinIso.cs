/*
 * Computes dimension M for the pinion or gear. The caller must first compute sizeD and the angle
 * angleAlfaKt and pass both into CalculateDimensionM. That method takes the centre diameter from
 * CenterMeasuringBallDiameter (base diameter / cos angleAlfaKt), scales it by cos(π/2z) when the
 * tooth count is odd, and adds sizeD times a direction factor. CalculateSizeD combines angles from
 * CalculateAngleAlfaKtDinIso, AdjustedPressureAngleDinIso and
 * SpecialParameresByBasicDiamaterDinIso.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    class DimensionMDinIso
    {
        public static double CalculateDimensionM(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, double sizeD, double angleAlfaKt)
        {
            double dimensionM = 0;
            // calculationDiretion is -1 only for the gear of an internal pair; every other
            // combination keeps 1, and it multiplies the sizeD passed in.
            double calculationDiretion = 1;

            if(gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                calculationDiretion = -1;
            }

            double teeth = 0;

            if(analysisType == AnalysisType.Pinion)
            {
                teeth = typeModelData.PinionTeethNumber;
            }
            else if(analysisType == AnalysisType.Gear)
            {
                teeth = typeModelData.GearTeethNumber;
            }

            // A teeth value of 0 (unknown AnalysisType) takes the even branch. Example: with a
            // centre diameter of 50, 18 teeth use the full 50, while 17 teeth give 50·cos(π/34) ≈
            // 50·0.99573 ≈ 49.79 before sizeD is added.
            if(teeth % 2 == 0)
            {
                dimensionM = CenterMeasuringBallDiameter(analysisType, diameters, angleAlfaKt) + calculationDiretion * sizeD;
            }
            else
            {
                dimensionM = CenterMeasuringBallDiameter(analysisType, diameters, angleAlfaKt) * Math.Cos(Math.PI / (2 * teeth)) + calculationDiretion * sizeD;
            }

            return dimensionM;
        }

        public static double CalculateSizeD(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            double calculationDiretion = 1;

            if(gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                calculationDiretion = -1;
            }
            double teeth = 0;
            double pitchDiameter = 0;

            if(analysisType == AnalysisType.Pinion)
            {
                teeth = typeModelData.PinionTeethNumber;
                pitchDiameter = diameters.PinionPitchDiameter;
            }
            else if(analysisType == AnalysisType.Gear)
            {
                teeth = typeModelData.GearTeethNumber;
                pitchDiameter = diameters.GearPitchDiameter;
            }

            // Result = direction·z·m·cos(RadPressureAngle)·(tan αKt − tan αy)/cos²βb. αKt comes
            // from CalculateAngleAlfaKtDinIso.Angle, αy from AdjustedPressureAngleDinIso at the
            // diameter DiameterVCylinderDinIso returns, and βb from CalculateBetaB; direction is
            // -1 for an internal gear.
            return calculationDiretion * teeth * estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle) * (Math.Tan(CalculateAngleAlfaKtDinIso.Angle(gearingType, analysisType, estimatedParameters, diameters, typeModelData)) - Math.Tan(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, pitchDiameter, DiameterVCylinderDinIso.Calculate(gearingType, analysisType, estimatedParameters, diameters, typeModelData)))) / Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2);
        }

        public static double CenterMeasuringBallDiameter(AnalysisType analysisType, Diameters diameters, double angleAlfaKt)
        {
            double basicDiameter = 0;

            if(analysisType == AnalysisType.Pinion)
            {
                basicDiameter = diameters.PinionBasicDiameter;
            }
            else if(analysisType == AnalysisType.Gear)
            {
                basicDiameter = diameters.GearBasicDiameter;
            }

            // Example: a base diameter of 40 with cos(angleAlfaKt) = 0.8 gives 50. For an unknown
            // AnalysisType the base diameter stays 0, so the result is 0.
            return basicDiameter / Math.Cos(angleAlfaKt);
        }
    }
}
