/*
 * Writes the material section of a gear-pair report: a pinion block, a gear or rack block, and
 * then the stress-limit tables. FillReport fixes the order by calling AddToothInfo once per
 * ToothType and AddStressParameters last. Both of those check the GOST operating standard and
 * dispatch to a GOST or a DIN/ISO builder. Under Gost213254, each tooth gets an elastic-property
 * table from its GearMaterial plus a table of hardening, hardness, roughness and yield values.
 * Otherwise, each tooth gets one ISO table that combines elastic properties with material and
 * roughness data. All values come from DialogData.
 */
using JetBrains.Annotations;

namespace TFlex.Gears.Plugin
{
    internal class StrengthMaterialReportFiller : IGearPairReportFiller
    {
        /// <summary>
        /// Enabled by the Materials check box of a GearingReportChapter. A null check state counts
        /// as off, and any other chapter type is skipped.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters) =>
            chapters is GearingReportChapter gearing && gearing.Materials.IsChecked.GetValueOrDefault();

        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            builder.AddSubtitle(Properties.Resources.IDS_Report_Subtitle_Material);
            builder.AddSubSubTitle(Properties.Resources.IDS_Report_Subtitle_Material_Pinion);
            // Unlike the coefficient and results sections, this section has no External/Rack test,
            // so the GOST material tables are written for every gear type.
            AddToothInfo(builder, data, ToothType.Pinion);
            // Only the heading of the second block changes for a rack. Its content still comes
            // from the Gear side of each parameter set.
            if (data.Type == GeneralUtils.Type.Rack)
            {
                builder.AddSubSubTitle(Properties.Resources.IDS_Report_Subtitle_Material_Rack);
            }
            else
            {
                builder.AddSubSubTitle(Properties.Resources.IDS_Report_Subtitle_Material_Gear);
            }
            AddToothInfo(builder, data, ToothType.Gear);
            // The stress tables come last and are written once for the pair, not once per tooth.
            AddStressParameters(builder, data);
        }

        private void AddStressParameters(ReportTemplateBuilder builder, DialogData data)
        {
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard ==
                StandaridizedOperatingStandard.Gost213254)
            {
                AddGostStressData(builder, data);
            }
            else
            {
                AddDinIsoStressData(builder, data);
            }
        }

        /// <summary>
        /// Under GOST, writes the material table first and then the GOST tooth table, both chosen
        /// by toothType. Under ISO, writes a single table built from the ISO tooth parameters.
        /// </summary>
        private void AddToothInfo(ReportTemplateBuilder builder, DialogData data, ToothType toothType)
        {
            if (data.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard ==
                StandaridizedOperatingStandard.Gost213254)
            {
                // Every ToothType other than Pinion selects the gear material. The tooth
                // parameters below follow the same rule.
                GearMaterial material = toothType == ToothType.Pinion
                    ? data.OperatingCharacteristics.PinionMaterial
                    : data.OperatingCharacteristics.GearMaterial;
                AddMaterial(builder, material);
                GostOperatingParameters gostOperatingParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
                StandardizedOperatingToothParameters tooth = toothType == ToothType.Pinion
                    ? gostOperatingParameters.Pinion
                    : gostOperatingParameters.Gear;
                AddGostData(builder, data, tooth);
            }
            else
            {
                IsoOperatingParameters isoOperatingParameters = data.OperatingCharacteristics.GetIsoOperatingParameters();
                IsoToothOperatingParameters tooth = toothType == ToothType.Pinion
                    ? isoOperatingParameters.Pinion
                    : isoOperatingParameters.Gear;
                AddDinIsoData(builder, tooth, data, toothType);
            }
        }

        /// <summary>
        /// Elastic modulus and Poisson ratio are not taken from isoTooth. They are read per wheel
        /// from the ISO contact coefficients, and the remaining rows come from isoTooth.
        /// </summary>
        private static void AddDinIsoData(
            [NotNull] ReportTemplateBuilder builder,
            [NotNull] IsoToothOperatingParameters isoTooth,
            [NotNull] DialogData data,
            ToothType toothType)
        {
            var table = new TwoColumnTable("");
            IsoOperatingParameters isoOperatingParameters = data.OperatingCharacteristics.GetIsoOperatingParameters();

            // There is no default branch. A ToothType other than Pinion or Gear leaves out the two
            // elastic rows and goes straight to the material rows.
            switch (toothType)
            {
                case ToothType.Pinion:
                    table.AddRow(Properties.Resources.IDS_Report_Strength_Material_Elastic,
                        isoOperatingParameters.ContactCoefficients.ElasticityModulus.Pinion.Value);
                    table.AddRow(Properties.Resources.IDS_PoissonRatio,
                        isoOperatingParameters.ContactCoefficients.PoissonRatio.Pinion.Value);
                    break;
                case ToothType.Gear:
                    table.AddRow(Properties.Resources.IDS_Report_Strength_Material_Elastic,
                        isoOperatingParameters.ContactCoefficients.ElasticityModulus.Gear.Value);
                    table.AddRow(Properties.Resources.IDS_PoissonRatio,
                        isoOperatingParameters.ContactCoefficients.PoissonRatio.Gear.Value);
                    break;
            }

            // Enum values are written as the text GetDescription returns, not as raw enum names.
            table.AddRow(Properties.Resources.IDS_MaterialType, isoTooth.IsoMaterialsAbbreviation.GetDescription());
            table.AddRow(Properties.Resources.IDS_MaterialQualityGrade, isoTooth.IsoStrengthTypeQuality.GetDescription());
            table.AddRow(Properties.Resources.IDS_YieldStressStrength, isoTooth.YieldStrength);
            table.AddRow(Properties.Resources.IDS_ManufacturingAccuracy, "");
            // The label is joined to the units resource with a comma and a space; for example, a
            // label R with units U reads "R, U".
            table.AddRow(Properties.Resources.IDS_OperationalIsoAnalysis_RoughnessFlank +
                                            ", " +
                                            Properties.Resources.IDS_OperationalIsoAnalysis_RoughnessUnits,
                isoTooth.FlankSurfaceRoughness);
            table.AddRow(Properties.Resources.IDS_OperationalIsoAnalysis_RoughnessFilletSurface +
                                            ", " +
                                            Properties.Resources.IDS_OperationalIsoAnalysis_RoughnessUnits,
                isoTooth.FilletSurfaceRoughness);
            builder.AddTable(table);
        }

        /// <summary>
        /// Writes the ISO stress limits: a shared StressParameters heading, then one contact table
        /// and one bending table, each after its title text.
        /// </summary>
        private static void AddDinIsoStressData(
            [NotNull] ReportTemplateBuilder builder,
            [NotNull] DialogData data)
        {
            IsoOperatingParameters isoOperatingParameters = data.OperatingCharacteristics.GetIsoOperatingParameters();
            builder.AddSubSubTitle(Properties.Resources.IDS_StressParameters);

            builder.AddSimpleText(Properties.Resources.IDS_ContactCoefficientsTitle);
            // The stress limits come from StandardizedOperatingParameters.Iso, while the hardness
            // and pit rows use the object from GetIsoOperatingParameters(). A change to either
            // source affects only its own rows.
            IsoOperatingParameters iso = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;
            // The table is told whether the pair is a rack. Every stress table in these methods is
            // built this way.
            var cotactTable = new ParameterPinionGearTable(data.Type == GeneralUtils.Type.Rack);
            cotactTable.AddRow(Constants.StrengthAnalysis.SigmaHlimDinIso, iso.IsoContactStresses.SigmaHlim);
            cotactTable.AddRow(Constants.StrengthAnalysis.SigmaHG, iso.IsoContactStresses.SigmaHG);
            cotactTable.AddRow(Constants.StrengthAnalysis.SigmaHGStatic, iso.IsoContactStresses.SigmaHGStatic);
            cotactTable.AddRow(Constants.StrengthAnalysis.ToothFlanksBendingHardness, isoOperatingParameters.ContactCoefficients.ToothFlanksHardness);
            // Pit permissibility is held per wheel as an enum, so the pinion and gear descriptions
            // are passed as two text values.
            cotactTable.AddRow(Constants.StrengthAnalysis.IsoPitPermissible, isoOperatingParameters.IsoContactStresses.PinionPitsPermissible.GetDescription(),
                isoOperatingParameters.IsoContactStresses.GearPitsPermissible.GetDescription());
            builder.AddTable(cotactTable);

            builder.AddSimpleText(Properties.Resources.IDS_BendingCoefficientsTitle);
            IsoOperatingParameters iso1 = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;
            var bendingTable = new ParameterPinionGearTable(data.Type == GeneralUtils.Type.Rack);
            bendingTable.AddRow(Constants.StrengthAnalysis.SigmaFlim, iso1.IsoBendingStresses.SigmaFlim);
            bendingTable.AddRow(Constants.StrengthAnalysis.SigmaFG, iso1.IsoBendingStresses.SigmaFG);
            bendingTable.AddRow(Constants.StrengthAnalysis.SigmaFGStatic, iso1.IsoBendingStresses.SigmaFGStatic);
            // Uses the same label constant as the contact table's hardness row, but the value is
            // the hardness stored with the bending coefficients.
            bendingTable.AddRow(Constants.StrengthAnalysis.ToothFlanksBendingHardness,
                isoOperatingParameters.BendingCoefficients.ToothFlanksHardness);
            builder.AddTable(bendingTable);
        }

        private static void AddGostData(
            [NotNull] ReportTemplateBuilder builder,
            DialogData data,
            StandardizedOperatingToothParameters tooth)
        {
            var table = new TwoColumnTable("");
            // Hardening counts as on only when the characteristic equals SurfaceHardening. Any
            // other value prints as false and suppresses the hardening-type row.
            bool surfaceHardening = tooth.SurfaceHardeningEnabled == SurfaceMaterialСharacteristic.SurfaceHardening;
            table.AddRow(Properties.Resources.IDS_SurfaceHardening, surfaceHardening);
            if (surfaceHardening)
            {
                table.AddRow(Properties.Resources.IDS_SurfaceHardeningType, tooth.SurfaceHardeningType.GetDescription());
            }
            // An empty-valued row precedes each group: this one comes before the surface and body
            // hardness rows, and the Roughness row comes before the working and fillet roughness
            // rows.
            table.AddRow(Properties.Resources.IDS_Hardness, "");
            // The hardness-type description is appended to the label; for example, label H with
            // type T reads "H, T", so the scale is printed with the value.
            table.AddRow(
                Properties.Resources.IDS_SurfaceHardness + ", " + tooth.SurfaceHardnessType.GetDescription(),
                tooth.SurfaceHardness);
            table.AddRow(
                Properties.Resources.IDS_BodyHardness + ", " + tooth.BodyHardnessType.GetDescription(),
                tooth.BodyHardness);
            table.AddRow(Properties.Resources.IDS_Roughness, "");
            table.AddRow(
                Properties.Resources.IDS_StrengthAnalysis_Gost_Roughness_Working + ", " +
                Properties.Resources.IDS_RoughnessLabel, tooth.Roughness);
            table.AddRow(
                Properties.Resources.IDS_StrengthAnalysis_Gost_Roughness_Fillet + ", " +
                Properties.Resources.IDS_RoughnessLabel, tooth.RoughnessFillet);
            table.AddRow(Properties.Resources.IDS_BlankManufacturingType, tooth.TypeBlankManufacturing.GetDescription());
            table.AddRow(Properties.Resources.IDS_YieldStrength, tooth.YieldStrength);
            builder.AddTable(table);
        }

        /// <summary>
        /// GOST stress limits: two contact rows and four bending rows, each a ...UnitPair value
        /// from the GOST contact or bending stresses.
        /// </summary>
        private static void AddGostStressData([NotNull] ReportTemplateBuilder builder, [NotNull] DialogData data)
        {
            builder.AddSubSubTitle(Properties.Resources.IDS_StressParameters);

            builder.AddSimpleText(Properties.Resources.IDS_ContactCoefficientsTitle);
            GostOperatingParameters gost = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            var contactTable = new ParameterPinionGearTable(data.Type == GeneralUtils.Type.Rack);
            contactTable.AddRow(Constants.StrengthAnalysis.SigmaHlim, gost.ContactStresses.SigmaHlimUnitPair);
            contactTable.AddRow(Constants.StrengthAnalysis.SigmaHPmax, gost.ContactStresses.SigmaHPmaxUnitPair);
            builder.AddTable(contactTable);

            builder.AddSimpleText(Properties.Resources.IDS_BendingCoefficientsTitle);
            var table = new ParameterPinionGearTable(data.Type == GeneralUtils.Type.Rack);
            BendingStresses bendingStresses = gost.BendingStresses;
            table.AddRow(Constants.StrengthAnalysis.SigmaFlimb0Pair, bendingStresses.SigmaFlimb0UnitPair);
            table.AddRow(Constants.StrengthAnalysis.SigmaFPmaxPair, bendingStresses.SigmaFPmaxUnitPair);
            table.AddRow(Constants.StrengthAnalysis.SigmaFStPair, bendingStresses.SigmaFStUnitPair);
            table.AddRow(Constants.StrengthAnalysis.SigmaFSt0Pair, bendingStresses.SigmaFSt0UnitPair);
            builder.AddTable(table);
        }

        /// <summary>
        /// Used only on the GOST path. The ISO path reads elastic properties from the contact
        /// coefficients instead.
        /// </summary>
        private static void AddMaterial([NotNull] ReportTemplateBuilder builder, [NotNull] GearMaterial material)
        {
            var table = new TwoColumnTable("");
            table.AddRow(Properties.Resources.IDS_Report_Strength_Material_Elastic, material.ElasticModulus);
            table.AddRow(Properties.Resources.IDS_PoissonRatio, material.PoissonRatio);
            builder.AddTable(table);
        }

        public string GetTitle() => "";

        public void PrepareOptions(CalculationOptions options)
        {
            // Sets the same flag as the other strength fillers. The OR keeps any options already
            // set.
            options.Current |= CalculationOption.ComputeStrengthAnalysis;
        }
    }
}
