/*
 * Writes the strength-coefficient section of a gear-pair report into a ReportTemplateBuilder: a
 * subtitle, then a contact table and a bending table, each preceded by its title text. FillReport
 * chooses the standard from the GOST operating parameters. The Gost213254 setting routes to
 * AddGostData, which reads the GOST contact and bending coefficients held in DialogData. Any other
 * setting routes to AddDinIsoData, which reads the object returned by GetIsoOperatingParameters.
 * Both paths build each table the same way: a header chosen by whether the pair is a rack, then
 * one AddRow per coefficient in a fixed order, then AddTable. The class has no fields, so nothing
 * carries over from one report to the next.
 */
using System;
using JetBrains.Annotations;

namespace TFlex.Gears.Plugin
{
    internal class StrengthCoefficientsReportFiller : IGearPairReportFiller
    {
        /// <summary>
        /// True only for a GearingReportChapter whose StrengthCalculation box is checked. An unset
        /// (null) check state counts as unchecked, so the section is skipped, as it is for any
        /// other chapter type.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters) =>
            chapters is GearingReportChapter gearing && gearing.StrengthCalculation.IsChecked.GetValueOrDefault();

        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            // The subtitle is written before the standard check, so it appears even when the only
            // body text is the inner-gear notice.
            builder.AddSubtitle(Properties.Resources.IDS_Report_Subtitle_Coefficients);
            // The standard is read from the GOST parameter set even when the report is ISO. Any
            // value other than Gost213254 falls through to the DIN/ISO branch.
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard ==
                StandaridizedOperatingStandard.Gost213254)
            {
                // Under GOST, only the External and Rack types get tables; every other type prints
                // the inner-gearing notice in their place.
                if (data.Type == GeneralUtils.Type.External || data.Type == GeneralUtils.Type.Rack)
                {
                    AddGostData(builder, data);
                }
                else
                {
                    builder.AddSimpleText(Properties.Resources.IDS_ReportWindow_StrengthAnalysis_InnerGearMessage,
                        false);
                }
            }
            else
            {
                // The ISO branch has no gear-type test, so it builds tables for the types that the
                // GOST branch replaces with the notice.
                AddDinIsoData(builder, data, calculatedGearData);
            }
        }

        /// <summary>
        /// Builds the GOST contact table and then the GOST bending table, in that order. Both
        /// tables use the same header logic and the same AddRow overloads.
        /// </summary>
        private void AddGostData([NotNull] ReportTemplateBuilder builder, DialogData data)
        {
            GostOperatingParameters gostOperatingParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            ContactCoefficients contactCoefficients = gostOperatingParameters.ContactCoefficients;
            builder.AddSimpleText(Properties.Resources.IDS_ContactCoefficientsTitle);
            // The table caption is empty. The visible title comes from the AddSimpleText call just
            // above.
            CoefficientsTable contactCoeffsTable = new CoefficientsTable("", false);
            // The header depends only on whether the pair is a rack: a rack gets the two-argument
            // rack header, and every other type gets the five-argument header. The rows added
            // afterwards are the same in both cases.
            if (data.Type == GeneralUtils.Type.Rack)
            {
                contactCoeffsTable.AddRackHeaderRow("", "");
            }
            else
            {
                contactCoeffsTable.AddHeaderRow("", "", "", "", "");
            }

            // A coefficient with one shared value uses the form that takes the value, false and an
            // empty string. Rows appear in the report in the order they are added here.
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientKH, contactCoefficients.CoefficientKH, false, "");
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientKA, contactCoefficients.CoefficientKA, false, "");
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientKHupsilon, contactCoefficients.CoefficientKHupsilon, false, "");
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientKHbeta, contactCoefficients.CoefficientKHbeta, false, "");
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientKHalpha, contactCoefficients.CoefficientKHalfa, false, "");
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZE, contactCoefficients.CoefficientZE, false, "");
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZepsilon,
                contactCoefficients.CoefficientZepsilon, false, "");
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZbeta, contactCoefficients.CoefficientZbeta, false, "");
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZH, contactCoefficients.CoefficientZH, false, "");
            // ZN, ZL, Zupsilon, Zomega and ZX pass a pinion value and a gear value as two
            // arguments. ZR, between them, keeps the single shared-value form.
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZNPair, contactCoefficients.CoefficientZNPinion, contactCoefficients.CoefficientZNGear, false);
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZLPair, contactCoefficients.CoefficientZLPinion, contactCoefficients.CoefficientZLGear, false);
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZR, contactCoefficients.CoefficientZR, false, "");
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZupsilonPair, contactCoefficients.CoefficientZupsilonPinion, contactCoefficients.CoefficientZupsilonGear, false);
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZomegaPair, contactCoefficients.CoefficientZomegaPinion, contactCoefficients.CoefficientZomegaGear, false);
            contactCoeffsTable.AddRow(Constants.StrengthAnalysis.CoefficientZXPair, contactCoefficients.CoefficientZXPinion, contactCoefficients.CoefficientZXGear, false);
            builder.AddTable(contactCoeffsTable);

            // The bending values come from BendingCoeffs, but the contactCoefficients read above
            // are still needed for the KA row.
            BendingCoefficients bendingCoefficients = gostOperatingParameters.BendingCoeffs;
            builder.AddSimpleText(Properties.Resources.IDS_BendingCoefficientsTitle);
            CoefficientsTable bendingCoefficientsTable = new CoefficientsTable("", false);
            if (data.Type == GeneralUtils.Type.Rack)
            {
                bendingCoefficientsTable.AddRackHeaderRow("", "");
            }
            else
            {
                bendingCoefficientsTable.AddHeaderRow("", "", "", "", "");
            }

            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientKF, bendingCoefficients.CoefficientKF, false, "");
            // The bending set has no KA of its own here. The contact KA is repeated under the
            // DubbedCoefficientKA label, so both tables show the same number.
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.DubbedCoefficientKA, contactCoefficients.CoefficientKA, false, "");
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientKFupsilon, bendingCoefficients.CoefficientKFupsilon, false, "");
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientKFbeta, bendingCoefficients.CoefficientKFbeta, false, "");
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientKFalpha, bendingCoefficients.CoefficientKFalpha, false, "");
            // From KSt onward, most rows use the three-argument AddRow with a single ...Pair value
            // instead of separate pinion and gear values. Ybeta and Yepsilon are the exceptions:
            // they use the shared-value form with an empty string.
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientKStPair, bendingCoefficients.CoefficientKStPair, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYFSPair, bendingCoefficients.CoefficientYFS, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYbeta, bendingCoefficients.CoefficientYbeta, false, "");
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYepsilon, bendingCoefficients.CoefficientYepsilon, false, "");
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYNPair, bendingCoefficients.CoefficientYN, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYRPair, bendingCoefficients.CoefficientYR, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYXPair, bendingCoefficients.CoefficientYX, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYdeltaPair, bendingCoefficients.CoefficientYdelta, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYTPair, bendingCoefficients.CoefficientYT, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYZPair, bendingCoefficients.CoefficientYZ, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYgPair, bendingCoefficients.CoefficientYg, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYdPair, bendingCoefficients.CoefficientYd, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYAPair, bendingCoefficients.CoefficientYA, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYgStPair, bendingCoefficients.CoefficientYgSt, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYdStPair, bendingCoefficients.CoefficientYdSt, false);
            bendingCoefficientsTable.AddRow(Constants.StrengthAnalysis.CoefficientYNmaxPair, bendingCoefficients.CoefficientYNmax, false);
            builder.AddTable(bendingCoefficientsTable);
        }

        /// <summary>
        /// ISO counterpart of AddGostData. It uses the same titles, header choice and row pattern,
        /// but the values come from the ISO contact and bending coefficients.
        /// </summary>
        private void AddDinIsoData(
            [NotNull] ReportTemplateBuilder builder,
            [NotNull] DialogData data,
            [NotNull] CalculatedGearData calculatedGearData)
        {
            // Fetched once here and shared by both tables below.
            IsoOperatingParameters isoOperatingParameters = data.OperatingCharacteristics.GetIsoOperatingParameters();
            builder.AddSimpleText(Properties.Resources.IDS_ContactCoefficientsTitle);
            var contactTable = new CoefficientsTable("", false);
            if (data.Type == GeneralUtils.Type.Rack)
            {
                contactTable.AddRackHeaderRow("", "");
            }
            else
            {
                contactTable.AddHeaderRow("", "", "", "", "");
            }

            IsoContactCoefficients contactCoeffs = isoOperatingParameters.ContactCoefficients;
            // KA, KV, KBeta, KAlfa, ZH, ZE, ZEpsilon, ZBeta, ZW and ZWStatic use the shared-value
            // form with an empty string. ZNT, ZNTStatic, ZL, Zv, ZR and ZX use the three-argument
            // form.
            contactTable.AddRow(Constants.StrengthAnalysis.FactorKAContact, contactCoeffs.FactorKAContact, false, "");
            contactTable.AddRow(Constants.StrengthAnalysis.FactorKVContact, contactCoeffs.FactorKVContact, false, "");
            contactTable.AddRow(Constants.StrengthAnalysis.FactorKBetaContact, contactCoeffs.FactorKBetaContact, false, "");
            contactTable.AddRow(Constants.StrengthAnalysis.FactorKAlfaContact, contactCoeffs.FactorKAlfaContact, false, "");
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZH, contactCoeffs.FactorZH, false, "");
            // This row fills the pinion and gear slots with two different factors under one
            // combined label: ZB for the pinion and ZD for the gear.
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZBPinionZDGear, contactCoeffs.FactorZBPinion, contactCoeffs.FactorZDGear, false);
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZE, contactCoeffs.FactorZE, false, "");
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZEpsilon, contactCoeffs.FactorZEpsilon, false, "");
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZBeta, contactCoeffs.FactorZBeta, false, "");
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZNT, contactCoeffs.FactorZNT, false);
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZNTStatic, contactCoeffs.FactorZNTStatic, false);
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZL, contactCoeffs.FactorZL, false);
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZv, contactCoeffs.FactorZv, false);
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZR, contactCoeffs.FactorZR, false);
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZW, contactCoeffs.FactorZW, false, "");
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZWStatic, contactCoeffs.FactorZWStatic, false, "");
            contactTable.AddRow(Constants.StrengthAnalysis.FactorZX, contactCoeffs.FactorZX, false);
            builder.AddTable(contactTable);

            builder.AddSimpleText(Properties.Resources.IDS_BendingCoefficientsTitle);
            var bendingTable = new CoefficientsTable("", false);
            if (data.Type == GeneralUtils.Type.Rack)
            {
                bendingTable.AddRackHeaderRow("", "");
            }
            else
            {
                bendingTable.AddHeaderRow("", "", "", "", "");
            }

            IsoBendingCoefficients bendingCoeffs = isoOperatingParameters.BendingCoefficients;
            // The four K factors, YEpsilon, YBeta and YDT use the shared-value form. YF, YS, YST,
            // YB, YNT, YNTStatic, YDeltaRelT, YRRelT and YX use the three-argument form.
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorKABending, bendingCoeffs.FactorKABending, false, "");
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorKVBending, bendingCoeffs.FactorKVBending, false, "");
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorKBetaBending, bendingCoeffs.FactorKBetaBending, false, "");
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorKAlfaBending, bendingCoeffs.FactorKAlfaBending, false, "");
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYF, bendingCoeffs.FactorYF, false);
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYEpsilon, bendingCoeffs.FactorYEpsilon, false, "");
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYS, bendingCoeffs.FactorYS, false);
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYST, bendingCoeffs.FactorYST, false);
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYBeta, bendingCoeffs.FactorYBeta, false, "");
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYB, bendingCoeffs.FactorYB, false);
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYDT, bendingCoeffs.FactorYDT, false, "");
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYNT, bendingCoeffs.FactorYNT, false);
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYNTStatic, bendingCoeffs.FactorYNTStatic, false);
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYDeltaRelT, bendingCoeffs.FactorYDeltaRelT, false);
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYRRelT, bendingCoeffs.FactorYRRelT, false);
            bendingTable.AddRow(Constants.StrengthAnalysis.FactorYX, bendingCoeffs.FactorYX, false);
            builder.AddTable(bendingTable);
        }

        /// <summary>
        /// The section is labelled by the subtitle added in FillReport, not by this value.
        /// </summary>
        public string GetTitle() => "";

        public void PrepareOptions(CalculationOptions options)
        {
            // Adds the strength-analysis flag with a bitwise OR. Flags already set by other
            // fillers stay in place, and repeated calls change nothing further.
            options.Current |= CalculationOption.ComputeStrengthAnalysis;
        }
    }
}
