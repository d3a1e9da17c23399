/*
 * Builds the geometric analysis chapter of a bevel gear report for the ISO 23509, GOST
 * 19624-74/19326-73 or DIN 3971 standard. PrepareOptions adds the calculation flag for the
 * geometry standard in the gear pair's parameters. FillReport then writes the standard's name, the
 * one input distance for that standard, and a table of computed measurement results. For the GOST
 * accuracy standard, FillReport first computes tooth-thickness deviations into static fields.
 * AddGostResults later reads those fields to print limits next to three chord values, so these
 * fields must be set before the results are added.
 */
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Instances carry no state of their own. The deviation fields below are static and shared by
    /// all instances.
    /// </summary>
    internal class BevelGeomAnalysisReportFiller : IBevelGearReportFiller
    {
        /// <summary>
        /// Returns the localized chapter title used for this section.
        /// </summary>
        public string GetTitle()
        {
            return Properties.Resources.IDS_BevelReport_GeomAnalysis;
        }

        /// <summary>
        /// Можно ли заполнить данный отчет.
        /// </summary>
        /// <param name="chapters">Главы отчета.</param>
        public bool CanFill(ReportChapterBase chapters)
        {
            // Returns false for a null chapter or one that is not a GearingReportChapter.
            // Otherwise it mirrors the geometrical analysis check box.
            return ((chapters as GearingReportChapter)?.GeometricalAnalysis.IsChecked).GetValueOrDefault();
        }

        /// <summary>
        /// Подготовить параметры для расчета.
        /// </summary>
        public void PrepareOptions(ref BevelCalcOptions options, BevelGearPair bevelGearPair)
        {
            // Each flag is OR-ed into the caller's options, so flags from other fillers stay set.
            // A standard not listed here adds nothing.
            switch (bevelGearPair.Parameters.GeometryAnalysis.Standard)
            {
                case CalcStandard.ISO23509:
                    options |= BevelCalcOptions.ForceIsoGeometricalAnalysis;
                    break;
                case CalcStandard.Gost19624_74_19326_73:
                    options |= BevelCalcOptions.ForceGostGeometricalAnalysis;
                    break;
                case CalcStandard.Din3971:
                    options |= BevelCalcOptions.ForceDinGeometricalAnalysis;
                    break;
            }
        }

        /// <summary>
        /// Заполнить шаблон результатами расчета.
        /// </summary>
        /// <param name="builder">Построитель шаблона отчета.</param>
        /// <param name="gearingInput">Входные данные зацепления.</param>
        /// <param name="calculatedGearData">Результаты расчета колёс.</param>
        public void FillReport(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData calculatedGearData)
        {
            // This branches on the accuracy standard, while the results below branch on the
            // geometry standard. With GOST geometry but ISO or DIN accuracy, the GOST chord rows
            // are printed with the default deviation objects assigned below.
            switch (gearingInput.AccuracyInput.AccuracyStandard)
            {
                case BevelAccuracyStandard.Gost1758:
                    // When the accuracy standard is not GOST these fields are reset to empty
                    // objects, so no values of an earlier GOST run are printed.
                    _meanDeviations = BevelGostDrawingTable.MeanDeviations(calculatedGearData.BevelStandardParameters, calculatedGearData.AccuracyAnalysisGost);
                    _outerDeviations = BevelGostDrawingTable.OuterDeviations(calculatedGearData.BevelStandardParameters, calculatedGearData.AccuracyAnalysisGost);
                    _measuredDeviations = BevelGostDrawingTable.MeasuredDeviations(calculatedGearData.BevelStandardParameters, calculatedGearData.AccuracyAnalysisGost);
                    break;
                default:
                    // Fresh objects are assigned instead of keeping the previous ones, so nothing
                    // from an earlier report carries over into this one.
                    _meanDeviations = new GostDevietionsForTableObject();
                    _outerDeviations = new GostDevietionsForTableObject();
                    _measuredDeviations = new GostDevietionsForTableObject();
                    break;
            }
            // The deviation fields must be set before this line because AddResults reaches
            // AddGostResults, which reads them.
            AddStandard(builder, gearingInput);
            AddSourceData(builder, gearingInput);
            AddResults(builder, gearingInput, calculatedGearData);
        }

        private static void AddStandard(ReportTemplateBuilder builder, GearingInput gearingInput)
        {
            builder.AddSubtitle(Properties.Resources.IDS_BevelReport_GeomAnalysis_Standard);
            // Prints the description text of the geometry standard, not the enum member name.
            var rows = new List<SimpleTextRow>()
            {
                new SimpleTextRow(Properties.Resources.IDS_BevelGearing_StandardGeomAnalysis_Standard,
                gearingInput.GeometryAnalysis.Standard.GetDescription())
            };
            builder.AddChapter(rows);
        }

        private static void AddSourceData(ReportTemplateBuilder builder, GearingInput gearingInput)
        {
            builder.AddSubtitle(Properties.Resources.IDS_BevelReport_GeomAnalysis_Source);
            var table = new CoefficientsTable("", true);
            var geometricalInput = gearingInput.GeometryAnalysis;
            // Exactly one row is added, and its label, symbol and input field depend on the
            // standard. For any other standard the table is still added to the builder with no
            // rows.
            switch (gearingInput.GeometryAnalysis.Standard)
            {
                case CalcStandard.ISO23509:
                    // The second argument is the printed symbol. This overload takes the label and
                    // symbol separately instead of one constant.
                    table.AddRow(Properties.Resources.IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToCheckedSection, "Rₓ₁,₂", geometricalInput.ConeDistanceToCheckedSection, false);
                    break;
                case CalcStandard.Gost19624_74_19326_73:
                    table.AddRow(Properties.Resources.IDS_BevelGearing_StandardGeomAnalysis_MeasureSectionDistance, "l'ₓ", geometricalInput.MeasureSectionDistance, false);
                    break;
                case CalcStandard.Din3971:
                    table.AddRow(Properties.Resources.IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToMeasureSection, "R₁,₂", geometricalInput.ConeDistanceToMeasureSection, false);
                    break;
            }
            builder.AddTable(table);
        }

        private static void AddResults(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData calculatedGearData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_BevelReport_GeomAnalysis_Results);
            // Each standard reads a different computed parameter object. The helpers return early
            // on null, leaving the results subtitle with no table.
            switch (gearingInput.GeometryAnalysis.Standard)
            {
                case CalcStandard.ISO23509:
                    var isoDefaults = calculatedGearData.BevelStandardParametersIso;
                    AddIsoResults(builder, isoDefaults);
                    break;
                case CalcStandard.Gost19624_74_19326_73:
                    var gostDefaults = calculatedGearData.BevelStandardParameters;
                    AddGostResults(builder, gostDefaults);
                    break;
                case CalcStandard.Din3971:
                    var dinDefaults = calculatedGearData.BevelStandardParametersDin;
                    AddDinResults(builder, dinDefaults);
                    break;
            }
        }

        private static void AddIsoResults(ReportTemplateBuilder builder, BevelStandardParametersIso input)
        {
            // A missing ISO result skips the table entirely instead of printing empty rows.
            if (input == null)
                return;
            var table = new CoefficientsTable("", true);
            table.AddRow(Constants.BevelStandardGeometricalIso.MeanNormalChordalThickness, input.MeanNormalChordalThickness, false, "");
            table.AddRow(Constants.BevelStandardGeometricalIso.MeanChordalAddendum, input.MeanChordalAddendum, false, "");
            table.AddRow(Constants.BevelStandardGeometricalIso.ConeDistanceToCheckedSection, input.ConeDistanceToCheckedSection, false, "");
            // This row uses the separate name and symbol overload and passes the value already
            // formatted with ToString(3), unlike the numeric rows above.
            table.AddRow(Constants.BevelStandardGeometricalIso.ProfileShiftCoefficientPinion.Name, Constants.BevelStandardGeometricalIso.ProfileShiftCoefficientPinion.Symbol, input.ProfileShiftCoefficientPinionWithMinLimit.Value.ToString(3), "");
            builder.AddTable(table);
        }

        private static void AddGostResults(ReportTemplateBuilder builder, BevelStandardParameters input)
        {
            if (input == null)
                return;
            // Three rows pair each pinion and wheel value with upper and bottom limits. Mean
            // constant chord uses _meanDeviations, outer constant chord uses _outerDeviations, and
            // pitch chord thickness in the measure section uses _measuredDeviations. Each
            // deviation object's Gear part goes with the Wheel value.
            var table = new CoefficientsTable("", true);
            table.AddRow(Constants.BevelStandardGeometrical.MeanConstantChord,
                new GostDevietionsForTableValues(input.MeanConstantChord.Pinion, _meanDeviations.Pinion.UpperLimit, _meanDeviations.Pinion.BottomLimit),
                new GostDevietionsForTableValues(input.MeanConstantChord.Wheel, _meanDeviations.Gear.UpperLimit, _meanDeviations.Gear.BottomLimit));
            // Rows without deviations use the plain numeric overload with false and an empty
            // string.
            table.AddRow(Constants.BevelStandardGeometrical.HeightToMeanConstantChord, input.HeightToMeanConstantChord, false, "");
            table.AddRow(Constants.BevelStandardGeometrical.OuterConstantChord,
                new GostDevietionsForTableValues(input.OuterConstantChord.Pinion, _outerDeviations.Pinion.UpperLimit, _outerDeviations.Pinion.BottomLimit),
                new GostDevietionsForTableValues(input.OuterConstantChord.Wheel, _outerDeviations.Gear.UpperLimit, _outerDeviations.Gear.BottomLimit));
            table.AddRow(Constants.BevelStandardGeometrical.HeightToOuterConstantChord, input.HeightToOuterConstantChord, false, "");
            table.AddRow(Constants.BevelStandardGeometrical.MeanPitchChord, input.MeanPitchChord, false, "");
            table.AddRow(Constants.BevelStandardGeometrical.HeightToMeanPitchChord, input.HeightToMeanPitchChord, false, "");
            table.AddRow(Constants.BevelStandardGeometrical.OuterPitchChord, input.OuterPitchChord, false, "");
            table.AddRow(Constants.BevelStandardGeometrical.HeightToOuterPitchChord, input.HeightToOuterPitchChord, false, "");
            table.AddRow(Constants.BevelStandardGeometrical.DistanceToMeasureSection, input.DistanceToMeasureSection, false, "");
            table.AddRow(Constants.BevelStandardGeometrical.ConeDistanceToMeasureSection, input.ConeDistanceToMeasureSection, false, "");
            table.AddRow(Constants.BevelStandardGeometrical.TransverseThicknessInMeasureSection, input.TransverseThicknessInMeasureSection, false, "");
            table.AddRow(Constants.BevelStandardGeometrical.PitchChordThicknessInMeasureSection,
                new GostDevietionsForTableValues(input.PitchChordThicknessInMeasureSection.Pinion, _measuredDeviations.Pinion.UpperLimit, _measuredDeviations.Pinion.BottomLimit),
                new GostDevietionsForTableValues(input.PitchChordThicknessInMeasureSection.Wheel, _measuredDeviations.Gear.UpperLimit, _measuredDeviations.Gear.BottomLimit));
            table.AddRow(Constants.BevelStandardGeometrical.HeightToPitchChordInMeasureSection, input.HeightToPitchChordInMeasureSection, false, "");
            builder.AddTable(table);
        }

        private static void AddDinResults(ReportTemplateBuilder builder, BevelStandardParametersDin input)
        {
            // A missing DIN result skips the table. Only four measurement-section rows are
            // printed, fewer than in the GOST table.
            if (input == null)
                return;
            var table = new CoefficientsTable("", true);
            table.AddRow(Constants.BevelStandardGeometricalDin.ConeDistanceToMeasureSection, input.ConeDistanceToMeasureSection, false, "");
            table.AddRow(Constants.BevelStandardGeometricalDin.TransverseThicknessInMeasureSection, input.TransverseThicknessInMeasureSection, false, "");
            table.AddRow(Constants.BevelStandardGeometricalDin.PitchChordThicknessInMeasureSection, input.PitchChordThicknessInMeasureSection, false, "");
            table.AddRow(Constants.BevelStandardGeometricalDin.HeightToPitchChordInMeasureSection, input.HeightToPitchChordInMeasureSection, false, "");
            builder.AddTable(table);
        }

        /// <summary>
        /// These fields are static, so their values are shared by every instance; FillReport
        /// sets them anew for each report.
        /// </summary>
        private static GostDevietionsForTableObject _meanDeviations = new GostDevietionsForTableObject();
        /// <summary>
        /// The outer and measured deviation fields follow the same rule as _meanDeviations: all
        /// three are reassigned together in each FillReport call.
        /// </summary>
        private static GostDevietionsForTableObject _outerDeviations = new GostDevietionsForTableObject();
        private static GostDevietionsForTableObject _measuredDeviations = new GostDevietionsForTableObject();
    }
}
