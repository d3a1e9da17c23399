/*
 * Computes the general normal length over k teeth for the pinion or gear. NumberTeeth picks k from
 * either the standard, Inv-based formula or the alternative formula, both evaluated at the
 * diameter DiameterVCylinderDinIso returns. It then clamps k between bounds from
 * MaxMinNumberTeeth, which evaluates the same formulas at limiting diameters with fixed offsets.
 * CalculateLength turns a chosen k into the length, and CalculateMinimumDepthOfMeasuringObject
 * combines that length with CalculateBetaB. For the gear of an internal pair a direction factor of
 * -1 flips signs throughout.
 */
using System;
using System.Linq;
using TFlex.Gears.Cylindrical.Calculation;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    class GeneralNormalLengthDinIso
    {
        public static double NumberTeeth(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, DomainDefinition domainDefinition, ExternalInternalDiameters externalInternalDiameters, CalculationVariant calculationVariant)
        {
            // direction is -1 only for the gear of an internal pair; it flips both the offset term
            // and the +1 step added before Math.Floor.
            double direction = 1;

            if(gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                direction = -1;
            }
            double basicDiameter = 0;
            double pitchDiameter = 0;
            double teeth = 0;
            double hod = 0;

            // Any other AnalysisType leaves all four values at 0, so the later divisions by teeth
            // give infinity or NaN.
            if(analysisType == AnalysisType.Pinion)
            {
                basicDiameter = diameters.PinionBasicDiameter;
                pitchDiameter = diameters.PinionPitchDiameter;
                teeth = typeModelData.PinionTeethNumber;
                hod = typeModelData.OffsetFirstObj;
            }
            else if(analysisType == AnalysisType.Gear)
            {
                basicDiameter = diameters.GearBasicDiameter;
                pitchDiameter = diameters.GearPitchDiameter;
                teeth = typeModelData.GearTeethNumber;
                hod = typeModelData.OffsetSecondObj;
            }

            double numberTeeth = 0;

            // If calculationVariant matches neither branch, numberTeeth stays 0 and only the clamp
            // below can change it.
            if(calculationVariant == CalculationVariant.Standart)
            {
                // k = floor(z/π·(tan αy/cos²βb − inv α − direction·2·hod·tan α/z) + direction).
                // Example: z 20 with a bracket of 0.40 gives 20/π·0.40 ≈ 2.546; adding 1 and
                // flooring gives 3.
                numberTeeth = Math.Floor((teeth / Math.PI) * (Math.Tan(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, pitchDiameter, DiameterVCylinderDinIso.Calculate(gearingType, analysisType, estimatedParameters, diameters, typeModelData))) / Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2) - Inv.CalculateInv(estimatedParameters.TanPressureAngle) - direction * (2 * hod * Math.Tan(estimatedParameters.RadPressureAngle) / teeth)) + direction * 1);
            }
            else if(calculationVariant == CalculationVariant.Alterntive)
            {
                // k = floor((√(dV² − db²)/cos βb − direction·Sbn)/AdjustedNormalPitch at db +
                // direction), where dV comes from DiameterVCylinderDinIso and Sbn from
                // CalculateNormalThicknessB.
                numberTeeth = Math.Floor(((Math.Sqrt(Math.Pow(DiameterVCylinderDinIso.Calculate(gearingType, analysisType, estimatedParameters, diameters, typeModelData), 2) - Math.Pow(basicDiameter, 2)) / Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters))) - direction * (SpecialParameresByBasicDiamaterDinIso.CalculateNormalThicknessB(gearingType, analysisType, estimatedParameters, diameters, typeModelData))) / SpecialParameresByBasicDiamaterDinIso.AdjustedNormalPitch(analysisType, estimatedParameters, diameters, basicDiameter) + direction * 1);
            }

            // Both bounds are recomputed on every call with the same calculationVariant, except
            // that the bounds for an internal gear always switch to the alternative formula.
            double maxNumberTeeth = MaxMinNumberTeeth(TypeMaxMin.Max, gearingType, analysisType, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            double minNumberTeeth = MaxMinNumberTeeth(TypeMaxMin.Min, gearingType, analysisType, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);

            // The max check runs before the min check, so if min exceeds max the result ends at
            // min. Example: k 5 with bounds 2..4 becomes 4.
            if(numberTeeth > maxNumberTeeth)
            {
                numberTeeth = maxNumberTeeth;
            }

            if(numberTeeth < minNumberTeeth)
            {
                numberTeeth = minNumberTeeth;
            }

            return numberTeeth;
        }

        public static double MaxMinNumberTeeth(TypeMaxMin typeMaxMin, Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, DomainDefinition domainDefinition, ExternalInternalDiameters externalInternalDiameters, CalculationVariant calculationVariant)
        {
            double konst = 0;
            double metricDiameter1 = 0;
            double metricPitchDiameter = 0;
            double teeth = 0;
            double hod = 0;

            // For the max bound, external cases use Da1 or Da2 with konst 0.5, while the gear of
            // an internal pair uses twice RadiusIntersectionETGear.Evol with konst −0.5.
            if(typeMaxMin == TypeMaxMin.Max)
            {
                if(gearingType == Type.Internal && analysisType == AnalysisType.Gear)
                {
                    metricDiameter1 = 2 * domainDefinition.RadiusIntersectionETGear.Evol;
                    metricPitchDiameter = diameters.GearPitchDiameter;
                    teeth = typeModelData.GearTeethNumber;
                    hod = typeModelData.OffsetSecondObj;
                    konst = -0.5;
                    // Reassigning the parameter only affects this call; the caller's
                    // calculationVariant is unchanged.
                    calculationVariant = CalculationVariant.Alterntive;
                }
                else
                {
                    if(analysisType == AnalysisType.Pinion)
                    {
                        metricDiameter1 = externalInternalDiameters.Da1;
                        metricPitchDiameter = diameters.PinionPitchDiameter;
                        teeth = typeModelData.PinionTeethNumber;
                        hod = typeModelData.OffsetFirstObj;
                    }
                    else if(analysisType == AnalysisType.Gear)
                    {
                        metricDiameter1 = externalInternalDiameters.Da2;
                        metricPitchDiameter = diameters.GearPitchDiameter;
                        teeth = typeModelData.GearTeethNumber;
                        hod = typeModelData.OffsetSecondObj;
                    }

                    konst = 0.5;
                }
            }
            else if(typeMaxMin == TypeMaxMin.Min)
            {
                // The min bound swaps the diameters: the internal gear uses Da2 with konst 0.5,
                // while the external pinion or gear use twice the RadiusIntersectionET…Evol value
                // with konst 1.5.
                if(gearingType == Type.Internal && analysisType == AnalysisType.Gear)
                {
                    metricDiameter1 = externalInternalDiameters.Da2;
                    metricPitchDiameter = diameters.GearPitchDiameter;
                    teeth = typeModelData.GearTeethNumber;
                    hod = typeModelData.OffsetSecondObj;
                    konst = 0.5;
                    calculationVariant = CalculationVariant.Alterntive;
                }
                else
                {
                    if(analysisType == AnalysisType.Pinion)
                    {
                        metricDiameter1 = 2 * domainDefinition.RadiusIntersectionETPinion.Evol;
                        metricPitchDiameter = diameters.PinionPitchDiameter;
                        teeth = typeModelData.PinionTeethNumber;
                        hod = typeModelData.OffsetFirstObj;
                    }
                    else if(analysisType == AnalysisType.Gear)
                    {
                        metricDiameter1 = 2 * domainDefinition.RadiusIntersectionETGear.Evol;
                        metricPitchDiameter = diameters.GearPitchDiameter;
                        teeth = typeModelData.GearTeethNumber;
                        hod = typeModelData.OffsetSecondObj;
                    }

                    konst = 1.5;
                }
            }

            // Same sign rule as in NumberTeeth: -1 only for the gear of an internal pair.
            double calculationDirection = 1;

            if(gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                calculationDirection = -1;
            }
            double basicDiameter = 0;

            if(analysisType == AnalysisType.Pinion)
            {
                basicDiameter = diameters.PinionBasicDiameter;
            }
            else if(analysisType == AnalysisType.Gear)
            {
                basicDiameter = diameters.GearBasicDiameter;
            }
            double numberTeeth = 0;

            if(calculationVariant == CalculationVariant.Standart)
            {
                // This is the standard formula of NumberTeeth, evaluated at metricDiameter1 and
                // with konst in place of direction·1. Example: a value of 2.546 before the offset
                // gives floor(3.046) = 3 with konst 0.5 and floor(4.046) = 4 with konst 1.5.
                numberTeeth = Math.Floor((teeth / Math.PI) * (Math.Tan(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, metricPitchDiameter, metricDiameter1)) / (Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2)) - Inv.CalculateInv(estimatedParameters.TanPressureAngle) - calculationDirection * (2 * hod * Math.Tan(estimatedParameters.RadPressureAngle) / teeth)) + konst);
            }
            else if(calculationVariant == CalculationVariant.Alterntive)
            {
                // If metricDiameter1 is below basicDiameter the square root gives NaN. NaN fails
                // both comparisons in the NumberTeeth clamp, so that bound is then ignored.
                numberTeeth = Math.Floor(((Math.Sqrt(Math.Pow(metricDiameter1, 2) - Math.Pow(basicDiameter, 2)) / Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters))) - calculationDirection * (SpecialParameresByBasicDiamaterDinIso.CalculateNormalThicknessB(gearingType, analysisType, estimatedParameters, diameters, typeModelData))) / SpecialParameresByBasicDiamaterDinIso.AdjustedNormalPitch(analysisType, estimatedParameters, diameters, basicDiameter) + konst);
            }
            return numberTeeth;
        }

        public static double CalculateLength(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, DomainDefinition domainDefinition, ExternalInternalDiameters externalInternalDiameters, CalculationVariant calculationVariant, double measureNumberTeeth)
        {
            double length = 0;
            double teeth = 0;
            double hod = 0;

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

            // measureNumberTeeth is normally the k from NumberTeeth; if calculationVariant matches
            // neither branch, 0 is returned.
            if(calculationVariant == CalculationVariant.Standart)
            {
                double direction = 1;

                if(gearingType == Type.Internal && analysisType == AnalysisType.Gear)
                {
                    direction = -1;
                }

                // W = m·cos α·(π(k − 0.5) + z·inv αt) + direction·2·hod·m·sin α. Example: m 2,
                // both angles 20°, k 3, z 20, inv 0.0149, hod 0 give 1.8794·(7.854 + 0.298) ≈
                // 15.32.
                length = estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle) * (Math.PI * (measureNumberTeeth - 0.5) + teeth * Inv.CalculateInv(estimatedParameters.TanPressureAngle)) + direction * 2 * hod * estimatedParameters.Module * Math.Sin(estimatedParameters.RadPressureAngle);
            }
            else if(calculationVariant == CalculationVariant.Alterntive)
            {
                if(gearingType == Type.Internal && analysisType == AnalysisType.Gear)
                {
                    // For an internal gear the length is k times CalculateNormalPitchB minus
                    // CalculateNormalThicknessB.
                    length = ((measureNumberTeeth * SpecialParameresByBasicDiamaterDinIso.CalculateNormalPitchB(estimatedParameters))) - (SpecialParameresByBasicDiamaterDinIso.CalculateNormalThicknessB(gearingType, analysisType, estimatedParameters, diameters, typeModelData));
                }
                else
                {
                    // Otherwise the length is (k − 1) pitches plus one thickness. Example: pitch
                    // 5.904, thickness 3.5 and k 3 give 11.808 + 3.5 = 15.308.
                    length = (measureNumberTeeth - 1) * SpecialParameresByBasicDiamaterDinIso.CalculateNormalPitchB(estimatedParameters) + SpecialParameresByBasicDiamaterDinIso.CalculateNormalThicknessB(gearingType, analysisType, estimatedParameters, diameters, typeModelData);
                }
            }

            return length;
        }

        public static double CalculateMinimumDepthOfMeasuringObject(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, DomainDefinition domainDefinition, ExternalInternalDiameters externalInternalDiameters, CalculationVariant calculationVariant, double measureNumberTeeth)
        {
            // The measuring-object height grows linearly with the length: W 30 gives 1.2 + 0.54 =
            // 1.74.
            double measuringObjectHeight = 1.2 + 0.018 * CalculateLength(gearingType, analysisType, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant, measureNumberTeeth);

            // Depth = W·sin βb + height·cos βb, so for βb 0 it is just the height. CalculateLength
            // is called again with identical arguments, so both uses see the same W.
            return CalculateLength(gearingType, analysisType, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant, measureNumberTeeth) * Math.Sin(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)) + measuringObjectHeight * Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters));
        }
    }
}
