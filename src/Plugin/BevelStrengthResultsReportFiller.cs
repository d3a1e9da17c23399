/*
 * Writes the ISO 10300 strength results into the bevel pair report. PrepareOptions asks for the
 * ISO analysis when the pair uses that standard, and FillReport later reads that analysis's output
 * from the computed data. FillReport writes one subtitle, then AddSide writes a heading and two
 * tables for each side. Each table row holds a pinion value and a wheel value.
 */
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Writes the results of the ISO 10300 strength analysis: contact and bending stresses,
    /// safety factors and service lives of the pinion and the wheel, for the drive side and, for
    /// hypoid gears, the coast side.
    /// </summary>
    internal class BevelStrengthResultsReportFiller : IBevelGearReportFiller
    {
        public string GetTitle()
        {
            // The title is empty because BevelStrengthTitleReportFiller writes the strength
            // heading. Its CanFill also accepts a checked StrengthAnalysis section.
            return "";
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            // IsChecked is nullable, and GetValueOrDefault treats null as unchecked.
            return chapters is GearingReportChapter chapter && chapter.StrengthAnalysis.IsChecked.GetValueOrDefault();
        }

        public void PrepareOptions(ref BevelCalcOptions options, BevelGearPair bevelGearPair)
        {
            // Other strength standards leave the options unchanged, so no ISO analysis is forced
            // for them.
            if (bevelGearPair.Parameters.StrengthInput.StrengthStandard == StrengthStandard.ISO10300)
                options |= BevelCalcOptions.ForceIsoStrengthAnalysis;
        }

        public void FillReport(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData computedBevelData)
        {
            var results = computedBevelData.StrengthAnalysisIso?.OutputParam.SressResultWindow;
            // When the ISO analysis produced no stress results, nothing is written, not even the
            // subtitle.
            if (results == null)
                return;

            builder.AddSubtitle(Properties.Resources.IDS_Report_Subtitle_Results);
            AddSide(builder, Properties.Resources.IDS_BevelStandardStrength_IsoResults_DriveSide, results.DriveSide);
            // Only hypoid pairs report the coast side; every other tooth form gets the drive-side
            // tables alone.
            if (gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid)
                AddSide(builder, Properties.Resources.IDS_BevelStandardStrength_IsoResults_CoastSide, results.CoastSide);
        }

        private static void AddSide(ReportTemplateBuilder builder, string title,
            BevelStandardOperationalСharacteristicsIso.OutputParameters.StressResult.BySideParameters side)
        {
            builder.AddSubSubTitle(title);

            var contact = side.ContactStressTab;
            // The contact table has stress, safety factor and service life rows. The bending table
            // below repeats the same three rows for bending.
            var contactTable = new CoefficientsTable(Properties.Resources.IDS_BevelStandardStrength_IsoResults_Contact, true);
            contactTable.AddRow(Constants.BevelStrengthResultsIso.SigmaH, Pair(contact.SigmaHContactStressPinion, contact.SigmaHContactStressWheel));
            contactTable.AddRow(Constants.BevelStrengthResultsIso.SHSafetyFactor, Pair(contact.SHSafetyFactorContactStressPinion, contact.SHSafetyFactorContactStressWheel));
            contactTable.AddRow(Constants.BevelStrengthResultsIso.ContactResource, Pair(contact.ResourcePinion, contact.ResourceWheel));
            builder.AddTable(contactTable);

            var bending = side.BendingStressTab;
            var bendingTable = new CoefficientsTable(Properties.Resources.IDS_BevelStandardStrength_IsoResults_Bending, true);
            bendingTable.AddRow(Constants.BevelStrengthResultsIso.SigmaF, Pair(bending.SigmaFBendingStressPinion, bending.SigmaFBendingStressWheel));
            bendingTable.AddRow(Constants.BevelStrengthResultsIso.SFSafetyFactor, Pair(bending.SFSafetyFactorBendingStressPinion, bending.SFSafetyFactorBendingStressWheel));
            bendingTable.AddRow(Constants.BevelStrengthResultsIso.BendingResource, Pair(bending.ResourcePinion, bending.ResourceWheel));
            builder.AddTable(bendingTable);
        }

        private static BevelDoublePair Pair(StandardizedParameter pinion, StandardizedParameter wheel)
        {
            // Only the Value of each standardized parameter is reported.
            return new BevelDoublePair { Pinion = pinion.Value, Wheel = wheel.Value };
        }
    }
}
