/*
 * Two fillers write the strength-results section of the report, shown only when the
 * strength-analysis checkbox is ticked. The ordinary worm filler draws from the ISO/DIN result,
 * and the globoid filler draws from the AGMA forces result. Each ORs one calculation flag into the
 * options in PrepareOptions. FillReport then emits a subtitle followed by coefficient tables,
 * where each row pairs a parameter constant with a computed value.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using Properties = TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Worm
{
    class StrengthResultsReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            // Returns an empty title; the section heading is written by FillReport itself through
            // AddSubtitle.
            return String.Empty;
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            if (chapters is GearingReportChapter settings)
            {
                // Only the strength-analysis checkbox matters here. A null state reads as false,
                // as does any chapter that is not a GearingReportChapter.
                return settings.StrengthAnalysis.IsChecked.GetValueOrDefault();
            }
            return false;
        }

        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            // OR rather than assignment keeps every flag already present in options. This filler
            // adds StrengthIsoDin, the same block that FillReport reads from calculatedData.
            options |= WormCalculationOptions.StrengthIsoDin;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            // Every table below reads from this one result, grouped by tab: load, efficiency,
            // wear, pitting, deflection, tooth root and temperature.
            var result = calculatedData.StrengthIsoDin.OutputWindows.Result;
            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_StrengthResult_Title);
            //LoadTab
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_Name);
            // Each group gets a fresh CoefficientsTable, which is handed to builder.AddTable once
            // its rows are in, so rows never carry over from one group to the next.
            var tableHelper = new CoefficientsTable();
            // Only this first table gets a header row; the later tables are added without one.
            tableHelper.AddWormHeaderRow("", "");
            tableHelper.AddRow(Constants.WormStrengthParametersIso.Torque_T, result.LoadTab.Torque_T);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.Power_P, result.LoadTab.Power_P);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.WormRotationalSpeed_n, result.LoadTab.WormRotationalSpeed_n);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.TangentialForce_Ftm, result.LoadTab.TangentialForce_Ftm);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.TangentialForce_Fxm, result.LoadTab.TangentialForce_Fxm);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.TangentialForce_Frm, result.LoadTab.TangentialForce_Frm);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.SlidingVelocity_vg, result.LoadTab.SlidingVelocity_vg);
            builder.AddTable(tableHelper);
            //EfficiencyTab
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_StrengthIso_ResultEfficiencyTab_Name);
            tableHelper = new CoefficientsTable();
            tableHelper.AddRow(Constants.WormStrengthParametersIso.TotalEfficiency_etages, result.EfficiencyTab.TotalEfficiency_etages);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.TotalPowerLoss_PV, result.EfficiencyTab.TotalPowerLoss_PV);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.MeanToothFrictionCoefficient_muzm, result.EfficiencyTab.MeanToothFrictionCoefficient_muzm);
            builder.AddTable(tableHelper);
            //WearLoadCapacityTab
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_StrengthIso_ResultWearLoadCapacity_Name);
            tableHelper = new CoefficientsTable();
            tableHelper.AddRow(Constants.WormStrengthParametersIso.WheelNormalFlankLoss_deltaWn, result.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWn);            
            tableHelper.AddRow(Constants.WormStrengthParametersIso.WearPath_sWm, result.WearLoadCapacityTab.WearPath_sWm);            
            // The wear safety factor is passed through its Value member, as are the other safety
            // factors and the oil sump temperature below. The remaining rows pass the result
            // members directly.
            tableHelper.AddRow(Constants.WormStrengthParametersIso.WearSafetyFactor_SW, result.WearLoadCapacityTab.WearSafetyFactor_SW.Value);
            builder.AddTable(tableHelper);
            //PittingResistanceTab
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_StrengthIso_ResultPittingResistance_Name);
            tableHelper = new CoefficientsTable();
            tableHelper.AddRow(Constants.WormStrengthParametersIso.MeanContactStress_SigmaHm, result.PittingResistanceTab.MeanContactStress_SigmaHm);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.PittingSafetyFactor_SH, result.PittingResistanceTab.PittingSafetyFactor_SH.Value);
            builder.AddTable(tableHelper);
            //DeflectionTab
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_StrengthIso_ResultDeflection_Name);
            tableHelper = new CoefficientsTable();
            tableHelper.AddRow(Constants.WormStrengthParametersIso.WormDeflection_deltam, result.DeflectionTab.WormDeflection_deltam);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.DeflectionSafetyFactor_Sdelta, result.DeflectionTab.DeflectionSafetyFactor_Sdelta.Value);
            builder.AddTable(tableHelper);
            //ToothRootStrengthTab
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_StrengthIso_ResultToothRootStrength_Name);
            tableHelper = new CoefficientsTable();
            tableHelper.AddRow(Constants.WormStrengthParametersIso.ShearStressAtToothRoot_tauF, result.ToothRootStrengthTab.ShearStressAtToothRoot_tauF);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.ToothBreakageSafetyFactor_SF, result.ToothRootStrengthTab.ToothBreakageSafetyFactor_SF.Value);
            builder.AddTable(tableHelper);
            //TemperatureTab
            builder.AddSubSubTitle(Properties.Resources.IDS_WormGearing_StrengthIso_ResultTemperature_Name);
            tableHelper = new CoefficientsTable();
            tableHelper.AddRow(Constants.WormStrengthParametersIso.WheelBulkTemperature_ThetaM, result.TemperatureTab.WheelBulkTemperature_ThetaM);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.OilSumpTemperature_ThetaS, result.TemperatureTab.OilSumpTemperature_ThetaS.Value);
            tableHelper.AddRow(Constants.WormStrengthParametersIso.TemperatureSafetyFactor_ST, result.TemperatureTab.TemperatureSafetyFactor_ST.Value);
            builder.AddTable(tableHelper);
        }
    }

    /// <summary>
    /// Globoid counterpart with the same trigger, but its single table comes from the AGMA forces
    /// result instead of the ISO/DIN tabs.
    /// </summary>
    class GloboidStrengthResultsReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return String.Empty;
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            if (chapters is GearingReportChapter settings)
            {
                return settings.StrengthAnalysis.IsChecked.GetValueOrDefault();
            }
            return false;
        }

        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            // Adds the GloboidAccuracyGost flag by OR, leaving any flags already set in options in
            // place.
            options |= WormCalculationOptions.GloboidAccuracyGost;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            // The five rows cover the three force components, the worm shaft bending moment and
            // the worm bending stress, all taken from this one result. Unlike the ordinary report,
            // this table has no sub-subtitle and no header row.
            GloboidForcesResult result = calculatedData.GloboidStrengthAGMA.Result;
            builder.AddSubtitle(Properties.Resources.IDS_WormGearing_Report_StrengthResult_Title);
            //LoadTable
            var tableHelper = new CoefficientsTable();
            tableHelper.AddRow(Constants.GloboidWormStrengthParametersAGMA.TangentionalForce_Wt2, result.TangentionalForce_Wt2);
            tableHelper.AddRow(Constants.GloboidWormStrengthParametersAGMA.SeporatingForce_Ws2, result.SeporatingForce_Ws2);
            tableHelper.AddRow(Constants.GloboidWormStrengthParametersAGMA.ThrustForce_Wa2, result.ThrustForce_Wa2);
            tableHelper.AddRow(Constants.GloboidWormStrengthParametersAGMA.WormShaftBendingMoment_M, result.WormShaftBendingMoment_M);
            tableHelper.AddRow(Constants.GloboidWormStrengthParametersAGMA.WormBendingSress_Sb, result.WormBendingSress_Sb);
            builder.AddTable(tableHelper);
        }
    }

}
