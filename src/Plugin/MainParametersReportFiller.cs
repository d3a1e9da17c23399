/*
 * Builds the "main parameters" section of a gear-pair report from the dialog input (DialogData)
 * and the calculated gear data. FillReport writes onto one shared ReportTemplateBuilder, so its
 * call order is the order of the report: gear type and standard, source contour coefficients,
 * module, the pair table (full edit mode only), nominal geometry for each member, and tool
 * parameters. Nominal geometry is written in one of two layouts: grouped single-value rows for a
 * rack pair, or side-by-side pinion and gear columns for other types. CanFill decides whether this
 * filler runs at all, and PrepareOptions leaves the calculation options unchanged.
 */
using System.Collections.Generic;
using System.Windows;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
	internal class MainParametersReportFiller : IGearPairReportFiller
	{
		/// <summary>
		/// Writes the pairing-type block. The subtitle depends on the edit mode, and the chapter
		/// has one text row joining the type, the gearing kind and the standard.
		/// </summary>
		internal void AddSourceContour(ReportTemplateBuilder builder, DialogData data, GearData gearData)
		{
			if (data.GearEditMode == GearEditMode.Full)
				builder.AddSubtitle(Properties.Resources.IDS_PairingTypeRadioBtnsLbl);
			else
				builder.AddSubtitle(Properties.Resources.IDS_MainParameters_Reprot_TypeSingleObject_Title);

			// Utils.DoublesAreEqual checks whether the lean angle is zero. A zero angle gives the
			// straight-gearing text and any other angle gives the skew text.
			string gearingType = Utils.DoublesAreEqual(0, data.ToothLeaningAngle)
					? Properties.Resources.IDS_StraightGearingType
					: Properties.Resources.IDS_SkewGearingType;

			// The enum description is the default text. Only under Gost is it replaced: External
			// and Rack get one standard resource, Internal gets another, and any other type keeps
			// the description.
			string gost = data.GeometricCalculationStandard.GetDescription();
			if (data.GeometricCalculationStandard == GeometricCalculationStandard.Gost)
			{
				if (data.Type == Type.External || data.Type == Type.Rack)
					gost = Properties.Resources.IDS_Gost16532;
				if (data.Type == Type.Internal)
					gost = Properties.Resources.IDS_Gost19274;
			}

			// Joins the three texts with ", " into a single row, in the order type, gearing kind,
			// standard.
			List<SimpleTextRow> chapterTextRows = new()
			{
				new SimpleTextRow($"{data.Type.GetDescription()}, {gearingType}, {gost}")
			};

			builder.AddChapter(chapterTextRows);
		}

		/// <summary>
		/// Writes the contour standard and a table of its standardized coefficients.
		/// </summary>
		internal void AddGearingType(ReportTemplateBuilder builder, DialogData data)
		{
			builder.AddSubtitle(Properties.Resources.IDS_SourceContourComboBoxLbl);

			builder.AddChapter(new List<SimpleTextRow>
			{
				new SimpleTextRow(TFlex.Gears.Plugin.Properties.Resources.IDS_SourceContourComboBoxLbl, data.ContourStandard.GetDescription()),
				new SimpleTextRow($"{Properties.Resources.IDS_StandartizedParameters}:")
			});

			// Параметр контура
			TwoColumnTable table = new(string.Empty);
			var contourInput = data.ContourInput;
			table.AddRow(Properties.Resources.IDS_PressureAngle, contourInput.PressureAngle);
			// The four coefficients are cast to DoubleParameter and formatted with Utils.ToString.
			// If ContourInput holds another parameter type in one of these slots, the cast throws
			// InvalidCastException. The pressure angle is passed to the table without a cast.
			table.AddRow(Properties.Resources.IDS_RadialBacklashCoeff, Utils.ToString(((DoubleParameter)contourInput.RadialBacklashCoefficient).Value));
			table.AddRow(Properties.Resources.IDS_TipDepthCoeff, Utils.ToString(((DoubleParameter)contourInput.BoundaryToothDepthCoefficient).Value));
			table.AddRow(Properties.Resources.IDS_FilletCoeff, Utils.ToString(((DoubleParameter)contourInput.FilletRadius).Value));
			table.AddRow(Properties.Resources.IDS_BottomDepthCoeff, Utils.ToString(((DoubleParameter)contourInput.HfCoefficient).Value));
			builder.AddTable(table);
		}

		internal void AddModule(ReportTemplateBuilder builder, DialogData data)
		{
            builder.AddSubtitle(Resources.IDS_Module);
            builder.AddChapter(
                new List<SimpleTextRow>
                {
                    new(Resources.IDS_ModuleStandardLabel, data.ModuleStandard.GetDescription()),
                    new(Resources.IDS_ModulComboBoxLbl, data.Module)
                }
            );
        }

		/// <summary>
		/// Writes the pair-level table: ratio, centre distance, gearing angle, three contact ratios
		/// and, in one mode, the entered backlash. FillReport calls this only in Full edit mode.
		/// </summary>
		internal void AddMainParams(ReportTemplateBuilder builder, DialogData data, GearData gearData)
		{
            builder.AddSubtitle(Resources.IDS_MainParamsGridLbl);

            NominalGeneralParameters nominalGeneralParameters = gearData.NominalGeneralParameters;

            CoefficientsTable table = new(string.Empty);

            // A rack pair always reports a ratio of 1, and data.GearRatio is ignored.
            if (data.Type == Type.Rack)
            {
                table.AddRow(Constants.NominalParameters.Ratio, 1);
            }
            else
            {
                table.AddRow(Constants.NominalParameters.Ratio, data.GearRatio);
            }

            table.AddRow(Constants.NominalParameters.CentralDistance, nominalGeneralParameters.CentralDistance);
			table.AddRow(Constants.NominalParameters.GearingAngle, nominalGeneralParameters.GearingAngle);
            table.AddRow(Constants.NominalParameters.EpsilonAlfa, nominalGeneralParameters.EpsilonAlfa);
            table.AddRow(Constants.NominalParameters.EpsilonBeta, nominalGeneralParameters.EpsilonBeta);
            table.AddRow(Constants.NominalParameters.EpsilonGamma, nominalGeneralParameters.EpsilonGamma);

            // The entered normal backlash is shown only for DIN/ISO geometry with the center-distance model;
            // every other combination leaves the row out.
            if (data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso && data.Model == Model.CenterDistance)
            {
                table.AddRow(Constants.NominalParameters.InputBacklashJn, data.UnitBacklash);
            }

            builder.AddTable(table);
        }

        /// <summary>
        /// Writes the tolerance-range row, then the nominal geometry. A rack pair gets the grouped
        /// layout and returns early. Every other type falls through to the two-column pinion/gear
        /// table.
        /// </summary>
        internal void AddMainNomiralParams(ReportTemplateBuilder builder, DialogData data, GearData gearData)
		{
            builder.AddSubtitle(Resources.IDS_NominalGeneralParams);

            NominalGeneralParameters nominalGeneralParameters = gearData.NominalGeneralParameters;

            builder.AddChapter(
                new List<SimpleTextRow>
                {
                    new(Resources.IDS_MainParameters_Reprot_TypeCalculationByNolerance_Title, data.ToleranceRangeType.GetDescription())
                }
            );

            if (data.Type == Type.Rack)
			{
                // Rows with an empty name and an empty value and a resource text in the third slot
                // serve as group headings. The groups are gearing (pitches), pinion and rack, in
                // that order.
                CoefficientsTable paramTable = new(string.Empty);

                paramTable.AddRow(string.Empty, string.Empty, Resources.IDS_GearingBrief);
                paramTable.AddRow(Constants.NominalParameters.NormalPitch, nominalGeneralParameters.NormalPitch);
                paramTable.AddRow(Constants.NominalParameters.TransversePitch, nominalGeneralParameters.TransversePitch);

                paramTable.AddRow(string.Empty, string.Empty, Resources.IDS_PinionLabel);

                // The lean angle and lean direction rows appear only for a non-zero angle, tested
                // the same way as in AddSourceContour.
                if (!Utils.DoublesAreEqual(0, data.ToothLeaningAngle))
                {
                    paramTable.AddRow(Constants.NominalParameters.LeaningAngle, data.ToothLeaningAngle);
                    paramTable.AddRow(Resources.IDS_LeaningDirection, string.Empty, gearData.ProfileRotationAngle.PinionObjectsType.GetDescription());
                }

                // The teeth count is cast to int before it goes into the table.
                paramTable.AddRow(Constants.NominalParameters.TeethNumber, (int)data.PinionTeethNumber);
                paramTable.AddRow(Constants.NominalParameters.Shift, data.OffsetFirstObj);
                paramTable.AddRow(Constants.NominalParameters.NormalPitchToothThickness, nominalGeneralParameters.NormalPitchToothThickness.Pinion);
                paramTable.AddRow(Constants.NominalParameters.TransversePitchToothThickness, nominalGeneralParameters.TransversePitchToothThickness.Pinion);

                paramTable.AddRow(Constants.NominalParameters.FaceWidth, data.PinionDepth);
                paramTable.AddRow(Constants.NominalParameters.PitchDiameter, nominalGeneralParameters.PitchDiameter.Pinion);
                paramTable.AddRow(Constants.NominalParameters.BasicDiameter, nominalGeneralParameters.BasicDiameter.Pinion);
                paramTable.AddRow(Constants.NominalParameters.DaDiameter, nominalGeneralParameters.DaDiameter.Pinion);
                paramTable.AddRow(Constants.NominalParameters.DfDiameter, nominalGeneralParameters.DfDiameter.Pinion);
                paramTable.AddRow(Constants.NominalParameters.WorkDiameter, nominalGeneralParameters.WorkDiameter.Pinion);

                if (data.ChevronInput.HasChevron)
                {
                    paramTable.AddRow(Constants.NominalParameters.ChevronGroove, data.ChevronInput.Pinion.GrooveDepth);
                }

                // The rack group repeats the pinion's row set, minus the diameters, and adds the
                // rack length.
                paramTable.AddRow(string.Empty, string.Empty, Resources.IDS_RackLabel);

                if (!Utils.DoublesAreEqual(0, data.ToothLeaningAngle))
                {
                    paramTable.AddRow(Constants.NominalParameters.LeaningAngle, data.ToothLeaningAngle);
                    paramTable.AddRow(Resources.IDS_LeaningDirection, string.Empty, gearData.ProfileRotationAngle.GearObjectsType.GetDescription());
                }

                paramTable.AddRow(Constants.NominalParameters.TeethNumber, (int)data.GearTeethNumber);
                paramTable.AddRow(Constants.NominalParameters.Shift, data.OffsetSecondObj);
                paramTable.AddRow(Constants.NominalParameters.NormalPitchToothThickness, nominalGeneralParameters.NormalPitchToothThickness.Gear);
                paramTable.AddRow(Constants.NominalParameters.TransversePitchToothThickness, nominalGeneralParameters.TransversePitchToothThickness.Gear);
                paramTable.AddRow(Constants.NominalParameters.FaceWidth, data.GearDepth);
                paramTable.AddRow(Resources.IDS_RackLengthLabel, string.Empty, data.RackLenght);

                if (data.ChevronInput.HasChevron)
                {
                    paramTable.AddRow(Constants.NominalParameters.ChevronGroove, data.ChevronInput.Gear.GrooveDepth);
                }

                builder.AddTable(paramTable);

                // Without this return, the rack data would also be written a second time in the
                // paired layout below.
                return;
            }

            CoefficientsTable table = new(string.Empty, true);

            if (!Utils.DoublesAreEqual(0, data.ToothLeaningAngle))
            {
                // A single lean angle holds for both members, so the same value fills both
                // columns. The direction, however, comes separately for each member from
                // ProfileRotationAngle.
                table.AddRow(Constants.NominalParameters.LeaningAngle, new DoublePair()
                {
                    Pinion = data.ToothLeaningAngle,
                    Gear = data.ToothLeaningAngle
                });
                table.AddRow(Resources.IDS_LeaningDirection, string.Empty, gearData.ProfileRotationAngle.PinionObjectsType.GetDescription(), gearData.ProfileRotationAngle.GearObjectsType.GetDescription());
            }

            table.AddRow(Constants.NominalParameters.PitchDiameter, nominalGeneralParameters.PitchDiameter);
            table.AddRow(Constants.NominalParameters.BasicDiameter, nominalGeneralParameters.BasicDiameter);
            table.AddRow(Constants.NominalParameters.DaDiameter, nominalGeneralParameters.DaDiameter);
            table.AddRow(Constants.NominalParameters.DfDiameter, nominalGeneralParameters.DfDiameter);
            table.AddRow(Constants.NominalParameters.WorkDiameter, nominalGeneralParameters.WorkDiameter);
            table.AddRow(Constants.NominalParameters.NormalPitchToothThickness, nominalGeneralParameters.NormalPitchToothThickness);
            table.AddRow(Constants.NominalParameters.TransversePitchToothThickness, nominalGeneralParameters.TransversePitchToothThickness);
            // Normal and transverse pitch are single values for the pair, copied into both
            // columns.
            table.AddRow(Constants.NominalParameters.NormalPitch, new DoublePair()
            {
                Pinion = nominalGeneralParameters.NormalPitch, 
                Gear = nominalGeneralParameters.NormalPitch
            });
            table.AddRow(Constants.NominalParameters.TransversePitch, new DoublePair()
            {
                Pinion = nominalGeneralParameters.TransversePitch,
                Gear = nominalGeneralParameters.TransversePitch
            });
            table.AddRow(Constants.NominalParameters.TeethNumber, new DoublePair() 
            { 
                Pinion = (int)data.PinionTeethNumber, 
                Gear = (int)data.GearTeethNumber
            });
            table.AddRow(Constants.NominalParameters.FaceWidth, new DoublePair()
            {
                Pinion = data.PinionDepth,
                Gear = data.GearDepth
            });
            table.AddRow(Constants.NominalParameters.Shift, new DoublePair()
            {
                Pinion = data.OffsetFirstObj,
                Gear = data.OffsetSecondObj
            });

            // The chevron groove row is added only when HasChevron is set, with a separate groove
            // depth for each member.
            if (data.ChevronInput.HasChevron)
            {
                table.AddRow(Constants.NominalParameters.ChevronGroove, new DoublePair()
                {
                    Pinion = data.ChevronInput.Pinion.GrooveDepth,
                    Gear = data.ChevronInput.Gear.GrooveDepth
                });
            }

            builder.AddTable(table);
        }

        public string GetTitle()
		{
			// Title resource under which the report shows this section.
			return Resources.IDS_Report_Title_MainParams;
		}

        /// <summary>
        /// Runs the section writers in fixed order on the same builder. AddMainParams is skipped
        /// unless the edit mode is Full.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            AddSourceContour(builder, data, calculatedGearData.GearData);
            AddGearingType(builder, data);
            AddModule(builder, data);

            if (data.GearEditMode == GearEditMode.Full)
            {
                AddMainParams(builder, data, calculatedGearData.GearData);
            }

            AddMainNomiralParams(builder, data, calculatedGearData.GearData);
            AddToolParameters(builder, data);
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            // Returns true only for a GearingReportChapter whose Gost option is exactly true. A
            // null (unset) option or any other chapter type gives false.
            return chapters is GearingReportChapter gearingChapter ? gearingChapter.Gost.IsChecked == true : false;
        }

        /// <summary>
        /// Intentionally empty: this filler needs no extra calculation options.
        /// </summary>
        public void PrepareOptions(CalculationOptions options)
		{
		}

        /// <summary>
        /// Writes the pinion tool and then the gear-side tool. Cutter teeth count and shift are
        /// listed only when that side uses a gear cutter and is part of the 3D build. The rack
        /// radius coefficient is listed when that side uses a rounded rack.
        /// </summary>
        private void AddToolParameters(ReportTemplateBuilder builder, DialogData data)
        {
            builder.AddSubtitle(Resources.IDS_BevelGearing_Tool);

            TwoColumnTable table = new(string.Empty);

            table.AddRow(Resources.IDS_ToolSelectionLabel, data.GearManufacturingType.GetDescription());

            if (data.GearManufacturingType == GearManufacturingType.GearCutter)
            {
                // Pinion-and-gear builds list both cutters, so PinionAndGear appears here and in the gear-side
                // check below.
                if (data.BuildType3D == BuildType3D.Pinion || data.BuildType3D == BuildType3D.PinionAndGear)
                {
                    table.AddRow(Resources.IDS_PinionCutterTeethNumber, data.GearCutterInput.PinionCutterTeethNumber);
                    table.AddRow(Resources.IDS_PinionCutterShiftCoefficientLabel, data.GearCutterInput.PinionCutterShift);
                }
            }

            if (data.GearManufacturingType == GearManufacturingType.RoundedRack)
            {
                table.AddRow(Resources.IDS_RackRadiusCoefficient, data.RackInput.RackRadius);
            }

            // Only the label of the gear-side tool row depends on whether the pair is a rack. The
            // value always comes from GearManufacturingTypeGear.
            if (data.Type == Type.Rack)
            {
                table.AddRow(Resources.IDS_ToolSelectionLabel_Rack, data.GearManufacturingTypeGear.GetDescription());
            }
            else
            {
                table.AddRow(Resources.IDS_ToolSelectionLabel_Gear, data.GearManufacturingTypeGear.GetDescription());
            }

            if (data.GearManufacturingTypeGear == GearManufacturingType.GearCutter)
            {
                if (data.BuildType3D == BuildType3D.Gear || data.BuildType3D == BuildType3D.PinionAndGear)
                {
                    table.AddRow(Resources.IDS_GearCutterTeethNumber, data.GearCutterInput.GearCutterTeethNumber);
                    table.AddRow(Resources.IDS_GearCutterShiftCoefficientLabel, data.GearCutterInput.GearCutterShift);
                }
            }

            if (data.GearManufacturingTypeGear == GearManufacturingType.RoundedRack)
            {
                table.AddRow(Resources.IDS_RackRadiusCoefficient, data.RackInput.RackRadiusGear);
            }

            builder.AddTable(table);
        }
    }
}
