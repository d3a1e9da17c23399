/*
 * Computes measuring and control values for a cylindrical gear pair (pinion with gear, or pinion
 * with rack) and returns them as a DinIso21771StandardizedData result. CalculateParamDINISO reads
 * the precomputed geometry held in GearData and the user settings held in DialogData, and fills a
 * temporary StandartParametersDinIso with nominal chord, general normal length, dimension M,
 * depth, offset and overlap values. It then runs one of two tolerance branches. When the
 * UseDin21773 flag is off, it derives thickness limits, backlash, chords and M limits from the ISO
 * accuracy results. When the flag is on, it derives offset deviations, lengths, chords, tip
 * diameters and backlash from the DIN accuracy results. MapToAnalysisDataDINISO then copies the
 * temporary values into the result and attaches limits to the offsets, the span tooth counts and
 * the depths.
 */
using System;
using System.Linq;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Temporary holder for one calculation run. CalculateParamDINISO creates a fresh instance and
    /// fills it step by step, and later steps read values that earlier steps stored here. For a
    /// rack, many gear-side double properties are never assigned and stay at their default of zero.
    /// </summary>
    internal class StandartParametersDinIso
    {
        /// <summary>
        /// Nominal constant-chord lengths, taken from ConstantChordDinIso with the nominal
        /// TypeModelData. The mapping writes each one to two places: LengthChord and
        /// NominalOffsets.DimensionSc*.
        /// </summary>
        public double LengthChordPinion { get; set; }
        public double LengthChordGear { get; set; }
        /// <summary>
        /// Nominal constant-chord heights. They are computed for both members even for a rack,
        /// because the ConstantChordDinIso calls have no rack guard.
        /// </summary>
        public double HeightChordPinion { get; set; }
        public double HeightChordGear { get; set; }
        /// <summary>
        /// Chord length and height at the measured diameter Dy, computed from the nominal
        /// ToothThicknessSynNominal values. The gear values are left at zero for a rack.
        /// </summary>
        public double YNormalChordPinion { get; set; }
        public double YNormalChordGear { get; set; }
        public double YHeightChordPinion { get; set; }
        public double YHeightChordGear { get; set; }
        /// <summary>
        /// General normal lengths, computed with CalculationVariant.Alterntive from the tooth
        /// counts after any user override has been applied. The pinion value also feeds the Dr1
        /// diameter in the ISO branch.
        /// </summary>
        public double GeneralNormalLengthPinion { get; set; }
        public double GeneralNormalLengthGear { get; set; }
        /// <summary>
        /// Lower limits that the mapping attaches to Depth, with a strict Greater condition.
        /// </summary>
        public double MimumDepthPinion { get; set; }
        public double MimumDepthGear { get; set; }
        /// <summary>
        /// Working depths. Each equals the TypeModelData depth, or (depth − chevron groove depth) /
        /// 2 when a chevron is present.
        /// </summary>
        public double DepthPinion { get; set; }
        public double DepthGear { get; set; }
        /// <summary>
        /// Tooth counts spanned by the general normal measurement. Each is computed first and may
        /// then be replaced by a user value. The same count is checked against the Max and Min
        /// bounds below.
        /// </summary>
        public double NumberTeethInGeneralNormalPinion { get; set; }
        public double NumberTeethInGeneralNormalGear { get; set; }
        /// <summary>
        /// Upper bounds for the span tooth counts. They are computed with the Basic variant and
        /// never take the user override into account, so they stay valid as limits for a count the
        /// user entered.
        /// </summary>
        public double MaxNumberTeethInGeneralNormalPinion { get; set; }
        public double MaxNumberTeethInGeneralNormalGear { get; set; }
        public double MinNumberTeethInGeneralNormalPinion { get; set; }
        public double MinNumberTeethInGeneralNormalGear { get; set; }
        /// <summary>
        /// Nominal dimension M for each member, computed from the SizeD value of the same member
        /// and the AngleAlfaKt angle.
        /// </summary>
        public double DimensionMPinion { get; set; }
        public double DimensionMGear { get; set; }
        /// <summary>
        /// SizeD for each member, either computed by DimensionMDinIso or replaced by a user value.
        /// The value in force feeds dimension M, AngleAlfaD and both tolerance branches.
        /// </summary>
        public double SizeDPinion { get; set; }
        public double SizeDGear { get; set; }
        /// <summary>
        /// Offsets in length units, equal to the offset coefficient times the module. Example:
        /// coefficient 0.3 with module 2 gives 0.6.
        /// </summary>
        public double OffsetPinion { get; set; }
        public double OffsetGear { get; set; }
        /// <summary>
        /// Minimum offsets, also scaled by the module. The mapping uses the pinion value as a lower
        /// limit, and uses the gear value only for an external gear.
        /// </summary>
        public double MinimumOffsetPinion { get; set; }
        public double MinimumOffsetGear { get; set; }
        /// <summary>
        /// Overlap ratio, transverse contact ratio and total contact ratio from
        /// OverlapCoefficientDinIso. The chevron flag is passed to the overlap-ratio and
        /// total-ratio calls.
        /// </summary>
        public double OverlapRatioCoefficient { get; set; }
        public double TransverceOverlapCoefficient { get; set; }
        public double TotalOverlapCoefficient { get; set; }
        /// <summary>
        /// AngleAlfaD angles, copied straight into NominalOffsets by the mapping.
        /// </summary>
        public double AngleAlfaDPinion { get; set; }
        public double AngleAlfaDGear { get; set; }
        /// <summary>
        /// These three objects are created eagerly so that the branches can write into their
        /// members directly. The ISO branch fills Iso21771BacklashValue and the DIN branch fills
        /// Din21773Deviations; both set MiddleToleranceRanges. The mapping hands these same
        /// instances to the result.
        /// </summary>
        public Iso21771BacklashValue Iso21771BacklashValue { get; set; } = new Iso21771BacklashValue();
        public Din21773Deviations Din21773Deviations { get; set; } = new Din21773Deviations();
        public MiddleToleranceRanges MiddleToleranceRanges { get; set; } = new MiddleToleranceRanges();

        /// <summary>
        /// Runs the whole calculation and returns the mapped result. The order of the steps
        /// matters: user overrides of span tooth count and SizeD must be applied before the values
        /// that use them, and the nominal values must exist before the tolerance branch reads them.
        /// For a rack, Type.Rack guards skip most gear-side calls.
        /// </summary>
        public static DinIso21771StandardizedData CalculateParamDINISO(DialogData data, GearData gearData)
        {
            // Local aliases for the GearData parts. Every calculator below reads from them; they
            // are never reassigned here, and the offset variants are applied to clones instead.
            EstimatedParameters estimatedParameters = gearData.EstimatedParameters;
            Diameters diameters = gearData.Diameters;
            TypeModelData typeModelData = gearData.TypeModelData;
            DomainDefinition domainDefinition = gearData.DomainDefinition;
            ExternalInternalDiameters externalInternalDiameters = gearData.ExternalInternalDiameters;
            CutterParameters cutterParameters = gearData.CutterParameters;
            GearingParameters gearingParameters = gearData.GearingParameters;
            GearingBorders gearingBorders = gearData.GearingBorders;
            IsoSizeDeviationsControl isoSizeDeviationsControl = gearData.IsoSizeDeviationsControl;

            // Only the UseDin21773 flag decides the tolerance branch at the end. With the flag off
            // the value stays DinIso21771 and the ISO branch runs; with it on the DIN branch runs.
            TypeDin typeDin = TypeDin.DinIso21771;

            if (!data.OperatingCharacteristics.StandardizedControlParameters.UseDin21773)
            {
                typeDin = TypeDin.DinIso21771;
            }
            else if (data.OperatingCharacteristics.StandardizedControlParameters.UseDin21773)
            {
                typeDin = TypeDin.DinIso21771AndDin21773;
            }

            // The chevron flag affects the working depths and both overlap coefficients. The
            // groove depths are read unconditionally.
            bool chevron = data.ChevronInput.HasChevron;
            double hPinion = data.ChevronInput.Pinion.GrooveDepth;
            double hGear = data.ChevronInput.Gear.GrooveDepth;

            // deltaH1 and deltaH2 stay NaN unless a chevron is present. They are read only inside
            // the chevron depth branch, so the NaN never reaches a result.
            double deltaH1 = double.NaN;
            double deltaH2 = double.NaN;
            if (chevron)
            {
                deltaH1 = hPinion;
                deltaH2 = hGear;
            }

            // NaN pitch and base diameters become 0, and NaN tooth counts become 1, so that later
            // formulas receive finite numbers instead of spreading NaN into every result.
            double dw1 = diameters.PinionPitchDiameter;
            double dw2 = diameters.GearPitchDiameter;
            if (double.IsNaN(dw1)) dw1 = 0;
            if (double.IsNaN(dw2)) dw2 = 0;
            double db1 = diameters.PinionBasicDiameter;
            double db2 = diameters.GearBasicDiameter;
            if (double.IsNaN(db1)) db1 = 0;
            if (double.IsNaN(db2)) db2 = 0;
            double z1 = typeModelData.PinionTeethNumber;
            double z2 = typeModelData.GearTeethNumber;
            if (double.IsNaN(z1)) z1 = 1;
            if (double.IsNaN(z2)) z2 = 1;

            // For a rack the gear base diameter is replaced by the pitch diameter. This value is
            // what the ISO branch's CalculateOffsetOfBacklashForSbn calls receive for the gear
            // side.
            if (data.Type == Type.Rack) db2 = dw2;
            // The Basic variant is used for the tooth counts, their bounds and the minimum depth.
            // The general normal lengths use CalculationVariant.Alterntive instead.
            CalculationVariant calculationVariant = CalculationVariant.Basic;

            StandartParametersDinIso standartParametersDinIso = new StandartParametersDinIso();

            standartParametersDinIso.LengthChordPinion = ConstantChordDinIso.CalculateLength(AnalysisType.Pinion, estimatedParameters, typeModelData);
            standartParametersDinIso.LengthChordGear = ConstantChordDinIso.CalculateLength(AnalysisType.Gear, estimatedParameters, typeModelData);

            standartParametersDinIso.HeightChordPinion = ConstantChordDinIso.CalculateHeigth(AnalysisType.Pinion, estimatedParameters, typeModelData, diameters, externalInternalDiameters);
            standartParametersDinIso.HeightChordGear = ConstantChordDinIso.CalculateHeigth(AnalysisType.Gear, estimatedParameters, typeModelData, diameters, externalInternalDiameters);

            // Chord at the measured diameter Dy, based on the nominal tooth thickness and the
            // pitch diameter. It is computed for the pinion always and for the gear only when the
            // gear is not a rack.
            standartParametersDinIso.YNormalChordPinion = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, isoSizeDeviationsControl.ToothThicknessSynNominal.Pinion,
                data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value, dw1);

            if (data.Type != Type.Rack)
            {
                standartParametersDinIso.YNormalChordGear = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, isoSizeDeviationsControl.ToothThicknessSynNominal.Gear,
                           data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value, dw2);
            }

            // Chord height at Dy, which additionally needs the tip diameter of the same member
            // (Da1 or Da2).
            standartParametersDinIso.YHeightChordPinion = YNormalChordDinIso.CalculateHeightHcy(estimatedParameters, isoSizeDeviationsControl.ToothThicknessSynNominal.Pinion,
                data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value, dw1, externalInternalDiameters.Da1);
            if (data.Type != Type.Rack)
            {

                standartParametersDinIso.YHeightChordGear = YNormalChordDinIso.CalculateHeightHcy(estimatedParameters, isoSizeDeviationsControl.ToothThicknessSynNominal.Gear,
                           data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value, dw2, externalInternalDiameters.Da2);
            }

            // Computed span tooth counts. They are computed before the override check so that a
            // user value, when one is present, replaces them.
            standartParametersDinIso.NumberTeethInGeneralNormalPinion = GeneralNormalLengthDinIso.NumberTeeth(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            if (data.Type != Type.Rack)
            {
                standartParametersDinIso.NumberTeethInGeneralNormalGear = GeneralNormalLengthDinIso.NumberTeeth(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            }

            // The user override must come before the length, minimum-depth and Wka steps, because
            // all of them read NumberTeethInGeneralNormal*. For a rack the gear override is
            // ignored.
            if (data.OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.NumberOfTeethInGeneralNormalPair.Pinion.UseValue)
            {
                standartParametersDinIso.NumberTeethInGeneralNormalPinion = data.OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.NumberOfTeethInGeneralNormalPair.Pinion.Value;
            }
            if (data.OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.NumberOfTeethInGeneralNormalPair.Gear.UseValue && data.Type != Type.Rack)
            {
                standartParametersDinIso.NumberTeethInGeneralNormalGear = data.OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.NumberOfTeethInGeneralNormalPair.Gear.Value;
            }

            // Max and min bounds are computed from geometry alone. They do not depend on the
            // override that was just applied.
            standartParametersDinIso.MaxNumberTeethInGeneralNormalPinion = GeneralNormalLengthDinIso.MaxMinNumberTeeth(TypeMaxMin.Max, data.Type, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            if (data.Type != Type.Rack)
            {
                standartParametersDinIso.MaxNumberTeethInGeneralNormalGear = GeneralNormalLengthDinIso.MaxMinNumberTeeth(TypeMaxMin.Max, data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            }

            standartParametersDinIso.MinNumberTeethInGeneralNormalPinion = GeneralNormalLengthDinIso.MaxMinNumberTeeth(TypeMaxMin.Min, data.Type, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            if (data.Type != Type.Rack)
            {
                standartParametersDinIso.MinNumberTeethInGeneralNormalGear = GeneralNormalLengthDinIso.MaxMinNumberTeeth(TypeMaxMin.Min, data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            }

            // The general normal length is computed with the possibly overridden tooth count, so a
            // user value changes the length directly.
            standartParametersDinIso.GeneralNormalLengthPinion = GeneralNormalLengthDinIso.CalculateLength(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters,
                CalculationVariant.Alterntive, standartParametersDinIso.NumberTeethInGeneralNormalPinion);

            if (data.Type != Type.Rack)
            {
                standartParametersDinIso.GeneralNormalLengthGear = GeneralNormalLengthDinIso.CalculateLength(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters,
                CalculationVariant.Alterntive, standartParametersDinIso.NumberTeethInGeneralNormalGear);
            }

            // The minimum measuring depth for the chosen tooth count. The mapping uses it as the
            // lower limit for Depth.
            standartParametersDinIso.MimumDepthPinion = GeneralNormalLengthDinIso.CalculateMinimumDepthOfMeasuringObject(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant, standartParametersDinIso.NumberTeethInGeneralNormalPinion);
            if (data.Type != Type.Rack)
            {
                standartParametersDinIso.MimumDepthGear = GeneralNormalLengthDinIso.CalculateMinimumDepthOfMeasuringObject(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant, standartParametersDinIso.NumberTeethInGeneralNormalGear);
            }

            standartParametersDinIso.DepthPinion = typeModelData.WorkPinionDepth;
            standartParametersDinIso.DepthGear = typeModelData.WorkGearDepth;
            // With a chevron, the groove depth is subtracted and the rest halved. Example: working
            // depth 40 with groove 10 gives (40 − 10) / 2 = 15.
            if (chevron)
            {
                standartParametersDinIso.DepthPinion = (typeModelData.WorkPinionDepth - deltaH1) / 2;
                standartParametersDinIso.DepthGear = (typeModelData.WorkGearDepth - deltaH2) / 2;
            }
            // Dr = √(db² + W²). Example: db 60 with W 25 gives √(3600 + 625) = 65. These diameters
            // are used only in the ISO branch for the adjusted pressure angle, and Dr2 only when
            // the gear is not a rack.
            double Dr1 = System.Math.Sqrt(System.Math.Pow(db1, 2) + System.Math.Pow(standartParametersDinIso.GeneralNormalLengthPinion, 2));
            double Dr2 = System.Math.Sqrt(System.Math.Pow(db2, 2) + System.Math.Pow(standartParametersDinIso.GeneralNormalLengthGear, 2));

            // SizeD is computed first and may then be replaced by a user value. The override must
            // come before dimension M and AngleAlfaD, which both read it.
            standartParametersDinIso.SizeDPinion = DimensionMDinIso.CalculateSizeD(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData);
            if (data.Type != Type.Rack)
            {
                standartParametersDinIso.SizeDGear = DimensionMDinIso.CalculateSizeD(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData);
            }
            if (data.OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.SizeDUnits.Pinion.UseValue)
            {
                standartParametersDinIso.SizeDPinion = data.OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.SizeDUnits.Pinion.Value;
            }
            if (data.OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.SizeDUnits.Gear.UseValue && data.Type != Type.Rack)
            {
                standartParametersDinIso.SizeDGear = data.OperatingCharacteristics.StandardizedControlParameters.DinIsoParameters.SizeDUnits.Gear.Value;
            }

            // AngleAlfaKt for the nominal offsets. For a rack the gear angle stays 0 and is not
            // used.
            double AngleAlfaKt1 = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData);
            double AngleAlfaKt2 = 0;
            if (data.Type != Type.Rack)
            {
                AngleAlfaKt2 = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData);
            }

            standartParametersDinIso.DimensionMPinion = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, standartParametersDinIso.SizeDPinion, AngleAlfaKt1);
            if (data.Type != Type.Rack)
            {
                standartParametersDinIso.DimensionMGear = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Gear, estimatedParameters, diameters, typeModelData, standartParametersDinIso.SizeDGear, AngleAlfaKt2); 
            }

            // AngleAlfaD uses the tooth count after NaN replacement, the nominal offset
            // coefficient and the SizeD value in force.
            standartParametersDinIso.AngleAlfaDPinion = CurvatureAtContactPointsGost.CalculateAngleD(data,AnalysisType.Pinion, estimatedParameters, z1, typeModelData.OffsetFirstObj, standartParametersDinIso.SizeDPinion);
            if (data.Type != Type.Rack)
            {
                standartParametersDinIso.AngleAlfaDGear = CurvatureAtContactPointsGost.CalculateAngleD(data, AnalysisType.Gear, estimatedParameters, z2, typeModelData.OffsetSecondObj, standartParametersDinIso.SizeDGear);
            }

            // Offsets are converted from coefficients to lengths for both members, including the
            // rack side.
            standartParametersDinIso.OffsetPinion = typeModelData.OffsetFirstObj * estimatedParameters.Module;
            standartParametersDinIso.OffsetGear = typeModelData.OffsetSecondObj * estimatedParameters.Module;

            // The pinion uses GearManufacturingType and the gear uses GearManufacturingTypeGear,
            // each with its own rounded radius. The coefficient that comes back is scaled by the
            // module just as the offsets are.
            standartParametersDinIso.MinimumOffsetPinion = OffsetDinIso.CalculateMinimumOffest(data.Type, AnalysisType.Pinion, data.GearManufacturingType, estimatedParameters, typeModelData, typeModelData.RoundedRadiusPinion) * estimatedParameters.Module;
            standartParametersDinIso.MinimumOffsetGear = OffsetDinIso.CalculateMinimumOffest(data.Type, AnalysisType.Gear, data.GearManufacturingTypeGear, estimatedParameters, typeModelData, typeModelData.RoundedRadiusGear) * estimatedParameters.Module;

            // The chevron flag goes to the overlap-ratio and total-ratio calls. The transverse
            // ratio depends only on the estimated parameters and the gearing borders.
            standartParametersDinIso.OverlapRatioCoefficient = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData, chevron);
            standartParametersDinIso.TransverceOverlapCoefficient = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders);
            standartParametersDinIso.TotalOverlapCoefficient = OverlapCoefficientDinIso.TotalContactRatio(estimatedParameters, typeModelData, gearingBorders, chevron);

            // ISO branch. It narrows the tooth thickness limits by the accuracy results, turns
            // them into offset changes and backlash, and derives the Wka, chord and dimension M
            // limits together with the MiddleToleranceRanges values.
            if (typeDin == TypeDin.DinIso21771)
            {
                // The accuracy results are divided by 1000 before they are combined with geometric
                // lengths. Example: 25 becomes 0.025.
                double inusF1 = data.AccuracyAnalysisParameters.Iso.ResultParameters.ParameterFr.Pinion.Value/1000;
                double inusF2 = data.AccuracyAnalysisParameters.Iso.ResultParameters.ParameterFr.Gear.Value/1000;

                double inusFp1 = data.AccuracyAnalysisParameters.Iso.ResultParameters.ParameterFpkT.Pinion.Value/1000;
                double inusFp2 = data.AccuracyAnalysisParameters.Iso.ResultParameters.ParameterFpkT.Gear.Value/1000;

                // The adjusted pressure angle at diameter Dr is passed to Math.Tan and Math.Cos
                // below as an angle. A rack gear uses the nominal pressure-angle value instead.
                double tangentAlfat = AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, dw1, Dr1);
                double tangentAlfat2;
                if (data.Type != Type.Rack)
                {
                    tangentAlfat2 = AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, dw2, Dr2);
                }
                else
                {
                    tangentAlfat2 = estimatedParameters.TanPressureAngle;
                }
                // Both limits are pulled inward by the same amount, βb·(F·tan + Fp·cos): it is
                // subtracted from the upper limit and added to the lower one. Example: limits 3.00
                // and 2.90 with a correction of 0.02 give AMax 2.98 and AMin 2.92.
                standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Pinion = (DoubleUnitParameter)(data.DinIsoToleranceParameters.ToothThicknessSbnMax.Pinion) -
                    SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters) * (inusF1 * System.Math.Tan(tangentAlfat) + inusFp1 * System.Math.Cos(tangentAlfat));
                standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Pinion = (DoubleUnitParameter)(data.DinIsoToleranceParameters.ToothThicknessSbnMin.Pinion) +
                    SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters) * (inusF1 * System.Math.Tan(tangentAlfat) + inusFp1 * System.Math.Cos(tangentAlfat));
                standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Gear = (DoubleUnitParameter)(data.DinIsoToleranceParameters.ToothThicknessSbnMax.Gear) -
                    SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters) * (inusF2 * System.Math.Tan(tangentAlfat2) + inusFp2 * System.Math.Cos(tangentAlfat2));
                standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Gear = (DoubleUnitParameter)(data.DinIsoToleranceParameters.ToothThicknessSbnMin.Gear) +
                     SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters) * (inusF2 * System.Math.Tan(tangentAlfat2) + inusFp2 * System.Math.Cos(tangentAlfat2));

                // Converts each narrowed thickness limit into an offset change, using the pitch
                // and base diameters, the tooth count and the nominal offset coefficient of the
                // member.
                double LsaumMax1 = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(data.Type, AnalysisType.Pinion, estimatedParameters, dw1, db1, z1,
                    typeModelData.OffsetFirstObj, standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Pinion);
                double LsaumMin1 = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(data.Type, AnalysisType.Pinion, estimatedParameters, dw1, db1, z1,
                    typeModelData.OffsetFirstObj, standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Pinion);
                double LsaumMax2 = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(data.Type, AnalysisType.Gear, estimatedParameters, dw2, db2, z2,
                    typeModelData.OffsetSecondObj, standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Gear);
                double LsaumMin2 = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(data.Type, AnalysisType.Gear, estimatedParameters, dw2, db2, z2,
                    typeModelData.OffsetSecondObj, standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Gear);
                // The lower thickness limits are paired with the ...ToleranceMax augmentation and
                // feed BacklashJbnMax. The upper limits are paired with ...ToleranceMin and feed
                // BacklashJbnMin.
                double Offset1 = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(estimatedParameters, data.UnitBacklash, LsaumMin1, LsaumMin2, isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMax);
                double Offset2 = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(estimatedParameters, data.UnitBacklash, LsaumMax1, LsaumMax2, isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMin);
                // A chain that must stay in this order: Jbn comes from the offset, Jwt from Jbn,
                // and Jr from Jwt.
                standartParametersDinIso.Iso21771BacklashValue.BacklashJbnMax = IsoSizeDeviationsControl.CaluclateBacklashJbn(estimatedParameters.Module, estimatedParameters.RadPressureAngle, Offset1);
                standartParametersDinIso.Iso21771BacklashValue.BacklashJbnMin = IsoSizeDeviationsControl.CaluclateBacklashJbn(estimatedParameters.Module, estimatedParameters.RadPressureAngle, Offset2);
                standartParametersDinIso.Iso21771BacklashValue.BacklashJwtMax = IsoSizeDeviationsControl.CaluclateBacklashJwt(gearingBorders.GearingAngle, SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters),
                    standartParametersDinIso.Iso21771BacklashValue.BacklashJbnMax);
                standartParametersDinIso.Iso21771BacklashValue.BacklashJwtMin = IsoSizeDeviationsControl.CaluclateBacklashJwt(gearingBorders.GearingAngle, SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters),
                    standartParametersDinIso.Iso21771BacklashValue.BacklashJbnMin);
                standartParametersDinIso.Iso21771BacklashValue.BacklashJrMax = IsoSizeDeviationsControl.CaluclateBacklashJr(gearingBorders.GearingAngle, standartParametersDinIso.Iso21771BacklashValue.BacklashJwtMax);
                standartParametersDinIso.Iso21771BacklashValue.BacklashJrMin = IsoSizeDeviationsControl.CaluclateBacklashJr(gearingBorders.GearingAngle, standartParametersDinIso.Iso21771BacklashValue.BacklashJwtMin);

                double basicPitchBeta = SpecialParameresByBasicDiamaterDinIso.CalculateNormalPitchB(estimatedParameters);

                // Wka = (k − 1)·pb + SbnA. Example: k 3, pb 5.9 and SbnA 3.0 give 2·5.9 + 3.0 =
                // 14.8.
                standartParametersDinIso.Iso21771BacklashValue.GeneralNormalLengthWkaMax.Pinion = (standartParametersDinIso.NumberTeethInGeneralNormalPinion - 1) * basicPitchBeta +
                    standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Pinion;
                standartParametersDinIso.Iso21771BacklashValue.GeneralNormalLengthWkaMin.Pinion = (standartParametersDinIso.NumberTeethInGeneralNormalPinion - 1) * basicPitchBeta +
                    standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Pinion;

                // For an external gear the count uses k − 1, just as the pinion does.
                if (data.Type == Type.External)
                {
                    standartParametersDinIso.Iso21771BacklashValue.GeneralNormalLengthWkaMax.Gear = (standartParametersDinIso.NumberTeethInGeneralNormalGear - 1) * basicPitchBeta +
                                standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Gear;
                    standartParametersDinIso.Iso21771BacklashValue.GeneralNormalLengthWkaMin.Gear = (standartParametersDinIso.NumberTeethInGeneralNormalGear - 1) * basicPitchBeta +
                                standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Gear;
                }

                // For an internal gear the count uses k instead of k − 1. For a rack neither
                // branch runs and the gear Wka values are not set here.
                if (data.Type == Type.Internal)
                {
                    standartParametersDinIso.Iso21771BacklashValue.GeneralNormalLengthWkaMax.Gear = (standartParametersDinIso.NumberTeethInGeneralNormalGear) * basicPitchBeta +
                              standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Gear;
                    standartParametersDinIso.Iso21771BacklashValue.GeneralNormalLengthWkaMin.Gear = (standartParametersDinIso.NumberTeethInGeneralNormalGear) * basicPitchBeta +
                                standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Gear;
                }

                // The runout-type result is divided by 1000 and used to widen the measured
                // diameter both ways.
                double inusFr1 = data.AccuracyAnalysisParameters.Iso.ResultParameters.ParameterFr.Pinion.Value/1000;
                double inusFr2 = data.AccuracyAnalysisParameters.Iso.ResultParameters.ParameterFr.Gear.Value/1000;

                // The upper measuring diameter is Dy + Fr. The lower one is Dy − Fr − (DaMax −
                // DaMin). Example: Dy 50, Fr 0.03 and a tip range of 0.1 give 50.03 and 49.87.
                double Mw1100 = data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value + inusFr1;
                double Mw2100 = data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value + inusFr2;

                // Tip diameter limits from the tolerance input. They are used here for the lower
                // diameter and the chord height, and again when MiddleToleranceRanges.Da is
                // chosen.
                double da1MaxFrel = (DoubleUnitParameter)data.DinIsoToleranceParameters.DiameterDaMax.Pinion;
                double da1minFrel = (DoubleUnitParameter)data.DinIsoToleranceParameters.DiameterDaMin.Pinion;
                double da2MaxFrel = (DoubleUnitParameter)data.DinIsoToleranceParameters.DiameterDaMax.Gear;
                double da2minFrel = (DoubleUnitParameter)data.DinIsoToleranceParameters.DiameterDaMin.Gear;

                double Mw1Min100 = data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value - inusFr1 - (da1MaxFrel - da1minFrel);
                double Mw2Min100 = data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value - inusFr2 - (da2MaxFrel - da2minFrel);

                // Tooth thickness at the widened diameters, with the virtual maximum or minimum
                // offset for each member. A rack gear keeps 0.
                double phiRMax1 = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle, estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, dw1, z1, isoSizeDeviationsControl.VirtualOffsetMax.Pinion, Mw1100, data.Type, AnalysisType.Pinion, GeometricCalculationStandard.DinIso);

                double phiRMax2 = 0;
                if (data.Type != Type.Rack)
                {
                    phiRMax2 = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle, estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, dw2, z2, isoSizeDeviationsControl.VirtualOffsetMax.Gear, Mw2100, data.Type, AnalysisType.Gear, GeometricCalculationStandard.DinIso);
                }

                double phiRMin1 = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle, estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, dw1, z1, isoSizeDeviationsControl.VirtualOffsetMin.Pinion, Mw1Min100, data.Type, AnalysisType.Pinion, GeometricCalculationStandard.DinIso);

                double phiRMin2 = 0;
                if (data.Type != Type.Rack)
                {
                    phiRMin2 = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle, estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, dw2, z2, isoSizeDeviationsControl.VirtualOffsetMin.Gear, Mw2Min100, data.Type, AnalysisType.Gear, GeometricCalculationStandard.DinIso);
                }
                // The maximum chord uses the maximum thickness at the upper diameter. The chord
                // height additionally uses the maximum tip diameter and Fr.
                standartParametersDinIso.Iso21771BacklashValue.YNormalChordMax.Pinion = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, phiRMax1, Mw1100, dw1);

                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Iso21771BacklashValue.YNormalChordMax.Gear = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, phiRMax2, Mw2100, dw2);
                }
                standartParametersDinIso.Iso21771BacklashValue.YHeightChordHccy.Pinion = YNormalChordDinIso.CalculateHeightHccy(estimatedParameters, phiRMax1, Mw1100, dw1, da1MaxFrel, inusFr1);

                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Iso21771BacklashValue.YHeightChordHccy.Gear = YNormalChordDinIso.CalculateHeightHccy(estimatedParameters, phiRMax2, Mw2100, dw2, da2MaxFrel, inusFr2);
                }


                // Height differences at the upper and lower diameters. The lower chord needs both
                // of them.
                standartParametersDinIso.Iso21771BacklashValue.YDeltaHMax.Pinion = YNormalChordDinIso.CalculateDeltaH(estimatedParameters, phiRMax1, Mw1100, dw1);
                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Iso21771BacklashValue.YDeltaHMax.Gear = YNormalChordDinIso.CalculateDeltaH(estimatedParameters, phiRMax2, Mw2100, dw2);
                }
                standartParametersDinIso.Iso21771BacklashValue.YDeltaHMin.Pinion = YNormalChordDinIso.CalculateDeltaH(estimatedParameters, phiRMin1, Mw1Min100, dw1);
                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Iso21771BacklashValue.YDeltaHMin.Gear = YNormalChordDinIso.CalculateDeltaH(estimatedParameters, phiRMin2, Mw2Min100, dw2);

                }


                // Adjusted pressure angles at the nominal measured diameter. They give the slope
                // used in the k correction.
                double tanEpsilon1 = AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, dw1, data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value);
                double tanEpsilon2 = AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, dw2, data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value);

                // k = 2·(ΔHmin − ΔHmax)·tan(ε) is subtracted from the raw minimum chord. Example:
                // ΔHmin − ΔHmax of 0.01 with tan(ε) of 0.4 gives k = 0.008. k2 is used only when
                // the gear is not a rack.
                double k1 = 2 * (standartParametersDinIso.Iso21771BacklashValue.YDeltaHMin.Pinion - standartParametersDinIso.Iso21771BacklashValue.YDeltaHMax.Pinion) * System.Math.Tan(tanEpsilon1);
                double k2 = 2 * (standartParametersDinIso.Iso21771BacklashValue.YDeltaHMin.Gear - standartParametersDinIso.Iso21771BacklashValue.YDeltaHMax.Gear) * System.Math.Tan(tanEpsilon2);

                standartParametersDinIso.Iso21771BacklashValue.YNormalChordMin.Pinion = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, phiRMin1, Mw1Min100, dw1) - k1;
                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Iso21771BacklashValue.YNormalChordMin.Gear = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, phiRMin2, Mw2Min100, dw2) - k2;
                }


                // The clone, not typeModelData, receives the virtual maximum offsets.
                // typeModelData is read again below with its nominal offsets for the
                // selected-tolerance offset calculation.
                TypeModelData TypeModelDataClon = (TypeModelData)typeModelData.Clone();
                TypeModelDataClon.OffsetFirstObj = isoSizeDeviationsControl.VirtualOffsetMax.Pinion;
                TypeModelDataClon.OffsetSecondObj = isoSizeDeviationsControl.VirtualOffsetMax.Gear;

                double angleAlfaKt1 = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, TypeModelDataClon);
                double angleAlfaKt2 = 0;
                if (data.Type != Type.Rack)
                {
                    angleAlfaKt2 = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Gear, estimatedParameters, diameters, TypeModelDataClon);
                }

                // A second clone carries the virtual minimum offsets, so that the maximum and
                // minimum variants of AngleAlfaKt and dimension M can be computed side by side.
                TypeModelData TypeModelDataClonMin = (TypeModelData)typeModelData.Clone();
                TypeModelDataClonMin.OffsetFirstObj = isoSizeDeviationsControl.VirtualOffsetMin.Pinion;
                TypeModelDataClonMin.OffsetSecondObj = isoSizeDeviationsControl.VirtualOffsetMin.Gear;

                double angleAlfaKt1Min = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, TypeModelDataClonMin);
                double angleAlfaKt2Min = 0;
                if (data.Type != Type.Rack)
                {
                    angleAlfaKt2Min = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Gear, estimatedParameters, diameters, TypeModelDataClonMin);
                }

                // Dimension M for each offset variant. The nominal SizeD values are reused, and
                // only the offsets and angles change.
                double dimensionm1 = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, TypeModelDataClon, standartParametersDinIso.SizeDPinion, angleAlfaKt1);
                double dimensionm2 = 0;
                if (data.Type != Type.Rack)
                {
                    dimensionm2 = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Gear, estimatedParameters, diameters, TypeModelDataClon, standartParametersDinIso.SizeDGear, angleAlfaKt2);
                }

                double dimensionm1Min = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, TypeModelDataClonMin, standartParametersDinIso.SizeDPinion, angleAlfaKt1Min);
                double dimensionm2Min = 0;
                if (data.Type != Type.Rack)
                {
                    dimensionm2Min = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Gear, estimatedParameters, diameters, TypeModelDataClonMin, standartParametersDinIso.SizeDGear, angleAlfaKt2Min);
                }
                // MdkaMax = M(max offsets) − F/2 and MdkaMin = M(min offsets) + F/2. Example: M
                // 62.40 with F 0.04 gives 62.38.
                standartParametersDinIso.Iso21771BacklashValue.DimensionMdkaMax.Pinion = dimensionm1 - inusF1 / 2;
                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Iso21771BacklashValue.DimensionMdkaMax.Gear = dimensionm2 - inusF2 / 2;
                }

                standartParametersDinIso.Iso21771BacklashValue.DimensionMdkaMin.Pinion = dimensionm1Min + inusF1 / 2;
                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Iso21771BacklashValue.DimensionMdkaMin.Gear = dimensionm2Min + inusF2 / 2;
                }

                // Offset limits are the length offset plus the offset change for each thickness
                // limit. OffsetXE is half their difference. Example: 0.6 + 0.05 and 0.6 − 0.03
                // give 0.65, 0.57 and a half-range of 0.04.
                standartParametersDinIso.Iso21771BacklashValue.OffsetXEsMax.Pinion = standartParametersDinIso.OffsetPinion + LsaumMax1;
                standartParametersDinIso.Iso21771BacklashValue.OffsetXEsMax.Gear = standartParametersDinIso.OffsetGear + LsaumMax2;
                standartParametersDinIso.Iso21771BacklashValue.OffsetXEiMin.Pinion = standartParametersDinIso.OffsetPinion + LsaumMin1;
                standartParametersDinIso.Iso21771BacklashValue.OffsetXEiMin.Gear = standartParametersDinIso.OffsetGear + LsaumMin2;
                standartParametersDinIso.Iso21771BacklashValue.OffsetXE.Pinion = (standartParametersDinIso.Iso21771BacklashValue.OffsetXEsMax.Pinion - standartParametersDinIso.Iso21771BacklashValue.OffsetXEiMin.Pinion) / 2;
                standartParametersDinIso.Iso21771BacklashValue.OffsetXE.Gear = (standartParametersDinIso.Iso21771BacklashValue.OffsetXEsMax.Gear - standartParametersDinIso.Iso21771BacklashValue.OffsetXEiMin.Gear) / 2;

                // Picks the thickness for the selected tolerance: Upper takes AMax, Middle the
                // mean of AMax and AMin, Lower takes AMin. Any other value leaves both at 0.
                double SbnA1 = 0, SbnA2 = 0;
                switch (data.ToleranceCalcType)
                {
                    case CylindricalToleranceCalcType.Upper:
                        SbnA1 = standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Pinion;
                        SbnA2 = standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Gear;
                        break;
                    case CylindricalToleranceCalcType.Middle:
                        SbnA1 = (standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Pinion +
                            standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Pinion) / 2;
                        SbnA2 = (standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMax.Gear +
                            standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Gear) / 2;
                        break;
                    case CylindricalToleranceCalcType.Lower:
                        SbnA1 = standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Pinion;
                        SbnA2 = standartParametersDinIso.Iso21771BacklashValue.ToothThicknessSbnAMin.Gear;
                        break;
                }
                // The offset change for the chosen thickness. It is computed with the nominal
                // offsets of typeModelData, not of the clones.
                double baseAlfa1 = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(data.Type, AnalysisType.Pinion, estimatedParameters, dw1, db1, z1,
                    typeModelData.OffsetFirstObj, SbnA1);
                double baseAlfa2 = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(data.Type, AnalysisType.Gear, estimatedParameters, dw2, db2, z2,
                    typeModelData.OffsetSecondObj, SbnA2);

                // Here the middle offset is a coefficient plus the offset change, without module
                // scaling. OffsetPinion above, by contrast, is scaled by the module.
                standartParametersDinIso.MiddleToleranceRanges.Offset.Pinion = typeModelData.OffsetFirstObj + baseAlfa1;
                standartParametersDinIso.MiddleToleranceRanges.Offset.Gear = typeModelData.OffsetSecondObj + baseAlfa2;

                // The center distance defaults to the mean of max and min; the switch may then
                // replace it with one of the limits.
                double value = (isoSizeDeviationsControl.CenterDistanceMax + isoSizeDeviationsControl.CenterDistanceMin) / 2;
                switch (data.ToleranceCalcType)
                {
                    case CylindricalToleranceCalcType.Upper:
                        value = isoSizeDeviationsControl.CenterDistanceMax;
                        break;
                    case CylindricalToleranceCalcType.Middle:
                        value = (isoSizeDeviationsControl.CenterDistanceMax + isoSizeDeviationsControl.CenterDistanceMin) / 2;
                        break;
                    case CylindricalToleranceCalcType.Lower:
                        value = isoSizeDeviationsControl.CenterDistanceMin;
                        break;
                }
                // External and rack pairs store the chosen value unchanged. Internal pairs store
                // it negated.
                if (data.Type == Type.External || data.Type == Type.Rack)
                {
                    standartParametersDinIso.MiddleToleranceRanges.CenterDistance = value;
                }
                else
                {
                    standartParametersDinIso.MiddleToleranceRanges.CenterDistance = -value;
                }

                // Tip diameters follow the same Upper, Middle and Lower choice. For any other
                // value Da is left untouched.
                switch (data.ToleranceCalcType)
                {
                    case CylindricalToleranceCalcType.Upper:

                        standartParametersDinIso.MiddleToleranceRanges.Da.Pinion = da1MaxFrel;
                        standartParametersDinIso.MiddleToleranceRanges.Da.Gear = da2MaxFrel;

                        break;
                    case CylindricalToleranceCalcType.Middle:

                        standartParametersDinIso.MiddleToleranceRanges.Da.Pinion = (da1MaxFrel + da1minFrel) / 2;
                        standartParametersDinIso.MiddleToleranceRanges.Da.Gear = (da2MaxFrel + da2minFrel) / 2;

                        break;
                    case CylindricalToleranceCalcType.Lower:

                        standartParametersDinIso.MiddleToleranceRanges.Da.Pinion = da1minFrel;
                        standartParametersDinIso.MiddleToleranceRanges.Da.Gear = da2minFrel;

                        break;
                }
            }
            else
            {
                // DIN branch. It builds middle, upper and lower offset coefficients from the
                // deviation and tolerance results, and evaluates lengths, chords, dimension M, tip
                // diameters and backlash at those offsets.
                double VreF1 = data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Pinion.Value / 1000;
                double VreF2 = data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAsneTheSameEsns.Gear.Value / 1000;

                double TsnF1 = data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Pinion.Value / 1000;
                double TsnF2 = data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterTsn.Gear.Value / 1000;

                // The middle thickness deviation is A − Tsn/2. Example: A −0.05 with Tsn 0.04
                // gives −0.07.
                double SimvolF1 = VreF1 - 0.5 * TsnF1;
                double SimvolF2 = VreF2 - 0.5 * TsnF2;

                // A deviation becomes an offset change through x + dev / (2·m·tan α). Example: m 2
                // and α 20° give a divisor of about 1.456, so −0.07 adds about −0.048. XEms uses
                // dev + Tsn/2 (equal to A), and XEmi uses dev − Tsn/2.
                standartParametersDinIso.Din21773Deviations.OffsetXEm.Pinion = typeModelData.OffsetFirstObj + SimvolF1 / (2 * estimatedParameters.Module * System.Math.Tan(estimatedParameters.RadPressureAngle));
                standartParametersDinIso.Din21773Deviations.OffsetXEm.Gear = typeModelData.OffsetSecondObj + SimvolF2 / (2 * estimatedParameters.Module * System.Math.Tan(estimatedParameters.RadPressureAngle));
                standartParametersDinIso.Din21773Deviations.OffsetXEms.Pinion = typeModelData.OffsetFirstObj + (SimvolF1 + 0.5 * TsnF1) / (2 * estimatedParameters.Module * System.Math.Tan(estimatedParameters.RadPressureAngle));
                standartParametersDinIso.Din21773Deviations.OffsetXEms.Gear = typeModelData.OffsetSecondObj + (SimvolF2 + 0.5 * TsnF2) / (2 * estimatedParameters.Module * System.Math.Tan(estimatedParameters.RadPressureAngle));
                standartParametersDinIso.Din21773Deviations.OffsetXEmi.Pinion = typeModelData.OffsetFirstObj + (SimvolF1 - 0.5 * TsnF1) / (2 * estimatedParameters.Module * System.Math.Tan(estimatedParameters.RadPressureAngle));
                standartParametersDinIso.Din21773Deviations.OffsetXEmi.Gear = typeModelData.OffsetSecondObj + (SimvolF2 - 0.5 * TsnF2) / (2 * estimatedParameters.Module * System.Math.Tan(estimatedParameters.RadPressureAngle));

                // Two clones carry the upper and lower offsets, so every calculator below gets a
                // variant model while typeModelData keeps its nominal offsets.
                TypeModelData TypeModelDataClonMax = (TypeModelData)typeModelData.Clone();
                TypeModelData TypeModelDataClonMin = (TypeModelData)typeModelData.Clone();
                TypeModelDataClonMax.OffsetFirstObj = standartParametersDinIso.Din21773Deviations.OffsetXEms.Pinion;
                TypeModelDataClonMax.OffsetSecondObj = standartParametersDinIso.Din21773Deviations.OffsetXEms.Gear;
                TypeModelDataClonMin.OffsetFirstObj = standartParametersDinIso.Din21773Deviations.OffsetXEmi.Pinion;
                TypeModelDataClonMin.OffsetSecondObj = standartParametersDinIso.Din21773Deviations.OffsetXEmi.Gear;

                // Upper and lower general normal lengths use the possibly overridden span tooth
                // counts and the Alterntive variant, just as the nominal lengths do.
                standartParametersDinIso.Din21773Deviations.GeneralNormalLengthWks.Pinion = GeneralNormalLengthDinIso.CalculateLength(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, TypeModelDataClonMax,
                    domainDefinition, externalInternalDiameters, CalculationVariant.Alterntive, standartParametersDinIso.NumberTeethInGeneralNormalPinion);
                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Din21773Deviations.GeneralNormalLengthWks.Gear = GeneralNormalLengthDinIso.CalculateLength(data.Type, AnalysisType.Gear, estimatedParameters, diameters, TypeModelDataClonMax,
                    domainDefinition, externalInternalDiameters, CalculationVariant.Alterntive, standartParametersDinIso.NumberTeethInGeneralNormalGear);
                }
                standartParametersDinIso.Din21773Deviations.GeneralNormalLengthWki.Pinion = GeneralNormalLengthDinIso.CalculateLength(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, TypeModelDataClonMin,
                    domainDefinition, externalInternalDiameters, CalculationVariant.Alterntive, standartParametersDinIso.NumberTeethInGeneralNormalPinion);
                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Din21773Deviations.GeneralNormalLengthWki.Gear = GeneralNormalLengthDinIso.CalculateLength(data.Type, AnalysisType.Gear, estimatedParameters, diameters, TypeModelDataClonMin,
                   domainDefinition, externalInternalDiameters, CalculationVariant.Alterntive, standartParametersDinIso.NumberTeethInGeneralNormalGear);
                }

                // Chord lengths at the upper and lower offsets. They are computed for both members
                // even for a rack.
                standartParametersDinIso.Din21773Deviations.LengthChordScns.Pinion = ConstantChordDinIso.CalculateLength(AnalysisType.Pinion, estimatedParameters, TypeModelDataClonMax);
                standartParametersDinIso.Din21773Deviations.LengthChordScns.Gear = ConstantChordDinIso.CalculateLength(AnalysisType.Gear, estimatedParameters, TypeModelDataClonMax);
                standartParametersDinIso.Din21773Deviations.LengthChordScni.Pinion = ConstantChordDinIso.CalculateLength(AnalysisType.Pinion, estimatedParameters, TypeModelDataClonMin);
                standartParametersDinIso.Din21773Deviations.LengthChordScni.Gear = ConstantChordDinIso.CalculateLength(AnalysisType.Gear, estimatedParameters, TypeModelDataClonMin);

                // Thickness at the nominal measured diameter, taken for each offset variant. The
                // tooth counts are read from the clones and are not NaN-checked, unlike z1 and z2.
                double phRS1 = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle, estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, dw1, TypeModelDataClonMax.PinionTeethNumber, TypeModelDataClonMax.OffsetFirstObj,
                    data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value, data.Type, AnalysisType.Pinion, GeometricCalculationStandard.DinIso);
                double phRS2 = 0;
                if (data.Type != Type.Rack)
                {
                    phRS2 = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle, estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle, dw2, TypeModelDataClonMax.GearTeethNumber, TypeModelDataClonMax.OffsetSecondObj,
                    data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value, data.Type, AnalysisType.Gear, GeometricCalculationStandard.DinIso);
                }
                double phRI1 = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle, estimatedParameters.TanPressureAngle,
                     estimatedParameters.RadPressureAngle, dw1, TypeModelDataClonMin.PinionTeethNumber, TypeModelDataClonMin.OffsetFirstObj,
                    data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value, data.Type, AnalysisType.Pinion, GeometricCalculationStandard.DinIso);
                double phRI2 = 0;
                if (data.Type != Type.Rack)
                {
                    phRI2 = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle, estimatedParameters.TanPressureAngle,
                     estimatedParameters.RadPressureAngle, dw2, TypeModelDataClonMin.GearTeethNumber, TypeModelDataClonMin.OffsetSecondObj,
                     data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value, data.Type, AnalysisType.Gear, GeometricCalculationStandard.DinIso);
                }

                // Chords at Dy for the upper and lower thicknesses. Gear values are skipped for a
                // rack.
                standartParametersDinIso.Din21773Deviations.YLengthChordScnys.Pinion = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, phRS1, data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value, dw1);
                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Din21773Deviations.YLengthChordScnys.Gear = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, phRS2, data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value, dw2);
                }
                standartParametersDinIso.Din21773Deviations.YLengthChordScnyi.Pinion = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, phRI1,
                    data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value, dw1);
                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Din21773Deviations.YLengthChordScnyi.Gear = YNormalChordDinIso.CalculateNarmalChordScy(estimatedParameters, phRI2,
                    data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value, dw2);
                }

                // Angles for each offset variant. They must be computed before dimension M, which
                // receives them.
                double angleAlfaKtS1 = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, TypeModelDataClonMax);
                double angleAlfaKtS2 = 0;
                if (data.Type != Type.Rack)
                {
                    angleAlfaKtS2 = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Gear, estimatedParameters, diameters, TypeModelDataClonMax);
                }
                double angleAlfaKtI1 = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Pinion, estimatedParameters, diameters, TypeModelDataClonMin);
                double angleAlfaKtI2 = 0;
                if (data.Type != Type.Rack)
                {
                    angleAlfaKtI2 = CalculateAngleAlfaKtDinIso.Angle(data.Type, AnalysisType.Gear, estimatedParameters, diameters, TypeModelDataClonMin);
                }

                // Dimension M limits. The SizeD values are unchanged and the offsets come from the
                // upper or lower clone.
                standartParametersDinIso.Din21773Deviations.DimensionMdKs.Pinion = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Pinion,
                    estimatedParameters, diameters, TypeModelDataClonMax, standartParametersDinIso.SizeDPinion, angleAlfaKtS1);

                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Din21773Deviations.DimensionMdKs.Gear = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Gear,
                   estimatedParameters, diameters, TypeModelDataClonMax, standartParametersDinIso.SizeDGear, angleAlfaKtS2);
                }

                standartParametersDinIso.Din21773Deviations.DimensionMdKi.Pinion = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Pinion,
                   estimatedParameters, diameters, TypeModelDataClonMin, standartParametersDinIso.SizeDPinion, angleAlfaKtI1);

                if (data.Type != Type.Rack)
                {
                    standartParametersDinIso.Din21773Deviations.DimensionMdKi.Gear = DimensionMDinIso.CalculateDimensionM(data.Type, AnalysisType.Gear,
                   estimatedParameters, diameters, TypeModelDataClonMin, standartParametersDinIso.SizeDGear, angleAlfaKtI2);
                }

                // A third clone carries the middle offsets XEm. ExternalInternalDiametersCalc then
                // recomputes the tip diameters at that offset, given a fresh MiddleToleranceRanges
                // instead of this instance's own.
                TypeModelData TypeModelDataClonausm = (TypeModelData)typeModelData.Clone();
                TypeModelDataClonausm.OffsetFirstObj = standartParametersDinIso.Din21773Deviations.OffsetXEm.Pinion;
                TypeModelDataClonausm.OffsetSecondObj = standartParametersDinIso.Din21773Deviations.OffsetXEm.Gear;
                ExternalInternalDiametersCalc externalInternalDiametersCalc = new ExternalInternalDiametersCalc();
                ExternalInternalDiameters middleDiameters = externalInternalDiametersCalc.Calculate(data, TypeModelDataClonausm, diameters, cutterParameters, gearingParameters, estimatedParameters, new MiddleToleranceRanges());

                // The cotangent of the cutter gearing angle applies when a member is made with a
                // gear cutter; otherwise the cotangent of the pressure angle applies. Pinion and
                // gear choose independently.
                double tg01;
                if (data.GearManufacturingType == GearManufacturingType.GearCutter)
                {
                    tg01 = 1 / System.Math.Tan(cutterParameters.GearingAnglePinion);
                }
                else
                {
                    tg01 = 1 / System.Math.Tan(estimatedParameters.RadPressureAngle);
                }
                double tg02;
                if (data.GearManufacturingTypeGear == GearManufacturingType.GearCutter)
                {
                    tg02 = 1 / System.Math.Tan(cutterParameters.GearingAngleGear);
                }
                else
                {
                    tg02 = 1 / System.Math.Tan(estimatedParameters.RadPressureAngle);
                }

                // The tip diameter limits are the middle Da ± Tsn/2·cot. Example: Da 54.0, Tsn
                // 0.04 and cot 2.747 give about 54.055 and 53.945.
                standartParametersDinIso.Din21773Deviations.DimensionDaMs.Pinion = middleDiameters.Da1 + 0.5 * TsnF1 * tg01;
                standartParametersDinIso.Din21773Deviations.DimensionDaMs.Gear = middleDiameters.Da2 + 0.5 * TsnF2 * tg02;
                standartParametersDinIso.Din21773Deviations.DimensionDaMi.Pinion = middleDiameters.Da1 - 0.5 * TsnF1 * tg01;
                standartParametersDinIso.Din21773Deviations.DimensionDaMi.Gear = middleDiameters.Da2 - 0.5 * TsnF2 * tg02;

                // The offset changes are measured from the nominal coefficients. X1sm therefore
                // equals A / (2·m·tan α), and X1im equals (A − Tsn) / (2·m·tan α).
                double X1sm = (standartParametersDinIso.Din21773Deviations.OffsetXEms.Pinion - typeModelData.OffsetFirstObj);
                double X1im = (standartParametersDinIso.Din21773Deviations.OffsetXEmi.Pinion - typeModelData.OffsetFirstObj);

                double X2sm = (standartParametersDinIso.Din21773Deviations.OffsetXEms.Gear - typeModelData.OffsetSecondObj);
                double X2im = (standartParametersDinIso.Din21773Deviations.OffsetXEmi.Gear - typeModelData.OffsetSecondObj);

                double ASM;
                double ASH;

                // The center-distance deviation results are divided by 1000, just as the thickness
                // results are.
                double Fa1mmin = data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAae.Value / 1000;
                double Fa2min = data.AccuracyAnalysisParameters.Din.ResultParameters.ParameterAai.Value / 1000;

                // A rack uses the rack-specific central and center distances.
                double Aw = gearingBorders.CentralDistance;
                double cd2 = typeModelData.CenterDistance;
                if (data.Type == Type.Rack)
                {
                    Aw = gearingBorders.RackCentralDistance;
                    cd2 = typeModelData.RackCenterDistance;
                }

                // Center-distance terms in module units. External and rack pairs give (Aae + (Aw −
                // a)) / m, for example (0.03 + 0.01) / 2 = 0.02. Internal pairs swap Aae and Aai
                // and use a − |Aw|.
                if (data.Type == Type.External || data.Type == Type.Rack)
                {
                    ASM = (Fa1mmin + (Aw - cd2)) / estimatedParameters.Module;
                    ASH = (Fa2min + (Aw - cd2)) / estimatedParameters.Module;
                }
                else
                {
                    ASM = (Fa2min + (cd2 - System.Math.Abs(Aw))) / estimatedParameters.Module;
                    ASH = (Fa1mmin + (cd2 - System.Math.Abs(Aw))) / estimatedParameters.Module;
                }

                // The lower offsets with ASM feed JbnMax, and the upper offsets with ASH feed
                // JbnMin. Jt, Jwt and Jr then follow from Jbn in that order.
                double Jmin = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(estimatedParameters, data.UnitBacklash, X1im, X2im, ASM);
                double Jmax = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(estimatedParameters, data.UnitBacklash, X1sm, X2sm, ASH);

                standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JbnMax = IsoSizeDeviationsControl.CaluclateBacklashJbn(estimatedParameters.Module, estimatedParameters.RadPressureAngle, Jmin);
                standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JbnMin = IsoSizeDeviationsControl.CaluclateBacklashJbn(estimatedParameters.Module, estimatedParameters.RadPressureAngle, Jmax);
                standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JtMax = IsoSizeDeviationsControl.CaluclateBacklashJt(estimatedParameters, standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JbnMax);
                standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JtMin = IsoSizeDeviationsControl.CaluclateBacklashJt(estimatedParameters, standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JbnMin);
                standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JwtMax = IsoSizeDeviationsControl.CaluclateBacklashJwt(gearingBorders.GearingAngle, SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters),
                    standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JbnMax);
                standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JwtMin = IsoSizeDeviationsControl.CaluclateBacklashJwt(gearingBorders.GearingAngle, SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters),
                    standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JbnMin);
                standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JrMax = IsoSizeDeviationsControl.CaluclateBacklashJr(gearingBorders.GearingAngle, standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JwtMax);
                standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JrMin = IsoSizeDeviationsControl.CaluclateBacklashJr(gearingBorders.GearingAngle, standartParametersDinIso.Din21773Deviations.Din21773Flankenspiel.JwtMin);

                // The middle offsets are the XEm coefficients, the same values that the
                // tip-diameter clone holds.
                standartParametersDinIso.MiddleToleranceRanges.Offset.Pinion = TypeModelDataClonausm.OffsetFirstObj;
                standartParametersDinIso.MiddleToleranceRanges.Offset.Gear = TypeModelDataClonausm.OffsetSecondObj;

                // The center-distance shift follows the tolerance type: Upper takes Aae, Middle
                // the mean of Aae and Aai, Lower takes Aai. The 0.5 default survives only when
                // none of the three cases matches.
                double value = 0.5;
                switch (data.ToleranceCalcType)
                {
                    case CylindricalToleranceCalcType.Upper:
                        value = Fa1mmin;
                        break;
                    case CylindricalToleranceCalcType.Middle:
                        value = (Fa1mmin + Fa2min) / 2;
                        break;
                    case CylindricalToleranceCalcType.Lower:
                        value = Fa2min;
                        break;
                }

                // The shift is added to the rack or the normal central distance without any sign
                // change. The ISO branch, by contrast, negates the value for internal pairs.
                if (data.Type == Type.Rack)
                    standartParametersDinIso.MiddleToleranceRanges.CenterDistance = gearingBorders.RackCentralDistance + value;
                else
                    standartParametersDinIso.MiddleToleranceRanges.CenterDistance = gearingBorders.CentralDistance + value;

                // In this branch the tip diameters always come from the middle-offset
                // recalculation, whatever ToleranceCalcType is.
                standartParametersDinIso.MiddleToleranceRanges.Da.Pinion = middleDiameters.Da1;
                standartParametersDinIso.MiddleToleranceRanges.Da.Gear = middleDiameters.Da2;
            }

            // The collected values are converted into the result type before returning.
            return MapToAnalysisDataDINISO(data, standartParametersDinIso);
        }

        /// <summary>
        /// Copies the temporary values into a new DinIso21771StandardizedData. Offsets, span tooth
        /// counts and depths are wrapped in StandardizedParameter with a limit and a comparison
        /// rule; the other values are copied as plain numbers or shared objects.
        /// </summary>
        public static DinIso21771StandardizedData MapToAnalysisDataDINISO(DialogData data, StandartParametersDinIso standartParametersDinIso)
        {
            DinIso21771StandardizedData isoData = new DinIso21771StandardizedData();

            //Значения в чистовую таблицу вводим из внутренней копии.
            isoData.Offset.Pinion = new StandardizedParameter
            {
                Value = standartParametersDinIso.OffsetPinion,
                LowerLimit = standartParametersDinIso.MinimumOffsetPinion,
                LimitCondition = LimitCondition.Greater
            };
            // Only an external gear's offset gets a lower limit. An internal gear gets a bare
            // value, and for a rack Offset.Gear is not assigned here.
            if (data.Type == Type.External)
            {
                isoData.Offset.Gear = new StandardizedParameter
                {
                    Value = standartParametersDinIso.OffsetGear,
                    LowerLimit = standartParametersDinIso.MinimumOffsetGear,
                    LimitCondition = LimitCondition.Greater
                };
            }
            else if (data.Type == Type.Internal)
            {
                isoData.Offset.Gear = new StandardizedParameter
                {
                    Value = standartParametersDinIso.OffsetGear
                };
            }

            // Plain copies. Gear entries hold zero when the calculation skipped the gear for a
            // rack.
            isoData.LengthChord.Pinion = standartParametersDinIso.LengthChordPinion;
            isoData.LengthChord.Gear = standartParametersDinIso.LengthChordGear;

            isoData.HeightChord.Pinion = standartParametersDinIso.HeightChordPinion;
            isoData.HeightChord.Gear = standartParametersDinIso.HeightChordGear;

            isoData.YLengthChordScy.Pinion = standartParametersDinIso.YNormalChordPinion;
            isoData.YLengthChordScy.Gear = standartParametersDinIso.YNormalChordGear;

            isoData.YHeightChordHcy.Pinion = standartParametersDinIso.YHeightChordPinion;
            isoData.YHeightChordHcy.Gear = standartParametersDinIso.YHeightChordGear;

            isoData.DimensionM.Pinion = standartParametersDinIso.DimensionMPinion;
            isoData.DimensionM.Gear = standartParametersDinIso.DimensionMGear;

            isoData.SizeD.Pinion = standartParametersDinIso.SizeDPinion;
            isoData.SizeD.Gear = standartParametersDinIso.SizeDGear;

            isoData.GeneralNormalLength.Pinion = standartParametersDinIso.GeneralNormalLengthPinion;
            isoData.GeneralNormalLength.Gear = standartParametersDinIso.GeneralNormalLengthGear;

            // The same tooth count goes into two separate entries: one checked as ≤ the maximum,
            // the other as ≥ the minimum.
            isoData.NumberTeethInGeneralNormalForUpperLimit.Pinion = new StandardizedParameter
            {
                Value = standartParametersDinIso.NumberTeethInGeneralNormalPinion,
                UpperLimit = standartParametersDinIso.MaxNumberTeethInGeneralNormalPinion,
                LimitCondition = LimitCondition.LessOrEqual
            };
            isoData.NumberTeethInGeneralNormalForUpperLimit.Gear = new StandardizedParameter
            {
                Value = standartParametersDinIso.NumberTeethInGeneralNormalGear,
                UpperLimit = standartParametersDinIso.MaxNumberTeethInGeneralNormalGear,
                LimitCondition = LimitCondition.LessOrEqual
            };

            isoData.NumberTeethInGeneralNormalForLowerLimit.Pinion = new StandardizedParameter
            {
                Value = standartParametersDinIso.NumberTeethInGeneralNormalPinion,
                LowerLimit = standartParametersDinIso.MinNumberTeethInGeneralNormalPinion,
                LimitCondition = LimitCondition.GreaterOrEqual
            };
            isoData.NumberTeethInGeneralNormalForLowerLimit.Gear = new StandardizedParameter
            {
                Value = standartParametersDinIso.NumberTeethInGeneralNormalGear,
                LowerLimit = standartParametersDinIso.MinNumberTeethInGeneralNormalGear,
                LimitCondition = LimitCondition.GreaterOrEqual
            };

            // Each depth must be strictly greater than the minimum measuring depth of the same
            // member.
            isoData.Depth.Pinion = new StandardizedParameter
            {
                Value = standartParametersDinIso.DepthPinion,
                LowerLimit = standartParametersDinIso.MimumDepthPinion,
                LimitCondition = LimitCondition.Greater
            };
            isoData.Depth.Gear = new StandardizedParameter
            {
                Value = standartParametersDinIso.DepthGear,
                LowerLimit = standartParametersDinIso.MimumDepthGear,
                LimitCondition = LimitCondition.Greater
            };

            // The total contact ratio is stored under GenerallOverlapCoefficient.
            isoData.OverlapRatioCoefficient = standartParametersDinIso.OverlapRatioCoefficient;
            isoData.TransverceOverlapCoefficient = standartParametersDinIso.TransverceOverlapCoefficient;
            isoData.GenerallOverlapCoefficient = standartParametersDinIso.TotalOverlapCoefficient;

            //ISO/Din
            isoData.Iso21771BacklashValue = standartParametersDinIso.Iso21771BacklashValue;
            // Both aggregates are passed on as the same instances. Only the one belonging to the
            // branch that ran was filled.
            isoData.Din21773Deviations = standartParametersDinIso.Din21773Deviations;

            // NominalOffsets repeats the AngleAlfaD, W, M and Sc values already stored above,
            // under the names that group expects.
            isoData.NominalOffsets.AngleAlfaDPinion = standartParametersDinIso.AngleAlfaDPinion;
            isoData.NominalOffsets.AngleAlfaDGear = standartParametersDinIso.AngleAlfaDGear;


            isoData.NominalOffsets.DimensionWPinion = standartParametersDinIso.GeneralNormalLengthPinion;
            isoData.NominalOffsets.DimensionWGear = standartParametersDinIso.GeneralNormalLengthGear;
            isoData.NominalOffsets.DimensionMPinion = standartParametersDinIso.DimensionMPinion;
            isoData.NominalOffsets.DimensionMGear = standartParametersDinIso.DimensionMGear;
            isoData.NominalOffsets.DimensionScPinion = standartParametersDinIso.LengthChordPinion;
            isoData.NominalOffsets.DimensionScGear = standartParametersDinIso.LengthChordGear;

            // The same MiddleToleranceRanges instance that the tolerance branch filled is attached
            // to the result.
            isoData.MiddleToleranceRanges = standartParametersDinIso.MiddleToleranceRanges;

            return isoData;
        }
    }
}
