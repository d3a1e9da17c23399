/*
 * Builds the parameter table for a bevel gear pair drawing. FillTable reads geometry from the gear
 * data, inputs from the gear pair, and the precomputed standard and accuracy results, then appends
 * rows in one fixed order through the base-class AddRow, AddChosenParameterRow,
 * AddDefaultUserControlParameter and AddReferenceParameter. Visibility is decided row by row from
 * the calculation standard (GOST, ISO 23509 or DIN 3971) and the tooth form held in
 * BevelTypeModelData. The static InitializeSettings fills the two settings lists that FillTable
 * later walks. The static deviation helpers turn backlash values into nominal-plus-limits objects
 * for the chord rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Table for bevel pairs. Everything it shows comes from the four objects handed to the
    /// constructor, so the table reflects whatever state those objects hold when FillTable runs.
    /// </summary>
    class BevelGostDrawingTable : GearingDrawingTable
    {
        /// <summary>
        /// Holds the geometric results per standard and tooth form, plus the type selection that
        /// drives every visibility test in FillTable.
        /// </summary>
        protected readonly BevelGearData _gearData;
        /// <summary>
        /// Gives access to the user inputs: accuracy grades and the standardized basic rack values
        /// checked for the source contour row.
        /// </summary>
        protected readonly BevelGearPair _bevelGear;
        /// <summary>
        /// Holds the chord and height results used by the chosen-parameter rows and as nominals in
        /// the deviation helpers.
        /// </summary>
        protected readonly BevelStandardParameters _standardParametersResult;
        /// <summary>
        /// Holds the accuracy values shown as user-control rows and the backlash values the
        /// deviation helpers turn into limits.
        /// </summary>
        protected readonly BevelStandardAccuracyParameters _gostAccuracyResult;

        /// <summary>
        /// Only stores references; no values are read until FillTable, so later changes to these
        /// objects still show up in the table.
        /// </summary>
        public BevelGostDrawingTable(BevelGearData gearData, BevelGearPair bevelGear, BevelStandardParameters standardParametersResult, BevelStandardAccuracyParameters gostAccuracyResult, ProductStructureSettings settings)
            : base(settings)
        {
            _gearData = gearData;
            _bevelGear = bevelGear;
            _standardParametersResult = standardParametersResult;
            _gostAccuracyResult = gostAccuracyResult;
        }

        /// <summary>
        /// Row order here is the order of the table. Conditional rows are still added with a
        /// visibility flag rather than skipped, so every call produces the same row set and only
        /// the shown subset changes.
        /// </summary>
        public override void FillTable()
        {
            // Short aliases used by the long conditions below: geometry results, type selection,
            // accuracy input and standardized input.
            var gst = _gearData.BevelStandardGeometricalParameters;
            var bt = _gearData.BevelTypeModelData;
            var ai = _bevelGear.Parameters.AccuracyInput;
            var sti = _bevelGear.Parameters.StandardizedInput;

            // Local copies of the readonly fields; they point to the same objects, so nothing is
            // snapshotted.
            var standardParametersResult = _standardParametersResult;
            var gostAccuracyResult = _gostAccuracyResult;

            // The gear ring row is added hidden in every case.
            AddRow(PsTableParameter.GearRing, Resources.IDS_PsTableParameter_GearRing_A, false);

            // One flag is reused for each conditional row, so it is reset to false before each
            // test; skipping a reset would carry the previous row's visibility over.
            bool visible = false;

            // Конус - Прямой - ГОСТ
            // Конус - Прямой - ИСО
            // Конус - Прямой - DIN
            if ((bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Straight) || (bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Straight) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Straight))
                visible = true;

            // Outer transverse module is shown only for straight teeth under any of the three
            // standards, with separate pinion and wheel values.
            AddRow(BevelPsTableParameter.OuterTransverseModule, gst.Module.OuterTransverseModule.Pinion, gst.Module.OuterTransverseModule.Wheel, visible);

            // Конус - Косой - ИСО
            // Конус - Косой - DIN
            visible = false;

            // Oblique teeth exist only under ISO and DIN here. GOST has no oblique branch, so a
            // GOST pair never shows the outer normal module.
            if ((bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Oblique) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Schraeg))
                visible = true;

            // One pair-level value rather than pinion and wheel, unlike the transverse module
            // above.
            AddRow(BevelPsTableParameter.OuterNormalModule, gst.Module.OuterNormalModule, visible);

            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ГОСТ
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ИСО
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - DIN
            visible = false;

            // Spiral or circular-arc teeth: GOST Circle, ISO Spiral and DIN Bogen are treated as
            // the same case.
            if ((bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Circle) || (bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Spiral) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Bogen))
                visible = true;

            // Mean normal module, shown for the spiral case only; the same value reappears at the
            // additional-module row further down for oblique teeth.
            AddRow(BevelPsTableParameter.MeanNormalModule, gst.Module.MeanNormalModule, visible);

            // Teeth numbers are shown for every standard and tooth form.
            AddRow(BevelPsTableParameter.TeethNumber, gst.TeethNumber.Pinion, gst.TeethNumber.Wheel, true);

            // ТИП ЗУБА
            visible = false;
            // Stays empty, and the row hidden, when the type matches none of the three groups
            // below. Each standard has a single form type, so at most one branch can match.
            string toothFormTypeValue = "";
            // Конус - Прямой - ГОСТ
            // Конус - Прямой - ИСО
            // Конус - Прямой - DIN
            if ((bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Straight) || (bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Straight) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Straight))
            {
                visible = true;
                // Straight teeth give the straight label.
                toothFormTypeValue = Resources.IDS_BevelPsTableParameter_ToothFormTypeStraight;
            }

            // Конус - Косой - ИСО
            // Конус - Косой - DIN
            if ((bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Oblique) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Schraeg))
            {
                visible = true;
                // Oblique teeth use the tangent label.
                toothFormTypeValue = Resources.IDS_BevelPsTableParameter_ToothFormTypeTangent;
            }

            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ГОСТ
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ИСО
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - DIN
            if ((bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Circle) || (bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Spiral) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Bogen))
            {
                visible = true;
                // Spiral and circular-arc teeth share the circle label.
                toothFormTypeValue = Resources.IDS_BevelPsTableParameter_ToothFormTypeCircle;
            }

            // Single pair-level cell holding the label chosen above.
            AddRow(BevelPsTableParameter.ToothFormType, toothFormTypeValue, visible);

            // ПРОФИЛЬ ИСХОДНОГО КОНТУРА
            visible = false;
            // Конус - Круговой зуб - ГОСТ
            if (bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Circle)
                visible = true;
            // The row carries an empty value and becomes visible only for GOST circular teeth.
            AddRow(BevelPsTableParameter.ToothFormStandard, "", visible);

            visible = false;
            // Конус - Косой - ИСО
            // Конус - Косой - DIN
            if ((bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Oblique) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Schraeg))
                visible = true;

            // The outer spiral angle appears only for oblique teeth, while the mean spiral angle
            // below appears only for spiral teeth.
            AddRow(BevelPsTableParameter.OuterSpiralAngle, gst.AnglesInDg.OuterSpiralAngle.Pinion, gst.AnglesInDg.OuterSpiralAngle.Wheel, visible);

            visible = false;
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ГОСТ
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ИСО
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - DIN
            if ((bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Circle) || (bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Spiral) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Bogen))
                visible = true;

            // Pinion and wheel angles come from the values in degrees.
            AddRow(BevelPsTableParameter.MeanSpiralAngle, gst.AnglesInDg.MeanSpiralAngle.Pinion, gst.AnglesInDg.MeanSpiralAngle.Wheel, visible);

            visible = false;
            // Left or Right picks the label. Any other AngleType leaves the row visible but empty
            // whenever the tooth form group matches.
            string toothAngleDirectionValue = "";
            // Конус - Косой - ИСО
            // Конус - Косой - DIN
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ГОСТ
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ИСО
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - DIN
            if ((bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Oblique) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Schraeg) || (bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Circle) || (bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Spiral) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Bogen))
            {
                // Direction applies to every non-straight form across the three standards.
                visible = true;
                if (bt.AngleType == AngleType.Left)
                    toothAngleDirectionValue = Resources.IDS_BevelPsTableParameter_ToothAngleDirectionLeft;

                if (bt.AngleType == AngleType.Right)
                    toothAngleDirectionValue = Resources.IDS_BevelPsTableParameter_ToothAngleDirectionRight;
            }
            AddRow(BevelPsTableParameter.ToothAngleDirection, toothAngleDirectionValue, visible);

            // Конус - Прямой - ГОСТ
            // Конус - Прямой - ИСО
            // Конус - Прямой - DIN
            // Конус - Круговой зуб - ГОСТ
            string sourceContourStandardValue = "";
            // The assignments run in sequence with no else. GOST picks by form and has no label
            // for other forms; ISO and DIN get one label regardless of tooth form.
            if (bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Straight)
                sourceContourStandardValue = Resources.IDS_BevelPsTableParameter_SourceContourStandardGostStraight;
            if (bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Circle)
                sourceContourStandardValue = Resources.IDS_BevelPsTableParameter_SourceContourStandardGostCircle;
            if (bt.StadardType == CalcStandard.ISO23509)
                sourceContourStandardValue = Resources.IDS_BevelPsTableParameter_SourceContourStandardIso;
            if (bt.StadardType == CalcStandard.Din3971)
                sourceContourStandardValue = Resources.IDS_BevelPsTableParameter_SourceContourStandardDin;

            // The standard row is shown only for GOST when the fillet type is Gost and the
            // addendum, radial gap and pressure angle equal 1, 0.2 and 20. double.Epsilon is the
            // smallest positive double, so these tests demand exact equality: 0.2000000001 hides
            // the row. ISO and DIN never show it.
            bool sourceContourStandardVisible = false;
            if (bt.StadardType == CalcStandard.Gost19624_74_19326_73 && sti.Gost.FilletRadiusCoefficientType == FilletRadiusCoefficientType.Gost && Math.Abs(sti.Gost.HaCoefficient - 1) < double.Epsilon && Math.Abs(sti.Gost.RadialGapCoefficient - 0.2) < double.Epsilon && Math.Abs(sti.PressureAngle - 20) < double.Epsilon)
                sourceContourStandardVisible = true;
            AddRow(BevelPsTableParameter.SourceContourStandard, sourceContourStandardValue, sourceContourStandardVisible);

            // This row and the three coefficient rows after it use the inverse flag. Either the
            // standard name stands in for the contour, or the individual values are listed, never
            // both.
            AddRow(BevelPsTableParameter.MeanNormalPressureAngle, gst.AnglesInDg.MeanNormalPressureAngle, !sourceContourStandardVisible);
            // The GOST basic rack value is the default. ISO and DIN overwrite it with the addendum
            // factor from the depth results.
            double haCoef = gst.GostBasicRack.HaCoefficient;
            if (bt.StadardType == CalcStandard.ISO23509 || bt.StadardType == CalcStandard.Din3971)
                haCoef = gst.Depth.AddendumFactor;
            AddRow(BevelPsTableParameter.HaCoefficient, haCoef, !sourceContourStandardVisible);
            // The fillet radius coefficient has pinion and wheel values. For ISO and DIN both come
            // from the per-gear output parameters instead of the GOST rack.
            double filletRadiusCoefValuePinion = gst.GostBasicRack.FilletRadiusCoefficient.Pinion;
            double filletRadiusCoefValueWheel = gst.GostBasicRack.FilletRadiusCoefficient.Wheel;
            if (bt.StadardType == CalcStandard.ISO23509 || bt.StadardType == CalcStandard.Din3971)
            {
                filletRadiusCoefValuePinion = _gearData.BevelOutParameters.Pinion.FilletRadiusCoefficient;
                filletRadiusCoefValueWheel = _gearData.BevelOutParameters.Wheel.FilletRadiusCoefficient;
            }
            AddRow(BevelPsTableParameter.FilletRadiusCoefficient, filletRadiusCoefValuePinion, filletRadiusCoefValueWheel, !sourceContourStandardVisible);
            // Same pattern for the radial gap: the GOST rack value, or the clearance factor under
            // ISO and DIN.
            double gostRadialGapCoef = gst.GostBasicRack.RadialGapCoefficient;

            if (bt.StadardType == CalcStandard.ISO23509 || bt.StadardType == CalcStandard.Din3971)
                gostRadialGapCoef = gst.Depth.ClearanceFactor;
            AddRow(BevelPsTableParameter.RadialGapCoefficient, gostRadialGapCoef, !sourceContourStandardVisible);
            // Profile shift is always shown, per gear.
            AddRow(BevelPsTableParameter.ProfileShiftCoefficient, gst.Thickness.ProfileShiftCoefficient.Pinion, gst.Thickness.ProfileShiftCoefficient.Wheel, true);

            // The GOST special parameters are the default. ISO and DIN each replace both gears
            // with their own thickness coefficient, so the shown value always matches the active
            // standard.
            double thickCorCoefPinion = gst.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Pinion;
            double thickCorCoefWheel = gst.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Wheel;

            if (bt.StadardType == CalcStandard.ISO23509)
            {
                thickCorCoefPinion = gst.Thickness.ThicknessModificationCoefficientIso.Pinion;
                thickCorCoefWheel = gst.Thickness.ThicknessModificationCoefficientIso.Wheel;
            }

            if (bt.StadardType == CalcStandard.Din3971)
            {
                thickCorCoefPinion = gst.Thickness.ThicknessCorrectionCoefDin.Pinion;
                thickCorCoefWheel = gst.Thickness.ThicknessCorrectionCoefDin.Wheel;
            }

            // The thickness correction row is always visible.
            AddRow(BevelPsTableParameter.ThicknessCorrectionCoef, thickCorCoefPinion, thickCorCoefWheel, true);

            AddRow(BevelPsTableParameter.PitchAngle, gst.AnglesInDg.PitchAngle.Pinion, gst.AnglesInDg.PitchAngle.Wheel, true);

            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ГОСТ
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ИСО
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - DIN
            visible = false;
            // Zero remains when the tooth form is not spiral, and the row is then hidden.
            double cutterHeadDiameterValue = 0;
            if ((bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Circle) || (bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Spiral) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Bogen))
            {
                // GOST stores the cutter head diameter directly.
                cutterHeadDiameterValue = gst.ToolGost.GostCutterHeadDiameter;

                if (bt.StadardType == CalcStandard.ISO23509)
                    cutterHeadDiameterValue = gst.ToolIso.CutterRadius * 2;

                if (bt.StadardType == CalcStandard.Din3971)
                    cutterHeadDiameterValue = gst.ToolDin.CutterHeadDiameter;

                visible = true;
            }
            AddRow(BevelPsTableParameter.CutterHeadDiameter, cutterHeadDiameterValue, visible);

            // Each cell joins the common accuracy grade text with that gear's backlash type, e.g.
            // grade 7 followed by the pinion's type. The row is hidden when different accuracy
            // grades are selected.
            AddRow(BevelPsTableParameter.AccuracyGradeAndBacklashAccuracyType, ai.AccuracyGostInput.CommonAccuracyGrade.ToString() + ai.AccuracyGostInput.BacklashAccuracyTypePinion, ai.AccuracyGostInput.CommonAccuracyGrade.ToString() + ai.AccuracyGostInput.BacklashAccuracyTypeWheel, !ai.AccuracyGostInput.DifferentAccuracyGrade);

            // The three deviation objects must exist before the chosen rows that take them. The
            // height rows take none.
            var mean = MeanDeviations(standardParametersResult, gostAccuracyResult);
            var outerContourDeviations = OuterDeviations(standardParametersResult, gostAccuracyResult);
            var measured = MeasuredDeviations(standardParametersResult, gostAccuracyResult);

            // The six chosen rows come in the order GetContourChosenParameters yields them. Each
            // thickness row is paired with its deviation object.
            AddChosenParameterRow(BevelPsTableParameter.PitchChordThicknessInMeasureSection, standardParametersResult.PitchChordThicknessInMeasureSection.Pinion, standardParametersResult.PitchChordThicknessInMeasureSection.Wheel, measured);
            AddChosenParameterRow(BevelPsTableParameter.HeightToPitchChordInMeasureSection, standardParametersResult.HeightToPitchChordInMeasureSection.Pinion, standardParametersResult.HeightToPitchChordInMeasureSection.Wheel);
            AddChosenParameterRow(BevelPsTableParameter.OuterConstantChord, standardParametersResult.OuterConstantChord.Pinion, standardParametersResult.OuterConstantChord.Wheel, outerContourDeviations);
            AddChosenParameterRow(BevelPsTableParameter.HeightToOuterConstantChord, standardParametersResult.HeightToOuterConstantChord.Pinion, standardParametersResult.HeightToOuterConstantChord.Wheel);
            AddChosenParameterRow(BevelPsTableParameter.MeanConstantChord, standardParametersResult.MeanConstantChord.Pinion, standardParametersResult.MeanConstantChord.Wheel, mean);
            AddChosenParameterRow(BevelPsTableParameter.HeightToMeanConstantChord, standardParametersResult.HeightToMeanConstantChord.Pinion, standardParametersResult.HeightToMeanConstantChord.Wheel);


            // From here, each accuracy result becomes a default user-control row, in the same
            // order as the list built in InitializeSettings. Single-value entries are pair-level;
            // the others pass pinion and wheel.
            AddDefaultUserControlParameter(BevelPsTableParameter.FDashi0Param, gostAccuracyResult.Kinematics.FDashi0Param.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.FDashiParam, gostAccuracyResult.Kinematics.FDashiParam.Pinion.Value, gostAccuracyResult.Kinematics.FDashiParam.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.FrParam, gostAccuracyResult.Kinematics.FrParam.Pinion.Value, gostAccuracyResult.Kinematics.FrParam.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.FcParam, gostAccuracyResult.Kinematics.FcParam.Pinion.Value, gostAccuracyResult.Kinematics.FcParam.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.FDoubleDashiSumm0Param, gostAccuracyResult.Kinematics.FDoubleDashiSumm0Param.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.FupsilonjParam, gostAccuracyResult.Kinematics.FupsilonjParam.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.FpkParam, gostAccuracyResult.Kinematics.FpkParam.Pinion.Value, gostAccuracyResult.Kinematics.FpkParam.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.FpParam, gostAccuracyResult.Kinematics.FpParam.Pinion.Value, gostAccuracyResult.Kinematics.FpParam.Wheel.Value);

            // The smoothness group, read from SmoothOperation.
            AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fptParam, gostAccuracyResult.SmoothOperation.fptParam.Pinion.Value, gostAccuracyResult.SmoothOperation.fptParam.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fDoubleDashiSumm0Param, gostAccuracyResult.SmoothOperation.fDoubleDashiSumm0Param.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fcParam, gostAccuracyResult.SmoothOperation.fcParam.Pinion.Value, gostAccuracyResult.SmoothOperation.fcParam.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fAMParam, gostAccuracyResult.SmoothOperation.fAMParam.Pinion.Value, gostAccuracyResult.SmoothOperation.fAMParam.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fzz0Param, gostAccuracyResult.SmoothOperation.fzz0Param.Pinion.Value, gostAccuracyResult.SmoothOperation.fzz0Param.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fzkParam, gostAccuracyResult.SmoothOperation.fzkParam.Pinion.Value, gostAccuracyResult.SmoothOperation.fzkParam.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Smooth_fzk0Param, gostAccuracyResult.SmoothOperation.fzk0Param.Value);

            // The contact group: one value and the two minimum contact dimensions.
            AddDefaultUserControlParameter(BevelPsTableParameter.Contact_faParam, gostAccuracyResult.Contact.faParam.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Contact_MinContactDimensionByToothLength, gostAccuracyResult.Contact.MinContactDimensionByToothLength.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Contact_MinContactDimensionByToothDepth, gostAccuracyResult.Contact.MinContactDimensionByToothDepth.Value);

            // The backlash group. Escs and TH are the same values MeanDeviations uses for the mean
            // constant chord limits.
            AddDefaultUserControlParameter(BevelPsTableParameter.Backlash_jnminParam, gostAccuracyResult.Backlash.jnminParam.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Backlash_Esumm, gostAccuracyResult.Backlash.Esumm.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Backlash_Escs, gostAccuracyResult.Backlash.Escs.Pinion.Value, gostAccuracyResult.Backlash.Escs.Wheel.Value);

            AddDefaultUserControlParameter(BevelPsTableParameter.Backlash_TH, gostAccuracyResult.Backlash.TH.Pinion.Value, gostAccuracyResult.Backlash.TH.Wheel.Value);

            // Adds one reference row for each entry in the settings' user-control list, after all
            // default rows have been added.
            foreach (var par in Settings.UserControlParameters)
                AddReferenceParameter(par);

            // Shaft angle is a single pair value and always visible.
            AddRow(BevelPsTableParameter.ShaftAngle, gst.AnglesInDg.ShaftAngle, true);

            // The additional-module rows below swap the earlier pattern. Straight teeth get the
            // mean transverse module, oblique the mean normal module, and spiral the outer
            // transverse module.
            visible = false;

            // Конус - Прямой - ГОСТ
            // Конус - Прямой - ИСО
            // Конус - Прямой - DIN
            if ((bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Straight) || (bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Straight) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Straight))
                visible = true;

            // Visible only for straight teeth.
            AddRow(BevelPsTableParameter.MeanTransverseModuleAdd, gst.Module.MeanTransverseModule.Pinion, gst.Module.MeanTransverseModule.Wheel, visible);

            visible = false;
            // Конус - Косой - ИСО
            // Конус - Косой - DIN
            if ((bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Oblique) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Schraeg))
                visible = true;

            // Visible only for oblique teeth; reuses the pair-level mean normal module.
            AddRow(BevelPsTableParameter.MeanNormalModuleAdd, gst.Module.MeanNormalModule, visible);

            visible = false;
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ГОСТ
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - ИСО
            // Конус - СПИРАЛЬНЫЙ - дуги окружности - DIN
            if ((bt.StadardType == CalcStandard.Gost19624_74_19326_73 && bt.FormTypeGost == BevelToothFormTypeGost.Circle) || (bt.StadardType == CalcStandard.ISO23509 && bt.FormType == BevelToothFormType.Spiral) || (bt.StadardType == CalcStandard.Din3971 && bt.FormTypeDin == BevelToothFormTypeDin.Bogen))
                visible = true;

            // Reuses the outer transverse values from the first module row, shown here for spiral
            // teeth.
            AddRow(BevelPsTableParameter.OuterTransverseModuleAdd, gst.Module.OuterTransverseModule.Pinion, gst.Module.OuterTransverseModule.Wheel, visible);

            // Cone distances, mean pitch diameter, root angle and whole depth are shown for every
            // type.
            AddRow(BevelPsTableParameter.OuterPitchConeDistance, gst.ConeDistance.OuterPitchConeDistance.Pinion, gst.ConeDistance.OuterPitchConeDistance.Wheel, true);

            AddRow(BevelPsTableParameter.MeanPitchConeDistance, gst.ConeDistance.MeanPitchConeDistance.Pinion, gst.ConeDistance.MeanPitchConeDistance.Wheel, true);

            AddRow(BevelPsTableParameter.MeanPitchDiameter, gst.Diameters.MeanPitchDiameter.Pinion, gst.Diameters.MeanPitchDiameter.Wheel, true);

            AddRow(BevelPsTableParameter.RootAngle, gst.AnglesInDg.RootAngle.Pinion, gst.AnglesInDg.RootAngle.Wheel, true);

            AddRow(BevelPsTableParameter.OuterWholeDepth, gst.Depth.OuterWholeDepth.Pinion, gst.Depth.OuterWholeDepth.Wheel, true);

            // These five are default user-control rows, matching the additional list created in
            // InitializeSettings.
            AddDefaultUserControlParameter(BevelPsTableParameter.OuterAddendum, gst.Depth.OuterAddendum.Pinion, gst.Depth.OuterAddendum.Wheel);

            AddDefaultUserControlParameter(BevelPsTableParameter.OuterTransverseCircularThickness, gst.Thickness.OuterTransverseCircularThickness.Pinion, gst.Thickness.OuterTransverseCircularThickness.Wheel);

            AddDefaultUserControlParameter(BevelPsTableParameter.OuterNormalCircularToothThickness, gst.Thickness.OuterNormalCircularToothThickness.Pinion, gst.Thickness.OuterNormalCircularToothThickness.Wheel);

            AddDefaultUserControlParameter(BevelPsTableParameter.MeanTransverseCircularThickness, gst.Thickness.MeanTransverseCircularThickness.Pinion, gst.Thickness.MeanTransverseCircularThickness.Wheel);

            AddDefaultUserControlParameter(BevelPsTableParameter.MeanNormalCircularToothThickness, gst.Thickness.MeanNormalCircularToothThickness.Pinion, gst.Thickness.MeanNormalCircularToothThickness.Wheel);

            // The title row has an empty value and is always visible.
            AddRow(BevelPsTableParameter.PairDrawingTitle, "", true);

            // Reference rows for the additional list come last, after every other row has been
            // added.
            foreach (var par in Settings.AdditionalParameters)
                AddReferenceParameter(par);


        }

        /// <summary>
        /// Lazily yields the six contour rows in the same order FillTable adds them with
        /// AddChosenParameterRow. Adding or reordering one requires the same change in both places.
        /// </summary>
        public static IEnumerable<PsTableParameter> GetContourChosenParameters()
        {
            yield return BevelPsTableParameter.PitchChordThicknessInMeasureSection;
            yield return BevelPsTableParameter.HeightToPitchChordInMeasureSection;
            yield return BevelPsTableParameter.OuterConstantChord;
            yield return BevelPsTableParameter.HeightToOuterConstantChord;
            yield return BevelPsTableParameter.MeanConstantChord;
            yield return BevelPsTableParameter.HeightToMeanConstantChord;
        }

        /// <summary>
        /// Replaces both lists on the given settings with fresh ones, discarding earlier contents.
        /// Each entry is wrapped in a PsTableDefaultParameter, and FillTable later iterates the
        /// results.
        /// </summary>
        public static void InitializeSettings(ProductStructureSettings settings)
        {
            // Same members and order as the user-control rows added in FillTable.
            settings.UserControlParameters = new List<PsTableParameter>()
            {
                BevelPsTableParameter.FDashi0Param,
                BevelPsTableParameter.FDashiParam,
                BevelPsTableParameter.FrParam,
                BevelPsTableParameter.FcParam,
                BevelPsTableParameter.FDoubleDashiSumm0Param,
                BevelPsTableParameter.FupsilonjParam,
                BevelPsTableParameter.FpkParam,
                BevelPsTableParameter.FpParam,
                BevelPsTableParameter.Smooth_fptParam,
                BevelPsTableParameter.Smooth_fDoubleDashiSumm0Param,
                BevelPsTableParameter.Smooth_fcParam,
                BevelPsTableParameter.Smooth_fAMParam,
                BevelPsTableParameter.Smooth_fzz0Param,
                BevelPsTableParameter.Smooth_fzkParam,
                BevelPsTableParameter.Smooth_fzk0Param,
                BevelPsTableParameter.Contact_faParam,
                BevelPsTableParameter.Contact_MinContactDimensionByToothLength,
                BevelPsTableParameter.Contact_MinContactDimensionByToothDepth,
                BevelPsTableParameter.Backlash_jnminParam,
                BevelPsTableParameter.Backlash_Esumm,
                BevelPsTableParameter.Backlash_Escs,
                BevelPsTableParameter.Backlash_TH,
            }.Select(it => new PsTableDefaultParameter(it)).ToList();

            // The five thickness and addendum parameters that FillTable adds near the end.
            settings.AdditionalParameters = new List<PsTableParameter>()
            {
                BevelPsTableParameter.OuterAddendum,
                BevelPsTableParameter.OuterTransverseCircularThickness,
                BevelPsTableParameter.OuterNormalCircularToothThickness,
                BevelPsTableParameter.MeanTransverseCircularThickness,
                BevelPsTableParameter.MeanNormalCircularToothThickness,
            }.Select(it => new PsTableDefaultParameter(it)).ToList();
        }

        /// <summary>
        /// Mean constant chord limits. Upper is -Escs/1000 and bottom is -(Escs+TH)/1000, so for
        /// Escs 50 and TH 80 the pinion gets upper -0.05 and bottom -0.13. Both limits are at or
        /// below zero for non-negative inputs. The wheel side fills Gear.
        /// </summary>
        public static GostDevietionsForTableObject MeanDeviations(BevelStandardParameters standardParametersResult, BevelStandardAccuracyParameters gostAccuracyResult)
        {
            return new GostDevietionsForTableObject()
            {
                Pinion =
                {
                    Nominal = standardParametersResult.MeanConstantChord.Pinion,
                    UpperLimit = -gostAccuracyResult.Backlash.Escs.Pinion.Value / 1000.0,
                    BottomLimit = (-gostAccuracyResult.Backlash.Escs.Pinion.Value - gostAccuracyResult.Backlash.TH.Pinion.Value) / 1000.0,
                },
                Gear =
                {
                    Nominal = standardParametersResult.MeanConstantChord.Wheel,
                    UpperLimit = -gostAccuracyResult.Backlash.Escs.Wheel.Value / 1000.0,
                    BottomLimit = (-gostAccuracyResult.Backlash.Escs.Wheel.Value - gostAccuracyResult.Backlash.TH.Wheel.Value) / 1000.0,
                },
            };
        }

        /// <summary>
        /// Same formula on the outer constant chord, using Escse_Outer and THsce_Outer per gear.
        /// For example, 40 and 60 give -0.04 and -0.1.
        /// </summary>
        public static GostDevietionsForTableObject OuterDeviations(BevelStandardParameters standardParametersResult, BevelStandardAccuracyParameters gostAccuracyResult)
        {
            return new GostDevietionsForTableObject()
            {
                Pinion =
                {
                    Nominal = standardParametersResult.OuterConstantChord.Pinion,
                    UpperLimit = -gostAccuracyResult.Backlash.Escse_Outer.Pinion.Value / 1000.0,
                    BottomLimit = (-gostAccuracyResult.Backlash.Escse_Outer.Pinion.Value - gostAccuracyResult.Backlash.THsce_Outer.Pinion.Value) / 1000.0,
                },
                Gear =
                {
                    Nominal = standardParametersResult.OuterConstantChord.Wheel,
                    UpperLimit = -gostAccuracyResult.Backlash.Escse_Outer.Wheel.Value / 1000.0,
                    BottomLimit = (-gostAccuracyResult.Backlash.Escse_Outer.Wheel.Value - gostAccuracyResult.Backlash.THsce_Outer.Wheel.Value) / 1000.0,
                },
            };
        }

        /// <summary>
        /// Same formula on the pitch chord thickness in the measure section, using Essx_Measured
        /// and THsx_Measured. FillTable attaches the result to the first chosen row.
        /// </summary>
        public static GostDevietionsForTableObject MeasuredDeviations(BevelStandardParameters standardParametersResult, BevelStandardAccuracyParameters gostAccuracyResult)
        {
            return new GostDevietionsForTableObject()
            {
                Pinion =
                {
                    Nominal = standardParametersResult.PitchChordThicknessInMeasureSection.Pinion,
                    UpperLimit = -gostAccuracyResult.Backlash.Essx_Measured.Pinion.Value / 1000.0,
                    BottomLimit = (-gostAccuracyResult.Backlash.Essx_Measured.Pinion.Value - gostAccuracyResult.Backlash.THsx_Measured.Pinion.Value) / 1000.0,
                },
                Gear =
                {
                    Nominal = standardParametersResult.PitchChordThicknessInMeasureSection.Wheel,
                    UpperLimit = -gostAccuracyResult.Backlash.Essx_Measured.Wheel.Value / 1000.0,
                    BottomLimit = (-gostAccuracyResult.Backlash.Essx_Measured.Wheel.Value - gostAccuracyResult.Backlash.THsx_Measured.Wheel.Value) / 1000.0,
                },
            };
        }
    }
}
