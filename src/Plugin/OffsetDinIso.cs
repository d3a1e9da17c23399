/*
 * Computes the minimum offset coefficient for the pinion or the gear. It takes the cut tooth
 * height divided by the module and subtracts sign·z·sin²(TanPressureAngle) / (2·cos β). With a
 * rounded rack, the tool's tip rounding reduces the cut height first. The sign is −1 only for the
 * gear of an internal gearing.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    internal class OffsetDinIso
    {
        public static double CalculateMinimumOffest(Type gearingType, AnalysisType analysisType, GearManufacturingType gearManufacturingType,
            EstimatedParameters estimatedParameters, TypeModelData typeModelData, double roundedRadius)
        {
            double hfCoefficient = estimatedParameters.HfCoefficient;
            double heightOfCutTeeth = 0d;
            double shortSidefromPropCircleToMiddleOfRoundness;
            // Tangent length from the rounding radius: with α = 20°, tan(35°) ≈ 0.700, so the
            // hypotenuse is ≈ 0.700·ρ.
            double hypotenuseFromPropCircleToMiddleOfRoundness = Math.Tan((Math.PI / 2 - estimatedParameters.RadPressureAngle) / 2) * roundedRadius;
            // Because sin(π − α) = sin α, the short side below equals hypotenuse·sin α.
            double angleFromPropCircleToMiddleOfRoundness = Math.PI - estimatedParameters.RadPressureAngle;

            double sign = 1d;

            if (gearingType == Type.Internal)
            {
                if (analysisType == AnalysisType.Gear)
                {
                    sign = -1d;
                }
            }

            // Stays 0 if analysisType is neither Pinion nor Gear, which leaves only the height
            // term.
            double teethNumber = 0d;

            if (analysisType == AnalysisType.Pinion)
            {
                teethNumber = typeModelData.PinionTeethNumber;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                teethNumber = typeModelData.GearTeethNumber;
            }

            if (gearManufacturingType == GearManufacturingType.RoundedRack)
            {
                shortSidefromPropCircleToMiddleOfRoundness = hypotenuseFromPropCircleToMiddleOfRoundness * Math.Sin(angleFromPropCircleToMiddleOfRoundness);
                // HfCoefficient is reduced by the rounding's vertical leg.
                heightOfCutTeeth = hfCoefficient - shortSidefromPropCircleToMiddleOfRoundness;
            }
            else
            {
                heightOfCutTeeth = hfCoefficient;
            }

            // The subtraction follows C# precedence: only the teeth term is divided by
            // 2·cos(RadToothLeaningAngle), not the height term.
            return heightOfCutTeeth / estimatedParameters.Module - sign * teethNumber * Math.Pow(Math.Sin(estimatedParameters.TanPressureAngle), Convert.ToDouble(Power.Two))
                / (Convert.ToDouble(Power.Two) * Math.Cos(estimatedParameters.RadToothLeaningAngle));
        }
    }
}
