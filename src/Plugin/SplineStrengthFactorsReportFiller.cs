/*
 * Builds the strength-factors chapter of a spline joint report as tables of labelled input and
 * computed values. CanFill decides whether the chapter is wanted, and GetTitle supplies its
 * heading. FillReport reads the selected calculation standard and hands the same builder to one of
 * four writers. Each writer casts the joint's calculation method to its own calculation type and
 * adds nothing when the cast fails, so the standard and the stored method must agree for any table
 * to appear. Labels come from localized resources, often joined with a unit short name, and most
 * numbers pass through Round before they are placed in a row.
 */
using System;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Keeps no state between calls: every value it writes is read from the joint passed to
    /// FillReport, and every label comes from Resources or Constants.
    /// </summary>
    class SplineStrengthFactorsReportFiller : ISplineReportFiller
    {
        /// <summary>
        /// Returns true only when the chapter is a SplineJointReportChapter whose StrengthFactors
        /// option is checked. A null chapter or a chapter of any other type makes the as-cast yield
        /// null, the null-conditional chain yields null, and the ?? fallback turns that into false.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            return (chapters as SplineJointReportChapter)?.StrengthFactors.IsChecked ?? false;
        }

        /// <summary>
        /// Only appends tables and subtitles to the builder and adds no chapter heading itself; the
        /// heading text comes separately from GetTitle.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, ProxyObjects.SplineJoint spline)
        {
            // The three standards listed here produce output. Any other CalculationStandard value
            // is tried as DIN 5466; a method that is not DIN 5466 leaves the chapter body empty.
            switch (spline.Input.StrengthInput.CalculationStandard)
            {
                case CalculationStandards.GOST21425:
                    StrengthCalcByGOST21425(ref builder, spline);
                    break;

                case CalculationStandards.Anuriev:
                    StrengthCalcByAnuriev(ref builder, spline);
                    break;

                case CalculationStandards.Niemann:
                    StrengthCalcByNiemann(ref builder, spline);
                    break;

                default:
                    StrengthCalcByDIN5466(ref builder, spline);
                    break;
            }
        }
        private void StrengthCalcByGOST21425(ref ReportTemplateBuilder builder, ProxyObjects.SplineJoint spline)
        {
            // The as-cast yields null when the stored method is of another type, and the early
            // return then leaves the chapter body without any table.
            var calc = spline.Input.StrengthInput.CalculationMethod as StressCalcGOST21425;
            if (calc == null) { return; }

            // These gear options feed the first table. Each numeric option carries both a Value
            // and a Unit, so the unit goes into the row label and the cell holds only the rounded
            // number.
            var gear = calc.Input.GearsOptions;
            var pitchDiam_dw = gear.PitchDiameter_dw;
            var presureAngle_aw = gear.PressureAngle_aw;
            var toothAngle_B = gear.ToothAngle_B;
            var actForceFoc = gear.ActingForce_Foc;
            var actForceFrad = gear.ActingForce_Frad;
            var actForceFokr = gear.ActingForce_Fokr;
            var e = gear.HubToothCentersDistance_e;
            var loadingSide = gear.LoadingSide;
            var forcesDirection = gear.ForcesDirection;
            var totalActingForce_F = gear.TotalActingForce_F;

            // Each label is the option name, a comma and a space, then the unit's short name, so a
            // name "N" with unit "u" becomes "N, u". The loading side and forces direction labels
            // are plain resource strings with no unit part.
            var nPD = Constants.AdditionalGearOption.PitchDiameter.Name + ", " + pitchDiam_dw.Unit.ShortName;
            var nPA = Constants.AdditionalGearOption.PressureAngle.Name + ", " + presureAngle_aw.Unit.ShortName;
            var nTA = Constants.AdditionalGearOption.ToothAngle.Name + ", " + toothAngle_B.Unit.ShortName;
            var nAFoc = Constants.AdditionalGearOption.ActingforceFoc.Name + ", " + actForceFoc.Unit.ShortName;
            var nAFrad = Constants.AdditionalGearOption.ActingforceFrad.Name + ", " + actForceFrad.Unit.ShortName;
            var nAFokr = Constants.AdditionalGearOption.ActingForceFokr.Name + ", " + actForceFokr.Unit.ShortName;
            var nHTC_e = Constants.AdditionalGearOption.HubToothCenterDistance.Name + ", " + e.Unit.ShortName;
            var nLS = Resources.IDS_SplineJoint_Strength_ToothGearOptions_LoadingSide;
            var nFD = Resources.IDS_SplineJoint_Strength_ToothGearOptions_ForcesDirection;
            var nTAF = Constants.AdditionalGearOption.TotalActingForce.Name + ", "  + totalActingForce_F.Unit.ShortName;

            // Enum-valued options are shown through SplineJointsNames.GetDescription rather than
            // as raw enum names, and every numeric option is rounded to six decimals.
            var row1 = new TwoColumnTableRow(nLS, SplineJointsNames.GetDescription(loadingSide));
            var row2 = new TwoColumnTableRow(nFD, SplineJointsNames.GetDescription(forcesDirection));
            var row3 = new TwoColumnTableRow(nPD, Round(pitchDiam_dw.Value));
            var row4 = new TwoColumnTableRow(nPA, Round(presureAngle_aw.Value));
            var row5 = new TwoColumnTableRow(nTA, Round(toothAngle_B.Value));
            var row6 = new TwoColumnTableRow(nAFoc, Round(actForceFoc.Value));
            var row7 = new TwoColumnTableRow(nAFrad, Round(actForceFrad.Value));
            var row8 = new TwoColumnTableRow(nAFokr, Round(actForceFokr.Value));
            var row9 = new TwoColumnTableRow(nTAF, Round(totalActingForce_F.Value));
            var row10 = new TwoColumnTableRow(nHTC_e, Round(e.Value));

            var inputData = calc.Input.Factors;
            var outputData = calc.Output.Factors;

            // Working-condition inputs for the second table. The enumerated choices (oil, wear-in,
            // mounting) are turned into descriptions below, while gam through kdolg are handed to
            // Round, so each of them converts to double.
            OilFaktor_Kc oil = inputData.OilFaktor_Kc;
            var oilParam = inputData.OilFactorParam;
            var sFactor = inputData.SafetyFactor_n;
            var variab = inputData.VariabilityFactor_Kn;
            Wearing_in fwear = inputData.Wearing_In;
            var m = inputData.WearRange_m;
            MountingFaktor_Koc moun = inputData.MountingFaktor_Koc;
            var gam = inputData.StressConcDeсGamma;
            var d = inputData.LoadConcMufacAccKp;
            var delF = inputData.LoadDistIrregInfKz;
            var kpr = inputData.LoadLongConcKpr;
            var eps = inputData.Epsilon;
            var psk = inputData.PsiFunction;
            var koc = inputData.MountingFaktorKoc;
            var kcm = inputData.CommonShearKcm;
            var ktc = inputData.CycleNumberFactorKtc;
            var kd = inputData.LoadDinamicKd;
            var kz1 = inputData.LoadDistIrregInfKz1;
            var kkr = inputData.LoadConcShaftTwKkr;
            var ke = inputData.LoadShiftFaktor_Ke;
            var kizn = inputData.CommLoadConcKizn;
            var kp = inputData.WorkConditionFactorKp;
            var kdolg = inputData.LifeFacktorKdolg;

            var faktor1 = Resources.IDS_SplineJoint_Strength_ToothGearOptions_OilFactor;
            var faktor2 = Resources.IDS_SplineJoint_Strength_WorkingCondition_SafetyFactor_n;
            var faktor3 = Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadVariabilityFactor;
            var faktor4 = Resources.IDS_SplineJoint_Strength_WorkingCondition_Wearing;
            var faktor5 = Resources.IDS_SplineJoint_Strength_WorkingCondition_WearRange_m;
            var faktor6 = Resources.IDS_SplineJoint_Strength_Factors_MountingKoc;
            var faktor7 = Resources.IDS_SplineJoint_Strength_WorkingCondition_StressConcDeсGamma;
            var faktor8 = Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadConcMufacAccKp;
            var faktor9 = Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadDistIrregularity;
            var faktor10 = Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadLongConc;
            var faktor11 = Resources.IDS_SplineJoint_Strength_WorkingCondition_Epsilon;
            var faktor12 = Resources.IDS_SplineJoint_Strength_WorkingCondition_PsiFunction;
            var faktor13 = Resources.IDS_SplineJoint_Strength_WorkingCondition_CommonShearKcm;
            var faktor14 = Resources.IDS_SplineJoint_Strength_WorkingCondition_CycleNumberFactorKtc;
            var faktor15 = Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadDinamicKd;
            var faktor16 = Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadDistIrregInfKz1;
            var faktor17 = Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadConcShaftTwKkr;
            var faktor18 = Resources.IDS_SplineJoint_Strength_WorkingCondition_LoadShiftFaktor_Ke;
            var faktor19 = Resources.IDS_SplineJoint_Strength_WorkingCondition_CommLoadConcKizn;
            var faktor20 = Resources.IDS_SplineJoint_Strength_WorkingCondition_WorkConditionFactorKp;
            var faktor21 = Resources.IDS_SplineJoint_Strength_WorkingCondition_LifeFacktorKdolg;
            

            // Row 11 defaults to the description of the chosen oil option. When the oil
            // parameter's UseValue flag is set, the row is rebuilt with that parameter object
            // instead, so an explicitly entered value replaces the enumerated choice in the
            // report.
            var row11 = new TwoColumnTableRow(faktor1, SplineJointsNames.GetDescription(oil));
            if (inputData.OilFactorParam.UseValue)
            {
                row11 = new TwoColumnTableRow(faktor1, oilParam);
            }

            // The safety factor and the wear range are written from their raw Value without
            // rounding, unlike the factors from row 17 onward.
            var row12 = new TwoColumnTableRow(faktor2, sFactor.Value);
            // This follows the same override pattern as row 11: the description of
            // LoadVariabilityFactor is replaced by the variability parameter object when that
            // parameter's UseValue flag is set.
            var row13 = new TwoColumnTableRow(faktor3, SplineJointsNames.GetDescription(inputData.LoadVariabilityFactor));
            if (inputData.VariabilityFactor_Kn.UseValue)
            {
                row13 = new TwoColumnTableRow(faktor3, variab);
            }
            
            var row14 = new TwoColumnTableRow(faktor4, SplineJointsNames.GetDescription(fwear));
            var row15 = new TwoColumnTableRow(faktor5, m.Value);
            var row16 = new TwoColumnTableRow(faktor6, SplineJointsNames.GetDescription(moun));
            var row17 = new TwoColumnTableRow(faktor7, Round(gam));
            var row18 = new TwoColumnTableRow(faktor8, Round(d));
            var row19 = new TwoColumnTableRow(faktor9, Round(delF));
            var row20 = new TwoColumnTableRow(faktor10, Round(kpr));
            var row21 = new TwoColumnTableRow(faktor11, Round(eps));
            var row22 = new TwoColumnTableRow(faktor12, Round(psk));
            // The row names skip 23. The order inside the table is set only by the AddRow calls
            // below, not by these variable names.
            var row24 = new TwoColumnTableRow(faktor13, Round(kcm));
            var row25 = new TwoColumnTableRow(faktor14, Round(ktc));
            var row26 = new TwoColumnTableRow(faktor15, Round(kd));
            var row27 = new TwoColumnTableRow(faktor16, Round(kz1));
            var row28 = new TwoColumnTableRow(faktor17, Round(kkr));
            var row29 = new TwoColumnTableRow(faktor18, Round(ke));
            var row30 = new TwoColumnTableRow(faktor19, Round(kizn));
            var row31 = new TwoColumnTableRow(faktor20, Round(kp));
            var row32 = new TwoColumnTableRow(faktor21, Round(kdolg));

            // The subtitle goes into the builder before the table is added, so in the report the
            // heading comes before its table even though the table object was created first.
            var table1 = new TwoColumnTable("");
            builder.AddSubSubTitle(Resources.IDS_SplineJoint_Strength_ToothGearOptions_Title);
            table1.AddRow(row1);
            table1.AddRow(row2);
            table1.AddRow(row3);
            table1.AddRow(row4);
            table1.AddRow(row5);
            table1.AddRow(row6);
            table1.AddRow(row7);
            table1.AddRow(row8);
            table1.AddRow(row9);
            table1.AddRow(row10);
            builder.AddTable(table1);

            // The second section lists working conditions and derived factors. It has twenty-one
            // rows (11 to 22, then 24 to 32), added in the order they were declared.
            var table2 = new TwoColumnTable("");
            builder.AddSubSubTitle(Resources.IDS_SplineJoint_Strength_WorkingCondition_Title);
            table2.AddRow(row11);
            table2.AddRow(row12);
            table2.AddRow(row13);
            table2.AddRow(row14);
            table2.AddRow(row15);
            table2.AddRow(row16);
            table2.AddRow(row17);
            table2.AddRow(row18);
            table2.AddRow(row19);
            table2.AddRow(row20);
            table2.AddRow(row21);
            table2.AddRow(row22);
            table2.AddRow(row24);
            table2.AddRow(row25);
            table2.AddRow(row26);
            table2.AddRow(row27);
            table2.AddRow(row28);
            table2.AddRow(row29);
            table2.AddRow(row30);
            table2.AddRow(row31);
            table2.AddRow(row32);
            builder.AddTable(table2);

        }
        private void StrengthCalcByAnuriev(ref ReportTemplateBuilder builder, ProxyObjects.SplineJoint spline)
        {
            // This uses the same cast-and-return guard as the GOST writer, so a method of another
            // type produces no output.
            var calc = spline.Input.StrengthInput.CalculationMethod as StressCalcAnuriev;
            if (calc == null) { return; }

            var inputData = calc.Input.Factors;
            // Only three input factors are reported for this method, in a single table with no
            // subtitle before it.
            var sRcp = inputData.ToothSideArea_F;
            var fi = inputData.Factor_fi;
            var rcp = inputData.Radius_rcp;
            var factor1 = Resources.IDS_SplineJoint_Strength_WorkingCondition_ToothSideArea_F + ", " + sRcp.Unit.ShortName;
            // The ?? "" turns a null resource string into an empty label. The other two labels are
            // built by concatenation, which in C# treats a null string as empty, so a missing name
            // there still leaves ", " followed by the unit.
            var factor2 = Resources.IDS_SplineJoint_Strength_WorkingCondition_Factor_fi ?? "";
            var factor3 = Resources.IDS_SplineJoint_Strength_WorkingCondition_Radius_rcp + ", " + rcp.Unit.ShortName;

            var row1 = new TwoColumnTableRow(factor1, Round(sRcp.Value));
            var row2 = new TwoColumnTableRow(factor2, Round(fi.Value));
            var row3 = new TwoColumnTableRow(factor3, Round(rcp.Value));

            var table = new TwoColumnTable("");
            table.AddRow(row1);
            table.AddRow(row2);
            table.AddRow(row3);
            builder.AddTable(table);
        }

        private void StrengthCalcByDIN5466(ref ReportTemplateBuilder builder, ProxyObjects.SplineJoint spline)
        {
            // If the stored method is not a StressCalcDIN5466, this writer returns without output.
            // Standards outside the switch cases therefore show nothing unless their method is of
            // this type.
            var calc = spline.Input.StrengthInput.CalculationMethod as StressCalcDIN5466;
            if (calc == null) { return; }

            // Most cells come from the computed Output factors and are rounded once here, so the
            // tables below receive six-decimal doubles. The section areas, the coupling factor and
            // the two geometry factors are taken from the Input side.
            var param = calc.Output.Factors;
            var inputFactorData = calc.Input.Factors;

            var kb = Round(param.WidthFactor_kb);
            var g = Round(param.WearFactor_G);
            var kfi = Round(param.FormFactor_kfi);

            var kaxz = Round(param.FormFactor_kax1z);
            var kaxd = Round(param.FormFactor_kax1d);
            var kaxa = Round(param.FormFactor_kax2a);
            var kaxe = Round(param.FormFactor_kax2e);

            var ktd = Round(param.FormFactor_kt1d);
            var ktz = Round(param.FormFactor_kt1z);
            var kta = Round(param.FormFactor_kt2a);
            var kte = Round(param.FormFactor_kt2e);

            var ksd = Round(param.FormFactor_ks1d);
            var ksz = Round(param.FormFactor_ks1z);
            var ksa = Round(param.FormFactor_ks2a);
            var kse = Round(param.FormFactor_ks2e);

            var kkkd = Round(param.FormFactor_akk1d);
            var kkkz = Round(param.FormFactor_akk1z);
            var kkk = Round(param.FormFactor_akk2);

            var ktz1 = Round(param.FormFactor_akt1);
            var ktz2 = Round(param.FormFactor_akt2);

            var kb1 = Round(param.FormFactor_akb1);
            var kb2 = Round(param.FormFactor_akb2);

            var kaz1 = Round(param.FormFactor_akax1);
            var kaz2 = Round(param.FormFactor_akax2);

            var kom = Round(param.FormFactor_akomega2);

            var kfid = Round(param.FormFactor_akfi1d);
            var kfiz = Round(param.FormFactor_akfi1z);
            var kfi2 = Round(param.FormFactor_akfi2);

            var ya1z = Round(param.CorrectionFactor_Ya1z);
            var ya1d = Round(param.CorrectionFactor_Ya1d);
            var ya2 = Round(param.CorrectionFactor_Ya2);

            // The section areas are later written through their raw Value, and ch1 and ch2 are
            // passed as read, without rounding.
            var Ah1 = inputFactorData.SectionArea_Ah1;
            var Ah2 = inputFactorData.SectionArea_Ah2;
            var Az1 = inputFactorData.SectionArea_Az1;
            var Az2 = inputFactorData.SectionArea_Az2;

            var fmu = inputFactorData.CouplingFactor_mu;
            var ch1 = inputFactorData.GeomFactor_ch1;
            var ch2 = inputFactorData.GeomFactor_ch2;

            var factor1 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akk;
            var factor2 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akfi;
            var factor3 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_Ya;
            var factor4 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_kax;
            var factor5 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_kt;
            var factor6 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_ks;
            var factor7 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_ch;
            var factor8 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akt;
            var factor9 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akb;
            var factor10 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akax;
            var factor11 = Resources.IDS_SplineJoint_Strength_Niemann_SectionArea_Ah;
            var factor12 = Resources.IDS_SplineJoint_Strength_Niemann_SectionArea_Az;
            var factor13 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_akomega;
            var factor14 = Resources.IDS_SplineJoint_Strength_Niemann_FormFactor_kfi;
            var factor15 = Resources.IDS_SplineJoint_Strength_Niemann_WearFaktor_G;
            var factor16 = Resources.IDS_SplineJoint_Strength_Niemann_CouplingFactor_mu;
            var factor17 = Resources.IDS_SplineJoint_Strength_Niemann_WidthFaktor_kb;

            // Table 1 has a blank corner cell (null first column) and three value columns. Their
            // headers are the shaft label with ",z" appended, the shaft label with ",d" appended,
            // and the hub label. Each following row supplies a factor label and three values.
            var table1 = new FourColumnTable();
            var row1 = new FourColumnTableRow(null, Resources.IDS_SplineJoint_Strength_Niemann_Shaft + ",z", Resources.IDS_SplineJoint_Strength_Niemann_Shaft + ",d", Resources.IDS_SplineJoint_Strength_Niemann_Hub);
            var row2 = new FourColumnTableRow(factor1, kkkz, kkkd, kkk);
            var row3 = new FourColumnTableRow(factor2, kfiz, kfid, kfi2);
            var row4 = new FourColumnTableRow(factor3, ya1z, ya1d, ya2);

            table1.AddRow(row1);
            table1.AddRow(row2);
            table1.AddRow(row3);
            table1.AddRow(row4);

            // Table 2 is a five-column coefficients table. Its header row repeats the two shaft
            // variants and adds the hub label with ",a" and with ",e" appended, giving four value
            // columns per factor row.
            var table2 = new CoefficientsTable("", false);
            var row21 = new CoeffsColumnTableRow(null, Resources.IDS_SplineJoint_Strength_Niemann_Shaft + ",z", Resources.IDS_SplineJoint_Strength_Niemann_Shaft + ",d", Resources.IDS_SplineJoint_Strength_Niemann_Hub + ",a", Resources.IDS_SplineJoint_Strength_Niemann_Hub + ",e");
            var row22 = new CoeffsColumnTableRow(factor4, kaxd, kaxz, kaxa, kaxe);
            var row23 = new CoeffsColumnTableRow(factor5, ktd, ktz, kta, kte);
            var row24 = new CoeffsColumnTableRow(factor6, ksd, ksz, ksa, kse);
            table2.AddRow(row21);
            table2.AddRow(row22);
            table2.AddRow(row23);
            table2.AddRow(row24);

            // Table 3 pairs one shaft value with one hub value per row, under a header row whose
            // first cell is null.
            var table3 = new ThreeColumnTable("");
            var row31 = new ThreeColumnTableRow(null, Resources.IDS_SplineJoint_Strength_Niemann_Shaft, Resources.IDS_SplineJoint_Strength_Niemann_Hub);
            var row32 = new ThreeColumnTableRow(factor7, ch1, ch2);
            var row33 = new ThreeColumnTableRow(factor8, ktz1, ktz2);
            var row34 = new ThreeColumnTableRow(factor9, kb1, kb2);
            var row35 = new ThreeColumnTableRow(factor10, kaz1, kaz2);
            var row36 = new ThreeColumnTableRow(factor11, Ah1.Value, Ah2.Value);
            var row37 = new ThreeColumnTableRow(factor12, Az1.Value, Az2.Value);
            table3.AddRow(row31);
            table3.AddRow(row32);
            table3.AddRow(row33);
            table3.AddRow(row34);
            table3.AddRow(row35);
            table3.AddRow(row36);
            table3.AddRow(row37);

            // Table 4 holds the factors that have a single value, one per row, with the coupling
            // factor written from its raw Value.
            var table4 = new TwoColumnTable("");
            var row41 = new TwoColumnTableRow(factor13, kom);
            var row42 = new TwoColumnTableRow(factor14, kfi);
            var row43 = new TwoColumnTableRow(factor15, g);
            var row44 = new TwoColumnTableRow(factor16, fmu.Value);
            var row45 = new TwoColumnTableRow(factor17, kb);
            table4.AddRow(row41);
            table4.AddRow(row42);
            table4.AddRow(row43);
            table4.AddRow(row44);
            table4.AddRow(row45);

            // The tables are added only after all four are built. They appear in order 1 to 4,
            // with a small break between neighbours and none after the last.
            builder.AddTable(table1);
            builder.AddSmallBreak();
            builder.AddTable(table2);
            builder.AddSmallBreak();
            builder.AddTable(table3);
            builder.AddSmallBreak();
            builder.AddTable(table4);
        }

        private void StrengthCalcByNiemann(ref ReportTemplateBuilder builder, ProxyObjects.SplineJoint spline)
        {
            // This guard matches the other writers: a method of another type leaves the chapter
            // body empty.
            var calc = spline.Input.StrengthInput.CalculationMethod as StressCalcNiemann;
            if (calc == null) { return; }

            // The application factor comes from the input and every other row comes from the
            // calculation Output. Unlike the other writers, nothing here goes through Round.
            var inputFactorData = calc.Input.Factors;
            var param = calc.Output;

            var apF = inputFactorData.ApplicationFactor_Ka;
            var fg = param.Factor_fG;
            var k1 = param.Factor_k1;
            var factflS = param.FormFactorShaft_fl;
            var factflH = param.FormFactorHub_fl;
            var D = param.EqualDiam_D;
            var rw = param.WirkRadius_rw;
            var aw = param.Angle_aw;
            var rm = param.MidRadius_rm;



            var factor1 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_AppFactor_Ka;
            var factor2 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_fG;
            var factor3 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_k1;
            var factor4 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_kFiBeta;
            var factor5 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_flShaft;
            var factor6 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_Factor_flHub;
            var factor7 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_EqDiam_D;
            var factor8 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_WirkRadius_rw;
            var factor9 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_Angle_aw;
            var factor10 = Resources.IDS_SplineJoint_Strength_Niemann_Factors_MidRadius_rm;

            var table = new TwoColumnTable("");
            var row1 = new TwoColumnTableRow(factor1, apF);
            var row2 = new TwoColumnTableRow(factor2, fg);
            var row3 = new TwoColumnTableRow(factor3, k1);
            var row5 = new TwoColumnTableRow(factor5, factflS);
            var row6 = new TwoColumnTableRow(factor6, factflH);
            // D, rw, aw and rm are written through their Value, while the factors in the rows
            // above are passed directly as they were read.
            var row7 = new TwoColumnTableRow(factor7, D.Value);
            var row8 = new TwoColumnTableRow(factor8, rw.Value);
            var row9 = new TwoColumnTableRow(factor9, aw.Value);
            var row10 = new TwoColumnTableRow(factor10, rm.Value);

            table.AddRow(row1);
            table.AddRow(row2);
            table.AddRow(row3);
            table.AddRow(row5);
            table.AddRow(row6);
            table.AddRow(row7);
            table.AddRow(row8);
            table.AddRow(row9);
            table.AddRow(row10);

            builder.AddTable(table);
        }

        /// <summary>
        /// Wraps Math.Round with a default of six decimal places, so 0.123456789 becomes 0.123457.
        /// Math.Round(double, int) rounds exact midpoints to the even neighbour, and the result
        /// stays a double, so trailing zeros are not part of the value.
        /// </summary>
        private double Round(double value, int digits = 6)
        {
            return Math.Round(value, digits);
        }

        /// <summary>
        /// Returns the chapter heading from a localized resource. The heading does not depend on
        /// the calculation standard, so every standard shares one title.
        /// </summary>
        public string GetTitle()
        {
            return Resources.IDS_SplineJoint_MainParams_StrengthFactor;
        }
    }
}
