/*
 * Works out the basic geometry of a cylindrical gear pair or rack drive and returns it in one
 * TypeModelData: tooth counts, pinion and gear offsets and their total, gearing angle, center
 * distance, ratio, rack lengths and working depth. Calculate first settles the rack lengths and
 * whether the tolerance-range pass applies. It then branches on the calculation standard (GOST or
 * DIN/ISO), the gear type and the model. In the tooth-number model the teeth and offsets are
 * inputs and the center distance is derived; otherwise the center distance is given, and the teeth
 * and total offset are derived from it and split by the shift model. Offsets come from the dialog,
 * the optimiser or the middle tolerance ranges, depending on the shift model and on
 * IsSecondCalculation, which the caller sets before calling.
 */
using System;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Holds no state apart from IsSecondCalculation, and each Calculate call builds a fresh
    /// TypeModelData.
    /// </summary>
    class TypeModelDataCalculation
    {
        /// <summary>
        /// When true and the dialog's tolerance range type is not Nominal, Calculate switches to
        /// the tolerance-range pass. The model is then forced to NumberGearTeeth, and the offsets
        /// come from MiddleToleranceRanges instead of the dialog or the optimiser. False gives the
        /// ordinary calculation.
        /// </summary>
        public bool IsSecondCalculation { get; set; }

        /// <summary>
        /// Возвращает параметры Типовых моделей цилиндрической передачи.
        /// </summary>
        public TypeModelData Calculate(
            DialogData data,
            OffsetOptimisation offsetOptimisation,
            EstimatedParameters estimatedParameters)
        {
            // Passes a newly constructed MiddleToleranceRanges. Its offsets are read only in the
            // tolerance-range pass, so with IsSecondCalculation true and a non-Nominal range this
            // overload uses whatever offsets a default instance holds.
            return Calculate(data, offsetOptimisation, estimatedParameters, new MiddleToleranceRanges());
        }

        /// <summary>
        /// Возвращает параметры Типовых моделей цилиндрической передачи.
        /// </summary>
        public TypeModelData Calculate(
            DialogData data,
            OffsetOptimisation offsetOptimisation,
            EstimatedParameters estimatedParameters,
            MiddleToleranceRanges middleToleranceRanges)
        {
            // The result is filled field by field below. Fields that no branch assigns for the
            // given mix of standard, type, model and shift model keep the values TypeModelData has
            // after construction.
            TypeModelData typeModelData = new TypeModelData();

            // Depths are copied first because the working-depth region at the end reads them from
            // the result, not from data.
            typeModelData.WorkPinionDepth = data.PinionDepth;
            typeModelData.WorkGearDepth = data.GearDepth;


            // If both side lengths are given, the total is their sum. Otherwise the total comes
            // from data and the missing side lengths are derived from it.
            if ((data.RackLenghtRight.UseValue && data.RackLenghtLeft.UseValue))
            {
                typeModelData.RackLenghtRight = data.RackLenghtRight.Value;
                typeModelData.RackLenghtLeft = data.RackLenghtLeft.Value;
                // Example: right 40 and left 60 give a total of 100, whatever data.RackLenght
                // holds.
                typeModelData.RackLenght = typeModelData.RackLenghtRight + typeModelData.RackLenghtLeft;
            }
            else
            {
                typeModelData.RackLenght = data.RackLenght;

                // With neither side given, the total is split evenly, so 100 becomes 50 and 50.
                if (!(data.RackLenghtRight.UseValue) && !(data.RackLenghtLeft.UseValue))
                {
                    typeModelData.RackLenghtRight = 0.5 * typeModelData.RackLenght;
                    typeModelData.RackLenghtLeft = 0.5 * typeModelData.RackLenght;
                }
                else
                {
                    // Exactly one side is given here, since both would have taken the first
                    // branch, so only one of the next two blocks runs. The other side is the
                    // remainder: a total of 100 with right 30 gives left 70. A given side longer
                    // than the total leaves a negative remainder, as nothing clamps it.
                    if (data.RackLenghtRight.UseValue)
                    {
                        typeModelData.RackLenghtRight = data.RackLenghtRight.Value;
                        typeModelData.RackLenghtLeft = typeModelData.RackLenght - typeModelData.RackLenghtRight;
                    }

                    if (data.RackLenghtLeft.UseValue)
                    {
                        typeModelData.RackLenghtLeft = data.RackLenghtLeft.Value;
                        typeModelData.RackLenghtRight = typeModelData.RackLenght - typeModelData.RackLenghtLeft;
                    }
                }
            }


            // True only for the second calculation with a non-Nominal tolerance range. This one
            // flag later both overrides the model and selects the middle-tolerance offsets.
            bool calculateCDToleranceRangeModel = false;

            if (data.ToleranceRangeType != ToleranceRangeType.Nominal && IsSecondCalculation)
            {
                calculateCDToleranceRangeModel = true;
            }

            Plugin.Model model = data.Model;

            if (calculateCDToleranceRangeModel)
            {
                // Forcing NumberGearTeeth fixes the tooth counts and offsets and derives the
                // center distance, even when the dialog works from a given center distance.
                model = Plugin.Model.NumberGearTeeth;
            }


            // RackRadius and RackRadiusGear are factors scaled by the module; for example, 0.38
            // with module 2 gives 0.76.
            typeModelData.RoundedRadiusPinion = data.RackInput.RackRadius * estimatedParameters.Module;
            typeModelData.RoundedRadiusGear = data.RackInput.RackRadiusGear * estimatedParameters.Module;

            // The rack tooth count is computed before the standard branches, for every standard,
            // and is used again only for RackEquivalentRatio at the end.
            if (data.Type == Type.Rack)
            {
                // Rounded up, so that teeth times pitch reach at least the rack length, and kept
                // at 1 or more. Example: length 100 over transverse pitch 6.283 is 15.92, which
                // becomes 16.
                typeModelData.RackTeethNumber = CorrectionZeroTeethNumber(Math.Ceiling(typeModelData.RackLenght / estimatedParameters.TransversePitch));
            }


            // Under GOST, external and rack pairs work with sums of tooth counts and offsets,
            // while internal pairs work with gear minus pinion.
            if (data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                if (data.Type == Type.External || data.Type == Type.Rack)
                {
                    // Tooth-number model: offsets and tooth counts are inputs, and the gearing
                    // angle and center distance follow from them.
                    if (model == Plugin.Model.NumberGearTeeth)
                    {
                        // Offset sources in priority order: the middle tolerance ranges in the
                        // tolerance-range pass, then the optimiser's result, then the dialog
                        // values. EquallyDistributed has no case here, so with that shift model
                        // this branch assigns no offsets.
                        if (calculateCDToleranceRangeModel)
                        {
                            typeModelData.OffsetFirstObj = middleToleranceRanges.Offset.Pinion;
                            typeModelData.OffsetSecondObj = middleToleranceRanges.Offset.Gear;
                        }
                        else if (data.ShiftModel == ShiftModel.ContactStressOptimisation
                            || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                        {
                            // When ComputeOffset is false, the optimiser's PinionOffset and
                            // GearOffset are ignored and the dialog values are used.
                            if (offsetOptimisation.ComputeOffset)
                            {
                                typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                                typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                            }
                            else
                            {
                                typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                                typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                            }
                        }
                        else if (data.ShiftModel == ShiftModel.Defined)
                        {
                            typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                        }

                        // Tooth counts must be stored before the gearing angle below, which takes
                        // their sum.
                        typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(data.PinionTeethNumber);

                        if (data.Type == Type.Rack)
                        {
                            // The rack side takes the fixed count Constants.RackWheelTeethNumber
                            // instead of a dialog value, without passing through
                            // CorrectionZeroTeethNumber.
                            typeModelData.GearTeethNumber = Constants.RackWheelTeethNumber;
                        }
                        else
                        {
                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(data.GearTeethNumber);
                        }



                        // The gearing angle depends on the offset sum and the tooth sum, so it
                        // follows the assignments above; CalculateCenetrDistance then uses it.
                        typeModelData.GearingAngle = CalculateGearingAngle.Angle(
                            estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                            typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj,
                            typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber,
                            data.GeometricCalculationStandard);


                        // Both branches compute CenterDistance with the same call; the rack branch
                        // also sets RackCenterDistance.
                        if (data.Type == Type.External)
                        {
                            typeModelData.CenterDistance = CalculateCenetrDistance.Distance(
                                estimatedParameters.Module,
                                estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle,
                                typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber,
                                typeModelData.GearingAngle);
                        }
                        else
                        {
                            typeModelData.CenterDistance = CalculateCenetrDistance.Distance(
                                estimatedParameters.Module,
                                estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle,
                                typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber,
                                typeModelData.GearingAngle);
                            // RackCenetrDistance receives the partly filled result, so it runs
                            // only after offsets, tooth counts and center distance are stored in
                            // it. The gear's offset is passed separately.
                            typeModelData.RackCenterDistance = CenterDistanceDinIso.RackCenetrDistance(
                                estimatedParameters, typeModelData, typeModelData.OffsetSecondObj);
                        }


                        // Tooth counts are doubles, so the ratio is fractional, for example 58 /
                        // 23 = 2.52. The pinion count was just clamped to at least 1, so this
                        // never divides by zero.
                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;

                        // In this model the total offset is simply the sum of the two offsets; in
                        // the center-distance model below it is derived from the center distance
                        // instead.
                        typeModelData.GeneralOffset = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj;
                    }
                    else
                    {
                        // Center-distance model: the center distance fixes the tooth sum and the
                        // total offset. Tooth counts are chosen to fit it, and the total offset is
                        // then divided between pinion and gear by the shift model.
                        if (data.Type == Type.Rack)
                        {
                            // For a rack, the dialog's center distance is taken as the rack center
                            // distance, and the pair's CenterDistance is derived from it using the
                            // gear's dialog offset.
                            typeModelData.RackCenterDistance = data.CenterDistance;
                            typeModelData.CenterDistance = CenterDistanceDinIso.CenetrDistanceByRack(estimatedParameters,
                                typeModelData, data.OffsetSecondObj.Value);
                        }
                        else
                        {
                            // Non-rack pairs take the dialog center distance directly.
                            typeModelData.CenterDistance = data.CenterDistance;
                        }


                        // The tooth-count formulas below all rest on z1 + z2 = 2a·cosβ/m, where a
                        // is CenterDistance, β the RadToothLeaningAngle value and m the module.
                        // Each solves this for the unknown count and rounds half away from zero.
                        if (data.Type == Type.Rack)
                        {
                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Constants.RackWheelTeethNumber);
                            // derivCenterDistance is the gear-to-pinion ratio implied by the
                            // center distance, 1 / (2a·cosβ/(m·z2) − 1). Dividing z2 by it gives
                            // 2a·cosβ/m − z2.
                            double derivCenterDistance = 1 / (2 * typeModelData.CenterDistance *
                                Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);
                            // The pinion is clamped to at least 1. The ratio then uses the fixed
                            // rack wheel count.
                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(
                                Math.Round(typeModelData.GearTeethNumber / derivCenterDistance, MidpointRounding.AwayFromZero));
                            typeModelData.Ratio = typeModelData.GearTeethNumber /
                                typeModelData.PinionTeethNumber;
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.None)
                        {
                            // With no count fixed, the pinion is 2a·cosβ/(m·(1 + u)), where u is
                            // the dialog ratio; the two cosines of the TanPressureAngle value
                            // cancel. Example: a = 100, m = 2, β = 0, u = 2.5 give 28.57, rounded
                            // to 29. The gear is then 72.5, rounded to 73, so Ratio becomes 2.517
                            // rather than 2.5.
                            double gearRatio = data.GearRatio;
                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(Math.Round(2 *
                                typeModelData.CenterDistance * Math.Cos(estimatedParameters.TanPressureAngle) *
                                Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * (1 + gearRatio) * Math.Cos(estimatedParameters.TanPressureAngle)),
                                MidpointRounding.AwayFromZero));

                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                                typeModelData.PinionTeethNumber * gearRatio,
                                MidpointRounding.AwayFromZero));

                            typeModelData.Ratio = typeModelData.GearTeethNumber /
                                typeModelData.PinionTeethNumber;
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Pinion)
                        {
                            // Pinion fixed: derivCenterDistance is the implied ratio
                            // 2a·cosβ/(m·z1) − 1, so the gear becomes 2a·cosβ/m − z1. Example: a =
                            // 100, m = 2, β = 0, z1 = 40 give 2.5 − 1 = 1.5 and a gear of 60.
                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(data.PinionTeethNumber);

                            double derivCenterDistance = 2 *
                                typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.PinionTeethNumber) - 1;

                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                                typeModelData.PinionTeethNumber * derivCenterDistance,
                                MidpointRounding.AwayFromZero));

                            typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Gear)
                        {
                            // Gear fixed: the reciprocal form gives the pinion as 2a·cosβ/m − z2.
                            // Example: a = 100, m = 2, β = 0, z2 = 60 give 1/(1.667 − 1) = 1.5 and
                            // a pinion of 40. With a = 50 instead, the result is −10, which
                            // CorrectionZeroTeethNumber lifts to 1.
                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(data.GearTeethNumber);

                            double derivCenterDistance = 1 / (2 *
                                typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);

                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                                typeModelData.GearTeethNumber / derivCenterDistance,
                                MidpointRounding.AwayFromZero));

                            typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                        }


                        // Operating angle from the rounded tooth sum: acos(m·(z1 +
                        // z2)·cos(TanPressureAngle value) / (2a·cosβ)). If rounding pushes the
                        // argument above 1, Math.Acos returns NaN, and that NaN carries into
                        // GeneralOffset.
                        double angleAlpha = Math.Acos(estimatedParameters.Module *
                            (typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber) *
                            Math.Cos(estimatedParameters.TanPressureAngle) /
                            (2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle)));



                        // Total offset is (Inv.CalculateInv(angleAlpha) − Inv.CalculateInv of the
                        // TanPressureAngle value) · (z1 + z2) / (2·tan of the RadPressureAngle
                        // value). Equal angles give a total of zero. Only the sum is fixed here;
                        // the shift model splits it next.
                        typeModelData.GeneralOffset = (Inv.CalculateInv(angleAlpha) -
                            Inv.CalculateInv(estimatedParameters.TanPressureAngle)) *
                            (typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber) /
                            (2 * Math.Tan(estimatedParameters.RadPressureAngle));


                        // In the cases below that assign both offsets, they sum to GeneralOffset.
                        // The exception is ComputeOffset false, where the dialog offsets are used
                        // as they are.
                        if (data.ShiftModel == ShiftModel.ContactStressOptimisation
                            || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                        {
                            if (offsetOptimisation.ComputeOffset)
                            {
                                // Bending optimisation on the gear keeps the gear's optimised
                                // offset and gives the pinion the remainder; otherwise the
                                // pinion's offset is kept. Example: total 0.6 with a gear offset
                                // of 0.25 gives a pinion offset of 0.35.
                                if (data.ShiftModel == ShiftModel.BendingStressOptimisation
                                    && data.OptimisationInput.Type == AnalysisType.Gear)
                                {
                                    typeModelData.OffsetFirstObj = typeModelData.GeneralOffset - offsetOptimisation.GearOffset;
                                    typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                                }
                                else
                                {
                                    typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                                    typeModelData.OffsetSecondObj = typeModelData.GeneralOffset - offsetOptimisation.PinionOffset;
                                }
                            }
                            else
                            {
                                typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                                typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                            }
                        }
                        else if (data.ShiftModel == ShiftModel.EquallyDistributed)
                        {
                            // Each side gets a share weighted by the other side's tooth count.
                            // Example: total 0.6, z1 = 20, z2 = 40 give pinion 0.6·40/60 = 0.4 and
                            // gear 0.6·20/60 = 0.2.
                            typeModelData.OffsetFirstObj = typeModelData.GeneralOffset *
                                typeModelData.GearTeethNumber / (typeModelData.PinionTeethNumber +
                                typeModelData.GearTeethNumber);

                            typeModelData.OffsetSecondObj = typeModelData.GeneralOffset *
                                typeModelData.PinionTeethNumber / (typeModelData.PinionTeethNumber +
                                typeModelData.GearTeethNumber);
                        }
                        else if (data.ShiftModel == ShiftModel.Defined)
                        {
                            // One offset comes from the dialog, chosen by
                            // CenterDistanceOffsetModel, and the other is the remainder. Any other
                            // CenterDistanceOffsetModel value leaves both offsets unassigned.
                            if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Pinion)
                            {
                                typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                                typeModelData.OffsetSecondObj = typeModelData.GeneralOffset - typeModelData.OffsetFirstObj;
                            }
                            else if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Gear)
                            {
                                typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                                typeModelData.OffsetFirstObj = typeModelData.GeneralOffset - typeModelData.OffsetSecondObj;
                            }
                        }

                        // Recomputed from the final offsets. So with ComputeOffset false, the
                        // gearing angle follows the dialog offsets even when their sum differs
                        // from GeneralOffset.
                        typeModelData.GearingAngle = CalculateGearingAngle.Angle(
                            estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                            typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj,
                            typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber,
                            data.GeometricCalculationStandard);
                    }
                }
                else if (data.Type == Type.Internal && model == Plugin.Model.NumberGearTeeth)
                {
                    // Internal pair in the tooth-number model: offsets follow the same priority as
                    // the external case, and every formula uses gear minus pinion instead of a
                    // sum.
                    if (calculateCDToleranceRangeModel)
                    {
                        typeModelData.OffsetFirstObj = middleToleranceRanges.Offset.Pinion;
                        typeModelData.OffsetSecondObj = middleToleranceRanges.Offset.Gear;
                    }
                    else if (data.ShiftModel == ShiftModel.ContactStressOptimisation
                        || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                            typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                        typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                    }

                    // Both counts come from the dialog here; an internal pair never uses the rack
                    // constant.
                    typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(data.PinionTeethNumber);
                    typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(data.GearTeethNumber);

                    // Example: z1 = 25 and z2 = 75 give a tooth difference of 50. The offset term
                    // is the gear offset minus the pinion offset.
                    typeModelData.GearingAngle = CalculateGearingAngle.Angle(
                        estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                        typeModelData.OffsetSecondObj - typeModelData.OffsetFirstObj,
                        typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber,
                        data.GeometricCalculationStandard);

                    // Uses the tooth difference and the gearing angle just computed, so it must
                    // come after that call.
                    typeModelData.CenterDistance = CalculateCenetrDistance.Distance(
                        estimatedParameters.Module,
                        estimatedParameters.TanPressureAngle, estimatedParameters.RadToothLeaningAngle,
                        typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber,
                        typeModelData.GearingAngle);

                    typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;

                    // For internal pairs the total offset is gear minus pinion, the same
                    // difference passed to the gearing angle.
                    typeModelData.GeneralOffset = typeModelData.OffsetSecondObj - typeModelData.OffsetFirstObj;
                }
                else
                {
                    // Remaining GOST cases. For an internal pair this is the given-center-distance
                    // scheme, using z2 − z1 = 2a·cosβ/m in place of the sum.
                    typeModelData.CenterDistance = data.CenterDistance;

                    if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.None)
                    {
                        // Pinion is 2a·cosβ/(m·(u − 1)). Example: a = 50, m = 2, β = 0, u = 3 give
                        // 100/4 = 25 and a gear of 75. A ratio of exactly 1 divides by zero and
                        // gives an infinite count in double arithmetic.
                        double gearRatio = data.GearRatio;
                        typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(Math.Round(2 *
                            typeModelData.CenterDistance * Math.Cos(estimatedParameters.TanPressureAngle) *
                            Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                            (estimatedParameters.Module * (gearRatio - 1) * Math.Cos(estimatedParameters.TanPressureAngle)),
                            MidpointRounding.AwayFromZero));

                        typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                            typeModelData.PinionTeethNumber * gearRatio,
                            MidpointRounding.AwayFromZero));

                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                    }
                    else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Pinion)
                    {
                        // Pinion fixed: derivCenterDistance = 2a·cosβ/(m·z1) + 1, so the gear
                        // becomes z1 + 2a·cosβ/m. Example: a = 50, m = 2, β = 0, z1 = 25 give 2 +
                        // 1 = 3 and a gear of 75.
                        typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(data.PinionTeethNumber);

                        double derivCenterDistance = 2 *
                            typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                            (estimatedParameters.Module * typeModelData.PinionTeethNumber) + 1;

                        typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                            typeModelData.PinionTeethNumber * derivCenterDistance,
                            MidpointRounding.AwayFromZero));

                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                    }
                    else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Gear)
                    {
                        // Gear fixed: derivCenterDistance = −1 / (2a·cosβ/(m·z2) − 1), so the
                        // pinion becomes z2 − 2a·cosβ/m. Example: a = 50, m = 2, β = 0, z2 = 75
                        // give −1/(0.667 − 1) = 3 and a pinion of 25.
                        typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(data.GearTeethNumber);

                        double derivCenterDistance = -1 / (2 *
                            typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                            (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);

                        typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                            typeModelData.GearTeethNumber / derivCenterDistance,
                            MidpointRounding.AwayFromZero));

                        typeModelData.Ratio = typeModelData.GearTeethNumber / typeModelData.PinionTeethNumber;
                    }


                    // Same operating-angle relation as the external case, with the tooth
                    // difference z2 − z1 in place of the sum.
                    double angleAlpha = Math.Acos(estimatedParameters.Module *
                        (typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber) *
                        Math.Cos(estimatedParameters.TanPressureAngle) /
                        (2 * typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle)));

                    // The total here is the required gear-minus-pinion offset difference, which
                    // the splits below preserve.
                    typeModelData.GeneralOffset = (Inv.CalculateInv(angleAlpha) -
                        Inv.CalculateInv(estimatedParameters.TanPressureAngle)) *
                        (typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber) /
                        (2 * Math.Tan(estimatedParameters.RadPressureAngle));


                    if (data.ShiftModel == ShiftModel.ContactStressOptimisation
                        || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            // The remainder is added or subtracted so that gear minus pinion
                            // equals GeneralOffset. With the gear's optimised 0.8 and a total of
                            // 0.5, the pinion gets 0.3; with the pinion's 0.3, the gear gets 0.8.
                            if (data.ShiftModel == ShiftModel.BendingStressOptimisation
                                && data.OptimisationInput.Type == AnalysisType.Gear)
                            {
                                typeModelData.OffsetFirstObj = offsetOptimisation.GearOffset - typeModelData.GeneralOffset;
                                typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                            }
                            else
                            {
                                typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                                typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + offsetOptimisation.PinionOffset;
                            }
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.EquallyDistributed)
                    {
                        // Pinion share is GeneralOffset·z2/(z2 − z1), and the gear is that share
                        // plus the total. Example: total 0.5, z1 = 25, z2 = 75 give pinion
                        // 0.5·75/50 = 0.75 and gear 1.25. Equal tooth counts would divide by zero.
                        typeModelData.OffsetFirstObj = typeModelData.GeneralOffset *
                            typeModelData.GearTeethNumber / (typeModelData.GearTeethNumber -
                            typeModelData.PinionTeethNumber);

                        typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + typeModelData.OffsetFirstObj;
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        // One offset comes from the dialog, and the other is set so that gear
                        // minus pinion equals GeneralOffset. Other CenterDistanceOffsetModel
                        // values leave both unassigned.
                        if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Pinion)
                        {
                            typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + typeModelData.OffsetFirstObj;
                        }
                        else if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Gear)
                        {
                            typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                            typeModelData.OffsetFirstObj = typeModelData.OffsetSecondObj - typeModelData.GeneralOffset;
                        }
                    }

                    // Recomputed from the final offset and tooth differences, as in the external
                    // branch.
                    typeModelData.GearingAngle = CalculateGearingAngle.Angle(
                        estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                        typeModelData.OffsetSecondObj - typeModelData.OffsetFirstObj,
                        typeModelData.GearTeethNumber - typeModelData.PinionTeethNumber,
                        data.GeometricCalculationStandard);
                }
            }
            else if (data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                // Filled per type and passed to the gearing angle in the tooth-number model; the
                // center-distance model below does not use them.
                double sumOrDiffTeethNumber = 0;
                double sumOrDiffOffset = 0;

                // DIN/ISO tooth-number model: the offset priority is the same as under GOST. The
                // center distance comes from CenterDistanceDinIso.TeethNumberModel, and the ratio
                // is set before the offsets.
                if (model == Plugin.Model.NumberGearTeeth)
                {
                    typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(data.PinionTeethNumber);

                    if (data.Type == Type.Rack)
                    {
                        typeModelData.GearTeethNumber = Constants.RackWheelTeethNumber;
                    }
                    else
                    {
                        typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(data.GearTeethNumber);
                    }


                    typeModelData.Ratio = typeModelData.GearTeethNumber /
                        typeModelData.PinionTeethNumber;

                    if (calculateCDToleranceRangeModel)
                    {
                        typeModelData.OffsetFirstObj = middleToleranceRanges.Offset.Pinion;
                        typeModelData.OffsetSecondObj = middleToleranceRanges.Offset.Gear;
                    }
                    else if (data.ShiftModel == ShiftModel.ContactStressOptimisation
                            || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                            typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                        typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                    }


                    // External and rack pairs pass z1 + z2, and every other type passes z1 − z2,
                    // which is negative whenever the gear has more teeth. The offset term is x1 +
                    // x2 for all types.
                    if (data.Type == Type.External || data.Type == Type.Rack)
                    {
                        sumOrDiffTeethNumber = typeModelData.PinionTeethNumber + typeModelData.GearTeethNumber;
                        sumOrDiffOffset = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj;
                    }
                    else
                    {
                        sumOrDiffTeethNumber = typeModelData.PinionTeethNumber - typeModelData.GearTeethNumber;
                        sumOrDiffOffset = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj;
                    }

                    // Here the total offset is the plain sum of the two offsets, whatever the
                    // type.
                    typeModelData.GeneralOffset = typeModelData.OffsetFirstObj + typeModelData.OffsetSecondObj;

                    typeModelData.GearingAngle = CalculateGearingAngle.Angle(
                        estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle,
                        sumOrDiffOffset, sumOrDiffTeethNumber, data.GeometricCalculationStandard);


                    // Takes the type, the gearing angle just computed and the tooth counts, so it
                    // must follow the gearing-angle call.
                    typeModelData.CenterDistance = CenterDistanceDinIso.TeethNumberModel(
                        data.Type, estimatedParameters, typeModelData.GearingAngle,
                        typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);

                    // As under GOST, the rack center distance is computed from the filled result
                    // and the gear's offset, after CenterDistance is stored.
                    if (data.Type == Type.Rack)
                    {
                        typeModelData.RackCenterDistance = CenterDistanceDinIso.RackCenetrDistance(
                                estimatedParameters, typeModelData, typeModelData.OffsetSecondObj);
                    }
                }
                else if (model != Plugin.Model.NumberGearTeeth)
                {
                    // DIN/ISO center-distance model; the condition is the negation of the one
                    // above, so it always holds here. Tooth counts use the GOST formulas, and the
                    // gearing angle and total offset then come from the DIN/ISO helpers.
                    if (data.Type == Type.Rack)
                    {
                        typeModelData.RackCenterDistance = data.CenterDistance;
                        // Same as under GOST: the rack center distance comes from the dialog, and
                        // the pair's center distance is derived from it.
                        typeModelData.CenterDistance = CenterDistanceDinIso.CenetrDistanceByRack(estimatedParameters,
                                typeModelData, data.OffsetSecondObj.Value);
                    }
                    else
                    {
                        typeModelData.CenterDistance = data.CenterDistance;
                    }


                    // External and rack pairs use sum-based tooth formulas; internal pairs use
                    // difference-based ones. Any other type leaves the tooth counts unassigned.
                    if (data.Type == Type.External || data.Type == Type.Rack)
                    {
                        if (data.Type == Type.Rack)
                        {
                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Constants.RackWheelTeethNumber);
                            double derivCenterDistance = 1 / (2 * typeModelData.CenterDistance *
                                Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);
                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(
                                Math.Round(typeModelData.GearTeethNumber / derivCenterDistance, MidpointRounding.AwayFromZero));
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.None)
                        {
                            // Pinion is 2a·cosβ/(m·(1 + u)). Example: a = 100, m = 2, β = 0, u = 2
                            // give 33.3, rounded to 33, and a gear of 66.
                            double gearRatio = data.GearRatio;
                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(Math.Round(2 *
                                typeModelData.CenterDistance * Math.Cos(estimatedParameters.TanPressureAngle) *
                                Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * (1 + gearRatio) * Math.Cos(estimatedParameters.TanPressureAngle)),
                                MidpointRounding.AwayFromZero));

                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                                typeModelData.PinionTeethNumber * gearRatio,
                                MidpointRounding.AwayFromZero));
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Pinion)
                        {
                            // Gear is 2a·cosβ/m − z1. Example: a = 120, m = 3, β = 0, z1 = 30 give
                            // (2.667 − 1)·30 = 50.
                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(data.PinionTeethNumber);

                            double derivCenterDistance = 2 *
                                typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.PinionTeethNumber) - 1;

                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                                typeModelData.PinionTeethNumber * derivCenterDistance,
                                MidpointRounding.AwayFromZero));
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Gear)
                        {
                            // Pinion is 2a·cosβ/m − z2. Example: a = 120, m = 3, β = 0, z2 = 50
                            // give 1/(1.6 − 1) = 1.667 and 50 / 1.667 = 30.
                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(data.GearTeethNumber);

                            double derivCenterDistance = 1 / (2 *
                                typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);

                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                                typeModelData.GearTeethNumber / derivCenterDistance,
                                MidpointRounding.AwayFromZero));
                        }
                    }
                    else if (data.Type == Type.Internal)
                    {
                        // Internal pinion is 2a·cosβ/(m·(u − 1)). Example: a = 60, m = 3, β = 0, u
                        // = 3 give 120/6 = 20 and a gear of 60.
                        if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.None)
                        {
                            double gearRatio = data.GearRatio;
                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(Math.Round(2 *
                                typeModelData.CenterDistance * Math.Cos(estimatedParameters.TanPressureAngle) *
                                Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * (gearRatio - 1) * Math.Cos(estimatedParameters.TanPressureAngle)),
                                MidpointRounding.AwayFromZero));

                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                                typeModelData.PinionTeethNumber * gearRatio,
                                MidpointRounding.AwayFromZero));
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Pinion)
                        {
                            // Gear is z1 + 2a·cosβ/m. Example: a = 60, m = 3, β = 0, z1 = 20 give
                            // (2 + 1)·20 = 60.
                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(data.PinionTeethNumber);

                            double derivCenterDistance = 2 *
                                typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.PinionTeethNumber) + 1;

                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                                typeModelData.PinionTeethNumber * derivCenterDistance,
                                MidpointRounding.AwayFromZero));
                        }
                        else if (data.CenterDistanceToothNumberModel == CenterDistanceToothSelectedModel.Gear)
                        {
                            // Pinion is z2 − 2a·cosβ/m. Example: a = 60, m = 3, β = 0, z2 = 60
                            // give −1/(0.667 − 1) = 3 and 60 / 3 = 20.
                            typeModelData.GearTeethNumber = CorrectionZeroTeethNumber(data.GearTeethNumber);

                            double derivCenterDistance = -1 / (2 *
                                typeModelData.CenterDistance * Math.Cos(estimatedParameters.RadToothLeaningAngle) /
                                (estimatedParameters.Module * typeModelData.GearTeethNumber) - 1);

                            typeModelData.PinionTeethNumber = CorrectionZeroTeethNumber(Math.Round(
                                typeModelData.GearTeethNumber / derivCenterDistance,
                                MidpointRounding.AwayFromZero));
                        }
                    }


                    // Set once for all types after the tooth counts; the pinion count is at least
                    // 1, so the division is defined.
                    typeModelData.Ratio = typeModelData.GearTeethNumber /
                        typeModelData.PinionTeethNumber;

                    // Derived from the center distance and the rounded tooth counts before the
                    // offsets are split, so the split below does not feed back into it.
                    typeModelData.GearingAngle = TanGearingAngleDinIso.Calculate(
                        data.Type, estimatedParameters, typeModelData.PinionTeethNumber,
                        typeModelData.GearTeethNumber, typeModelData.CenterDistance);


                    // Unlike the GOST branch, the total offset also depends on the dialog's
                    // backlash type and unit backlash.
                    typeModelData.GeneralOffset = GeneralOffsetDinIso.Calculate(
                        data.TypeBackLash,
                        data.Type, estimatedParameters, typeModelData.GearingAngle,
                        typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber,
                        data.UnitBacklash);


                    // Same splitting rules as under GOST, chosen per type: external and rack pairs
                    // keep the offsets summing to GeneralOffset, and internal pairs keep gear
                    // minus pinion equal to it.
                    if (data.ShiftModel == ShiftModel.ContactStressOptimisation
                            || data.ShiftModel == ShiftModel.BendingStressOptimisation)
                    {
                        if (offsetOptimisation.ComputeOffset)
                        {
                            if (data.ShiftModel == ShiftModel.BendingStressOptimisation
                                && data.OptimisationInput.Type == AnalysisType.Gear)
                            {
                                // Example: a total of 0.6 with the gear's optimised 0.25 gives a
                                // pinion offset of 0.35. For an internal pair, a gear offset of
                                // 0.8 with a total of 0.5 gives 0.3.
                                if (data.Type == Type.External || data.Type == Type.Rack)
                                {
                                    typeModelData.OffsetFirstObj = typeModelData.GeneralOffset - offsetOptimisation.GearOffset;
                                    typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                                }
                                else if (data.Type == Type.Internal)
                                {
                                    typeModelData.OffsetFirstObj = offsetOptimisation.GearOffset - typeModelData.GeneralOffset;
                                    typeModelData.OffsetSecondObj = offsetOptimisation.GearOffset;
                                }
                            }
                            else if (data.Type == Type.External || data.Type == Type.Rack)
                            {
                                typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                                typeModelData.OffsetSecondObj = typeModelData.GeneralOffset - offsetOptimisation.PinionOffset;
                            }
                            else if (data.Type == Type.Internal)
                            {
                                typeModelData.OffsetFirstObj = offsetOptimisation.PinionOffset;
                                typeModelData.OffsetSecondObj = typeModelData.GeneralOffset + offsetOptimisation.PinionOffset;
                            }
                        }
                        else
                        {
                            typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                        }
                    }
                    else if (data.ShiftModel == ShiftModel.EquallyDistributed)
                    {
                        // Applies the weighting z2/(z1 + z2) and z1/(z1 + z2) for every type.
                        // Example: total 0.6, z1 = 20, z2 = 40 give 0.4 and 0.2.
                        typeModelData.OffsetFirstObj = typeModelData.GeneralOffset *
                            typeModelData.GearTeethNumber / (typeModelData.PinionTeethNumber +
                            typeModelData.GearTeethNumber);

                        typeModelData.OffsetSecondObj = typeModelData.GeneralOffset *
                            typeModelData.PinionTeethNumber / (typeModelData.PinionTeethNumber +
                            typeModelData.GearTeethNumber);
                    }
                    else if (data.ShiftModel == ShiftModel.Defined)
                    {
                        // The remainder is GeneralOffset minus the dialog offset for every type,
                        // so the two offsets sum to the total.
                        if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Pinion)
                        {
                            typeModelData.OffsetFirstObj = data.OffsetFirstObj;
                            typeModelData.OffsetSecondObj = typeModelData.GeneralOffset - typeModelData.OffsetFirstObj;
                        }
                        else if (data.CenterDistanceOffsetModel == CenterDistanceOffsetModel.Gear)
                        {
                            typeModelData.OffsetSecondObj = data.OffsetSecondObj;
                            typeModelData.OffsetFirstObj = typeModelData.GeneralOffset - typeModelData.OffsetSecondObj;
                        }
                    }
                }
            }

            #region Ширина и глубина венца
            // Working depth is the smaller of the two depths, reduced by the chevron grooves when
            // there are any; equal depths take the pinion path.
            if (data.ChevronInput.HasChevron)
            {
                // Each member's depth less its own groove.
                double pinion = typeModelData.WorkPinionDepth - data.ChevronInput.Pinion.GrooveDepth;
                double gear = typeModelData.WorkGearDepth - data.ChevronInput.Gear.GrooveDepth;

                // Net result is the smaller depth minus the larger groove. Example: pinion 50 with
                // groove 5, gear 60 with groove 8. The pinion is smaller, so 45 is reduced by 3 to
                // 42, which equals 50 − 8.
                if (typeModelData.WorkPinionDepth <= typeModelData.WorkGearDepth)
                {
                    typeModelData.WorkDepth = pinion;

                    if (data.ChevronInput.Pinion.GrooveDepth < data.ChevronInput.Gear.GrooveDepth)
                    {
                        typeModelData.WorkDepth = pinion
                            - Math.Abs(data.ChevronInput.Pinion.GrooveDepth - data.ChevronInput.Gear.GrooveDepth);
                    }
                }
                else
                {
                    // Mirror case with the gear smaller; when the pinion's groove is larger, the
                    // result equals gear depth minus pinion groove.
                    typeModelData.WorkDepth = gear;

                    if (data.ChevronInput.Gear.GrooveDepth < data.ChevronInput.Pinion.GrooveDepth)
                    {
                        typeModelData.WorkDepth = gear
                            - Math.Abs(data.ChevronInput.Pinion.GrooveDepth - data.ChevronInput.Gear.GrooveDepth);
                    }
                }
            }
            else
            {
                // Without chevrons the working depth is just the smaller of the two depths.
                if (typeModelData.WorkPinionDepth <= typeModelData.WorkGearDepth)
                {
                    typeModelData.WorkDepth = typeModelData.WorkPinionDepth;
                }
                else
                {
                    typeModelData.WorkDepth = typeModelData.WorkGearDepth;
                }
            }
            #endregion

            // RackTeethNumber is set only for racks, so this ratio is computed only then. Example:
            // 16 rack teeth over a 20-tooth pinion give 0.8.
            if (data.Type == Type.Rack)
            {
                typeModelData.RackEquivalentRatio = typeModelData.RackTeethNumber / typeModelData.PinionTeethNumber;
            }

            return typeModelData;
        }


        /// <summary>
        /// Clamps a tooth count to at least 1. Anything below 1, including the zero and negative
        /// results the formulas can produce, becomes 1; larger values pass through unrounded. NaN
        /// fails the comparison and is returned unchanged. Every pinion count assigned in Calculate
        /// comes through here, so the ratio divisions see a divisor of at least 1 unless it is NaN.
        /// </summary>
        public static double CorrectionZeroTeethNumber(double teethNumber)
        {
            double correctionZeroTeethNumber;

            if (teethNumber < 1)
            {
                correctionZeroTeethNumber = 1;
            }
            else
            {
                correctionZeroTeethNumber = teethNumber;
            }

            return correctionZeroTeethNumber;
        }
    }
}
