/*
 * Computes tooth thickness and space width along the arc of a chosen diameter from involute
 * relations. TangentThickness is the base result. TangentThicknessHalfAngle divides it by the
 * diameter, and NormalThickness and NormalSpace scale the arc values by the cosine of the angle
 * from AdjustedBetaDinIso. The pressure angle at the chosen diameter comes from AdjustedPressAngle
 * under Gost and from AdjustedPressureAngleDinIso under DinIso. TangentSpace always uses the
 * DinIso variant.
 */
using System;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{   //Формула угловой толщины по постоянной хорде, коррегированнных колес:
    class AdjustedToothThickness
    {
        public static double TangentThickness(double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, GeneralUtils.Type geringType, AnalysisType typeObject, GeometricCalculationStandard geometricCalculationStandard)
        {
            // The sign is -1 only for the gear of an internal pair. It flips the involute terms
            // and, under Gost, the offset term. Every other combination of type and object uses
            // +1.
            double sign;
            if (geringType == GeneralUtils.Type.Internal && typeObject == AnalysisType.Gear)
            {
                sign = -1;
            }
            else
            {
                sign = 1;
            }
            // Stays 0 when the standard is neither Gost nor DinIso.
            double tangentThickness = 0;

            if (geometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                // At the pitch diameter the involute terms cancel, because acos(cos a) = a. With
                // offset 0, pitch diameter 40 and 20 teeth, this gives 40·(π/2)/20 = π ≈ 3.14,
                // half the circular pitch.
                tangentThickness = adjustedDiameter * ((Math.PI / 2 + sign * 2 * offset * Math.Tan(pressAngle)) / teethNumber + sign * Inv.CalculateInv(tanPressAngle) - sign * Inv.CalculateInv(AdjustedPressAngle.Angle(pithDiameter, tanPressAngle, adjustedDiameter)));
            }
            else if (geometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                // Unlike the Gost branch, the offset term here keeps its plus sign for internal
                // gears, and only the involute difference is multiplied by the sign.
                tangentThickness = adjustedDiameter * ((Math.PI + 4 * offset * Math.Tan(pressAngle)) / (2 * teethNumber) + sign * (Inv.CalculateInv(tanPressAngle) - Inv.CalculateInv(AdjustedPressureAngleDinIso.Calculate(tanPressAngle, pithDiameter, adjustedDiameter))));
            }

            return tangentThickness;
        }
        public static double TangentThicknessHalfAngle(double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, GeneralUtils.Type geringType, AnalysisType typeObject, GeometricCalculationStandard geometricCalculationStandard)
        {
            // Arc thickness divided by the diameter equals half the angle that the tooth subtends
            // at the centre.
            double tangentThicknessHalfAngle = TangentThickness(tanPressAngle, pressAngle, pithDiameter, teethNumber, offset, adjustedDiameter, geringType, typeObject, geometricCalculationStandard) / adjustedDiameter;
            return tangentThicknessHalfAngle;
        }

        public static double TangentSpace(double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, GeneralUtils.Type geringType, AnalysisType typeObject)
        {
            double sign;
            if (geringType == GeneralUtils.Type.Internal && typeObject == AnalysisType.Gear)
            {
                sign = -1;
            }
            else
            {
                sign = 1;
            }
            // The space width uses the same formula as the DinIso thickness with the offset and
            // involute terms negated. The two therefore add up to π·d/z at any diameter d.
            double tangentSpace = adjustedDiameter * ((Math.PI - 4 * offset * Math.Tan(pressAngle)) / (2 * teethNumber) - sign * (Inv.CalculateInv(tanPressAngle) - Inv.CalculateInv(AdjustedPressureAngleDinIso.Calculate(tanPressAngle, pithDiameter, adjustedDiameter))));
            return tangentSpace;
        }
        public static double NormalThickness(double radToothLeaningAngle, double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, GeneralUtils.Type geringType, AnalysisType typeObject, GeometricCalculationStandard geometricCalculationStandard)
        {
            double normalThickness;
            // Converts the transverse arc thickness to the normal section using the cosine of the
            // helix angle at the adjusted diameter.
            normalThickness = TangentThickness(tanPressAngle, pressAngle, pithDiameter, teethNumber, offset, adjustedDiameter, geringType, typeObject, geometricCalculationStandard) * Math.Cos(AdjustedBetaDinIso.Calculate(radToothLeaningAngle, pithDiameter, adjustedDiameter));
            return normalThickness;
        }
        public static double NormalSpace(double radToothLeaningAngle, double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, GeneralUtils.Type geringType, AnalysisType typeObject)
        {
            double normalSpace;
            normalSpace = TangentSpace(tanPressAngle, pressAngle, pithDiameter, teethNumber, offset, adjustedDiameter, geringType, typeObject) * Math.Cos(AdjustedBetaDinIso.Calculate(radToothLeaningAngle, pithDiameter, adjustedDiameter));
            return normalSpace;
        }
    }
}
