/*
 * Builds the accuracy chapter of a gear-pair calculation report by appending subtitles and tables
 * to a ReportTemplateBuilder. FillReport calls three writers in a fixed order: the selected
 * accuracy standard, the grades and qualifiers chosen for it, and its tolerance and backlash
 * values, so the report sections appear in that order. Each writer branches on
 * AccuracyAnalysisParameters.Standard into GOST 1643-81/9178-81, GOST 10242, ISO 1328-1 and a
 * final branch for all other standards, and most branches drop rows when the edit mode is not
 * Full. Inputs come from DialogData, while the tolerance section also reads computed deviations
 * from CalculatedGearData. CanFill and PrepareOptions report when the chapter applies and which
 * calculation flag it requests.
 */
namespace TFlex.Gears.Plugin
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Documents;
    using TFlex.Gears.Plugin.Properties;
    using TFlex.Gears.GeneralUtils;

    /// <summary>
    /// Holds no fields, so one instance can fill any number of reports; every value is read from
    /// the method arguments on each call, and the region at the end holds the interface members
    /// that drive the three internal writers.
    /// </summary>
    internal class AccuracyReportFiller : IGearPairReportFiller, IReportFiller
    {
        /// <summary>
        /// Reads only the Standard field and ignores the edit mode, so this section looks the same
        /// in every mode.
        /// </summary>
        internal void AddStandard(ReportTemplateBuilder builder, DialogData data)
        {
            builder.AddSubtitle(Resources.IDS_AccuracyStandard);
            // The chapter gets a single row that pairs the standard label with the description
            // returned by GetDescription on the enum value.
            builder.AddChapter(new List<SimpleTextRow>()
            {
                new SimpleTextRow(Resources.IDS_StandardGridCtrlLbl, data.AccuracyAnalysisParameters.Standard.GetDescription())
            });
        }        

        /// <summary>
        /// Lists the accuracy grades and qualifiers for the selected standard. GOST 1643-81 and
        /// GOST 9178-81 share the grade rows but differ in the pairing, class and backlash-type
        /// fields; GOST 10242 writes the same rows from its rack fields. ISO lists only grades.
        /// The final branch takes every remaining standard and writes DIN data.
        /// </summary>
        internal void AddQualifiers(ReportTemplateBuilder builder, DialogData data)
        {
            // Full edit mode adds the rows guarded by fullData below; in any other mode only the
            // core grades and types remain. For example, GOST 1643-81 with one common grade
            // outside Full mode gives three rows: grade, pairing type and backlash tolerance type.
            var fullData = (data.GearEditMode == GearEditMode.Full);
            builder.AddSubtitle(Resources.IDS_Report_Subtitle_AccuracyQualifiers);
            TwoColumnTable table = new TwoColumnTable();

            // Both GOST gear standards read their grades from the same Gost set. With
            // DifferentAccuracyGrade on, Full mode and both gear-override flags set, the table
            // gets eight rows: kinematic, kinematic gear, smooth operation, smooth operation gear,
            // contact, pairing type, error class and backlash type.
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 || data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
            {
                var gost = data.AccuracyAnalysisParameters.Gost;

                // Separate grades are listed per norm here; a gear row is added only when its User
                // flag is set and the mode is Full, otherwise only the pair-level value appears.
                if (gost.DifferentAccuracyGrade)
                {
                    table.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic, gost.KinematicsAccuracyGrade);
                    if (gost.KinematicsAccuracyGradeGearUser && fullData)
                        table.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Gear, gost.KinematicsAccuracyGradeGear);
                    table.AddRow(Resources.IDS_AccuracyAnalysis_SmoothOperation, gost.SmoothOperationAccuracyGrade);
                    if (gost.SmoothOperationAccuracyGradeGearUser && fullData)
                        table.AddRow(Resources.IDS_AccuracyAnalysis_SmoothOperation_Gear, gost.SmoothOperationAccuracyGradeGear);
                    if (fullData)
                        table.AddRow(Resources.IDS_AccuracyAnalysis_Contact, gost.ContactAccuracyGrade);
                }
                else
                {
                    // The common grade is read from AccuracyAnalysisParameters.GostAccuracyGrade,
                    // not from the Gost set used in the other branch, so both places must be kept
                    // in step when grades change.
                    table.AddRow(Resources.IDS_AccuracyGrade, data.AccuracyAnalysisParameters.GostAccuracyGrade);
                }

                // The two GOST standards store pairing type, center-distance class and backlash
                // type in separate fields, those for 9178 carrying a 9178 suffix; since Standard
                // is one of the two values in this branch, exactly one of these two blocks runs.
                if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
                {
                    // Pairing type and backlash type are written in every mode; only the error
                    // class row needs Full mode.
                    table.AddRow(Resources.IDS_AccuracyAnalysis_PairingType, gost.PairingsType.ToString());
                    if (fullData)
                        table.AddRow(Resources.IDS_AccuracyAnalysis_ErrorClass, gost.CenterDistanceAccuracyClass.ToString());
                    table.AddRow(Resources.IDS_AccuracyAnalysis_BacklashToleranceType, gost.BacklashAccuracyTypeGost1643.ToString());
                }

                if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
                {
                    // Same three rows as the block above, taken from the 9178 fields of the same
                    // Gost set.
                    table.AddRow(Resources.IDS_AccuracyAnalysis_PairingType, gost.PairingsType9178.ToString());
                    if (fullData)
                        table.AddRow(Resources.IDS_AccuracyAnalysis_ErrorClass, gost.CenterDistanceAccuracyClass9178.ToString());
                    table.AddRow(Resources.IDS_AccuracyAnalysis_BacklashToleranceType, gost.BacklashAccuracyTypeGost9178.ToString());
                }
            }
            else if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost10242)
            {
                // The pinion and rack pair takes the same rows from its own RackGost set: the
                // pinion grades stand for the pair and the rack grades take the gear rows.
                var rackGost = data.AccuracyAnalysisParameters.RackGost;
                // The rack override rows follow the same rule as the gear rows above: each appears
                // only with its User flag set and Full mode on.
                if (rackGost.DifferentAccuracyGrade)
                {
                    table.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic, rackGost.KinematicsAccuracyGradePinion);
                    if (rackGost.KinematicsAccuracyGradeRackUser && fullData)
                        table.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Gear, rackGost.KinematicsAccuracyGradeRack);
                    table.AddRow(Resources.IDS_AccuracyAnalysis_SmoothOperation, rackGost.SmoothOperationAccuracyGradePinion);
                    if (rackGost.SmoothOperationAccuracyGradeRackUser && fullData)
                        table.AddRow(Resources.IDS_AccuracyAnalysis_SmoothOperation_Gear, rackGost.SmoothOperationAccuracyGradeRack);
                    if (fullData)
                        table.AddRow(Resources.IDS_AccuracyAnalysis_Contact, rackGost.ContactAccuracyGrade);
                }
                else
                {
                    // Parallel to GostAccuracyGrade, the common rack grade lives on
                    // AccuracyAnalysisParameters rather than on the RackGost set.
                    table.AddRow(Resources.IDS_AccuracyGrade, data.AccuracyAnalysisParameters.RackGostAccuracyGrade);
                }
                // The rack standard has a single set of pairing, class and backlash fields, so no
                // sub-branch is needed here.
                table.AddRow(Resources.IDS_AccuracyAnalysis_PairingType, rackGost.PairingsType.ToString());
                if (fullData)
                    table.AddRow(Resources.IDS_AccuracyAnalysis_ErrorClass, rackGost.CenterDistanceAccuracyClass.ToString());
                table.AddRow(Resources.IDS_AccuracyAnalysis_BacklashToleranceType, rackGost.BacklashAccuracyType.ToString());
            }
            else if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Iso1328_1)
            {
                // ISO gets only a grade and an optional gear grade; no pairing, class or backlash
                // rows are written for it.
                table.AddRow(Resources.IDS_AccuracyGrade, data.AccuracyAnalysisParameters.IsoAccuracyGrade);
                if (data.AccuracyAnalysisParameters.IsoAccuracyGradeGearUser && fullData)
                    table.AddRow(Resources.IDS_AccuracyAnalysis_Iso_AccuracyGrade_Gear, data.AccuracyAnalysisParameters.IsoAccuracyGradeGear);
            }
            else
            {
                // Labels in this branch come from Constants instead of Resources. The first grade
                // pair comes from AccuracyAnalysisParameters, the second from the Din set, and the
                // second pair appears only in Full mode.
                table.AddRow(Constants.AccuracyAnalysis.AccuracyGrade, data.AccuracyAnalysisParameters.DinAccuracyGrade);
                if (data.AccuracyAnalysisParameters.DinAccuracyGradeGearUser && fullData)
                    table.AddRow(Constants.AccuracyAnalysis.AccuracyGradeGear, data.AccuracyAnalysisParameters.DinAccuracyGradeGear);
                var din = data.AccuracyAnalysisParameters.Din;
                if (fullData)
                {
                    table.AddRow(Constants.AccuracyAnalysis.SecondAccuracyGrade, din.AccuracyGrade);
                    if (din.AccuracyGradeGearUser)
                        table.AddRow(Constants.AccuracyAnalysis.SecondAccuracyGradeGear, din.AccuracyGradeGear);
                }
                // Din3967Abmassreiche and Din3967Toleranzereiche are written in every mode, the
                // first converted with ToString and the second passed as is; the Js row needs Full
                // mode.
                table.AddRow(Constants.AccuracyAnalysis.Din3967Abmassreiche, din.Din3967Abmassreiche.ToString());
                table.AddRow(Constants.AccuracyAnalysis.Din3967Toleranzereiche, din.Din3967Toleranzereiche);
                if (fullData)
                    table.AddRow(Constants.AccuracyAnalysis.Js, din.Js);
            }

            // The qualifier table is added before the optional annex table, so the annex always
            // follows it in the report.
            builder.AddTable(table);

            // The annex table needs three things at once: the standard is exactly Din3962, so
            // other standards that fell into the final branch above never get it; Include3967Annex
            // is set; and the mode is Full. Each of its ten rows has a hint, a symbol and a value
            // column.
            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Din3962 && data.AccuracyAnalysisParameters.Din.Include3967Annex && fullData)
            {
                ThreeColumnTable table2 = new ThreeColumnTable();
                var din = data.AccuracyAnalysisParameters.Din;
                // The two Lg rows share one hint and differ only in the pinion and gear symbol and
                // value.
                table2.AddRow(Constants.AccuracyAnalysis.DimensionLg, Resources.IDS_AccuracyAnalysis_Din_LgPinion, din.ParameterLg.Pinion);
                table2.AddRow(Constants.AccuracyAnalysis.DimensionLg, Resources.IDS_AccuracyAnalysis_Din_LgGear, din.ParameterLg.Gear);
                // The bearing-base row leaves the symbol cell empty and shows the enum's
                // description as the value.
                table2.AddRow(Constants.AccuracyAnalysis.BearingsBase, "", din.Din3964BearingsBase.GetDescription());
                table2.AddRow(Constants.AccuracyAnalysis.TemperatureG_hint, Constants.AccuracyAnalysis.TemperatureG, din.TemperatureG);
                table2.AddRow(Constants.AccuracyAnalysis.TemperatureR_hint, Constants.AccuracyAnalysis.TemperatureR, din.TemperatureR);
                table2.AddRow(Constants.AccuracyAnalysis.AlfaG_hint, Constants.AccuracyAnalysis.AlfaG, din.AlfaG);
                table2.AddRow(Constants.AccuracyAnalysis.AlfaR_hint, Constants.AccuracyAnalysis.AlfaR, din.AlfaR);
                table2.AddRow(Constants.AccuracyAnalysis.Wasseraufnahme_hint, Constants.AccuracyAnalysis.Wasseraufnahme, din.RelWasseraufnahme);
                table2.AddRow(Constants.AccuracyAnalysis.DeltaJB_hint, Constants.AccuracyAnalysis.DeltaJB, din.DeltaJB);
                table2.AddRow(Constants.AccuracyAnalysis.DeltaJE_hint, Constants.AccuracyAnalysis.DeltaJE, din.DeltaJE);
                builder.AddTable(table2);
            }
        }

        /// <summary>
        /// Draws on two sources: norm values under DialogData (standard result parameters and
        /// standardized operating parameters) and backlash or clearance values from calcData. The
        /// branches mirror AddQualifiers, and any enum value not matched by the first three
        /// conditions lands in the DIN branch of both methods.
        /// </summary>
        internal void AddTolerances(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calcData)
        {
            var fullData = (data.GearEditMode == GearEditMode.Full);
            builder.AddSubtitle(Resources.IDS_Report_Subtitle_AccuracyTolerances);

            if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 || data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
            {
                // analysisData supplies single per-pair values, while normOperatingParameters
                // supplies separate pinion and gear values for rows such as fpb.
                var analysisData = data.AccuracyAnalysisParameters.Gost.ResultParameters;
                var normOperatingParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

                // The kinematic table has six rows, or seven in Full mode where the FdoubleDashi
                // row is inserted after Fc.
                CoefficientsTable table1 = new CoefficientsTable(Resources.IDS_AccuracyAnalysis_Results_Kinematic, true);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_FDashI, Constants.AccuracyAnalysis.FDashI, analysisData.ParameterFdashi, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Fr, Constants.AccuracyAnalysis.Fr, analysisData.ParameterFr, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Fc, Constants.AccuracyAnalysis.Fc, analysisData.ParameterFc, false);
                if (fullData)
                    table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_FdoubleDashi, Constants.AccuracyAnalysis.FdoubleDashi, analysisData.ParameterFdoubleDashi, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_FupsilonW, Constants.AccuracyAnalysis.FupsilonW, analysisData.ParameterFupsilonW, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Fpk, Constants.AccuracyAnalysis.Fpk, analysisData.ParameterFpk, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Fp, Constants.AccuracyAnalysis.Fp, analysisData.ParameterFp, false);
                builder.AddTable(table1);

                var normData = normOperatingParameters;
                // The smooth-operation table reuses the same analysisData and normData; its row
                // set depends on both the standard and the edit mode.
                CoefficientsTable table2 = new CoefficientsTable(Resources.IDS_AccuracyAnalysis_SmoothOperation, true);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fdashi, Constants.AccuracyAnalysis._fdashi, analysisData.Parameter_fdashi, false);
                // This fpb row passes pinion and gear values separately from the standardized set,
                // unlike its neighbours, which take one value from analysisData.
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fpb, Constants.AccuracyAnalysis._fpb, normData.Pinion.ParameterFpb, normData.Gear.ParameterFpb, true);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fpt, Constants.AccuracyAnalysis._fpt, analysisData.Parameter_fpt, true);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_ff, Constants.AccuracyAnalysis._ff, analysisData.Parameter_ff, false);
                
                if (fullData)
                {
                    table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fDoubledashi, Constants.AccuracyAnalysis._fDoubledashi, analysisData.Parameter_fDoubledashi, false);
                    // fzz0 is written only for GOST 1643-81 in Full mode, while fzz and fzk below
                    // are written for GOST 1643-81 in every mode.
                    if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
                        table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fzz0, Constants.AccuracyAnalysis._fzz0, analysisData.Parameter_fzz0, false);
                }
                if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
                {
                    table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fzz, Constants.AccuracyAnalysis._fzz, analysisData.Parameter_fzz, false);
                    table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fzk, Constants.AccuracyAnalysis._fzk, analysisData.Parameter_fzk, false);
                }
                builder.AddTable(table2);

                // The contact table and the small break before it appear only in Full mode; the
                // break before the backlash table is written in every mode.
                if (fullData)
                {
                    builder.AddSmallBreak();

                    CoefficientsTable table3 = new CoefficientsTable(Resources.IDS_AccuracyAnalysis_ContactsNorm, true);
                    // Fpxn and Fk exist only for GOST 1643-81; Fbeta, fx and fy are written for
                    // both GOST gear standards.
                    if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
                    {
                        table3.AddRow(Resources.IDS_AccuracyAnalysis_ContactsNorm_Fpxn, Constants.AccuracyAnalysis.ParameterFpxn, analysisData.ParameterFpxn, true, "");
                        table3.AddRow(Resources.IDS_AccuracyAnalysis_ContactsNorm_Fk, Constants.StrengthAnalysis.Fk, normData.LineContactBearingSkew, false);
                    }
                    table3.AddRow(Resources.IDS_AccuracyAnalysis_ContactsNorm_Fbeta, Constants.StrengthAnalysis.Fbeta, normData.ToothDirectionOffset, false);
                    table3.AddRow(Resources.IDS_AccuracyAnalysis_ContactsNorm_fx, Constants.AccuracyAnalysis.Parameter_fx, analysisData.Parameter_fx, false, "");
                    table3.AddRow(Resources.IDS_AccuracyAnalysis_ContactsNorm_fy, Constants.AccuracyAnalysis.Parameter_fy, analysisData.Parameter_fy, false, "");
                    builder.AddTable(table3);
                }

                builder.AddSmallBreak();

                // Backlash values come from the calculation results rather than DialogData, read
                // from StandardAccuracyBacklash under ComputedData.
                var gostBacklash = calcData.ComputedData.GostAccuracyControlParameterDeviations.StandardAccuracyBacklash;
                CoefficientsTable table4 = new CoefficientsTable(Resources.IDS_AccuracyAnalysis_BacklashNorm, true);
                // Row counts, traced: GOST 9178-81 outside Full mode gives the six rows from EHsi
                // to TW; GOST 1643-81 in Full mode gives 2 + 6 + 6 = 14 rows.
                if (fullData)
                {
                    table4.AddRow(Constants.AccuracyAnalysis.Parameter_j_nmin, gostBacklash.Parameter_j_nmin, false, "");
                    table4.AddRow(Constants.AccuracyAnalysis.Parameter_fa, gostBacklash.Parameter_fa, true, "");
                }
                // Each backlash row casts the pinion and gear values to double and formats them
                // with ToString(3), so the table receives two strings per row instead of numbers.
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_ParameterEHsi, Constants.AccuracyAnalysis.ParameterEHsi, ((double)gostBacklash.ParameterEHsi.Pinion).ToString(3), ((double)gostBacklash.ParameterEHsi.Gear).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_TH, Constants.AccuracyAnalysis.ParameterTH, ((double)gostBacklash.ParameterTH.Pinion).ToString(3), ((double)gostBacklash.ParameterTH.Gear).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EWsi, Constants.AccuracyAnalysis.ParameterEWsi, ((double)gostBacklash.ParameterEWsi.Pinion).ToString(3), ((double)gostBacklash.ParameterEWsi.Gear).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EWmsi, Constants.AccuracyAnalysis.ParameterEWmsi, ((double)gostBacklash.ParameterEWmsi.Pinion).ToString(3), ((double)gostBacklash.ParameterEWmsi.Gear).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_TWm, Constants.AccuracyAnalysis.ParameterTWm, ((double)gostBacklash.ParameterTWm.Pinion).ToString(3), ((double)gostBacklash.ParameterTWm.Gear).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_TW, Constants.AccuracyAnalysis.ParameterTW, ((double)gostBacklash.ParameterTW.Pinion).ToString(3), ((double)gostBacklash.ParameterTW.Gear).ToString(3));
                // ParameterEcs, ParameterTc, ParameterEMs and ParameterTM belong to GOST 1643-81
                // alone; the two EalfaDoubledash rows between them also need Full mode.
                if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81)
                {
                    table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_Ecs, Constants.AccuracyAnalysis.ParameterEcs, ((double)gostBacklash.ParameterEcs.Pinion).ToString(3), ((double)gostBacklash.ParameterEcs.Gear).ToString(3));
                    table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_Tc, Constants.AccuracyAnalysis.ParameterTc, ((double)gostBacklash.ParameterTc.Pinion).ToString(3), ((double)gostBacklash.ParameterTc.Gear).ToString(3));
                    if (fullData)
                    {
                        table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_s, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_s, ((double)gostBacklash.ParameterEalfaDoubledash_s.Pinion).ToString(3), ((double)gostBacklash.ParameterEalfaDoubledash_s.Gear).ToString(3));
                        table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_i, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_i, ((double)gostBacklash.ParameterEalfaDoubledash_i.Pinion).ToString(3), ((double)gostBacklash.ParameterEalfaDoubledash_i.Gear).ToString(3));
                    }
                    table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EMs, Constants.AccuracyAnalysis.ParameterEMs, ((double)gostBacklash.ParameterEMs.Pinion).ToString(3), ((double)gostBacklash.ParameterEMs.Gear).ToString(3));
                    table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_TM, Constants.AccuracyAnalysis.ParameterTM, ((double)gostBacklash.ParameterTM.Pinion).ToString(3), ((double)gostBacklash.ParameterTM.Gear).ToString(3));
                }
                builder.AddTable(table4);
            }
            else if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost10242)
            {
                // This branch never reads fullData, so every row of its four tables is written in
                // any edit mode. Norm values still come from the Gost standardized set, the same
                // one the GOST gear branch uses.
                var analysisData = data.AccuracyAnalysisParameters.RackGost.ResultParameters;
                var normOperatingParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
                // Each table here gets a sub-subtitle and an empty table title, and the rows that
                // hold only a label in the last cell split a table into pinion and rack groups.
                builder.AddSubSubTitle(Resources.IDS_AccuracyAnalysis_Results_Kinematic);
                CoefficientsTable table1 = new CoefficientsTable("", false);
                table1.AddRow("", "", Resources.IDS_PinionLabel);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_FDashI, Constants.AccuracyAnalysis.FDashI, analysisData.ParameterFdashi_Pinion, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Fr, Constants.AccuracyAnalysis.Fr, analysisData.ParameterFr_Pinion, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Fc, Constants.AccuracyAnalysis.Fc, analysisData.ParameterFc_Pinion, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_FdoubleDashi, Constants.AccuracyAnalysis.FdoubleDashi, analysisData.ParameterFdoubleDashi_Pinion, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_FupsilonW, Constants.AccuracyAnalysis.FupsilonW, analysisData.ParameterFupsilonW_Pinion, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Fpk, Constants.AccuracyAnalysis.Fpk, analysisData.ParameterFpk_Pinion, false);
                table1.AddRow(Resources.IDS_AccuracyAnalysis_Kinematic_Fp, Constants.AccuracyAnalysis.Fp, analysisData.ParameterFp_Pinion, false);
                table1.AddRow("", "", Resources.IDS_RackLabel);
                // Rack rows use the shorter AddRow form with only a symbol and a value, taking
                // their symbols from Constants.AccuracyAnalysisGostRack.
                table1.AddRow(Constants.AccuracyAnalysisGostRack.Fdashi, analysisData.Fdashi_Rack, false, "");
                table1.AddRow(Constants.AccuracyAnalysisGostRack.Fp, analysisData.Fp_Rack, false, "");
                table1.AddRow(Constants.AccuracyAnalysisGostRack.Fpg, analysisData.Fpg_Rack, false, "");
                table1.AddRow(Constants.AccuracyAnalysisGostRack.FdoubleDashi, analysisData.FdoubleDashi_Rack, false, "");
                table1.AddRow(Constants.AccuracyAnalysisGostRack.Fr, analysisData.Fr_Rack, false, "");
                table1.AddRow(Constants.AccuracyAnalysisGostRack.Fdashi0, analysisData.Fdashi0_Rack, false, "");
                builder.AddTable(table1);

                builder.AddSubSubTitle(Resources.IDS_AccuracyAnalysis_SmoothOperation);
                var normData = normOperatingParameters;
                CoefficientsTable table2 = new CoefficientsTable("", false);
                table2.AddRow("", "", Resources.IDS_PinionLabel);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fdashi, Constants.AccuracyAnalysis._fdashi, analysisData.Parameter_fdashi_Pinion, false);
                // Only the pinion fpb is written here; the rack fpb row further down reads
                // normData.Gear.ParameterFpb, so the rack value is taken from the Gear slot.
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fpb, Constants.AccuracyAnalysis._fpb, normData.Pinion.ParameterFpb, true);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fpt, Constants.AccuracyAnalysis._fpt, analysisData.Parameter_fpt_Pinion, true);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_ff, Constants.AccuracyAnalysis._ff, analysisData.Parameter_ff_Pinion, false);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fDoubledashi, Constants.AccuracyAnalysis._fDoubledashi, analysisData.Parameter_fDoubledashi_Pinion, false);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fzz0, Constants.AccuracyAnalysis._fzz0, analysisData.Parameter_fzz0_Pinion, false);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fzz, Constants.AccuracyAnalysis._fzz, analysisData.Parameter_fzz_Pinion, false);
                table2.AddRow(Resources.IDS_AccuracyAnalysis_OperNorm_fzk, Constants.AccuracyAnalysis._fzk, analysisData.Parameter_fzk_Pinion, false);
                table2.AddRow("", "", Resources.IDS_RackLabel);
                table2.AddRow(Constants.AccuracyAnalysisGostRack.Param_fdashi, analysisData.Param_fdashi_Rack, false, "");
                table2.AddRow(Constants.AccuracyAnalysisGostRack.Param_fpt, analysisData.Param_fpt_Rack, false, "");
                table2.AddRow(Constants.AccuracyAnalysisGostRack.Param_ff, analysisData.Param_ff_Rack, false, "");
                table2.AddRow(Constants.AccuracyAnalysisGostRack.Param_fDoubledashi, analysisData.Param_fDoubledashi_Rack, false, "");
                // This rack row is the one place in the rack group where a value comes from
                // normData rather than analysisData.
                table2.AddRow(Constants.AccuracyAnalysisGostRack.Parameter_fpb, normData.Gear.ParameterFpb, true, "");
                builder.AddTable(table2);

                builder.AddSubSubTitle(Resources.IDS_AccuracyAnalysis_ContactsNorm);
                CoefficientsTable table3 = new CoefficientsTable("", false);
                // The contact table has four rows with no pinion or rack split; Fbeta and Fk come
                // from normData, fx and fy from analysisData.
                table3.AddRow(Constants.AccuracyAnalysisGostRack.Fbeta, normData.ToothDirectionOffset, false, "");
                table3.AddRow(Constants.AccuracyAnalysisGostRack.Param_fx, analysisData.Param_fx, false, "");
                table3.AddRow(Constants.AccuracyAnalysisGostRack.Param_fy, analysisData.Param_fy, false, "");
                table3.AddRow(Constants.AccuracyAnalysisGostRack.Fk, normData.LineContactBearingSkew, false, "");
                builder.AddTable(table3);

                builder.AddSubSubTitle(Resources.IDS_AccuracyAnalysis_BacklashNorm);
                // The rack backlash set is split into BacklashGeneral for the pair, BacklashPinion
                // and BacklashRack; the pinion and rack rows each write a single value column,
                // unlike the two-column rows of the gear GOST branch.
                var gostBacklash = calcData.ComputedData.GostAccuracyControlParameterDeviations.StandardAccuracyBacklashRack;
                CoefficientsTable table4 = new CoefficientsTable("", false);
                // The pair-level rows j_nmin and fa come first under the gearing label; in the
                // GOST gear branch the same two rows appear only in Full mode.
                table4.AddRow("", "", Resources.IDS_GearingBrief);               
                table4.AddRow(Constants.AccuracyAnalysisGostRack.Param_j_nmin, gostBacklash.BacklashGeneral.Param_j_nmin, false, "");
                table4.AddRow(Constants.AccuracyAnalysisGostRack.Param_fa, gostBacklash.BacklashGeneral.Param_fa, true, "");
                table4.AddRow("", "", Resources.IDS_PinionLabel);               
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_ParameterEHsi, Constants.AccuracyAnalysis.ParameterEHsi, ((double)gostBacklash.BacklashPinion.ParameterEHsi).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_TH, Constants.AccuracyAnalysis.ParameterTH, ((double)gostBacklash.BacklashPinion.ParameterTH).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EWsi, Constants.AccuracyAnalysis.ParameterEWsi, ((double)gostBacklash.BacklashPinion.ParameterEWsi).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EWmsi, Constants.AccuracyAnalysis.ParameterEWmsi, ((double)gostBacklash.BacklashPinion.ParameterEWmsi).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_TWm, Constants.AccuracyAnalysis.ParameterTWm, ((double)gostBacklash.BacklashPinion.ParameterTWm).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_TW, Constants.AccuracyAnalysis.ParameterTW, ((double)gostBacklash.BacklashPinion.ParameterTW).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_Ecs, Constants.AccuracyAnalysis.ParameterEcs, ((double)gostBacklash.BacklashPinion.ParameterEcs).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_Tc, Constants.AccuracyAnalysis.ParameterTc, ((double)gostBacklash.BacklashPinion.ParameterTc).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_s, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_s, ((double)gostBacklash.BacklashPinion.ParameterEalfaDoubledash_s).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_i, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_i, ((double)gostBacklash.BacklashPinion.ParameterEalfaDoubledash_i).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_EMs, Constants.AccuracyAnalysis.ParameterEMs, ((double)gostBacklash.BacklashPinion.ParameterEMs).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_BacklashNorm_TM, Constants.AccuracyAnalysis.ParameterTM, ((double)gostBacklash.BacklashPinion.ParameterTM).ToString(3));
                table4.AddRow("", "", Resources.IDS_RackLabel);
                // Rack backlash symbols come from the Symbol member of each
                // AccuracyAnalysisGostRack entry rather than from a plain constant.
                table4.AddRow(Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterEHs, Constants.AccuracyAnalysisGostRack.ParameterEHs.Symbol, ((double)gostBacklash.BacklashRack.ParameterEHs).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterTH, Constants.AccuracyAnalysisGostRack.ParameterTH.Symbol, ((double)gostBacklash.BacklashRack.ParameterTH).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterEss, Constants.AccuracyAnalysisGostRack.ParameterEss.Symbol, ((double)gostBacklash.BacklashRack.ParameterEss).ToString(3));
                table4.AddRow(Resources.IDS_AccuracyAnalysis_Gost_BacklashRack_ParameterTs, Constants.AccuracyAnalysisGostRack.ParameterTs.Symbol, ((double)gostBacklash.BacklashRack.ParameterTs).ToString(3));
                builder.AddTable(table4);
            }
            else if (data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Iso1328_1)
            {
                // resultParams supplies single values, while the fpb and fHBetaT rows take pinion
                // and gear values from the ISO standardized set. The table has twelve rows outside
                // Full mode and fourteen in it.
                var resultParams = data.AccuracyAnalysisParameters.Iso.ResultParameters;
                var normData = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;
                CoefficientsTable table1 = new CoefficientsTable(Constants.AccuracyAnalysis.IsoResults, true);
                table1.AddRow(Constants.AccuracyAnalysis.Parameter_fpT, resultParams.Parameter_fpT, false);
                table1.AddRow(Constants.StrengthAnalysis.fpb_hint, Constants.StrengthAnalysis.fpb, normData.Pinion.ParameterFpb, normData.Gear.ParameterFpb, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFpT, resultParams.ParameterFpT, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFpkT, resultParams.ParameterFpkT, false);
                table1.AddRow(Constants.AccuracyAnalysis.Parameter_fHAlfaT, resultParams.Parameter_fHAlfaT, true);
                table1.AddRow(Constants.AccuracyAnalysis.Parameter_ffAlfaT, resultParams.Parameter_ffAlfaT, false, "");
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFAlfaT, resultParams.ParameterFAlfaT, false);
                table1.AddRow(Constants.StrengthAnalysis.fHBetaT_hint, Constants.StrengthAnalysis.fHBetaT, normData.Pinion.ParameterFhBeta, normData.Gear.ParameterFhBeta, true);
                table1.AddRow(Constants.AccuracyAnalysis.Parameter_ffBetaT, resultParams.Parameter_ffBetaT, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFBetaT, resultParams.ParameterFBetaT, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFrT, resultParams.ParameterFrT, false);
                // Only the two double-dash rows depend on the edit mode; the Fr row after them is
                // written in every mode.
                if (fullData)
                {
                    table1.AddRow(Constants.AccuracyAnalysis.ParameterFdoubleDashi, resultParams.ParameterFdoubleDashi, false);
                    table1.AddRow(Constants.AccuracyAnalysis.Parameter_fDoubledashi, resultParams.Parameter_fDoubledashi, false);
                }
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFr, resultParams.ParameterFr, false);
                builder.AddTable(table1);
            }
            else
            {
                // Runs for every standard not matched above and reads the Din result set. Row
                // counts, traced: 16 rows outside Full mode, 22 in Full mode, and 26 in Full mode
                // with Include3967Annex set.
                var resultParams = data.AccuracyAnalysisParameters.Din.ResultParameters;
                var normData = data.OperatingCharacteristics.StandardizedOperatingParameters.Din;
                CoefficientsTable table1 = new CoefficientsTable(Constants.AccuracyAnalysis.DinResults, true);
             
                table1.AddRow(Constants.AccuracyAnalysis.Parameter_ff, resultParams.Parameter_ff, false, "");
                table1.AddRow(Constants.AccuracyAnalysis.Parameter_fHAlfa, resultParams.Parameter_fHAlfa, false, "");
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFf, resultParams.ParameterFf, false, "");                
                table1.AddRow(Constants.AccuracyAnalysis.Parameter_fp, resultParams.Parameter_fp, false);
                // The fpe row takes ParameterFpb of the DIN standardized set for pinion and gear,
                // in the same two-column form as the other norm rows.
                table1.AddRow(Constants.StrengthAnalysis.fpe_hint, Constants.StrengthAnalysis.fpe, normData.Pinion.ParameterFpb, normData.Gear.ParameterFpb, false);
                table1.AddRow(Constants.AccuracyAnalysis.Parameter_fu, resultParams.Parameter_fu, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFp, resultParams.ParameterFp, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFpz8, resultParams.ParameterFpz8, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFr, resultParams.ParameterFr, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterRs, resultParams.ParameterRs, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFBeta, resultParams.ParameterFBeta, false);
                table1.AddRow(Constants.StrengthAnalysis.fHBeta_hint, Constants.StrengthAnalysis.fHBeta, normData.Pinion.ParameterFhBeta, normData.Gear.ParameterFhBeta, false);
                table1.AddRow(Constants.AccuracyAnalysis.Parameter_fBetaf, resultParams.Parameter_fBetaf, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterAsneTheSameEsns, resultParams.ParameterAsneTheSameEsns, false);
                table1.AddRow(Constants.AccuracyAnalysis.ParameterTsn, resultParams.ParameterTsn, false);

                // The two center-distance rows Aae and Aai appear only in Full mode, while the
                // FSumBeta row after them is written in every mode.
                if (fullData)
                {
                    table1.AddRow(Constants.AccuracyAnalysis.ParameterAae, resultParams.ParameterAae, false, "");
                    table1.AddRow(Constants.AccuracyAnalysis.ParameterAai, resultParams.ParameterAai, false, "");
                }
                table1.AddRow(Constants.AccuracyAnalysis.ParameterFSumBeta, resultParams.ParameterFSumBeta, false, "");
                if (fullData)
                {
                    // din3967 comes from calcData.GearData.AccuracyAnalysisResults, a different
                    // path from the ComputedData used by the GOST branches. In Full mode Jae, Jai,
                    // JtMax and JtMin are always written; the annex flag adds DeltaJUpsilon before
                    // them and DeltaJSummBeta, DeltaJF and DeltaJQ before JtMax.
                    var include3967 = data.AccuracyAnalysisParameters.Din.Include3967Annex;
                    var din3967 = calcData.GearData.AccuracyAnalysisResults.Din.Din3967Data;
                    if (include3967)
                    {                        
                        table1.AddRow(Constants.DinAccuracyClearance.DeltaJUpsilon, din3967.DeltaJUpsilon, false, "");
                    }
                    table1.AddRow(Constants.DinAccuracyClearance.DeltaJae, din3967.DeltaJae, false, "");
                    table1.AddRow(Constants.DinAccuracyClearance.DeltaJai, din3967.DeltaJai, false, "");
                    if (include3967)
                    {
                        table1.AddRow(Constants.DinAccuracyClearance.DeltaJSummBeta, din3967.DeltaJSummBeta, false, "");
                        table1.AddRow(Constants.DinAccuracyClearance.DeltaJF, din3967.DeltaJF, false, "");
                        table1.AddRow(Constants.DinAccuracyClearance.DeltaJQ, din3967.DeltaJQ, false, "");
                    }
                    table1.AddRow(Constants.DinAccuracyClearance.JtMax, din3967.JtMax, false, "");
                    table1.AddRow(Constants.DinAccuracyClearance.JtMin, din3967.JtMin, false, "");
                }
                builder.AddTable(table1);
            }
        }

        #region IGearPairReportFiller
               
        /// <summary>
        /// Returns the chapter title from Resources; it reads no data and is the same for every
        /// report.
        /// </summary>
        public string GetTitle()
        {
            return Resources.IDS_Report_Title_Accuracy;
        }

        /// <summary>
        /// The three calls append to one builder, so their order is the order of the report
        /// sections; only AddTolerances reads calculatedGearData.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            AddStandard(builder, data);
            AddQualifiers(builder, data);
            AddTolerances(builder, data, calculatedGearData);
        }

        /// <summary>
        /// Returns true only for a GearingReportChapter whose Accuracy option is checked. Any other
        /// chapter type, and a null argument, make the as cast yield null and return false;
        /// comparing with true also gives false when IsChecked holds null.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            GearingReportChapter chapter = chapters as GearingReportChapter;
            if (chapter != null)
                return chapter.Accuracy.IsChecked == true;
            return false;
        }
        /// <summary>
        /// The |= adds ComputeAccuracyWithNorms while keeping every flag already set in Current.
        /// </summary>
        public void PrepareOptions(CalculationOptions options)
        {
            options.Current |= CalculationOption.ComputeAccuracyWithNorms;
        }

        #endregion
    }
}
