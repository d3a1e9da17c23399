/*
 * Collects helper formulas evaluated on the base cylinder or at an arbitrary diameter, used by
 * GeneralNormalLengthDinIso and DimensionMDinIso. AnalysisType selects the pinion or gear pitch or
 * base diameter. CalculateNormalThicknessB passes the base diameter to
 * AdjustedToothThicknessDinIso. AdjustedNormalPitch multiplies AdjustedTransversePitch by the
 * cosine of AdjustedBeta, both taken at the same diameter.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    class SpecialParameresByBasicDiamaterDinIso
    {
        /// <summary>
        /// Бета_b
        /// </summary>
        public static double CalculateBetaB(EstimatedParameters estimatedParameters)
        {
            // sin βb = sin β·cos α. Example: β 15° and α 20° give 0.2588·0.9397 = 0.2432, so βb ≈
            // 14.08°.
            return Math.Asin(Math.Sin(estimatedParameters.RadToothLeaningAngle) * Math.Cos(estimatedParameters.RadPressureAngle));
        }

        public static double CalculateNormalPitchB(EstimatedParameters estimatedParameters)
        {
            // Example: a NormalPitch of 6.2832 at 20° gives 6.2832·0.9397 ≈ 5.904.
            return estimatedParameters.NormalPitch * Math.Cos(estimatedParameters.RadPressureAngle);
        }

        public static double CalculateTransversePitchB(EstimatedParameters estimatedParameters)
        {
            // This is the same scaling for TransversePitch, but using TanPressureAngle.
            return estimatedParameters.TransversePitch * Math.Cos(estimatedParameters.TanPressureAngle);
        }

        /// <summary>
        /// Sbn
        /// </summary>
        public static double CalculateNormalThicknessB(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            // For an unknown AnalysisType basicDiameter stays 0, and that 0 is passed on.
            double basicDiameter = 0;

            if(analysisType == AnalysisType.Pinion)
            {
                basicDiameter = diameters.PinionBasicDiameter;
            }
            else if(analysisType == AnalysisType.Gear)
            {
                basicDiameter = diameters.GearBasicDiameter;
            }

            return AdjustedToothThicknessDinIso.CalculateNormalThickness(gearingType, analysisType, estimatedParameters, diameters, typeModelData, basicDiameter);
        }

        public static double CalculateNuB(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            double direction = 1;

            if(gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                direction = -1;
            }

            double hod = 0;
            double teeth = 0;

            if(analysisType == AnalysisType.Pinion)
            {
                teeth = typeModelData.PinionTeethNumber;
                hod = typeModelData.OffsetFirstObj;
            }
            else if(analysisType == AnalysisType.Gear)
            {
                teeth = typeModelData.GearTeethNumber;
                hod = typeModelData.OffsetSecondObj;
            }

            // ν = (π − 4·hod·tan α)/(2z) − direction·inv αt. Example: z 20, hod 0 and inv 0.0149
            // give 0.0785 − 0.0149 = 0.0636, or 0.0934 for an internal gear.
            return ((Math.PI - 4 * hod * Math.Tan(estimatedParameters.RadPressureAngle)) / (2 * teeth)) - direction * Inv.CalculateInv(estimatedParameters.TanPressureAngle);
        }

        public static double AdjustedNormalPitch(AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, double adjustedDiameter)
        {
            // The normal pitch at adjustedDiameter is the transverse pitch there times the cosine
            // of the helix angle there.
            return AdjustedTransversePitch(analysisType, estimatedParameters, diameters, adjustedDiameter) * Math.Cos(AdjustedBeta(analysisType, estimatedParameters, diameters, adjustedDiameter));
        }

        public static double AdjustedTransversePitch(AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, double adjustedDiameter)
        {
            double pitchDiameter = 0;

            switch(analysisType)
            {
                case AnalysisType.Pinion:
                {
                    pitchDiameter = diameters.PinionPitchDiameter;
                }
                break;

                case AnalysisType.Gear:
                {
                    pitchDiameter = diameters.GearPitchDiameter;
                }
                break;
            }
            // betaIstirn is π·m/cos β; scaling it by adjustedDiameter/pitchDiameter moves it to
            // adjustedDiameter. Example: m 2, β 0, d 40 and adjusted 36 give 6.2832·0.9 ≈ 5.655.
            double betaIstirn = Math.PI * estimatedParameters.Module / Math.Cos(estimatedParameters.RadToothLeaningAngle);

            // A pitchDiameter of 0 (unknown AnalysisType) makes this division give infinity or NaN
            // rather than throwing.
            return adjustedDiameter * betaIstirn / pitchDiameter;
        }

        public static double AdjustedBeta(AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, double adjustedDiameter)
        {
            double pitchDiameter = 0;

            switch(analysisType)
            {
                case AnalysisType.Pinion:
                    {
                        pitchDiameter = diameters.PinionPitchDiameter;
                    }
                    break;
                case AnalysisType.Gear:
                    {
                        pitchDiameter = diameters.GearPitchDiameter;
                    }
                    break;
            }

            // tan βy = tan β·dy/d, so the angle shrinks on a smaller diameter; β 0 gives 0 at any
            // diameter.
            return Math.Atan(Math.Tan(estimatedParameters.RadToothLeaningAngle) * adjustedDiameter / pitchDiameter);
        }
    }
}
