/*
 * Writes the strength-results section: calculated stresses, safety factors, cycle counts and
 * service life, laid out in pinion/gear tables. Unlike the coefficient and material fillers, the
 * numbers come from calculatedGearData.ComputedData, as GostStrengthData or IsoStrengthData.
 * DialogData supplies only the standard and the gear type. PrepareOptions sets
 * ComputeStrengthAnalysis, as the other strength fillers do.
 */
using JetBrains.Annotations;

namespace TFlex.Gears.Plugin
{
    internal class StrengthResultsReportFiller : IGearPairReportFiller
    {
        /// <summary>
        /// Enabled by the StrengthAnalysis check box of a GearingReportChapter. A null state counts
        /// as off.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters) =>
            chapters is GearingReportChapter gearing && gearing.StrengthAnalysis.IsChecked.GetValueOrDefault();

        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_Report_Subtitle_Results);
            // Uses the same GOST test as the coefficient section. When the notice is printed, the
            // computed GOST data is never read.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard ==
                StandaridizedOperatingStandard.Gost213254)
            {
                // The same GOST inner-gear rule as the coefficient section: only External and Rack
                // get result tables.
                if (data.Type == GeneralUtils.Type.External || data.Type == GeneralUtils.Type.Rack)
                {
                    AddGostData(builder, data, calculatedGearData.ComputedData.GostStrengthData);
                }
                else
                {
                    builder.AddSimpleText(Properties.Resources.IDS_ReportWindow_StrengthAnalysis_InnerGearMessage,
                        false);
                }
            }
            else
            {
                AddDinIsoData(builder, data, calculatedGearData.ComputedData.IsoStrengthData);
            }
        }

        /// <summary>
        /// Writes the contact results and then the bending results, each in a
        /// ParameterPinionGearTable after its title text.
        /// </summary>
        private void AddGostData(
            [NotNull] ReportTemplateBuilder builder,
            [NotNull] DialogData dialogData,
            [NotNull] GostOperationalAnalysisData analysisData)
        {
            // Computed once and reused for both tables, so they share one layout.
            var isRack = dialogData.Type == GeneralUtils.Type.Rack;
            builder.AddSimpleText(Properties.Resources.IDS_ContactCoefficientsTitle);
            var contactTable = new ParameterPinionGearTable(isRack);
            GostContactStressParameterData parameterData = analysisData.ContactStressParameter;
            contactTable.AddRow(Constants.StrengthAnalysis.SigmaH, parameterData.SigmaH);
            contactTable.AddRow(Constants.StrengthAnalysis.SigmaHMax, parameterData.SigmaHmax);
            contactTable.AddRow(Constants.StrengthAnalysis.SH, parameterData.SH);
            contactTable.AddRow(Constants.StrengthAnalysis.СyclesNumberNL, parameterData.СyclesNumberNL);
            contactTable.AddRow(Constants.StrengthAnalysis.WorkResource, parameterData.WorkResourceLL);
            builder.AddTable(contactTable);

            builder.AddSimpleText(Properties.Resources.IDS_BendingCoefficientsTitle);
            var bendingTable = new ParameterPinionGearTable(isRack);
            GostCBendingStressParameterData parameterData1 = analysisData.BendingStressParameter;
            bendingTable.AddRow(Constants.StrengthAnalysis.SigmaF, parameterData1.SigmaF);
            bendingTable.AddRow(Constants.StrengthAnalysis.SigmaFmax, parameterData1.SigmaFmax);
            bendingTable.AddRow(Constants.StrengthAnalysis.SF, parameterData1.SF);
            // The bending rows read fields with the same names as the contact rows (cycle count NL
            // and resource LL), but under bending-specific label constants.
            bendingTable.AddRow(Constants.StrengthAnalysis.BendingСyclesNumberNL, parameterData1.СyclesNumberNL);
            bendingTable.AddRow(Constants.StrengthAnalysis.BendingWorkResource, parameterData1.WorkResourceLL);
            builder.AddTable(bendingTable);
        }

        /// <summary>
        /// Besides the base stress and safety factor, the ISO results list static and limited-life
        /// variants and a service life for each load type.
        /// </summary>
        private void AddDinIsoData(
            [NotNull] ReportTemplateBuilder builder,
            [NotNull] DialogData dialogData,
            [NotNull] IsoOperationalAnalysisData analysisData)
        {
            var isRack = dialogData.Type == GeneralUtils.Type.Rack;
            builder.AddSimpleText(Properties.Resources.IDS_ContactCoefficientsTitle);
            var contactTable = new ParameterPinionGearTable(isRack);
            IsoContactStressParameterData parameterData = analysisData.ContactStressParameter;
            contactTable.AddRow(Constants.StrengthAnalysis.SigmaHDinIso, parameterData.SigmaH);
            contactTable.AddRow(Constants.StrengthAnalysis.SigmaHforSt, parameterData.SigmaHforSt);
            contactTable.AddRow(Constants.StrengthAnalysis.SigmaHforLimitedLife, parameterData.SigmaHforLimitedLife);
            contactTable.AddRow(Constants.StrengthAnalysis.SHDinIso, parameterData.SH);
            contactTable.AddRow(Constants.StrengthAnalysis.SHStatic, parameterData.SHStatic);
            contactTable.AddRow(Constants.StrengthAnalysis.ContactServiceLife, parameterData.ContactServiceLife);
            builder.AddTable(contactTable);

            builder.AddSimpleText(Properties.Resources.IDS_BendingCoefficientsTitle);
            var bendingTable = new ParameterPinionGearTable(isRack);
            IsoBendingStressParameterData parameterData1 = analysisData.BendingStressParameter;
            bendingTable.AddRow(Constants.StrengthAnalysis.BendingSigmaF, parameterData1.SigmaF);
            bendingTable.AddRow(Constants.StrengthAnalysis.SigmaFforSt, parameterData1.SigmaFforSt);
            bendingTable.AddRow(Constants.StrengthAnalysis.SigmaFforLimitedLife, parameterData1.SigmaFforLimitedLife);
            // The SFmax label is paired with the plain SF value.
            bendingTable.AddRow(Constants.StrengthAnalysis.SFmax, parameterData1.SF);
            bendingTable.AddRow(Constants.StrengthAnalysis.SFStatic, parameterData1.SFStatic);
            // BendingWorkResource is the same label the GOST bending table uses. Here it shows
            // BendingServiceLife.
            bendingTable.AddRow(Constants.StrengthAnalysis.BendingWorkResource, parameterData1.BendingServiceLife);
            builder.AddTable(bendingTable);
        }

        public string GetTitle() => "";

        public void PrepareOptions(CalculationOptions options)
        {
            options.Current |= CalculationOption.ComputeStrengthAnalysis;
        }
    }
}
