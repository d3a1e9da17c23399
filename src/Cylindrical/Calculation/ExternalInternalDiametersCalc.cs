/*
 * Computes the tip diameters (Da1 for the pinion, Da2 for the gear) and root diameters (Df1, Df2)
 * of a cylindrical gear pair. The formulas are chosen by calculation standard, gear type
 * (external, rack or internal) and manufacturing type. After the formulas, later steps override
 * the results in a fixed order: the user's Da inputs, then middle tolerance values on a second
 * calculation, then a lower bound that keeps Da2 no smaller than the gear's base diameter. Because
 * each step overwrites the one before, moving them changes which value wins.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class ExternalInternalDiametersCalc
    {
        /// <summary>
        /// Middle tolerance diameters are used only when this is true and the tolerance range is
        /// not Nominal.
        /// </summary>
        public bool IsSecondCalculation { get; set; } = false;
        public ExternalInternalDiameters Calculate(DialogData data, TypeModelData typeModelData, Diameters diameters, CutterParameters сutterParameters,
            GearingParameters gearingParameters, EstimatedParameters estimatedParameters, MiddleToleranceRanges middleToleranceRanges)
        {
            var externalInternalDiameters = new ExternalInternalDiameters();
            // This is reset on every call. It becomes true only when the final Da2 is raised to
            // the base diameter.
            externalInternalDiameters.CorrectDa2 = false;
            var middleRanges = false;
            if(data.ToleranceRangeType!=Plugin.ToleranceRangeType.Nominal && IsSecondCalculation) { middleRanges = true; }
            if (data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                if (data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // For a gear cutter, the root comes from the cutter's center distance and tip
                    // diameter: Df = 2·a0 − da0.
                    externalInternalDiameters.Df1 = 2 * сutterParameters.PinionCenterDistance - сutterParameters.PinionDa0;
                }
                else
                {
                    // For rack-type tooling, Df = d − 2(hf* − x)m. Example: d 40, hf* 1.25, x 0.2
                    // and m 2 give 40 − 4.2 = 35.8.
                    externalInternalDiameters.Df1 = diameters.PinionPitchDiameter - 2 * (estimatedParameters.HfCoefficient - typeModelData.OffsetFirstObj) * estimatedParameters.Module;
                }

                if (data.Type == Type.External || data.Type == Type.Rack)
                {
                    if (data.GearManufacturingType == GearManufacturingType.GearCutter)
                    {
                        externalInternalDiameters.Df2 = 2 * сutterParameters.GearCenterDistance - сutterParameters.GearDa0;
                    }
                    else
                    {
                        externalInternalDiameters.Df2 = diameters.GearPitchDiameter - 2 * (estimatedParameters.HfCoefficient - typeModelData.OffsetSecondObj) * estimatedParameters.Module;
                    }
                }
                else
                {
                    if (data.Type == Type.Internal && data.GearManufacturingType == GearManufacturingType.GearCutter)
                    {
                        // For an internal gear the root circle lies outside the pitch circle, so
                        // the cutter term and the offset term are added instead.
                        externalInternalDiameters.Df2 = 2 * сutterParameters.GearCenterDistance + сutterParameters.GearDa0;
                    }
                    else
                    {
                        externalInternalDiameters.Df2 = diameters.GearPitchDiameter + 2 * (estimatedParameters.HfCoefficient + typeModelData.OffsetSecondObj) * estimatedParameters.Module;
                    }
                }

                var levelingFactorDyGear = gearingParameters.LevelingFactorDy;
                // In SingleGear mode both leveling factors are zeroed, so they drop out of every
                // Da formula below.
                if (data.GearEditMode == GearEditMode.SingleGear) levelingFactorDyGear = 0;
                var levelingFactorDy0Gear = сutterParameters.LevelingFactorDy0;
                if (data.GearEditMode == GearEditMode.SingleGear) levelingFactorDy0Gear = 0;

                if (((data.Type == Type.External || data.Type == Type.Rack) && data.GearManufacturingType == GearManufacturingType.MillingCutter) ||
                    ((data.Type == Type.External || data.Type == Type.Rack) && data.GearManufacturingType == GearManufacturingType.RoundedRack) ||
                    ((data.Type == Type.External || data.Type == Type.Rack) && data.GearManufacturingType == GearManufacturingType.AtStandard))
                {
                    // Da = d + 2(ha* + x − Dy)m. The same Dy value is used for pinion and gear.
                    externalInternalDiameters.Da1 = diameters.PinionPitchDiameter + 2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetFirstObj - levelingFactorDyGear) * estimatedParameters.Module;
                    externalInternalDiameters.Da2 = diameters.GearPitchDiameter + 2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetSecondObj - levelingFactorDyGear) * estimatedParameters.Module;
                }
                else if ((data.Type == Type.External || data.Type == Type.Rack) && data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    // With a gear cutter on an external pair, each tip diameter is set from the
                    // mate's root diameter and the radial gap: Da1 = 2a − Df2 − 2c*m. Df must
                    // therefore already be computed. Example: a 50, Df2 55.8, c* 0.25 and m 2 give
                    // 43.2.
                    externalInternalDiameters.Da1 = 2 * typeModelData.CenterDistance - externalInternalDiameters.Df2 - 2 * estimatedParameters.RadialGapCoefficient * estimatedParameters.Module;
                    externalInternalDiameters.Da2 = 2 * typeModelData.CenterDistance - externalInternalDiameters.Df1 - 2 * estimatedParameters.RadialGapCoefficient * estimatedParameters.Module;
                }
                else if (data.Type == Type.Internal && data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    externalInternalDiameters.Da1 = diameters.PinionPitchDiameter + 2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetFirstObj + levelingFactorDyGear - levelingFactorDy0Gear) * estimatedParameters.Module;
                    double A;
                    // A falls linearly from 0.25 at zero offset and reaches 0 at offset 2, so the
                    // switch to 0 at 2 has no jump. Example: offset 0.4 gives 0.2.
                    if (typeModelData.OffsetSecondObj < 2)
                    {
                        A = 0.25 - 0.125 * typeModelData.OffsetSecondObj;
                    }
                    else
                    {
                        A = 0;
                    }
                    externalInternalDiameters.Da2 = diameters.GearPitchDiameter - 2 * (estimatedParameters.HaCoefficient - typeModelData.OffsetSecondObj + levelingFactorDyGear - A) * estimatedParameters.Module;
                }
                else
                {
                    // This branch covers internal pairs not cut by a gear cutter. The gear's tip
                    // uses a fixed 0.2 term in place of A.
                    externalInternalDiameters.Da1 = diameters.PinionPitchDiameter + 2 * (estimatedParameters.HaCoefficient + typeModelData.OffsetFirstObj) * estimatedParameters.Module;
                    externalInternalDiameters.Da2 = diameters.GearPitchDiameter - 2 * (estimatedParameters.HaCoefficient - typeModelData.OffsetSecondObj - 0.2) * estimatedParameters.Module;
                }
            }
            else if (data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                var additionalTipReliefPinion = 0.0;
                var additionalTipReliefGear = 0.0;
                // Any TypeTipRadiusFactor other than NonZero leaves both reliefs at 0.
                if (data.TypeTipRadiusFactor == TypeTipRadiusFactor.NonZero)
                {
                    additionalTipReliefPinion = data.TipRadiusFactorPinion;
                    additionalTipReliefGear = data.TipRadiusFactorGear;
                }
                else if (data.TypeTipRadiusFactor == TypeTipRadiusFactor.Zero)
                {
                    additionalTipReliefPinion = 0.0;
                    additionalTipReliefGear = 0.0;
                }

                if (data.GearManufacturingType == GearManufacturingType.AtStandard)
                {
                    // Under DIN/ISO the pinion is always treated as external, and only the gear
                    // passes the real gear type. If no manufacturing type below matches, Da and Df
                    // keep whatever the new object holds.
                    externalInternalDiameters.Da1 = ExternalInternalDiametersDinIso.StandardExternalDa(Type.External, AnalysisType.Pinion, estimatedParameters, diameters,
                        typeModelData, additionalTipReliefPinion);
                    externalInternalDiameters.Da2 = ExternalInternalDiametersDinIso.StandardExternalDa(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData,
                        additionalTipReliefGear);
                    externalInternalDiameters.Df1 = ExternalInternalDiametersDinIso.StandardInternalDf(Type.External, AnalysisType.Pinion, diameters.PinionPitchDiameter,
                        typeModelData.OffsetFirstObj, estimatedParameters.Module, estimatedParameters.HfParameter);
                    externalInternalDiameters.Df2 = ExternalInternalDiametersDinIso.StandardInternalDf(data.Type, AnalysisType.Gear, diameters.GearPitchDiameter, typeModelData.
                        OffsetSecondObj, estimatedParameters.Module, estimatedParameters.HfParameter);
                }

                // The three manufacturing blocks are independent ifs, and a single type matches at
                // most one of them. They share the Da formula and differ only in how Df is found.
                if (data.GearManufacturingType == GearManufacturingType.MillingCutter || data.GearManufacturingType == GearManufacturingType.RoundedRack)
                {
                    externalInternalDiameters.Da1 = ExternalInternalDiametersDinIso.StandardExternalDa(Type.External, AnalysisType.Pinion, estimatedParameters,
                        diameters, typeModelData, additionalTipReliefPinion);
                    externalInternalDiameters.Da2 = ExternalInternalDiametersDinIso.StandardExternalDa(data.Type, AnalysisType.Gear, estimatedParameters, diameters,
                        typeModelData, additionalTipReliefGear);
                    externalInternalDiameters.Df1 = ExternalInternalDiametersDinIso.RackInternalDf(estimatedParameters, diameters.PinionPitchDiameter, typeModelData.OffsetFirstObj);
                    externalInternalDiameters.Df2 = ExternalInternalDiametersDinIso.RackInternalDf(estimatedParameters, diameters.GearPitchDiameter, typeModelData.OffsetSecondObj);
                }

                if (data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    externalInternalDiameters.Da1 = ExternalInternalDiametersDinIso.StandardExternalDa(Type.External, AnalysisType.Pinion,
                        estimatedParameters, diameters, typeModelData,
                        additionalTipReliefPinion);
                    externalInternalDiameters.Da2 = ExternalInternalDiametersDinIso.StandardExternalDa(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData,
                        additionalTipReliefGear);
                    externalInternalDiameters.Df1 = ExternalInternalDiametersDinIso.CutterInternalDf(Type.External, AnalysisType.Pinion, сutterParameters);
                    externalInternalDiameters.Df2 = ExternalInternalDiametersDinIso.CutterInternalDf(data.Type, AnalysisType.Gear, сutterParameters);
                }
            }

            if (data.UserInputDaPinion)
            {
                // The flag requires UserDaPinion to have a value, because Nullable.Value throws
                // when it is empty. The same applies to the gear below.
                externalInternalDiameters.Da1 = data.UserDaPinion.Value;
            }

            if (data.UserInputDaGear)
            {
                externalInternalDiameters.Da2 = data.UserDaGear.Value;
            }
            // Both middle values must be positive, or neither is used. When they are used they
            // replace user-entered Da as well.
            if(middleRanges && middleToleranceRanges.Da.Pinion>0 && middleToleranceRanges.Da.Gear > 0)
            {
                externalInternalDiameters.Da1 = middleToleranceRanges.Da.Pinion;
                externalInternalDiameters.Da2 = middleToleranceRanges.Da.Gear;

            }
            // This bound runs last, so it also applies to user and middle-range values. Example:
            // Da2 95 with a base diameter 96 becomes 96, and CorrectDa2 is set.
            if (externalInternalDiameters.Da2 < diameters.GearBasicDiameter)
            {
                externalInternalDiameters.Da2 = diameters.GearBasicDiameter;
                externalInternalDiameters.CorrectDa2 = true;
            }
            return externalInternalDiameters;
        }
    }
}
