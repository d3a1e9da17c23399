/*
 * Builds the ISO/DIN coefficient section of a worm gear strength report from
 * calculatedData.StrengthIsoDin.OutputWindows.Coefficient. The output is grouped under
 * sub-subtitles for efficiency, wear load capacity, pitting resistance, deflection, tooth root
 * strength and temperature. Each group is written as one or more CoefficientsTable instances whose
 * first row holds only the group label, and each table goes to the builder right after it is
 * filled, so sections appear in call order. Two text lines from the user's input, the permissible
 * wear type and the shear endurance limit type, come before the tables they relate to. A few rows
 * appear only for particular input choices.
 */
using System.Collections.Generic;

using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Worm
{
    class StrengthCoefficientsReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            // An empty title; the section headings come from the subtitles added in FillReport.
            return "";
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            // The pattern match rejects other chapter types, and a null checkbox state reads as
            // false.
            if (chapters is GearingReportChapter chapter)
                return chapter.StrengthCalculation.IsChecked.GetValueOrDefault();
            return false;
        }

        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            // Adds the ISO/DIN strength flag without clearing flags set by other fillers.
            options |= WormCalculationOptions.StrengthIsoDin;
        }

        /// <summary>
        /// Writes straight into builder in call order; it returns nothing and keeps no state
        /// between calls.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            // Every table below reads from this one object, so the whole section needs the ISO/DIN
            // results to be present in calculatedData.
            Calculation.StrengthCalculationIso.ResultCalculation.CoefficientWindow coefficients = calculatedData.StrengthIsoDin.OutputWindows.Coefficient;

            builder.AddSubtitle(Resources.IDS_WormGearing_Report_StrengthCoeff_Title);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_Name);
            CoefficientsTable table = new CoefficientsTable("", false);
            // This three-argument form passes two empty strings, so the row carries only the
            // friction group label in its third argument and serves as a heading for the rows that
            // follow.
            table.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_Friction_Name);
            table.AddRow(Constants.WormStrengthParametersIso.MeanLubricantFilmThickness_hstar, coefficients.EfficiencyTab.MeanLubricantFilmThickness_hstar.Value);
            table.AddRow(Constants.WormStrengthParametersIso.BaseFrictionCoefficient_mu0T, coefficients.EfficiencyTab.BaseFrictionCoefficient_mu0T.Value);
            table.AddRow(Constants.WormStrengthParametersIso.SizeFactor_YS, coefficients.EfficiencyTab.SizeFactor_YS);
            table.AddRow(Constants.WormStrengthParametersIso.GeometryFactor_YG, coefficients.EfficiencyTab.GeometryFactor_YG);
            table.AddRow(Constants.WormStrengthParametersIso.MaterialFactor_YW, coefficients.EfficiencyTab.MaterialFactor_YW);
            table.AddRow(Constants.WormStrengthParametersIso.GeometryFactor_YR, coefficients.EfficiencyTab.GeometryFactor_YR);
            builder.AddTable(table);
            // Power losses go in a table of their own under the same efficiency sub-subtitle, with
            // their own group label row.
            CoefficientsTable powerTable = new CoefficientsTable("", false);
            powerTable.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_PowerLossGroup_Name);
            powerTable.AddRow(Constants.WormStrengthParametersIso.IdleRunningPowerLoss_PV0, coefficients.EfficiencyTab.IdleRunningPowerLoss_PV0);
            powerTable.AddRow(Constants.WormStrengthParametersIso.BearingPowerLoss_PVLR, coefficients.EfficiencyTab.BearingPowerLoss_PVLR);
            powerTable.AddRow(Constants.WormStrengthParametersIso.SealingPowerLoss_PVD, coefficients.EfficiencyTab.SealingPowerLoss_PVD);
            powerTable.AddRow(Constants.WormStrengthParametersIso.MeshingPowerLoss_PVz, coefficients.EfficiencyTab.MeshingPowerLoss_PVz);
            builder.AddTable(powerTable);

            // Wear load capacity is split into three parts: the computed values, then the chosen
            // wear type as text, then the limits that depend on that type.
            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Name);
            CoefficientsTable table2 = new CoefficientsTable("", false);
            table2.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Values_Name);
            // No row in this first wear table depends on the chosen wear type; all seven rows are
            // always written.
            table2.AddRow(Constants.WormStrengthParametersIso.ReferenceWearIntensity_JOT, coefficients.WearLoadCapacityTab.ReferenceWearIntensity_JOT.Value);
            table2.AddRow(Constants.WormStrengthParametersIso.LubricantStructureFactor_WS, coefficients.WearLoadCapacityTab.LubricantStructureFactor_WS);
            table2.AddRow(Constants.WormStrengthParametersIso.LubricantStructureFactor_WML, coefficients.WearLoadCapacityTab.LubricantStructureFactor_WML.Value);
            table2.AddRow(Constants.WormStrengthParametersIso.StartFactor_WNS, coefficients.WearLoadCapacityTab.StartFactor_WNS);
            table2.AddRow(Constants.WormStrengthParametersIso.PressureFactor_WH, coefficients.WearLoadCapacityTab.PressureFactor_WH);
            table2.AddRow(Constants.WormStrengthParametersIso.MeanSlidingPath_sstar, coefficients.WearLoadCapacityTab.MeanSlidingPath_sstar);
            table2.AddRow(Constants.WormStrengthParametersIso.MeanLubricantFilmThicknessMin_hminm, coefficients.WearLoadCapacityTab.MeanLubricantFilmThicknessMin_hminm);
            builder.AddTable(table2);

            // The permissible wear type is read from the input rather than the computed data, so
            // the reader sees which case selected the rows of the limits table below.
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_Name, wormInput.StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.PermissibleWearType.GetDescription())
            } );
            CoefficientsTable table3 = new CoefficientsTable("", false);
            table3.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Limits_Name);
            // The material loss limit is listed only for wear type c. For any other type the
            // limits table holds just its label row, wheel flank loss and root thickness loss.
            if (wormInput.StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab.PermissibleWearType == WormPermissibleWearTypeByIso14521.c)
            {
                table3.AddRow(Constants.WormStrengthParametersIso.MaterialLossLimit_deltamlim, coefficients.WearLoadCapacityTab.MaterialLossLimit_deltamlim);
            }
            table3.AddRow(Constants.WormStrengthParametersIso.WheelNormalFlankLoss_deltaWlimn, coefficients.WearLoadCapacityTab.WheelNormalFlankLoss_deltaWlimn);
            table3.AddRow(Constants.WormStrengthParametersIso.ToothRootThicknessLoss_deltas, coefficients.WearLoadCapacityTab.ToothRootThicknessLoss_deltas);
            builder.AddTable(table3);

            // Pitting is reported as two tables: the actual stress values (equivalent modulus and
            // mean Hertzian stress), then the factors followed by the resulting contact stress
            // limit.
            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_Name);
            CoefficientsTable table4 = new CoefficientsTable("", false);
            table4.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_Stress_Name);
            table4.AddRow(Constants.WormStrengthParametersIso.ElasticityEquivalentModulus_Ered, coefficients.PittingResistanceTab.ElasticityEquivalentModulus_Ered);
            table4.AddRow(Constants.WormStrengthParametersIso.MeanHertzianStress_pstarm, coefficients.PittingResistanceTab.MeanHertzianStress_pstarm.Value);
            builder.AddTable(table4);
            CoefficientsTable table5 = new CoefficientsTable("", false);
            table5.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffPittingResistance_StressLimit_Name);
            table5.AddRow(Constants.WormStrengthParametersIso.PittingStrength_SigmaHlimT, coefficients.PittingResistanceTab.PittingStrength_SigmaHlimT.Value);
            table5.AddRow(Constants.WormStrengthParametersIso.LifeFactor_Zh, coefficients.PittingResistanceTab.LifeFactor_Zh);
            table5.AddRow(Constants.WormStrengthParametersIso.VelocityFactor_Zv, coefficients.PittingResistanceTab.VelocityFactor_Zv);
            table5.AddRow(Constants.WormStrengthParametersIso.SizeFactor_Zs, coefficients.PittingResistanceTab.SizeFactor_Zs);
            table5.AddRow(Constants.WormStrengthParametersIso.GearRatioFactor_Zu, coefficients.PittingResistanceTab.GearRatioFactor_Zu);
            table5.AddRow(Constants.WormStrengthParametersIso.LubricantFactor_Zoil, coefficients.PittingResistanceTab.LubricantFactor_Zoil);
            table5.AddRow(Constants.WormStrengthParametersIso.MeanContactStressLimit_SigmaHG, coefficients.PittingResistanceTab.MeanContactStressLimit_SigmaHG);
            builder.AddTable(table5);

            // The deflection table repeats the sub-subtitle resource as its group label and holds
            // a single limit row.
            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffDeflection_Name);
            CoefficientsTable table6 = new CoefficientsTable("", false);
            table6.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffDeflection_Name);
            table6.AddRow(Constants.WormStrengthParametersIso.DeflectionLimitingValue_deltalim, coefficients.DeflectionTab.DeflectionLimitingValue_deltalim);
            builder.AddTable(table6);

            // Tooth root strength uses the stress resource both as the sub-subtitle and as the
            // label of its first table of factors.
            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Stress_Name);
            CoefficientsTable table7 = new CoefficientsTable("", false);
            table7.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Stress_Name);
            table7.AddRow(Constants.WormStrengthParametersIso.ContactFactor_Yepsilon, coefficients.ToothRootStrengthTab.ContactFactor_Yepsilon);
            table7.AddRow(Constants.WormStrengthParametersIso.FormFactor_YF, coefficients.ToothRootStrengthTab.FormFactor_YF);
            table7.AddRow(Constants.WormStrengthParametersIso.MeanToothRootThickness_sft2, coefficients.ToothRootStrengthTab.MeanToothRootThickness_sft2);
            table7.AddRow(Constants.WormStrengthParametersIso.LeadFactor_Ygamma, coefficients.ToothRootStrengthTab.LeadFactor_Ygamma);
            table7.AddRow(Constants.WormStrengthParametersIso.RimThicknessFactor_YK, coefficients.ToothRootStrengthTab.RimThicknessFactor_YK.Value);
            builder.AddTable(table7);

            // The shear endurance limit type from the input is printed before table8, whose rows
            // are the limit, the life factor and the resulting shear stress limit at the root.
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_ShearEnduranceLimitType_Name, wormInput.StrengthInput.IsoAndDin.Coeff.ToothRootStrengthTab.ShearEnduranceLimitType.GetDescription())
            } );
            CoefficientsTable table8 = new CoefficientsTable("", false);
            table8.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffToothRootStrength_Limits_Name);
            table8.AddRow(Constants.WormStrengthParametersIso.ShearEnduranceLimit_tauFlimT, coefficients.ToothRootStrengthTab.ShearEnduranceLimit_tauFlimT);
            table8.AddRow(Constants.WormStrengthParametersIso.LifeFactor_YNL, coefficients.ToothRootStrengthTab.LifeFactor_YNL);
            table8.AddRow(Constants.WormStrengthParametersIso.ShearStressLimitAtToothRoot_tauFG, coefficients.ToothRootStrengthTab.ShearStressLimitAtToothRoot_tauFG);
            builder.AddTable(table8);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_StrengthIso_CoeffTemperature_Name);
            CoefficientsTable table9 = new CoefficientsTable("", false);
            table9.AddRow("", "", Resources.IDS_WormGearing_StrengthIso_CoeffTemperature_Name);
            // Splash lubrication shows the oil sump temperature limit and spray lubrication shows
            // the cooling capacity. For example, with SprayLubrication the first test fails and
            // the second passes, so table9 gets its label row plus PK. Any other type leaves
            // table9 with only its label row, and the table is still added after the temperature
            // sub-subtitle.
            if(wormInput.StrengthInput.IsoAndDin.Lubrication.LubricationType == WormLubricationTypeByIso14521.SplashLubrication)
            {
                table9.AddRow(Constants.WormStrengthParametersIso.OilSumpTemperatureLimilt_ThetaSlim, coefficients.TemperatureTab.OilSumpTemperatureLimilt_ThetaSlim);
            }
            if (wormInput.StrengthInput.IsoAndDin.Lubrication.LubricationType == WormLubricationTypeByIso14521.SprayLubrication)
            {
                table9.AddRow(Constants.WormStrengthParametersIso.CoolingCapacity_PK, coefficients.TemperatureTab.CoolingCapacity_PK);
            }
            builder.AddTable(table9);
        }
    }
}
