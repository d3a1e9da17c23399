/*
 * Runs a load-capacity calculation for a gear pair and turns the results into limit checks.
 * CalculateParamIso reads the dialog input and the geometry, picks the ISO or the DIN parameter
 * set, and fills a fresh instance's four data holders in a fixed order: speeds, loads and dynamic
 * factors first, then contact-stress factors and limits, then bending-stress factors and limits.
 * Most factors follow one pattern: a user value wins when its UseValue flag is set, and otherwise
 * a helper from the Iso*Calculation classes computes it. Later steps read values that earlier
 * steps stored, so reordering them changes results. MapToIsoOperationalAnalysisData then copies
 * the results out, pairs each checked stress, ratio and service life with its limit, and clears
 * AreResultsValid when any check fails.
 */
using System;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Working container for one calculation run. CalculateParamIso creates an instance, writes
    /// every intermediate and final value into its properties, and passes it to
    /// MapToIsoOperationalAnalysisData. The instance is never reused between runs.
    /// </summary>
    internal class StandardOperationalСharacteristicsIso
    {
        /// <summary>
        /// Root thickness value for the pinion. It is either the user's ThicknessSR.Pinion value or
        /// the geometric value from gearData. It is read only by the pinion FactorYB computation.
        /// </summary>
        public double ThicknessSRPinion { get; set; }

        /// <summary>
        /// Gear counterpart of ThicknessSRPinion. It is read only by the gear FactorYB computation,
        /// which also receives the gear tip and root diameters, negated for internal gears under
        /// DIN.
        /// </summary>
        public double ThicknessSRGear { get; set; }

        /// <summary>
        /// Holds speeds, torques, loads and the K factors, each K factor with a contact (ContactH)
        /// and a bending (BendingF) value. The initializer lets the calculation write nested
        /// members straight after construction.
        /// </summary>
        public IsoDynamicParametersData IsoDynamicParametersData { get; set; } =
            new IsoDynamicParametersData();

        /// <summary>
        /// Collects every contact-side value: hardness, SigmaHlim, the Z factors, nominal and
        /// actual stresses, permissible stresses, SH values and service life. The mapper reads it
        /// back member by member.
        /// </summary>
        public IsoContactStressData IsoContactStressData { get; set; } =
            new IsoContactStressData();

        /// <summary>
        /// Bending-side counterpart of IsoContactStressData: hardness, SigmaFlim, the Y factors,
        /// SigmaF0, SigmaF, permissible stresses, SF values and service life.
        /// </summary>
        public IsoBendingStressData IsoBendingStressData { get; set; } =
            new IsoBendingStressData();

        /// <summary>
        /// Shaft diameter, length and offset. Each is taken from the pinion's user value when set,
        /// otherwise from the geometric strength parameters. The whole object is passed only to
        /// CalculateLoadFBetaKsi.
        /// </summary>
        public IsoShaftParameters IsoShaftParameters { get; set; } =
            new IsoShaftParameters();

        /// <summary>
        /// Performs the full calculation and returns the mapped, checked result. data and gearData
        /// are dereferenced with no null checks, so a null argument throws NullReferenceException.
        /// standardValuesLoader is only passed on to the table lookups and factor helpers. Steps
        /// must stay in order because many helpers take values that earlier steps stored on the
        /// working instance, for example SigmaHlim before the life factors, and the K factors
        /// before SigmaH.
        /// </summary>
        public static IsoOperationalAnalysisData CalculateParamIso(
            DialogData data,
            GearData gearData,
            StandardValuesLoader standardValuesLoader)
        {
            // A new instance per call keeps runs independent. The method is static, so every
            // result lives only in this local object until it is mapped.
            StandardOperationalСharacteristicsIso standardOperationalСharacteristicsIso =
                new StandardOperationalСharacteristicsIso();

            // The chevron flag and groove depth are read once and passed to several helpers
            // (overlap ratio, load FBetaKsi, KFBeta, KHAlfa, ZEpsilon, ZB, ZD, YBeta).
            // GrooveDepth.Value is read even when HasChevron is false, and the helpers receive
            // both.
            bool hasChevron = data.ChevronInput.HasChevron;
            double grooveDepth = data.ChevronInput.Pinion.GrooveDepth.Value;

            // Starts from the ISO parameter set. The DIN branch below replaces it, so every later
            // read of isoOperatingParameters comes from the chosen standard.
            IsoOperatingParameters isoOperatingParameters =
                data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;
            IsoDinSwitch isoDinSwitch;
            // The choice of standard is read from the Gost parameter block's OperatingStandard.
            // Only Iso6336 selects ISO; any other value selects DIN. isoDinSwitch is passed on to
            // most factor helpers, so they branch on it as well.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard ==
                StandaridizedOperatingStandard.Iso6336)
                isoDinSwitch = IsoDinSwitch.Iso;
            else
            {
                // Under DIN the same IsoOperatingParameters type is filled from the Din block. All
                // gearing, material, coefficient and stress inputs below then come from the DIN
                // settings.
                isoDinSwitch = IsoDinSwitch.Din;
                isoOperatingParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Din;
            }

            // These three gearing options together choose fBetaMethod, the contact pattern figure
            // handed to CalculateLoadFBetaKsi.
            ArrangementFigure arrangementFigure = isoOperatingParameters.Gearing.ArrangementFigure;
            ContactPatternPositionVariants contactPatternPositionVariants =
                isoOperatingParameters.Gearing.ContactPatternPositionVariants;
            TorquePositionVariants torquePositionVariants =
                isoOperatingParameters.Gearing.TorquePositionVariants;

            // FigureA is the fallback. It stays in place whenever an arrangement, contact pattern
            // or torque position value matches none of the branches below.
            ContactPatternPosition fBetaMethod = ContactPatternPosition.FigureA;
            // For TypeA, TypeB and TypeC only the contact pattern position matters. Towards mid
            // bearing span gives A, C or E, and away from it gives B, D or F.
            if (arrangementFigure == ArrangementFigure.TypeA)
            {
                // TypeA example: InAwayFromMidBearingSpan gives FigureB. Any other variant keeps
                // FigureA.
                if (contactPatternPositionVariants == ContactPatternPositionVariants.InTowardsMidBearingSpan)
                    fBetaMethod = ContactPatternPosition.FigureA;
                else if (contactPatternPositionVariants == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                    fBetaMethod = ContactPatternPosition.FigureB;
            }
            else if (arrangementFigure == ArrangementFigure.TypeB)
            {
                // TypeB maps to the FigureC/FigureD pair and ignores the torque position.
                if (contactPatternPositionVariants == ContactPatternPositionVariants.InTowardsMidBearingSpan)
                    fBetaMethod = ContactPatternPosition.FigureC;
                else if (contactPatternPositionVariants == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                    fBetaMethod = ContactPatternPosition.FigureD;
            }
            else if (arrangementFigure == ArrangementFigure.TypeC)
            {
                // TypeC is the only arrangement that can produce FigureE or FigureF.
                if (contactPatternPositionVariants == ContactPatternPositionVariants.InTowardsMidBearingSpan)
                    fBetaMethod = ContactPatternPosition.FigureE;
                else if (contactPatternPositionVariants == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                    fBetaMethod = ContactPatternPosition.FigureF;
            }
            else if (arrangementFigure == ArrangementFigure.TypeD)
            {
                // TypeD also depends on the torque position. Towards span with torque towards the
                // pinion gives A, towards span with torque away gives C, away from span with
                // torque towards the pinion gives B, and away from span with torque away gives D.
                if (contactPatternPositionVariants == ContactPatternPositionVariants.InTowardsMidBearingSpan)
                {
                    // An unmatched torque position leaves the default FigureA, even when the
                    // contact pattern branch matched.
                    if (torquePositionVariants == TorquePositionVariants.InTowardsPinion)
                        fBetaMethod = ContactPatternPosition.FigureA;
                    else if (torquePositionVariants == TorquePositionVariants.InAwayFromPinion)
                        fBetaMethod = ContactPatternPosition.FigureC;
                }
                else if (contactPatternPositionVariants == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                {
                    // Away from mid span: torque towards the pinion gives FigureB, torque away
                    // from the pinion gives FigureD.
                    if (torquePositionVariants == TorquePositionVariants.InTowardsPinion)
                        fBetaMethod = ContactPatternPosition.FigureB;
                    else if (torquePositionVariants == TorquePositionVariants.InAwayFromPinion)
                        fBetaMethod = ContactPatternPosition.FigureD;
                }
            }
            else if (arrangementFigure == ArrangementFigure.TypeE)
            {
                // TypeE uses exactly the same four-way mapping as TypeD. Changing one without the
                // other makes the two arrangements diverge.
                if (contactPatternPositionVariants == ContactPatternPositionVariants.InTowardsMidBearingSpan)
                {
                    // Towards mid span: torque towards the pinion gives FigureA, torque away gives
                    // FigureC.
                    if (torquePositionVariants == TorquePositionVariants.InTowardsPinion)
                        fBetaMethod = ContactPatternPosition.FigureA;
                    else if (torquePositionVariants == TorquePositionVariants.InAwayFromPinion)
                        fBetaMethod = ContactPatternPosition.FigureC;
                }
                else if (contactPatternPositionVariants == ContactPatternPositionVariants.InAwayFromMidBearingSpan)
                {
                    // Away from mid span: torque towards the pinion gives FigureB, torque away
                    // gives FigureD.
                    if (torquePositionVariants == TorquePositionVariants.InTowardsPinion)
                        fBetaMethod = ContactPatternPosition.FigureB;
                    else if (torquePositionVariants == TorquePositionVariants.InAwayFromPinion)
                        fBetaMethod = ContactPatternPosition.FigureD;
                }
            }

            // The material abbreviations key the sigma-lim table lookups, the table elastic
            // modulus, and the material-dependent life, size, notch and surface factors for each
            // member.
            IsoMaterialsAbbreviation materialsAbbreviation =
                isoOperatingParameters.Pinion.IsoMaterialsAbbreviation;
            IsoMaterialsAbbreviation materialsAbbreviation2 =
                isoOperatingParameters.Gear.IsoMaterialsAbbreviation;

            // The permissible-pits settings are passed only to the contact-side helpers: ZNT, the
            // limited-life permissible stress and contact service life cycles.
            IsoPitsPermissible pitsPermissible =
                isoOperatingParameters.IsoContactStresses.PinionPitsPermissible;
            IsoPitsPermissible pitsPermissible2 =
                isoOperatingParameters.IsoContactStresses.GearPitsPermissible;

            // Shaft diameter comes from the pinion's user value when it is set, otherwise from the
            // geometric strength parameters. The gear's shaft settings are not read here.
            if (isoOperatingParameters.IsoLoadParameters.ShaftDiameter.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoShaftParameters.DiameterDsh =
                    isoOperatingParameters.IsoLoadParameters.ShaftDiameter.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoShaftParameters.DiameterDsh =
                    gearData.IsoGeometricParametersForStrengthCal.IsoShaftParameters.DiameterDsh;

            // Shaft length follows the same rule, pinion user value first, then the geometric
            // value.
            if (isoOperatingParameters.IsoLoadParameters.ShaftLength.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoShaftParameters.LengthL =
                    isoOperatingParameters.IsoLoadParameters.ShaftLength.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoShaftParameters.LengthL =
                    gearData.IsoGeometricParametersForStrengthCal.IsoShaftParameters.LengthL;

            // Shaft offset follows the same rule. All three shaft values must be set before
            // CalculateLoadFBetaKsi reads the shaft object.
            if (isoOperatingParameters.IsoLoadParameters.ShaftOffset.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoShaftParameters.OffsetS =
                    isoOperatingParameters.IsoLoadParameters.ShaftOffset.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoShaftParameters.OffsetS =
                    gearData.IsoGeometricParametersForStrengthCal.IsoShaftParameters.OffsetS;

            // One lubricant viscosity class serves the whole pair. It feeds FactorZL for both
            // members and both FactorZW calls.
            ISOLubricantViscosityClass iSOLubricantViscosityClass =
                isoOperatingParameters.Gearing.ISOLubricantViscosityClass;

            // The quality grade comes from the accuracy analysis input, not from the chosen
            // ISO/DIN set. It is passed to CalculateFactorKV and CalculateFactorYDT.
            int qualityGrade = data.AccuracyAnalysisParameters.IsoAccuracyGrade;

            // The FhBeta input for each member. Both raw values also go to CalculateLoadFBetaKsi
            // next to their maximum.
            double origFhBeta = isoOperatingParameters.Pinion.ParameterFhBeta.Value;
            double origFhBeta2 = isoOperatingParameters.Gear.ParameterFhBeta.Value;

            // The FhBetaGrade input for each member. Only their larger value is used.
            double origFhBetaGrade = isoOperatingParameters.Pinion.ParameterFhBetaGrade.Value;
            double origFhBetaGrade2 = isoOperatingParameters.Gear.ParameterFhBetaGrade.Value;

            // The Fpb input for each member. It feeds the CoefficientYAlfa helpers and
            // CalculateFactorKHAlfa.
            double origFpb = isoOperatingParameters.Pinion.ParameterFpb.Value;
            double origFpb2 = isoOperatingParameters.Gear.ParameterFpb.Value;

            // Takes the larger of the two FhBeta values. For example, pinion 12 and gear 15 give
            // 15. On a tie the pinion value is taken, which is the same number.
            double origFhBetaMax;
            if (origFhBeta >= origFhBeta2)
                origFhBetaMax = origFhBeta;
            else
                origFhBetaMax = origFhBeta2;

            // The same larger-of-two rule for the grade values. For example, 7 and 6 give 7.
            double origFhBetaGradeMax;
            if (origFhBetaGrade >= origFhBetaGrade2)
                origFhBetaGradeMax = origFhBetaGrade;
            else
                origFhBetaGradeMax = origFhBetaGrade2;

            // loadStepNumber, read from the gearing input, is converted to double. It drives the
            // load cycle counts and later becomes DefineServiceLife, the lower limit for both
            // service life checks.
            double loadStepNumber = (double) isoOperatingParameters.Gearing.LoadStepNumber;
            // Flank roughness values go to FactorZR and FactorZW, which always receive both
            // members' values together.
            double decFlankSurfaceRoughness = (double) isoOperatingParameters.Pinion.FlankSurfaceRoughness;
            double decFlankSurfaceRoughness2 = (double) isoOperatingParameters.Gear.FlankSurfaceRoughness;
            // Fillet roughness values go only to FactorYRRelT, for both the reference and the
            // static load level.
            double decFilletSurfaceRoughness = (double) isoOperatingParameters.Pinion.FilletSurfaceRoughness;
            double decFilletSurfaceRoughness2 = (double) isoOperatingParameters.Gear.FilletSurfaceRoughness;

            // Material quality grade for each member, used to pick the sigma-lim table rows.
            IsoStrengthTypeQuality isoStrengthTypeQuality =
                isoOperatingParameters.Pinion.IsoStrengthTypeQuality;
            IsoStrengthTypeQuality isoStrengthTypeQuality2 =
                isoOperatingParameters.Gear.IsoStrengthTypeQuality;

            // Pinion table row for contact stress. It provides the default hardness and hardness
            // unit and is the base for the contact SigmaHlim and for FactorZW.
            IsoSigmaLimTableParameters isoSigmaLimTableParameters =
                new IsoSigmaLimTableParameters().CalculateParam(materialsAbbreviation, isoStrengthTypeQuality,
                    IsoStrengthTypeStress.Contact, standardValuesLoader);
            // Gear table row for contact stress, used the same way as the pinion row.
            IsoSigmaLimTableParameters isoSigmaLimTableParameters2 =
                new IsoSigmaLimTableParameters().CalculateParam(materialsAbbreviation2, isoStrengthTypeQuality2,
                    IsoStrengthTypeStress.Contact, standardValuesLoader);

            // Table nominal hardness is the default. The user override below can replace it.
            double pinionHardness = isoSigmaLimTableParameters.NominalHardness;
            double gearHardness = isoSigmaLimTableParameters2.NominalHardness;

            // These flags record whether hardness came from the user. They travel with the
            // hardness value and unit into CalculateSigmaHFlim and CalculateFactorZW.
            bool hasPinionTfh = false;
            bool hasGearTfh = false;
            // The hardness unit defaults to the table's unit so that value and unit always
            // describe the same scale.
            TypeHardnessUnit pTypeHardnessUnit = isoSigmaLimTableParameters.TypeHardnessUnit;
            TypeHardnessUnit gTypeHardnessUnit = isoSigmaLimTableParameters2.TypeHardnessUnit;
            // A user contact hardness replaces value, unit and flag together. For example, a user
            // value of 58 with its chosen unit is used in place of the table hardness and its
            // unit.
            if (isoOperatingParameters.ContactCoefficients.ToothFlanksHardness.Pinion.UseValue)
            {
                pinionHardness = isoOperatingParameters.ContactCoefficients.ToothFlanksHardness.Pinion.Value;
                hasPinionTfh = true;
                pTypeHardnessUnit = isoOperatingParameters.ContactCoefficients.TypeHardnessUnitPinion;
            }

            // The gear gets the same override of hardness value, unit and flag.
            if (isoOperatingParameters.ContactCoefficients.ToothFlanksHardness.Gear.UseValue)
            {
                gearHardness = isoOperatingParameters.ContactCoefficients.ToothFlanksHardness.Gear.Value;
                hasGearTfh = true;
                gTypeHardnessUnit = isoOperatingParameters.ContactCoefficients.TypeHardnessUnitGear;
            }

            // The final contact hardness values and units are stored for output. The mapper copies
            // them into the result unchanged.
            standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardness.Pinion = pinionHardness;
            standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardness.Gear = gearHardness;
            standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardnessUnitPinion =
                pTypeHardnessUnit;
            standardOperationalСharacteristicsIso.IsoContactStressData.ToothFlanksContactHardnessUnitGear =
                gTypeHardnessUnit;

            // Separate table rows for bending stress. Bending limits and hardness are looked up
            // with IsoStrengthTypeStress.Bending, so they can differ from the contact rows for the
            // same material.
            IsoSigmaLimTableParameters isoSigmaLimTableParameters3 =
                new IsoSigmaLimTableParameters().CalculateParam(materialsAbbreviation, isoStrengthTypeQuality,
                    IsoStrengthTypeStress.Bending, standardValuesLoader);
            IsoSigmaLimTableParameters isoSigmaLimTableParameters4 =
                new IsoSigmaLimTableParameters().CalculateParam(materialsAbbreviation2, isoStrengthTypeQuality2,
                    IsoStrengthTypeStress.Bending, standardValuesLoader);

            // Default bending hardness values from the bending table rows.
            double nominalHardness = isoSigmaLimTableParameters3.NominalHardness;
            double nominalHardness2 = isoSigmaLimTableParameters4.NominalHardness;

            // Bending override flags, kept apart from the contact flags. They go to the bending
            // CalculateSigmaHFlim calls.
            bool hasPinionBendTfh = false;
            bool hasGearBendTfh = false;
            // Bending hardness units default to the bending table units.
            TypeHardnessUnit pinionBendTypeHardnessUnit = isoSigmaLimTableParameters3.TypeHardnessUnit;
            TypeHardnessUnit gearBendTypeHardnessUnit = isoSigmaLimTableParameters4.TypeHardnessUnit;
            // A user bending hardness replaces value, unit and flag for the pinion.
            if (isoOperatingParameters.BendingCoefficients.ToothFlanksHardness.Pinion.UseValue)
            {
                nominalHardness = isoOperatingParameters.BendingCoefficients.ToothFlanksHardness.Pinion.Value;
                hasPinionBendTfh = true;
                pinionBendTypeHardnessUnit =
                    isoOperatingParameters.BendingCoefficients.TypeHardnessUnitPinion;
            }

            // The gear gets the same bending hardness override.
            if (isoOperatingParameters.BendingCoefficients.ToothFlanksHardness.Gear.UseValue)
            {
                nominalHardness2 = isoOperatingParameters.BendingCoefficients.ToothFlanksHardness.Gear.Value;
                hasGearBendTfh = true;
                gearBendTypeHardnessUnit =
                    isoOperatingParameters.BendingCoefficients.TypeHardnessUnitGear;
            }

            // Stores the final bending hardness values and units for output.
            standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardness.Pinion =
                nominalHardness;
            standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardness.Gear =
                nominalHardness2;
            standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardnessUnitPinion =
                pinionBendTypeHardnessUnit;
            standardOperationalСharacteristicsIso.IsoBendingStressData.ToothFlanksBendingHardnessUnitGear =
                gearBendTypeHardnessUnit;

            // Pinion ThicknessSR: the user value when set, otherwise the geometric value. It must
            // be set before the pinion FactorYB computation reads it.
            if (isoOperatingParameters.IsoLoadParameters.ThicknessSR.Pinion.UseValue)
                standardOperationalСharacteristicsIso.ThicknessSRPinion =
                    isoOperatingParameters.IsoLoadParameters.ThicknessSR.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.ThicknessSRPinion =
                    gearData.IsoGeometricParametersForStrengthCal.ThicknessSRPinion;

            // Gear ThicknessSR follows the same rule and is read by the gear FactorYB computation.
            if (isoOperatingParameters.IsoLoadParameters.ThicknessSR.Gear.UseValue)
                standardOperationalСharacteristicsIso.ThicknessSRGear =
                    isoOperatingParameters.IsoLoadParameters.ThicknessSR.Gear.Value;
            else
                standardOperationalСharacteristicsIso.ThicknessSRGear =
                    gearData.IsoGeometricParametersForStrengthCal.ThicknessSRGear;

            // Yield strengths are converted to double. They feed FactorYDelta, FactorYDeltaT and
            // FactorYDeltaRelT for each member.
            double yieldStrength = (double) isoOperatingParameters.Pinion.YieldStrength;
            double yieldStrength2 = (double) isoOperatingParameters.Gear.YieldStrength;

            // The required safety factors are used twice: to derive permissible stresses from the
            // limit stresses, and as SHmin/SFmin, the lower limits of the SH and SF checks.
            double contactStressSafetyFactor = isoOperatingParameters.Gearing.ContactStressSafetyFactor;
            double bendingStressSafetyFactor =
                isoOperatingParameters.Gearing.BendingStressSafetyFactor;

            // Takes the smaller of the two working depths. For example, 40 and 38 give 38. This
            // value goes to KV, load FBetaKsi, KHBeta, KFBeta and KHAlfa. SigmaH0 and SigmaF0 use
            // each member's own depth instead.
            double minWorkDepth;
            if (gearData.TypeModelData.WorkPinionDepth <= gearData.TypeModelData.WorkGearDepth)
                minWorkDepth = gearData.TypeModelData.WorkPinionDepth;
            else
                minWorkDepth = gearData.TypeModelData.WorkGearDepth;

            // Gear ratio used by KV and SigmaH0. The rack branch below replaces it with RackRatio.
            double uForCalc = gearData.TypeModelData.Ratio;
            _ = gearData.TypeModelData.Ratio;
            _ = gearData.GearingBorders.CentralDistance;

            // Gear tooth count for CalculateFactorKHBeta. Only that call receives this
            // rack-adjusted count; other helpers read GearTeethNumber from the model data
            // directly.
            double gearTeethNumber = gearData.TypeModelData.GearTeethNumber;
            // For a rack, the ratio and the gear tooth count come from the rack-specific model
            // values.
            if (data.Type == TFlex.Gears.GeneralUtils.Type.Rack)
            {
                // RackRatio replaces Ratio only in uForCalc. The speed derivation below still uses
                // TypeModelData.Ratio.
                uForCalc = gearData.TypeModelData.RackRatio;
                _ = gearData.GearingBorders.RackCentralDistance;
                // RackTeethNumber becomes the gear tooth count passed to KHBeta.
                gearTeethNumber = gearData.TypeModelData.RackTeethNumber;
                _ = gearData.TypeModelData.RackEquivalentRatio;
            }

            // One speed is the input Revolution, and the other is derived through
            // TypeModelData.Ratio depending on which member is loaded. For example, driving by the
            // pinion at 1500 with ratio 3 gives a gear speed of 500. Driving by the gear at 500
            // gives a pinion speed of 1500.
            double pinionSpeed;
            double gearSpeed;
            if (data.OperatingCharacteristics.LoadObject == LoadObjectType.ByPinion)
            {
                // The pinion is the loaded member, so the gear speed is the input divided by the
                // ratio. A zero ratio yields infinity, because the division is done in doubles.
                pinionSpeed = gearData.PowerCharacteristics.Revolution;
                gearSpeed = gearData.PowerCharacteristics.Revolution / gearData.TypeModelData.Ratio;
            }
            else
            {
                // The gear is the loaded member, so the pinion speed is the input multiplied by
                // the ratio.
                gearSpeed = gearData.PowerCharacteristics.Revolution;
                pinionSpeed = gearData.PowerCharacteristics.Revolution * gearData.TypeModelData.Ratio;
            }

            // Load cycles are loadStepNumber × 60 × speed, rounded up. For example, 10000 × 60 ×
            // 1450 = 870,000,000. The same factor 60 is divided out again when cycles are turned
            // back into service life.
            double pinionLoadCycles = Math.Ceiling(loadStepNumber * 60.0 * pinionSpeed);
            double gearLoadCycles = Math.Ceiling(loadStepNumber * 60.0 * gearSpeed);

            // Stores both speeds for output. The local values are still used for the rest of the
            // calculation.
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.RotationalSpeedPinion = pinionSpeed;
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.RotationalSpeedWheel = gearSpeed;
            // Relative load offset is half of each member's working depth. For example, a depth of
            // 40 gives 20. It is stored only for output.
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.RelativeLoadOffsetPinion =
                0.5 * gearData.TypeModelData.WorkPinionDepth;
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.RelativeLoadOffsetWheel =
                0.5 * gearData.TypeModelData.WorkGearDepth;

            // The overlap ratio is computed once, with the chevron flag, and is used only by
            // CalculateFactorKV.
            double overlapRatio =
                OverlapCoefficientDinIso.OverlapRatio(gearData.EstimatedParameters, gearData.TypeModelData,
                    hasChevron);
            // Short aliases for the chosen standard's contact and bending coefficient overrides,
            // used by nearly every factor step below.
            IsoContactCoefficients contactCoefficients = isoOperatingParameters.ContactCoefficients;
            IsoBendingCoefficients isoBendingCoefficients = isoOperatingParameters.BendingCoefficients;

            // The contact limit stress is computed from the table row, the hardness override flag,
            // the unit and the final hardness. It is only the default: a user SigmaHlim overrides
            // it.
            IsoStressLimCalculation isoStressLimCalculation =
                new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParameters, standardValuesLoader,
                    hasPinionTfh, pTypeHardnessUnit, pinionHardness);
            // Gear counterpart, using the gear's contact table row and hardness.
            IsoStressLimCalculation isoStressLimCalculation2 =
                new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParameters2, standardValuesLoader,
                    hasGearTfh, gTypeHardnessUnit, gearHardness);

            // Pinion SigmaHlim: the user value when set, otherwise the computed limit. It must be
            // in place before YBeta, YAlfa, ZL, Zv, ZR, SigmaHG and service life cycles read it.
            if (isoOperatingParameters.IsoContactStresses.SigmaHlim.Pinion
                    .UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion =
                    isoOperatingParameters.IsoContactStresses.SigmaHlim.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion =
                    isoStressLimCalculation.SigmaHFlim;

            // Gear SigmaHlim follows the same override rule.
            if (isoOperatingParameters.IsoContactStresses.SigmaHlim.Gear
                    .UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear =
                    isoOperatingParameters.IsoContactStresses.SigmaHlim.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear =
                    isoStressLimCalculation2.SigmaHFlim;

            // Torque and tangential load depend on which member carries the input torque. Ft is
            // computed from the loaded member's pitch diameter, and the other member's torque is
            // derived back from Ft.
            double pinionTorque;
            double gearTorque;
            if (data.OperatingCharacteristics.LoadObject == LoadObjectType.ByPinion)
            {
                // The input torque acts on the pinion, so Ft uses the pinion pitch diameter.
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt =
                    IsoDynamicParametersCalculation.CalculateTangentialLoadFt(
                        gearData.PowerCharacteristics.Torque, gearData.Diameters.PinionPitchDiameter);
                // The pinion torque is the input. The gear torque is Ft × d2 / 2000. For example,
                // Ft 5000 and d2 240 give 5000 × 240 / 2000 = 600.
                pinionTorque = gearData.PowerCharacteristics.Torque;
                gearTorque = standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt *
                               gearData.Diameters.GearPitchDiameter / 2000.0;
            }
            else
            {
                // The input torque acts on the gear, so Ft uses the gear pitch diameter.
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt =
                    IsoDynamicParametersCalculation.CalculateTangentialLoadFt(
                        gearData.PowerCharacteristics.Torque, gearData.Diameters.GearPitchDiameter);
                // The gear torque is the input. The pinion torque is Ft × d1 / 2000. For example,
                // Ft 5000 and d1 80 give 200.
                gearTorque = gearData.PowerCharacteristics.Torque;
                pinionTorque = standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt *
                              gearData.Diameters.PinionPitchDiameter / 2000.0;
            }

            // Stores both torques. pinionTorque is also passed to KV, load FBetaKsi and KHBeta
            // whichever member is loaded.
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.TorquePinion = pinionTorque;
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.TorqueWheel = gearTorque;
            // Axial load is Ft × tan(helix angle), with the angle already in radians as Math.Tan
            // expects. For example, Ft 1000 at 0.2618 rad gives about 268. A zero helix angle
            // gives zero.
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.AxialLoadFa =
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt *
                Math.Tan(gearData.EstimatedParameters.RadToothLeaningAngle);
            // With a chevron the axial load is forced to zero, whatever the helix angle.
            if (data.ChevronInput.HasChevron)
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.AxialLoadFa = 0.0;
            // Radial load is Ft × tan(GearingAngle) / cos(helix angle). For example, Ft 1000,
            // GearingAngle 0.3491 rad and zero helix angle give about 364.
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.RadialLoadFr =
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt *
                Math.Tan(gearData.GearingBorders.GearingAngle) /
                Math.Cos(gearData.EstimatedParameters.RadToothLeaningAngle);

            // KA is the user value when set. Otherwise CalculateFactorKA takes no arguments, so
            // the computed default does not depend on this run's inputs.
            if (contactCoefficients.FactorKAContact.UseValue)
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH =
                    contactCoefficients.FactorKAContact.Value;
            else
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH =
                    IsoDynamicParametersCalculation.CalculateFactorKA();
            // The bending KA always equals the contact KA. It has no separate bending override.
            standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.BendingF =
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH;

            // The contact KV is computed from pinion-side values (torque, speed, pitch diameter,
            // tooth count) together with the ratio, the common width, the overlap ratio, the
            // quality grade and the already final KA. KA must therefore be set first.
            if (contactCoefficients.FactorKVContact.UseValue)
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH =
                    contactCoefficients.FactorKVContact.Value;
            else
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH =
                    IsoDynamicParametersCalculation.CalculateFactorKV(isoDinSwitch, gearData.EstimatedParameters,
                        standardValuesLoader, qualityGrade,
                        standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                        pinionTorque, pinionSpeed,
                        gearData.Diameters.PinionPitchDiameter, gearData.TypeModelData.PinionTeethNumber,
                        uForCalc, minWorkDepth, overlapRatio);
            // The bending KV is the user's bending value when set, otherwise a copy of the final
            // contact KV, including a user-set contact KV.
            if (isoBendingCoefficients.FactorKVBending.UseValue)
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.BendingF =
                    isoBendingCoefficients.FactorKVBending.Value;
            else
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.BendingF =
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH;

            // Load value from the shaft geometry, the fBetaMethod figure, the FhBeta values, the
            // torque and the width, scaled by the final contact KA and KV. It feeds both YBeta
            // coefficient calls and KHBeta.
            double factorLoad =
                IsoDynamicParametersCalculation.CalculateLoadFBetaKsi(isoDinSwitch,
                    standardOperationalСharacteristicsIso.IsoShaftParameters
                    , arrangementFigure, fBetaMethod, origFhBetaMax, origFhBetaGradeMax, origFhBeta, origFhBeta2,
                    pinionTorque, gearData.Diameters.PinionPitchDiameter, minWorkDepth,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH, hasChevron,
                    grooveDepth);
            // Pinion coefficient from material, speed, pitch diameter, SigmaHlim and the load
            // value. It is computed even when a user KHBeta makes it unused.
            double pinionYBeta =
                IsoDynamicParametersCalculation.CalculateCoefficientYBeta(materialsAbbreviation,
                    pinionSpeed, gearData.Diameters.PinionPitchDiameter,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion, factorLoad);
            // Gear coefficient, the same computation with gear speed, pitch diameter and
            // SigmaHlim.
            double gearYBeta =
                IsoDynamicParametersCalculation.CalculateCoefficientYBeta(materialsAbbreviation2,
                    gearSpeed, gearData.Diameters.GearPitchDiameter,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear, factorLoad);
            // fTilde is the arithmetic mean of the two coefficients. For example, 8 and 6 give 7.
            // It goes only to CalculateFactorKHBeta.
            double fTilde = (pinionYBeta + gearYBeta) / 2.0;
            // The contact KHBeta is computed from geometry, torque, width, tooth counts
            // (rack-adjusted for the gear), offsets, fTilde, the load value and the final KA and
            // KV.
            if (contactCoefficients.FactorKBetaContact.UseValue)
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH =
                    contactCoefficients.FactorKBetaContact.Value;
            else
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH =
                    IsoDynamicParametersCalculation.CalculateFactorKHBeta(data.Type, isoDinSwitch,
                        gearData.EstimatedParameters,
                        gearData.GearingBorders, pinionTorque, gearData.Diameters.PinionPitchDiameter, minWorkDepth,
                        gearData.TypeModelData.PinionTeethNumber, gearTeethNumber,
                        gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.OffsetSecondObj, fTilde,
                        factorLoad,
                        standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                        standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH);
            // The bending KFBeta is derived from the final contact KHBeta (user or computed)
            // together with width, pinion tip/root diameters and chevron data, so KHBeta must be
            // final first.
            if (isoBendingCoefficients.FactorKBetaBending.UseValue)
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.BendingF =
                    isoBendingCoefficients.FactorKBetaBending.Value;
            else
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.BendingF =
                    IsoDynamicParametersCalculation.CalculateFactorKFBeta(minWorkDepth,
                        gearData.ExternalInternalDiameters.Da1,
                        gearData.ExternalInternalDiameters.Df1,
                        standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH,
                        hasChevron, grooveDepth);
            // ZEpsilon must be final before KHAlfa, which takes it as an argument, and before both
            // SigmaH0 computations.
            if (contactCoefficients.FactorZEpsilon.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon =
                    contactCoefficients.FactorZEpsilon.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon =
                    IsoContactStressCalculation.CalculateFactorZEpsilon(gearData.EstimatedParameters,
                        gearData.TypeModelData, gearData.GearingBorders, hasChevron);
            // YEpsilon must be final before KFAlfa, which takes it as an argument.
            if (isoBendingCoefficients.FactorYEpsilon.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYEpsilon =
                    isoBendingCoefficients.FactorYEpsilon.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYEpsilon =
                    IsoBendingStressCalculation.CalculateFactorYEpsilon(gearData.EstimatedParameters,
                        gearData.GearingBorders);

            // Per-member coefficient from material, Fpb, speed, pitch diameter and SigmaHlim. It
            // is computed before KHAlfa whether or not KHAlfa is overridden.
            double fBeta =
                IsoDynamicParametersCalculation.CalculateCoefficientYAlfa(materialsAbbreviation,
                    origFpb, pinionSpeed, gearData.Diameters.PinionPitchDiameter,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion);
            // Gear counterpart, using the gear's Fpb, speed, pitch diameter and SigmaHlim.
            double fBeta2 =
                IsoDynamicParametersCalculation.CalculateCoefficientYAlfa(materialsAbbreviation2,
                    origFpb2, gearSpeed, gearData.Diameters.GearPitchDiameter,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear);
            // fBetaMax is the arithmetic mean of the two per-member coefficients. For example, 4
            // and 6 give 5.
            double fBetaMax = (fBeta + fBeta2) / 2.0;
            // The contact KHAlfa needs Ft, the final KA, KV and KHBeta contact values, and
            // ZEpsilon, so it must stay after all of them. It uses the model's gear tooth count,
            // not the rack-adjusted one.
            if (contactCoefficients.FactorKAlfaContact.UseValue)
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.ContactH =
                    contactCoefficients.FactorKAlfaContact.Value;
            else
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.ContactH =
                    IsoDynamicParametersCalculation.CalculateFactorKHAlfa(data.Type, isoDinSwitch,
                        gearData.EstimatedParameters, gearData.TypeModelData, gearData.GearingBorders, minWorkDepth,
                        gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.GearTeethNumber,
                        gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.OffsetSecondObj, hasChevron,
                        origFpb, origFpb2, fBetaMax,
                        standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt,
                        standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                        standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH,
                        standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta.ContactH,
                        standardOperationalСharacteristicsIso.IsoContactStressData
                            .FactorZEpsilon);

            // The bending KFAlfa is derived from the final contact KHAlfa and YEpsilon.
            if (isoBendingCoefficients.FactorKAlfaBending.UseValue)
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.BendingF =
                    isoBendingCoefficients.FactorKAlfaBending.Value;
            else
                standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.BendingF =
                    IsoDynamicParametersCalculation.CalculateFactorKFAlfa(isoDinSwitch,
                        gearData.EstimatedParameters, gearData.TypeModelData, gearData.GearingBorders, hasChevron,
                        standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa.ContactH,
                        standardOperationalСharacteristicsIso.IsoBendingStressData
                            .FactorYEpsilon);
            // ZH is the user value when set, otherwise computed from estimated parameters and
            // gearing borders. It feeds both SigmaH0 values.
            if (contactCoefficients.FactorZH.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH =
                    contactCoefficients.FactorZH.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH =
                    IsoContactStressCalculation.CalculateFactorZH(gearData.EstimatedParameters,
                        gearData.GearingBorders);
            // The pinion single-contact factor has no user override. It multiplies into the pinion
            // SigmaH.
            standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBPinion =
                IsoContactStressCalculation.CalculateFactorZB(gearData.EstimatedParameters,
                    gearData.TypeModelData, gearData.Diameters, gearData.ExternalInternalDiameters,
                    gearData.GearingBorders, gearData.TypeModelData.PinionTeethNumber,
                    gearData.TypeModelData.GearTeethNumber, hasChevron);
            // The gear-side factor also has no override. It takes the gear type into account and
            // multiplies into the gear SigmaH.
            standardOperationalСharacteristicsIso.IsoContactStressData.FactorZDGear =
                IsoContactStressCalculation.CalculateFactorZD(data.Type, gearData.EstimatedParameters,
                    gearData.TypeModelData, gearData.Diameters, gearData.ExternalInternalDiameters,
                    gearData.GearingBorders, gearData.TypeModelData.PinionTeethNumber,
                    gearData.TypeModelData.GearTeethNumber, hasChevron);

            // This object holds the Poisson ratios for both members, despite its general type
            // name. Its values are set below according to how each material is determined.
            ContactStressDataObj contactStressDataObj = new ContactStressDataObj();
            // One table lookup for both materials returns a table ZE and the table elastic moduli.
            // The table ZE is used only when every material property comes from the table.
            IsoContactStressCalculation.FactorZEParameres factorZEParameres =
                IsoContactStressCalculation.ElasticModulusByTableCalc(materialsAbbreviation,
                    materialsAbbreviation2);
            // Default moduli from the table. A member whose material comes from the material base
            // gets its modulus replaced below.
            ContactStressDataObj elasticModulus = factorZEParameres.ElasticModulus;

            // Material-base pinion: both Poisson ratio and elastic modulus come from the chosen
            // material. Standard-table pinion: Poisson ratio 0.3 with the table modulus. Any other
            // determination type leaves both as they were.
            if (isoOperatingParameters.Pinion.MaterialsDeterminationType == IsoMaterialsDeterminationType.ByMaterialBase)
            {
                contactStressDataObj.Pinion = data.OperatingCharacteristics.PinionMaterial.PoissonRatio;
                elasticModulus.Pinion = data.OperatingCharacteristics.PinionMaterial.ElasticModulus;
            }
            else if (isoOperatingParameters.Pinion.MaterialsDeterminationType == IsoMaterialsDeterminationType.ByStandardTable)
                contactStressDataObj.Pinion = 0.3;

            // The same rule for the gear, using the gear material.
            if (isoOperatingParameters.Gear.MaterialsDeterminationType == IsoMaterialsDeterminationType.ByMaterialBase)
            {
                contactStressDataObj.Gear = data.OperatingCharacteristics.GearMaterial.PoissonRatio;
                elasticModulus.Gear = data.OperatingCharacteristics.GearMaterial.ElasticModulus;
            }
            else if (isoOperatingParameters.Gear.MaterialsDeterminationType == IsoMaterialsDeterminationType.ByStandardTable)
                contactStressDataObj.Gear = 0.3;

            // Final pinion modulus: the user value when set, otherwise the material or table value
            // chosen above.
            if (contactCoefficients.ElasticityModulus.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.ElasticityModulus.Pinion =
                    contactCoefficients.ElasticityModulus.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.ElasticityModulus.Pinion =
                    elasticModulus.Pinion;
            // Final pinion Poisson ratio: the user value, otherwise the material value or 0.3.
            if (contactCoefficients.PoissonRatio.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.PoissonRatio.Pinion =
                    contactCoefficients.PoissonRatio.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.PoissonRatio.Pinion =
                    contactStressDataObj.Pinion;
            // Final gear modulus, the same override rule.
            if (contactCoefficients.ElasticityModulus.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.ElasticityModulus.Gear =
                    contactCoefficients.ElasticityModulus.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.ElasticityModulus.Gear =
                    elasticModulus.Gear;
            // Final gear Poisson ratio, the same override rule.
            if (contactCoefficients.PoissonRatio.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.PoissonRatio.Gear =
                    contactCoefficients.PoissonRatio.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.PoissonRatio.Gear =
                    contactStressDataObj.Gear;
            // The table ZE is used only when none of the four properties is user-set and both
            // members use the standard table. Any override or material-base member makes ZE be
            // computed from the final moduli and Poisson ratios, so the stored properties and ZE
            // stay consistent.
            if (!contactCoefficients.ElasticityModulus.Pinion.UseValue &&
                !contactCoefficients.PoissonRatio.Pinion.UseValue &&
                !contactCoefficients.ElasticityModulus.Gear.UseValue &&
                !contactCoefficients.PoissonRatio.Gear.UseValue &&
                isoOperatingParameters.Pinion.MaterialsDeterminationType ==
                IsoMaterialsDeterminationType.ByStandardTable && isoOperatingParameters.Gear
                    .MaterialsDeterminationType ==
                IsoMaterialsDeterminationType.ByStandardTable)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZE =
                    factorZEParameres.FactorZE;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZE =
                    IsoContactStressCalculation.CalculateFactorZE(standardOperationalСharacteristicsIso
                        .IsoContactStressData.ElasticityModulus.Pinion,
                        standardOperationalСharacteristicsIso.IsoContactStressData.ElasticityModulus.Gear,
                        standardOperationalСharacteristicsIso.IsoContactStressData.PoissonRatio.Pinion,
                        standardOperationalСharacteristicsIso.IsoContactStressData.PoissonRatio.Gear);
            // ZBeta comes from the helix data and the standard switch. It is the last factor
            // SigmaH0 needs.
            if (contactCoefficients.FactorZBeta.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta =
                    contactCoefficients.FactorZBeta.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta =
                    IsoContactStressCalculation.CalculateFactorZBeta(isoDinSwitch,
                        gearData.EstimatedParameters);
            // Pinion ZNT at the reference load level uses the pinion load cycles and pits setting.
            if (contactCoefficients.FactorZNT.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Pinion =
                    contactCoefficients.FactorZNT.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Pinion =
                    IsoContactStressCalculation.CalculateFactorZNT(isoDinSwitch, materialsAbbreviation,
                        pitsPermissible, IsoStrengthTypeLoad.Reference, pinionLoadCycles);
            // Gear ZNT at the reference load level uses the gear load cycles.
            if (contactCoefficients.FactorZNT.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Gear =
                    contactCoefficients.FactorZNT.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Gear =
                    IsoContactStressCalculation.CalculateFactorZNT(isoDinSwitch, materialsAbbreviation2,
                        pitsPermissible2, IsoStrengthTypeLoad.Reference, gearLoadCycles);
            // Static-level pinion ZNT uses the same cycles and feeds only the static SigmaHG.
            if (contactCoefficients.FactorZNTStatic.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Pinion =
                    contactCoefficients.FactorZNTStatic.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Pinion =
                    IsoContactStressCalculation.CalculateFactorZNT(isoDinSwitch, materialsAbbreviation,
                        pitsPermissible, IsoStrengthTypeLoad.Static, pinionLoadCycles);
            // Static-level gear ZNT, used only in the static gear SigmaHG.
            if (contactCoefficients.FactorZNTStatic.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Gear =
                    contactCoefficients.FactorZNTStatic.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic.Gear =
                    IsoContactStressCalculation.CalculateFactorZNT(isoDinSwitch, materialsAbbreviation2,
                        pitsPermissible2, IsoStrengthTypeLoad.Static, gearLoadCycles);
            // ZL depends on the shared viscosity class and the member's own SigmaHlim, so the two
            // members can differ.
            if (contactCoefficients.FactorZL.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Pinion =
                    contactCoefficients.FactorZL.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Pinion =
                    IsoContactStressCalculation.CalculateFactorZL(isoDinSwitch, iSOLubricantViscosityClass,
                        standardValuesLoader,
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion);
            // Gear ZL, using the gear SigmaHlim.
            if (contactCoefficients.FactorZL.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Gear =
                    contactCoefficients.FactorZL.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Gear =
                    IsoContactStressCalculation.CalculateFactorZL(isoDinSwitch, iSOLubricantViscosityClass,
                        standardValuesLoader,
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear);
            // Zv from member speed, pitch diameter and SigmaHlim.
            if (contactCoefficients.FactorZv.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Pinion =
                    contactCoefficients.FactorZv.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Pinion =
                    IsoContactStressCalculation.CalculateFactorZv(pinionSpeed,
                        gearData.Diameters.PinionPitchDiameter,
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion);
            // Gear Zv, using gear speed and pitch diameter.
            if (contactCoefficients.FactorZv.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Gear =
                    contactCoefficients.FactorZv.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Gear =
                    IsoContactStressCalculation.CalculateFactorZv(gearSpeed,
                        gearData.Diameters.GearPitchDiameter,
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear);
            // ZR takes both flank roughness values and the gear type. Only the SigmaHlim argument
            // differs between the pinion and gear calls.
            if (contactCoefficients.FactorZR.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Pinion =
                    contactCoefficients.FactorZR.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Pinion =
                    IsoContactStressCalculation.CalculateFactorZR(isoDinSwitch, data.Type,
                        gearData.Diameters,
                        gearData.GearingBorders, decFlankSurfaceRoughness, decFlankSurfaceRoughness2,
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim
                            .Pinion);
            // Gear ZR, using the gear SigmaHlim.
            if (contactCoefficients.FactorZR.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Gear =
                    contactCoefficients.FactorZR.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Gear =
                    IsoContactStressCalculation.CalculateFactorZR(isoDinSwitch, data.Type,
                        gearData.Diameters,
                        gearData.GearingBorders, decFlankSurfaceRoughness, decFlankSurfaceRoughness2,
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear);
            // One ZW serves the pair. It is computed from both table rows, both hardness values
            // with units and flags, viscosity, roughness, and the pinion's speed and pitch
            // diameter. It is used in both members' SigmaHG.
            if (contactCoefficients.FactorZW.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW =
                    contactCoefficients.FactorZW.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW =
                    IsoContactStressCalculation.CalculateFactorZW(isoDinSwitch, isoSigmaLimTableParameters,
                        isoSigmaLimTableParameters2, IsoStrengthTypeLoad.Reference,
                        iSOLubricantViscosityClass, hasPinionTfh, pTypeHardnessUnit, pinionHardness,
                        hasGearTfh, gTypeHardnessUnit, gearHardness,
                        standardValuesLoader, data.Type, gearData.Diameters, gearData.GearingBorders,
                        decFlankSurfaceRoughness, decFlankSurfaceRoughness2, pinionSpeed,
                        gearData.Diameters.PinionPitchDiameter);
            // The static ZW uses the same inputs at the Static load level and feeds only the
            // static SigmaHG values.
            if (contactCoefficients.FactorZWStatic.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic =
                    contactCoefficients.FactorZWStatic.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic =
                    IsoContactStressCalculation.CalculateFactorZW(isoDinSwitch, isoSigmaLimTableParameters,
                        isoSigmaLimTableParameters2, IsoStrengthTypeLoad.Static,
                        iSOLubricantViscosityClass, hasPinionTfh, pTypeHardnessUnit, pinionHardness,
                        hasGearTfh, gTypeHardnessUnit, gearHardness,
                        standardValuesLoader, data.Type, gearData.Diameters, gearData.GearingBorders,
                        decFlankSurfaceRoughness, decFlankSurfaceRoughness2, pinionSpeed,
                        gearData.Diameters.PinionPitchDiameter);
            // Reference-level ZX per member, from the material and the estimated parameters.
            if (contactCoefficients.FactorZX.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Pinion =
                    contactCoefficients.FactorZX.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Pinion =
                    IsoContactStressCalculation.CalculateFactorZX(isoDinSwitch,
                        IsoStrengthTypeLoad.Reference, materialsAbbreviation,
                        gearData.EstimatedParameters);
            // Gear ZX at the reference level.
            if (contactCoefficients.FactorZX.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Gear =
                    contactCoefficients.FactorZX.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Gear =
                    IsoContactStressCalculation.CalculateFactorZX(isoDinSwitch,
                        IsoStrengthTypeLoad.Reference, materialsAbbreviation2,
                        gearData.EstimatedParameters);
            // Static ZX has no user override. It is computed unconditionally for each member.
            standardOperationalСharacteristicsIso.IsoContactStressData.FactorZXStatic.Pinion =
                IsoContactStressCalculation.CalculateFactorZX(isoDinSwitch, IsoStrengthTypeLoad.Static,
                    materialsAbbreviation,
                    gearData.EstimatedParameters);
            // Gear static ZX, computed the same way.
            standardOperationalСharacteristicsIso.IsoContactStressData.FactorZXStatic.Gear =
                IsoContactStressCalculation.CalculateFactorZX(isoDinSwitch, IsoStrengthTypeLoad.Static,
                    materialsAbbreviation2,
                    gearData.EstimatedParameters);
            // Nominal pinion contact stress from Ft, pinion working depth, pinion pitch diameter,
            // ratio and the four common factors ZH, ZE, ZEpsilon and ZBeta. All four must already
            // be final.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH0.Pinion =
                IsoContactStressCalculation.CalculateSigmaH0(
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData
                        .TangentialLoadFt,
                    gearData.TypeModelData.WorkPinionDepth,
                    gearData.Diameters.PinionPitchDiameter, uForCalc,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZE,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta);
            // Gear nominal contact stress uses the gear working depth. Ft, pitch diameter, ratio
            // and the four factors are the same as for the pinion.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH0.Gear =
                IsoContactStressCalculation.CalculateSigmaH0(
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData
                        .TangentialLoadFt, gearData.TypeModelData.WorkGearDepth,
                    gearData.Diameters.PinionPitchDiameter, uForCalc,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZE,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon,
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta);
            // Actual pinion contact stress combines ZB, SigmaH0 and the four contact K factors.
            // Each K factor must be final, user or computed, before this step.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion =
                IsoContactStressCalculation.CalculateSigmaH(
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBPinion,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH0.Pinion,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta
                        .ContactH,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa
                        .ContactH);
            // Actual gear contact stress uses ZD in place of ZB, with the same K factors.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear =
                IsoContactStressCalculation.CalculateSigmaH(
                    standardOperationalСharacteristicsIso.IsoContactStressData.FactorZDGear,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH0.Gear,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.ContactH,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.ContactH,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta
                        .ContactH,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa
                        .ContactH);

            // Pinion SigmaHG is the user value when set, otherwise computed from SigmaHlim and the
            // reference ZNT, ZL, Zv, ZR, ZW and ZX.
            if (isoOperatingParameters.IsoContactStresses.SigmaHG.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Pinion =
                    isoOperatingParameters.IsoContactStresses.SigmaHG.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Pinion =
                    IsoContactStressCalculation.CalculateSigmaHG(
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim
                            .Pinion,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Pinion,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Pinion,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Pinion,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Pinion,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Pinion);
            // Gear SigmaHG follows the same rule with the gear factors and the shared ZW.
            if (isoOperatingParameters.IsoContactStresses.SigmaHG.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Gear =
                    isoOperatingParameters.IsoContactStresses.SigmaHG.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Gear =
                    IsoContactStressCalculation.CalculateSigmaHG(
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT.Gear,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Gear,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Gear,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Gear,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Gear);
            // The static pinion SigmaHG passes 1.0 for ZL, Zv and ZR, and uses the static ZNT,
            // static ZW and static ZX.
            if (isoOperatingParameters.IsoContactStresses.SigmaHGStatic.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Pinion =
                    isoOperatingParameters.IsoContactStresses.SigmaHGStatic.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Pinion =
                    IsoContactStressCalculation.CalculateSigmaHG(
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim
                            .Pinion,
                        standardOperationalСharacteristicsIso.IsoContactStressData
                            .FactorZNTStatic.Pinion, 1.0, 1.0, 1.0,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZXStatic
                            .Pinion);
            // The static gear SigmaHG uses the same 1.0 placeholders for ZL, Zv and ZR.
            if (isoOperatingParameters.IsoContactStresses.SigmaHGStatic.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear =
                    isoOperatingParameters.IsoContactStresses.SigmaHGStatic.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear =
                    IsoContactStressCalculation.CalculateSigmaHG(
                        standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNTStatic
                            .Gear, 1.0, 1.0, 1.0,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic,
                        standardOperationalСharacteristicsIso.IsoContactStressData.FactorZXStatic
                            .Gear);

            // Permissible stresses come from SigmaHG and the one contact safety factor, for both
            // load levels and both members.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Pinion =
                IsoContactStressCalculation.CalculateSigmaHP(contactStressSafetyFactor,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Pinion);
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Gear =
                IsoContactStressCalculation.CalculateSigmaHP(contactStressSafetyFactor,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Gear);
            // Static permissible stresses use the static SigmaHG with the same safety factor.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic.Pinion =
                IsoContactStressCalculation.CalculateSigmaHP(contactStressSafetyFactor,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Pinion);
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic.Gear =
                IsoContactStressCalculation.CalculateSigmaHP(contactStressSafetyFactor,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear);
            // The limited-life permissible stress combines the reference and static permissible
            // stresses with the member's load cycles, material and pits setting.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPLimitedLife.Pinion =
                IsoContactStressCalculation.CalculateSigmaHPLonglife(isoDinSwitch,
                    materialsAbbreviation, pitsPermissible,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP
                        .Pinion,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic
                        .Pinion, pinionLoadCycles);
            // Gear limited-life permissible stress, using the gear cycles.
            standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPLimitedLife.Gear =
                IsoContactStressCalculation.CalculateSigmaHPLonglife(isoDinSwitch,
                    materialsAbbreviation2, pitsPermissible2,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP
                        .Gear,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic
                        .Gear, gearLoadCycles);
            // SH compares the actual SigmaH with SigmaHG, not with the permissible SigmaHP. The
            // mapper checks it against SHmin.
            standardOperationalСharacteristicsIso.IsoContactStressData.SH.Pinion =
                IsoContactStressCalculation.CalculateSH(
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Pinion);
            standardOperationalСharacteristicsIso.IsoContactStressData.SH.Gear =
                IsoContactStressCalculation.CalculateSH(
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG.Gear);
            // The static SH uses the same actual SigmaH against the static SigmaHG.
            standardOperationalСharacteristicsIso.IsoContactStressData.SHStatic.Pinion =
                IsoContactStressCalculation.CalculateSH(
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion,
                    standardOperationalСharacteristicsIso.IsoContactStressData
                        .SigmaHGStatic.Pinion);
            standardOperationalСharacteristicsIso.IsoContactStressData.SHStatic.Gear =
                IsoContactStressCalculation.CalculateSH(
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear,
                    standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear);
            // SHmin is the input contact safety factor. It is the lower limit for both SH and
            // SHStatic of both members.
            standardOperationalСharacteristicsIso.IsoContactStressData.SHmin = contactStressSafetyFactor;
            // Reachable contact cycles for the pinion, from SHmin, actual and limit stresses, the
            // static SigmaHG, the life factors (ZNT excluded) and the planned cycles.
            double pinionContactCycles = IsoContactStressCalculation.ServiceLifeCycles(isoDinSwitch, materialsAbbreviation,
                pitsPermissible,
                standardOperationalСharacteristicsIso.IsoContactStressData.SHmin,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Pinion,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Pinion,
                pinionLoadCycles);
            // Cycles are turned back into service life by dividing by 60 × speed and rounding
            // down. For example, 870,000,000 / (60 × 1450) gives 10000. A zero speed gives
            // infinity or NaN rather than an exception.
            standardOperationalСharacteristicsIso.IsoContactStressData.ServiceLife.Pinion =
                Math.Floor(pinionContactCycles / (60.0 * pinionSpeed));
            // Gear contact cycles, using gear stresses and factors with the shared ZW.
            double gearContactCycles = IsoContactStressCalculation.ServiceLifeCycles(isoDinSwitch, materialsAbbreviation2,
                pitsPermissible2,
                standardOperationalСharacteristicsIso.IsoContactStressData.SHmin,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR.Gear,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW,
                standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX.Gear,
                gearLoadCycles);
            // Gear service life uses the gear speed. It has the same units as loadStepNumber,
            // because cycles were built with the same factor.
            standardOperationalСharacteristicsIso.IsoContactStressData.ServiceLife.Gear =
                Math.Floor(gearContactCycles / (60.0 * gearSpeed));
            // The required service life is the input loadStepNumber. It becomes the lower limit of
            // both contact service life checks.
            standardOperationalСharacteristicsIso.IsoContactStressData.DefineServiceLife = loadStepNumber;
            // The per-member angle depends on tooth type, standard, gear type, offset, tooth count
            // and the cutter's teeth number and shift. It feeds YF, YS and YDelta for that member.
            double pinionAngleTeta = IsoBendingStressCalculation.CalculateAngleTeta(ToothType.Pinion,
                isoDinSwitch, data.Type,
                gearData.EstimatedParameters, gearData.TypeModelData.OffsetFirstObj,
                gearData.TypeModelData.PinionTeethNumber,
                data.GearCutterInput.GearCutterTeethNumber, (double) data.GearCutterInput.GearCutterShift);
            // Gear angle, using the gear offset and tooth count.
            double gearAngleTeta = IsoBendingStressCalculation.CalculateAngleTeta(ToothType.Gear, isoDinSwitch,
                data.Type, gearData.EstimatedParameters,
                gearData.TypeModelData.OffsetSecondObj, gearData.TypeModelData.GearTeethNumber,
                data.GearCutterInput.GearCutterTeethNumber, (double) data.GearCutterInput.GearCutterShift);
            // Gear diameters are copied to locals so that the DIN internal case can change their
            // sign without touching gearData.
            double gearPitchDiameter = gearData.Diameters.GearPitchDiameter;
            double gearTipDiameter = gearData.ExternalInternalDiameters.Da2;
            double gearRootDiameter = gearData.ExternalInternalDiameters.Df2;
            // Under DIN with an internal gear, pitch, tip and root diameters are negated. For
            // example, 240 becomes -240. The signed values feed only the gear YF, YS and YB calls.
            if (isoDinSwitch == IsoDinSwitch.Din && data.Type == TFlex.Gears.GeneralUtils.Type.Internal)
            {
                gearPitchDiameter *= -1.0;
                gearTipDiameter *= -1.0;
                gearRootDiameter *= -1.0;
            }

            // Pinion YF from the pinion diameters, offset, tooth count, cutter data and angle. It
            // is used in the pinion SigmaF0.
            if (isoBendingCoefficients.FactorYF.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Pinion =
                    isoBendingCoefficients.FactorYF.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Pinion =
                    IsoBendingStressCalculation.CalculateFactorYF(ToothType.Pinion, isoDinSwitch,
                        data.Type, gearData.EstimatedParameters, gearData.GearingBorders,
                        gearData.Diameters.PinionPitchDiameter,
                        gearData.ExternalInternalDiameters.Da1,
                        gearData.ExternalInternalDiameters.Df1, gearData.TypeModelData.OffsetFirstObj,
                        gearData.TypeModelData.PinionTeethNumber,
                        data.GearCutterInput.GearCutterTeethNumber,
                        (double) data.GearCutterInput.GearCutterShift, pinionAngleTeta);
            // Gear YF takes the possibly negated gear diameters.
            if (isoBendingCoefficients.FactorYF.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Gear =
                    isoBendingCoefficients.FactorYF.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Gear =
                    IsoBendingStressCalculation.CalculateFactorYF(ToothType.Gear, isoDinSwitch,
                        data.Type, gearData.EstimatedParameters, gearData.GearingBorders,
                        gearPitchDiameter, gearTipDiameter,
                        gearRootDiameter, gearData.TypeModelData.OffsetSecondObj,
                        gearData.TypeModelData.GearTeethNumber,
                        data.GearCutterInput.GearCutterTeethNumber,
                        (double) data.GearCutterInput.GearCutterShift, gearAngleTeta);
            // Pinion YS from the same inputs as YF. It also feeds the pinion YDeltaRelT, so it
            // must come first.
            if (isoBendingCoefficients.FactorYS.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion =
                    isoBendingCoefficients.FactorYS.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion =
                    IsoBendingStressCalculation.CalculateFactorYS(ToothType.Pinion, isoDinSwitch,
                        data.Type, gearData.EstimatedParameters, gearData.GearingBorders,
                        gearData.Diameters.PinionPitchDiameter,
                        gearData.ExternalInternalDiameters.Da1,
                        gearData.ExternalInternalDiameters.Df1, gearData.TypeModelData.OffsetFirstObj,
                        gearData.TypeModelData.PinionTeethNumber,
                        data.GearCutterInput.GearCutterTeethNumber,
                        (double) data.GearCutterInput.GearCutterShift, pinionAngleTeta);
            // Gear YS uses the signed gear diameters.
            if (isoBendingCoefficients.FactorYS.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear =
                    isoBendingCoefficients.FactorYS.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear =
                    IsoBendingStressCalculation.CalculateFactorYS(ToothType.Gear, isoDinSwitch,
                        data.Type, gearData.EstimatedParameters, gearData.GearingBorders,
                        gearPitchDiameter, gearTipDiameter,
                        gearRootDiameter, gearData.TypeModelData.OffsetSecondObj,
                        gearData.TypeModelData.GearTeethNumber,
                        data.GearCutterInput.GearCutterTeethNumber,
                        (double) data.GearCutterInput.GearCutterShift, gearAngleTeta);
            // YST is the user value when set. Otherwise CalculateFactorYST takes no arguments, so
            // the default is the same for every member and run.
            if (isoBendingCoefficients.FactorYST.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion =
                    isoBendingCoefficients.FactorYST.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion =
                    IsoBendingStressCalculation.CalculateFactorYST();
            // Gear YST follows the same rule.
            if (isoBendingCoefficients.FactorYST.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear =
                    isoBendingCoefficients.FactorYST.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear =
                    IsoBendingStressCalculation.CalculateFactorYST();
            // YBeta is shared by both members' SigmaF0 and depends on the chevron flag.
            if (isoBendingCoefficients.FactorYBeta.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta =
                    isoBendingCoefficients.FactorYBeta.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta =
                    IsoBendingStressCalculation.CalculateFactorYBeta(gearData.EstimatedParameters,
                        gearData.TypeModelData, hasChevron);
            // Pinion YB from tip and root diameters and ThicknessSRPinion.
            if (isoBendingCoefficients.FactorYB.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Pinion =
                    isoBendingCoefficients.FactorYB.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Pinion =
                    IsoBendingStressCalculation.CalculateFactorYB(data.Type, gearData.EstimatedParameters,
                        gearData.ExternalInternalDiameters.Da1, gearData.ExternalInternalDiameters.Df1,
                        standardOperationalСharacteristicsIso.ThicknessSRPinion);
            // Gear YB uses the signed gear tip and root diameters and ThicknessSRGear.
            if (isoBendingCoefficients.FactorYB.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Gear =
                    isoBendingCoefficients.FactorYB.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Gear =
                    IsoBendingStressCalculation.CalculateFactorYB(data.Type, gearData.EstimatedParameters,
                        gearTipDiameter, gearRootDiameter,
                        standardOperationalСharacteristicsIso.ThicknessSRGear);
            // YDT is shared by both members and uses the accuracy quality grade.
            if (isoBendingCoefficients.FactorYDT.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT =
                    isoBendingCoefficients.FactorYDT.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT =
                    IsoBendingStressCalculation.CalculateFactorYDT(gearData.EstimatedParameters,
                        gearData.GearingBorders, qualityGrade);
            // Reference-level YNT per member from its load cycles. Unlike ZNT it takes no pits
            // setting.
            if (isoBendingCoefficients.FactorYNT.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Pinion =
                    isoBendingCoefficients.FactorYNT.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Pinion =
                    IsoBendingStressCalculation.CalculateFactorYNT(isoDinSwitch, materialsAbbreviation,
                        IsoStrengthTypeLoad.Reference, pinionLoadCycles);
            // Gear YNT at the reference level, using the gear cycles.
            if (isoBendingCoefficients.FactorYNT.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Gear =
                    isoBendingCoefficients.FactorYNT.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Gear =
                    IsoBendingStressCalculation.CalculateFactorYNT(isoDinSwitch, materialsAbbreviation2,
                        IsoStrengthTypeLoad.Reference, gearLoadCycles);
            // Static-level YNT feeds only the static SigmaFG.
            if (isoBendingCoefficients.FactorYNTStatic.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Pinion =
                    isoBendingCoefficients.FactorYNTStatic.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Pinion =
                    IsoBendingStressCalculation.CalculateFactorYNT(isoDinSwitch, materialsAbbreviation,
                        IsoStrengthTypeLoad.Static, pinionLoadCycles);
            // Gear static YNT, using the gear cycles.
            if (isoBendingCoefficients.FactorYNTStatic.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Gear =
                    isoBendingCoefficients.FactorYNTStatic.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic.Gear =
                    IsoBendingStressCalculation.CalculateFactorYNT(isoDinSwitch, materialsAbbreviation2,
                        IsoStrengthTypeLoad.Static, gearLoadCycles);
            // Pinion YDelta has no override. It is computed from material, yield strength,
            // geometry, cutter data and angle, and feeds only YDeltaRelT.
            standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta.Pinion =
                IsoBendingStressCalculation.CalculateFactorYDelta(ToothType.Pinion, isoDinSwitch,
                    materialsAbbreviation, yieldStrength, data.Type, gearData.EstimatedParameters,
                    gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.PinionTeethNumber,
                    data.GearCutterInput.GearCutterTeethNumber, (double) data.GearCutterInput.GearCutterShift,
                    pinionAngleTeta);
            // Gear YDelta, using gear offset, tooth count and angle.
            standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta.Gear =
                IsoBendingStressCalculation.CalculateFactorYDelta(ToothType.Gear, isoDinSwitch,
                    materialsAbbreviation2,
                    yieldStrength2, data.Type, gearData.EstimatedParameters,
                    gearData.TypeModelData.OffsetSecondObj, gearData.TypeModelData.GearTeethNumber,
                    data.GearCutterInput.GearCutterTeethNumber, (double) data.GearCutterInput.GearCutterShift,
                    gearAngleTeta);
            // YDeltaT per member from material and yield strength, with no override.
            standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT.Pinion =
                IsoBendingStressCalculation.CalculateFactorYDeltaT(isoDinSwitch, materialsAbbreviation,
                    yieldStrength);
            // Gear YDeltaT, using the gear material and yield strength.
            standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT.Gear =
                IsoBendingStressCalculation.CalculateFactorYDeltaT(isoDinSwitch, materialsAbbreviation2,
                    yieldStrength2);
            // Reference-level YDeltaRelT combines YDelta, YDeltaT and the final YS. All three must
            // be set before this step.
            if (isoBendingCoefficients.FactorYDeltaRelT.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Pinion =
                    isoBendingCoefficients.FactorYDeltaRelT.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Pinion =
                    IsoBendingStressCalculation.CalculateFactorYDeltaRelT(isoDinSwitch,
                        IsoStrengthTypeLoad.Reference,
                        materialsAbbreviation, yieldStrength,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta
                            .Pinion,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT
                            .Pinion,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion);
            // Gear YDeltaRelT at the reference level, using gear values.
            if (isoBendingCoefficients.FactorYDeltaRelT.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Gear =
                    isoBendingCoefficients.FactorYDeltaRelT.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Gear =
                    IsoBendingStressCalculation.CalculateFactorYDeltaRelT(isoDinSwitch,
                        IsoStrengthTypeLoad.Reference,
                        materialsAbbreviation2, yieldStrength2,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta
                            .Gear,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT
                            .Gear,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear);
            // Static-level YDeltaRelT, with the same inputs at the Static load level. It feeds the
            // static SigmaFG.
            if (isoBendingCoefficients.FactorYDeltaRelTStatic.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic.Pinion =
                    isoBendingCoefficients.FactorYDeltaRelTStatic.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic
                        .Pinion =
                    IsoBendingStressCalculation.CalculateFactorYDeltaRelT(isoDinSwitch,
                        IsoStrengthTypeLoad.Static, materialsAbbreviation, yieldStrength,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta
                            .Pinion,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT
                            .Pinion,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion);
            // Gear static YDeltaRelT, using gear values.
            if (isoBendingCoefficients.FactorYDeltaRelTStatic.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic.Gear =
                    isoBendingCoefficients.FactorYDeltaRelTStatic.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic
                        .Gear =
                    IsoBendingStressCalculation.CalculateFactorYDeltaRelT(isoDinSwitch,
                        IsoStrengthTypeLoad.Static, materialsAbbreviation2, yieldStrength2,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDelta
                            .Gear,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaT
                            .Gear,
                        standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear);
            // Reference-level YRRelT from material and fillet roughness.
            if (isoBendingCoefficients.FactorYRRelT.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Pinion =
                    isoBendingCoefficients.FactorYRRelT.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Pinion =
                    IsoBendingStressCalculation.CalculateFactorYRRelT(isoDinSwitch,
                        IsoStrengthTypeLoad.Reference,
                        materialsAbbreviation, decFilletSurfaceRoughness);
            // Gear YRRelT at the reference level, using the gear fillet roughness.
            if (isoBendingCoefficients.FactorYRRelT.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Gear =
                    isoBendingCoefficients.FactorYRRelT.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Gear =
                    IsoBendingStressCalculation.CalculateFactorYRRelT(isoDinSwitch,
                        IsoStrengthTypeLoad.Reference,
                        materialsAbbreviation2, decFilletSurfaceRoughness2);
            // Static YRRelT is kept in locals without an override. It is used only in the static
            // SigmaFG.
            double pinionYRRelTStatic = IsoBendingStressCalculation.CalculateFactorYRRelT(isoDinSwitch,
                IsoStrengthTypeLoad.Static,
                materialsAbbreviation, decFilletSurfaceRoughness);
            // Gear static YRRelT, kept local the same way.
            double gearYRRelTStatic = IsoBendingStressCalculation.CalculateFactorYRRelT(isoDinSwitch,
                IsoStrengthTypeLoad.Static,
                materialsAbbreviation2, decFilletSurfaceRoughness2);
            // Reference-level YX per member from material and estimated parameters.
            if (isoBendingCoefficients.FactorYX.Pinion.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Pinion =
                    isoBendingCoefficients.FactorYX.Pinion.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Pinion =
                    IsoBendingStressCalculation.CalculateFactorYX(IsoStrengthTypeLoad.Reference,
                        materialsAbbreviation, gearData.EstimatedParameters);
            // Gear YX at the reference level.
            if (isoBendingCoefficients.FactorYX.Gear.UseValue)
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Gear =
                    isoBendingCoefficients.FactorYX.Gear.Value;
            else
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Gear =
                    IsoBendingStressCalculation.CalculateFactorYX(IsoStrengthTypeLoad.Reference,
                        materialsAbbreviation2, gearData.EstimatedParameters);
            IsoBendingStressCalculation.CalculateFactorYX(IsoStrengthTypeLoad.Static,
                materialsAbbreviation, gearData.EstimatedParameters);
            IsoBendingStressCalculation.CalculateFactorYX(IsoStrengthTypeLoad.Static,
                materialsAbbreviation2, gearData.EstimatedParameters);
            // Nominal pinion bending stress from module, Ft, pinion working depth and the final
            // YF, YS, YBeta, YB and YDT.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF0.Pinion =
                IsoBendingStressCalculation.CalculateSigmaF0(isoDinSwitch, gearData.EstimatedParameters.Module,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt,
                    gearData.TypeModelData.WorkPinionDepth,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT);
            // Gear nominal bending stress uses the gear working depth and gear Y factors.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF0.Gear =
                IsoBendingStressCalculation.CalculateSigmaF0(isoDinSwitch, gearData.EstimatedParameters.Module,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.TangentialLoadFt,
                    gearData.TypeModelData.WorkGearDepth,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT);
            // The bending limit stress is computed by the same routine as the contact limit, fed
            // with the bending table rows and bending hardness. SigmaFlim has no user override.
            IsoStressLimCalculation isoStressLimCalculation3 =
                new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParameters3,
                    standardValuesLoader, hasPinionBendTfh, pinionBendTypeHardnessUnit,
                    nominalHardness);
            // Gear bending limit, using the gear bending row and hardness.
            IsoStressLimCalculation isoStressLimCalculation4 =
                new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParameters4,
                    standardValuesLoader, hasGearBendTfh, gearBendTypeHardnessUnit,
                    nominalHardness2);
            // Stores the bending limits. They must be set before SigmaFG and the bending service
            // life cycles.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Pinion =
                isoStressLimCalculation3.SigmaHFlim;
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Gear =
                isoStressLimCalculation4.SigmaHFlim;
            // Actual pinion bending stress scales SigmaF0 by the four bending K factors. KA
            // bending always equals KA contact.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion =
                IsoBendingStressCalculation.CalculateSigmaF(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF0.Pinion,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.BendingF,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.BendingF,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta
                        .BendingF,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa
                        .BendingF);
            // Actual gear bending stress, using the same K factors on the gear SigmaF0.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear =
                IsoBendingStressCalculation.CalculateSigmaF(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF0.Gear,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA.BendingF,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV.BendingF,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta
                        .BendingF,
                    standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa
                        .BendingF);
            // Reference bending limit stress from SigmaFlim and the reference YST, YNT,
            // YDeltaRelT, YRRelT and YX.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Pinion =
                IsoBendingStressCalculation.CalculateSigmaFG(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Pinion);
            // Gear SigmaFG, using the gear factors.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Gear =
                IsoBendingStressCalculation.CalculateSigmaFG(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Gear);
            // The static pinion SigmaFG uses the static YNT, static YDeltaRelT and the local
            // static YRRelT, but the reference YX.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Pinion =
                IsoBendingStressCalculation.CalculateSigmaFG(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic
                        .Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic
                        .Pinion, pinionYRRelTStatic,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Pinion);
            // Gear static SigmaFG, using the same mix of static and reference factors.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Gear =
                IsoBendingStressCalculation.CalculateSigmaFG(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic
                        .Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelTStatic
                        .Gear, gearYRRelTStatic,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Gear);
            // Permissible bending stresses come from SigmaFG and the one bending safety factor.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Pinion =
                IsoBendingStressCalculation.CalculateSigmaFP(bendingStressSafetyFactor,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Pinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Gear =
                IsoBendingStressCalculation.CalculateSigmaFP(bendingStressSafetyFactor,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Gear);
            // Static permissible bending stresses use the static SigmaFG with the same safety
            // factor.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic.Pinion =
                IsoBendingStressCalculation.CalculateSigmaFP(bendingStressSafetyFactor,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic
                        .Pinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic.Gear =
                IsoBendingStressCalculation.CalculateSigmaFP(bendingStressSafetyFactor,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Gear);
            // The limited-life bending stress combines reference and static permissible stresses
            // with the load cycles. Unlike the contact version, it takes no standard switch.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPLimitedLife.Pinion =
                IsoBendingStressCalculation.CalculateSigmaFPLongLife(
                    materialsAbbreviation,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic
                        .Pinion,
                    pinionLoadCycles);
            // Gear limited-life bending stress, using the gear cycles.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPLimitedLife.Gear =
                IsoBendingStressCalculation.CalculateSigmaFPLongLife(
                    materialsAbbreviation2,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFPStatic
                        .Gear,
                    gearLoadCycles);
            // SF compares the actual SigmaF with SigmaFG. The mapper checks it against SFmin.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SF.Pinion =
                IsoBendingStressCalculation.CalculateSF(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Pinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SF.Gear =
                IsoBendingStressCalculation.CalculateSF(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG.Gear);
            // The static SF uses the same actual SigmaF against the static SigmaFG.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SFStatic.Pinion =
                IsoBendingStressCalculation.CalculateSF(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic
                        .Pinion);
            standardOperationalСharacteristicsIso.IsoBendingStressData.SFStatic.Gear =
                IsoBendingStressCalculation.CalculateSF(
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear,
                    standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Gear);
            // SFmin is the input bending safety factor. It is the lower limit for SF and SFStatic
            // of both members.
            standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin = bendingStressSafetyFactor;
            // Reachable bending cycles from SFmin, stresses, the static SigmaFG, life factors
            // other than YNT, and the planned cycles.
            double pinionBendingCycles = IsoBendingStressCalculation.ServiceLifeCycles(isoDinSwitch, materialsAbbreviation,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT
                    .Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Pinion,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Pinion,
                pinionLoadCycles);
            // Bending service life is cycles divided by 60 × pinion speed, rounded down. For
            // example, 1,740,000,000 / 87,000 gives 20000.
            standardOperationalСharacteristicsIso.IsoBendingStressData.ServiceLife.Pinion =
                Math.Floor(pinionBendingCycles / (60.0 * pinionSpeed));
            // Gear bending cycles, using the gear stresses and factors.
            double gearBendingCycles = IsoBendingStressCalculation.ServiceLifeCycles(isoDinSwitch, materialsAbbreviation2,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDeltaRelT
                    .Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT.Gear,
                standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX.Gear,
                gearLoadCycles);
            // Gear bending service life uses the gear speed.
            standardOperationalСharacteristicsIso.IsoBendingStressData.ServiceLife.Gear =
                Math.Floor(gearBendingCycles / (60.0 * gearSpeed));
            // The required bending service life is the same loadStepNumber as on the contact side.
            standardOperationalСharacteristicsIso.IsoBendingStressData.DefineServiceLife = loadStepNumber;

            // Mapping and range checks happen in one place, so the result is only returned after
            // its validity flag is settled.
            return MapToIsoOperationalAnalysisData(standardOperationalСharacteristicsIso);
        }

        /// <summary>
        /// Copies the working instance into the output type and pairs each checked value with its
        /// limit: stresses get an UpperLimit with LessOrEqual, and SH/SF values and service lives
        /// get a LowerLimit with GreaterOrEqual. It is public and static, so it can map any filled
        /// instance.
        /// </summary>
        public static IsoOperationalAnalysisData MapToIsoOperationalAnalysisData(
            StandardOperationalСharacteristicsIso standardOperationalСharacteristicsIso)
        {
            // The nested ContactStressParameter and BendingStressParameter blocks have no new, so
            // they set members on objects that IsoOperationalAnalysisData already holds after
            // construction. If those were null, this initializer would throw. Pair-valued members
            // such as FactorZL are assigned as they stand, not rebuilt.
            IsoOperationalAnalysisData isoOperationalAnalysisData = new IsoOperationalAnalysisData
            {
                RotationalSpeedPinion = standardOperationalСharacteristicsIso.IsoDynamicParametersData.RotationalSpeedPinion,
                RotationalSpeedWheel = standardOperationalСharacteristicsIso.IsoDynamicParametersData.RotationalSpeedWheel,
                TorquePinion = standardOperationalСharacteristicsIso.IsoDynamicParametersData.TorquePinion,
                TorqueWheel = standardOperationalСharacteristicsIso.IsoDynamicParametersData.TorqueWheel,
                RelativeLoadOffsetPinion = standardOperationalСharacteristicsIso.IsoDynamicParametersData.RelativeLoadOffsetPinion,
                RelativeLoadOffsetWheel = standardOperationalСharacteristicsIso.IsoDynamicParametersData.RelativeLoadOffsetWheel,
                AxialLoadFa = standardOperationalСharacteristicsIso.IsoDynamicParametersData.AxialLoadFa,
                RadialLoadFr = standardOperationalСharacteristicsIso.IsoDynamicParametersData.RadialLoadFr,
                FactorKAContact = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA
                    .ContactH,
                FactorKAlfaContact = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKAlfa
                    .ContactH,
                FactorKBetaContact = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKBeta
                    .ContactH,
                FactorKVContact = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV
                    .ContactH,
                FactorZBeta = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBeta,
                FactorZBPinion = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZBPinion,
                FactorZDGear = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZDGear,
                FactorZE = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZE,
                PoissonRatio = standardOperationalСharacteristicsIso.IsoContactStressData.PoissonRatio,
                ElasticityModulus = standardOperationalСharacteristicsIso.IsoContactStressData.ElasticityModulus,
                FactorZEpsilon = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZEpsilon,
                FactorZH = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZH,
                FactorZL = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZL,
                FactorZNT = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZNT,
                FactorZNTStatic = standardOperationalСharacteristicsIso.IsoContactStressData
                    .FactorZNTStatic,
                FactorZR = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZR,
                FactorZv = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZv,
                FactorZW = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZW,
                FactorZWStatic = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZWStatic,
                FactorZX = standardOperationalСharacteristicsIso.IsoContactStressData.FactorZX,
                SigmaHlim = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHlim,
                SigmaHG = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHG,
                SigmaHGStatic = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHGStatic,
                ToothFlanksContactHardness = standardOperationalСharacteristicsIso.IsoContactStressData
                    .ToothFlanksContactHardness,
                ToothFlanksContactHardnessUnitPinion = standardOperationalСharacteristicsIso
                    .IsoContactStressData.ToothFlanksContactHardnessUnitPinion,
                ToothFlanksContactHardnessUnitGear = standardOperationalСharacteristicsIso
                    .IsoContactStressData.ToothFlanksContactHardnessUnitGear,
                ContactStressParameter =
                {
                    SigmaH =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Pinion,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHP.Gear,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                    },
                    SigmaHforSt =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic
                                .Pinion,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaHPStatic
                                .Gear,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                    },
                    SigmaHforLimitedLife =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Pinion,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData
                                .SigmaHPLimitedLife.Pinion,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SigmaH.Gear,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoContactStressData
                                .SigmaHPLimitedLife.Gear,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                    },
                    SH =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SH.Pinion,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SHmin,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SH
                                .Gear,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SHmin,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                    },
                    SHStatic =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SHStatic
                                .Pinion,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SHmin,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.SHStatic
                                .Gear,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData.SHmin,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                    },
                    ContactServiceLife =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.ServiceLife
                                .Pinion,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData
                                .DefineServiceLife,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoContactStressData.ServiceLife
                                .Gear,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoContactStressData
                                .DefineServiceLife,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                    },
                },
                FactorKABending = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKA
                    .BendingF,
                FactorKAlfaBending = standardOperationalСharacteristicsIso.IsoDynamicParametersData
                    .FactorKAlfa.BendingF,
                FactorKBetaBending = standardOperationalСharacteristicsIso.IsoDynamicParametersData
                    .FactorKBeta.BendingF,
                FactorKVBending = standardOperationalСharacteristicsIso.IsoDynamicParametersData.FactorKV
                    .BendingF,
                FactorYB = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYB,
                FactorYBeta = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYBeta,
                FactorYDeltaRelT = standardOperationalСharacteristicsIso.IsoBendingStressData
                    .FactorYDeltaRelT,
                FactorYDeltaRelTStatic = standardOperationalСharacteristicsIso.IsoBendingStressData
                    .FactorYDeltaRelTStatic,
                FactorYDT = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYDT,
                FactorYEpsilon = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYEpsilon,
                FactorYF = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYF,
                FactorYNT = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNT,
                FactorYNTStatic = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYNTStatic,
                FactorYRRelT = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYRRelT,
                FactorYS = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYS,
                FactorYST = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYST,
                FactorYX = standardOperationalСharacteristicsIso.IsoBendingStressData.FactorYX,
                SigmaFlim = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFlim,
                SigmaFG = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFG,
                SigmaFGStatic = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFGStatic,
                ToothFlanksBendingHardness = standardOperationalСharacteristicsIso.IsoBendingStressData
                    .ToothFlanksBendingHardness,
                ToothFlanksBendingHardnessUnitPinion = standardOperationalСharacteristicsIso
                    .IsoBendingStressData.ToothFlanksBendingHardnessUnitPinion,
                ToothFlanksBendingHardnessUnitGear = standardOperationalСharacteristicsIso
                    .IsoBendingStressData.ToothFlanksBendingHardnessUnitGear,
                BendingStressParameter =
                {
                    SigmaF =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF
                                .Pinion,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP
                                .Pinion,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF.Gear,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaFP.Gear,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                    },
                    SigmaFforSt =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF
                                .Pinion,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData
                                .SigmaFPStatic.Pinion,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF
                                .Gear,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData
                                .SigmaFPStatic.Gear,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                    },
                    SigmaFforLimitedLife =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF
                                .Pinion,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData
                                .SigmaFPLimitedLife.Pinion,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SigmaF
                                .Gear,
                            UpperLimit = standardOperationalСharacteristicsIso.IsoBendingStressData
                                .SigmaFPLimitedLife.Gear,
                            LimitCondition = LimitCondition.LessOrEqual,
                        },
                    },
                    SF =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SF.Pinion,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SF.Gear,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                    },
                    SFStatic =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SFStatic
                                .Pinion,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.SFStatic.Gear,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData.SFmin,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                    },
                    BendingServiceLife =
                    {
                        Pinion = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData
                                .ServiceLife.Pinion,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData
                                .DefineServiceLife,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                        Gear = new StandardizedParameter()
                        {
                            Value = standardOperationalСharacteristicsIso.IsoBendingStressData.ServiceLife
                                .Gear,
                            LowerLimit = standardOperationalСharacteristicsIso.IsoBendingStressData
                                .DefineServiceLife,
                            LimitCondition = LimitCondition.GreaterOrEqual,
                        },
                    },
                },
            };
            // Tests all 24 limit checks: 12 contact and 12 bending, each for pinion and gear. A
            // single failed IsIsInRange call marks the whole result invalid.
            if (!isoOperationalAnalysisData.ContactStressParameter.SigmaH.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.SigmaH.Gear.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.SigmaHforSt.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.SigmaHforSt.Gear.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.SigmaHforLimitedLife.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.SigmaHforLimitedLife.Gear.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.SH.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.SH.Gear.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.SHStatic.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.SHStatic.Gear.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.ContactServiceLife.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.ContactStressParameter.ContactServiceLife.Gear.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SigmaF.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SigmaF.Gear.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SigmaFforSt.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SigmaFforSt.Gear.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SigmaFforLimitedLife.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SigmaFforLimitedLife.Gear.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SF.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SF.Gear.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SFStatic.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.SFStatic.Gear.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.BendingServiceLife.Pinion.IsInRange() ||
                !isoOperationalAnalysisData.BendingStressParameter.BendingServiceLife.Gear.IsInRange())
            {
                // Only false is ever written here. When every check passes, AreResultsValid keeps
                // the value it was given when IsoOperationalAnalysisData was constructed.
                isoOperationalAnalysisData.AreResultsValid = false;
            }

            // The returned object carries both the raw factors and the limit pairs, so callers can
            // show which individual check failed.
            return isoOperationalAnalysisData;
        }
    }
}
