/*
 * Adds the ISO 10300 factor tables to a bevel gear report when the strength chapter is ticked.
 * CanFill decides from the chosen chapter whether this filler takes part. PrepareOptions asks for
 * the ISO strength analysis when that standard is selected. FillReport writes the factors that the
 * analysis left in the computed data, as a subtitle followed by a chain of tables whose order in
 * the method is their order in the report.
 */
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Writes the factors of the ISO 10300 strength calculation: the common factors, then the
    /// contact and the bending factors of the drive side and, for hypoid gears, of the coast side.
    /// </summary>
    internal class BevelStrengthCoefficientsReportFiller : IBevelGearReportFiller
    {
        public string GetTitle()
        {
            return "";
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            // A null IsChecked counts as unchecked, so the section is written only for a gearing
            // chapter whose strength box is explicitly ticked.
            return chapters is GearingReportChapter chapter && chapter.StrengthCalculation.IsChecked.GetValueOrDefault();
        }

        public void PrepareOptions(ref BevelCalcOptions options, BevelGearPair bevelGearPair)
        {
            // The flag is OR-ed into the caller's options, so flags already set elsewhere stay;
            // with any other strength standard the options pass through unchanged.
            if (bevelGearPair.Parameters.StrengthInput.StrengthStandard == StrengthStandard.ISO10300)
                options |= BevelCalcOptions.ForceIsoStrengthAnalysis;
        }

        public void FillReport(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData computedBevelData)
        {
            // The null-conditional read yields null when there is no ISO analysis result or it has
            // no factor window; the method then returns before writing anything, so the report
            // gets no empty subtitle.
            var coefficients = computedBevelData.StrengthAnalysisIso?.OutputParam.CoefficientsWindow;
            if (coefficients == null)
                return;

            builder.AddSubtitle(Properties.Resources.IDS_Report_Subtitle_Coefficients);

            var common = new CoefficientsTable("", false);
            common.AddRow(Constants.BevelStrengthCommonCoeffsIso.KADynamicFactor, coefficients.KADynamicFactor);
            // Only the drive-side value of the dynamic factor Kv is reported in the common table.
            common.AddRow(Constants.BevelStrengthCommonCoeffsIso.KvDynamicFactor, coefficients.KvDynamicFactor.DriveSide);
            builder.AddTable(common);

            // Coast-side tables are added only for the hypoid tooth form; for every other form the
            // report shows the drive side alone, even though the factor window also has a
            // coast-side entry.
            bool withCoastSide = gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid;

            var contact = coefficients.ContactStressTab;
            builder.AddSubSubTitle(Properties.Resources.IDS_BevelStandardStrength_IsoResults_Contact);
            // Factors shared by both flanks go in this one table; the flank-specific ones follow
            // in a separate table per side through AddContactSide.
            var contactTable = new CoefficientsTable("", true);
            contactTable.AddRow(Constants.BevelStrengthContactCoeffsIso.KHBetaDynamicFactor, contact.KHBetaDynamicFactor);
            contactTable.AddRow(Constants.BevelStrengthContactCoeffsIso.SigmaHlim, contact.SigmaHlim);
            contactTable.AddRow(Constants.BevelStrengthContactCoeffsIso.ZKFactor, contact.ZKFactor);
            contactTable.AddRow(Constants.BevelStrengthContactCoeffsIso.ZXFactor, contact.ZXFactor);
            contactTable.AddRow(Constants.BevelStrengthContactCoeffsIso.ZEFactor, contact.ZEFactor);
            contactTable.AddRow(Constants.BevelStrengthContactCoeffsIso.ZLFactor, contact.ZLFactor);
            contactTable.AddRow(Constants.BevelStrengthContactCoeffsIso.ZVFactor, contact.ZVFactor);
            contactTable.AddRow(Constants.BevelStrengthContactCoeffsIso.ZWFactor, contact.ZWFactor);
            contactTable.AddRow(Constants.BevelStrengthContactCoeffsIso.ZNTFactor, contact.ZNTFactor);
            builder.AddTable(contactTable);
            AddContactSide(builder, Properties.Resources.IDS_BevelStandardStrength_IsoResults_DriveSide, contact.DriveSide);
            if (withCoastSide)
                AddContactSide(builder, Properties.Resources.IDS_BevelStandardStrength_IsoResults_CoastSide, contact.CoastSide);

            // The bending section repeats the contact layout: the shared factors first, then the
            // drive side and, for hypoid gears, the coast side.
            var bending = coefficients.BendingStressTab;
            builder.AddSubSubTitle(Properties.Resources.IDS_BevelStandardStrength_IsoResults_Bending);
            var bendingTable = new CoefficientsTable("", true);
            bendingTable.AddRow(Constants.BevelStrengthStressCoeffsIso.KFBetaDynamicFactor, bending.KFBetaDynamicFactor);
            bendingTable.AddRow(Constants.BevelStrengthStressCoeffsIso.SigmaFlim, bending.SigmaFlim);
            bendingTable.AddRow(Constants.BevelStrengthStressCoeffsIso.YSTFactor, bending.YSTFactor);
            bendingTable.AddRow(Constants.BevelStrengthStressCoeffsIso.YRRelTFactor, bending.YRRelTFactor);
            bendingTable.AddRow(Constants.BevelStrengthStressCoeffsIso.YXFactor, bending.YXFactor);
            bendingTable.AddRow(Constants.BevelStrengthStressCoeffsIso.YNTFactor, bending.YNTFactor);
            builder.AddTable(bendingTable);
            AddBendingSide(builder, Properties.Resources.IDS_BevelStandardStrength_IsoResults_DriveSide, bending.DriveSide);
            if (withCoastSide)
                AddBendingSide(builder, Properties.Resources.IDS_BevelStandardStrength_IsoResults_CoastSide, bending.CoastSide);
        }

        /// <summary>
        /// Writes one table, titled with the flank name, of the contact factors that the ISO output
        /// keeps per flank, including the hypoid factor ZHyp.
        /// </summary>
        private static void AddContactSide(ReportTemplateBuilder builder, string title,
            BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.ContactStress.BySideParameters side)
        {
            var table = new CoefficientsTable(title, true);
            table.AddRow(Constants.BevelStrengthContactCoeffsIso.KHAlfaDynamicFactor, side.KHAlfaDynamicFactor);
            table.AddRow(Constants.BevelStrengthContactCoeffsIso.ZMBFactor, side.ZMBFactor);
            table.AddRow(Constants.BevelStrengthContactCoeffsIso.ZLSFactor, side.ZLSFactor);
            table.AddRow(Constants.BevelStrengthContactCoeffsIso.ZRFactor, side.ZRFactor);
            table.AddRow(Constants.BevelStrengthContactCoeffsIso.ZHypFactor, side.ZHypFactor);
            builder.AddTable(table);
        }

        /// <summary>
        /// Bending counterpart of AddContactSide: one titled table of the bending factors kept per
        /// flank.
        /// </summary>
        private static void AddBendingSide(ReportTemplateBuilder builder, string title,
            BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.BendingStress.BySideParameters side)
        {
            var table = new CoefficientsTable(title, true);
            table.AddRow(Constants.BevelStrengthStressCoeffsIso.KFAlfaDynamicFactor, side.KFAlfaDynamicFactor);
            table.AddRow(Constants.BevelStrengthStressCoeffsIso.YEpsilonFactor, side.YEpsilonFactor);
            table.AddRow(Constants.BevelStrengthStressCoeffsIso.YBSFactor, side.YBSFactor);
            table.AddRow(Constants.BevelStrengthStressCoeffsIso.YLSFactor, side.YLSFactor);
            table.AddRow(Constants.BevelStrengthStressCoeffsIso.YFAFactor, side.YFAFactor);
            table.AddRow(Constants.BevelStrengthStressCoeffsIso.YSaFactor, side.YSaFactor);
            table.AddRow(Constants.BevelStrengthStressCoeffsIso.YDeltaRelTFactor, side.YDeltaRelTFactor);
            builder.AddTable(table);
        }
    }
}
