/*
 * Two fillers write the loading section of the strength report, shown when the stressing checkbox
 * is ticked. The ordinary worm filler echoes the ISO/DIN loading inputs and other inputs in two
 * label-value tables. The globoid filler takes torque, power and speed from the computed AGMA
 * result into a coefficient table, then adds the three bearing spacings from the globoid input.
 * Each filler ORs one calculation flag into the options in PrepareOptions.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using Properties = TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Worm
{
    class StrengthStressingReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return String.Empty;
        }

        /// <summary>
        /// A null stressing state counts as unticked, and a chapter of any other type returns
        /// false.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            if (chapters is GearingReportChapter settings)
            {
                return settings.Stressing.IsChecked.GetValueOrDefault();
            }
            return false;
        }

        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            // Adds StrengthIsoDin without clearing other flags, even though this FillReport reads
            // only input values and never calculatedData.
            options |= WormCalculationOptions.StrengthIsoDin;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_StrengthLoad_Title);
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_Report_StrengthLoad_Load);
            // TwoColumnTable rows pair a resource label with a value, here taken straight from the
            // user input rather than from calculated results.
            var tableHelper = new TwoColumnTable();
            // The value cell repeats the label before the driving type description, so a label L
            // and a description D render as "L - D".
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_DrivingType_Name, Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_DrivingType_Name + " - " + wormInput.StrengthInput.IsoAndDin.Loading.DrivingType.GetDescription());
            // The power input type comes from StrengthInput itself, while the driving type,
            // dynamic factor, lifetime and starts per hour come from IsoAndDin.Loading.
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_InputType_Name, wormInput.StrengthInput.PowerInputType.GetDescription());
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_NominalOutputTorque, wormInput.StrengthInput.Torque_T);
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_RotationalSpeed, wormInput.StrengthInput.RotationalSpeed_n);
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_DynamicFactor, wormInput.StrengthInput.IsoAndDin.Loading.DynamicFactor_KA);
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_LifeTime, wormInput.StrengthInput.IsoAndDin.Loading.LifeTime_Lh);
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_LoadTab_StartPerHourNumber, wormInput.StrengthInput.IsoAndDin.Loading.StartPerHourNumber_NS);
            builder.AddTable(tableHelper);
            //AdditionalSubTable
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_Report_StrengthLoad_Additional);
            // The second table reuses the variable with a fresh TwoColumnTable. Its seven rows
            // cover DIN accuracy grade, bearing type, three bearing spacings, rim thickness and
            // ambient temperature, all from IsoAndDin.Other.
            tableHelper = new TwoColumnTable();
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Name, wormInput.StrengthInput.IsoAndDin.Other.AccordingAccuracyGradeDIN.GetDescription());
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingType_Name, wormInput.StrengthInput.IsoAndDin.Other.BearingType.GetDescription());
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l1, wormInput.StrengthInput.IsoAndDin.Other.BearingSpacing_l1);
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l11, wormInput.StrengthInput.IsoAndDin.Other.BearingSpacing_l11);
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l12, wormInput.StrengthInput.IsoAndDin.Other.BearingSpacing_l12);
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_RimThickness, wormInput.StrengthInput.IsoAndDin.Other.RimThickness_sk);
            tableHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_AmbientTemperature, wormInput.StrengthInput.IsoAndDin.Other.AmbientTemperature_Theta0);
            builder.AddTable(tableHelper);
        }
    }

    /// <summary>
    /// Globoid counterpart with the same stressing trigger; its load table shows computed values
    /// rather than raw input.
    /// </summary>
    class GloboidStrengthStressingReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return String.Empty;
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            if (chapters is GearingReportChapter settings)
            {
                return settings.Stressing.IsChecked.GetValueOrDefault();
            }
            return false;
        }

        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            // Adds GloboidAccuracyGost by OR, keeping any flags already present in options.
            options |= WormCalculationOptions.GloboidAccuracyGost;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            var globoidStrengthAgma = calculatedData.GloboidStrengthAGMA;
            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_StrengthLoad_Title);
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_Report_StrengthLoad_Load);
            // Torque, power and speed come from the computed AGMA result, not from the typed
            // input. Only this table gets a header row; the additional table below has none.
            var tableHelper = new CoefficientsTable();
            tableHelper.AddWormHeaderRow("", "");
            tableHelper.AddRow(Constants.GloboidWormStrengthParametersAGMA.Torque_T, globoidStrengthAgma.Result.Torque_T);
            tableHelper.AddRow(Constants.GloboidWormStrengthParametersAGMA.Power_P, globoidStrengthAgma.Result.Power_P);
            tableHelper.AddRow(Constants.GloboidWormStrengthParametersAGMA.RotationalSpeed_n, globoidStrengthAgma.Result.RotationalSpeed_n);
            builder.AddTable(tableHelper);

            //AdditionalSubTable
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_Report_StrengthLoad_Additional);
            // The spacings come from the GloboidAGMA input block but reuse the ISO/DIN
            // bearing-spacing labels used by the ordinary report.
            var tableAdditionalHelper = new TwoColumnTable();
            tableAdditionalHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l1, wormInput.StrengthInput.GloboidAGMA.BearingSpacing_l1);
            tableAdditionalHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l11, wormInput.StrengthInput.GloboidAGMA.BearingSpacing_l11);
            tableAdditionalHelper.AddRow(Properties.Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingSpacing_l12, wormInput.StrengthInput.GloboidAGMA.BearingSpacing_l12);
            builder.AddTable(tableAdditionalHelper);
        }
    }
}
