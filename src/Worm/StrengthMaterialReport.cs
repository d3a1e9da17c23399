/*
 * Builds the materials and lubricant section of an ISO/DIN worm gear strength report under one
 * subtitle, with sub-sections for the worm, the wheel and the lubricant. Worm data come straight
 * from the input material object. The wheel is named only by its material type description, and
 * its elastic modulus and Poisson ratio are read from the computed pitting results, so FillReport
 * needs both wormInput and calculatedData.StrengthIsoDin. The lubricant part mixes enum
 * descriptions, numeric values and yes/no texts in a two-column table.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Worm
{
    class StrengthMaterialReport : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return "";
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            // Tied to the materials checkbox, not the strength one; null counts as unchecked.
            if (chapters is GearingReportChapter chapter)
                return chapter.Materials.IsChecked.GetValueOrDefault();
            return false;
        }

        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            // Sets the ISO/DIN flag; the wheel rows below read from the StrengthIsoDin results.
            options |= WormCalculationOptions.StrengthIsoDin;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_StrengthMaterial_Title);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_WormLable);
            // The worm material's name goes on its own text line before the table of its
            // properties.
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(
                    Resources.IDS_WormGearing_Report_StrengthMaterial_Worm,
                    wormInput.StrengthInput.IsoAndDin.Material.WormMaterialObject.Name)
            });
            CoefficientsTable wormTable = new CoefficientsTable("", false);
            wormTable.AddRow(Constants.WormStrengthParametersIso.WormElasticityModulus_E1, wormInput.StrengthInput.IsoAndDin.Material.WormMaterialObject.ElasticModulus);
            wormTable.AddRow(Constants.WormStrengthParametersIso.WormPoissonRatio_nu1, wormInput.StrengthInput.IsoAndDin.Material.WormMaterialObject.PoissonRatio);
            // Roughness uses a bevel-gear resource string as its label with the literal symbol Rz,
            // and takes its value from the worm flank roughness in the input.
            wormTable.AddRow(Resources.IDS_BevelStandardStrength_Iso_SurfaceRoughness, "Rz", wormInput.StrengthInput.IsoAndDin.Material.WormFlanksRoughness_Rz1);
            builder.AddTable(wormTable);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_WheelLable);
            // Unlike the worm, the wheel is named by the description of its material type enum,
            // not by a material object.
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(
                    Resources.IDS_WormGearing_Report_StrengthMaterial_Wheel,
                    wormInput.StrengthInput.IsoAndDin.Material.WormWheelMaterialType.GetDescription())
            });
            CoefficientsTable wheelTable = new CoefficientsTable("", false);
            // E2 and nu2 come from the computed pitting tab rather than the input, so these rows
            // show the calculation's values.
            wheelTable.AddRow(Constants.WormStrengthParametersIso.WheelElasticityModulus_E2, calculatedData.StrengthIsoDin.OutputWindows.Coefficient.PittingResistanceTab.WheelElasticityModulus_E2);
            wheelTable.AddRow(Constants.WormStrengthParametersIso.WheelPoissonRatio_nu2, calculatedData.StrengthIsoDin.OutputWindows.Coefficient.PittingResistanceTab.WheelPoissonRatio_nu2);
            builder.AddTable(wheelTable);


            builder.AddSubSubTitle(Resources.IDS_WormGearing_Report_StrengthMaterial_Lubricant_Title);
            // A TwoColumnTable holds label and value pairs, letting enum descriptions and yes/no
            // texts sit beside the numeric viscosities and density.
            TwoColumnTable lubricantTable = new TwoColumnTable("");
            lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_Name, wormInput.StrengthInput.IsoAndDin.Lubrication.LubricationType.GetDescription());
            lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Name, wormInput.StrengthInput.IsoAndDin.Lubrication.LubricationAdditiveType.GetDescription());
            lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity40, wormInput.StrengthInput.IsoAndDin.Lubrication.KinematicViscosity_nu40);
            lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_KinematicViscosity100, wormInput.StrengthInput.IsoAndDin.Lubrication.KinematicViscosity_nu100);
            lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricantDensity, wormInput.StrengthInput.IsoAndDin.Lubrication.LubricantDensity_rooil);
            // Each of the three housing and immersion flags adds exactly one row whose value is
            // the Yes or No resource, so the lubricant table always ends with eight rows: five
            // fixed ones plus these three. For example, HousingWithFan true and the other two
            // false gives No, Yes, No in that order.
            if (wormInput.StrengthInput.IsoAndDin.Lubrication.WellRibbedHousingMadeOutOfCastIron)
            {
                lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_WellRibbedHousingMadeOutOfCastIron, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_Yes);
            }
            else 
            {
                lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_WellRibbedHousingMadeOutOfCastIron, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_No);
            }

            if (wormInput.StrengthInput.IsoAndDin.Lubrication.HousingWithFan)
            {
                lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_HousingWithFan, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_Yes);
            }
            else 
            {
                lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_HousingWithFan, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_No);
            }

            if (wormInput.StrengthInput.IsoAndDin.Lubrication.ImmersedWheel)
            {
                lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_ImmersedWheel, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_Yes);
            }
            else 
            {
                lubricantTable.AddRow(Resources.IDS_WormGearing_StrengthIso_LubricantTab_ImmersedWheel, Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_No);
            }
            builder.AddTable(lubricantTable);
        }
    }
}
