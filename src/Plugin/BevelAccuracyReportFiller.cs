/*
 * Builds the accuracy chapter of a bevel gear report for the GOST 1758, ISO 17485 or DIN 3965
 * accuracy standard. PrepareOptions runs first and adds a calculation flag for the standard named
 * in the gear pair's parameters, so the calculation produces the analysis this chapter reads back.
 * FillReport then writes three sections in a fixed order: the standard's name, the grades and
 * tolerance classes entered for it, and the tolerance values. Each section branches on the same
 * accuracy standard and calls a per-standard helper. Most values come from the input data; ISO and
 * DIN also use computed analysis results.
 */
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds no fields, so each call works only from its arguments and one instance can serve any
    /// number of reports.
    /// </summary>
    internal class BevelAccuracyReportFiller : IBevelGearReportFiller
    {
        /// <summary>
        /// Название главы в отчете.
        /// </summary>
        public string GetTitle()
        {
            return Properties.Resources.IDS_Report_Title_Accuracy;
        }

        /// <summary>
        /// Можно ли заполнить данный отчет.
        /// </summary>
        /// <param name="chapters">Главы отчета.</param>
        public bool CanFill(ReportChapterBase chapters)
        {
            // The `as` cast gives null for a null argument or for any other chapter type, and
            // GetValueOrDefault turns the resulting null into false. The chapter is filled only
            // when the accuracy item of a gearing chapter is checked.
            return ((chapters as GearingReportChapter)?.Accuracy.IsChecked).GetValueOrDefault();
        }

        /// <summary>
        /// Подготовить параметры для расчета.
        /// </summary>
        public void PrepareOptions(ref BevelCalcOptions options, BevelGearPair bevelGearPair)
        {
            // Flags are OR-ed into the caller's value, passed by ref, so flags set by other
            // fillers are kept. A standard not listed here leaves the options unchanged. This
            // reads the standard from the gear pair's parameters, while FillReport branches on
            // GearingInput.AccuracyInput.
            switch (bevelGearPair.Parameters.AccuracyInput.AccuracyStandard)
            {
                case BevelAccuracyStandard.Iso17485:
                    options |= BevelCalcOptions.ForceIsoAccuracyAnalysis;
                    break;
                case BevelAccuracyStandard.Din3965:
                    options |= BevelCalcOptions.ForceDinAccuracyAnalysis;
                    break;
                case BevelAccuracyStandard.Gost1758:
                    options |= BevelCalcOptions.ForceGostAccuracyAnalysis;
                    break;
            }
        }

        /// <summary>
        /// Заполнить шаблон результатами расчета.
        /// </summary>
        /// <param name="builder">Построитель шаблона отчета.</param>
        /// <param name="gearingInput">Входные данные зацепления.</param>
        /// <param name="computedBevelData">Результаты расчета колёс.</param>
        public void FillReport(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData computedBevelData)
        {
            // The order of the three calls sets the order of the sections in the report, because
            // each helper appends its subtitle and tables to the builder.
            AddStandard(builder, gearingInput);
            AddQualifiers(builder, gearingInput);
            AddTolerances(builder, gearingInput, computedBevelData);
        }
        
        /// <summary>
        /// Добавить к отчету колонку с информацией о стандарте.
        /// </summary>
        private void AddStandard(ReportTemplateBuilder builder, GearingInput gearingInput)
        {
            builder.AddSubtitle(Properties.Resources.IDS_BevelReport_Accuracy_Standard);
            // A one-row chapter whose value is the enum's description text, not its member name.
            var rows = new List<SimpleTextRow>()
            {
                new SimpleTextRow(Properties.Resources.IDS_BevelAccuracy_Standard,
                gearingInput.AccuracyInput.AccuracyStandard.GetDescription())
            };
            builder.AddChapter(rows);
        }

        /// <summary>
        /// Добавить к отчету колонку разных квалитетов.
        /// </summary>
        private void AddQualifiers(ReportTemplateBuilder builder, GearingInput gearingInput)
        {
            builder.AddSubtitle(Properties.Resources.IDS_BevelReport_Accuracy_Qualifiers);
            // There is no default branch, so a standard outside these three leaves the qualifiers
            // subtitle with no table under it. AddTolerances behaves the same way.
            switch (gearingInput.AccuracyInput.AccuracyStandard)
            {
                case BevelAccuracyStandard.Gost1758:
                    FillGostQualifers(builder, gearingInput.AccuracyInput.AccuracyGostInput);
                    break;
                case BevelAccuracyStandard.Iso17485:
                    FillIsoQualifers(builder, gearingInput.AccuracyInput.AccuracyIsoInput);
                    break;
                case BevelAccuracyStandard.Din3965:
                    FillDinQualifiers(builder, gearingInput.AccuracyInput.AccuracyDinInput);
                    break;
            }
        }

        private void FillGostQualifers(ReportTemplateBuilder builder, AccuracyGostInput input)
        {
            // The table is created with an empty title because the subtitle added in AddQualifiers
            // already heads it.
            var qualifiersTable = new TwoColumnTable("");
            // With DifferentAccuracyGrade set, five rows are printed: kinematic and smoothness
            // grades for the pinion and the wheel each, plus one contact grade. Otherwise a single
            // common grade row replaces all five.
            if (input.DifferentAccuracyGrade)
            {
                qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Gost_KinematicGradePinion, input.KinematicNormPinionGrade);
                qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Gost_KinematicGradeWheel, input.KinematicNormWheelGrade);
                qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Gost_SmoothnessGradePinion, input.SmoothNormPinionGrade);
                qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Gost_SmoothnessGradeWheel, input.SmoothNormWheelGrade);
                qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Gost_ContactGradeSelect, input.ContactNormGrade);
            }
            else
                qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Gost_CommonGrade, input.CommonAccuracyGrade);
            // These three rows are printed in both branches. The coupling and backlash types are
            // converted to text with ToString, while the grade values above go to AddRow
            // unconverted.
            qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Gost_CouplingAccuracyType, input.CouplingAccuracyType.ToString());
            qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Gost_BacklashAccuracyTypePinion, input.BacklashAccuracyTypePinion.ToString());
            qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Gost_BacklashAccuracyTypeWheel, input.BacklashAccuracyTypeWheel.ToString());
            builder.AddTable(qualifiersTable);
        }

        private void FillIsoQualifers(ReportTemplateBuilder builder, AccuracyIsoInput input)
        {
            var qualifiersTable = new TwoColumnTable("");
            // The ISO grades are printed separately for the pinion and the wheel. There is no
            // shared-grade branch as in the GOST case.
            qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Iso_GradePinion, input.AccuracyGradePinion);
            qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Iso_GradeWheel, input.AccuracyGradeWheel);
            // Both option rows print the enum description text rather than the raw member name.
            qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Iso_SingleFlankTypicalValues, input.SingleFlankTypicalValues.GetDescription());
            qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Iso_ThicknessType, input.ThicknessInputType.GetDescription());
            builder.AddTable(qualifiersTable);
            // The small break separates the text table of grades and options from the numeric
            // table of thickness and backlash limits below it.
            builder.AddSmallBreak();
            // Row labels for this table come from Constants rather than from the localized
            // resources used for the grade table.
            var deviationsTable = new CoefficientsTable("", true);
            deviationsTable.AddRow(Constants.BevelAccuracyIsoDeviations.MeanNormalThicknessMax, input.MeanNormalThicknessMax);
            deviationsTable.AddRow(Constants.BevelAccuracyIsoDeviations.MeanNormalThicknessMin, input.MeanNormalThicknessMin);
            // The thickness rows use the two-argument AddRow overload, while the four backlash
            // rows pass false and an empty string as the extra arguments.
            deviationsTable.AddRow(Constants.BevelAccuracyIsoDeviations.MeanNormalBacklashMax, input.MeanNormalBacklashMax, false, "");
            deviationsTable.AddRow(Constants.BevelAccuracyIsoDeviations.MeanNormalBacklashMin, input.MeanNormalBacklashMin, false, "");
            deviationsTable.AddRow(Constants.BevelAccuracyIsoDeviations.OuterNormalBacklashMax, input.OuterNormalBacklashMax, false, "");
            deviationsTable.AddRow(Constants.BevelAccuracyIsoDeviations.OuterNormalBacklashMin, input.OuterNormalBacklashMin, false, "");
            builder.AddTable(deviationsTable);
        }

        private void FillDinQualifiers(ReportTemplateBuilder builder, AccuracyDinInput input)
        {
            var qualifiersTable = new TwoColumnTable("");
            // DIN qualifiers need only one numeric table: two grades followed by the DIN 3967
            // deviation and tolerance series.
            qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Din_GradePinion, input.AccuracyGradePinion);
            qualifiersTable.AddRow(Properties.Resources.IDS_BevelAccuracy_Din_GradeWheel, input.AccuracyGradeWheel);
            // Abmassreiche is converted to text with ToString, while Toleranzereiche is passed
            // unconverted.
            qualifiersTable.AddRow(Constants.AccuracyAnalysis.Din3967Abmassreiche, input.Din3967Abmassreiche.ToString());
            qualifiersTable.AddRow(Constants.AccuracyAnalysis.Din3967Toleranzereiche, input.Din3967Toleranzereiche);
            builder.AddTable(qualifiersTable);
        }

        private void AddTolerances(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData computedBevelData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_BevelReport_Accuracy_Tolerances);
            // Each standard takes its values from a different source. GOST reads only norms stored
            // in the input, ISO and DIN also receive their computed analysis object from
            // ComputedBevelData.
            switch (gearingInput.AccuracyInput.AccuracyStandard)
            {
                case BevelAccuracyStandard.Gost1758:
                    FillGostTolerances(builder, gearingInput);
                    break;
                case BevelAccuracyStandard.Iso17485:
                    FillIsoTolerances(builder, gearingInput, computedBevelData.AccuracyAnalysisIso);
                    break;
                case BevelAccuracyStandard.Din3965:
                    FillDinTolerances(builder, gearingInput, computedBevelData.AccuracyAnalysisDin);
                    break;
            }
        }

        private void FillGostTolerances(ReportTemplateBuilder builder, GearingInput gearingInput)
        {
            // This adds a second subtitle under the tolerances subtitle. The four norm groups
            // below each get a sub-subtitle and a table of their own.
            builder.AddSubtitle(Properties.Resources.IDS_BevelAccuracyGostParameters_ParametersTitle);
            builder.AddSubSubTitle(Properties.Resources.IDS_BevelAccuracyGostParameters_Kinematic);

            // All GOST norm tables read values already stored in AccuracyGostInput, so the
            // computed data is not needed here.
            var kinematicNorms = gearingInput.AccuracyInput.AccuracyGostInput.KinematicNorms;
            var kinematicNormsTable = new CoefficientsTable("", true);
            // Rows built with false and an empty string as extra arguments alternate here with
            // rows that use the two-argument overload, so the two kinds can be mixed within one
            // table.
            kinematicNormsTable.AddRow(Constants.BevelAccuracyParametersGost.FDashi0Param, kinematicNorms.FDashi0Param, false, "");
            kinematicNormsTable.AddRow(Constants.BevelAccuracyParametersGost.FDashiParam, kinematicNorms.FDashiParam);
            kinematicNormsTable.AddRow(Constants.BevelAccuracyParametersGost.FrParam, kinematicNorms.FrParam);
            kinematicNormsTable.AddRow(Constants.BevelAccuracyParametersGost.FcParam, kinematicNorms.FcParam);
            kinematicNormsTable.AddRow(Constants.BevelAccuracyParametersGost.FDoubleDashiSumm0Param, kinematicNorms.FDoubleDashiSumm0Param, false, "");
            kinematicNormsTable.AddRow(Constants.BevelAccuracyParametersGost.FupsilonjParam, kinematicNorms.FupsilonjParam, false, "");
            kinematicNormsTable.AddRow(Constants.BevelAccuracyParametersGost.kParameter, kinematicNorms.KParameter);
            kinematicNormsTable.AddRow(Constants.BevelAccuracyParametersGost.FpkParam, kinematicNorms.FpkParam);
            kinematicNormsTable.AddRow(Constants.BevelAccuracyParametersGost.FpParam, kinematicNorms.FpParam);
            builder.AddTable(kinematicNormsTable);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelAccuracyGostParameters_Smothness);
            var smoothnessNorms = gearingInput.AccuracyInput.AccuracyGostInput.SmoothnessNorms;
            var smoothnessNormsTable = new CoefficientsTable("", true);
            // fpt is the only smoothness row that passes true as the third argument.
            smoothnessNormsTable.AddRow(Constants.BevelAccuracyParametersGost.fptParam, smoothnessNorms.FptParam, true);
            smoothnessNormsTable.AddRow(Constants.BevelAccuracyParametersGost.fDoubleDashiSumm0Param, smoothnessNorms.FDoubleDashiSumm0Param, false, "");
            smoothnessNormsTable.AddRow(Constants.BevelAccuracyParametersGost.fcParam, smoothnessNorms.FcParam);
            smoothnessNormsTable.AddRow(Constants.BevelAccuracyParametersGost.fAMParam, smoothnessNorms.FAMParam);
            smoothnessNormsTable.AddRow(Constants.BevelAccuracyParametersGost.fzz0Param, smoothnessNorms.Fzz0Param);
            smoothnessNormsTable.AddRow(Constants.BevelAccuracyParametersGost.fzkParam, smoothnessNorms.FzkParam);
            smoothnessNormsTable.AddRow(Constants.BevelAccuracyParametersGost.fzk0Param, smoothnessNorms.Fzk0Param, false, "");
            builder.AddTable(smoothnessNormsTable);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelAccuracyGostParameters_Contact);
            var contactNorms = gearingInput.AccuracyInput.AccuracyGostInput.ContactNorms;
            var contactNormsTable = new CoefficientsTable("", true);
            contactNormsTable.AddRow(Constants.BevelAccuracyParametersGost.faParam, contactNorms.FaParam, false, "");
            // The two minimum contact-patch rows pass "%" where the other rows in this file pass
            // an empty string.
            contactNormsTable.AddRow(Constants.BevelAccuracyParametersGost.MinContactDimensionByToothLength, contactNorms.MinContactDimensionByToothLength, false, "%");
            contactNormsTable.AddRow(Constants.BevelAccuracyParametersGost.MinContactDimensionByToothDepth, contactNorms.MinContactDimensionByToothDepth, false, "%");
            builder.AddTable(contactNormsTable);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelAccuracyGostBacklash);
            // The backlash table is created before its norms object is read, the reverse of the
            // other three groups. Either order gives the same table.
            var backlashNormsTable = new CoefficientsTable("", true);
            var backlashNorms = gearingInput.AccuracyInput.AccuracyGostInput.BacklashNorms;
            backlashNormsTable.AddRow(Constants.BevelAccuracyBacklashNormsGost.jnminParam, backlashNorms.JnminParam, false, "");
            // Esumm passes true together with an empty string, the only backlash row that sets
            // this flag.
            backlashNormsTable.AddRow(Constants.BevelAccuracyBacklashNormsGost.Esumm, backlashNorms.Esumm, true, "");
            backlashNormsTable.AddRow(Constants.BevelAccuracyBacklashNormsGost.Escs, backlashNorms.Escs);
            backlashNormsTable.AddRow(Constants.BevelAccuracyBacklashNormsGost.TH, backlashNorms.TH);
            backlashNormsTable.AddRow(Constants.BevelAccuracyBacklashNormsGost.EscseOuter, backlashNorms.EscseOuter);
            backlashNormsTable.AddRow(Constants.BevelAccuracyBacklashNormsGost.THsceOuter, backlashNorms.THsceOuter);
            backlashNormsTable.AddRow(Constants.BevelAccuracyBacklashNormsGost.EssxMeasured, backlashNorms.EssxMeasured);
            backlashNormsTable.AddRow(Constants.BevelAccuracyBacklashNormsGost.THsxMeasured, backlashNorms.THsxMeasured);
            builder.AddTable(backlashNormsTable);
        }

        private void FillIsoTolerances(ReportTemplateBuilder builder, GearingInput gearingInput, BevelStandardAccuracyParametersIso accuracyParametersIso)
        {
            builder.AddSubtitle(Properties.Resources.IDS_BevelAccuracy_IsoResults);
            var resultsTable = new CoefficientsTable("", true);
            // The first nine rows come from results stored in the input. The last three come from
            // the computed ISO analysis.
            var results = gearingInput.AccuracyInput.AccuracyIsoInput.Results;
            resultsTable.AddRow(Constants.BevelAccuracyIsoResults.ToleranceDiameter, results.ToleranceDiameter);
            resultsTable.AddRow(Constants.BevelAccuracyIsoResults.SingleflankCompositeTolerance, results.SingleflankCompositeTolerance);
            resultsTable.AddRow(Constants.BevelAccuracyIsoResults.CumulativePitchTolerance, results.CumulativePitchTolerance);
            resultsTable.AddRow(Constants.BevelAccuracyIsoResults.RunoutTolerance, results.RunoutTolerance);
            resultsTable.AddRow(Constants.BevelAccuracyIsoResults.SingleflankCompositeDeviationDesignTooth, results.SingleflankCompositeDeviationDesignTooth);
            resultsTable.AddRow(Constants.BevelAccuracyIsoResults.SingleflankCompositeToleranceToothMax, results.SingleflankCompositeToleranceToothMax);
            resultsTable.AddRow(Constants.BevelAccuracyIsoResults.SingleflankCompositeToleranceToothMin, results.SingleflankCompositeToleranceToothMin);
            resultsTable.AddRow(Constants.BevelAccuracyIsoResults.SinglePitchDeviation, results.SinglePitchDeviation);
            resultsTable.AddRow(Constants.BevelAccuracyIsoResults.SinglePitchTolerance, results.SinglePitchTolerance);
            // Without a computed ISO analysis, the Esns, Esni and Tsn rows are left out and the
            // table still has the nine input rows.
            if (accuracyParametersIso != null)
            {
                resultsTable.AddRow(Constants.BevelAccuracyIsoResults.Esns, accuracyParametersIso.Esns, false, "");
                resultsTable.AddRow(Constants.BevelAccuracyIsoResults.Esni, accuracyParametersIso.Esni, false, "");
                resultsTable.AddRow(Constants.BevelAccuracyIsoResults.Tsn, accuracyParametersIso.Tsn, false, "");
            }
            builder.AddTable(resultsTable);
        }

        private void FillDinTolerances(ReportTemplateBuilder builder, GearingInput gearingInput, BevelStandardAccuracyParametersDin defaults)
        {
            // DIN tolerances take two sub-sections, one for DIN 3965 and one for DIN 3967, under a
            // common subtitle.
            builder.AddSubtitle(Properties.Resources.IDS_BevelAccuracy_DinResults_WindowTitle);
            builder.AddSubSubTitle(Properties.Resources.IDS_BevelAccuracy_Din3965Results);
            // The whole DIN 3965 table comes from results stored in the input; no computed value
            // is used in it.
            var results3965 = gearingInput.AccuracyInput.AccuracyDinInput.Din3965Results;
            var din3965ResultsTable = new CoefficientsTable("", true);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results._fp, results3965.Param_fp);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results._fu, results3965.Param_fu);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results.Fp, results3965.ParamFp);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results.Fr, results3965.ParamFr);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results.FiDash, results3965.ParamFiDash);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results.FiDashGearing, results3965.ParamFiDashGearing, false, "");
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results._fiDash, results3965.Param_fiDash);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results._fiDashGearing, results3965.Param_fiDashGearing, false, "");
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results._flDash, results3965.Param_flDash);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results._fkDash, results3965.Param_fkDash);
            // _fa and _fsumm are the only DIN 3965 rows that pass true as the third argument.
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results._fa, results3965.Param_fa, true);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results._fsumm, results3965.Param_fsumm, true, "");
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results.Frd, results3965.ParamFrd);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results.Frs, results3965.ParamFrs);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results.DeltaAMax, results3965.ParamDeltaAMax);
            din3965ResultsTable.AddRow(Constants.BevelAccuracyDin3965Results.DeltaAMin, results3965.ParamDeltaAMin);
            builder.AddTable(din3965ResultsTable);

            builder.AddSubSubTitle(Properties.Resources.IDS_BevelAccuracy_Din3967Results);
            var din3967ResultsTable = new CoefficientsTable("", true);
            // Asne, Asni and Tsn come from the input's DIN 3967 results. The six thickness and
            // backlash limit rows after them come from the computed DIN parameters passed in as
            // defaults.
            var results3967 = gearingInput.AccuracyInput.AccuracyDinInput.Din3967Results;
            din3967ResultsTable.AddRow(Constants.BevelAccuracyDin3967Results.Asne, results3967.Asne);
            din3967ResultsTable.AddRow(Constants.BevelAccuracyDin3967Results.Asni, results3967.Asni);
            din3967ResultsTable.AddRow(Constants.BevelAccuracyDin3967Results.Tsn, results3967.Tsn);
            // Unlike the ISO case, these rows read from defaults without a null check on it.
            din3967ResultsTable.AddRow(Constants.BevelAccuracyDin3967Results.MeanNormalCircularToothThicknessMax, defaults.MeanNormalCircularToothThicknessMax, false, "");
            din3967ResultsTable.AddRow(Constants.BevelAccuracyDin3967Results.MeanNormalCircularToothThicknessMin, defaults.MeanNormalCircularToothThicknessMin, false, "");
            din3967ResultsTable.AddRow(Constants.BevelAccuracyDin3967Results.MeanNormalBacklashMax, defaults.MeanNormalBacklashMax, false, "");
            din3967ResultsTable.AddRow(Constants.BevelAccuracyDin3967Results.MeanNormalBacklashMin, defaults.MeanNormalBacklashMin, false, "");
            din3967ResultsTable.AddRow(Constants.BevelAccuracyDin3967Results.OuterNormalBacklashMax, defaults.OuterNormalBacklashMax, false, "");
            din3967ResultsTable.AddRow(Constants.BevelAccuracyDin3967Results.OuterNormalBacklashMin, defaults.OuterNormalBacklashMin, false, "");
            builder.AddTable(din3967ResultsTable);
        }
    }
}
