/*
 * Adds the accuracy section to a worm gear report and tells the worm calculation which accuracy
 * standard to compute. CanFill decides whether the chapter is wanted. PrepareOptions adds a GOST
 * or DIN flag to the calculation options. FillReport writes the section from the input and the
 * computed data. The qualifier and tolerance parts switch on the same AccuracyStandard value as
 * PrepareOptions, so the Gost367571 branch reads GOST inputs and results and the Din3974And3967
 * branch reads DIN ones. Any other standard gets only the standard name and the empty subtitles.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Gears.Worm;



namespace TFlex.Gears.Worm
{
    /// <summary>
    /// Holds no fields: every method works only on its arguments, so one instance can fill any
    /// number of reports without carrying state between them.
    /// </summary>
    class AccuracyReport : IWormGearReportFiller
    {
        #region IWormGearReportFiller

        /// <summary>
        /// The chapter title is the same resource string that the globoid accuracy report returns,
        /// so both kinds of worm pair show the same heading.
        /// </summary>
        public string GetTitle()
        {
            return Resources.IDS_Report_Title_Accuracy;
        }

        /// <summary>
        /// Accepts only a GearingReportChapter whose Accuracy option is checked. Any other chapter
        /// type fails the type pattern, and so does null, so the result is false. Comparing with
        /// true means any state other than true counts as unchecked.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            return chapters is GearingReportChapter chapter &&
                   chapter.Accuracy.IsChecked == true;
        }

        /// <summary>
        /// The order of the three calls fixes the order of the sections in the report: standard
        /// name, then qualifiers, then tolerances. Only the tolerance part reads calculatedData,
        /// and it reads only the member that matches the selected standard.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            AddStandard(builder, wormInput);
            AddQualifiers(builder, wormInput);
            AddTolerances(builder, wormInput, calculatedData);
        }

        /// <summary>
        /// Adds the flag for the selected standard with a bitwise OR, so flags already present in
        /// options stay in place. For example, options holding some other flag plus a
        /// Din3974And3967 selection becomes that flag | AccuracyDin. A standard that matches
        /// neither case leaves options unchanged.
        /// </summary>
        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            switch(wormGearPair.Input.AccuracyInput.AccuracyStandard)
            {
               case AccuracyStandard.Gost367571:
                    options |= WormCalculationOptions.AccuracyGost;
                    break;

              case AccuracyStandard.Din3974And3967:
                    options |= WormCalculationOptions.AccuracyDin;
                    break;
            }

        }

        #endregion

        /// <summary>
        /// Writes a subtitle and a one-row chapter that names the selected standard by its enum
        /// description. This part has no switch, so it appears for every standard, even those the
        /// qualifier and tolerance parts skip.
        /// </summary>
        private void AddStandard(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Accuracy_Standard_Title);
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Resources.IDS_WormGearing_Report_Accuracy_Standard, wormInput.AccuracyInput.AccuracyStandard.GetDescription())
            });
        }

        /// <summary>
        /// Always writes the qualifiers subtitle, then a table of GOST or DIN inputs chosen by the
        /// standard. For any other standard the subtitle stands without a table below it.
        /// </summary>
        private void AddQualifiers(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Accuracy_Qualifiers);

            switch(wormInput.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Gost367571:
                    FillGostQualifiers(builder, wormInput.AccuracyInput.Gost);
                    break;
                case AccuracyStandard.Din3974And3967:
                    FillDinQualifiers(builder, wormInput.AccuracyInput.Din);
                    break;
            }
        }

        /// <summary>
        /// Builds a two-column table of GOST grades. When DifferentAccuracyGrade is set, it lists
        /// four separate grades: kinematic, smoothness for the worm, smoothness for the wheel, and
        /// contact. Otherwise a single common grade row replaces all four.
        /// </summary>
        private void FillGostQualifiers(ReportTemplateBuilder builder, AccuracyInputGost input)
        {
            var table = new TwoColumnTable("");
            if (input.DifferentAccuracyGrade)
            {
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_KinematicGrade, input.KinematicNormGrade);
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWorm, input.SmoothNormWormGrade);
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWheel, input.SmoothNormWheelGrade);
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_ContactGrade, input.ContactNormGrade);
            }

            else
            {
                table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_CommonGrade, input.CommonAccuracyGrade);
            }

            // The coupling and backlash accuracy rows are added in both branches above, and their
            // values are turned into text with ToString.
            table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_CouplingAccuracy, input.CouplingAccuracy.ToString());
            table.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_BacklashAccuracy, input.BacklashAccuracy.ToString());

            builder.AddTable(table);
        }

        /// <summary>
        /// The worm grade is shown under the resource label for the pinion grade, and the wheel
        /// grade under the wheel label. The Din3967Abmassreiche value goes through ToString, while
        /// Din3967Toleranzereiche is passed as it is.
        /// </summary>
        private void FillDinQualifiers(ReportTemplateBuilder builder, AccuracyInputDin input)
        {
            var table = new TwoColumnTable("");
            table.AddRow(Resources.IDS_BevelAccuracy_Din_GradePinion, input.AccuracyGradeWorm);
            table.AddRow(Resources.IDS_BevelAccuracy_Din_GradeWheel, input.AccuracyGradeWheel);
            table.AddRow(Constants.AccuracyAnalysis.Din3967Abmassreiche, input.Din3967Abmassreiche.ToString());
            table.AddRow(Constants.AccuracyAnalysis.Din3967Toleranzereiche, input.Din3967Toleranzereiche);
            builder.AddTable(table);
        }


        /// <summary>
        /// Writes the tolerances subtitle, then hands the part of calculatedData that matches the
        /// standard to its filler. The DIN branch also receives the DIN input, because some of its
        /// rows come from the input rather than from the computed data.
        /// </summary>
        private void AddTolerances(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Accuracy_Tolerances);

            switch (wormInput.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Gost367571:
                    FillGostTolerances(builder, calculatedData.AccuracyGost);
                    break;

                case AccuracyStandard.Din3974And3967:
                    FillDinTolerances(builder, wormInput.AccuracyInput.Din, calculatedData.AccuracyDin);
                    break;
            }
        }

        /// <summary>
        /// Writes four GOST tolerance tables, each under its own sub-subtitle: kinematic,
        /// smoothness, contact and backlash. Each row pairs a constant label with the .Value of a
        /// computed parameter, except KParameterWheel, which is passed directly.
        /// </summary>
        private void FillGostTolerances(ReportTemplateBuilder builder, AccuracyParametersGost calculatedData)
        {
            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Kinematic);
            var table = new CoefficientsTable("", false);
            table.AddRow(Constants.WormAccuracyParametersGost.ParameterFr, calculatedData.Kinematics.ParameterFr.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersGost.ParameterFc, calculatedData.Kinematics.ParameterFc.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersGost.ParameterFdoubleDashi, calculatedData.Kinematics.ParameterFdoubleDashi.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersGost.ParameterFdashi, calculatedData.Kinematics.ParameterFdashi.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersGost.ParameterFdashio, calculatedData.Kinematics.ParameterFdashio.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersGost.KParameterWheel, calculatedData.Kinematics.KParameterWheel, false, "");
            table.AddRow(Constants.WormAccuracyParametersGost.ParameterFpk, calculatedData.Kinematics.ParameterFpk.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersGost.ParameterFp, calculatedData.Kinematics.ParameterFp.Value, false, "");
            builder.AddTable(table);
            
            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Smoothness);
            var table1 = new CoefficientsTable("", false);
            // A row with empty label and value that carries only the worm caption opens the
            // smoothness table. Rows up to the wheel caption belong to the worm, and the rows
            // after it belong to the wheel.
            table1.AddRow("", "", Resources.IDS_WormGearing_Report_WormLable);
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fhs, calculatedData.Smooth.Parameter_fhs.Value, false, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fh, calculatedData.Smooth.Parameter_fh.Value, false, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fhk, calculatedData.Smooth.Parameter_fhk.Value, false, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fPx, calculatedData.Smooth.Parameter_fPx.Value, true, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fPxk, calculatedData.Smooth.Parameter_fPxk.Value, true, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_ff1, calculatedData.Smooth.Parameter_ff1.Value, false, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fr, calculatedData.Smooth.Parameter_fr.Value, false, "");
            // The wheel caption row must stay between Parameter_fr and Parameter_fPt, or worm and
            // wheel rows would appear under the wrong caption.
            table1.AddRow("", "", Resources.IDS_WormGearing_Report_WheelLable);
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fPt, calculatedData.Smooth.Parameter_fPt.Value, true, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_ff2, calculatedData.Smooth.Parameter_ff2.Value, false, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fdoubledashi, calculatedData.Smooth.Parameter_fdoubledashi.Value, false, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fzzo, calculatedData.Smooth.Parameter_fzzo.Value, false, "");
            table1.AddRow(Constants.WormAccuracyParametersGost.Parameter_fzk, calculatedData.Smooth.Parameter_fzk.Value, false, "");
            builder.AddTable(table1);

            // Contact tolerances form a single list of three rows with no worm or wheel captions.
            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Contact);
            var table2 = new CoefficientsTable("", false);
            table2.AddRow(Constants.WormAccuracyParametersGost.Parameter_fa, calculatedData.Contact.Parameter_fa.Value, true, "");
            table2.AddRow(Constants.WormAccuracyParametersGost.Parameter_fx, calculatedData.Contact.Parameter_fx.Value, true, "");
            table2.AddRow(Constants.WormAccuracyParametersGost.Parameter_fsumm, calculatedData.Contact.Parameter_fsumm.Value, true, "");
            builder.AddTable(table2);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Backlash);
            var table3 = new CoefficientsTable("", false);
            // The backlash table opens with a worm header row. Parameter_jnmin is a single value,
            // while Ess, Ts and Esi each combine a worm value with its wheel counterpart, the
            // member ending in 2, in a WormDoublePair.
            table3.AddWormHeaderRow("", "");
            table3.AddRow(Constants.WormAccuracyParametersGost.Parameter_jnmin, calculatedData.Backlash.Parameter_jnmin.Value, false, "");
            var pair1 = new WormDoublePair
            {
                Worm = calculatedData.Backlash.ParameterEss.Value,
                Wheel = calculatedData.Backlash.ParameterEss2.Value,
            };
            table3.AddRow(Constants.WormAccuracyParametersGost.ParameterEss, pair1, false, "");
            var pair2 = new WormDoublePair
            {
                Worm = calculatedData.Backlash.ParameterTs.Value,
                Wheel = calculatedData.Backlash.ParameterTs2.Value,
            };
            table3.AddRow(Constants.WormAccuracyParametersGost.ParameterTs, pair2, false, "");
            var pair3 = new WormDoublePair
            {
                Worm = calculatedData.Backlash.ParameterEsi.Value,
                Wheel = calculatedData.Backlash.ParameterEsi2.Value,
            };
            table3.AddRow(Constants.WormAccuracyParametersGost.ParameterEsi, pair3, false, "");
            builder.AddTable(table3);
        }

        /// <summary>
        /// Writes two tables under the 3974 and 3967 sub-subtitles. The first lists computed
        /// deviations, worm rows first, then wheel rows. The second lists tooth thickness limits
        /// and backlash.
        /// </summary>
        private void FillDinTolerances(ReportTemplateBuilder builder, AccuracyInputDin wormInput, AccuracyParametersDin calculatedData)
        {
            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab);
            var table = new CoefficientsTable("", false);
            // The worm and wheel caption rows split this table. Every row between them belongs to
            // the worm, and every row after the wheel caption belongs to the wheel.
            table.AddRow("", "", Resources.IDS_WormGearing_Report_WormLable);
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_fpx, calculatedData.Parameter_fpx.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_fux, calculatedData.Parameter_fux.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fpz, calculatedData.Parameter_Fpz.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_Falfa1, calculatedData.Parameter_Falfa1.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fr1, calculatedData.Parameter_Fr1.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fdashi1, calculatedData.Parameter_Fdashi1.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_fdashi1, calculatedData.Parameter_fdashi1.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_fHalfa1, calculatedData.Parameter_fHalfa1.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_ffalfa1, calculatedData.Parameter_ffalfa1.Value, false, "");
            table.AddRow("", "", Resources.IDS_WormGearing_Report_WheelLable);
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_fp2, calculatedData.Parameter_fp2.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_fu2, calculatedData.Parameter_fu2.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fp2, calculatedData.Parameter_Fp2.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_Falfa2, calculatedData.Parameter_Falfa2.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fr2, calculatedData.Parameter_Fr2.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fdashi2, calculatedData.Parameter_Fdashi2.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_fdashi2, calculatedData.Parameter_fdashi2.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_fHalfa2, calculatedData.Parameter_fHalfa2.Value, false, "");
            table.AddRow(Constants.WormAccuracyParametersDin.Parameter_ffalfa2, calculatedData.Parameter_ffalfa2.Value, false, "");
            builder.AddTable(table);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_DinResults_3967Tab);
            var table1 = new CoefficientsTable("", false);
            // After the worm header row, Asne, Asni and Tsn are read from wormInput.Din3967Results
            // rather than from the computed data. They use the AddRow overload without the
            // trailing string argument.
            table1.AddWormHeaderRow("", "");
            table1.AddRow(Constants.WormAccuracyParametersDin.Asne, wormInput.Din3967Results.Asne, false);
            table1.AddRow(Constants.WormAccuracyParametersDin.Asni, wormInput.Din3967Results.Asni, false);
            table1.AddRow(Constants.WormAccuracyParametersDin.Tsn, wormInput.Din3967Results.Tsn, false);
            // Each thickness row copies the Worm and Wheel members of one ThicknessByTolerance
            // entry into a new WormDoublePair, so the paired AddRow overload can show both values
            // in one row.
            var pair1 = new WormDoublePair
            {
                Worm = calculatedData.ThicknessByTolerance.NormalToothThicknessMax.Worm,
                Wheel = calculatedData.ThicknessByTolerance.NormalToothThicknessMax.Wheel,
            };
            table1.AddRow(Constants.WormAccuracyParametersDin.NormalToothThicknessMax, pair1, false, "");
            var pair2 = new WormDoublePair
            {
                Worm = calculatedData.ThicknessByTolerance.NormalToothThicknessMin.Worm,
                Wheel = calculatedData.ThicknessByTolerance.NormalToothThicknessMin.Wheel,
            };
            table1.AddRow(Constants.WormAccuracyParametersDin.NormalToothThicknessMin, pair2, false, "");
            var pair3 = new WormDoublePair
            {
                Worm = calculatedData.ThicknessByTolerance.AxialToothThicknessMax.Worm,
                Wheel = calculatedData.ThicknessByTolerance.AxialToothThicknessMax.Wheel,
            };
            table1.AddRow(Constants.WormAccuracyParametersDin.AxialToothThicknessMax, pair3, false, "");
            var pair4 = new WormDoublePair
            {
                Worm = calculatedData.ThicknessByTolerance.AxialToothThicknessMin.Worm,
                Wheel = calculatedData.ThicknessByTolerance.AxialToothThicknessMin.Wheel,
            };
            table1.AddRow(Constants.WormAccuracyParametersDin.AxialToothThicknessMin, pair4, false, "");
            // The four backlash limits are passed as single values rather than worm and wheel
            // pairs. They close the 3967 table after the thickness rows.
            table1.AddRow(Constants.WormAccuracyParametersDin.NormalBacklashMax, calculatedData.ThicknessByTolerance.NormalBacklashMax, false, "");
            table1.AddRow(Constants.WormAccuracyParametersDin.NormalBacklashMin, calculatedData.ThicknessByTolerance.NormalBacklashMin, false, "");
            table1.AddRow(Constants.WormAccuracyParametersDin.AxialBacklashMax, calculatedData.ThicknessByTolerance.AxialBacklashMax, false, "");
            table1.AddRow(Constants.WormAccuracyParametersDin.AxialBacklashMin, calculatedData.ThicknessByTolerance.AxialBacklashMin, false, "");
            builder.AddTable(table1);
        }

    }

}
