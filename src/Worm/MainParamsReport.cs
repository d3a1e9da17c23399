/*
 * Builds the "main parameters" part of a worm gear report from the user's input (WormGearInput)
 * and the computed geometry (ComputedWormData). FillReport is the only entry point. It appends
 * sections to the builder in a fixed order: the worm type line, the source contour, an optional
 * generating contour, an optional tool section, general gearing parameters and general geometric
 * parameters. Each helper works out for itself whether the worm is globoid from
 * GeometryInput.CylindricalOrGloboid and branches on that. Some helpers branch on the profile type
 * entered by the user and others on the profile type in the computed WormTypeModelData.
 */
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;
using Properties = TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Worm
{
    /// <summary>
    /// Holds no fields, so each FillReport call only appends subtitles, chapters and tables to the
    /// builder it is given. Report order is the order of the helper calls.
    /// </summary>
    class MainParamsReport : IWormGearReportFiller
    {
        #region Implementation of IReportFiller

        /// <summary>
        /// The title comes from the localized resources, not from any gear data.
        /// </summary>
        public string GetTitle()
        {
            return Properties.Resources.IDS_Report_Title_MainParams;
        }

        /// <summary>
        /// The "as" cast yields null for any chapter that is not a GearingReportChapter, so those
        /// chapters are refused without an exception.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            var gearingChapter = chapters as GearingReportChapter;
            if (gearingChapter != null)
            {
                // IsChecked is a nullable bool: true fills the chapter, while false and an
                // indeterminate null both refuse it.
                return gearingChapter.Gost.IsChecked ?? false;
            }
            return false;
        }

        /// <summary>
        /// Sections appear in call order, so moving a call here moves that section in the finished
        /// report.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            bool isGlobWorm = wormInput.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
            
            AddWormType(builder, wormInput);
            AddSourceContour(builder, wormInput, calculatedData);
			// The generating contour is added only under the GOST 19650 cylindrical standard.
			// Inside that helper a globoid worm still gets its own rows if this standard is set.
			if (wormInput.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
			{
				AddSourceGenerateContour(builder, wormInput, calculatedData);
			}

			// The second if is the body of the first, and AddTool is the body of the second. The
			// tool section therefore needs a cylindrical worm whose computed profile type is C or
			// K. A cylindrical worm with computed profile A, or any globoid worm, gets no tool
			// section.
			if (!isGlobWorm)
			if (calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.C 
	            || calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.K)
				AddTool(builder, wormInput, calculatedData);
			
			// These two sections are added for every worm type and standard.
			AddGeneralGearingParameters(builder, wormInput, calculatedData);
			AddGeneralGoemParameters(builder, wormInput, calculatedData);
		}

        /// <summary>
        /// Leaves both the options and the gear pair unchanged.
        /// </summary>
        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {

        }

        #endregion

        #region Implementation

        /// <summary>
        /// Writes a subtitle and then one chapter row of four comma-joined parts: the worm kind,
        /// the profile type label, the lead angle tilt description and the calculation standard
        /// description.
        /// </summary>
        private void AddWormType(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            bool isGlobWorm = wormInput.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
            // GloboidWormCalcStandard is read even for cylindrical worms, but it only matters when
            // isGlobWorm is also true.
            bool isGlobGost = wormInput.GeometryInput.GloboidWormCalcStandard == GloboidWormCalcStandard.Gost17696;


            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Geometry_ProfileType);
            
            string profileType = isGlobWorm ? Properties.Resources.IDS_WormGearing_Geometry_Type_Globoid 
				: Properties.Resources.IDS_WormGearing_Geometry_Type_Cylindrical;

            // The default label is the enum name of the entered profile type, produced by
            // ToString. It is kept for a cylindrical worm under ISO or DIN and for a globoid worm
            // under AGMA.
            string sourceContourGost = wormInput.GeometryInput.WormProfilesType.ToString();
            // A cylindrical worm under GOST 19650 shows its GOST-specific profile enum name
            // instead.
            if (wormInput.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650 && !isGlobWorm)
            {
                sourceContourGost = wormInput.GeometryInput.WormProfilesTypeGost.ToString();
            }
            // A globoid worm under GOST 17696 shows a fixed constant, ignoring both profile enums.
            if (isGlobWorm && isGlobGost)
            {
                sourceContourGost = Constants.GloboidWormNominalSourceContour.GostTypeGB;
            }

            // Defaults to the description of the cylindrical standard. A globoid worm replaces it
            // with the description of its globoid standard, so the cylindrical standard never
            // appears for a globoid worm.
            string profileCalcType = wormInput.GeometryInput.WormCalcStandard.GetDescription();
            if (isGlobWorm)
            {
                profileCalcType = wormInput.GeometryInput.GloboidWormCalcStandard.GetDescription();
            }

            // All four parts are built into one string. For a cylindrical GOST 19650 worm, the row
            // reads as the cylindrical label, the GOST profile name, the tilt description and the
            // GOST standard description, separated by ", ".
            var header = new List<SimpleTextRow>
            {
                new SimpleTextRow(
                    profileType + ", "+ 
                    sourceContourGost + ", " +
                    wormInput.MainParamsInput.LeadAngleTilt.GetDescription() + ", " +
					profileCalcType
                )
            };
            builder.AddChapter(header);
        }

        /// <summary>
        /// Writes a row naming the standard the source contour follows, then one coefficient table.
        /// The rows in that table depend on the worm kind, the standard and, for cylindrical worms,
        /// the computed profile type.
        /// </summary>
        private void AddSourceContour(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            bool isGlobWorm = wormInput.GeometryInput.CylindricalOrGloboid == WormType.Globoid;


            builder.AddSubtitle(Properties.Resources.IDS_SourceContourComboBoxLbl);
            // If the selected standard matches none of the switch cases, the string stays empty
            // and the row shows a blank value.
            string standardType = "";
            if (!isGlobWorm)
            {
                switch (wormInput.GeometryInput.WormCalcStandard)
                {
                    case WormCalcStandard.Gost19650:
                        standardType = Properties.Resources.IDS_WormPsTableParameter_SourceWorm_Gost;
                        break;
                    case WormCalcStandard.IsoTr10828:
                        standardType = Properties.Resources.IDS_WormGearing_Geometry_CalcStandard_Iso;
                        break;
                    case WormCalcStandard.Din3975:
                        standardType = Properties.Resources.IDS_WormGearing_Geometry_CalcStandard_Din;
                        break;
                }
            }
            else
            {
                switch (wormInput.GeometryInput.GloboidWormCalcStandard)
                {
                    case GloboidWormCalcStandard.AGMA6135A02:
                        standardType = Properties.Resources.IDS_WormPsTableParameter_SourceWorm_GloboidAGMA;
                        break;
                    case GloboidWormCalcStandard.Gost17696:
                        standardType = Properties.Resources.IDS_WormPsTableParameter_SourceWorm_GloboidGost;
                        break;
                }
            }

            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Properties.Resources.IDS_BevelGearing_Standardized_DataType, standardType)
            });

            var geometricalParameters = calculatedData.WormGearData.WormStandardGeometricalParameters;
            var table = new CoefficientsTable("", false);

            if (!isGlobWorm)
            {
                // Only ISO and DIN tables get the worm header row; the GOST 19650 table starts
                // directly with the pressure angle.
                if (wormInput.GeometryInput.WormCalcStandard != WormCalcStandard.Gost19650)
                {
                    table.AddWormHeaderRow("", "");
                }
                // This branch uses the computed profile type, not the entered one. For profile A
                // the row labelled as the axial pressure angle takes its value from
                // AngleInDg.TransversePressureAngle_alfat. Every other profile shows the normal
                // pressure angle.
                if (calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                {
                    table.AddRow(
                        Constants.WormNominalSourceContour.AxialPressureAngle,
                        geometricalParameters.AngleInDg.TransversePressureAngle_alfat, false);
                }
                else
                {
                    table.AddRow(
                        Constants.WormNominalSourceContour.NormalPressureAngle,
                        geometricalParameters.AngleInDg.NormalPressureAngle_alfan, false);
                }

                // The GOST rows mix sources: depth, tip depth and curvature coefficients come from
                // StandardizedInput, while dedendum, radial gap and thickness come from the
                // computed BasicRackGost.
                if (wormInput.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
                {
					table.AddRow(Constants.WormNominalSourceContour.ThreadDepthCoefficient, wormInput.StandardizedInput.ThreadDepthCoefficient, false);
					table.AddRow(Constants.WormNominalSourceContour.TipThreadDepthCoeff, wormInput.StandardizedInput.TipThreadDepthCoefficientNumeric, false);
					table.AddRow(Constants.WormNominalSourceContour.RootThreadDepthCoeff, geometricalParameters.BasicRackGost.DedendumCoeff_star_hf1, false);
					table.AddRow(Constants.WormNominalSourceContour.RadialGap, geometricalParameters.BasicRackGost.RadialGapCoef_star_c.Worm, false);
					table.AddRow(Constants.WormNominalSourceContour.ThreadCalcDepthCoeff, geometricalParameters.BasicRackGost.ThicknessCoeff_star_s, false);
                    table.AddRow(Constants.WormNominalSourceContour.CurvatureCoeff, wormInput.StandardizedInput.CurvatureCoeff, false);
                }
                else
                {
                    // For ISO and DIN, only the addendum and dedendum coefficients of the computed
                    // basic rack are listed.
                    table.AddRow(Constants.WormNominalSourceContour.HaCoefficient, 
						geometricalParameters.BasicRack.AddendumCoefficient_star_ham, false);
                    table.AddRow(Constants.WormNominalSourceContour.HfCoefficient, 
						geometricalParameters.BasicRack.DedendumCoefficient_star_hfm, false);
                }
            }
            else
            {
                // For a globoid worm the pressure angle comes from the input, not from the
                // computed geometry.
                table.AddRow(Constants.WormNominalSourceContour.AxialPressureAngle, 
					wormInput.GloboidStandardizedInput.PressureAngle, false);

                switch (wormInput.GeometryInput.GloboidWormCalcStandard)
				{
				    // AGMA adds no further rows, so its table holds only the pressure angle row.
				    case GloboidWormCalcStandard.AGMA6135A02:

					    break;
				    case GloboidWormCalcStandard.Gost17696:
						    // Every GOST 17696 row is taken straight from
						    // GloboidStandardizedInput, none from computed data.
						    table.AddRow(Constants.GloboidWormNominalSourceContour.AddendumCoefficientWorm, 
								wormInput.GloboidStandardizedInput.GostReferenceAddendumCoefficientWorm_ha1, false);
						    table.AddRow(Constants.GloboidWormNominalSourceContour.DepthCoefficientWorm, 
								wormInput.GloboidStandardizedInput.GostDepthCoefficientWorm_h1, false);
						    table.AddRow(Constants.GloboidWormNominalSourceContour.RadialGapCoefficientWorm, 
								wormInput.GloboidStandardizedInput.GostRadialGapWorm, false);
						    table.AddRow(Constants.GloboidWormNominalSourceContour.RadialGapCoefficientWheel, 
								wormInput.GloboidStandardizedInput.GostRadialGapWheel, false);
						    table.AddRow(Constants.GloboidWormNominalSourceContour.ReferenceAxialThicknessCoefficientWorm, 
								wormInput.GloboidStandardizedInput.GostReferenceAxialThicknessCoefficientWorm_sxl, false);
						    table.AddRow(Constants.GloboidWormNominalSourceContour.CurvatureCoefficientWorm, 
								wormInput.GloboidStandardizedInput.GostCurvatureCoefficientWorm_rof1, false);
					    break;
				}
            }

            // The table is added even when it holds a single row.
            builder.AddTable(table);
        }

        /// <summary>
        /// Lists the coefficients of the tool's generating contour. FillReport calls it only under
        /// GOST 19650.
        /// </summary>
        private void AddSourceGenerateContour(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            bool isGlobWorm = wormInput.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
            // The section is omitted, subtitle included, for a globoid worm whose globoid standard
            // is AGMA6135A02.
            if (isGlobWorm && wormInput.GeometryInput.GloboidWormCalcStandard == GloboidWormCalcStandard.AGMA6135A02)
            {
                return;
            }

            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_SourceGenerateContour_Title);

			var table = new CoefficientsTable("", false);

            // A cylindrical worm gets nine rows. Six come from ToolInput, and the dedendum, module
            // and lead angle come from the computed ToolGost values.
            if (!isGlobWorm)
            {
                table.AddRow(Constants.WormNominalToolSourceContour.DepthCoeff, wormInput.ToolInput.DepthCoeff, false);
                table.AddRow(Constants.WormNominalToolSourceContour.AddendumCoeff, wormInput.ToolInput.AddendumCoeff, false);
                table.AddRow(Constants.WormNominalToolSourceContour.DedendumCoeff,
                    calculatedData.WormGearData.WormStandardGeometricalParameters.ToolGost.DedendumCoeff_star_hf1, false);
                table.AddRow(Constants.WormNominalToolSourceContour.ThicknessCoeff, wormInput.ToolInput.ThicknessCoeff, false);
                table.AddRow(Constants.WormNominalToolSourceContour.CurvatureCoeff, wormInput.ToolInput.CurvatureCoeff, false);
                table.AddRow(Constants.WormNominalToolSourceContour.DiameterQuotient, wormInput.ToolInput.DiameterQuotient, false);
                table.AddRow(Constants.WormNominalToolSourceContour.TeethNumber, wormInput.ToolInput.TeethNumber, false);
                table.AddRow(Constants.WormNominalToolSourceContour.Module,
                    calculatedData.WormGearData.WormStandardGeometricalParameters.ToolGost.Module_m0, false);
                table.AddRow(Constants.WormNominalToolSourceContour.ReferenceLeadAngle,
                    calculatedData.WormGearData.WormStandardGeometricalParameters.ToolGost.ReferenceLeadAngle_gamma0, false);
            }
            else
            {
                // A globoid worm gets only two rows: the tool worm's addendum and tip radius
                // coefficients, both from GloboidToolInput.
                table.AddRow(Constants.GloboidWormNominalToolSourceContour.AddendumCoefficientToolWorm,
                    wormInput.GloboidToolInput.GostReferenceAddendumCoefficientToolWorm_ha10, false);
                table.AddRow(Constants.GloboidWormNominalToolSourceContour.RadiusCoefficientToolWorm,
                    wormInput.GloboidToolInput.GostTipRadiusCoefficientToolWorm_rok10, false);
            }

            builder.AddTable(table);
        }

        /// <summary>
        /// Lists the computed tool dimensions from WormStandardGeometricalParameters.Tool.
        /// FillReport reaches it only for cylindrical worms with computed profile C or K.
        /// </summary>
        private void AddTool(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_Tool_Title);
            var table = new CoefficientsTable("", false);

            table.AddRow(Constants.WormNominalTool.TipDiameter,
                calculatedData.WormGearData.WormStandardGeometricalParameters.Tool.TipDiameter_DGa, false);
            table.AddRow(Constants.WormNominalTool.GrindingWheelCentreDistance,
                calculatedData.WormGearData.WormStandardGeometricalParameters.Tool.GrindingWheelCentreDistance_a0, false);
            table.AddRow(Constants.WormNominalTool.GrindingWheelNominalRadius,
                calculatedData.WormGearData.WormStandardGeometricalParameters.Tool.GrindingWheelNominalRadius_RGm, false);
            // The curvature radius row is profile C only, so a K-profile worm gets three rows and
            // a C-profile worm gets four.
            if (calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.C)
                table.AddRow(Constants.WormNominalTool.CurvatureRadius,
                    calculatedData.WormGearData.WormStandardGeometricalParameters.Tool.CurvatureRadius_roGm, false);


            builder.AddTable(table);
        }

        /// <summary>
        /// Lists gear ratio, centre distance, normal module and normal pressure angle for every
        /// worm. It then adds the entered axial backlash and, for cylindrical worms only, one
        /// profile shift coefficient.
        /// </summary>
        private void AddGeneralGearingParameters(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
			bool isGlobWorm = wormInput.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
			var geometricalParameters = calculatedData.WormGearData.WormStandardGeometricalParameters;

            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_GeneralGearingParameters_Title);
			
			var table = new CoefficientsTable("", false);
			table.AddRow(Constants.WormNominal.GearRatio, geometricalParameters.GearRatio_u, false);
			table.AddRow(Constants.WormNominal.CentreDistance, geometricalParameters.CentreDistance_a, false);
			table.AddRow(Constants.WormNominal.NormalModule, geometricalParameters.Module.NormalModule_mn, false);
			table.AddRow(Constants.WormNominal.NormalPressureAngle, geometricalParameters.AngleInDg.NormalPressureAngle_alfan, false);

			// This overload is given the label, the symbol and the value separately. The value is
			// the axial backlash as entered in MainParamsInput. The thickness table in
			// AddGeneralGoemParameters shows the computed Thickness.AxialBacklash instead.
			table.AddRow(
				Properties.Resources.IDS_WormGearing_Report_GeneralGearingParameters_AxialBacklash,
				Constants.WormNominal.AxialBacklash.Symbol,
				wormInput.MainParamsInput.AxialBacklash, false);

			// A globoid worm gets no profile shift row at all.
			if (!isGlobWorm)
			{
				// GOST 19650 reports the worm's shift coefficient; ISO and DIN report the wheel's.
				if (wormInput.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
				{
					table.AddRow(Constants.WormNominal.ProfileShiftCoefficientWorm,
						geometricalParameters.Thickness.ProfileShiftCoefficientWorm_x.Value, false);
				}
				else
				{
					table.AddRow(Constants.WormNominal.ProfileShiftCoefficientWheel,
						geometricalParameters.Thickness.ProfileShiftCoefficientWheel_x2, false);
				}
			}

            builder.AddTable(table);
		}

        /// <summary>
        /// Writes the tolerance calculation type row, then four sub-sections each with its own
        /// table: general data, diameters, depths and thicknesses. Rows that hold only a label
        /// split the worm rows from the wheel rows.
        /// </summary>
        private void AddGeneralGoemParameters(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_GeneralGeometricParameters_Title);
            bool isGlobWorm = wormInput.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
            var geometricalParameters = calculatedData.WormGearData.WormStandardGeometricalParameters;

            builder.AddChapter(
                new List<SimpleTextRow>
                {
                    new
                        SimpleTextRow(Properties.Resources.IDS_WormGearing_Geometry_ToleranceCalcType,
                            wormInput.GeometryInput.ToleranceCalcType.GetDescription())
                });

            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_Report_GeneralGeometricParameters_General);
            var generalTable = new CoefficientsTable("", false);

            // A row with empty name and symbol that carries only the worm label heads the worm
            // rows that follow. The wheel label at 340 does the same for the wheel rows.
            generalTable.AddRow("", "", Properties.Resources.IDS_WormGearing_Report_WormLable);
            generalTable.AddRow(Constants.WormNominal.ThreadsNumber, geometricalParameters.TeethNumber_z.Worm, false);
            generalTable.AddRow(Constants.WormNominal.WormFaceWidth, geometricalParameters.FaceWidth.WormFaceWidth_b1.Value, false);
            generalTable.AddRow(Constants.WormNominal.DiameterQuotient, geometricalParameters.Pitch.DiameterQuotient_q1, false);
            generalTable.AddRow(Constants.WormNominal.AxialPitch, geometricalParameters.Pitch.AxialPitch_px1, false);
            generalTable.AddRow(Constants.WormNominal.NormalPitch, geometricalParameters.Pitch.NormalPitch_pn1, false);
            generalTable.AddRow(Constants.WormNominal.AxialModule, geometricalParameters.Module.AxialModule_mx1, false);
            generalTable.AddRow(Constants.WormNominal.Lead, geometricalParameters.Pitch.Lead_pz1, false);
            generalTable.AddRow(Constants.WormNominal.UnitLead, geometricalParameters.Pitch.UnitLead_pzu1, false);
            generalTable.AddRow(Constants.WormNominal.ReferenceLeadAngle, geometricalParameters.AngleInDg.ReferenceLeadAngle_gammam1, false);

            // The reference helix angle is listed for cylindrical worms only.
            if (!isGlobWorm)
            {
                generalTable.AddRow(Constants.WormNominal.ReferenceHelixAngle,
                    geometricalParameters.AngleInDg.ReferenceHelixAngle_betam1, false);
            }

            // The base lead angle exists only for a cylindrical worm whose computed profile type
            // is I.
            if (calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.I && !isGlobWorm)
            {
                generalTable.AddRow(Constants.WormNominal.BaseLeadAngleForIProfile,
                    geometricalParameters.AngleInDg.BaseLeadAngleForIProfile_gammab1, false);
            }

            // The wheel group starts here; every row below it up to the table's end describes the
            // wheel.
            generalTable.AddRow("", "", Properties.Resources.IDS_WormGearing_Report_WheelLable);
            generalTable.AddRow(Constants.WormNominal.TeethNumber, geometricalParameters.TeethNumber_z.Wheel, false);
            generalTable.AddRow(Constants.WormNominal.WheelRimWidth, geometricalParameters.FaceWidth.WheelRimWidth_b2R.Value, false);
            generalTable.AddRow(Constants.WormNominal.TransversePitch, geometricalParameters.Pitch.TransversePitch_pt2, false);
            generalTable.AddRow(Constants.WormNominal.TransverseModule, geometricalParameters.Module.TransverseModule_mt2, false);

            builder.AddTable(generalTable);

            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_Report_GeneralGeometricParameters_Diameters);

            var diametersTable = new CoefficientsTable("", false);

            // This table gets the worm header row, and some rows fill just one of their two value
            // columns with text.
            diametersTable.AddWormHeaderRow("", "");
            diametersTable.AddRow(Constants.WormNominal.ReferenceDiameter, geometricalParameters.DiameterAndRadius.ReferenceDiameter_dm, false);
            diametersTable.AddRow(Constants.WormNominal.TipDiameter, geometricalParameters.DiameterAndRadius.TipDiameter_da, false);
            diametersTable.AddRow(Constants.WormNominal.RootDiameter, geometricalParameters.DiameterAndRadius.RootDiameter_df, false);
            diametersTable.AddRow(Constants.WormNominal.PitchDiameter, geometricalParameters.DiameterAndRadius.PitchDiameter_dw, false);
            // The base diameter applies only to a cylindrical I-profile worm. It is formatted by
            // Utils.ToString into the first value column, and the second column is left empty.
            if (!isGlobWorm && calculatedData.WormGearData.WormTypeModelData.WormProfilesType == WormProfilesType.I)
            {
                diametersTable.AddRow(Constants.WormNominal.BaseDiameterForIProfile.Name,
                    Constants.WormNominal.BaseDiameterForIProfile.Symbol,
                    Utils.ToString(geometricalParameters.DiameterAndRadius.BaseDiameterForIProfile_db1, 3, false), "");
            }

            // For a cylindrical worm, the outside diameter and throat form radius are wheel-only
            // values. They go into the second value column and leave the first empty.
            if (!isGlobWorm)
            {
                diametersTable.AddRow(Constants.WormNominal.OutsideDiameter.Name,
                    Constants.WormNominal.OutsideDiameter.Symbol,
                    "", Utils.ToString(geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value, 3, false));
                diametersTable.AddRow(Constants.WormNominal.ThroatFormRadius.Name,
                    Constants.WormNominal.ThroatFormRadius.Symbol,
                    "", Utils.ToString(geometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.Value, 3, false));
            }
            else
            {
                // For a globoid worm both columns are filled through WormDoublePair. The outside
                // diameter row pairs the worm's maximum root diameter with the wheel's outside
                // diameter. The throat form radius row pairs the worm's tip radius with the
                // wheel's throat form radius.
                var pairDouble = new WormDoublePair
                {
                    Worm = geometricalParameters.DiameterAndRadius.GloboidMaxWormRootDiameter_dfa1,
                    Wheel = geometricalParameters.DiameterAndRadius.OutsideDiameter_de2.Value
                };
                diametersTable.AddRow(Constants.WormNominal.OutsideDiameter,
                    pairDouble, false);
                pairDouble = new WormDoublePair
                {
                    Worm = geometricalParameters.DiameterAndRadius.GloboidTipWormRadius_RFa1_rg1,
                    Wheel = geometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.Value
                };
                diametersTable.AddRow(Constants.WormNominal.ThroatFormRadius,
                    pairDouble, false);
            }


            builder.AddTable(diametersTable);




            // The depth rows are the same for both worm kinds. The wheel's outside addendum is
            // written into the second value column only.
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_Report_GeneralGeometricParameters_Depth);
            var depthTable = new CoefficientsTable("", false);

            depthTable.AddWormHeaderRow("", "");
            depthTable.AddRow(Constants.WormNominal.ReferenceToothDepth, geometricalParameters.Depth.ReferenceToothDepth_h, false);
            depthTable.AddRow(Constants.WormNominal.ReferenceAddendum, geometricalParameters.Depth.ReferenceAddendum_ham, false);
            depthTable.AddRow(Constants.WormNominal.ReferenceDedendum, geometricalParameters.Depth.ReferenceDedendum_hfm, false);
            depthTable.AddRow(Constants.WormNominal.TipClearance, geometricalParameters.Depth.TipClearance_c, false);
            depthTable.AddRow(Constants.WormNominal.OutsideAddendumWheel.Name, Constants.WormNominal.OutsideAddendumWheel.Symbol,
                "", Utils.ToString(geometricalParameters.Depth.OutsideAddendumWheel_he2, 3, false));
			
			builder.AddTable(depthTable);
			
			// Thickness rows come in three labelled groups: gearing, worm and wheel. The gearing
			// group shows the computed axial backlash.
			builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_Report_GeneralGeometricParameters_Thickness);
			var thicknessTable = new CoefficientsTable("", false);

			thicknessTable.AddRow("", "", Properties.Resources.IDS_WormGearing_Report_GearingLable);
			thicknessTable.AddRow(Constants.WormNominal.AxialBacklash, geometricalParameters.Thickness.AxialBacklash, false);
			thicknessTable.AddRow("", "", Properties.Resources.IDS_WormGearing_Report_WormLable);
			thicknessTable.AddRow(Constants.WormNominal.ReferenceAxialThreadThickness, geometricalParameters.Thickness.ReferenceAxialThreadThickness_smx1,
				false);
			thicknessTable.AddRow(Constants.WormNominal.ReferenceAxialSpaceWidth, geometricalParameters.Thickness.ReferenceAxialSpaceWidth_emx1, false);
			// Normal thread thickness and normal space width are listed only for cylindrical
			// worms. A globoid worm's worm group has just the two axial values.
			if (!isGlobWorm)
			{
				thicknessTable.AddRow(Constants.WormNominal.NormalThreadThickness, geometricalParameters.Thickness.NormalThreadThickness_sn1, false);
				thicknessTable.AddRow(Constants.WormNominal.NormalSpaceWidth, geometricalParameters.Thickness.NormalSpaceWidth_en1, false);
			}
			// The wheel group always has the transverse tooth thickness and space width, whatever
			// the worm kind.
			thicknessTable.AddRow("", "", Properties.Resources.IDS_WormGearing_Report_WheelLable);
			thicknessTable.AddRow(Constants.WormNominal.ReferenceTransverseToothThickness, geometricalParameters.Thickness.ReferenceTransverseToothThickness_sm2,
				false);
			thicknessTable.AddRow(Constants.WormNominal.ReferenceTransverseSpaceWidth, geometricalParameters.Thickness.ReferenceTransverseSpaceWidth_em2, false);

			builder.AddTable(thicknessTable);
        }
        #endregion
    }
}
