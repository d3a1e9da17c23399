/*
 * Fills key-joint model data for the cylindrical key type from user input, and runs the strength
 * check for a key joint, writing the results back into that input.
 * CalculationCylindricalKeyTypeModelData copies assembly sizes, keyway lengths and rotations, the
 * key form and the tolerance switch into the model data. When no bore is created, it also writes
 * the automatic hub length back into the input. RecalculateStrengthFromOutside builds model data
 * for the current input and completes it from table data or custom values. It then calls
 * RecalculateStrength, which clears old messages, copies the strength settings through
 * RecalculationPreparation and picks a DIN 6892 B, Niemann or simple-check calculation. The DIN
 * 6892 B path copies its own inputs and runs the calculation object. It then stores stresses,
 * safety factors, torques or minimum lengths, plus a pass flag, in keyJointInput.Strength, which
 * the outside caller reads afterwards.
 */
using System;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
namespace TFlex.Gears.Plugin.Key
{
    internal partial class KeyModelDataCalculation
    {

        #region "Подготовка данных для расчетов"

        /// <summary>
        /// Copies the cylindrical-key part of the input into typeModelData, field group by field
        /// group. It reads some values back from typeModelData after setting them, so the order of
        /// the blocks matters. It changes keyJointInput too: the local function at the end may
        /// overwrite the input's hub length.
        /// </summary>
        private static void CalculationCylindricalKeyTypeModelData(
            KeyJointInput keyJointInput,
            KeyTypeModelData typeModelData)
        {
            // The standard is stored in the model data first, because the key-form switch further
            // down reads it from there rather than from the input.
            typeModelData.GeneralModelData.StandardForCylindricalKey =
                keyJointInput.Cylindrical.Model.Standard;
            typeModelData.StressCalculationModelData.HubLengthAtShaftDiameter_hLAShD = keyJointInput.Cylindrical.HubKeyway.HubLength;
            // In this method the key itself is always flagged for creation; only the keyway flags
            // depend on the input.
            typeModelData.GeneralModelData.IsKeyToBeCreated = true;
            typeModelData.GeneralModelData.TypeOfFitForCylindricalGOST3128Version2 =
                keyJointInput.Cylindrical.Tolerances.TypeOfFitForCylindricalGOST3128Version2;

            // Both keyways are skipped only when "only key" is requested and neither keyway is
            // already occupied. If either keyway is occupied, both are flagged for creation
            // despite the only-key option.
            if (keyJointInput.Cylindrical.Model.CreateOnlyKey
                && !keyJointInput.IsShaftKeywayOccupied()
                && !keyJointInput.IsHubKeywayOccupied())
            {
                typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = false;
                typeModelData.GeneralModelData.IsHubKeywayToBeCreated = false;
            }
            else
            {
                typeModelData.GeneralModelData.IsShaftKeywayToBeCreated = true;
                typeModelData.GeneralModelData.IsHubKeywayToBeCreated = true;
            }
            // Width and height both take the custom diameter, so the key's two cross-section sizes
            // are equal; only the length comes from a separate input.
            typeModelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.Cylindrical.Assembly.CustomDiameter;
            typeModelData.AssemblyModelData.KeyHeight_kH = keyJointInput.Cylindrical.Assembly.CustomDiameter;
            typeModelData.AssemblyModelData.KeyLength_kL = keyJointInput.Cylindrical.Assembly.CustomLength;
            typeModelData.AssemblyModelData.ShaftDiameter_shD = keyJointInput.Cylindrical.Assembly.ShaftDiameter;
            // Runs after the key sizes and the shaft diameter are stored, so any of these values
            // it reads from typeModelData are already the current ones.
            CommonCommands.CylindricalKeyShaftDiameterConstrain(typeModelData);

            typeModelData.AssemblyModelData.NumberOfKeyAssembliesInt =
                keyJointInput.Cylindrical.Assembly.NumberOfKeys;
            typeModelData.AssemblyModelData.AngleOfKeyRotation_aKR =
                keyJointInput.Cylindrical.Assembly.AngleOfKeyRotation;
            // Keys are spaced evenly around the shaft: 3 keys give 360 / 3 = 120 degrees between
            // them, and 4 keys give 90.
            typeModelData.AssemblyModelData.AngleBetweenKeyAssembles =
                360.0 / keyJointInput.Cylindrical.Assembly.NumberOfKeys;
            typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB =
                keyJointInput.Cylindrical.Assembly.KeyOffsetAgainstBase;

            // The flag is stored before the keyway lengths are set, because both length blocks
            // below test it on the model data.
            typeModelData.InfoModelData.IsCylindricalKeywayLengthManualInput =
                keyJointInput.Cylindrical.Tool.IsKeywaysLengthManualInput;


            // Ключ
            if (typeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                // KeyCreationType is not assigned in this method, so typeModelData must already
                // hold it. A version value with no matching case leaves KeyFormType at whatever it
                // held before.
                switch (typeModelData.GeneralModelData.StandardForCylindricalKey)
                {
                    case StandardForCylindricalKey.GOST3128:
                        {
                            // GOST 3128 versions 1, 2 and 3 map one to one onto Type1, Type2 and
                            // Type3.
                            switch (keyJointInput.Cylindrical.Key.GOST3128Vesion)
                            {
                                case KeyFormTypeForGOST3128.Version_1:
                                    typeModelData.KeyModelData.KeyFormType = KeyFormType.Type1;
                                    break;
                                case KeyFormTypeForGOST3128.Version_2:
                                    typeModelData.KeyModelData.KeyFormType = KeyFormType.Type2;
                                    break;
                                case KeyFormTypeForGOST3128.Version_3:
                                    typeModelData.KeyModelData.KeyFormType = KeyFormType.Type3;
                                    break;
                            }

                            break;
                        }
                    case StandardForCylindricalKey.GOST12207:
                        {
                            // GOST 12207 maps onto Type4 to Type6: version 1 gives Type4, version
                            // 2 gives Type5 and the version 2 variant gives Type6.
                            switch (keyJointInput.Cylindrical.Key.GOST12207Vesion)
                            {
                                case KeyFormTypeForGOST12207.Version_1:
                                    typeModelData.KeyModelData.KeyFormType = KeyFormType.Type4;
                                    break;
                                case KeyFormTypeForGOST12207.Version_2:
                                    typeModelData.KeyModelData.KeyFormType = KeyFormType.Type5;
                                    break;
                                case KeyFormTypeForGOST12207.Version_2variant:
                                    typeModelData.KeyModelData.KeyFormType = KeyFormType.Type6;
                                    break;
                            }

                            break;
                        }
                }
            }
            else
            {
                // A non-standard key always gets Type2, whatever standard and version are selected
                // in the input.
                typeModelData.KeyModelData.KeyFormType = KeyFormType.Type2;
            }

            // Шпонка на валу
            if (!typeModelData.InfoModelData.IsCylindricalKeywayLengthManualInput)
            {
                // With the manual-length flag off, the shaft keyway takes the tool length. With it
                // on, the keyway takes the full shaft length from the common parameters.
                typeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL =
                    keyJointInput.Cylindrical.ShaftKeyway.ShaftToolLength;
            }
            else
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL =
                    keyJointInput.CommonParameters.ShaftLength;
            }

            // The shaft keyway is turned 180 degrees only when it is bound to the centre and
            // created on a plugin entity. The right-edge branch and the fallback both give 0, so
            // only this first condition changes the result.
            if (keyJointInput.CommonParameters.ShaftKeywayBindingOptions == BindingOptions.ToCenter
                && keyJointInput.CommonParameters.IsShaftKeywayCreatedOnPluginEntity)
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayZRotation_shKZR = 180;
            }
            else if (keyJointInput.CommonParameters.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge
                     && keyJointInput.CommonParameters.IsShaftKeywayCreatedOnPluginEntity)
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayZRotation_shKZR = 0;
            }
            else
            {
                typeModelData.ShaftKeywayModelData.ShaftKeywayZRotation_shKZR = 0;
            }

            typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface =
                keyJointInput.Cylindrical.Model.TypeOfConnectedShaftSurface;

            // Шпонка на Отверстие
            if (!typeModelData.InfoModelData.IsCylindricalKeywayLengthManualInput)
            {
                // Same rule as on the shaft side: the tool length when the flag is off, the common
                // hub length when it is on.
                typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                    keyJointInput.Cylindrical.HubKeyway.HubToolLength;
            }
            else
            {
                typeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                    keyJointInput.CommonParameters.HubLength;
            }


            // Runs after the hub keyway length is stored and before the hub offset is derived. It
            // may write the automatic hub length into keyJointInput, so later readers of the
            // input's hub length see that value.
            SetBoreAndHubKeywayLength();

            // Same rotation rule as for the shaft keyway: 180 degrees only for a centre binding on
            // a plugin entity, otherwise 0.
            if (keyJointInput.CommonParameters.HubKeywayBindingOptions == BindingOptions.ToCenter
                && keyJointInput.CommonParameters.IsHubKeywayCreatedOnPluginEntity)
            {
                typeModelData.HubKeywayModelData.HubKeywayZRotation_hKZR = 180;
            }
            else if (keyJointInput.CommonParameters.HubKeywayBindingOptions == BindingOptions.ToRightEdge
                     && keyJointInput.CommonParameters.IsHubKeywayCreatedOnPluginEntity)
            {
                typeModelData.HubKeywayModelData.HubKeywayZRotation_hKZR = 0;
            }
            else
            {
                typeModelData.HubKeywayModelData.HubKeywayZRotation_hKZR = 0;
            }
            
            typeModelData.AssemblyModelData.TypeOfConnectedHubSurface =
                keyJointInput.Cylindrical.Model.TypeOfConnectedHubSurface;

            typeModelData.HubKeywayModelData.HubOuterDiameter =
                keyJointInput.Cylindrical.HubKeyway.HubOuterDiameter;

            // The hub offset is half the hub keyway length set above, for example 60 gives 30. It
            // must therefore stay after both the length assignment and SetBoreAndHubKeywayLength.
            typeModelData.AssemblyModelData.HubOffset_hO =
                typeModelData.HubKeywayModelData.HubKeywayLength_hKL / 2;


            // Допуски
            typeModelData.TolerancesModelData.GeometryCalculationWithTolerances =
                keyJointInput.Cylindrical.Tolerances.GeometryCalculationWithTolerances;

            // With a bore, the info hub length copies the input's hub length. Without one, the
            // input's hub length is overwritten with the automatic value instead. If the model
            // data's auto-hub-keyway flag is set, the info hub length then takes the automatic
            // length in either case. That flag is not assigned in this method, so its value comes
            // from earlier state.
            void SetBoreAndHubKeywayLength()
            {
                if (keyJointInput.CommonParameters.CreateBore)
                {
                    typeModelData.InfoModelData.HubLength =
                        keyJointInput.CommonParameters.HubLength;
                }
                else
                {
                    // This writes into the caller's input object, not the model data, so the
                    // automatic length persists in keyJointInput after the call.
                    keyJointInput.CommonParameters.HubLength.Value =
                        keyJointInput.CommonParameters.AutoHubLength;
                }

                if (typeModelData.HubKeywayModelData.IsAutoHubKeywayLength)
                {
                    typeModelData.InfoModelData.HubLength =
                        keyJointInput.CommonParameters.AutoHubLength;
                }
            }
        }

        #endregion

        #region "Метод расчета на прочность"

        /// <summary>
        /// Runs one strength recalculation on model data that has already been built and sized.
        /// Results reach keyJointInput.Strength through the chosen calculation path, and the error
        /// flag is set on the model data at the end.
        /// </summary>
        internal static void RecalculateStrength(
            KeyJointInput keyJointInput,
            KeyTypeModelData keyTypeModelData)
        {
            // When blocking messages exist, they are cleared and the method returns before any
            // calculation. IsThereErrors and every result in keyJointInput.Strength keep their
            // previous values.
            if (keyTypeModelData.ErrorMessagesContainer.HasBlockingMessages())
            {
                keyTypeModelData.ErrorMessagesContainer.Messages.Clear();
                return;
            }
            // Messages from the previous run are cleared, so only the messages of this run remain.
            keyTypeModelData.ErrorMessagesContainer.Messages.Clear();

            // Must run before the dispatch below, because it copies the key type and the
            // calculation methods that the Niemann condition reads from the model data.
            RecalculationPreparation(keyJointInput, keyTypeModelData);



            // The DIN 6892 B test reads the method from the input while the Niemann test reads it
            // from the model data. Both hold the same value once RecalculationPreparation has
            // copied it.
            if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Parallel
                && keyJointInput.Strength.CalculationMethodForParallelKey == CalculationMethodForParallelKey.DIN6892B)
            {
                RecalculateStrengthDIN6892BMethod(keyJointInput, keyTypeModelData);
            }
            else if ((keyTypeModelData.GeneralModelData.KeyType == KeyType.Parallel
                      && (keyTypeModelData.StressCalculationModelData.CalculationMethodForParallelKey
                          == CalculationMethodForParallelKey.Niemann4
                          || keyTypeModelData.StressCalculationModelData.CalculationMethodForParallelKey
                          == CalculationMethodForParallelKey.Niemann5)) || (
                         keyTypeModelData.GeneralModelData.KeyType == KeyType.Woodruff
                         && (keyTypeModelData.StressCalculationModelData.CalculationMethodForWoodruffKey
                             == CalculationMethodForWoodruffKey.Niemann4 ||
                             keyTypeModelData.StressCalculationModelData.CalculationMethodForWoodruffKey
                             == CalculationMethodForWoodruffKey.Niemann5)))
            {
                // The Niemann path is taken for a parallel or a Woodruff key whose method is
                // Niemann4 or Niemann5.
                RecalculateSrengthNiemannMethod(keyJointInput, keyTypeModelData);
            }
            else
            {
                // Every other combination lands here, including taper, tangential and cylindrical
                // keys and any other parallel or Woodruff method.
                RecalculateSrengthSimpleCheckMethods(keyJointInput, keyTypeModelData);
            }

            // Any message added during this run, blocking or not, sets the error flag; the flag is
            // cleared only when the list is empty.
            if (keyTypeModelData.ErrorMessagesContainer.Messages.Count == 0)
            {
                keyTypeModelData.InfoModelData.IsThereErrors = false;
            }
            else
            {
                keyTypeModelData.InfoModelData.IsThereErrors = true;
            }
        }

        /// <summary>
        /// Builds a fresh model data object from the input, sizes it, runs the strength check and
        /// returns a short summary. Along the way keyJointInput itself is changed: its calculation
        /// target, its standard items and its strength results.
        /// </summary>
        public static ReportDataForExternalCommands RecalculateStrengthFromOutside(
            KeyJointInput keyJointInput, bool setStressCalculationTarget = true)
        {
            ReportDataForExternalCommands reportDataForExternalCommands = new ReportDataForExternalCommands();
            // By default the target is forced to maximum stress for the current key type,
            // replacing whatever target the input held.
            if (setStressCalculationTarget)
            {
                SetStressCalculationTarget(keyJointInput);
            }

            // The model data is local to this call and is not kept. The only lasting effects are
            // the changes written into keyJointInput.
            KeyTypeModelData keyTypeModelDataTemp = CalculationKeyTypeModelData(keyJointInput);

            // A standard key is completed from table data. A custom key gets an update with no
            // table and then its custom values. The custom calculation runs second, so it works on
            // the already updated model data.
            if (keyTypeModelDataTemp.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                TXTTableData txtTableDataTemp = GetTableData(keyTypeModelDataTemp, keyJointInput);
                UpdateKeyTypeModelData(keyTypeModelDataTemp, txtTableDataTemp, keyJointInput);
            }
            else
            {
                UpdateKeyTypeModelData(keyTypeModelDataTemp, null, keyJointInput);
                CalculateCustomTypeModelData(keyTypeModelDataTemp, keyJointInput);
            }

            // Pushes the prepared model data back into the input before the strength run, so the
            // calculation and the report read matching input values.
            keyJointInput.UpdateStandardItems(keyTypeModelDataTemp, false);
            RecalculateStrength(keyJointInput, keyTypeModelDataTemp);

            // The pass flag is read from keyJointInput.Strength because the calculation paths
            // write their results there. After an early return for blocking messages, it still
            // holds the value from the previous run.
            reportDataForExternalCommands.AreStrengthCalculationResultsOk =
                keyJointInput.Strength.AreStrengthCalculationResultsOk;
            reportDataForExternalCommands.ForceApplicationOffsetFromStartForShaft =
                keyJointInput.CalculateForceApplicationOffsetForShaft();
            reportDataForExternalCommands.ForceApplicationOffsetFromStartForHub =
                keyJointInput.CalculateForceApplicationOffsetForHub();

            return reportDataForExternalCommands;
        }

        /// <summary>
        /// Sets the target to maximum stress in the target field that belongs to the input's key
        /// type, leaving the other key types' targets unchanged.
        /// </summary>
        public static void SetStressCalculationTarget(
            KeyJointInput keyJointInput)
        {
            switch (keyJointInput.CommonParameters.KeyType)
            {
                // Parallel, taper and cylindrical keys share the general CalculationTarget field;
                // Woodruff and tangential keys each have their own.
                case KeyType.Parallel:
                case KeyType.Taper:
                case KeyType.Cylindrical:
                    keyJointInput.Strength.CalculationTarget = CalculationTarget.MaximumStress;
                    break;
                case KeyType.Woodruff:
                    keyJointInput.Strength.CalculationTargetForWoodruffKey =
                        CalculationTargetForWoodruffKey.MaximumStress;
                    break;
                case KeyType.Tangential:
                    keyJointInput.Strength.CalculationTargetForTangentialKey =
                        CalculationTargetForTangentialKey.MaximumStress;

                    break;
                // Any other key type value throws ArgumentOutOfRangeException with the parameter
                // name "KeyType" and the offending value.
                default:
                    throw new ArgumentOutOfRangeException(
                        "KeyType", keyJointInput.CommonParameters.KeyType, null);
            }
        }

        /// <summary>
        /// Copies the strength settings common to all methods from the input into the model data,
        /// so each recalculation starts from the latest input.
        /// </summary>
        private static void RecalculationPreparation(
            KeyJointInput keyJointInput,
            KeyTypeModelData keyTypeModelData
        )
        {
            keyTypeModelData.StressCalculationModelData.DesirableSafetyFactor =
                keyJointInput.Strength.SafetyFactor;
            keyTypeModelData.StressCalculationModelData.DesirableKeySafetyFactor =
                keyJointInput.Strength.KeySafetyFactor;
            keyTypeModelData.StressCalculationModelData.DesirableShaftSafetyFactor =
                keyJointInput.Strength.ShaftSafetyFactor;
            keyTypeModelData.StressCalculationModelData.DesirableHubSafetyFactor =
                keyJointInput.Strength.HubSafetyFactor;
            // The key type is copied here, and the dispatch in RecalculateStrength relies on this
            // copy.
            keyTypeModelData.GeneralModelData.KeyType = keyJointInput.CommonParameters.KeyType;
            // All three targets and all five method selections are copied whatever the key type;
            // the dispatch and the chosen method decide which ones are used.
            keyTypeModelData.StressCalculationModelData.CalculationTarget
                = keyJointInput.Strength.CalculationTarget;
            keyTypeModelData.StressCalculationModelData.CalculationTargetForWoodruffKey
                = keyJointInput.Strength.CalculationTargetForWoodruffKey;
            keyTypeModelData.StressCalculationModelData.CalculationTargetForTangentialKey
                = keyJointInput.Strength.CalculationTargetForTangentialKey;

            keyTypeModelData.StressCalculationModelData.CalculationMethodForParallelKey
                = keyJointInput.Strength.CalculationMethodForParallelKey;
            keyTypeModelData.StressCalculationModelData.CalculationMethodForWoodruffKey
                = keyJointInput.Strength.CalculationMethodForWoodruffKey;
            keyTypeModelData.StressCalculationModelData.CalculationMethodForTaperKey
                = keyJointInput.Strength.CalculationMethodForTaperKey;
            keyTypeModelData.StressCalculationModelData.CalculationMethodForTangentialKey
                = keyJointInput.Strength.CalculationMethodForTangentialKey;
            keyTypeModelData.StressCalculationModelData.CalculationMethodForCylindricalKey
                = keyJointInput.Strength.CalculationMethodForCylindrical;
            keyTypeModelData.StressCalculationModelData.FrictionFactor
                = keyJointInput.Strength.FrictionFactor;
            keyTypeModelData.StressCalculationModelData.OverLoadFactor_OF
                = keyJointInput.Strength.OverloadFactor;
            keyTypeModelData.StressCalculationModelData.IsTherePreload
                = keyJointInput.Strength.IsPreloadEnabled;

            // The hub keyway length is taken from the tangential key input for a tangential key.
            if (keyTypeModelData.GeneralModelData.KeyType == KeyType.Tangential)
            {
                keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL =
                    keyJointInput.Tangential.HubKeyway.HubLength;
            }
            // The active key lengths on the shaft and the hub are copied for every key type, so
            // any calculation path can read them.
            keyTypeModelData.KeyModelData.KeyActiveLengthOnShaft =
                keyJointInput.Strength.ActiveKeyLengthOnShaft;
            keyTypeModelData.KeyModelData.KeyActiveLengthOnHub
                = keyJointInput.Strength.ActiveKeyLengthOnHub;

            // Interference is read from the parallel key tolerances for every key type: the shaft
            // upper limit minus the hub lower limit, scaled by 1000. For example, 40.018 minus
            // 40.000 gives 0.018, which becomes 18. A positive value means the shaft is larger
            // than the hub at those limits; a negative value means clearance.
            keyTypeModelData.StressCalculationModelData.CurrentMaxInterferenceFitValue =
                (keyJointInput.ParallelKey.Tolerances.Parameters.ShaftDiameter.UpperLimitValue.Value
                 - keyJointInput.ParallelKey.Tolerances.Parameters.HubDiameter.LowerLimitValue.Value) * 1000;
        }
        /// <summary>
        /// Copies the DIN 6892 B inputs into the model data, runs the calculation, and then writes
        /// the values for the selected target back into keyJointInput.Strength, together with the
        /// pass flag.
        /// </summary>
        private static void RecalculateStrengthDIN6892BMethod(
            KeyJointInput keyJointInput,
            KeyTypeModelData keyTypeModelData)
        {
            keyTypeModelData.StressCalculationModelData.TypeOfLoadOfDrivenMachine
                = keyJointInput.Strength.TypeOfLoadOfDrivenMachine;
            keyTypeModelData.StressCalculationModelData.TypeOfLoadOfDrivingMachine
                = keyJointInput.Strength.TypeOfLoadOfDrivingMachine;
            keyTypeModelData.StressCalculationModelData.ApplicationFactor_aF
                = keyJointInput.Strength.DynamicFactor_KA;
            keyTypeModelData.StressCalculationModelData.IsApplicationfactorInputManually
                = keyJointInput.Strength.IsManualDynamicFactorInputOn;
            keyTypeModelData.StressCalculationModelData.NominalTorque_NT
                = keyJointInput.OperatingCharacteristics.Torque;
            keyTypeModelData.StressCalculationModelData.MaximumTorque_MT
                = keyJointInput.Strength.MaximumTorque;
            keyTypeModelData.StressCalculationModelData.HubBigOutsideDiameter_hBOD
                = keyJointInput.Strength.HubBigDiameter_D2;
            keyTypeModelData.StressCalculationModelData.HubSmallOutsideDiameter_hSOD
                = keyJointInput.Strength.HubSmallDiameter_D1;
            keyTypeModelData.StressCalculationModelData.AZeroDistance_aZD
                = keyJointInput.Strength.DistanceToForceLoadPoint_a0;
            keyTypeModelData.StressCalculationModelData.ActiveHubWidthAtD2_ahWD
                = keyJointInput.Strength.ActiveHubLength_c;
            keyTypeModelData.StressCalculationModelData.HubWidthAtD2_hWD
                = keyJointInput.Strength.HubLength_c0;
            keyTypeModelData.HubKeywayModelData.IsManualActiveHubLengthInputOn
                = keyJointInput.Strength.IsManualActiveHubLengthInputOn;
            keyTypeModelData.StressCalculationModelData.ShaftKeywayEdgeChamfer_shKWEC
                = keyJointInput.Strength.ShaftKeywayEdgeFacet_S1;
            keyTypeModelData.StressCalculationModelData.HubKeywayEdgeChamfer_sKWEC =
                keyJointInput.Strength.HubKeywayEdgeFacet_S2;
            // Both frequencies are cast to long, which drops the fraction toward zero, so 1500.9
            // becomes 1500.
            keyTypeModelData.StressCalculationModelData.FrequencyOfChangeOfDirection_fchD
                = (long)keyJointInput.Strength.FrequencyOfReverses.Value;
            keyTypeModelData.StressCalculationModelData.FrequencyOfMaximumLoads_fML
                = (long)keyJointInput.Strength.FrequencyOfTorquePeaks.Value;
            keyTypeModelData.StressCalculationModelData.FrictionTorque_FT
                = keyJointInput.Strength.FrictionTorque.Value;

            // Reverse loading is on only for TypeOfLoad.WithReverse; every other load type leaves
            // it off.
            keyTypeModelData.StressCalculationModelData.IsThereReverse =
                keyJointInput.Strength.TypeOfLoad == TypeOfLoad.WithReverse;
            keyTypeModelData.StressCalculationModelData.MaximumReverseTorque_mRT =
                keyJointInput.Strength.MaximumReverseTorque;

            keyTypeModelData.StressCalculationModelData.ShaftTensileStrength_sTS =
                keyJointInput.Strength.ShaftMaterialStressLimit;
            keyTypeModelData.StressCalculationModelData.HubTensileStrength_hTS =
                keyJointInput.Strength.HubMaterialStressLimit;

            keyTypeModelData.StressCalculationModelData.KeyTensileStrength_kTS =
                keyJointInput.Strength.KeyMaterialStressLimit;
            keyTypeModelData.HubKeywayModelData.HubOuterDiameter
                = keyJointInput.ParallelKey.HubKeyway.HubOuterDiameter;
            keyTypeModelData.AssemblyModelData.ShaftBoreDiameter_shBD
                = keyJointInput.Strength.InnerShaftDiameter;


            keyTypeModelData.StressCalculationModelData.KeyMaterialType
                = keyJointInput.Strength.KeyMaterialType;
            keyTypeModelData.StressCalculationModelData.ShaftMaterialType
                = keyJointInput.Strength.ShaftMaterialType;
            keyTypeModelData.StressCalculationModelData.HubMaterialType
                = keyJointInput.Strength.HubMaterialType;
            keyTypeModelData.StressCalculationModelData.KeyMaterialPlasticityType
                = keyJointInput.Strength.KeyMaterialPlasticityType;
            keyTypeModelData.StressCalculationModelData.ShaftMaterialPlasticityType
                = keyJointInput.Strength.ShaftMaterialPlasticityType;
            keyTypeModelData.StressCalculationModelData.HubMaterialPlasticityType
                = keyJointInput.Strength.HubMaterialPlasticityType;

            keyTypeModelData.StressCalculationModelData.KeySupportFactor
                = keyJointInput.Strength.KeyNotchFactor;
            keyTypeModelData.StressCalculationModelData.ShaftSupportFactor
                = keyJointInput.Strength.ShaftNotchFactor;

            keyTypeModelData.StressCalculationModelData.IsPressureOnKeyTakenIntoAccount
                = keyJointInput.Strength.IsPressureOnKeyTakenIntoAccount;
            keyTypeModelData.StressCalculationModelData.IsPressureOnShaftTakenIntoAccount
                = keyJointInput.Strength.IsPressureOnShaftTakenIntoAccount;
            keyTypeModelData.StressCalculationModelData.IsPressureOnHubTakenIntoAccount
                = keyJointInput.Strength.IsPressureOnHubTakenIntoAccount;

            keyTypeModelData.StressCalculationModelData.TorquesSearchPrecision_tSP
                = keyJointInput.Strength.CalculationPrecision;
            keyTypeModelData.StressCalculationModelData.NumberOfStepsForFrictionTorque
                = keyJointInput.Strength.NumberOfGraphicPoints;
            keyTypeModelData.StressCalculationModelData.ShaftElasticityValue
                = keyJointInput.OperatingCharacteristics.ShaftMaterial.ElasticModulus;
            keyTypeModelData.StressCalculationModelData.ShaftPoissonFactor
                = keyJointInput.OperatingCharacteristics.ShaftMaterial.PoissonRatio;
            keyTypeModelData.StressCalculationModelData.HubElasticityValue =
                keyJointInput.OperatingCharacteristics.HubMaterial.ElasticModulus;
            keyTypeModelData.StressCalculationModelData.HubPoissonFactor =
                keyJointInput.OperatingCharacteristics.HubMaterial.PoissonRatio;

            keyTypeModelData.StressCalculationModelData.UseOneSafetyFactor =
                keyJointInput.Strength.UseOneSafetyFactor;

            keyTypeModelData.StressCalculationModelData.IsShaftHubSlidingEnabled =
                keyJointInput.Strength.IsShaftHubSlidingAllowed;

            // Only a custom key takes its keyway heights from the parallel key input. A standard
            // key keeps whatever heights the model data already holds.
            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Custom)
            {
                keyTypeModelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 =
                keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayHeight;
                keyTypeModelData.HubKeywayModelData.HubKeywayHeight_ht2 =
                keyJointInput.ParallelKey.HubKeyway.HubKeywayHeight;
            }

            // A new calculator is created on each run. It reads the values copied above and fills
            // the stress, safety-factor, torque and length results that are read back below.
            var keyStressCalculationMethodDIN6892B = new KeyStressCalculationMethodDIN6892B();
            keyStressCalculationMethodDIN6892B.Calculate(keyTypeModelData);


            // Copied before the switch so that every target has these two values. The
            // maximum-stress case then replaces the friction torque.
            keyJointInput.Strength.MaximalFrictionTorque = keyTypeModelData.StressCalculationModelData.MaximalFrictionTorque;
            keyJointInput.Strength.MaximalMaximumTorque = keyJointInput.Strength.MaximumTorque;
          
            switch (keyTypeModelData.StressCalculationModelData.CalculationTarget)
            {
                case CalculationTarget.MaximumStress:

                    // Replaces the friction torque copied from the calculation a few lines above,
                    // for the maximum-stress target only.
                    keyJointInput.Strength.MaximalFrictionTorque = 2147483647 ;

                    keyJointInput.Strength.CalculatedMaxShaftStress
                        = keyTypeModelData.StressCalculationModelData.CalculatedShaftStress_cShS;
                    keyJointInput.Strength.CalculatedMaxShaftSafetyFactor
                        = keyTypeModelData.StressCalculationModelData.CalculatedShaftSafityFactor_cShS;
                    keyJointInput.Strength.CalculatedMaxHubStress
                        = keyTypeModelData.StressCalculationModelData.CalculatedHubStress_cHS;
                    keyJointInput.Strength.CalculatedMaxHubSafetyFactor
                        = keyTypeModelData.StressCalculationModelData.CalculatedHubSafityFactor_cHS;
                    keyJointInput.Strength.CalculatedMaxKeyStress
                        = keyTypeModelData.StressCalculationModelData.CalculatedKeyStress_cKS;
                    keyJointInput.Strength.CalculatedMaxKeySafetyFactor
                        = keyTypeModelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS;

                    // The stress checks are the same in both branches. What differs is the
                    // threshold: one common safety factor, or a separate factor for shaft, hub and
                    // key.
                    if (keyJointInput.Strength.UseOneSafetyFactor)
                    {
                        keyJointInput.Strength.IsCalculatedMaxShaftStressValid =
                            keyTypeModelData.StressCalculationModelData.IsShaftSafe;
                        keyJointInput.Strength.IsCalculatedMaxHubStressValid =
                            keyTypeModelData.StressCalculationModelData.IsHubSafe;
                        keyJointInput.Strength.IsCalculatedMaxKeyStressValid =
                            keyTypeModelData.StressCalculationModelData.IsKeySafe;

                        keyJointInput.Strength.IsCalculatedMaxShaftSafetyFactorValid
                            = keyTypeModelData.StressCalculationModelData.CalculatedShaftSafityFactor_cShS
                              >= keyJointInput.Strength.SafetyFactor;
                        keyJointInput.Strength.IsCalculatedMaxHubSafetyFactorValid
                            = keyTypeModelData.StressCalculationModelData.CalculatedHubSafityFactor_cHS
                              >= keyJointInput.Strength.SafetyFactor;
                        keyJointInput.Strength.IsCalculatedMaxKeySafetyFactorValid
                            = keyTypeModelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS
                              >= keyJointInput.Strength.SafetyFactor;

                        // All six checks must pass. For example, with safety factors of 1.8 for
                        // the shaft, 2.1 for the hub and 1.4 for the key against a common factor
                        // of 1.5, the key check fails, so the result is false.
                        keyJointInput.Strength.AreStrengthCalculationResultsOk =
                            keyJointInput.Strength.IsCalculatedMaxShaftStressValid
                            && keyJointInput.Strength.IsCalculatedMaxHubStressValid
                            && keyJointInput.Strength.IsCalculatedMaxKeyStressValid
                            && keyJointInput.Strength.IsCalculatedMaxShaftSafetyFactorValid
                            && keyJointInput.Strength.IsCalculatedMaxHubSafetyFactorValid
                            && keyJointInput.Strength.IsCalculatedMaxKeySafetyFactorValid;
                    }
                    else
                    {
                        keyJointInput.Strength.IsCalculatedMaxShaftStressValid =
                            keyTypeModelData.StressCalculationModelData.IsShaftSafe;
                        keyJointInput.Strength.IsCalculatedMaxHubStressValid =
                            keyTypeModelData.StressCalculationModelData.IsHubSafe;
                        keyJointInput.Strength.IsCalculatedMaxKeyStressValid =
                            keyTypeModelData.StressCalculationModelData.IsKeySafe;

                        keyJointInput.Strength.IsCalculatedMaxShaftSafetyFactorValid
                            = keyTypeModelData.StressCalculationModelData.CalculatedShaftSafityFactor_cShS
                              >= keyJointInput.Strength.ShaftSafetyFactor;
                        keyJointInput.Strength.IsCalculatedMaxHubSafetyFactorValid
                            = keyTypeModelData.StressCalculationModelData.CalculatedHubSafityFactor_cHS
                              >= keyJointInput.Strength.HubSafetyFactor;
                        keyJointInput.Strength.IsCalculatedMaxKeySafetyFactorValid
                            = keyTypeModelData.StressCalculationModelData.CalculatedKeySafityFactor_cKS
                              >= keyJointInput.Strength.KeySafetyFactor;

                        // Same conjunction as above, but each factor was compared with its own
                        // part's required value.
                        keyJointInput.Strength.AreStrengthCalculationResultsOk =
                            keyJointInput.Strength.IsCalculatedMaxShaftStressValid
                            && keyJointInput.Strength.IsCalculatedMaxHubStressValid
                            && keyJointInput.Strength.IsCalculatedMaxKeyStressValid
                            && keyJointInput.Strength.IsCalculatedMaxShaftSafetyFactorValid
                            && keyJointInput.Strength.IsCalculatedMaxHubSafetyFactorValid
                            && keyJointInput.Strength.IsCalculatedMaxKeySafetyFactorValid;
                    }

                    break;

                // The torques left in the model data by the calculation are taken as the allowable
                // values. Each input torque must not exceed its counterpart: for example, 200
                // against 250 passes, while 300 against 250 fails.
                case CalculationTarget.MaximumTorque:

                    keyJointInput.Strength.CalculatedNominalTorque
                        = keyTypeModelData.StressCalculationModelData.NominalTorque_NT;
                    keyJointInput.Strength.CalculatedMaximalTorque
                        = keyTypeModelData.StressCalculationModelData.MaximumTorque_MT;

                    keyJointInput.Strength.IsCalculatedNominalTorqueValid
                        = keyJointInput.OperatingCharacteristics.Torque.Value
                          <= keyJointInput.Strength.CalculatedNominalTorque;
                    keyJointInput.Strength.IsCalculatedMaximalTorqueValid
                        = keyJointInput.Strength.MaximumTorque.Value
                          <= keyJointInput.Strength.CalculatedMaximalTorque;

                    keyJointInput.Strength.AreStrengthCalculationResultsOk =
                        keyJointInput.Strength.IsCalculatedNominalTorqueValid
                        && keyJointInput.Strength.IsCalculatedMaximalTorqueValid;

                    break;

                // Stores the minimum lengths, recalculates the available key lengths, and passes
                // only if the chosen length covers the minimum active length on the shaft.
                case CalculationTarget.KeyLength:

                    // The index must lie within AvailableLengths. The length is read before
                    // RecalculateLengths, so it holds the length that was selected before the list
                    // is rebuilt.
                    keyJointInput.ParallelKey.Key.PreviousKeyLength =
                        keyJointInput.ParallelKey.Assembly.AvailableLengths[keyJointInput.ParallelKey.Assembly.LengthNumber];

                    keyJointInput.Strength.CalculatedMinActiveKeyLengthOnShaft
                        = keyTypeModelData.InfoModelData.MinKeyLengthOnShaft_mKLSh;
                    keyJointInput.Strength.CalculatedMinActiveKeyLengthOnHub
                        = keyTypeModelData.InfoModelData.MinKeyLengthOnHub_mKLH;


                    // The minimum allowable length is written into both the parallel and the taper
                    // key input, so RecalculateLengths can use it for either key type.
                    keyJointInput.ParallelKey.Key.MinAllowableKeyLength
                        = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
                    keyJointInput.Taper.Key.MinAllowableKeyLength
                        = keyTypeModelData.StressCalculationModelData.MinAllowableKeyLength_minAKL;
                    // Runs after the minimum lengths are stored and before CurrentLength is
                    // compared below. For example, a minimum of 32 against a current length of 36
                    // passes.
                    keyJointInput.RecalculateLengths();
                    // A standard key is compared against the selected table length, a custom key
                    // against its own length. Only the shaft side decides the result.
                    keyJointInput.Strength.IsCalculatedKeyLengthOnShaftValid =
                       (keyJointInput.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard
                             ? keyJointInput.Strength.CalculatedMinActiveKeyLengthOnShaft <=
                               keyJointInput.ParallelKey.Assembly.CurrentLength
                             : keyJointInput.Strength.CalculatedMinActiveKeyLengthOnShaft <=
                               keyJointInput.ParallelKey.Assembly.CustomLength);

                    keyJointInput.Strength.AreStrengthCalculationResultsOk =
                        keyJointInput.Strength.IsCalculatedKeyLengthOnShaftValid;


                    // Targets other than these three fall through the switch, leaving the validity
                    // flags and the pass flag as they were.
                    break;
            }


        }

        #endregion

    }
}
