/*
 * Adds a materials section to a bevel gear report, listing the pinion and then the wheel with the
 * material name, its elastic constants and the ISO 10300 material data entered for the strength
 * calculation. It reads only the gearing input and never the computed data, so its output does not
 * depend on whether any analysis ran.
 */
using System.Collections.Generic;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Writes the materials of the pinion and the wheel: the chosen material with its elastic
    /// constants, and the ISO material data of each member.
    /// </summary>
    internal class BevelStrengthMaterialReportFiller : IBevelGearReportFiller
    {
        public string GetTitle()
        {
            return "";
        }

        public bool CanFill(ReportChapterBase chapters)
        {
            // A null IsChecked counts as unchecked, so the section appears only when the materials
            // chapter is explicitly ticked.
            return chapters is GearingReportChapter chapter && chapter.Materials.IsChecked.GetValueOrDefault();
        }

        /// <summary>
        /// Prints only the input, so no analysis is needed.
        /// </summary>
        public void PrepareOptions(ref BevelCalcOptions options, BevelGearPair bevelGearPair)
        {
        }

        public void FillReport(ReportTemplateBuilder builder, GearingInput gearingInput, ComputedBevelData computedBevelData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_Report_Subtitle_Material);

            builder.AddSubSubTitle(Properties.Resources.IDS_Report_Subtitle_Material_Pinion);
            AddMember(builder, gearingInput.OperatingInput.PinionMaterial, gearingInput.StrengthInput.StrengthIsoInput.Pinion);

            builder.AddSubSubTitle(Properties.Resources.IDS_Report_Subtitle_Material_Gear);
            AddMember(builder, gearingInput.OperatingInput.WheelMaterial, gearingInput.StrengthInput.StrengthIsoInput.Wheel);
        }

        /// <summary>
        /// Writes the name as a one-line text chapter, then a table that mixes the elastic modulus
        /// and Poisson ratio of the chosen material with the material type, quality grade and yield
        /// strength from the ISO tooth input; the two enum values are shown by their descriptions.
        /// </summary>
        private static void AddMember(ReportTemplateBuilder builder, BevelMaterial material, StrengthIsoToothInput tooth)
        {
            builder.AddChapter(new List<SimpleTextRow>
            {
                new SimpleTextRow(material.Name)
            });

            var table = new TwoColumnTable("");
            table.AddRow(Properties.Resources.IDS_Report_Strength_Material_Elastic, material.ElasticModulus);
            table.AddRow(Properties.Resources.IDS_PoissonRatio, material.PoissonRatio);
            table.AddRow(Properties.Resources.IDS_MaterialType, tooth.IsoMaterialsAbbreviation.GetDescription());
            table.AddRow(Properties.Resources.IDS_MaterialQualityGrade, tooth.IsoStrengthTypeQuality.GetDescription());
            table.AddRow(Properties.Resources.IDS_YieldStressStrength, tooth.YieldStrength);
            builder.AddTable(table);
        }
    }
}
