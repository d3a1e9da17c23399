/*
 * Computes GOST control parameters for a cylindrical gear pair and pairs each with the limit it is
 * checked against. CalculateParam reads estimated parameters, diameters, tip and root diameters,
 * offsets and meshing borders from GearData and dialog settings from DialogData. It fills a new
 * StandardParametersGost through the ...Gost calculators, for the pinion and, on most gear-side
 * calls, only when the type is not a rack. It then passes the instance to MapToAnalysisData, which
 * wraps values in StandardizedParameter objects with limits drawn from other computed values or
 * constants. For internal gearing it reverses the direction of several gear-side limits.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Scratch container that carries values from CalculateParam to MapToAnalysisData; any property
    /// a branch skips keeps its default of 0, and that 0 is what gets mapped.
    /// </summary>
    class StandardParametersGost
    {
        /// <summary>
        /// Pinion/Gear pairs hold the same quantity for each wheel; properties with a Limit or
        /// Minimum prefix hold the bound a matching value is later compared with.
        /// </summary>
        public double CurvatureRadiusAtPointsDefiningChordPinion { get; set; }
        public double CurvatureRadiusAtPointsDefiningChordGear { get; set; }
        public double LengthChordPinion { get; set; }
        public double LengthChordGear { get; set; }
        public double HeightChordPinion { get; set; }
        public double HeightChordGear { get; set; }
        /// <summary>
        /// Used as the lower or upper bound for the chord, normal, contact and boundary-point radii
        /// in MapToAnalysisData, so it must be computed before mapping.
        /// </summary>
        public double CurvatureRadiusAtBottomPointsPinion { get; set; }
        public double CurvatureRadiusAtBottomPointsGear { get; set; }
        /// <summary>
        /// Base tangent length of the pinion; it is also copied to NominalOffsets.DimensionWPinion.
        /// </summary>
        public double GeneralNormalLengthPinion { get; set; }
        public double GeneralNormalLengthGear { get; set; }
        /// <summary>
        /// Upper bound for GeneralNormalLengthPinion, derived from the pinion working depth, or
        /// from the chevron-reduced value when chevrons are present.
        /// </summary>
        public double LimitNormalLengthPinion { get; set; }
        public double LimitNormalLengthGear { get; set; }
        /// <summary>
        /// Tooth count spanned by the common normal, calculated from teeth number and offset alone
        /// and never from the dialog override.
        /// </summary>
        public double NumberTeethInGeneralNormalPinion { get; set; }
        public double NumberTeethInGeneralNormalGear { get; set; }
        public double CurvatureRadiusAtPointsDefiningNormalPinion { get; set; }
        public double CurvatureRadiusAtPointsDefiningNormalGear { get; set; }
        /// <summary>
        /// Upper bound for the normal and contact-point radii of an external gear; for internal
        /// gearing the gear-side value becomes a lower bound instead.
        /// </summary>
        public double CurvatureRadiusAtTopPointsPinion { get; set; }
        public double CurvatureRadiusAtTopPointsGear { get; set; }
        public double CurvatureRadiusAtContactPointsPinion { get; set; }
        public double CurvatureRadiusAtContactPointsGear { get; set; }
        /// <summary>
        /// Measurement over rollers, computed with the roller diameter that SizeD holds.
        /// </summary>
        public double DimensionMPinion { get; set; }
        public double DimensionMGear { get; set; }
        /// <summary>
        /// Copied directly from the measuring roller diameter in the dialog, not calculated.
        /// </summary>
        public double SizeDPinion { get; set; }
        public double SizeDGear { get; set; }
        /// <summary>
        /// Pressure angle at the roller centre; its calculation takes the SizeD value, so SizeD has
        /// to be assigned first.
        /// </summary>
        public double AngleAlfaDPinion { get; set; }
        public double AngleAlfaDGear { get; set; }
        /// <summary>
        /// Tip diameters copied from ExternalInternalDiameters; the interference calculation for
        /// internal gearing reads these properties.
        /// </summary>
        public double DaPinion { get; set; }
        public double DaGear { get; set; }
        public double LimitDaPinion { get; set; }
        public double LimitDaGear { get; set; }
        /// <summary>
        /// Root diameters copied from ExternalInternalDiameters, checked against LimitDf in the
        /// mapping.
        /// </summary>
        public double DfPinion { get; set; }
        public double DfGear { get; set; }
        public double LimitDfPinion { get; set; }
        public double LimitDfGear { get; set; }
        public double OffsetPinion { get; set; }
        public double OffsetGear { get; set; }
        /// <summary>
        /// Lower bound for the offsets, from MinimumOffset.Minimum with each wheel's teeth number.
        /// </summary>
        public double MinimumOffsetPinion { get; set; }
        public double MinimumOffsetGear { get; set; }
        public double CurvatureRadiusAtBoundaryPointsPinion { get; set; }
        public double CurvatureRadiusAtBoundaryPointsGear { get; set; }
        /// <summary>
        /// Transverse contact ratio; its bound is 1.2 when the leaning angle is exactly zero and 1
        /// otherwise.
        /// </summary>
        public double EndOverlapCoefficient { get; set; }
        public double LimitEndOverlapCoefficient { get; set; }
        public double AxialOverlapCoefficient { get; set; }
        public double GenerallOverlapCoefficient { get; set; }
        public double NormalThicknessTopToothPinion { get; set; }
        public double NormalThicknessTopToothGear { get; set; }
        /// <summary>
        /// Set to 0.3 and 0.4 times the module; the mapping uses their average, 0.35 times the
        /// module, as the tooth-tip thickness bound.
        /// </summary>
        public double LimitNormalThicknessTopTooth1 { get; set; }
        public double LimitNormalThicknessTopTooth2 { get; set; }
        /// <summary>
        /// Only calculated for internal gearing; for other types it stays 0 and the mapping sets a
        /// value of 0 with no limit.
        /// </summary>
        public double IneteferentionParameter { get; set; }
        public double LimitInetrferentionParameter { get; set; }

        /// <summary>
        /// Builds all parameters in a fixed order and returns the mapped result; the order matters
        /// where a later step reads a property set earlier (SizeD before AngleAlfaD, Da before the
        /// interference block). A rack skips most gear-side calculators, so those properties remain
        /// 0.
        /// </summary>
        public static GostStanardizedAnalysisData CalculateParam(DialogData data, GearData gearData)
        {
            // Local aliases for the GearData sections; each calculator receives the pieces it
            // needs instead of the whole GearData.
            EstimatedParameters estimatedParameters = gearData.EstimatedParameters;
            TypeModelData typeModelData = gearData.TypeModelData;
            Diameters diameters = gearData.Diameters;
            ExternalInternalDiameters externalInternalDiameters = gearData.ExternalInternalDiameters;
            GearingBorders borders = gearData.GearingBorders;
            // Chevron flag and per-wheel groove depths, used only to shrink the working depth in
            // the normal-length limit.
            bool hasChevron = data.ChevronInput.HasChevron;
            var grooveDepth1 = (double) data.ChevronInput.Pinion.GrooveDepth;
            var grooveDepth2 = (double) data.ChevronInput.Gear.GrooveDepth;
            var standardParametersGost = new StandardParametersGost();
            // Single formula choice passed to every calculator here that accepts one; changing it
            // changes curvature, tip-thickness, contact-ratio and interference results together.
            var approximateFormula = TypeFormula.GeneralFormula;

            // UseValue tells whether the dialog's teeth-in-normal count is in use; both the flag
            // and the count are passed to the normal-length and normal-curvature calculators.
            var operatedPinionNumberOfToothNormal =
                data.OperatingCharacteristics.StandardizedControlParameters.PinionNumberOfTeethInGeneralNormal
                    .UseValue;
            var operatedGearNumberOfToothNormal =
                data.OperatingCharacteristics.StandardizedControlParameters.GearNumberOfTeethInGeneralNormal.UseValue;

            var pinionNumberOfToothInNormal = data.OperatingCharacteristics.StandardizedControlParameters
                .PinionNumberOfTeethInGeneralNormal.Value;

            var gearNumberOfToothInNormal = data.OperatingCharacteristics.StandardizedControlParameters
                .GearNumberOfTeethInGeneralNormal.Value;


            // Chord-point curvature radius per wheel, taking that wheel's offset and base
            // diameter.
            standardParametersGost.CurvatureRadiusAtPointsDefiningChordPinion =
                ChordCurvatureGost.Calculate(data, AnalysisType.Pinion, estimatedParameters,
                    typeModelData.OffsetFirstObj, diameters.PinionBasicDiameter);

            if (data.Type != Type.Rack)
                standardParametersGost.CurvatureRadiusAtPointsDefiningChordGear =
                    ChordCurvatureGost.Calculate(data, AnalysisType.Gear, estimatedParameters,
                        typeModelData.OffsetSecondObj, diameters.GearBasicDiameter);
            // Constant chord length and height are computed for the gear as well as the pinion,
            // with no rack check on these two calls.
            standardParametersGost.LengthChordPinion = ChordCurvatureGost.CalculateConstantChord(data,
                AnalysisType.Pinion, estimatedParameters, typeModelData.OffsetFirstObj);
            standardParametersGost.LengthChordGear = ChordCurvatureGost.CalculateConstantChord(data, AnalysisType.Gear,
                estimatedParameters, typeModelData.OffsetSecondObj);
            // Chord height takes the wheel's own tip diameter and pitch diameter together with its
            // offset.
            standardParametersGost.HeightChordPinion = ChordCurvatureGost.CalculateHeightChord(data,
                AnalysisType.Pinion, estimatedParameters, typeModelData.OffsetFirstObj, externalInternalDiameters.Da1,
                diameters.PinionPitchDiameter);
            standardParametersGost.HeightChordGear = ChordCurvatureGost.CalculateHeightChord(data, AnalysisType.Gear,
                estimatedParameters, typeModelData.OffsetSecondObj, externalInternalDiameters.Da2,
                diameters.GearPitchDiameter);
            // The pinion's bottom-point radius is computed from the mating gear's pitch, base and
            // tip diameters (and the gear's from the pinion's), because the mating tip sets where
            // contact begins on the flank.
            standardParametersGost.CurvatureRadiusAtBottomPointsPinion =
                CurvatureAtBottomPointsGost.Calculate(data, AnalysisType.Pinion, estimatedParameters, borders,
                    diameters.GearPitchDiameter, diameters.GearBasicDiameter, externalInternalDiameters.Da2,
                    approximateFormula);

            if (data.Type != Type.Rack)
                standardParametersGost.CurvatureRadiusAtBottomPointsGear =
                    CurvatureAtBottomPointsGost.Calculate(data, AnalysisType.Gear, estimatedParameters,
                        borders, diameters.PinionPitchDiameter, diameters.PinionBasicDiameter,
                        externalInternalDiameters.Da1, approximateFormula);

            // Base tangent length per wheel; receives the dialog override flag and count so a
            // user-chosen span can be used.
            standardParametersGost.GeneralNormalLengthPinion = GeneralNormalLengthGost.Calculate(estimatedParameters,
                typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, operatedPinionNumberOfToothNormal,
                pinionNumberOfToothInNormal);

            if (data.Type != Type.Rack)
                standardParametersGost.GeneralNormalLengthGear = GeneralNormalLengthGost.Calculate(estimatedParameters,
                    typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, operatedGearNumberOfToothNormal,
                    gearNumberOfToothInNormal);

            // Default limit from the full working depth; the chevron branch below replaces it
            // rather than combining with it.
            standardParametersGost.LimitNormalLengthPinion = LimitNormalLengthGost.Calculate(estimatedParameters,
                typeModelData.WorkPinionDepth);
            // With chevrons the limit uses half of the depth left after the groove, e.g. depth 100
            // and groove 20 give (100 − 20) / 2 = 40 passed in place of 100.
            if (hasChevron)
                standardParametersGost.LimitNormalLengthPinion = LimitNormalLengthGost.Calculate(estimatedParameters,
                    (typeModelData.WorkPinionDepth - grooveDepth1) / 2);

            // Gear-side normal-length limit follows the same chevron rule with the gear's depth
            // and groove, and is skipped entirely for a rack.
            if (data.Type != Type.Rack)
            {
                standardParametersGost.LimitNormalLengthGear = LimitNormalLengthGost.Calculate(estimatedParameters,
                    typeModelData.WorkGearDepth);
                if (hasChevron)
                    standardParametersGost.LimitNormalLengthGear = LimitNormalLengthGost.Calculate(estimatedParameters,
                        (typeModelData.WorkGearDepth - grooveDepth2) / 2);
            }

            // Spanned tooth count from teeth number and offset only, without the dialog override.
            standardParametersGost.NumberTeethInGeneralNormalPinion = GeneralNormalLengthGost.CalculateNumberTeeth(
                estimatedParameters, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj);

            if (data.Type != Type.Rack)
            {
                standardParametersGost.NumberTeethInGeneralNormalGear = GeneralNormalLengthGost.CalculateNumberTeeth(
                    estimatedParameters, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj);
            }

            // Curvature radius at the points where the common normal touches the flanks; receives
            // the same override flag and count as the normal length so both describe the same
            // span.
            standardParametersGost.CurvatureRadiusAtPointsDefiningNormalPinion =
                CurvatureAtPointsOfNormalGost.Calculate(data, estimatedParameters, typeModelData.PinionTeethNumber,
                    typeModelData.OffsetFirstObj, operatedPinionNumberOfToothNormal, pinionNumberOfToothInNormal);

            if (data.Type != Type.Rack)
            {
                standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear =
                    CurvatureAtPointsOfNormalGost.Calculate(data, estimatedParameters, typeModelData.GearTeethNumber,
                        typeModelData.OffsetSecondObj, operatedGearNumberOfToothNormal, gearNumberOfToothInNormal);
            }

            // Tip curvature radius from the wheel's pitch, tip and base diameters; it later bounds
            // the normal and contact-point radii.
            standardParametersGost.CurvatureRadiusAtTopPointsPinion = CurvatureAtTopPointsGost.Calculate(
                estimatedParameters, diameters.PinionPitchDiameter, externalInternalDiameters.Da1,
                diameters.PinionBasicDiameter, approximateFormula);

            if (data.Type != Type.Rack)
            {
                standardParametersGost.CurvatureRadiusAtTopPointsGear = CurvatureAtTopPointsGost.Calculate(
                    estimatedParameters, diameters.GearPitchDiameter, externalInternalDiameters.Da2,
                    diameters.GearBasicDiameter, approximateFormula);
            }

            // Contact-point curvature for measurement over rollers, using the roller diameter
            // entered for each wheel.
            standardParametersGost.CurvatureRadiusAtContactPointsPinion = CurvatureAtContactPointsGost.Calculate(data,
                AnalysisType.Pinion, estimatedParameters, diameters.PinionBasicDiameter,
                typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                (double) data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter);

            if (data.Type != Type.Rack)
            {
                standardParametersGost.CurvatureRadiusAtContactPointsGear = CurvatureAtContactPointsGost.Calculate(
                    data, AnalysisType.Gear, estimatedParameters, diameters.GearBasicDiameter,
                    typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
                    (double) data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter);
            }

            // Dimension M over rollers from pitch diameter, teeth number, offset and the same
            // roller diameter.
            standardParametersGost.DimensionMPinion = DimensionMGost.Calculate(data, AnalysisType.Pinion,
                estimatedParameters, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber,
                typeModelData.OffsetFirstObj,
                (double) data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter);

            if (data.Type != Type.Rack)
            {
                standardParametersGost.DimensionMGear = DimensionMGost.Calculate(data, AnalysisType.Gear,
                    estimatedParameters, diameters.GearPitchDiameter, typeModelData.GearTeethNumber,
                    typeModelData.OffsetSecondObj,
                    (double) data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter);
            }

            // SizeD is stored before AngleAlfaD because AngleAlfaD reads it back from this
            // instance.
            standardParametersGost.SizeDPinion = (double) data.OperatingCharacteristics.StandardizedControlParameters
                .PinionMeasuringRollerDiameter;

            if (data.Type != Type.Rack)
            {
                standardParametersGost.SizeDGear = (double) data.OperatingCharacteristics.StandardizedControlParameters
                    .GearMeasuringRollerDiameter;
            }

            // Roller-centre pressure angle for each wheel, fed with the stored SizeD.
            standardParametersGost.AngleAlfaDPinion = CurvatureAtContactPointsGost.CalculateAngleD(data,
                AnalysisType.Pinion, estimatedParameters, typeModelData.PinionTeethNumber,
                typeModelData.OffsetFirstObj, standardParametersGost.SizeDPinion);

            if (data.Type != Type.Rack)
                standardParametersGost.AngleAlfaDGear = CurvatureAtContactPointsGost.CalculateAngleD(data,
                    AnalysisType.Gear, estimatedParameters, typeModelData.GearTeethNumber,
                    typeModelData.OffsetSecondObj, standardParametersGost.SizeDGear);

            // Pinion diameters are copied unconditionally; gear diameters only when not a rack,
            // leaving DaGear and DfGear at 0 for racks.
            standardParametersGost.DaPinion = externalInternalDiameters.Da1;
            standardParametersGost.DfPinion = externalInternalDiameters.Df1;

            if (data.Type != Type.Rack)
            {
                standardParametersGost.DaGear = externalInternalDiameters.Da2;
                standardParametersGost.DfGear = externalInternalDiameters.Df2;
            }

            // Tip-diameter limit per wheel, computed with the roller diameter as well as pitch
            // diameter, teeth number and offset.
            standardParametersGost.LimitDaPinion = LimitDaGost.Calculate(data, AnalysisType.Pinion, estimatedParameters,
                diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                (double) data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter);

            if (data.Type != Type.Rack)
                standardParametersGost.LimitDaGear = LimitDaGost.Calculate(data, AnalysisType.Gear,
                    estimatedParameters, diameters.GearPitchDiameter, typeModelData.GearTeethNumber,
                    typeModelData.OffsetSecondObj,
                    (double) data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter);

            // Root-diameter limit per wheel, with the same inputs as the tip-diameter limit.
            standardParametersGost.LimitDfPinion = LimitDfGost.Calculate(data, AnalysisType.Pinion, estimatedParameters,
                diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
                (double) data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter);

            if (data.Type != Type.Rack)
                standardParametersGost.LimitDfGear = LimitDfGost.Calculate(data, AnalysisType.Gear,
                    estimatedParameters, diameters.GearPitchDiameter, typeModelData.GearTeethNumber,
                    typeModelData.OffsetSecondObj,
                    (double) data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter);

            // Offsets are copied as given; both are assigned even for a rack.
            standardParametersGost.OffsetPinion = typeModelData.OffsetFirstObj;
            standardParametersGost.OffsetGear = typeModelData.OffsetSecondObj;

            // Minimum offsets are computed for both wheels with no rack check.
            standardParametersGost.MinimumOffsetPinion =
                MinimumOffset.Minimum(estimatedParameters, typeModelData.PinionTeethNumber);

            standardParametersGost.MinimumOffsetGear =
                MinimumOffset.Minimum(estimatedParameters, typeModelData.GearTeethNumber);

            // This calculator takes 0 for the pinion call and 1 for the gear call in place of an
            // AnalysisType.
            standardParametersGost.CurvatureRadiusAtBoundaryPointsPinion =
                CurvaturAtBoundaryPointsGost.Calculate(data, 0, estimatedParameters, diameters.PinionPitchDiameter,
                    typeModelData.OffsetFirstObj);

            if (data.Type != Type.Rack)
            {
                standardParametersGost.CurvatureRadiusAtBoundaryPointsGear =
                    CurvaturAtBoundaryPointsGost.Calculate(data, 1, estimatedParameters, diameters.GearPitchDiameter,
                        typeModelData.OffsetSecondObj);
            }

            // Transverse, axial and total contact ratios come from one calculator class that gets
            // the gear type, borders and all diameter sets.
            standardParametersGost.EndOverlapCoefficient = OverlapCoefficientGost.EpsolonAlfa(approximateFormula,
                data.Type, estimatedParameters, typeModelData, borders, diameters, externalInternalDiameters);
            // Exact comparison with zero: only a leaning angle of exactly 0 gets the 1.2 bound;
            // any nonzero angle gets 1.
            if (estimatedParameters.RadToothLeaningAngle == 0)
            {
                standardParametersGost.LimitEndOverlapCoefficient = 1.2;
            }
            else
            {
                standardParametersGost.LimitEndOverlapCoefficient = 1;
            }

            // Axial contact ratio takes the chevron flag along with the estimated parameters and
            // model data.
            standardParametersGost.AxialOverlapCoefficient =
                OverlapCoefficientGost.EpsilonBeta(estimatedParameters, typeModelData, hasChevron);
            standardParametersGost.GenerallOverlapCoefficient = OverlapCoefficientGost.EpsolonGamma(approximateFormula,
                data.Type, estimatedParameters, typeModelData, borders, diameters, externalInternalDiameters,
                hasChevron);

            // Normal tooth-tip thickness takes 0 for the pinion and 1 for the gear; both are
            // computed with no rack check.
            standardParametersGost.NormalThicknessTopToothPinion = ToothTopNormalThicknessGost.Calculate(data, 0,
                estimatedParameters, diameters.PinionPitchDiameter, externalInternalDiameters.Da1,
                typeModelData.OffsetFirstObj, typeModelData.PinionTeethNumber, diameters.PinionBasicDiameter,
                approximateFormula);

            standardParametersGost.NormalThicknessTopToothGear = ToothTopNormalThicknessGost.Calculate(data, 1,
                estimatedParameters, diameters.GearPitchDiameter, externalInternalDiameters.Da2,
                typeModelData.OffsetSecondObj, typeModelData.GearTeethNumber, diameters.GearBasicDiameter,
                approximateFormula);
            // Constant bounds scaled by the module, e.g. module 2 gives 0.6 and 0.8, averaged to
            // 0.7 in the mapping.
            standardParametersGost.LimitNormalThicknessTopTooth1 = 0.3 * estimatedParameters.Module;
            standardParametersGost.LimitNormalThicknessTopTooth2 = 0.4 * estimatedParameters.Module;


            // Interference check for internal gearing only; it reads DaPinion and DaGear, so the
            // tip diameters must already be copied in.
            if (data.Type == Type.Internal)
            {
                // Angle from the cosine rule on the two tip circles and centre distance. With Da2
                // = 80, Da1 = 44 and |aw| = 20 it is acos((6400 − 1936 − 1600) / 3200) =
                // acos(0.895) ≈ 0.462 rad. A ratio outside [−1, 1] makes Math.Acos return NaN,
                // which then carries into the result.
                var admissibleDifference = Math.Acos(
                    (Math.Pow(standardParametersGost.DaGear, 2) - Math.Pow(standardParametersGost.DaPinion, 2) -
                     4 * Math.Pow(Math.Abs(borders.CentralDistance), 2)) /
                    (4 * Math.Abs(borders.CentralDistance) * standardParametersGost.DaPinion));

                // Combines the involutes of the tip pressure angles, weighted by the teeth-number
                // ratio, with the involute of the meshing angle weighted by one minus that ratio.
                var angleAlfaCelta = typeModelData.PinionTeethNumber / typeModelData.GearTeethNumber *
                                     Inv.CalculateInv(AngleAlfaDefineGost.CalculateAngle(estimatedParameters,
                                         diameters.PinionPitchDiameter, standardParametersGost.DaPinion,
                                         diameters.PinionBasicDiameter, approximateFormula)) -
                                     Inv.CalculateInv(AngleAlfaDefineGost.CalculateAngle(estimatedParameters,
                                         diameters.GearPitchDiameter, standardParametersGost.DaGear,
                                         diameters.GearBasicDiameter, approximateFormula)) + (1 - typeModelData.PinionTeethNumber /
                                         typeModelData.GearTeethNumber) *
                                     Inv.CalculateInv(borders.GearingAngle);

                // Result is the ratio-scaled angle, minus the arcsine of Da1·sin(angle)/Da2, plus
                // the involute term; the mapping requires it to be at least 0.
                standardParametersGost.IneteferentionParameter =
                    typeModelData.PinionTeethNumber * admissibleDifference / typeModelData.GearTeethNumber -
                    Math.Asin(standardParametersGost.DaPinion * Math.Sin(admissibleDifference) /
                              standardParametersGost.DaGear) + angleAlfaCelta;
            }

            // All collected values leave through the mapping; nothing reads this instance
            // afterwards.
            return MapToAnalysisData(data, standardParametersGost);
        }

        /// <summary>
        /// Wraps each computed value in a StandardizedParameter whose limit and LimitCondition
        /// state the pass rule. Several gear entries swap their bounds and directions when the type
        /// is Internal. The remaining values are copied without limits at the end.
        /// </summary>
        public static GostStanardizedAnalysisData MapToAnalysisData(DialogData data,
            StandardParametersGost standardParametersGost)
        {
            var analysisData = new GostStanardizedAnalysisData();



            // The chord-point radius must exceed the bottom-point radius of the same wheel.
            analysisData.CurvatureRadiusAtPointsDefiningChord.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtPointsDefiningChordPinion,
                LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsPinion,
                LimitCondition = LimitCondition.Greater
            };


            // External and rack gears use the same "greater than bottom radius" rule as the
            // pinion; internal gears reverse it to "less than bottom radius".
            if (data.Type != Type.Internal)
            {
                analysisData.CurvatureRadiusAtPointsDefiningChord.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningChordGear,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                    LimitCondition = LimitCondition.Greater
                };
            }
            else
            {
                analysisData.CurvatureRadiusAtPointsDefiningChord.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningChordGear,
                    UpperLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                    LimitCondition = LimitCondition.Less
                };
            }


            // The normal-point radius is checked twice, as separate entries, against the tip
            // radius from above and the bottom radius from below.
            analysisData.CurvatureRadiusAtPointsDefiningNormalForUpperLimit.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalPinion,
                UpperLimit = standardParametersGost.CurvatureRadiusAtTopPointsPinion,
                LimitCondition = LimitCondition.Less
            };


            analysisData.CurvatureRadiusAtPointsDefiningNormalForLowerLimit.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalPinion,
                LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsPinion,
                LimitCondition = LimitCondition.Greater
            };

            // For an internal gear the two bounds trade places: the bottom radius becomes the
            // upper bound and the tip radius the lower bound.
            if (data.Type != Type.Internal)
            {
                analysisData.CurvatureRadiusAtPointsDefiningNormalForUpperLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear,
                    UpperLimit = standardParametersGost.CurvatureRadiusAtTopPointsGear,
                    LimitCondition = LimitCondition.Less
                };

                analysisData.CurvatureRadiusAtPointsDefiningNormalForLowerLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                    LimitCondition = LimitCondition.Greater
                };
            }
            else
            {
                analysisData.CurvatureRadiusAtPointsDefiningNormalForUpperLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear,
                    UpperLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                    LimitCondition = LimitCondition.Less
                };

                analysisData.CurvatureRadiusAtPointsDefiningNormalForLowerLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtTopPointsGear,
                    LimitCondition = LimitCondition.Greater
                };
            }


            // Base tangent length must stay below its depth-based limit; the gear entry is built
            // even for a rack, where both properties may be 0.
            analysisData.GeneralNormalLength.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.GeneralNormalLengthPinion,
                UpperLimit = standardParametersGost.LimitNormalLengthPinion,
                LimitCondition = LimitCondition.Less
            };

            analysisData.GeneralNormalLength.Gear = new StandardizedParameter
            {
                Value = standardParametersGost.GeneralNormalLengthGear,
                UpperLimit = standardParametersGost.LimitNormalLengthGear,
                LimitCondition = LimitCondition.Less
            };


            // The pinion's contact-point radius must stay below its tip radius in every gear type.
            analysisData.CurvatureRadiusAtContactPointsForUpperLimit.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtContactPointsPinion,
                UpperLimit = standardParametersGost.CurvatureRadiusAtTopPointsPinion,
                LimitCondition = LimitCondition.Less
            };
            // Outside internal gearing the lower checks only require non-negative radii.
            if (data.Type != Type.Internal)
            {
                analysisData.CurvatureRadiusAtContactPointsForUpperLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsGear,
                    UpperLimit = standardParametersGost.CurvatureRadiusAtTopPointsGear,
                    LimitCondition = LimitCondition.Less
                };

                analysisData.CurvatureRadiusAtContactPointsForLowerLimit.Pinion = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsPinion,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };

                analysisData.CurvatureRadiusAtContactPointsForLowerLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsGear,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };
            }
            else
            {
                // Internal gearing bounds the gear's contact radius above by its bottom radius and
                // below by its tip radius, and the pinion's below by its bottom radius.
                analysisData.CurvatureRadiusAtContactPointsForUpperLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsGear,
                    UpperLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                    LimitCondition = LimitCondition.Less
                };

                analysisData.CurvatureRadiusAtContactPointsForLowerLimit.Pinion = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsPinion,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsPinion,
                    LimitCondition = LimitCondition.Greater
                };

                analysisData.CurvatureRadiusAtContactPointsForLowerLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsGear,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtTopPointsGear,
                    LimitCondition = LimitCondition.Greater
                };
            }

            // The pinion tip diameter must be less than the roller-based limit.
            analysisData.TopDiameter.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.DaPinion,
                UpperLimit = standardParametersGost.LimitDaPinion,
                LimitCondition = LimitCondition.Less
            };
            // An internal gear's tip diameter is checked from below instead, against the same
            // limit property.
            if (data.Type != Type.Internal)
            {
                analysisData.TopDiameter.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.DaGear,
                    UpperLimit = standardParametersGost.LimitDaGear,
                    LimitCondition = LimitCondition.Less
                };
            }
            else
            {
                analysisData.TopDiameter.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.DaGear,
                    LowerLimit = standardParametersGost.LimitDaGear,
                    LimitCondition = LimitCondition.Greater
                };
            }

            // The root diameter follows the same pattern as the tip diameter: upper bound
            // normally, lower bound for an internal gear.
            analysisData.BottomDiameter.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.DfPinion,
                UpperLimit = standardParametersGost.LimitDfPinion,
                LimitCondition = LimitCondition.Less
            };

            if (data.Type != Type.Internal)
            {
                analysisData.BottomDiameter.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.DfGear,
                    UpperLimit = standardParametersGost.LimitDfGear,
                    LimitCondition = LimitCondition.Less
                };
            }
            else
            {
                analysisData.BottomDiameter.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.DfGear,
                    LowerLimit = standardParametersGost.LimitDfGear,
                    LimitCondition = LimitCondition.Greater
                };
            }

            // The offset must exceed the minimum offset computed from the teeth number.
            analysisData.Offset.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.OffsetPinion,
                LowerLimit = standardParametersGost.MinimumOffsetPinion,
                LimitCondition = LimitCondition.Greater
            };

            if (data.Type != Type.Internal)
            {
                analysisData.Offset.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.OffsetGear,
                    LowerLimit = standardParametersGost.MinimumOffsetGear,
                    LimitCondition = LimitCondition.Greater
                };
            }
            else
            {
                // An internal gear's offset is reported with no limit or condition.
                analysisData.Offset.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.OffsetGear
                };
            }

            // The boundary-point radius may equal the bottom-point radius but not exceed it, which
            // is why LessOrEqual is used here instead of Less.
            analysisData.CurvatureRadiusAtBoundaryPoints.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtBoundaryPointsPinion,
                UpperLimit = standardParametersGost.CurvatureRadiusAtBottomPointsPinion,
                LimitCondition = LimitCondition.LessOrEqual
            };

            analysisData.CurvatureRadiusAtBoundaryPoints.Gear = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtBoundaryPointsGear,
                UpperLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                LimitCondition = LimitCondition.LessOrEqual
            };

            // Both wheels share one bound, the average of 0.3 and 0.4 module.
            analysisData.NormalThicknessTop.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.NormalThicknessTopToothPinion,
                LowerLimit = (standardParametersGost.LimitNormalThicknessTopTooth1 +
                              standardParametersGost.LimitNormalThicknessTopTooth2) / 2,
                LimitCondition = LimitCondition.GreaterOrEqual
            };

            analysisData.NormalThicknessTop.Gear = new StandardizedParameter
            {
                Value = standardParametersGost.NormalThicknessTopToothGear,
                LowerLimit = (standardParametersGost.LimitNormalThicknessTopTooth1 +
                              standardParametersGost.LimitNormalThicknessTopTooth2) / 2,
                LimitCondition = LimitCondition.GreaterOrEqual
            };
            // Non-internal types get a value that evaluates to 0 with no limit, so no check
            // applies.
            if (data.Type != Type.Internal)
            {
                analysisData.IneteferentionParameter = new StandardizedParameter
                {
                    Value = 0 / (180 / Math.PI)
                };
            }
            else
            {
                // For internal gearing the parameter computed in CalculateParam must be
                // non-negative.
                analysisData.IneteferentionParameter = new StandardizedParameter
                {
                    Value = standardParametersGost.IneteferentionParameter,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };
            }

            // Transverse contact ratio must reach the bound chosen from the leaning angle, 1.2 or
            // 1.
            analysisData.EndOverlapCoefficient = new StandardizedParameter
            {
                Value = standardParametersGost.EndOverlapCoefficient,
                LowerLimit = standardParametersGost.LimitEndOverlapCoefficient,
                LimitCondition = LimitCondition.GreaterOrEqual
            };

            // The axial ratio is only required to be non-negative when data.ToothLeaningAngle is
            // 0, and at least 1 otherwise; this test reads the dialog angle, while the transverse
            // bound used estimatedParameters.RadToothLeaningAngle.
            if (data.ToothLeaningAngle == 0)
            {
                analysisData.AxialOverlapCoefficient = new StandardizedParameter
                {
                    Value = standardParametersGost.AxialOverlapCoefficient,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };
            }
            else if (data.ToothLeaningAngle != 0)
            {
                analysisData.AxialOverlapCoefficient = new StandardizedParameter
                {
                    Value = standardParametersGost.AxialOverlapCoefficient,
                    LowerLimit = 1,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };
            }

            // The remaining values are reported as plain numbers with no pass rule.
            analysisData.LengthChord.Pinion = standardParametersGost.LengthChordPinion;

            analysisData.LengthChord.Gear = standardParametersGost.LengthChordGear;

            analysisData.HeightChord.Pinion = standardParametersGost.HeightChordPinion;
            analysisData.HeightChord.Gear = standardParametersGost.HeightChordGear;
            analysisData.SizeD.Pinion = standardParametersGost.SizeDPinion;
            analysisData.SizeD.Gear = standardParametersGost.SizeDGear;
            analysisData.DimensionM.Pinion = standardParametersGost.DimensionMPinion;
            analysisData.DimensionM.Gear = standardParametersGost.DimensionMGear;
            analysisData.NumberTeethInGeneralNormal.Pinion = standardParametersGost.NumberTeethInGeneralNormalPinion;
            analysisData.NumberTeethInGeneralNormal.Gear = standardParametersGost.NumberTeethInGeneralNormalGear;
            analysisData.GenerallOverlapCoefficient = standardParametersGost.GenerallOverlapCoefficient;
            analysisData.CurvatureRadiusAtBottomPoint.Pinion = standardParametersGost.CurvatureRadiusAtBottomPointsPinion;
            analysisData.CurvatureRadiusAtBottomPoint.Gear = standardParametersGost.CurvatureRadiusAtBottomPointsGear;
            // NominalOffsets repeats the roller angle, W (base tangent length), M and Sc (constant
            // chord) values already copied above.
            analysisData.NominalOffsets.AngleAlfaDPinion = standardParametersGost.AngleAlfaDPinion;
            analysisData.NominalOffsets.AngleAlfaDGear = standardParametersGost.AngleAlfaDGear;
            analysisData.NominalOffsets.DimensionWPinion = standardParametersGost.GeneralNormalLengthPinion;
            analysisData.NominalOffsets.DimensionWGear = standardParametersGost.GeneralNormalLengthGear;
            analysisData.NominalOffsets.DimensionMPinion = standardParametersGost.DimensionMPinion;
            analysisData.NominalOffsets.DimensionMGear = standardParametersGost.DimensionMGear;
            analysisData.NominalOffsets.DimensionScPinion = standardParametersGost.LengthChordPinion;
            analysisData.NominalOffsets.DimensionScGear = standardParametersGost.LengthChordGear;
            return analysisData;
        }
    }
}
