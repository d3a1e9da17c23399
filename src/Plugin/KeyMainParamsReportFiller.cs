/*
 * Builds the main-parameters section of a key-joint calculation report by writing subtitles and
 * tables into a ReportTemplateBuilder from a KeyJointInput. CanFill accepts only a key-joint
 * chapter whose Gost toggle is on. FillReport then branches on the key type to one of five
 * per-type writers. Each writer emits a subtitle and a two-column table of common settings, then
 * calls helpers that add coefficient tables for the key, the shaft keyway and the hub keyway,
 * gated by that type's own model flags. Every helper picks its dimension values by the tolerance
 * mode stored in ParallelKey.Tolerances, whatever the key type, and writes its subsubtitle just
 * before building and adding its table.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Has no fields, so every method works only on its arguments. One instance can serve many
    /// reports, and no call depends on another having run first.
    /// </summary>
    class KeyMainParamsReportFiller : IKeyJointReportFiller
    {
        /// <summary>
        /// The as-cast gives null for any chapter that is not a KeyJointReportChapter, and for a
        /// null argument. Such input returns false instead of throwing.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            KeyJointReportChapter keyJointChapter = chapters as KeyJointReportChapter;

            // The == true comparison rejects false and, if IsChecked is a nullable flag, an unset
            // null state as well. Only an explicitly checked Gost option makes this return true.
            if (keyJointChapter != null && keyJointChapter.Gost.IsChecked == true)
                return true;

            return false;
        }

        /// <summary>
        /// Picks the per-type writer from CommonParameters.KeyType and writes nothing itself. The
        /// subtitle and every table for this call come from the chosen branch.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // This is the same value the per-type writers print in the first row of their common
            // tables, so the dispatch and the printed key type always agree.
            KeyType keyType = keyJointInput.CommonParameters.KeyType;
            switch (keyType)
            {
                case KeyType.Parallel:
                    {
                        FillReportForParallelKeyJoint(builder, keyJointInput);
                        break;
                    }
                case KeyType.Woodruff:
                    {
                        FillReportForWoodruffKeyJoint(builder, keyJointInput);
                        break;
                    }
                case KeyType.Taper:
                    {
                        FillReportForTaperKeyJoint(builder, keyJointInput);
                        break;
                    }
                case KeyType.Tangential:
                    {
                        FillReportForTangentialKeyJoint(builder, keyJointInput);
                        break;
                    }
                case KeyType.Cylindrical:
                    {
                        FillReportForCylindricalKeyJoint(builder, keyJointInput);
                        break;
                    }
                default:
                    // A KeyType value outside the five handled members, such as an integer cast to
                    // the enum, throws before any writer runs. Nothing is added to the builder for
                    // that call.
                    throw new ArgumentOutOfRangeException("keyType", keyType, null);
            }
        }

        /// <summary>
        /// The title comes from the localized resources, so its text follows the resource culture
        /// rather than being fixed in code.
        /// </summary>
        public string GetTitle()
        {
            return Properties.Resources.IDS_Report_Title_MainParams;
        }

        /// <summary>
        /// Leaves the options as they are. The parameter is passed by ref, but this body neither
        /// replaces the reference nor touches its contents.
        /// </summary>
        public void PrepareOptions(ref KeyJointCalculationOptions options)
        {
        }

        /// <summary>
        /// Maps a flag to one of two localized words: true gives the Yes string and false gives the
        /// No string. The tangential writer uses it for the severe-conditions row, so
        /// AreConditionsSevere = true prints the Yes text there.
        /// </summary>
        public static string GetYesNoAnswer(bool condition)
        {
            return condition
                ? Properties.Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_Yes
                : Properties.Resources.IDS_WormGearing_Report_StrengthMaterial_Toggle_No;
        }

        /// <summary>
        /// Writes a subtitle and a one-row chapter that share one label. The row value is the
        /// description of CommonParameters.KeyType, the same text the per-type writers place first
        /// in their common tables.
        /// </summary>
        private void AddKeyType(ReportTemplateBuilder builder, KeyJointInput data)
        {
            builder.AddSubtitle(Properties.Resources.IDS_KeyJoint_Model_KeyType);
            builder.AddChapter(
                new List<SimpleTextRow>
                {
                    new SimpleTextRow(
                        Properties.Resources.IDS_KeyJoint_Model_KeyType,
                        KeyJointNames.GetDescription(data.CommonParameters.KeyType)
                    )
                }
            );
        }

        /// <summary>
        /// Each key type keeps its standard in its own section and under its own property name
        /// (StandardForParallelKey, Standard, StandardForTangentialKey), so the switch picks the
        /// matching one. keyType comes in as a parameter and is not read from data, so a caller can
        /// pass a type that differs from CommonParameters.KeyType.
        /// </summary>
        private void AddStandard(ReportTemplateBuilder builder, KeyJointInput data, KeyType keyType)
        {
            builder.AddSubtitle(Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard);

            // Every non-throwing branch of the switch overwrites this value, so the chapter never
            // receives the empty initial string.
            string standardDescription = string.Empty;
            switch (keyType)
            {
                case KeyType.Parallel:
                    standardDescription = KeyJointNames.GetDescription(data.ParallelKey.Model.StandardForParallelKey);
                    break;
                case KeyType.Woodruff:
                    standardDescription = KeyJointNames.GetDescription(data.Woodruff.Model.Standard);
                    break;
                case KeyType.Taper:
                    standardDescription = KeyJointNames.GetDescription(data.Taper.Model.Standard);
                    break;
                case KeyType.Tangential:
                    standardDescription = KeyJointNames.GetDescription(data.Tangential.Model.StandardForTangentialKey);
                    break;
                case KeyType.Cylindrical:
                    standardDescription = KeyJointNames.GetDescription(data.Cylindrical.Model.Standard);
                    break;
                default:
                    // An unknown keyType throws after the subtitle above has already been written.
                    // That subtitle is then left in the builder without a chapter under it.
                    throw new ArgumentOutOfRangeException("keyType", keyType, null);
            }
            // The row label reuses the subtitle resource, so the subtitle and the row read the
            // same.
            builder.AddChapter(
                new List<SimpleTextRow>
                {
                    new SimpleTextRow(
                        Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard,
                        standardDescription
                    )
                }
            );
        }

        /// <summary>
        /// Writes the parallel-key section: a subtitle, the common table, then up to three detail
        /// tables. Example: IsKeyToBeCreated true, KeywaysToCreate = ShaftKeyway and CreateOnlyKey
        /// false give the common, key and shaft keyway tables, with no hub table. The same input
        /// with CreateOnlyKey true gives only the common and key tables.
        /// </summary>
        private void FillReportForParallelKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            builder.AddSubtitle(Properties.Resources.IDS_Commands_KeyJoint);

            // The section heading comes from AddSubtitle above, so the table itself carries no
            // title.
            TwoColumnTable commonParamsTable = new TwoColumnTable(""); // Заголовок пустой, названия колонок не выводятся

            // Тип соединения - постоянная верхняя строка после заголовка
            commonParamsTable.AddRow
                (
                 Properties.Resources.IDS_KeyJoint_Model_KeyType,
                 KeyJointNames.GetDescription(keyJointInput.CommonParameters.KeyType)
                );

            // При создании посадочного размера пишем этот тип (значения в таблице 2)
            if (keyJointInput.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard)
            {
                // The standard row appears only for Standard creation. For any other creation
                // type, the table goes straight from the key type to the tolerance-mode row.
                commonParamsTable.AddRow
                    (
                    Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard,
                    KeyJointNames.GetDescription(keyJointInput.ParallelKey.Model.StandardForParallelKey)
                    );
            }

            // Всегда
            commonParamsTable.AddRow
                (
                    Properties.Resources.IDS_KeyJoint_Tolerance_GeometryCalculation,
                    KeyJointNames.GetDescription(keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
                );

            // При создании только шпонки - не пишем
            if (!keyJointInput.ParallelKey.Model.CreateOnlyKey)
            {
                // The (int) cast makes the row show an integer count. CreateOnlyKey suppresses
                // this row and both keyway tables, but not the key table below.
                commonParamsTable.AddRow
                    (
                        Properties.Resources.IDS_KeyJoint_Parallel_Assembly_NumberOfKeyAssemblies,
                        (int)keyJointInput.ParallelKey.Assembly.NumberOfKeyAssemblies
                    );
            }
            // The common table is handed to the builder before any detail table is built, so it
            // comes before them in the report.
            builder.AddTable(commonParamsTable);

            // The key table depends only on IsKeyToBeCreated; CreateOnlyKey and KeywaysToCreate
            // play no part in it.
            if (keyJointInput.ParallelKey.Model.IsKeyToBeCreated)
                AddParallelKeyInfoReport(builder, keyJointInput);

            // В таблицу 3 идут значения, если создается контрпара или пазы под 1 из кейвеев, которые пользователь выбрал (т.е. один из пазов обязательно должен быть создан)
            if (keyJointInput.ParallelKey.Model.KeywaysToCreate == KeywaysToCreate.Both || keyJointInput.ParallelKey.Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway)
            {
                // При создании только шпонки - не пишем
                if (!keyJointInput.ParallelKey.Model.CreateOnlyKey)
                    AddParallelShaftKeywayInfoReport(builder, keyJointInput);
            }

            // This check is separate from the shaft check, not an else branch. Both satisfies both
            // checks, giving the shaft table and then the hub table. A KeywaysToCreate value other
            // than the three tested produces neither table.
            if (keyJointInput.ParallelKey.Model.KeywaysToCreate == KeywaysToCreate.Both || keyJointInput.ParallelKey.Model.KeywaysToCreate == KeywaysToCreate.HubKeyway)
            {
                // При создании только шпонки - не пишем
                if (!keyJointInput.ParallelKey.Model.CreateOnlyKey)
                    AddParallelHubKeywayInfoReport(builder, keyJointInput);
            }
        }

        /// <summary>
        /// Adds the key table: a version row, then height, width and length chosen by the tolerance
        /// mode, then one edge row. GetKeyForm runs while the version row is being added, after the
        /// key subsubtitle has been written. A throw there leaves that subsubtitle without its
        /// table.
        /// </summary>
        private void AddParallelKeyInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Если создается собственный размер шпонки, то выводится только Гост. Если выбран посадочный размер, то выводится стандарт и соотв. ГОСТ для этого стандарта.
            string GetKeyForm()
            {
                // Only Standard creation looks at the chosen standard. Any other creation type
                // skips the switch and falls through to the custom form below, so an unlisted
                // standard can throw only in Standard mode.
                if (keyJointInput.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard)
                {
                    switch (keyJointInput.ParallelKey.Model.StandardForParallelKey)
                    {
                        case StandardForParallelKey.GOST23360:
                            {
                                return KeyJointNames.GetDescription(keyJointInput.ParallelKey.Key.Gost23360Version);
                            }
                        // These three standards share one version property, so moving among them
                        // keeps the same selected version.
                        case StandardForParallelKey.GOST29175:
                        case StandardForParallelKey.ISOR773:
                        case StandardForParallelKey.ISO2491:
                            {
                                return KeyJointNames.GetDescription(keyJointInput.ParallelKey.Key.IsoR773Gost29175Iso2491Version);
                            }
                        case StandardForParallelKey.GOST10748:
                            {
                                return KeyJointNames.GetDescription(keyJointInput.ParallelKey.Key.Gost10748Version);
                            }
                        case StandardForParallelKey.DIN6885_1:
                            {
                                return KeyJointNames.GetDescription(keyJointInput.ParallelKey.Key.Din6885_1Version);
                            }
                        case StandardForParallelKey.DIN6885_2:
                            {
                                return KeyJointNames.GetDescription(keyJointInput.ParallelKey.Key.Din6885_2Version);
                            }
                        case StandardForParallelKey.DIN6885_3:
                            {
                                return KeyJointNames.GetDescription(keyJointInput.ParallelKey.Key.Din6885_3Version);
                            }
                        default:
                            // Reached for a StandardForParallelKey value that no case lists; the
                            // exception carries that value.
                            throw new ArgumentOutOfRangeException("StandardForParallelKey", keyJointInput.ParallelKey.Model.StandardForParallelKey, null);
                    }
                }
                // Every non-Standard creation type ends here and shows the description of
                // KeyFormTypeCustom.
                return KeyJointNames.GetDescription(keyJointInput.ParallelKey.Key.KeyFormTypeCustom);
            }

            // Далее все значения - высота шпонки, ширина, длина берется из нужной строки таблицы 1

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            // Empty title, because the heading for this table is written by AddSubSubTitle
            // instead.
            CoefficientsTable keyTable = new CoefficientsTable("", false);
            // KeyHeight, KeyWidth and KeyLength each offer nominal, lower, mean and upper values.
            // The switch takes the same kind for all three, so the table never mixes, for example,
            // a nominal height with an upper-limit width.
            ParallelKeyParameterTolerance keyParameters = keyJointInput.ParallelKey.Tolerances.Parameters;

            // These defaults are replaced in every non-throwing branch of the switch below.
            DoubleUnitParameter keyHeight = new DoubleUnitParameter();
            DoubleUnitParameter keyWidth = new DoubleUnitParameter();
            DoubleUnitParameter keyLength = new DoubleUnitParameter();

            // Все в зависимости от типа, кроме радиуса и фаски
            switch (geometryCalculationWithTolerances)
            {
                // With ByMiddleOfToleranceRange, the three rows show the MeanValue of height,
                // width and length. With ByLowerLimit, all three show their LowerLimitValue
                // instead.
                case GeometryCalculationWithTolerances.ByNominal: // Под дефолтные значения
                    {
                        keyHeight = keyParameters.KeyHeight.NominalValue;
                        keyWidth = keyParameters.KeyWidth.NominalValue;
                        keyLength = keyParameters.KeyLength.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyHeight = keyParameters.KeyHeight.LowerLimitValue;
                        keyWidth = keyParameters.KeyWidth.LowerLimitValue;
                        keyLength = keyParameters.KeyLength.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyHeight = keyParameters.KeyHeight.MeanValue;
                        keyWidth = keyParameters.KeyWidth.MeanValue;
                        keyLength = keyParameters.KeyLength.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyHeight = keyParameters.KeyHeight.UpperLimitValue;
                        keyWidth = keyParameters.KeyWidth.UpperLimitValue;
                        keyLength = keyParameters.KeyLength.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        // A mode outside the four listed throws before the subsubtitle is written,
                        // so no part of the key table reaches the builder.
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_Key_Title);
            // The version row has an empty symbol and a text value. The numeric rows that follow
            // take their symbols from Constants.KeyMainParameters.
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Key_Version, "", GetKeyForm()); // Один из гостов (что для стандарта, что для кастом)
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Height, Constants.KeyMainParameters.height, keyHeight, false);
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width, keyWidth, false);
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Length, Constants.KeyMainParameters.length, keyLength, false);

            // Если эта галочка стоит на радиусе, добавляем, если галочка на фаске, добавляем фаску
            if (keyJointInput.ParallelKey.Key.KeyEdgeType == KeyEdgeType.Rounded)
            {
                // Only Rounded prints a radius. Every other edge type takes the else branch and
                // prints a facet. Both rows show the same EdgeRemovalValue, so only the label and
                // symbol change: a value of 0.4 prints as radius 0.4 or as facet 0.4.
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Radius, Constants.KeyMainParameters.radius, keyJointInput.ParallelKey.Key.EdgeRemovalValue, false);
            }
            else
            {
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.ParallelKey.Key.EdgeRemovalValue, false);
            }

            // The table is added only after all its rows, so it reaches the builder complete.
            builder.AddTable(keyTable);
        }

        /// <summary>
        /// Adds the shaft keyway table. Height and width follow the tolerance mode, but length
        /// stays at NominalValue in all four modes. With ByUpperLimit, for example, height and
        /// width show their upper limits while length shows its nominal value.
        /// </summary>
        private void AddParallelShaftKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина, длина берется из нужной строки таблицы 3

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable shaftKeywayTable = new CoefficientsTable("", false);
            ParallelKeyParameterTolerance keyParameters = keyJointInput.ParallelKey.Tolerances.Parameters;

            DoubleUnitParameter keyHeight = new DoubleUnitParameter();
            DoubleUnitParameter keyWidth = new DoubleUnitParameter();
            DoubleUnitParameter keyLength = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.NominalValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.NominalValue;
                        keyLength = keyParameters.ShaftKeywayLength.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.LowerLimitValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.LowerLimitValue;
                        // Length keeps its nominal value here, as it does in the mean and upper
                        // cases below.
                        keyLength = keyParameters.ShaftKeywayLength.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.MeanValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.MeanValue;
                        keyLength = keyParameters.ShaftKeywayLength.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.UpperLimitValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.UpperLimitValue;
                        keyLength = keyParameters.ShaftKeywayLength.NominalValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_ShaftKeyway_Title);
            shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Height, Constants.KeyMainParameters.height, keyHeight, false);
            shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width, keyWidth, false);
            // Если инструмент с выходом или концевая фреза с выходом, то добавляем длину в таблицу.
            if (keyJointInput.ParallelKey.Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout || keyJointInput.ParallelKey.Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
            {
                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Length, Constants.KeyMainParameters.length, keyLength, false);
            }

            // Если эта галочка стоит на радиусе, добавляем, если галочка на фаске, добавляем фаску
            if (keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayEdgeType == KeyEdgeType.Rounded)
            {
                // The edge row uses the shaft keyway's own edge type and removal value,
                // independent of the key's edge settings.
                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Radius, Constants.KeyMainParameters.radius, keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);
            }
            else
            {
                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);
            }

            // Added last, so the edge row is the final row of this table.
            builder.AddTable(shaftKeywayTable);
        }

        /// <summary>
        /// Adds the hub keyway table. Only height and width come from the tolerance mode, and there
        /// is no length row. The hub keyway's own radius or facet row follows them.
        /// </summary>
        private void AddParallelHubKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина берется из нужной строки таблицы 4

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable hubKeywayTable = new CoefficientsTable("", false);
            ParallelKeyParameterTolerance keyParameters = keyJointInput.ParallelKey.Tolerances.Parameters;

            DoubleUnitParameter keyHeight = new DoubleUnitParameter();
            DoubleUnitParameter keyWidth = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.NominalValue;
                        keyWidth = keyParameters.HubKeywayWidth.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.LowerLimitValue;
                        keyWidth = keyParameters.HubKeywayWidth.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.MeanValue;
                        keyWidth = keyParameters.HubKeywayWidth.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.UpperLimitValue;
                        keyWidth = keyParameters.HubKeywayWidth.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            // The subsubtitle is written only after the switch succeeds, so an unknown mode adds
            // nothing from this method.
            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_HubKeyway_Title);
            hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Height, Constants.KeyMainParameters.height, keyHeight, false);
            hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width, keyWidth, false);
            // Если эта галочка стоит на радиусе, добавляем, если галочка на фаске, добавляем фаску
            if (keyJointInput.ParallelKey.HubKeyway.HubKeywayEdgeType == KeyEdgeType.Rounded)
            {
                // Rounded gives a radius row and every other edge type a facet row; both carry
                // HubKeywayEdgeRemovalValue.
                hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Radius, Constants.KeyMainParameters.radius, keyJointInput.ParallelKey.HubKeyway.HubKeywayEdgeRemovalValue, false);
            }
            else
            {
                hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.ParallelKey.HubKeyway.HubKeywayEdgeRemovalValue, false);
            }

            builder.AddTable(hubKeywayTable);
        }

        /// <summary>
        /// Writes the Woodruff section in the same order as the parallel one, with two differences.
        /// The common table has no assembly-count row. The tolerance-mode row shows ParallelKey's
        /// setting, which is also the mode the Woodruff detail tables use to pick their values.
        /// </summary>
        private void FillReportForWoodruffKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            builder.AddSubtitle(Properties.Resources.IDS_Commands_KeyJoint);

            TwoColumnTable commonParamsTable = new TwoColumnTable(""); // Заголовок пустой, названия колонок не выводятся

            commonParamsTable.AddRow
                (
                 Properties.Resources.IDS_KeyJoint_Model_KeyType,
                 KeyJointNames.GetDescription(keyJointInput.CommonParameters.KeyType)
                );

            // При создании посадочного размера пишем этот тип (значения в таблице 2)
            if (keyJointInput.Woodruff.Model.KeyCreationType == KeyCreationType.Standard)
            {
                // The standard row is added only for Standard creation, so a custom Woodruff key
                // goes from the key type straight to the tolerance mode.
                commonParamsTable.AddRow
                    (
                    Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard,
                    KeyJointNames.GetDescription(keyJointInput.Woodruff.Model.Standard)
                    );
            }

            // The tolerance mode is read from ParallelKey.Tolerances even here. This keeps the row
            // consistent with the values the Woodruff helpers select, since they read the same
            // setting.
            commonParamsTable.AddRow
                (
                    Properties.Resources.IDS_KeyJoint_Tolerance_GeometryCalculation,
                    KeyJointNames.GetDescription(keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
                );
            builder.AddTable(commonParamsTable);

            // As with parallel keys, the key table depends only on IsKeyToBeCreated, while each
            // keyway table also needs CreateOnlyKey to be false.
            if (keyJointInput.Woodruff.Model.IsKeyToBeCreated)
                AddWoodruffKeyInfoReport(builder, keyJointInput);

            // В таблицу 3 идут значения, если создается контрпара или пазы под 1 из кейвеев, которые пользователь выбрал (т.е. один из пазов обязательно должен быть создан)
            if (keyJointInput.Woodruff.Model.KeywaysToCreate == KeywaysToCreate.Both || keyJointInput.Woodruff.Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway)
            {
                // При создании только шпонки - не пишем
                if (!keyJointInput.Woodruff.Model.CreateOnlyKey)
                    AddWoodruffShaftKeywayInfoReport(builder, keyJointInput);
            }

            // Independent of the shaft check, so Both adds the shaft table and then the hub table.
            if (keyJointInput.Woodruff.Model.KeywaysToCreate == KeywaysToCreate.Both || keyJointInput.Woodruff.Model.KeywaysToCreate == KeywaysToCreate.HubKeyway)
            {
                // При создании только шпонки - не пишем
                if (!keyJointInput.Woodruff.Model.CreateOnlyKey)
                    AddWoodruffHubKeywayInfoReport(builder, keyJointInput);
            }
        }

        /// <summary>
        /// Adds the Woodruff key table: the version row, optional series and DIN6888 row lines,
        /// then height, width, diameter and an edge row. Here GetKeyForm switches on the standard
        /// for every creation type. Even a custom key therefore needs one of the three listed
        /// standards, or the version row throws.
        /// </summary>
        private void AddWoodruffKeyInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            string GetKeyForm()
            {
                switch (keyJointInput.Woodruff.Model.Standard)
                {
                    case StandardForWoodruffKey.GOST24071:
                        {
                            return KeyJointNames.GetDescription(keyJointInput.Woodruff.Key.GOST24071Version);
                        }
                    case StandardForWoodruffKey.ISO3912:
                        {
                            return KeyJointNames.GetDescription(keyJointInput.Woodruff.Key.ISO3912Version);
                        }
                    case StandardForWoodruffKey.DIN6888:
                        {
                            return KeyJointNames.GetDescription(keyJointInput.Woodruff.Key.DIN6888Version);
                        }
                    default:
                        // An unlisted Woodruff standard throws while the version row is being
                        // built, after the key subsubtitle has already been written.
                        throw new ArgumentOutOfRangeException("Standard", keyJointInput.Woodruff.Model.Standard, null);
                }
            }

            // Далее все значения - высота шпонки, ширина, длина берется из нужной строки таблицы 1

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable keyTable = new CoefficientsTable("", false);
            // The values come from Woodruff.Tolerances, while the mode that chooses among them
            // comes from ParallelKey.Tolerances.
            WoodruffKeyParameterTolerance keyParameters = keyJointInput.Woodruff.Tolerances.Parameters;

            DoubleUnitParameter keyHeight = new DoubleUnitParameter();
            DoubleUnitParameter keyWidth = new DoubleUnitParameter();
            // The diameter here takes the place the parallel key gives to length.
            DoubleUnitParameter keyDiameter = new DoubleUnitParameter();

            // Все в зависимости от типа, кроме радиуса и фаски
            switch (geometryCalculationWithTolerances)
            {
                // With ByUpperLimit, the rows show the upper limits of height, width and diameter.
                // None of these dimensions is held at nominal.
                case GeometryCalculationWithTolerances.ByNominal: // Под дефолтные значения
                    {
                        keyHeight = keyParameters.KeyHeight.NominalValue;
                        keyWidth = keyParameters.KeyWidth.NominalValue;
                        keyDiameter = keyParameters.KeyDiameter.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyHeight = keyParameters.KeyHeight.LowerLimitValue;
                        keyWidth = keyParameters.KeyWidth.LowerLimitValue;
                        keyDiameter = keyParameters.KeyDiameter.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyHeight = keyParameters.KeyHeight.MeanValue;
                        keyWidth = keyParameters.KeyWidth.MeanValue;
                        keyDiameter = keyParameters.KeyDiameter.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyHeight = keyParameters.KeyHeight.UpperLimitValue;
                        keyWidth = keyParameters.KeyWidth.UpperLimitValue;
                        keyDiameter = keyParameters.KeyDiameter.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_Key_Title);
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Key_Version, "", GetKeyForm()); // Один из гостов (что для стандарта, что для кастом)


            //проверка чтобы добавить в таблицу информацию о типе ряда
            if (keyJointInput.Woodruff.Model.KeyCreationType == KeyCreationType.Standard)
            {
                //Тип серии добавлять всегда если шпонка создается по стандарту
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Woodruff_Assembly_TypeSeries, "", KeyJointNames.GetDescription(keyJointInput.Woodruff.Assembly.WoodruffKeyTypeSeries));
            }

            //только для шпонок din 6888 - отбор строки при создании шпонки по стандарту
            if (keyJointInput.Woodruff.Model.Standard == StandardForWoodruffKey.DIN6888 && keyJointInput.Woodruff.Model.KeyCreationType == KeyCreationType.Standard)
            {
                // This row needs both DIN6888 and Standard creation. A DIN6888 key in custom mode
                // gets no row line, and a Standard key under another standard gets only the series
                // row above. With DIN6888 and Standard, the order is version, series, DIN6888 row,
                // then the dimensions.
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Woodruff_Assembly_DIN6888_Row, "", KeyJointNames.GetDescription(keyJointInput.Woodruff.Assembly.DIN6888KeyRow));
            }

            // The dimension rows come after any optional text rows, so where they sit in the table
            // shifts by zero, one or two rows depending on the two checks above.
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Height, Constants.KeyMainParameters.height, keyHeight, false);
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width, keyWidth, false);
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Woodruff_Assembly_Diameter, Constants.KeyMainParameters.diameter, keyDiameter, false);

            // Если эта галочка стоит на радиусе, добавляем, если галочка на фаске, добавляем фаску
            if (keyJointInput.Woodruff.Key.KeyEdgeType == KeyEdgeType.Rounded)
            {
                // Rounded prints a radius; any other edge type prints a facet. Both rows carry
                // Woodruff.Key.EdgeRemovalValue.
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Radius, Constants.KeyMainParameters.radius, keyJointInput.Woodruff.Key.EdgeRemovalValue, false);
            }
            else
            {
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.Woodruff.Key.EdgeRemovalValue, false);
            }

            // Added after the edge row, so the table reaches the builder complete.
            builder.AddTable(keyTable);
        }

        /// <summary>
        /// Adds the Woodruff shaft keyway table. Unlike the parallel and taper versions, all three
        /// dimensions follow the tolerance mode, diameter included, and no row depends on the tool
        /// type.
        /// </summary>
        private void AddWoodruffShaftKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина, длина берется из нужной строки таблицы 3

            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable shaftKeywayTable = new CoefficientsTable("", false);
            // The shaft keyway values come from the Woodruff parameters; the mode that selects
            // among them is ParallelKey's.
            WoodruffKeyParameterTolerance keyParameters = keyJointInput.Woodruff.Tolerances.Parameters;

            DoubleUnitParameter keyHeight = new DoubleUnitParameter();
            DoubleUnitParameter keyWidth = new DoubleUnitParameter();
            DoubleUnitParameter keyDiameter = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.NominalValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.NominalValue;
                        keyDiameter = keyParameters.ShaftKeywayDiameter.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.LowerLimitValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.LowerLimitValue;
                        // With ByLowerLimit, the diameter takes its lower limit too, so all three
                        // rows move together.
                        keyDiameter = keyParameters.ShaftKeywayDiameter.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.MeanValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.MeanValue;
                        keyDiameter = keyParameters.ShaftKeywayDiameter.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.UpperLimitValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.UpperLimitValue;
                        keyDiameter = keyParameters.ShaftKeywayDiameter.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_ShaftKeyway_Title);
            shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Height, Constants.KeyMainParameters.height, keyHeight, false);
            shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width, keyWidth, false);
            // The diameter row reuses the Woodruff diameter label and the shared diameter symbol.
            shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Woodruff_Assembly_Diameter, Constants.KeyMainParameters.diameter, keyDiameter, false);

            // Если эта галочка стоит на радиусе, добавляем, если галочка на фаске, добавляем фаску
            if (keyJointInput.Woodruff.ShaftKeyway.ShaftKeywayEdgeType == KeyEdgeType.Rounded)
            {
                // The edge row follows Woodruff.ShaftKeyway's own edge type and value, not the
                // key's.
                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Radius, Constants.KeyMainParameters.radius, keyJointInput.Woodruff.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);
            }
            else
            {
                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.Woodruff.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);
            }

            builder.AddTable(shaftKeywayTable);
        }

        /// <summary>
        /// Adds the Woodruff hub keyway table: height and width chosen by the mode, then the hub
        /// keyway's radius or facet row.
        /// </summary>
        private void AddWoodruffHubKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина, берется из нужной строки таблицы 4

            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable hubKeywayTable = new CoefficientsTable("", false);
            WoodruffKeyParameterTolerance keyParameters = keyJointInput.Woodruff.Tolerances.Parameters;

            DoubleUnitParameter keyHeight = new DoubleUnitParameter();
            DoubleUnitParameter keyWidth = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.NominalValue;
                        keyWidth = keyParameters.HubKeywayWidth.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.LowerLimitValue;
                        keyWidth = keyParameters.HubKeywayWidth.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.MeanValue;
                        keyWidth = keyParameters.HubKeywayWidth.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.UpperLimitValue;
                        keyWidth = keyParameters.HubKeywayWidth.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            // Written only after the mode switch succeeds, so an unknown mode adds nothing.
            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_HubKeyway_Title);
            hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Height, Constants.KeyMainParameters.height, keyHeight, false);
            hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width, keyWidth, false);
            // Если эта галочка стоит на радиусе, добавляем, если галочка на фаске, добавляем фаску
            if (keyJointInput.Woodruff.HubKeyway.HubKeywayEdgeType == KeyEdgeType.Rounded)
            {
                hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Radius, Constants.KeyMainParameters.radius, keyJointInput.Woodruff.HubKeyway.HubKeywayEdgeRemovalValue, false);
            }
            else
            {
                hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.Woodruff.HubKeyway.HubKeywayEdgeRemovalValue, false);
            }

            builder.AddTable(hubKeywayTable);
        }

        /// <summary>
        /// Writes the taper section with the same layout and gating as the Woodruff one. The common
        /// table has no assembly count, the key table depends on IsKeyToBeCreated, and each keyway
        /// table depends on KeywaysToCreate and on CreateOnlyKey being false.
        /// </summary>
        private void FillReportForTaperKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Заголовок
            builder.AddSubtitle(Properties.Resources.IDS_Commands_KeyJoint);

            // В первой таблице основная информация
            TwoColumnTable commonParamsTable = new TwoColumnTable(""); // Заголовок пустой, названия колонок не выводятся

            // Тип соединения - постоянная верхняя строка после заголовка
            commonParamsTable.AddRow
                (
                 Properties.Resources.IDS_KeyJoint_Model_KeyType,
                 KeyJointNames.GetDescription(keyJointInput.CommonParameters.KeyType)
                );

            // При создании посадочного размера пишем этот тип (значения в таблице 2)
            if (keyJointInput.Taper.Model.KeyCreationType == KeyCreationType.Standard)
            {
                // The standard row is added only for Standard creation.
                commonParamsTable.AddRow
                    (
                    Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard,
                    KeyJointNames.GetDescription(keyJointInput.Taper.Model.Standard)
                    );
            }

            // This row again shows ParallelKey's tolerance mode, which is the mode the taper
            // helpers read.
            commonParamsTable.AddRow
                (
                    Properties.Resources.IDS_KeyJoint_Tolerance_GeometryCalculation,
                    KeyJointNames.GetDescription(keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
                );
            builder.AddTable(commonParamsTable);

            // The key table depends only on IsKeyToBeCreated.
            if (keyJointInput.Taper.Model.IsKeyToBeCreated)
                AddTaperKeyInfoReport(builder, keyJointInput);

            // В таблицу 3 идут значения, если создается контрпара или пазы под 1 из кейвеев, которые пользователь выбрал (т.е. один из пазов обязательно должен быть создан)
            if (keyJointInput.Taper.Model.KeywaysToCreate == KeywaysToCreate.Both || keyJointInput.Taper.Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway)
            {
                // При создании только шпонки - не пишем
                if (!keyJointInput.Taper.Model.CreateOnlyKey)
                    AddTaperShaftKeywayInfoReport(builder, keyJointInput);
            }

            // Independent of the shaft check, so Both yields the shaft table followed by the hub
            // table.
            if (keyJointInput.Taper.Model.KeywaysToCreate == KeywaysToCreate.Both || keyJointInput.Taper.Model.KeywaysToCreate == KeywaysToCreate.HubKeyway)
            {
                // При создании только шпонки - не пишем
                if (!keyJointInput.Taper.Model.CreateOnlyKey)
                    AddTaperHubKeywayInfoReport(builder, keyJointInput);
            }
        }

        /// <summary>
        /// Adds the taper key table: version, then height, width and length from the tolerance
        /// mode, then radius or facet. As for parallel keys, only Standard creation consults the
        /// chosen taper standard; other creation types use KeyFormTypeCustom.
        /// </summary>
        private void AddTaperKeyInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Если создается собственный размер шпонки, то выводится только Гост. Если выбран посадочный размер, то выводится стандарт и соотв. ГОСТ для этого стандарта.
            string GetKeyForm()
            {
                if (keyJointInput.Taper.Model.KeyCreationType == KeyCreationType.Standard)
                {
                    switch (keyJointInput.Taper.Model.Standard)
                    {
                        case StandardForTaperKey.GOST24068:
                            {
                                return KeyJointNames.GetDescription(keyJointInput.Taper.Key.GOST24068Version);
                            }
                        // GOSTR50536, ISOR774 and ISO2492 share one version property.
                        case StandardForTaperKey.GOSTR50536:
                        case StandardForTaperKey.ISOR774:
                        case StandardForTaperKey.ISO2492:
                            {
                                return KeyJointNames.GetDescription(keyJointInput.Taper.Key.GOSTR50536ISOR774Version);
                            }
                        case StandardForTaperKey.DIN6886:
                            {
                                return KeyJointNames.GetDescription(keyJointInput.Taper.Key.DIN6886Version);
                            }
                        default:
                            // Reached only in Standard creation with a taper standard that no case
                            // lists. The throw happens while the version row is being built, after
                            // the key subsubtitle has been written.
                            throw new ArgumentOutOfRangeException("StandardForParallelKey", keyJointInput.ParallelKey.Model.StandardForParallelKey, null);
                    }
                }
                // Every non-Standard creation type shows the description of KeyFormTypeCustom.
                return KeyJointNames.GetDescription(keyJointInput.Taper.Key.KeyFormTypeCustom);
            }

            // Далее все значения - высота шпонки, ширина, длина берется из нужной строки таблицы 1

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable keyTable = new CoefficientsTable("", false);
            // The values come from Taper.Tolerances, while the mode comes from
            // ParallelKey.Tolerances.
            TaperKeyParameterTolerance keyParameters = keyJointInput.Taper.Tolerances.Parameters;

            DoubleUnitParameter keyHeight = new DoubleUnitParameter();
            DoubleUnitParameter keyWidth = new DoubleUnitParameter();
            DoubleUnitParameter keyLength = new DoubleUnitParameter();

            // Все в зависимости от типа, кроме радиуса и фаски
            switch (geometryCalculationWithTolerances)
            {
                // With ByNominal, height, width and length all show their NominalValue. The other
                // three modes swap in lower, mean or upper values for all three together.
                case GeometryCalculationWithTolerances.ByNominal: // Под дефолтные значения
                    {
                        keyHeight = keyParameters.KeyHeight.NominalValue;
                        keyWidth = keyParameters.KeyWidth.NominalValue;
                        keyLength = keyParameters.KeyLength.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyHeight = keyParameters.KeyHeight.LowerLimitValue;
                        keyWidth = keyParameters.KeyWidth.LowerLimitValue;
                        keyLength = keyParameters.KeyLength.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyHeight = keyParameters.KeyHeight.MeanValue;
                        keyWidth = keyParameters.KeyWidth.MeanValue;
                        keyLength = keyParameters.KeyLength.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyHeight = keyParameters.KeyHeight.UpperLimitValue;
                        keyWidth = keyParameters.KeyWidth.UpperLimitValue;
                        keyLength = keyParameters.KeyLength.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_Key_Title);
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Key_Version, "", GetKeyForm()); // Один из гостов (что для стандарта, что для кастом)
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Height, Constants.KeyMainParameters.height, keyHeight, false);
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width, keyWidth, false);
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Length, Constants.KeyMainParameters.length, keyLength, false);

            // Если эта галочка стоит на радиусе, добавляем, если галочка на фаске, добавляем фаску
            if (keyJointInput.Taper.Key.KeyEdgeType == KeyEdgeType.Rounded)
            {
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Radius, Constants.KeyMainParameters.radius, keyJointInput.Taper.Key.EdgeRemovalValue, false);
            }
            else
            {
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.Taper.Key.EdgeRemovalValue, false);
            }

            builder.AddTable(keyTable);
        }

        /// <summary>
        /// Adds the taper shaft keyway table under the same rules as the parallel one. Height and
        /// width follow the mode, length stays nominal in all modes, and the length row depends on
        /// the tool type.
        /// </summary>
        private void AddTaperShaftKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина, длина берется из нужной строки таблицы 3

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable shaftKeywayTable = new CoefficientsTable("", false);
            TaperKeyParameterTolerance keyParameters = keyJointInput.Taper.Tolerances.Parameters;

            DoubleUnitParameter keyHeight = new DoubleUnitParameter();
            DoubleUnitParameter keyWidth = new DoubleUnitParameter();
            DoubleUnitParameter keyLength = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.NominalValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.NominalValue;
                        keyLength = keyParameters.ShaftKeywayLength.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.LowerLimitValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.LowerLimitValue;
                        // Length stays nominal here, as in the mean and upper cases.
                        keyLength = keyParameters.ShaftKeywayLength.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.MeanValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.MeanValue;
                        keyLength = keyParameters.ShaftKeywayLength.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyHeight = keyParameters.ShaftKeywayHeight.UpperLimitValue;
                        keyWidth = keyParameters.ShaftKeywayWidth.UpperLimitValue;
                        keyLength = keyParameters.ShaftKeywayLength.NominalValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_ShaftKeyway_Title);
            shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Height, Constants.KeyMainParameters.height, keyHeight, false);
            shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width, keyWidth, false);
            // Если инструмент с выходом или концевая фреза с выходом, то добавляем длину в таблицу.
            if (keyJointInput.ParallelKey.Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout || keyJointInput.ParallelKey.Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
            {
                // Printed only for FaceCutterWithWayout or EndmillCutterWithWayout. The tool type
                // is taken from the parallel-key section even for a taper joint.
                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Length, Constants.KeyMainParameters.length, keyLength, false);
            }

            // Если эта галочка стоит на радиусе, добавляем, если галочка на фаске, добавляем фаску
            if (keyJointInput.Taper.ShaftKeyway.ShaftKeywayEdgeType == KeyEdgeType.Rounded)
            {
                // Rounded prints a radius with ShaftKeywayEdgeRemovalValue; every other edge type
                // prints a facet with the same value.
                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Radius, Constants.KeyMainParameters.radius, keyJointInput.Taper.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);
            }
            else
            {
                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.Taper.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);
            }

            builder.AddTable(shaftKeywayTable);
        }

        /// <summary>
        /// Adds the taper hub keyway table: height and width from the mode, with no length row,
        /// then the hub keyway's radius or facet.
        /// </summary>
        private void AddTaperHubKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина, длина берется из нужной строки таблицы 4

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable hubKeywayTable = new CoefficientsTable("", false);
            TaperKeyParameterTolerance keyParameters = keyJointInput.Taper.Tolerances.Parameters;

            DoubleUnitParameter keyHeight = new DoubleUnitParameter();
            DoubleUnitParameter keyWidth = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.NominalValue;
                        keyWidth = keyParameters.HubKeywayWidth.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.LowerLimitValue;
                        keyWidth = keyParameters.HubKeywayWidth.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.MeanValue;
                        keyWidth = keyParameters.HubKeywayWidth.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyHeight = keyParameters.HubKeywayHeight.UpperLimitValue;
                        keyWidth = keyParameters.HubKeywayWidth.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            // Written after the switch, so an unknown mode leaves the builder untouched by this
            // method.
            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_HubKeyway_Title);
            hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Height, Constants.KeyMainParameters.height, keyHeight, false);
            hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width, keyWidth, false);
            // Если эта галочка стоит на радиусе, добавляем, если галочка на фаске, добавляем фаску
            if (keyJointInput.Taper.HubKeyway.HubKeywayEdgeType == KeyEdgeType.Rounded)
            {
                hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Radius, Constants.KeyMainParameters.radius, keyJointInput.Taper.HubKeyway.HubKeywayEdgeRemovalValue, false);
            }
            else
            {
                hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.Taper.HubKeyway.HubKeywayEdgeRemovalValue, false);
            }

            builder.AddTable(hubKeywayTable);
        }

        /// <summary>
        /// Writes the tangential section. The common table may gain a severe-conditions row. The
        /// key, shaft keyway and hub keyway tables are always added, since no creation or keyway
        /// flag is checked before them.
        /// </summary>
        private void FillReportForTangentialKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Заголовок
            builder.AddSubtitle(Properties.Resources.IDS_Commands_KeyJoint);

            // В первой таблице основная информация
            TwoColumnTable commonParamsTable = new TwoColumnTable(""); // Заголовок пустой, названия колонок не выводятся

            // Тип соединения - постоянная верхняя строка после заголовка
            commonParamsTable.AddRow
                (
                 Properties.Resources.IDS_KeyJoint_Model_KeyType,
                 KeyJointNames.GetDescription(keyJointInput.CommonParameters.KeyType)
                );

            // При создании посадочного размера пишем этот тип (значения в таблице 2)
            if (keyJointInput.Tangential.Model.KeyCreationType == KeyCreationType.Standard)
            {
                // The standard row is added only for Standard creation.
                commonParamsTable.AddRow
                    (
                    Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard,
                    KeyJointNames.GetDescription(keyJointInput.Tangential.Model.StandardForTangentialKey)
                    );
            }

            commonParamsTable.AddRow
                (
                    Properties.Resources.IDS_KeyJoint_Tolerance_GeometryCalculation,
                    KeyJointNames.GetDescription(keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
                );

            // The severe-conditions row needs Standard creation and either DIN271 or ISO3117.
            // Standard creation with DIN268 gets no row, and custom creation gets none whatever
            // standard is stored.
            if (keyJointInput.Tangential.Model.KeyCreationType == KeyCreationType.Standard)
            {
                // в этом стандартах в таблице основных параметров появляется тяжёлое условие
                if (keyJointInput.Tangential.Model.StandardForTangentialKey == StandardForTangentialKey.DIN271 || keyJointInput.Tangential.Model.StandardForTangentialKey == StandardForTangentialKey.ISO3117)
                {
                    // GetYesNoAnswer turns the flag into the localized Yes or No text.
                    commonParamsTable.AddRow
                    (
                        Properties.Resources.IDS_KeyJoint_Tangential_Assembly_SevereConditions,   //* "Тяжелые условия эксплуатации"
                        GetYesNoAnswer(keyJointInput.Tangential.Assembly.AreConditionsSevere) // Да - нет
                    );
                }
            }
            
            // The common table is added before the three detail tables, which follow in the order
            // key, shaft keyway, hub keyway.
            builder.AddTable(commonParamsTable);

                // Called unconditionally, unlike the other key types, whose key table depends on
                // IsKeyToBeCreated.
                AddTangentialKeyInfoReport(builder, keyJointInput);

                // У этого типа соединений в любом случае создается контрпара и два паза, в обязательном порядке, поэтому параметры надо вывести
                AddTangentialShaftKeywayInfoReport(builder, keyJointInput);

                // Added last, so the hub keyway table ends the tangential section.
                AddTangentialHubKeywayInfoReport(builder, keyJointInput);
        }

        /// <summary>
        /// Adds the tangential key table. Only the key width goes through the tolerance mode, and
        /// it is printed under the thickness label. The width-labelled row shows a height value,
        /// and length comes from Assembly.KeyLength. The rows differ between Standard and custom
        /// creation, and the table always ends with a facet row.
        /// </summary>
        private void AddTangentialKeyInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота шпонки, ширина, длина берется из нужной строки таблицы 1

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable keyTable = new CoefficientsTable("", false);
            // The values come from Tangential.Tolerances, while the mode comes from
            // ParallelKey.Tolerances.
            TangentialKeyParameterTolerance keyParameters = keyJointInput.Tangential.Tolerances.Parameters;

            DoubleUnitParameter widthKeyParameter = new DoubleUnitParameter();

            // Все в зависимости от типа, кроме радиуса и фаски
            switch (geometryCalculationWithTolerances)
            {
                // With ByLowerLimit, the Standard-creation thickness row shows
                // KeyWidth.LowerLimitValue; the other modes pick the matching value of KeyWidth.
                case GeometryCalculationWithTolerances.ByNominal: // Под дефолтные значения
                    {
                        widthKeyParameter = keyParameters.KeyWidth.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        widthKeyParameter = keyParameters.KeyWidth.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        widthKeyParameter = keyParameters.KeyWidth.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        widthKeyParameter = keyParameters.KeyWidth.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            // Written only after the switch succeeds, so an unknown mode adds nothing from this
            // method.
            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_Key_Title);

            // В зависимости от типа создания нужно менять последовательность
            if (keyJointInput.Tangential.Model.KeyCreationType == KeyCreationType.Standard)
            {
                // Высота/ширина/длина - не приходят в форму, если ты выбрал создание посадочного размера. Поэтому для этих стандартов высота соотв. высоте шпонки
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.widthTangential, keyJointInput.Tangential.Key.KeyHeight, false, "");

                // Только для этих стандартов(Для одних и вторых!) рисуем "толщину клина по тонкой стороне"
                if (keyJointInput.Tangential.Model.StandardForTangentialKey != StandardForTangentialKey.DIN268 && keyJointInput.Tangential.Model.StandardForTangentialKey != StandardForTangentialKey.DIN271)
                {
                    // The symbol depends on the standard. Any standard other than DIN268 and
                    // DIN271 (ISO3117, for example) uses thicknessTangential, while DIN268 and
                    // DIN271 use thickness1Tangential. In both cases the value is the
                    // tolerance-selected width, and the row before it shows Key.KeyHeight with an
                    // extra empty argument.
                    keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness, Constants.KeyMainParameters.thicknessTangential, widthKeyParameter, false);
                }
                else
                { // Или толщину клина по более толстой стороне в случае если выбраны DIN268 или DIN 271
                    // Same label and value as the other branch; only the symbol differs.
                    keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness, Constants.KeyMainParameters.thickness1Tangential, widthKeyParameter, false);
                }
                // Для любого из стандартов в этой строке ставим длину, она понадобится при отрисовке углубления для шпонки
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Length, Constants.KeyMainParameters.length, keyJointInput.Tangential.Assembly.KeyLength, false);
            }
            else
            {
                // В случае выбора кастомной шпонки - в 1-ую строку вывод высоты шпонки, во 2-ую строку - толщину клина по тонкой стороне, в 3-ий строку - длину шпонки, определённую на моменте заполнения нами данных о создании собственной шпонки (мы пишем в это число уже с энтерми всё что нам нужно, кроме длины)
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.widthTangential, keyJointInput.Tangential.Assembly.CustomHeight, false);
                // Custom creation prints Assembly.CustomWidth as the thickness, taken directly
                // rather than through the tolerance mode. The row before it shows
                // Assembly.CustomHeight.
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness, Constants.KeyMainParameters.thicknessTangential, keyJointInput.Tangential.Assembly.CustomWidth, false);
                // Length comes from Assembly.KeyLength in both creation modes, never from the
                // tolerance parameters.
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Length, Constants.KeyMainParameters.length, keyJointInput.Tangential.Assembly.KeyLength, false);
            }
            // A facet row is added whatever the edge settings, with Key.EdgeRemovalValue; this
            // table has no radius variant.
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.Tangential.Key.EdgeRemovalValue, false);
            builder.AddTable(keyTable);
        }

        /// <summary>
        /// Adds the tangential shaft keyway table. In every branch, the tolerance-selected
        /// ShaftKeywayWidth is printed as thickness with the symbol thickness2Tangential. The
        /// source and symbol of the width row depend on creation type and standard, and a facet row
        /// closes the table.
        /// </summary>
        private void AddTangentialShaftKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина, длина берется из нужной строки таблицы 3

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable shaftKeywayTable = new CoefficientsTable("", false);
            // The values come from Tangential.Tolerances, while the mode comes from
            // ParallelKey.Tolerances.
            TangentialKeyParameterTolerance keyParameters = keyJointInput.Tangential.Tolerances.Parameters;

            DoubleUnitParameter widthKeyParameter = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        widthKeyParameter = keyParameters.ShaftKeywayWidth.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        widthKeyParameter = keyParameters.ShaftKeywayWidth.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        widthKeyParameter = keyParameters.ShaftKeywayWidth.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        widthKeyParameter = keyParameters.ShaftKeywayWidth.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            // Written after the switch, so an unknown mode adds nothing.
            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_ShaftKeyway_Title);

            // В зависимости от типа создания нужно менять последовательность и порядок добавляемых в таблицу значений
            if (keyJointInput.Tangential.Model.KeyCreationType == KeyCreationType.Standard)
            {
                // Высота/ширина/длина - не приходят в форму, если ты выбрал создание посадочного размера. Поэтому для этих стандартов высота соотв. высоте шпонки
                if (keyJointInput.Tangential.Model.StandardForTangentialKey != StandardForTangentialKey.DIN268 && keyJointInput.Tangential.Model.StandardForTangentialKey != StandardForTangentialKey.DIN271)
                {
                    // Standards other than DIN268 and DIN271 show ShaftKeyway.ShaftKeywayWidth
                    // under the symbol width2Tangential.
                    shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width2Tangential, keyJointInput.Tangential.ShaftKeyway.ShaftKeywayWidth, false, "");
                    shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness, Constants.KeyMainParameters.thickness2Tangential, widthKeyParameter, false);
                }
                else
                {
                    // DIN268 and DIN271 instead show Key.KeyHeight under widthTangential. A DIN271
                    // Standard joint therefore prints the key height as the shaft keyway's width.
                    shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.widthTangential, keyJointInput.Tangential.Key.KeyHeight, false, "");
                    shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness, Constants.KeyMainParameters.thickness2Tangential, widthKeyParameter, false);
                }
            }
            else
            {
                // В случае выбора кастомной шпонки - в 1-ую строку вывод ширина паза, во 2-ую строку - толщину шпонки

                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width2Tangential, keyJointInput.Tangential.ShaftKeyway.CustomShaftKeywayWidth, false, "");
                // Custom creation shows ShaftKeyway.CustomShaftKeywayWidth in the width row, while
                // the thickness row still uses the mode-selected value.
                shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness, Constants.KeyMainParameters.thickness2Tangential, widthKeyParameter, false);
            }

            // A facet row is always added here, with ShaftKeywayEdgeRemovalValue, and no edge type
            // is checked.
            shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.Tangential.ShaftKeyway.ShaftKeywayEdgeRemovalValue, false);

                builder.AddTable(shaftKeywayTable);
        }

        /// <summary>
        /// Adds the tangential hub keyway table. Standard creation prints Key.KeyHeight in the
        /// width row and the mode-selected HubKeywayWidth as thickness, with symbols that depend on
        /// the standard. Custom creation prints Assembly.CustomHeight and
        /// HubKeyway.CustomHubKeywayThickness. A facet row ends the table.
        /// </summary>
        private void AddTangentialHubKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина берется из нужной строки таблицы 4

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable hubKeywayTable = new CoefficientsTable("", false);
            TangentialKeyParameterTolerance keyParameters = keyJointInput.Tangential.Tolerances.Parameters;

            DoubleUnitParameter widthKeyParameter = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        widthKeyParameter = keyParameters.HubKeywayWidth.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        widthKeyParameter = keyParameters.HubKeywayWidth.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        widthKeyParameter = keyParameters.HubKeywayWidth.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        widthKeyParameter = keyParameters.HubKeywayWidth.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            // Written after the switch, so an unknown mode adds nothing.
            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_HubKeyway_Title);

            // В зависимости от типа создания нужно менять последовательность
            if (keyJointInput.Tangential.Model.KeyCreationType == KeyCreationType.Standard)
            {
                // Standards other than DIN268 and DIN271 use the symbols width1Tangential and
                // thickness1Tangential. DIN268 and DIN271 switch to widthTangential and
                // thickness2Tangential. The values are the same in both branches.
                if (keyJointInput.Tangential.Model.StandardForTangentialKey != StandardForTangentialKey.DIN268 && keyJointInput.Tangential.Model.StandardForTangentialKey != StandardForTangentialKey.DIN271)
                {
                    hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width1Tangential, keyJointInput.Tangential.Key.KeyHeight, false, "");
                    hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness, Constants.KeyMainParameters.thickness1Tangential, widthKeyParameter, false);
                }
                else
                {
                    hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.widthTangential, keyJointInput.Tangential.Key.KeyHeight, false, "");
                    hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness, Constants.KeyMainParameters.thickness2Tangential, widthKeyParameter, false);
                }
            }
            else
            {
                // В случае выбора кастомной шпонки - в 1-ую строку вывод высоты шпонки, во 2-ую строку - толщину шпонки
                hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Width, Constants.KeyMainParameters.width1Tangential, keyJointInput.Tangential.Assembly.CustomHeight, false);
                // The custom thickness comes straight from HubKeyway.CustomHubKeywayThickness, not
                // from the tolerance mode. Here the extra empty argument sits on the thickness row
                // rather than the width row.
                hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Tangential_Assembly_KeyThickness, Constants.KeyMainParameters.thickness1Tangential, keyJointInput.Tangential.HubKeyway.CustomHubKeywayThickness, false, "");
            }

            // A facet row is always added, with HubKeywayEdgeRemovalValue.
            hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Facet, Constants.KeyMainParameters.facet, keyJointInput.Tangential.HubKeyway.HubKeywayEdgeRemovalValue, false);

            builder.AddTable(hubKeywayTable);
        }

        /// <summary>
        /// Writes the cylindrical section. The key table is always added, with no IsKeyToBeCreated
        /// check. The key-count row and both keyway tables depend only on CreateOnlyKey, and
        /// KeywaysToCreate is not consulted. With CreateOnlyKey true, the output is the common
        /// table without a count row, plus the key table.
        /// </summary>
        private void FillReportForCylindricalKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Заголовок
            builder.AddSubtitle(Properties.Resources.IDS_Commands_KeyJoint);

            // В первой таблице основная информация
            TwoColumnTable commonParamsTable = new TwoColumnTable(""); // Заголовок пустой, названия колонок не выводятся

            // Тип соединения - постоянная верхняя строка после заголовка
            commonParamsTable.AddRow
                (
                 Properties.Resources.IDS_KeyJoint_Model_KeyType,
                 KeyJointNames.GetDescription(keyJointInput.CommonParameters.KeyType)
                );

            // При создании посадочного размера пишем этот тип (значения в таблице 2)
            if (keyJointInput.Cylindrical.Model.KeyCreationType == KeyCreationType.Standard)
            {
                commonParamsTable.AddRow
                    (
                    Properties.Resources.IDS_KeyJoint_Parallel_Model_Standard,
                    KeyJointNames.GetDescription(keyJointInput.Cylindrical.Model.Standard)
                    );
            }

            commonParamsTable.AddRow
                (
                    Properties.Resources.IDS_KeyJoint_Tolerance_GeometryCalculation,
                    KeyJointNames.GetDescription(keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
                );

            if (!keyJointInput.Cylindrical.Model.CreateOnlyKey) // Не выводится при создании только шпонки
            {
                // The (int) cast prints NumberOfKeys as a whole number.
                commonParamsTable.AddRow
                    (
                        Properties.Resources.IDS_KeyJoint_Cylindrical_Assembly_NumberOfKeys, // "Количество шпоночные узлов"
                        (int)keyJointInput.Cylindrical.Assembly.NumberOfKeys
                    );
            }

            // The common table is added before the key table and any keyway tables.
            builder.AddTable(commonParamsTable);


            // В таблицу 2 всегда
            AddCylindricalKeyInfoReport(builder, keyJointInput);

            // В таблицу 3 - если только создается не только шпонка
            if (!keyJointInput.Cylindrical.Model.CreateOnlyKey) // Не выводится при создании только шпонки
            {
                // The shaft and hub tables are gated by the same flag, so they appear together or
                // not at all, shaft first.
                AddCylindricalShaftKeywayInfoReport(builder, keyJointInput);
            }

            // В таблицу 4 - если только создается не только шпонка
            if (!keyJointInput.Cylindrical.Model.CreateOnlyKey) // Не выводится при создании только шпонки
            {
                // Added after the shaft keyway table, so the hub table ends the cylindrical
                // section.
                AddCylindricalHubKeywayInfoReport(builder, keyJointInput);
            }
        }

        /// <summary>
        /// Adds the cylindrical key table: an optional version row, then diameter and length chosen
        /// by the tolerance mode. This key type has no edge row.
        /// </summary>
        private void AddCylindricalKeyInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Исполнение шпонки по выбранному стандарту
            string GetKeyForm()
            {
                switch (keyJointInput.Cylindrical.Model.Standard)
                {
                    case StandardForCylindricalKey.GOST3128:
                        {
                            return KeyJointNames.GetDescription(keyJointInput.Cylindrical.Key.GOST3128Vesion);
                        }
                    case StandardForCylindricalKey.GOST12207:
                        {
                            return KeyJointNames.GetDescription(keyJointInput.Cylindrical.Key.GOST12207Vesion);
                        }
                    default:
                        // An unlisted standard throws, but only in Standard creation, because
                        // GetKeyForm is called only in that case.
                        throw new ArgumentOutOfRangeException("Standard", keyJointInput.Cylindrical.Model.Standard, null);
                }
            }

            // Далее все значения - высота шпонки, ширина, длина берется из нужной строки таблицы 1

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable keyTable = new CoefficientsTable("", false);
            // The values come from Cylindrical.Tolerances, while the mode comes from
            // ParallelKey.Tolerances.
            CylindricalKeyParameterTolerance keyParameters = keyJointInput.Cylindrical.Tolerances.Parameters;

            DoubleUnitParameter keyDiameter = new DoubleUnitParameter();
            DoubleUnitParameter keyLength = new DoubleUnitParameter();

            // Все в зависимости от типа, кроме радиуса и фаски
            switch (geometryCalculationWithTolerances)
            {
                // With ByNominal, both diameter and length show their NominalValue; the other
                // modes move both together to lower, mean or upper values.
                case GeometryCalculationWithTolerances.ByNominal: // Под дефолтные значения
                    {
                        keyDiameter = keyParameters.KeyDiameter.NominalValue;
                        keyLength = keyParameters.KeyLength.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyDiameter = keyParameters.KeyDiameter.LowerLimitValue;
                        keyLength = keyParameters.KeyLength.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyDiameter = keyParameters.KeyDiameter.MeanValue;
                        keyLength = keyParameters.KeyLength.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyDiameter = keyParameters.KeyDiameter.UpperLimitValue;
                        keyLength = keyParameters.KeyLength.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_Key_Title);

            // Custom creation skips the version row and so never calls GetKeyForm; the table then
            // starts with the diameter row.
            if (keyJointInput.Cylindrical.Model.KeyCreationType == KeyCreationType.Standard) // Выводится только при создании шпонки по стандарту
            {
                keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Key_Version, "", GetKeyForm());
            }
            // The diameter row reuses the Woodruff diameter label and the shared diameter symbol.
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Woodruff_Assembly_Diameter, Constants.KeyMainParameters.diameter, keyDiameter, false);
            keyTable.AddRow(Properties.Resources.IDS_KeyJoint_Parallel_Assembly_Length, Constants.KeyMainParameters.length, keyLength, false);
            builder.AddTable(keyTable);
        }

        /// <summary>
        /// Adds the cylindrical shaft keyway table with a single diameter row from
        /// ShaftHubKeywayDiameter. The hub keyway table reads the same parameter, so for a given
        /// mode both tables show the same diameter; with ByUpperLimit, for example, each gets the
        /// same upper limit.
        /// </summary>
        private void AddCylindricalShaftKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина, длина берется из нужной строки таблицы 3

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable shaftKeywayTable = new CoefficientsTable("", false);
            CylindricalKeyParameterTolerance keyParameters = keyJointInput.Cylindrical.Tolerances.Parameters;

            DoubleUnitParameter keyDiameter = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        keyDiameter = keyParameters.ShaftHubKeywayDiameter.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyDiameter = keyParameters.ShaftHubKeywayDiameter.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyDiameter = keyParameters.ShaftHubKeywayDiameter.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyDiameter = keyParameters.ShaftHubKeywayDiameter.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            // Written after the switch, so an unknown mode adds nothing from this method.
            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_ShaftKeyway_Title);

            shaftKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Woodruff_Assembly_Diameter, Constants.KeyMainParameters.diameter, keyDiameter, false);
            builder.AddTable(shaftKeywayTable);
        }

        /// <summary>
        /// Adds the cylindrical hub keyway table. It repeats the shaft keyway computation on
        /// ShaftHubKeywayDiameter and differs only in its subsubtitle.
        /// </summary>
        private void AddCylindricalHubKeywayInfoReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Далее все значения - высота паза, ширина берется из нужной строки таблицы 4

            // Чтобы получить к параметрам высоту-ширину-длину
            GeometryCalculationWithTolerances geometryCalculationWithTolerances = keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances;
            CoefficientsTable hubKeywayTable = new CoefficientsTable("", false);
            CylindricalKeyParameterTolerance keyParameters = keyJointInput.Cylindrical.Tolerances.Parameters;

            DoubleUnitParameter keyDiameter = new DoubleUnitParameter();

            switch (geometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    {
                        keyDiameter = keyParameters.ShaftHubKeywayDiameter.NominalValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    {
                        keyDiameter = keyParameters.ShaftHubKeywayDiameter.LowerLimitValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    {
                        keyDiameter = keyParameters.ShaftHubKeywayDiameter.MeanValue;
                        break;
                    }
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    {
                        keyDiameter = keyParameters.ShaftHubKeywayDiameter.UpperLimitValue;
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("geometryCalculationWithTolerances", geometryCalculationWithTolerances, null);
                    }
            }

            builder.AddSubSubTitle(Properties.Resources.IDS_KeyJoint_HubKeyway_Title);
            // The only row of this table: the mode-selected diameter, under the shared diameter
            // label and symbol.
            hubKeywayTable.AddRow(Properties.Resources.IDS_KeyJoint_Woodruff_Assembly_Diameter, Constants.KeyMainParameters.diameter, keyDiameter, false);
            builder.AddTable(hubKeywayTable);
        }
    }
}
