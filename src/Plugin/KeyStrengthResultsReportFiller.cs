/*
 * Builds the strength-calculation section of a key joint report. FillReport first recomputes the
 * key model data from the input: standard keys are updated from a table row, custom keys have
 * their dimensions computed. It then refreshes the input's standard items, reruns the strength
 * calculation and writes the operating-parameters table. Finally it dispatches on key type and
 * then on that type's calculation method to a helper, which writes an input table and a results
 * table for the selected calculation target. The private helpers only read values that are current
 * after FillReport's recomputation, so they depend on being reached through it. Unknown key types,
 * methods or targets throw ArgumentOutOfRangeException, sometimes after earlier subtitles and
 * tables are already on the builder.
 */
using System;
using System.Collections.Generic;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Implements IKeyJointReportFiller and declares no fields, so each call works only from its
    /// arguments and one instance can fill several reports one after another without carrying
    /// anything over between them.
    /// </summary>
    class KeyStrengthResultsReportFiller : IKeyJointReportFiller
    {
        /// <summary>
        /// The 'as' cast combined with '== true' makes a chapter of another type, or a null
        /// chapter, return false instead of throwing.
        /// </summary>
        public bool CanFill(ReportChapterBase chapters)
        {
            return (chapters as KeyJointReportChapter)?.StrengthCalculation.IsChecked == true;
        }

        /// <summary>
        /// Runs its steps in a fixed order: compute model data, adjust it by creation type, refresh
        /// the input's standard items from it, recalculate strength, write the operating table,
        /// then write the type-specific section. Each step uses the modelData or keyJointInput
        /// handed on from the steps before it.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // Model data is rebuilt from the input on every report, so the tables below always
            // reflect the current input rather than an earlier calculation.
            var modelData = KeyModelDataCalculation.CalculationKeyTypeModelData(keyJointInput);
            // Standard keys take their dimensions from a table row. Custom keys have no row, so
            // they pass default(TXTTableData) and their dimensions are computed separately.
            if (modelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                // The row returned here is used only by the update on the next line. It comes from
                // both the freshly computed modelData and the input.
                var tableRow = KeyModelDataCalculation.GetTableData(modelData, keyJointInput);
                KeyModelDataCalculation.UpdateKeyTypeModelData(modelData, tableRow, keyJointInput);
            }
            else
            {
                // The same update call serves both branches, so whatever it does apart from
                // applying the table row also runs for custom keys.
                KeyModelDataCalculation.UpdateKeyTypeModelData(
                    modelData,
                    default(TXTTableData),
                    keyJointInput);
                // This runs after UpdateKeyTypeModelData, so the custom dimensions are computed on
                // top of the base update.
                KeyModelDataCalculation.CalculateCustomTypeModelData(modelData, keyJointInput);
            }

            // This must run before RecalculateStrength. The strength results read the standard
            // items, and every row written below reads either modelData.StressCalculationModelData
            // or input.Strength, which RecalculateStrength fills.
            keyJointInput.UpdateStandardItems(modelData);
            // Note the argument order, input first and model data second, which is the reverse of
            // the calls above. After this call, the filler's own code only reads modelData and
            // keyJointInput.
            KeyModelDataCalculation.RecalculateStrength(keyJointInput, modelData);

            // The operating-parameters table always comes first, ahead of the method-specific
            // strength section.
            AddOperatingParameters(builder, keyJointInput);

            // The key type comes from CommonParameters, not from Strength. AddOperatingParameters
            // reads the same property again instead of receiving it as an argument.
            var keyType = keyJointInput.CommonParameters.KeyType;
            // Every branch gets the same three arguments. Each per-type method then reads its own
            // method property from Strength, because parallel, Woodruff, taper, tangential and
            // cylindrical keys each keep a separate method enum.
            switch (keyType)
            {
                case KeyType.Parallel:
                    FillReportForParallelKeyJoint(builder, keyJointInput, modelData);
                    break;
                case KeyType.Woodruff:
                    FillReportForWoodruffKeyJoint(builder, keyJointInput, modelData);
                    break;
                case KeyType.Taper:
                    FillReportForTaperKeyJoint(builder, keyJointInput, modelData);
                    break;
                case KeyType.Tangential:
                    FillReportForTangentialKeyJoint(builder, keyJointInput, modelData);
                    break;
                case KeyType.Cylindrical:
                    FillReportForCylindricalKeyJoint(builder, keyJointInput, modelData);
                    break;
                default:
                    // A key type with no branch here aborts the whole report instead of producing
                    // an incomplete section.
                    throw new ArgumentOutOfRangeException(nameof(keyType), keyType, null);
            }
        }

        /// <summary>
        /// The same resource string is used as the subtitle that opens each method's strength
        /// section, so the chapter title and that subtitle read the same.
        /// </summary>
        public string GetTitle()
        {
            return Resources.IDS_KeyJoint_Strength_Title;
        }

        /// <summary>
        /// This filler needs no calculation options, so the options are left unchanged.
        /// </summary>
        public void PrepareOptions(ref KeyJointCalculationOptions options)
        {
        }

        /// <summary>
        /// Writes the load and material rows shared by every key type and method.
        /// </summary>
        private void AddOperatingParameters(ReportTemplateBuilder builder, KeyJointInput keyJointInput)
        {
            // The subtitle goes on the builder before the table, and the table is added only after
            // all its rows are collected, so the subtitle always sits directly above it.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Operating_Title);

            // Read again here instead of being passed from FillReport. Both reads take the same
            // CommonParameters.KeyType property.
            var keyType = keyJointInput.CommonParameters.KeyType;
            // The parallel-key method is read for every key type, but it only matters together
            // with the Parallel check below.
            var method = keyJointInput.Strength.CalculationMethodForParallelKey;

            // Rows are collected in this table object, and the builder sees them only when
            // AddTable is called at the end. The row order written here is the display order.
            var coefTable = new CoefficientsTable();
            // These three numeric rows use the AddRow overload without a unit argument. Result
            // rows further down pass a unit short name or an empty string explicitly.
            coefTable.AddRow(Resources.IDS_Power, Constants.KeyMainParameters.power,
                             keyJointInput.OperatingCharacteristics.Power, false);
            coefTable.AddRow(Resources.IDS_RevolutionsNumber, Constants.KeyMainParameters.rotationSpeed,
                             keyJointInput.OperatingCharacteristics.RotationSpeed, false);
            coefTable.AddRow(Resources.IDS_Torque, Constants.KeyMainParameters.torque,
                             keyJointInput.OperatingCharacteristics.Torque, false);
            // The key material row has an empty symbol and shows the material's Name as text. It
            // is written for every key type and method.
            coefTable.AddRow(Resources.IDS_KeyJoint_Operating_KeyJointMaterial, "",
                             keyJointInput.OperatingCharacteristics.KeyMaterial.Name);
            // Shaft and hub materials are listed only for a parallel key calculated by DIN 6892
            // method B. That is the only method here whose inputs include separate shaft and hub
            // stress limits.
            if (keyType == KeyType.Parallel &&
                method == CalculationMethodForParallelKey.DIN6892B)
            {
                // Shaft material name, shown only inside the parallel DIN 6892 method B condition.
                coefTable.AddRow(Resources.IDS_KeyJoint_Operating_ShaftMaterial, "",
                                 keyJointInput.OperatingCharacteristics.ShaftMaterial.Name);
                // Hub material name, added right after the shaft row so that both appear together
                // under the key material.
                coefTable.AddRow(Resources.IDS_KeyJoint_Operating_HubMaterial, "",
                                 keyJointInput.OperatingCharacteristics.HubMaterial.Name);
            }
            // Example: a parallel key using DIN6892B gives this table 6 rows (power, speed, torque
            // and the key, shaft and hub materials). Any other key type or method gives 4.
            builder.AddTable(coefTable);

        }


        /// <summary>
        /// Each parallel-key method writes its own title, inputs and results. An unknown method
        /// throws.
        /// </summary>
        private void FillReportForParallelKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput, KeyTypeModelData modelData)
        {
            // Only the parallel-key method property is consulted here. The taper, Woodruff and
            // other method properties are ignored for parallel keys.
            var method = keyJointInput.Strength.CalculationMethodForParallelKey;
            // Six methods have their own case. Niemann5 forwards to the Niemann4 writer, but the
            // method row in the output still reads CalculationMethodForParallelKey, so it names
            // Niemann5.
            switch (method)
            {
                case CalculationMethodForParallelKey.Anuriev:
                    AddStrengthCalculationInputDataForParallelKeyForAnuriev(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForParallelKey.Acherkan:
                    AddStrengthCalculationInputDataForParallelKeyForAcherkan(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForParallelKey.DIN6892B:
                    AddStrengthCalculationInputDataForParallelKeyForDIN6892B(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForParallelKey.DIN6892C:
                    AddStrengthCalculationInputDataForParallelKeyForDIN6892C(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForParallelKey.Niemann4:
                    AddStrengthCalculationInputDataForParallelKeyForNiemann4(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForParallelKey.Niemann5:
                    AddStrengthCalculationInputDataForParallelKeyForNiemann5(builder, keyJointInput, modelData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(method), method, null);
            }
        }

        #region Parallel
        #region Anuriev

        /// <summary>
        /// Writes the target, method and single safety factor, then the results for the chosen
        /// target. Only the rows for that target are added.
        /// </summary>
        private void AddStrengthCalculationInputDataForParallelKeyForAnuriev(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // The target is read once for the switch below. The target row in the input table
            // reads the same property again through GetDescription.
            var target = input.Strength.CalculationTarget;

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            // This input table has exactly three rows: the target description, the method
            // description and the single safety factor with its symbol and an empty unit.
            var coefTable1 = new CoefficientsTable();
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(input.Strength.CalculationTarget));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForParallelKey));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.safetyFactor,
                              input.Strength.SafetyFactor, false, "");
            builder.AddTable(coefTable1);

            // The results table starts empty and is added to the builder inside each case. An
            // unknown target therefore throws without adding it, although the results subtitle on
            // the next line is already written.
            var coefTable3 = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // Row counts by target: MaximumTorque 1, MaximumStress 4, KeyLength 1. Every value is
            // read from modelData.StressCalculationModelData.
            switch (target)
            {
                // When torque is the target, only the resulting maximum torque is reported and no
                // stresses are shown.
                case CalculationTarget.MaximumTorque:
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;

                // The stress target reports both normal and shear stress, each followed by its
                // safety factor.
                case CalculationTarget.MaximumStress:
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    // The normal safety factor is paired with the normal stress above it, read
                    // from CalculatedNormalStress_cNS, and given an empty unit because it is a
                    // ratio.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    // The shear stress row, in megapascals like the normal stress row, reads
                    // MaximumShearStress_mSS.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_ShearStress, Constants.KeyMainParameters.calculatedShearStress,
                                      modelData.StressCalculationModelData.MaximumShearStress_mSS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    // The shear safety factor reads CalculatedShearStress_cSS and has an empty
                    // unit, matching the normal safety factor row.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_ShearSafetyFactor,
                                      Constants.KeyMainParameters.calculatedShearSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedShearStress_cSS, false, "");
                    builder.AddTable(coefTable3);
                    break;
                // When key length is the target, only the minimum active length is reported, in
                // millimetres.
                case CalculationTarget.KeyLength:
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength,
                                      Constants.KeyMainParameters.minAllowableKeyLength,
                                      modelData.StressCalculationModelData.MinAllowableKeyLength_minAKL, false, StandardUnits.Length.Millimeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }

        #endregion

        #region Acherkan

        /// <summary>
        /// Produces the same layout as the Anuriev method. The method row shows which method was
        /// selected.
        /// </summary>
        private void AddStrengthCalculationInputDataForParallelKeyForAcherkan(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // This body matches the Anuriev writer line for line. A layout change made to one
            // needs the same change in the other to keep the two reports alike.
            var target = input.Strength.CalculationTarget;
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            // Same three input rows as the Anuriev writer. The method row shows Acherkan because
            // it describes CalculationMethodForParallelKey.
            var coefTable1 = new CoefficientsTable();
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(input.Strength.CalculationTarget));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForParallelKey));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.safetyFactor,
                              input.Strength.SafetyFactor, false, "");
            builder.AddTable(coefTable1);

            var coefTable3 = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // Same outcome per target as Anuriev: 1 torque row, 4 stress rows or 1 length row,
            // taken from StressCalculationModelData.
            switch (target)
            {
                case CalculationTarget.MaximumTorque:
                    // Maximum torque, in newton metres, from MaximumNormalTorque_mNT.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;

                case CalculationTarget.MaximumStress:
                    // The stress target reports normal stress first, then its safety factor, then
                    // shear stress and its safety factor.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_ShearStress, Constants.KeyMainParameters.calculatedShearStress,
                                      modelData.StressCalculationModelData.MaximumShearStress_mSS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_ShearSafetyFactor,
                                      Constants.KeyMainParameters.calculatedShearSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedShearStress_cSS, false, "");
                    builder.AddTable(coefTable3);
                    break;
                case CalculationTarget.KeyLength:
                    // Minimum active key length, in millimetres, from
                    // MinAllowableKeyLength_minAKL.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength,
                                      Constants.KeyMainParameters.minAllowableKeyLength,
                                      modelData.StressCalculationModelData.MinAllowableKeyLength_minAKL, false, StandardUnits.Length.Millimeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }

        #endregion

        #region DIN 6892 Метод Б

        /// <summary>
        /// DIN 6892 method B has a detailed input table and separate key, shaft and hub results, so
        /// its tables are built by helper methods.
        /// </summary>
        private void AddStrengthCalculationInputDataForParallelKeyForDIN6892B(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // The target is read once and passed to the input table builder, which uses it to
            // leave out the rows for the quantity being solved for.
            var target = input.Strength.CalculationTarget;
            // Only this subtitle is written here. The results subtitle is written by each
            // target-specific helper.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            // All input rows come from input.Strength, and for every target the input table is on
            // the builder before any result row.
            AddTableForDIN6892BInput(builder, input, modelData, target);

            // Results by target: torque gives 2 rows plus a footnote chapter, stress gives 6 rows
            // and key length gives 2 rows. An unknown target throws after the input table is
            // already written.
            switch (target)
            {
                case CalculationTarget.MaximumTorque:
                    AddTableForDIN6892BTorqueTargetResult(builder, input, modelData);
                    break;

                case CalculationTarget.MaximumStress:
                    AddTableForDIN6892BStressTargetResult(builder, input, modelData);
                    break;

                case CalculationTarget.KeyLength:
                    AddTableForDIN6892BKeyLengthTargetResult(builder, input, modelData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }


        /// <summary>
        /// Lists every input used by method B. Rows for the quantity being solved for are left out,
        /// because in that case they are outputs rather than inputs.
        /// </summary>
        private void AddTableForDIN6892BInput(ReportTemplateBuilder builder,
                                              KeyJointInput input,
                                              KeyTypeModelData modelData,
                                              CalculationTarget target)
        {
            // Example row count for a stress target with one safety factor and a load without
            // reversal: 28 rows. Separate safety factors add 2, a WithReverse load adds 2, a
            // KeyLength target removes 2 and a MaximumTorque target removes 1.
            var coefTable = new CoefficientsTable();
            // Target and method rows come first, as in every other input table in this class.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(input.Strength.CalculationTarget));
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForParallelKey));
            // With a single safety factor, one row is written under the key symbol. Otherwise the
            // key, shaft and hub factors each get their own row.
            if (input.Strength.UseOneSafetyFactor)
            {
                // In single-factor mode the shared SafetyFactor value appears under the key
                // symbol. KeySafetyFactor, ShaftSafetyFactor and HubSafetyFactor are not shown in
                // this mode.
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.keySafetyFactorDIN6892B,
                input.Strength.SafetyFactor, false, "");
            }
            else
            {
                // Three separate rows, each with its own symbol and an empty unit, in the order
                // key, shaft, hub.
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_KeySafetyFactor, Constants.KeyMainParameters.keySafetyFactorDIN6892B,
                input.Strength.KeySafetyFactor, false, "");
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ShaftSafetyFactor, Constants.KeyMainParameters.shaftSafetyFactorDIN6892B,
                input.Strength.ShaftSafetyFactor, false, "");
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubSafetyFactor, Constants.KeyMainParameters.hubSafetyFactorDIN6892B,
                input.Strength.HubSafetyFactor, false, "");
            }
            // The key limit is always labelled as a yield point. Unlike the shaft and hub rows
            // below, its label does not depend on plasticity type.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_KeyMaterialYieldPoint,
                             Constants.KeyMainParameters.keyMaterialYieldPoint,
                             input.Strength.KeyMaterialStressLimit, false);

            // The same stress-limit value is labelled as the yield point for plastic shaft
            // material and as the tensile strength for any other plasticity type.
            switch (input.Strength.ShaftMaterialPlasticityType)
            {
                // Only Plastic has its own case. Every other enum value goes to default, so this
                // switch never throws, unlike the target switches.
                case MaterialPlasticityType.Plastic:
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ShaftMaterialYieldPoint,
                                     Constants.KeyMainParameters.shaftMaterialYieldPoint,
                                     input.Strength.ShaftMaterialStressLimit, false);
                    break;
                default:
                    // Same value and a different label and symbol: ShaftMaterialStressLimit shown
                    // as tensile strength.
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ShaftMaterialTensileStrength,
                                     Constants.KeyMainParameters.shaftMaterialTensileStrength,
                                     input.Strength.ShaftMaterialStressLimit, false);
                    break;
            }

            // The hub uses the same rule as the shaft: yield point for plastic material, tensile
            // strength otherwise.
            switch (input.Strength.HubMaterialPlasticityType)
            {
                // The hub's plasticity type is read separately from the shaft's, so the shaft and
                // the hub can get different labels in the same report.
                case MaterialPlasticityType.Plastic:
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubMaterialYieldPoint,
                                     Constants.KeyMainParameters.hubMaterialYieldPoint,
                                     input.Strength.HubMaterialStressLimit, false);
                    break;
                default:
                    // HubMaterialStressLimit shown as tensile strength for every plasticity type
                    // other than Plastic.
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubMaterialTensileStrength,
                                     Constants.KeyMainParameters.hubMaterialTensileStrength,
                                     input.Strength.HubMaterialStressLimit, false);
                    break;
            }

            // Active key lengths are shown as inputs unless the key length is the target, in which
            // case they appear among the results.
            if (target != CalculationTarget.KeyLength)
            {
                // The shaft and hub active lengths are both inputs and are shown together. Neither
                // appears for a KeyLength target.
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnShaft,
                                 Constants.KeyMainParameters.activeKeyLengthOnShaft,
                                 input.Strength.ActiveKeyLengthOnShaft, false);
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ActiveKeyLengthOnHub,
                                 Constants.KeyMainParameters.activeKeyLengthOnHub,
                                 input.Strength.ActiveKeyLengthOnHub, false);
            }

            // Maximum torque is shown as an input only when it is not the quantity being
            // calculated.
            if (target != CalculationTarget.MaximumTorque)
            {
                // Maximum torque uses the method B symbol maximumTorque. The Niemann tables use
                // maximumTorqueNiemann for the same value.
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_MaximumTorque,
                                 Constants.KeyMainParameters.maximumTorque,
                                 input.Strength.MaximumTorque, false);
            }
            // Friction torque is listed for every target. The torque-target footnote quotes the
            // same FrictionTorque value.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_FrictionTorque,
                             Constants.KeyMainParameters.frictionTorque,
                             input.Strength.FrictionTorque, false);

            // The driving and driven machine load types are written as descriptions, followed by
            // the dynamic factor KA.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DrivingLoadType, "",
                             KeyJointNames.GetDescription(input.Strength.TypeOfLoadOfDrivingMachine));

            // Driven machine load type, shown just before the KA factor row.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DrivenLoadType, "",
                             KeyJointNames.GetDescription(input.Strength.TypeOfLoadOfDrivenMachine));

            // The cast lets the dynamic factor go through the same AddRow overload as the other
            // numeric parameters, with an empty unit.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DynamicFactor_KA, "",
                 (DoubleParameter)input.Strength.DynamicFactor_KA, false, "");

            // The load type row comes right before the optional reverse rows, so when they are
            // present they follow directly after it.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_TypeOfLoad, "",
                             KeyJointNames.GetDescription(input.Strength.TypeOfLoad));

            // Reverse torque and reverse frequency only apply to loads with reversal, so they are
            // left out otherwise.
            if (input.Strength.TypeOfLoad == TypeOfLoad.WithReverse)
            {
                // Maximum reverse torque has its own symbol. The frequency row after it has
                // neither a symbol nor a unit.
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_MaximumReverseTorque,
                                 Constants.KeyMainParameters.reverseTorque, input.Strength.MaximumReverseTorque, false);
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_FrequencyOfReverses, "",
                                 input.Strength.FrequencyOfReverses, false, "");
            }

            // Frequency of torque peaks appears for every load type, with an empty symbol and an
            // empty unit.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_FrequencyOfTorquePeaks, "",
                             input.Strength.FrequencyOfTorquePeaks, false, "");

            // From here to c1, the geometry rows (facets S1 and S2, hub diameters D2 and D1, load
            // distance a0, hub lengths c, c0 and c1) are listed for every target.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ShaftKeywayEdgeFacet_S1,
                             Constants.KeyMainParameters.shaftKeywayEdgeFacet,
                             input.Strength.ShaftKeywayEdgeFacet_S1, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubKeywayEdgeFacet_S2,
                             Constants.KeyMainParameters.hubKeywayEdgeFacet,
                             input.Strength.HubKeywayEdgeFacet_S2, false);
            // The big hub diameter D2 comes before the small diameter D1.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubBigDiameter_D2,
                             Constants.KeyMainParameters.hubBigDiameter,
                             input.Strength.HubBigDiameter_D2, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubSmallDiameter_D1,
                             Constants.KeyMainParameters.hubSmallDiameter,
                             input.Strength.HubSmallDiameter_D1, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0,
                             Constants.KeyMainParameters.distanceToForceLoadPoint,
                             input.Strength.DistanceToForceLoadPoint_a0, false);
            // Active hub length c comes before the two hub lengths c0 and c1.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ActiveHubLength_c,
                             Constants.KeyMainParameters.activeHubLength,
                             input.Strength.ActiveHubLength_c, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubLength_c0,
                             Constants.KeyMainParameters.hubLength_c0,
                             input.Strength.HubLength_c0, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubLength_c1,
                             Constants.KeyMainParameters.hubLength_c1,
                             input.Strength.HubLength_c1, false);
            // The table ends with the material types and then the two plasticity types. The
            // plasticity types also chose the stress-limit labels earlier in this table.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_KeyMaterialType, "",
                             KeyJointNames.GetDescription(input.Strength.KeyMaterialType));
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ShaftMaterialType, "",
                             KeyJointNames.GetDescription(input.Strength.ShaftMaterialType));
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubMaterialType, "",
                             KeyJointNames.GetDescription(input.Strength.HubMaterialType));
            // The shaft plasticity description shown here is the same value that chose the
            // yield-point or tensile-strength label above.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeShaft, "",
                             KeyJointNames.GetDescription(input.Strength.ShaftMaterialPlasticityType));
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_MaterialPlasticityTypeHub, "",
                             KeyJointNames.GetDescription(input.Strength.HubMaterialPlasticityType));

            // The whole input list is added as a single table after all conditional rows are
            // decided.
            builder.AddTable(coefTable);
        }

        /// <summary>
        /// This is the Niemann input table, shared by both Niemann variants for parallel keys. It
        /// is a shorter list than method B: one safety factor, no shaft or hub material data, and
        /// no c1 hub length.
        /// </summary>
        private void AddTableForNiemannInput(ReportTemplateBuilder builder,
                                             KeyJointInput input,
                                             KeyTypeModelData modelData, CalculationTarget target)
        {
            // Row count: 15 rows, or 14 when MaximumTorque is the target. There are no shaft or
            // hub stress limits, active lengths, friction torque, reverse rows, facets or material
            // plasticity rows.
            var coefTable = new CoefficientsTable();
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(input.Strength.CalculationTarget));
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForParallelKey));

            // The safety factor row uses the same symbol as method B's key safety factor, although
            // here it shows the single SafetyFactor value.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.keySafetyFactorDIN6892B,
                             input.Strength.SafetyFactor, false, "");

            // The key limit uses the Niemann-specific yield symbol but the same label as method B.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_KeyMaterialYieldPoint,
                             Constants.KeyMainParameters.keyMaterialYieldPointNiemann,
                             input.Strength.KeyMaterialStressLimit, false);


            // Maximum torque is left out of the inputs when it is the target.
            if (target != CalculationTarget.MaximumTorque)
            {
                // The Niemann torque symbol is used here, while the value is the same
                // MaximumTorque property that method B shows.
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_MaximumTorque,
                                 Constants.KeyMainParameters.maximumTorqueNiemann,
                                 input.Strength.MaximumTorque, false);
            }

            // The load type rows and KA match method B, but with no load-type or reverse rows
            // after them.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DrivingLoadType, "",
                             KeyJointNames.GetDescription(input.Strength.TypeOfLoadOfDrivingMachine));

            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DrivenLoadType, "",
                             KeyJointNames.GetDescription(input.Strength.TypeOfLoadOfDrivenMachine));

            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DynamicFactor_KA, "",
                 (DoubleParameter)input.Strength.DynamicFactor_KA, false, "");

            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_FrequencyOfTorquePeaks, "",
                             input.Strength.FrequencyOfTorquePeaks, false, "");

            // The geometry rows run from D2 to c0. Unlike method B, there are no S1 or S2 facets
            // and no c1 length.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubBigDiameter_D2,
                             Constants.KeyMainParameters.hubBigDiameter,
                             input.Strength.HubBigDiameter_D2, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubSmallDiameter_D1,
                             Constants.KeyMainParameters.hubSmallDiameter,
                             input.Strength.HubSmallDiameter_D1, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0,
                             Constants.KeyMainParameters.distanceToForceLoadPoint,
                             input.Strength.DistanceToForceLoadPoint_a0, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ActiveHubLength_c,
                             Constants.KeyMainParameters.activeHubLength,
                             input.Strength.ActiveHubLength_c, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubLength_c0,
                             Constants.KeyMainParameters.hubLength_c0,
                             input.Strength.HubLength_c0, false);
            
            // Key material type is the last row. Shaft and hub material types are not listed for
            // Niemann.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_KeyMaterialType, "",
                             KeyJointNames.GetDescription(input.Strength.KeyMaterialType));
            // The input table is added in one call, before the caller writes the results subtitle.
            builder.AddTable(coefTable);
        }

        /// <summary>
        /// Both torques are rounded to the general precision. The "*" on their labels refers to the
        /// note added below.
        /// </summary>
        private void AddTableForDIN6892BTorqueTargetResult(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // Each DIN6892B result helper writes its own results subtitle, so the caller adds only
            // the section title.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);

            // Both torque values are read from input.Strength, not from
            // StressCalculationModelData.
            var coefTable = new CoefficientsTable();
            // The asterisk is appended to the localized label text itself, so the marker shows on
            // both torque rows.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NomTorque + "*",
                             Constants.KeyMainParameters.nominalTorque,
                             Utils.RoundByGeneralPrecision(input.Strength.CalculatedNominalTorque), false, StandardUnits.Torque.NewtonMeter.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque + "*",
                             Constants.KeyMainParameters.maximumNormalTorque,
                             Utils.RoundByGeneralPrecision(input.Strength.CalculatedMaximalTorque), false, StandardUnits.Torque.NewtonMeter.ShortName);
            // The table is added before the note chapter, which puts the asterisked footnote after
            // both torque rows.
            builder.AddTable(coefTable);

            // The note quotes the friction torque with 3 decimal places followed by its unit in
            // N·m.
            builder.AddChapter(new List<SimpleTextRow>()
            {
                new SimpleTextRow(Resources.IDS_KeyJoint_Report_Strength_Torque_Note,
                                input.Strength.FrictionTorque.Value.ToString(3) + " " + StandardUnits.Torque.NewtonMeter.ShortName)
            });
        }

        /// <summary>
        /// Method B reports stress and safety factor separately for the key, the shaft and the hub.
        /// </summary>
        private void AddTableForDIN6892BStressTargetResult(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // Example output for a stress target: 6 rows, with stress in megapascals and a
            // unitless safety factor for the key, then the shaft, then the hub.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);

            // All six values come from StressCalculationModelData, unlike the torque and length
            // results of method B, which read input.Strength.
            var coefTable = new CoefficientsTable();
            // The key stress symbol is shared with the Niemann stress result rows.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxKeyStress,
                             Constants.KeyMainParameters.calculatedKeyStressDIN6892B,
                             modelData.StressCalculationModelData.CalculatedKeyStress_cKS, false, StandardUnits.Pressure.Megapascal.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxKeySafetyFactor,
                             Constants.KeyMainParameters.calculatedKeySafetyFactorDIN6892B,
                             modelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS, false, "");
            // Shaft stress and shaft safety factor, each with its own method B symbol.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxShaftStress,
                             Constants.KeyMainParameters.calculatedShaftStressDIN6892B,
                             modelData.StressCalculationModelData.CalculatedShaftStress_cShS, false, StandardUnits.Pressure.Megapascal.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxShaftSafetyFactor,
                             Constants.KeyMainParameters.calculatedShaftSafetyFactorDIN6892B,
                             modelData.StressCalculationModelData.CalculatedShaftSafityFactor_cShS, false, "");
            // The hub pair closes the table, in the same stress-then-factor order as the key and
            // shaft pairs.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxHubStress,
                             Constants.KeyMainParameters.calculatedHubStressDIN6892B,
                             modelData.StressCalculationModelData.CalculatedHubStress_cHS, false, StandardUnits.Pressure.Megapascal.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxHubSafetyFactor,
                             Constants.KeyMainParameters.calculatedHubSafetyFactorDIN6892B,
                             modelData.StressCalculationModelData.CalculatedHubSafityFactor_cHS, false, "");
            builder.AddTable(coefTable);
        }

        /// <summary>
        /// For a length target, method B gives separate minimum active lengths for the shaft and
        /// the hub.
        /// </summary>
        private void AddTableForDIN6892BKeyLengthTargetResult(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // Separate shaft and hub minimum lengths appear here. The simpler methods report a
            // single MinAllowableKeyLength_minAKL.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);

            var coefTable = new CoefficientsTable();
            // Both lengths are read from input.Strength and carry millimetre units.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnShaft,
                             Constants.KeyMainParameters.minAllowableKeyLengthOnShaft,
                             input.Strength.CalculatedMinActiveKeyLengthOnShaft, false, StandardUnits.Length.Millimeter.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnHub,
                             Constants.KeyMainParameters.minAllowableKeyLengthOnHub,
                             input.Strength.CalculatedMinActiveKeyLengthOnHub, false, StandardUnits.Length.Millimeter.ShortName);
            builder.AddTable(coefTable);
        }
        #endregion

        /// <summary>
        /// DIN 6892 method C uses the simple layout: one safety factor, and normal stress only for
        /// the stress target.
        /// </summary>
        private void AddStrengthCalculationInputDataForParallelKeyForDIN6892C(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // The layout is the same as Anuriev, except that the stress target has only 2 rows
            // (normal stress and its safety factor) and no shear rows.
            var target = input.Strength.CalculationTarget;

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            // Three input rows: target, method and single safety factor.
            var coefTable1 = new CoefficientsTable();
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(input.Strength.CalculationTarget));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForParallelKey));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.safetyFactor,
                              input.Strength.SafetyFactor, false, "");
            builder.AddTable(coefTable1);

            var coefTable3 = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // Row counts by target: torque 1, stress 2, key length 1.
            switch (target)
            {
                case CalculationTarget.MaximumTorque:
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;

                case CalculationTarget.MaximumStress:
                    // Normal stress in megapascals from MaximumNormalStress_mNS, followed by its
                    // safety factor.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    builder.AddTable(coefTable3);
                    break;
                case CalculationTarget.KeyLength:
                    // Minimum active key length in millimetres from StressCalculationModelData.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength,
                                      Constants.KeyMainParameters.minAllowableKeyLength,
                                      modelData.StressCalculationModelData.MinAllowableKeyLength_minAKL, false, StandardUnits.Length.Millimeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }
        /// <summary>
        /// Input rows come from AddTableForNiemannInput. The result tables depend on the target,
        /// and an unknown target throws.
        /// </summary>
        private void AddStrengthCalculationInputDataForParallelKeyForNiemann4(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // The parallel-key CalculationTarget drives both the input table and the result
            // dispatch.
            var target = input.Strength.CalculationTarget;

            // The section title is written here. Each result helper adds its own results subtitle.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            // The shared Niemann input table omits the maximum torque row when torque is the
            // target.
            AddTableForNiemannInput(builder, input, modelData, target);

            // Result helpers by target: torque rows from input.Strength, key stress rows from
            // StressCalculationModelData, and shaft and hub lengths from input.Strength.
            switch (target)
            {
                case CalculationTarget.MaximumTorque:
                    AddTableForNiemannTorqueTargetResult(builder, input, modelData);
                    break;

                case CalculationTarget.MaximumStress:
                    AddTableForNiemannStressTargetResult(builder, input, modelData);
                    break;

                case CalculationTarget.KeyLength:
                    AddTableForNiemannKeyLengthTargetResult(builder, input, modelData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }

        /// <summary>
        /// Niemann 5 writes exactly the same report as Niemann 4.
        /// </summary>
        private void AddStrengthCalculationInputDataForParallelKeyForNiemann5(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // Forwarding keeps the two variants identical. The method row still names Niemann5
            // because it describes the stored method value.
            AddStrengthCalculationInputDataForParallelKeyForNiemann4(builder, input, modelData);
        }

        /// <summary>
        /// These torques are written without the rounding and the footnote used by method B.
        /// </summary>
        private void AddTableForNiemannTorqueTargetResult(ReportTemplateBuilder builder,
                                                          KeyJointInput input,
                                                          KeyTypeModelData modelData)
        {
            // Subtitle first, then one table with two torque rows.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);

            var coefTable = new CoefficientsTable();
            // Nominal torque and then maximum torque, both unrounded and without the asterisk.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NomTorque,
                             Constants.KeyMainParameters.nominalTorque,
                             input.Strength.CalculatedNominalTorque, false, StandardUnits.Torque.NewtonMeter.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque,
                             Constants.KeyMainParameters.maximumNormalTorque,
                             input.Strength.CalculatedMaximalTorque, false, StandardUnits.Torque.NewtonMeter.ShortName);
            builder.AddTable(coefTable);
        }

        /// <summary>
        /// For the stress target, Niemann reports only the key stress and the key safety factor.
        /// </summary>
        private void AddTableForNiemannStressTargetResult(ReportTemplateBuilder builder,
                                                          KeyJointInput input,
                                                          KeyTypeModelData modelData)
        {
            // The stress result has only 2 rows. There are no shaft or hub rows here, unlike
            // method B.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);

            var coefTable = new CoefficientsTable();
            // Key stress and key safety factor use the same symbols as in method B.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxKeyStress,
                             Constants.KeyMainParameters.calculatedKeyStressDIN6892B,
                             modelData.StressCalculationModelData.CalculatedKeyStress_cKS, false, StandardUnits.Pressure.Megapascal.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxKeySafetyFactor,
                             Constants.KeyMainParameters.calculatedKeySafetyFactorDIN6892B,
                             modelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS, false, "");
            builder.AddTable(coefTable);
        }

        /// <summary>
        /// The length target gives the shaft and hub minimum active lengths, the same rows as
        /// method B.
        /// </summary>
        private void AddTableForNiemannKeyLengthTargetResult(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // The rows are the same as in method B's length result, with both values read from
            // input.Strength.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);

            var coefTable = new CoefficientsTable();
            // Shaft minimum active length, followed by the hub length, both in millimetres.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnShaft,
                             Constants.KeyMainParameters.minAllowableKeyLengthOnShaft,
                             input.Strength.CalculatedMinActiveKeyLengthOnShaft, false, StandardUnits.Length.Millimeter.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLengthOnHub,
                             Constants.KeyMainParameters.minAllowableKeyLengthOnHub,
                             input.Strength.CalculatedMinActiveKeyLengthOnHub, false, StandardUnits.Length.Millimeter.ShortName);
            builder.AddTable(coefTable);
        }
        #endregion

        #region Woodruff
        /// <summary>
        /// Woodruff keys read their own method and target properties, not the parallel-key ones.
        /// </summary>
        private void FillReportForWoodruffKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput, KeyTypeModelData modelData)
        {
            // Four Woodruff methods are handled. There are no DIN 6892 cases, so a DIN-style value
            // would reach the default and throw.
            var method = keyJointInput.Strength.CalculationMethodForWoodruffKey;
            // Each case passes the same three arguments. Acherkan and Niemann5 forward to Anuriev
            // and Niemann4 respectively.
            switch (method)
            {
                case CalculationMethodForWoodruffKey.Anuriev:
                    AddStrengthCalculationInputDataForWoodruffKeyForAnuriev(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForWoodruffKey.Acherkan:
                    AddStrengthCalculationInputDataForWoodruffKeyForAcherkan(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForWoodruffKey.Niemann4:
                    AddStrengthCalculationInputDataForWoodruffKeyForNiemann4(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForWoodruffKey.Niemann5:
                    AddStrengthCalculationInputDataForWoodruffKeyForNiemann5(builder, keyJointInput, modelData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(method), method, null);
            }
        }
        #region Anuriev
        /// <summary>
        /// The Woodruff target has no key-length option, so only the torque and stress results
        /// exist. Any other value throws.
        /// </summary>
        private void AddStrengthCalculationInputDataForWoodruffKeyForAnuriev(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // The target comes from the Woodruff-specific property, whose only handled values are
            // MaximumTorque and MaximumStress.
            var target = input.Strength.CalculationTargetForWoodruffKey;

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            // The input table has three rows, and its target and method rows describe the
            // Woodruff-specific properties.
            var coefTable1 = new CoefficientsTable();
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(input.Strength.CalculationTargetForWoodruffKey));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForWoodruffKey));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.safetyFactor,
                              input.Strength.SafetyFactor, false, "");
            builder.AddTable(coefTable1);
            var coefTable3 = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // Row counts by target: torque 1 and stress 4 (normal and shear, each with its safety
            // factor). Any other value throws after the results subtitle is written.
            switch (target)
            {
                case CalculationTargetForWoodruffKey.MaximumTorque:
                    // Maximum torque in newton metres from StressCalculationModelData, as for
                    // parallel keys.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;

                case CalculationTargetForWoodruffKey.MaximumStress:
                    // The stress target shows normal stress, its factor, shear stress and its
                    // factor, in that order.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_ShearStress, Constants.KeyMainParameters.calculatedShearStress,
                                      modelData.StressCalculationModelData.MaximumShearStress_mSS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_ShearSafetyFactor,
                                      Constants.KeyMainParameters.calculatedShearSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedShearStress_cSS, false, "");
                    builder.AddTable(coefTable3);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }

        #endregion
        #region Acherkan
        /// <summary>
        /// Acherkan for Woodruff keys produces the same report as Anuriev. The method row still
        /// shows Acherkan.
        /// </summary>
        private void AddStrengthCalculationInputDataForWoodruffKeyForAcherkan(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // Identical output apart from the method row's description, which comes from
            // CalculationMethodForWoodruffKey.
            AddStrengthCalculationInputDataForWoodruffKeyForAnuriev(builder, input, modelData);
        }
        #endregion
        #region Niemann

        /// <summary>
        /// Inputs come from the Woodruff variant of the Niemann table, because its target is of a
        /// different enum type.
        /// </summary>
        private void AddStrengthCalculationInputDataForWoodruffKeyForNiemann4(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // The target is read from the Woodruff-specific property and passed to the Woodruff
            // input table, whose parameter type matches it.
            var target = input.Strength.CalculationTargetForWoodruffKey;

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            // Writes the input rows before the target switch, so an unknown target throws after
            // the input table is on the builder.
            AddTableForNiemannWoodruffInput(builder, input, modelData, target);

            // Only two result helpers exist, and there is no key-length result for Woodruff keys.
            switch (target)
            {
                case CalculationTargetForWoodruffKey.MaximumTorque:
                    AddTableForNiemannTorqueTargetWoodruffResult(builder, input, modelData);
                    break;

                case CalculationTargetForWoodruffKey.MaximumStress:
                    AddTableForNiemannStressTargetWoodruffResult(builder, input, modelData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }

        /// <summary>
        /// Niemann 5 writes exactly the same report as Niemann 4.
        /// </summary>
        private void AddStrengthCalculationInputDataForWoodruffKeyForNiemann5(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // Forwarding keeps Niemann 4 and 5 identical for Woodruff keys. The method row
            // reflects the stored method.
            AddStrengthCalculationInputDataForWoodruffKeyForNiemann4(builder, input, modelData);
        }

        /// <summary>
        /// Has the same rows as AddTableForNiemannInput but uses the Woodruff target and method
        /// properties.
        /// </summary>
        private void AddTableForNiemannWoodruffInput(ReportTemplateBuilder builder,
                                                     KeyJointInput input,
                                                     KeyTypeModelData modelData,
                                                     CalculationTargetForWoodruffKey target)
        {
            // Row count: 15, or 14 when torque is the target, matching the parallel Niemann table.
            var coefTable = new CoefficientsTable();
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(input.Strength.CalculationTargetForWoodruffKey));
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForWoodruffKey));

            // The single safety factor uses the method B key symbol, as in the parallel Niemann
            // table.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.keySafetyFactorDIN6892B,
                             input.Strength.SafetyFactor, false, "");

            // The key yield row uses the Niemann yield symbol.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_KeyMaterialYieldPoint,
                             Constants.KeyMainParameters.keyMaterialYieldPointNiemann,
                             input.Strength.KeyMaterialStressLimit, false);

            // Maximum torque is left out of the inputs when it is the target.
            if (target != CalculationTargetForWoodruffKey.MaximumTorque)
            {
                coefTable.AddRow(Resources.IDS_KeyJoint_Strength_MaximumTorque,
                                 Constants.KeyMainParameters.maximumTorqueNiemann,
                                 input.Strength.MaximumTorque, false);
            }

            // Driving and driven load types as descriptions, then the KA factor and the frequency
            // of torque peaks.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DrivingLoadType, "",
                             KeyJointNames.GetDescription(input.Strength.TypeOfLoadOfDrivingMachine));

            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DrivenLoadType, "",
                             KeyJointNames.GetDescription(input.Strength.TypeOfLoadOfDrivenMachine));

            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DynamicFactor_KA, "",
                             (DoubleParameter)input.Strength.DynamicFactor_KA, false, "");

            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_FrequencyOfTorquePeaks, "",
                             input.Strength.FrequencyOfTorquePeaks, false, "");

            // The geometry rows run from D2 to c0 with the same symbols as the other input tables.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubBigDiameter_D2,
                             Constants.KeyMainParameters.hubBigDiameter,
                             input.Strength.HubBigDiameter_D2, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubSmallDiameter_D1,
                             Constants.KeyMainParameters.hubSmallDiameter,
                             input.Strength.HubSmallDiameter_D1, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_DistanceToForceLoadPoint_a0,
                             Constants.KeyMainParameters.distanceToForceLoadPoint,
                             input.Strength.DistanceToForceLoadPoint_a0, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_ActiveHubLength_c,
                             Constants.KeyMainParameters.activeHubLength,
                             input.Strength.ActiveHubLength_c, false);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_HubLength_c0,
                             Constants.KeyMainParameters.hubLength_c0,
                             input.Strength.HubLength_c0, false);

            // Key material type closes the table, which is then added in one call.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_KeyMaterialType, "",
                             KeyJointNames.GetDescription(input.Strength.KeyMaterialType));
            builder.AddTable(coefTable);
        }

        /// <summary>
        /// Both torque rows are taken from the input, not from modelData.
        /// </summary>
        private void AddTableForNiemannTorqueTargetWoodruffResult(ReportTemplateBuilder builder,
                                                                  KeyJointInput input,
                                                                  KeyTypeModelData modelData)
        {
            // Subtitle, then nominal and maximum torque from input.Strength without rounding.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);

            var coefTable = new CoefficientsTable();
            // Nominal torque comes before maximum torque, with the same symbols as the parallel
            // Niemann torque result.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NomTorque,
                             Constants.KeyMainParameters.nominalTorque,
                             input.Strength.CalculatedNominalTorque, false, StandardUnits.Torque.NewtonMeter.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque,
                             Constants.KeyMainParameters.maximumNormalTorque,
                             input.Strength.CalculatedMaximalTorque, false, StandardUnits.Torque.NewtonMeter.ShortName);
            builder.AddTable(coefTable);
        }

        /// <summary>
        /// For the stress target, only the key stress and the key safety factor are reported.
        /// </summary>
        private void AddTableForNiemannStressTargetWoodruffResult(ReportTemplateBuilder builder,
                                                                  KeyJointInput input,
                                                                  KeyTypeModelData modelData)
        {
            // Two rows only: key stress in megapascals and the unitless key safety factor.
            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);

            var coefTable = new CoefficientsTable();
            // Both values come from StressCalculationModelData.
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxKeyStress,
                             Constants.KeyMainParameters.calculatedKeyStressDIN6892B,
                             modelData.StressCalculationModelData.CalculatedKeyStress_cKS, false, StandardUnits.Pressure.Megapascal.ShortName);
            coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxKeySafetyFactor,
                             Constants.KeyMainParameters.calculatedKeySafetyFactorDIN6892B,
                             modelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS, false, "");
            builder.AddTable(coefTable);
        }

        #endregion

        #endregion

        #region Taper
        /// <summary>
        /// Taper keys support only the Acherkan and Avdonchenkova methods. Any other method throws.
        /// </summary>
        private void FillReportForTaperKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput, KeyTypeModelData modelData)
        {
            // Only the taper-key method property is read. Its two handled values each have a
            // writer with its own input table.
            var method = keyJointInput.Strength.CalculationMethodForTaperKey;
            switch (method)
            {
                case CalculationMethodForTaperKey.Acherkan:
                    AddStrengthCalculationInputDataForTaperKeyForAcherkan(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForTaperKey.Avdonchenkova:
                    AddStrengthCalculationInputDataForTaperKeyForAvdonchenkova(builder, keyJointInput, modelData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(method), method, null);
            }
        }
        #region Acherkan
        /// <summary>
        /// Besides the safety factor, the taper Acherkan inputs include the friction factor and
        /// whether preload is enabled.
        /// </summary>
        private void AddStrengthCalculationInputDataForTaperKeyForAcherkan(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // Taper keys use the shared CalculationTarget, so unlike Woodruff keys they have a
            // key-length result.
            var target = input.Strength.CalculationTarget;

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            var coefTable1 = new CoefficientsTable();
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(input.Strength.CalculationTarget));
            // The method row describes CalculationMethodForTaperKey, not the parallel-key method.
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForTaperKey));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.safetyFactor,
                              input.Strength.SafetyFactor, false, "");
            // Friction factor with its own symbol and an empty unit.
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_FrictionFactor, Constants.KeyMainParameters.frictionFactor,
                              input.Strength.FrictionFactor, false, "");
            // The preload flag is printed as a yes/no answer instead of a boolean.
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_IsPreloadEnabled, "",
                              KeyMainParamsReportFiller.GetYesNoAnswer(input.Strength.IsPreloadEnabled));
            // This input table has 5 rows: target, method, safety factor, friction factor and
            // preload answer.
            builder.AddTable(coefTable1);

            var coefTable3 = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // Row counts by target: torque 1, stress 2, key length 1, all from
            // StressCalculationModelData.
            switch (target)
            {
                case CalculationTarget.MaximumTorque:
                    // Maximum torque in newton metres from MaximumNormalTorque_mNT.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;

                // For taper keys, the stress target reports only normal stress and its safety
                // factor, with no shear rows.
                case CalculationTarget.MaximumStress:
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    builder.AddTable(coefTable3);
                    break;
                case CalculationTarget.KeyLength:
                    // Minimum active key length in millimetres from MinAllowableKeyLength_minAKL.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength,
                                      Constants.KeyMainParameters.minAllowableKeyLength,
                                      modelData.StressCalculationModelData.MinAllowableKeyLength_minAKL, false, StandardUnits.Length.Millimeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }
        #endregion

        #region Avdonchenkova

        /// <summary>
        /// Same as the taper Acherkan report, except that there is no preload row.
        /// </summary>
        private void AddStrengthCalculationInputDataForTaperKeyForAvdonchenkova(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // The same shared CalculationTarget as the taper Acherkan writer.
            var target = input.Strength.CalculationTarget;

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            // This input table has 4 rows: target, method, safety factor and friction factor.
            var coefTable1 = new CoefficientsTable();
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(input.Strength.CalculationTarget));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForTaperKey));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.safetyFactor,
                              input.Strength.SafetyFactor, false, "");
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_FrictionFactor, Constants.KeyMainParameters.frictionFactor,
                              input.Strength.FrictionFactor, false, "");

            builder.AddTable(coefTable1);

            var coefTable3 = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // Result rows are the same as the taper Acherkan writer for each target.
            switch (target)
            {
                case CalculationTarget.MaximumTorque:
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;

                case CalculationTarget.MaximumStress:
                    // Normal stress and its safety factor, with no shear rows.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    builder.AddTable(coefTable3);
                    break;
                case CalculationTarget.KeyLength:
                    // Key length target: one millimetre row.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength,
                                      Constants.KeyMainParameters.minAllowableKeyLength,
                                      modelData.StressCalculationModelData.MinAllowableKeyLength_minAKL, false, StandardUnits.Length.Millimeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }
        #endregion

        #endregion

        #region Tangential
        /// <summary>
        /// Tangential keys have their own target enum, and its third option is hub width rather
        /// than key length.
        /// </summary>
        private void FillReportForTangentialKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput, KeyTypeModelData modelData)
        {
            // Two tangential methods are handled, and any other value throws before anything is
            // written for this key type.
            var method = keyJointInput.Strength.CalculationMethodForTangentialKey;
            switch (method)
            {
                case CalculationMethodForTangentialKey.Acherkan:
                    AddStrengthCalculationInputDataForTangentialKeyForAcherkan(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForTangentialKey.Kulick:
                    AddStrengthCalculationInputDataForTangentialKeyForKulick(builder, keyJointInput, modelData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(method), method, null);
            }
        }
        #region Acherkan
        /// <summary>
        /// The target row uses the tangential target that was already read, not the shared
        /// CalculationTarget.
        /// </summary>
        private void AddStrengthCalculationInputDataForTangentialKeyForAcherkan(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // The target comes from the tangential-specific property, whose handled values are
            // MaximumTorque, MaximumStress and HubWidth.
            var target = input.Strength.CalculationTargetForTangentialKey;

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            var coefTable1 = new CoefficientsTable();

            // The already-read target variable is passed to GetDescription instead of reading the
            // property again.
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(target));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForTangentialKey));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.safetyFactor,
                              input.Strength.SafetyFactor, false, "");
            // Friction factor follows the safety factor, giving a 4-row input table.
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_FrictionFactor, Constants.KeyMainParameters.frictionFactor,
                              input.Strength.FrictionFactor, false, "");
            builder.AddTable(coefTable1);

            var coefTable3 = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // Row counts by target: torque 1, stress 2, hub width 1.
            switch (target)
            {
                case CalculationTargetForTangentialKey.MaximumTorque:
                    // Maximum torque from StressCalculationModelData in newton metres.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;

                case CalculationTargetForTangentialKey.MaximumStress:
                    // Normal stress and its safety factor, with no shear rows, as for taper keys.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    builder.AddTable(coefTable3);
                    break;
                // When hub width is the target, the minimum hub width is read from input.Strength
                // instead of modelData.
                case CalculationTargetForTangentialKey.HubWidth:
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinHubWidth,
                                      Constants.KeyMainParameters.minAllowableKeyLength,
                                      input.Strength.CalculatedMinHubWidth, false,
                                      StandardUnits.Length.Millimeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }
        #endregion

        #region Kulick

        /// <summary>
        /// Same as the tangential Acherkan report, with an added overload factor row.
        /// </summary>
        private void AddStrengthCalculationInputDataForTangentialKeyForKulick(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // Same target property as the Acherkan writer, so the same three result cases apply.
            var target = input.Strength.CalculationTargetForTangentialKey;

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            var coefTable1 = new CoefficientsTable();

            // The target row describes the local target variable.
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(target));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(input.Strength.CalculationMethodForTangentialKey));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.safetyFactor,
                              input.Strength.SafetyFactor, false, "");
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_FrictionFactor, Constants.KeyMainParameters.frictionFactor,
                              input.Strength.FrictionFactor, false, "");
            // The overload factor row is the only input row not found in the Acherkan writer,
            // giving this table 5 rows.
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_OverloadFactor, Constants.KeyMainParameters.overloadFactor,
                              input.Strength.OverloadFactor, false, "");
            builder.AddTable(coefTable1);

            var coefTable3 = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // The result switch matches the tangential Acherkan writer case for case.
            switch (target)
            {
                case CalculationTargetForTangentialKey.MaximumTorque:
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;

                case CalculationTargetForTangentialKey.MaximumStress:
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    builder.AddTable(coefTable3);
                    break;
                case CalculationTargetForTangentialKey.HubWidth:
                    // Minimum hub width in millimetres, read from input.Strength.
                    coefTable3.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinHubWidth,
                                      Constants.KeyMainParameters.minAllowableKeyLength,
                                      input.Strength.CalculatedMinHubWidth, false,
                                      StandardUnits.Length.Millimeter.ShortName);
                    builder.AddTable(coefTable3);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }
        #endregion
        #endregion

        #region Cylindrical

        /// <summary>
        /// For cylindrical keys, the shared title and input table are written here, before the
        /// dispatch. The method-specific helpers therefore add only the results.
        /// </summary>
        private void FillReportForCylindricalKeyJoint(ReportTemplateBuilder builder, KeyJointInput keyJointInput, KeyTypeModelData modelData)
        {
            // The method is read before any output, but the switch comes only after the title and
            // input table are written.
            var method = keyJointInput.Strength.CalculationMethodForCylindrical;

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Title);

            var coefTable1 = new CoefficientsTable();

            // Uses the shared CalculationTarget, the same property that both cylindrical result
            // helpers switch on.
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationTarget, "", KeyJointNames.GetDescription(keyJointInput.Strength.CalculationTarget));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_CalculationMethod, "", KeyJointNames.GetDescription(keyJointInput.Strength.CalculationMethodForCylindrical));
            coefTable1.AddRow(Resources.IDS_KeyJoint_Strength_SafetyFactor, Constants.KeyMainParameters.safetyFactor,
                              keyJointInput.Strength.SafetyFactor, false, "");
            // The three-row input table is added before the dispatch. The helpers start directly
            // with the results subtitle.
            builder.AddTable(coefTable1);

            // The input table is already written when an unknown method throws here.
            switch (method)
            {
                case CalculationMethodForCylindricalKey.Acherkan:
                    AddStrengthCalculationInputDataForCylindricalKeyForAcherkan(builder, keyJointInput, modelData);
                    break;
                case CalculationMethodForCylindricalKey.Avdonchenkova:
                    AddStrengthCalculationInputDataForCylindricalKeyForAvdonchenkova(builder, keyJointInput, modelData);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(method), method, null);
            }
        }

        #region Acherkan
        /// <summary>
        /// For the stress target, cylindrical Acherkan reports both normal and shear stress with
        /// their safety factors.
        /// </summary>
        private void AddStrengthCalculationInputDataForCylindricalKeyForAcherkan(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // No section title or input table is written here, because the caller already added
            // them.
            var target = input.Strength.CalculationTarget;

            var coefTable = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // Row counts by target: torque 1, stress 4 (normal and shear with their factors), key
            // length 1.
            switch (target)
            {
                case CalculationTarget.MaximumTorque:
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable);
                    break;

                case CalculationTarget.MaximumStress:
                    // Normal stress and its safety factor, then shear stress and its safety
                    // factor.
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_ShearStress,
                                      Constants.KeyMainParameters.calculatedShearStress,
                                      modelData.StressCalculationModelData.MaximumShearStress_mSS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_ShearSafetyFactor,
                                      Constants.KeyMainParameters.calculatedShearSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedShearStress_cSS, false, "");
                    builder.AddTable(coefTable);
                    break;
                case CalculationTarget.KeyLength:
                    // Minimum active key length in millimetres from StressCalculationModelData.
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength,
                                      Constants.KeyMainParameters.minAllowableKeyLength,
                                      modelData.StressCalculationModelData.MinAllowableKeyLength_minAKL, false, StandardUnits.Length.Millimeter.ShortName);
                    builder.AddTable(coefTable);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }
        #endregion

        #region Avdonchenkova
        /// <summary>
        /// For the stress target, cylindrical Avdonchenkova reports only normal stress and its
        /// safety factor.
        /// </summary>
        private void AddStrengthCalculationInputDataForCylindricalKeyForAvdonchenkova(ReportTemplateBuilder builder, KeyJointInput input, KeyTypeModelData modelData)
        {
            // Same shared target property as the cylindrical Acherkan helper.
            var target = input.Strength.CalculationTarget;

            var coefTable = new CoefficientsTable();

            builder.AddSubtitle(Resources.IDS_KeyJoint_Strength_Calculated);
            // Row counts by target: torque 1, stress 2, key length 1. The only difference from
            // Acherkan is the missing shear rows.
            switch (target)
            {
                case CalculationTarget.MaximumTorque:
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MaxTorque, Constants.KeyMainParameters.maximumNormalTorque,
                                      modelData.StressCalculationModelData.MaximumNormalTorque_mNT, false, StandardUnits.Torque.NewtonMeter.ShortName);
                    builder.AddTable(coefTable);
                    break;

                case CalculationTarget.MaximumStress:
                    // Normal stress in megapascals, then its unitless safety factor.
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalStress,
                                      Constants.KeyMainParameters.calculatedNormalStress,
                                      modelData.StressCalculationModelData.MaximumNormalStress_mNS, false, StandardUnits.Pressure.Megapascal.ShortName);
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_NormalSafetyFactor,
                                      Constants.KeyMainParameters.calculatedNormalSafetyFactor,
                                      modelData.StressCalculationModelData.CalculatedNormalStress_cNS, false, "");
                    builder.AddTable(coefTable);
                    break;
                case CalculationTarget.KeyLength:
                    // Minimum active key length in millimetres, the same row as in the Acherkan
                    // helper.
                    coefTable.AddRow(Resources.IDS_KeyJoint_Strength_Calculated_MinActiveKeyLength,
                                      Constants.KeyMainParameters.minAllowableKeyLength,
                                      modelData.StressCalculationModelData.MinAllowableKeyLength_minAKL, false, StandardUnits.Length.Millimeter.ShortName);
                    builder.AddTable(coefTable);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(target), target, null);
            }
        }
        #endregion

        #endregion

    }
}
