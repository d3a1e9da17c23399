/*
 * Writes the main-parameters section of a bevel gear report. It takes the user's gearing input and
 * the computed bevel geometry and writes subtitles, text chapters and tables into a
 * ReportTemplateBuilder. CanFill decides whether the class applies to a chapter. FillReport then
 * calls the six section writers in a fixed order, and that order is the order the sections appear
 * in the report. Inside each section, the calculation standard (ISO 23509, GOST or DIN 3971) and
 * the tooth form decide which rows are written. The class keeps no state between calls, so all
 * output comes from the arguments of each call.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Report filler for the main-parameters chapter; it only reads its inputs and never changes
    /// them.
    /// </summary>
    class BevelMainParamsReportFiller : IBevelGearReportFiller
    {
        /// <summary>
        /// Accepts only a GearingReportChapter whose Gost check box is checked.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            // A null chapter or any other chapter type fails the pattern match and gives false. An
            // indeterminate (null) IsChecked counts as unchecked through GetValueOrDefault.
            return (chapters is GearingReportChapter chapter) && chapter.Gost.IsChecked.GetValueOrDefault();
        }

        /// <summary>
        /// The section order is fixed: gearing type, basic profile, module, main parameters,
        /// nominal parameters, tool. Reordering these calls reorders the report sections, because
        /// each call appends to the builder.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, Bevel.GearingInput gearingInput, Bevel.ComputedBevelData bevelDats)
        {
            AddGearingType(builder, gearingInput, bevelDats.BevelGearData);
            AddStandardizedParams(builder, gearingInput, bevelDats);
            AddModule(builder, gearingInput);
            AddMainParams(builder, gearingInput, bevelDats.BevelGearData);
            AddNominalParameters(builder, gearingInput, bevelDats.BevelGearData);
            AddToolParams(builder, gearingInput);
        }

        /// <summary>
        /// This filler needs no extra calculation options, so the options passed by reference come
        /// back unchanged.
        /// </summary>
        public void PrepareOptions(ref Bevel.BevelCalcOptions options, BevelGearPair bevelGear) {}

        /// <summary>
        /// Writes one table of overall pair parameters. Rows are switched on or off by the calc
        /// standard and the tooth form, so the row count varies between reports.
        /// </summary>
        private void AddMainParams(ReportTemplateBuilder builder, Bevel.GearingInput gearingInput, BevelGearData calculatedGearData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_BevelGearing_MainParams);

            CoefficientsTable tableMain = new CoefficientsTable("");
            Bevel.MainGearingInput mainGear = gearingInput.MainGearingInput;
            BevelStandardGeometricalParameters calculresult = calculatedGearData.BevelStandardGeometricalParameters;

            // The mean spiral angle is skipped only for straight teeth; every other tooth form
            // lists it.
            if (gearingInput.GeometryCalcInput.BevelToothFormType != BevelToothFormType.Straight)
            {
                tableMain.AddRow(Constants.BevelNominal.MeanSpiralAngle, mainGear.SpiralAngle);
            }
            tableMain.AddRow(Constants.BevelNominal.ShaftAngle, mainGear.ShaftAngle);
            // The shaft angle itself comes from the input, but its departure is taken from the
            // computed angles.
            tableMain.AddRow(Constants.BevelNominal.ShaftAngleDeparture, calculresult.AnglesInDg.ShaftAngleDeparture);

            // The hypoid shift row needs both the ISO standard and a hypoid tooth form; GOST and
            // DIN reports never show it.
            if (gearingInput.GeometryCalcInput.CalcStandard == Bevel.CalcStandard.ISO23509 && gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid)
            {
                tableMain.AddRow(Constants.BevelNominal.HypoidShift, mainGear.HypoidShift);
            }

            tableMain.AddRow(Constants.BevelNominal.Ratio, mainGear.GearRatio);

            // The backlash row exists only under ISO. Its symbol starts as the mean transverse one
            // and is replaced when the input backlash type is one of the other three kinds. Any
            // other enum value keeps the mean transverse symbol.
            if (gearingInput.GeometryCalcInput.CalcStandard == Bevel.CalcStandard.ISO23509)
            {
                var backlash = Constants.BevelNominal.MeanTransverseBacklash.Symbol;

                // The three checks test one enum value, so at most one of them replaces the
                // symbol. For example, OuterNormalBacklash input ends with the outer normal
                // symbol.
                if(mainGear.BevelTypeBacklashInput == BevelTypeBacklashInput.MeanNormalBacklash)
                {
                    backlash = Constants.BevelNominal.MeanNormalBacklash.Symbol;
                }
                if (mainGear.BevelTypeBacklashInput == BevelTypeBacklashInput.OuterNormalBacklash)
                {
                    backlash = Constants.BevelNominal.OuterNormalBacklash.Symbol;
                }
                if (mainGear.BevelTypeBacklashInput == BevelTypeBacklashInput.OuterTransverseBacklash)
                {
                    backlash = Constants.BevelNominal.OuterTransverseBacklash.Symbol;
                }


                // The row label joins the resource text with the backlash-type description in
                // parentheses, as "<label> (<type description>)", so readers see which of the four
                // backlash kinds the single input value means.
                tableMain.AddRow(Properties.Resources.IDS_BevelGearing_Main_Backlash_Reprot + " (" + mainGear.BevelTypeBacklashInput.GetDescription() + ")", backlash, mainGear.Backlash);
            }
            
            // The overlap coefficients are written for every standard; only the face contact ratio
            // below depends on ISO.
            tableMain.AddRow(Constants.BevelNominal.RatioOverlapCoefficient, calculresult.RatioOverlapCoefficient);
            tableMain.AddRow(Constants.BevelNominal.TransverseOverlapCoefficient, calculresult.TransverseOverlapCoefficient);
            tableMain.AddRow(Constants.BevelNominal.TotalOverlapCoefficient, calculresult.TotalOverlapCoefficient);

            if (gearingInput.GeometryCalcInput.CalcStandard == Bevel.CalcStandard.ISO23509)
            {
                tableMain.AddRow(Constants.BevelNominal.FaceContactRatioCoefficient, calculresult.FaceContactRatioCoefficient);
            }

            builder.AddTable(tableMain);

        }

        /// <summary>
        /// Writes the tolerance calc type line, then six tables of computed nominal geometry in a
        /// fixed order: main, angles, cone distances, diameters, tooth depth, thickness and
        /// backlash, various dimensions. All values are read from the computed standard geometrical
        /// parameters.
        /// </summary>
        private void AddNominalParameters(ReportTemplateBuilder builder, Bevel.GearingInput gearingInput, BevelGearData calculatedGearData)
        {
            BevelStandardGeometricalParameters calculresult = calculatedGearData.BevelStandardGeometricalParameters;

            builder.AddSubtitle(Properties.Resources.IDS_BevelGearing_NominalParams);
            // A one-row text chapter naming the tolerance calculation type, shown before the
            // nominal tables.
            builder.AddChapter(new List<SimpleTextRow>()
            {
                new SimpleTextRow(Properties.Resources.IDS_CalcGridLbl, gearingInput.GeometryCalcInput.ToleranceCalcType.GetDescription())
            });

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelNominal_Main);
            CoefficientsTable tableMain = new CoefficientsTable("", true);

            // A single module value is copied into both Pinion and Wheel, so the row shows the
            // same number in each gear's column. The transverse modules below are passed without
            // this wrapping.
            tableMain.AddRow(Constants.BevelNominal.MeanNormalModule, new BevelDoublePair()
            {
                Pinion = calculresult.Module.MeanNormalModule,
                Wheel = calculresult.Module.MeanNormalModule
            });
            tableMain.AddRow(Constants.BevelNominal.MeanTransverseModule, calculresult.Module.MeanTransverseModule);
            tableMain.AddRow(Constants.BevelNominal.OuterNormalModule, new BevelDoublePair()
            {
                Pinion = calculresult.Module.OuterNormalModule,
                Wheel = calculresult.Module.OuterNormalModule
            });
            tableMain.AddRow(Constants.BevelNominal.OuterTransverseModule, calculresult.Module.OuterTransverseModule);
            // Teeth number and face width are passed as they come from the computed parameters,
            // with no pairing step here.
            tableMain.AddRow(Constants.BevelNominal.TeethNumber, calculresult.TeethNumber);
            tableMain.AddRow(Constants.BevelNominal.FaceWidth, calculresult.FaceWidth);           

            builder.AddTable(tableMain);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelNominal_Angles);
            CoefficientsTable angles = new CoefficientsTable("", true);
            // All angle rows come from the AnglesInDg group of computed values.
            var anglesInDg = calculresult.AnglesInDg;
            angles.AddRow(Constants.BevelNominal.PitchAngle, anglesInDg.PitchAngle);
            angles.AddRow(Constants.BevelNominal.MeanSpiralAngle, anglesInDg.MeanSpiralAngle);
            angles.AddRow(Constants.BevelNominal.OuterSpiralAngle, anglesInDg.OuterSpiralAngle);
            angles.AddRow(Constants.BevelNominal.InnerSpiralAngle, anglesInDg.InnerSpiralAngle);
            angles.AddRow(Constants.BevelNominal.AddendumAngle, anglesInDg.AddendumAngle);
            angles.AddRow(Constants.BevelNominal.DedendumAngle, anglesInDg.DedendumAngle);
            angles.AddRow(Constants.BevelNominal.FaceAngle, anglesInDg.FaceAngle);
            angles.AddRow(Constants.BevelNominal.RootAngle, anglesInDg.RootAngle);
            builder.AddTable(angles);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelNominal_Cone);
            CoefficientsTable coneDistance = new CoefficientsTable("", true);
            // Outer, mean and inner pitch cone distances are listed in that order.
            var cone = calculresult.ConeDistance;
            coneDistance.AddRow(Constants.BevelNominal.OuterPitchConeDistance, cone.OuterPitchConeDistance);
            coneDistance.AddRow(Constants.BevelNominal.MeanPitchConeDistance, cone.MeanPitchConeDistance);
            coneDistance.AddRow(Constants.BevelNominal.InnerPitchConeDistance, cone.InnerPitchConeDistance); 
            builder.AddTable(coneDistance);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelNominal_Diameters);
            CoefficientsTable diameters = new CoefficientsTable("", true);
            // Pitch diameters come first, then the tip and root diameters at the outer and inner
            // ends.
            var dia = calculresult.Diameters;
            diameters.AddRow(Constants.BevelNominal.OuterPitchDiameter, dia.OuterPitchDiameter);
            diameters.AddRow(Constants.BevelNominal.MeanPitchDiameter, dia.MeanPitchDiameter);
            diameters.AddRow(Constants.BevelNominal.InnerPitchDiameter, dia.InnerPitchDiameter);
            diameters.AddRow(Constants.BevelNominal.OutsideDiameterOfAddendumDae, dia.OutsideDiameterOfAddendumDae);
            diameters.AddRow(Constants.BevelNominal.OutsideDiameterOfDedendumDfe, dia.OutsideDiameterOfDedendumDfe);
            diameters.AddRow(Constants.BevelNominal.InsideDiameterOfAddendumDai, dia.InsideDiameterOfAddendumDai);
            diameters.AddRow(Constants.BevelNominal.InsideDiameterOfDedendumDfi, dia.InsideDiameterOfDedendumDfi);
            builder.AddTable(diameters);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelNominal_Tooth);
            CoefficientsTable depth = new CoefficientsTable("", true);
            // The depth rows mix outer, inner and mean values; working depth and clearance are
            // single values that get duplicated into a pinion/wheel pair.
            var dep = calculresult.Depth;
            depth.AddRow(Constants.BevelNominal.OuterWholeDepth, dep.OuterWholeDepth);
            depth.AddRow(Constants.BevelNominal.InnerWholeDepth, dep.InnerWholeDepth);
            depth.AddRow(Constants.BevelNominal.MeanWholeDepth, dep.MeanWholeDepth);
            depth.AddRow(Constants.BevelNominal.OuterAddendum, dep.OuterAddendum);
            depth.AddRow(Constants.BevelNominal.OuterDedendum, dep.OuterDedendum);
            depth.AddRow(Constants.BevelNominal.InnerAddendum, dep.InnerAddendum);
            depth.AddRow(Constants.BevelNominal.InnerDedendum, dep.InnerDedendum);
            // The mean working depth is one value for the pair, so it is shown the same for pinion
            // and wheel.
            depth.AddRow(Constants.BevelNominal.MeanWorkingDepth, new BevelDoublePair()
            {
                Pinion = dep.MeanWorkingDepth,
                Wheel = dep.MeanWorkingDepth
            });
            depth.AddRow(Constants.BevelNominal.MeanAddendum, dep.MeanAddendum);
            depth.AddRow(Constants.BevelNominal.MeanDedendum, dep.MeanDedendum);
            // The clearance is likewise one value, placed in both columns.
            depth.AddRow(Constants.BevelNominal.Clearance, new BevelDoublePair()
            {
                Pinion = dep.Clearance,
                Wheel = dep.Clearance
            });
            builder.AddTable(depth);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelNominal_Thickness);
            CoefficientsTable thickness = new CoefficientsTable("", true);
            var thick = calculresult.Thickness;
            // All four backlash kinds are listed here, unlike the main table, which shows only the
            // one the user entered.
            var backlash = thick.Backlash;
            thickness.AddRow(Constants.BevelNominal.OuterNormalBacklash, backlash.OuterNormalBacklash);
            thickness.AddRow(Constants.BevelNominal.OuterTransverseBacklash, backlash.OuterTransverseBacklash);
            thickness.AddRow(Constants.BevelNominal.MeanNormalBacklash, backlash.MeanNormalBacklash);
            thickness.AddRow(Constants.BevelNominal.MeanTransverseBacklash, backlash.MeanTransverseBacklash);
            // The thickness correction row depends on the standard. The GOST coefficient is read
            // from the GOST-specific parameter group, the ISO and DIN ones from Thickness. A
            // standard not named in the cases adds no row.
            switch(gearingInput.GeometryCalcInput.CalcStandard)
            {
                case Bevel.CalcStandard.ISO23509:
                    thickness.AddRow(Constants.BevelNominal.ThicknessCorrectionCoefIso, calculatedGearData.BevelStandardGeometricalParameters.Thickness.ThicknessModificationCoefficientIso);
                    break;
                case Bevel.CalcStandard.Gost19624_74_19326_73:
                    thickness.AddRow(Constants.BevelNominal.ThicknessCorrectionCoefGost, calculatedGearData.BevelStandardGeometricalParameters.SpecialGeneralParamGost.ThicknessCorrectiontCoef);
                    break;
                case Bevel.CalcStandard.Din3971:
                    thickness.AddRow(Constants.BevelNominal.ThicknessCorrectionCoefDin, calculatedGearData.BevelStandardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin);
                    break;
            }

            // The circular tooth thickness rows follow the standard-specific coefficient for every
            // standard.
            thickness.AddRow(Constants.BevelNominal.MeanNormalCircularToothThickness, thick.MeanNormalCircularToothThickness);
            thickness.AddRow(Constants.BevelNominal.MeanTransverseCircularThickness, thick.MeanTransverseCircularThickness);
            builder.AddTable(thickness);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelNominal_Various);
            CoefficientsTable variat = new CoefficientsTable("", true);
            // Distances from the crossing point to the crowns along the axis, listed in the last
            // table of the section.
            var varies = calculresult.Dimensions;
            variat.AddRow(Constants.BevelNominal.CrossingPointToCrownAlongAxis, varies.CrossingPointToCrownAlongAxis);
            variat.AddRow(Constants.BevelNominal.CrossingPointToFrontCrownAlongAxis, varies.CrossingPointToFrontCrownAlongAxis);
            builder.AddTable(variat);

        }

        /// <summary>
        /// Writes the basic-profile section. Its layout differs fully by standard: ISO gives a
        /// data-type line plus a two-column table; GOST gives a depthwise-taper line plus a
        /// coefficients table; DIN gives only a coefficients table. Under any other standard only
        /// the subtitle is written.
        /// </summary>
        private void AddStandardizedParams(ReportTemplateBuilder builder, Bevel.GearingInput data, Bevel.ComputedBevelData calc)
        {
            builder.AddSubtitle(Properties.Resources.IDS_SourceContourComboBoxLbl);

            switch (data.GeometryCalcInput.CalcStandard)
            {
                case Bevel.CalcStandard.ISO23509:
                    // ISO begins with a line naming the chosen data type, which also decides below
                    // which coefficient rows follow.
                    builder.AddChapter(new List<SimpleTextRow>()
                {
                    new SimpleTextRow(Properties.Resources.IDS_BevelGearing_Standardized_DataType, data.StandardizedInput.DataType.GetDescription())
                });
                    // A TwoColumnTable takes plain text labels, so the computed-angle rows below
                    // pass the constants' Name instead of the constant itself.
                    var contour = new TwoColumnTable("");
                    // Hypoid gears have separate drive-side and coast-side pressure angles plus an
                    // influence factor. The other tooth forms show one pressure angle.
                    if (data.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid)
                    {
                        contour.AddRow(Properties.Resources.IDS_BevelGearing_Standardized_PressureAngleDriveSide, data.StandardizedInput.PressureAngle);
                        contour.AddRow(Properties.Resources.IDS_BevelGearing_Standardized_PressureAngleCoastSide, data.StandardizedInput.PressureAngleCoastSide);
                        contour.AddRow(Properties.Resources.IDS_BevelGearing_Standardized_InfluenceFactor_Hint, data.StandardizedInput.InfluenceFactor);
                    }
                    else
                    {
                        contour.AddRow(Properties.Resources.IDS_PressureAngle, data.StandardizedInput.PressureAngle);
                    }
                    switch (data.StandardizedInput.DataType)
                    {
                        case BevelInitionalDataForToothProfileParametersType.DataTypeI:
                            var inputType1 = data.StandardizedInput.Type1;
                            contour.AddRow(Properties.Resources.IDS_BevelStandardized_ProfileShiftCoefficient, inputType1.ProfileShiftCoefficient);
                            contour.AddRow(Properties.Resources.IDS_BevelStandardized_BasicCrownGearAddendumFactor, inputType1.BasicCrownGearAddendumFactor);
                            contour.AddRow(Properties.Resources.IDS_BevelStandardized_BasicCrownGearDedendumFactor, inputType1.BasicCrownGearDedendumFactor);
                            contour.AddRow(Properties.Resources.IDS_BevelStandardized_ThicknessModificationCoefficient, inputType1.ThicknessModificationCoefficient);
                            break;
                        case BevelInitionalDataForToothProfileParametersType.DataTypeII:
                            var inputType2 = data.StandardizedInput.Type2;
                            contour.AddRow(Properties.Resources.IDS_BevelStandardized_MeanAddendumFactorOfWheel, inputType2.MeanAddendumFactorOfWheel);
                            contour.AddRow(Properties.Resources.IDS_BevelStandardized_DepthFactor, inputType2.DepthFactor);
                            contour.AddRow(Properties.Resources.IDS_BevelStandardized_ClearanceFactor, inputType2.ClearanceFactor);
                            contour.AddRow(Properties.Resources.IDS_BevelStandardized_ThicknessFactor, inputType2.ThicknessFactor);
                            break;
                    }
                    // For hypoid gears, the computed generated and effective pressure angles are
                    // appended after the input values, each written coast side first and then
                    // drive side.
                    if (data.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid)
                    {
                        contour.AddRow(Constants.BevelNominal.GeneratedNormalPressureAngleCoast.Name, calc.BevelGearData.BevelStandardGeometricalParameters.AnglesInDg.GeneratedNormalPressureAngle.CoastSide);
                        contour.AddRow(Constants.BevelNominal.GeneratedNormalPressureAngleDrive.Name, calc.BevelGearData.BevelStandardGeometricalParameters.AnglesInDg.GeneratedNormalPressureAngle.DriveSide);
                        contour.AddRow(Constants.BevelNominal.EffectivePressureAngleCoast.Name, calc.BevelGearData.BevelStandardGeometricalParameters.AnglesInDg.EffectivePressureAngle.CoastSide);
                        contour.AddRow(Constants.BevelNominal.EffectivePressureAngleDrive.Name, calc.BevelGearData.BevelStandardGeometricalParameters.AnglesInDg.EffectivePressureAngle.DriveSide);
                    }
                    builder.AddTable(contour);
                    break;
                case Bevel.CalcStandard.Gost19624_74_19326_73:
                    // Under GOST, the depthwise taper type is shown as a text line ahead of the
                    // coefficient table.
                    var depthwiseTaperChpt = new List<SimpleTextRow>()
                    {
                        new SimpleTextRow(Properties.Resources.IDS_BevelGearing_Standardized_DepthwiseTaperGost, data.StandardizedInput.BevelDepthwiseTaperGost.GetDescription())
                    };
                    builder.AddChapter(depthwiseTaperChpt);

                    CoefficientsTable gostTable = new CoefficientsTable("", true);
                    var gost = data.StandardizedInput.Gost;
                    // The input pressure angle is labelled here as the mean normal pressure angle.
                    gostTable.AddRow(Constants.BevelNominal.MeanNormalPressureAngle, data.StandardizedInput.PressureAngle);
                    // The Ha and radial gap coefficients are input values, while the Hf, HW and Hi
                    // coefficients below come from the computed GOST basic rack.
                    gostTable.AddRow(Constants.BevelSourceContour.GostHaCoefficient, gost.HaCoefficient);
                    gostTable.AddRow(Constants.BevelSourceContour.GostRadialGapCoefficient, gost.RadialGapCoefficient);
                    gostTable.AddRow(Constants.BevelSourceContour.GostHfCoefficient, calc.BevelGearData.BevelStandardGeometricalParameters.GostBasicRack.HfCoefficient);
                    gostTable.AddRow(Constants.BevelSourceContour.GostHWCoefficient, calc.BevelGearData.BevelStandardGeometricalParameters.GostBasicRack.HWCoefficient);
                    // The pinion and wheel fillet radius coefficients are stored as separate
                    // inputs and read through Value into one pair row.
                    gostTable.AddRow(Constants.BevelSourceContour.GostFilletRadiusCoefficient, new BevelDoublePair()
                    {
                        Pinion = gost.FilletRadiusCoefficientPinion.Value,
                        Wheel = gost.FilletRadiusCoefficientWheel.Value
                    });
                    gostTable.AddRow(Constants.BevelSourceContour.GostHiCoefficient, calc.BevelGearData.BevelStandardGeometricalParameters.GostBasicRack.HiCoefficient);
                    builder.AddTable(gostTable);
                    break;
                case Bevel.CalcStandard.Din3971:
                    CoefficientsTable dinTable = new CoefficientsTable("", true);
                    var din = data.StandardizedInput.Din;
                    // DIN shows the pressure angle and the hap and hfp coefficients as single
                    // values, then the thickness correction for pinion and wheel as one pair row.
                    dinTable.AddRow(Constants.BevelNominal.MeanNormalPressureAngle, data.StandardizedInput.PressureAngle);
                    dinTable.AddRow(Constants.BevelSourceContour.DinHapCoefficient, din.HapCoefficient);
                    dinTable.AddRow(Constants.BevelSourceContour.DinHfpCoefficient, din.HfpCoefficient);
                    dinTable.AddRow(Constants.BevelSourceContour.DinXsCoefficient, new BevelDoublePair()
                    {
                        Pinion = din.ThicknessCorrectionCoefPinion.Value,
                        Wheel = din.ThicknessCorrectionCoefWheel.Value
                    });
                    builder.AddTable(dinTable);
                    break;
            }
        }

        /// <summary>
        /// Writes the module type and its value as two text rows. Which module the value refers to
        /// is shown only by the type description in the first row.
        /// </summary>
        private void AddModule(ReportTemplateBuilder builder, Bevel.GearingInput data)
        {
            builder.AddSubtitle(Properties.Resources.IDS_Module);

            builder.AddChapter(new List<SimpleTextRow>()
            {
                new SimpleTextRow(Properties.Resources.IDS_BevelGeometry_ModuleType, data.GeometryCalcInput.BevelModuleType.GetDescription()),
                new SimpleTextRow(Properties.Resources.IDS_BevelGeometry_ModuleValue, data.GeometryCalcInput.Module)

            });
        }

        /// <summary>
        /// Builds a single text line of the form "&lt;tooth form&gt;, &lt;angle type&gt;,
        /// &lt;standard&gt;". For a straight ISO gear the angle type is dropped, giving
        /// "&lt;straight form&gt;, &lt;ISO description&gt;". The three ifs test the same enum
        /// value, so at most one builds the list. For any other standard the list stays empty and
        /// an empty chapter is added.
        /// </summary>
        private void AddGearingType(ReportTemplateBuilder builder, Bevel.GearingInput data, BevelGearData calculatedGearData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_PairingTypeRadioBtnsLbl);
            // The postfix starts with the separator so that the standard name can be appended
            // directly.
            string postfix = ", ";
            string additionalSymbols = ", " + data.MainGearingInput.AngleType.GetDescription();
            var list = new List<SimpleTextRow>();
            if (data.GeometryCalcInput.CalcStandard == Bevel.CalcStandard.Gost19624_74_19326_73)
            {
                // GOST names its standard from resources rather than from the enum description:
                // straight teeth get the 19624 name with no angle type, and every other form gets
                // the 19326 name.
                if (data.GeometryCalcInput.BevelToothFormTypeGost == BevelToothFormTypeGost.Straight)
                {
                    postfix += Properties.Resources.IDS_BevelGearing_CalcStandard_Gost19624;
                    additionalSymbols = "";
                }
                else
                {
                    postfix += Properties.Resources.IDS_BevelGearing_CalcStandard_Gost19326;
                }
                // GOST reads its own tooth-form enum, BevelToothFormTypeGost, rather than the ISO
                // one.
                list = new List<SimpleTextRow>()
                {
                    new SimpleTextRow(data.GeometryCalcInput.BevelToothFormTypeGost.GetDescription() + additionalSymbols + postfix),
                };

            }
            // ISO and DIN use the description of the calc standard enum as the standard name.
            if (data.GeometryCalcInput.CalcStandard == Bevel.CalcStandard.ISO23509)
            {
                if (data.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Straight)
                {
                    additionalSymbols = "";
                }

                postfix += data.GeometryCalcInput.CalcStandard.GetDescription();
                list = new List<SimpleTextRow>()
                {
                    new SimpleTextRow(data.GeometryCalcInput.BevelToothFormType.GetDescription() + additionalSymbols + postfix),
                };
            }
            if (data.GeometryCalcInput.CalcStandard == Bevel.CalcStandard.Din3971)
            {
                // DIN has its own tooth-form enum, FormTypeDin, checked the same way as the ISO
                // one.
                if (data.GeometryCalcInput.FormTypeDin == BevelToothFormTypeDin.Straight)
                {
                    additionalSymbols = "";
                }

                postfix += data.GeometryCalcInput.CalcStandard.GetDescription();
                list = new List<SimpleTextRow>()
                {
                    new SimpleTextRow(data.GeometryCalcInput.FormTypeDin.GetDescription() + additionalSymbols + postfix),
                };
            }

            // This chapter is written even when no branch matched and the list is empty.
            builder.AddChapter(list);

        }

        /// <summary>
        /// Heading under which the report shows this filler's section.
        /// </summary>
        public string GetTitle()
        {
            return Properties.Resources.IDS_Report_Title_MainParams;
        }


        /// <summary>
        /// Writes the tool section. A non-empty message from the tool input replaces the whole
        /// table and ends the method early. Otherwise each row appears only when its matching
        /// Is...Used check on the tool input returns true, so the table can end up with no rows.
        /// </summary>
        private void AddToolParams(ReportTemplateBuilder builder, Bevel.GearingInput gearingInput)
        {
            builder.AddSubtitle(Properties.Resources.IDS_BevelGearing_Tool);
            var tool = gearingInput.ToolInput;

            // The message is computed from the full gearing input, so whether the table is shown
            // depends on more than the tool settings alone.
            string usedMessage = tool.GetToolInputUsedMessage(gearingInput);
            if (!string.IsNullOrEmpty(usedMessage))
            {
                builder.AddSimpleText(usedMessage);
                return;
            }

            TwoColumnTable table = new TwoColumnTable("");
            if (tool.IsCuttingProcessTypeUsed(gearingInput))
            {
                table.AddRow(Properties.Resources.IDS_BevelGearing_Tool_CuttingProcessType, tool.CuttingProcessesType.GetDescription());
            }
            if (tool.IsCutterRadiusUsed(gearingInput))
            {
                table.AddRow(Properties.Resources.IDS_BevelGearing_Tool_CutterRadius, tool.CuttingRadius);
            }
            if (tool.IsNumberOfBladeGroupsUsed(gearingInput))
            {
                // The number of blade groups is cast to int before being written.
                table.AddRow(Properties.Resources.IDS_BevelGearing_Tool_NumberOfBladeGroups, (int)tool.NumberOfBladeGroups);
            }
            if (tool.IsGostCutterHeadDiameterUsed(gearingInput))
            {
                table.AddRow(Properties.Resources.IDS_BevelGearing_Tool_GostCutterHeadDiameter, tool.GostCutterHeadDiameter);
            }
            if (tool.IsDinCutterHeadDiameterUsed(gearingInput))
            {
                table.AddRow(Properties.Resources.IDS_BevelGearing_Tool_DinCutterHeadDiameter, tool.DinCutterHeadDiameter);
            }
            if (tool.IsWheelCutterTypeGostUsed(gearingInput))
            {
                table.AddRow(Properties.Resources.IDS_BevelGearing_Tool_WheelCutterTypeGost, tool.WheelCutterTypeGost.GetDescription());
            }
            // The W parameter row depends only on the outer check. The wheel cutter calc type row
            // also needs the inner check, so a report can show the W parameter without the calc
            // type, but never the reverse.
            if (tool.IsCutterCalcTypeGostUsed(gearingInput))
            {
                if (tool.IsWheelCutterCalcTypeGostUsed(gearingInput))
                {
                    table.AddRow(Properties.Resources.IDS_BevelGearing_Tool_WheelCutterCalcTypeGost, tool.WheelCutterCalcTypeGost.GetDescription());

                }
                table.AddRow(Properties.Resources.IDS_BevelGearing_Tool_GostWheelCutterWParameter_Hint, tool.GostWheelCutterWParameter);

            }
            // The table is added even when no check passed and it has no rows.
            builder.AddTable(table);


        }
    }
}
