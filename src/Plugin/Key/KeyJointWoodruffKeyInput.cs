/*
 * Holds every user input for a Woodruff key joint (model, assembly, key, shaft and hub keyways,
 * tool and tolerances) and keeps these inputs consistent with the bound shaft and hub geometry and
 * with the selected standard's dimension table. RecalculateStandardItems and UpdateStandardItems
 * are the two entry points. Each validates the inputs, chooses a key gauge from the table rows
 * returned by CollectGauges, derives the edge-removal ranges and fills the tolerance window with
 * nominal sizes and deviations. Unless a check fails first, each then finishes with SetLimits. All
 * table reads go through GetStandardTable and read fixed columns of the row given by a gauge's
 * ordinal number, so the gauge list, gauge index and edge-removal values must be refreshed before
 * the tolerance window is filled. DeleteBindingsFromOutside narrows the keyway choices when
 * connected plugin entities go away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Key
{
    public class KeyJointWoodruffKeyInput
    {
        /// <summary>
        /// Every sub-input is created together with the instance, and the methods below read and
        /// write them directly with no null checks.
        /// </summary>
        public WoodruffKeyJointModelInput Model { get; set; } = new WoodruffKeyJointModelInput();
        public WoodruffKeyJointAssemblyInput Assembly { get; set; } = new WoodruffKeyJointAssemblyInput();
        public WoodruffKeyJointKeyInput Key { get; set; } = new WoodruffKeyJointKeyInput();
        public WoodruffKeyJointShaftInput ShaftKeyway { get; set; } = new WoodruffKeyJointShaftInput();
        public WoodruffKeyJointHubInput HubKeyway { get; set; } = new WoodruffKeyJointHubInput();
        public WoodruffKeyJointToolInput Tool { get; set; } = new WoodruffKeyJointToolInput();
        public KeyJointWoodruffKeyTolerancesInput Tolerances { get; set; } = new KeyJointWoodruffKeyTolerancesInput();

        /// <summary>
        /// Copies state one sub-input at a time through each part's own Assign, so this instance
        /// keeps its own sub-objects rather than sharing those of other; how deep each copy goes
        /// depends on those Assign methods.
        /// </summary>
        internal void Assign(KeyJointWoodruffKeyInput other)
        {
            Model.Assign(other.Model);
            Assembly.Assign(other.Assembly);
            Key.Assign(other.Key);
            ShaftKeyway.Assign(other.ShaftKeyway);
            HubKeyway.Assign(other.HubKeyway);
            Tool.Assign(other.Tool);
            Tolerances.Assign(other.Tolerances);
        }


        /// <summary>
        /// Full recalculation, driven by the change flags in data.Options and by the shaft and hub
        /// bound in data.Binding. It writes back into data.KeyTypeModelData (the start-condition
        /// flag and the shaft diameter) as well as into this input. A failed validity check or an
        /// empty gauge list ends the method early, leaving the tolerance window and limits as the
        /// previous pass left them.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            var binding = data.Binding;
            var recalcData = data.Options;
            var isKeyStandard = Model.KeyCreationType == KeyCreationType.Standard;
            // Start conditions are assumed to be met here; the keyway-source checks further down
            // clear the flag when a requested keyway has no shaft or hub to go on.
            data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;

            // When the custom shaft length changed, the input's diameter is first reset from the
            // model data, so later steps start from the model's value.
            if (recalcData.CustomShaftLengthChanged)
            {
                Assembly.ShaftDiameter.Set(data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD);
            }

            // Computed at the start because it depends only on the model data, not on anything
            // this method changes later.
            ShaftKeyway.ConeCompensationForFakePrototypeLength = CalculateConeCompensationForFakePrototypeLength(data.KeyTypeModelData);

            // The form type and the edge types forced by the standard must be in place before the
            // gauges are collected and the edge ranges are read.
            ConvertFormType();
            if (isKeyStandard)
            {
                StandardConstrains();
            }

            // For a cone bore the shaft keyway offset comes from the shaft keyway model data; for
            // any other bore it follows the assembly's key offset. For a cone bore it is set again
            // near the end from the current key diameter.
            if (data.KeyTypeModelData.InfoModelData.HubBoreType == HubBoreType.Cone)
            {
                ShaftKeyway.ShaftKeywayOffsetAgaistBase.Set(data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB);
            }
            else
            {
                ShaftKeyway.ShaftKeywayOffsetAgaistBase.Set(data.KeyTypeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB);
            }

            // All four selection flags are cleared and rebuilt from the current binding and
            // creation modes, so a selection from an earlier pass cannot carry over.
            ShaftKeyway.IsNativeShaftSelected = false;
            HubKeyway.IsNativeHubSelected = false;
            ShaftKeyway.IsPluginShaftSelected = false;
            HubKeyway.IsPluginHubSelected = false;

            var isShaftByNativeCommandChanged = false;
            var isHubByNativeCommandChanged = false;


            // A native shaft counts as selected only when a shaft is bound, its keyway is made by
            // the native command and its cylinder diameter is non-zero; a zero diameter is treated
            // as no selection.
            if (binding.ShaftLocal != null && data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand)
            {
                if (!Utils.DoublesAreEqual(binding.ShaftLocal.CylinderDiameter, 0))
                {
                    ShaftKeyway.IsNativeShaftSelected = true;
                }
            }

            if (binding.HubLocal != null && data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand)
            {
                if (!Utils.DoublesAreEqual(binding.HubLocal.CylinderDiameter, 0))
                {
                    HubKeyway.IsNativeHubSelected = true;
                }
            }

            // Keyways made on a plugin detail or through a subcommand count as plugin-selected
            // whether or not anything is bound.
            if (data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
                data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                ShaftKeyway.IsPluginShaftSelected = true;
            }

            if (data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
                data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                HubKeyway.IsPluginHubSelected = true;
            }

            // If the key is not created on its own and a shaft keyway is requested (Both or
            // ShaftKeyway) but neither a native nor a plugin shaft is selected, start conditions
            // fail. The method still goes on, and the hub check below works the same way.
            if (!ShaftKeyway.IsNativeShaftSelected && !ShaftKeyway.IsPluginShaftSelected && !Model.CreateOnlyKey)
            {
                if ((Model.KeywaysToCreate == KeywaysToCreate.Both || (Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway)))
                {
                    data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            if (!HubKeyway.IsNativeHubSelected && !HubKeyway.IsPluginHubSelected && !Model.CreateOnlyKey)
            {
                if ((Model.KeywaysToCreate == KeywaysToCreate.Both || Model.KeywaysToCreate == KeywaysToCreate.HubKeyway))
                {
                    data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            // A native shaft's cylinder takes precedence over the typed diameter. When the two
            // differ, the input takes the cylinder diameter passed through ApproxTo(5), and the
            // change is recorded so that gauge selection restarts further down.
            if (binding.ShaftLocal != null && data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand)
            {
                if (!Utils.DoublesAreEqual(binding.ShaftLocal.CylinderDiameter, 0))
                {
                    if (!Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, binding.ShaftLocal.CylinderDiameter))
                    {
                        Assembly.ShaftDiameter.Value = binding.ShaftLocal.CylinderDiameter.ApproxTo(5);
                        isShaftByNativeCommandChanged = true;
                    }
                }
            }

            // The direction of the sync depends on the bore. A cylinder bore pushes the input
            // diameter into the model data, while any other bore pulls the model's diameter into
            // the input and overrides what was typed or read above.
            if (data.KeyTypeModelData.InfoModelData.HubBoreType == HubBoreType.Cylinder)
            {
                data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD = Assembly.ShaftDiameter.Value;
            }
            else
            {
                Assembly.ShaftDiameter.Value = data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            }

            // The hub cylinder is used only when it differs from the current shaft diameter and,
            // if a shaft is bound, also from the shaft's cylinder, so a hub and shaft that report
            // the same cylinder are not counted twice. Before the bore exists, the hub cylinder
            // sets the shaft diameter; once it exists, the value is stored as the hub outer
            // diameter.
            if (binding.HubLocal != null && data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand)
            {
                if (!Utils.DoublesAreEqual(binding.HubLocal.CylinderDiameter, 0))
                {
                    if (!Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, binding.HubLocal.CylinderDiameter) &&
                        (binding.ShaftLocal == null || binding.HubLocal.CylinderDiameter != binding.ShaftLocal.CylinderDiameter))
                    {
                        if (!data.KeyTypeModelData.AssemblyModelData.IsBoreCreated)
                        {
                            Assembly.ShaftDiameter.Value = binding.HubLocal.CylinderDiameter.ApproxTo(5);
                        }
                        else
                        {
                            HubKeyway.HubOuterDiameter = binding.HubLocal.CylinderDiameter.ApproxTo(5);
                        }
                        isHubByNativeCommandChanged = true;
                    }
                }
            }


            // Both checks report into the shared error container, and either one failing stops the
            // recalculation here, before the gauges and tolerances are touched.
            if (!CheckInputValidity(data.KeyTypeModelData))
            {
                return;
            }
            if (!CheckCustomParametersValidity(data.KeyTypeModelData))
            {
                return;
            }

            if (isKeyStandard)
            {
                // For standard keys the gauge list is rebuilt on every pass from the current shaft
                // diameter. With no matching row the method stops, which also skips the tolerance
                // window, the active length and the limits.
                Assembly.AvailableGauges = CollectGauges();

                if (Assembly.AvailableGauges.Count < 1)
                {
                    return;
                }

                // After any change that alters which rows match (diameter, standard, native
                // selection, manual gauge input, series or creation type), the last gauge in the
                // list is chosen; with three matching gauges, for example, GaugeNumber becomes 2.
                if (recalcData.ShaftDiameterChanged || recalcData.StandartChanged || isShaftByNativeCommandChanged ||
                    isHubByNativeCommandChanged || recalcData.EnableManualKeyGaugeInput || recalcData.WoodruffSeriesChanged || 
                    recalcData.KeyCreationTypeChanged)
                {
                    Assembly.GaugeNumber = Assembly.AvailableGauges.Count - 1;
                }

                // Edge ranges are read before the index check below, which is possible because
                // SetEdgeRemovalValues returns untouched for an index outside the list.
                SetEdgeRemovalValues();

                // An index that fails the InRange test against the list size falls back to the
                // first gauge in the list.
                if (!Assembly.GaugeNumber.InRange(0, Assembly.AvailableGauges.Count))
                {
                    Assembly.GaugeNumber = 0;
                }

                // Normally the table row of the chosen gauge is remembered in OrdinalNumber. When
                // only the create-only-key option changed and neither keyway is to be created, the
                // remembered row is put back as the gauge index instead.
                if (!recalcData.CreateOnlyKeyChanged)
                {
                    Assembly.OrdinalNumber = Assembly.AvailableGauges[Assembly.GaugeNumber].OrdinalNumber;
                }
                else
                {
                    if (!data.KeyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated && !data.KeyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
                    {
                        Assembly.GaugeNumber = Assembly.OrdinalNumber;
                    }
                }

                // Each edge-removal value is reset to the middle of its range when the diameter or
                // standard changed, or when the value lies outside the range; the 1e-06 added to
                // the maximum keeps values that sit just above it. A range of 0.16 to 0.25, for
                // example, gives 0.205.
                if (recalcData.ShaftDiameterChanged || recalcData.StandartChanged || !Key.EdgeRemovalValue.Value.InRange(Key.MinEdgeRemovalValue, Key.MaxEdgeRemovalValue + 1e-06))
                {
                    Key.EdgeRemovalValue.Set((Key.MinEdgeRemovalValue + Key.MaxEdgeRemovalValue) / 2);
                }
                if (recalcData.ShaftDiameterChanged || recalcData.StandartChanged || !ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value.InRange(ShaftKeyway.MinShaftKeywayEdgeRemovalValue, ShaftKeyway.MaxShaftKeywayEdgeRemovalValue + 1e-06))
                {
                    ShaftKeyway.ShaftKeywayEdgeRemovalValue.Set((ShaftKeyway.MinShaftKeywayEdgeRemovalValue + ShaftKeyway.MaxShaftKeywayEdgeRemovalValue) / 2);
                }
                if (recalcData.ShaftDiameterChanged || recalcData.StandartChanged || !HubKeyway.HubKeywayEdgeRemovalValue.Value.InRange(HubKeyway.MinHubKeywayEdgeRemovalValue, HubKeyway.MaxHubKeywayEdgeRemovalValue + 1e-06))
                {
                    HubKeyway.HubKeywayEdgeRemovalValue.Set((HubKeyway.MinHubKeywayEdgeRemovalValue + HubKeyway.MaxHubKeywayEdgeRemovalValue) / 2);
                }
            }

            // The hub length is taken from the bound hub when the keyway is neither a subcommand
            // nor created on a plugin entity, and a hub is bound.
            if (!(data.KeyTypeModelData.GeneralModelData.IsSubcommand || data.KeyTypeModelData.HubKeywayModelData.IsHubKeywayCreatedOnPluginEntity) && binding.HubLocal != null)
            {
                HubKeyway.HubLength = binding.HubLocal.EndToEndDistance;
            }

            // The tolerance window has to be filled before Tolerances recalculates and before
            // SetLimits turns the nominals and deviations into limits.
            SetValuesInToleranceWindow(data);

            Tolerances.RecalculateStandardItems(data);

            // The active length comes from the DIN 6892 B supporting-length calculation. For a
            // standard key it uses the diameter (column 6) and height (column 5) of the selected
            // gauge's row; a custom key uses the typed diameter and height.
            if (isKeyStandard)
            {
                Key.ActiveKeyLength = KeyStressCalculationMethodDIN6892B.KeyLengthSupportingWoodruffCalculation(
                    GetCurrentWoodruffKeyDiameter(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber),
                    GetCurrentWoodruffKeyHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
            }
            else
            {
                Key.ActiveKeyLength = KeyStressCalculationMethodDIN6892B.KeyLengthSupportingWoodruffCalculation(
                    Assembly.CustomDiameter,
                    Assembly.CustomHeight);
            }

            // Hub thickness is half the difference between the outer and inner cylinder diameters;
            // 40 and 20, for example, give 10.
            if (binding.HubLocal != null)
            {
                HubKeyway.HubThickenss = (binding.HubLocal.CylinderDiameter - binding.HubLocal.InnerCylinderDiameter) / 2;
                HubKeyway.HubOuterDiameter = binding.HubLocal.CylinderDiameter;
            }

            // For a cone bore, SetLimits runs first so that GetCurrentDiameter reads limits built
            // from the values just set. The offset is then half of the shaft step length minus the
            // key diameter; a step length of 30 and a diameter of 19, for example, give 5.5.
            if (data.KeyTypeModelData.InfoModelData.HubBoreType == HubBoreType.Cone)
            {
                SetLimits();
                ShaftKeyway.ShaftKeywayOffsetAgaistBase.Set((data.KeyTypeModelData.InfoModelData.ShaftStepLength - GetCurrentDiameter()) / 2);
            }

            // The final limits reflect every nominal value and deviation set above; for a cone
            // bore this is the second call.
            SetLimits();
        }

        /// <summary>
        /// A zero id means no plugin entity is connected on that side. With neither connected, the
        /// key is freed and made alone with no keyways. With only the hub connected, only the hub
        /// keyway is kept. With only the shaft connected, only the shaft keyway is kept and the hub
        /// plugin flag is cleared. With both connected, nothing changes.
        /// </summary>
        internal void DeleteBindingsFromOutside(ulong connectedShaftPluginEntityId, ulong connectedHubPluginEntityId)
        {
            if (connectedShaftPluginEntityId == 0)
            {
                ShaftKeyway.IsPluginShaftSelected = false;
                if (connectedHubPluginEntityId == 0)
                {
                    Model.IsKeyFreed = true;
                    Model.CreateOnlyKey = true;
                    ShaftKeyway.IsPluginShaftSelected = false;
                    HubKeyway.IsPluginHubSelected = false;
                    HubKeyway.IsHubKeywayToBeCreated = false;
                    ShaftKeyway.IsShaftKeywayToBeCreated = false;
                }
                else
                {
                    Model.KeywaysToCreate = KeywaysToCreate.HubKeyway;
                }
            }
            else
            {
                if (connectedHubPluginEntityId == 0)
                {
                    HubKeyway.IsPluginHubSelected = false;
                    Model.KeywaysToCreate = KeywaysToCreate.ShaftKeyway;
                }
            }
        }

        /// <summary>
        /// Lighter update than RecalculateStandardItems. Validation runs before any flag changes,
        /// and the native selection flags are not rebuilt here, so they keep their values from the
        /// last recalculation. Only the plugin flags are re-derived from the creation modes.
        /// </summary>
        internal void UpdateStandardItems(KeyTypeModelData keyTypeModelData, bool isUndo = false)
        {
            var isKeyStandard = Model.KeyCreationType == KeyCreationType.Standard;
            keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;

            if (!CheckInputValidity(keyTypeModelData))
            {
                return;
            }
            if (!CheckCustomParametersValidity(keyTypeModelData))
            {
                return;
            }

            ShaftKeyway.IsPluginShaftSelected = false;
            HubKeyway.IsPluginHubSelected = false;
            if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
                keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                ShaftKeyway.IsPluginShaftSelected = true;
            }

            if (keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
                keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                HubKeyway.IsPluginHubSelected = true;
            }

            // Any selected shaft or hub source turns off create-only-key, so the start-condition
            // checks below apply to it.
            if (ShaftKeyway.IsNativeShaftSelected || HubKeyway.IsNativeHubSelected || ShaftKeyway.IsPluginShaftSelected || HubKeyway.IsPluginHubSelected)
            {
                Model.CreateOnlyKey = false;
            }

            if (!ShaftKeyway.IsNativeShaftSelected && !ShaftKeyway.IsPluginShaftSelected && !Model.CreateOnlyKey)
            {
                if (Model.KeywaysToCreate == KeywaysToCreate.Both || Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway)
                {
                    keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            if (!HubKeyway.IsNativeHubSelected && !HubKeyway.IsPluginHubSelected && !Model.CreateOnlyKey)
            {
                if (Model.KeywaysToCreate == KeywaysToCreate.Both || Model.KeywaysToCreate == KeywaysToCreate.HubKeyway)
                {
                    keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            ConvertFormType();
            if (isKeyStandard)
            {
                // For standard keys the shaft diameter is clamped to the supported range before
                // any gauge lookup uses it.
                StandardConstrains();
                ShaftDiameterConstrain();

                // The gauge list is collected only when it is empty, with isUndo as the find-all
                // option. The selected gauge's table row is captured before the list is rebuilt
                // with find-all enabled, since the rebuild can shift positions. In create-only-key
                // mode that captured row then becomes the gauge index.
                var selectedGaugeIndex = -1;
                if (Assembly.AvailableGauges.Count == 0)
                {
                    Assembly.AvailableGauges = CollectGauges(isUndo);
                }
                if (!Assembly.GaugeNumber.InRange(0, Assembly.AvailableGauges.Count))
                {
                    Assembly.GaugeNumber = 0;
                }
                selectedGaugeIndex = Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber;

                // Passing true means the rebuilt list covers all rows whenever only the key is
                // created; otherwise the search mode follows CollectGauges' other rules.
                Assembly.AvailableGauges = CollectGauges(true);

                if (Model.CreateOnlyKey && selectedGaugeIndex >= 0)
                {
                    Assembly.GaugeNumber = selectedGaugeIndex;
                }

                SetEdgeRemovalValues();

                if (!Assembly.GaugeNumber.InRange(0, Assembly.AvailableGauges.Count))
                {
                    Assembly.GaugeNumber = 0;
                }

                // Same midpoint reset as in the recalculation, but applied only to values that
                // fall outside their range, with KeysCommonConstants.MinOversizeMargin as the
                // slack on the upper bound.
                if (!Key.EdgeRemovalValue.Value.InRange(Key.MinEdgeRemovalValue, Key.MaxEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                {
                    Key.EdgeRemovalValue.Set((Key.MinEdgeRemovalValue + Key.MaxEdgeRemovalValue) / 2);
                }

                if (!ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value.InRange(ShaftKeyway.MinShaftKeywayEdgeRemovalValue, ShaftKeyway.MaxShaftKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                {
                    ShaftKeyway.ShaftKeywayEdgeRemovalValue.Set((ShaftKeyway.MinShaftKeywayEdgeRemovalValue + ShaftKeyway.MaxShaftKeywayEdgeRemovalValue) / 2);
                }

                if (!HubKeyway.HubKeywayEdgeRemovalValue.Value.InRange(HubKeyway.MinHubKeywayEdgeRemovalValue, HubKeyway.MaxHubKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                {
                    HubKeyway.HubKeywayEdgeRemovalValue.Set((HubKeyway.MinHubKeywayEdgeRemovalValue + HubKeyway.MaxHubKeywayEdgeRemovalValue) / 2);
                }
            }

            SetValuesInToleranceWindow(keyTypeModelData);

            Tolerances.UpdateStandardItems(keyTypeModelData);

            SetLimits();
        }

        /// <summary>
        /// For standard keys with automatic gauge selection, the shaft diameter is checked against
        /// the standard's minimum and maximum and the message is formatted with both. For cylinder
        /// bores the key offset is checked against 0 and double.MaxValue. The result is false if
        /// the container holds any calculation-locking message, including ones added before this
        /// call.
        /// </summary>
        internal bool CheckInputValidity(KeyTypeModelData keyTypeModelData)
        {
            ErrorMessagesContainer messagesContainer = keyTypeModelData.ErrorMessagesContainer;
            
            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard && !keyTypeModelData.AssemblyModelData.IsKeyGaugeSelectionManual)
            {
                messagesContainer.CheckInputData(Assembly.ShaftDiameter, CommonCommands.WoodruffKeyShaftMinDiameter(keyTypeModelData),
                    CommonCommands.WoodruffKeyShaftMaxDiameter(keyTypeModelData),
                    string.Format(Resources.IDS_KeyJoint_Key_Input_WrongShaftDiameter,
                        CommonCommands.WoodruffKeyShaftMinDiameter(keyTypeModelData),
                        CommonCommands.WoodruffKeyShaftMaxDiameter(keyTypeModelData)), true);
            }
            if (keyTypeModelData.InfoModelData.HubBoreType == HubBoreType.Cylinder)
            {
                messagesContainer.CheckInputData(Assembly.KeyOffsetAgainstBase, 0, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongXOffset, true);
            }

            if (messagesContainer.Messages.Where(it => it.LockCalculation).Count() > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Standard keys pass at once. For custom keys, width and diameter are checked from 0
        /// upward and height from 0 up to half the diameter; a diameter of 19, for example, allows
        /// heights up to 9.5, and the message carries those bounds.
        /// </summary>
        internal bool CheckCustomParametersValidity(KeyTypeModelData keyTypeModelData)
        {
            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                return true;
            }

            ErrorMessagesContainer messagesContainer = keyTypeModelData.ErrorMessagesContainer;

            messagesContainer.CheckInputData(Assembly.CustomWidth, 0, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongWoodruffCustomWidth, true);
            messagesContainer.CheckInputData(Assembly.CustomDiameter, 0, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongWoodruffCustomDiameter, true);
            messagesContainer.CheckInputData(Assembly.CustomHeight, 0, Assembly.CustomDiameter / 2d, 
                string.Format(Resources.IDS_KeyJoint_Key_Input_WrongWoodruffCustomHeight, 0d, (Assembly.CustomDiameter / 2d)), true);

            if (messagesContainer.Messages.Where(it => it.LockCalculation).Count() > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Forces edge types by standard for standard keys only. GOST 24071 always chamfers the key
        /// but rounds the keyways only when IsAssemblyCrucial is set, ISO 3912 chamfers the key and
        /// rounds both keyways, and DIN 6888 rounds the keyways and leaves the key's edge type as
        /// it is.
        /// </summary>
        public void StandardConstrains()
        {
            if (Model.KeyCreationType == KeyCreationType.Standard)
            {
                switch (Model.Standard)
                {
                    default: return;

                    case StandardForWoodruffKey.GOST24071:
                        {
                            Key.KeyEdgeType = KeyEdgeType.Chamfered;
                            if (Assembly.IsAssemblyCrucial)
                            {
                                ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                                HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                            }
                            break;
                        }

                    case StandardForWoodruffKey.ISO3912:
                        {
                            Key.KeyEdgeType = KeyEdgeType.Chamfered;
                            ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                            HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                            break;
                        }

                    case StandardForWoodruffKey.DIN6888:
                        {
                            ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                            HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// ISO 3912 reads the same table as GOST 24071, so every column index used below holds for
        /// both. Any other standard gets an empty 0×0 table and false, and callers then return 0 or
        /// an empty list instead of indexing.
        /// </summary>
        private bool GetStandardTable(out double[,] table)
        {
            table = new double[0, 0];

            switch (Model.Standard)
            {
                case StandardForWoodruffKey.GOST24071:
                    {
                        table = StandardTables.Instance.Gost24071;
                        return true;
                    }

                case StandardForWoodruffKey.ISO3912:
                    {
                        table = StandardTables.Instance.Gost24071;
                        return true;
                    }

                case StandardForWoodruffKey.DIN6888:
                    {
                        table = StandardTables.Instance.Din6888;
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// The search uses the exact shaft diameter by default, exact and smaller gauges under
        /// manual gauge selection, and all rows when only the key is created and useFindAllOption
        /// is true; this last rule overrides the manual one. Without a table the result is an empty
        /// list.
        /// </summary>
        public List<AvailableGauge> CollectGauges(bool useFindAllOption = true)
        {
            var typeOfSearch = TypeOfKeyGaugeSearch.UseExactShaftDiameter;

            if (Assembly.IsKeyGaugeSelectionManual)
            {
                typeOfSearch = TypeOfKeyGaugeSearch.FindExactAndSmallerGauges;
            }
            if (Model.CreateOnlyKey && useFindAllOption)
            {
                typeOfSearch = TypeOfKeyGaugeSearch.FindAll;
            }
            if (GetStandardTable(out var table))
            {
                return CommonCommands.GetTXTTableDataArray(KeyType.Woodruff, Assembly.ShaftDiameter, table, Assembly.WoodruffKeyTypeSeries, typeOfSearch);
            }

            return new List<AvailableGauge>();
        }

        /// <summary>
        /// Maps the standard-specific form choice onto the generic Type1/Type2. Normal forms become
        /// Type1, while GOST low form and ISO Whitney form become Type2, and DIN is always Type1.
        /// Custom keys use the GOST choice. A form value matching no case leaves KeyFormType
        /// unchanged.
        /// </summary>
        public void ConvertFormType()
        {
            if (Model.KeyCreationType == KeyCreationType.Standard)
            {
                switch (Model.Standard)
                {
                    default: return;

                    case StandardForWoodruffKey.GOST24071:
                        {
                            switch (Key.GOST24071Version)
                            {
                                case KeyFormTypeForGOST24071.NormalForm:
                                    Key.KeyFormType = KeyFormType.Type1;
                                    break;

                                case KeyFormTypeForGOST24071.LowForm:
                                    Key.KeyFormType = KeyFormType.Type2;
                                    break;
                            }
                            break;
                        }

                    case StandardForWoodruffKey.ISO3912:
                        {
                            switch (Key.ISO3912Version)
                            {
                                case KeyFormTypeForISO3912.NormalForm:
                                    Key.KeyFormType = KeyFormType.Type1;
                                    break;

                                case KeyFormTypeForISO3912.WhitneyForm:
                                    Key.KeyFormType = KeyFormType.Type2;
                                    break;
                            }
                            break;
                        }

                    case StandardForWoodruffKey.DIN6888:
                        {
                            Key.KeyFormType = KeyFormType.Type1;
                            break;
                        }
                }
            }
            else
            {
                switch (Key.GOST24071Version)
                {
                    case KeyFormTypeForGOST24071.NormalForm:
                        Key.KeyFormType = KeyFormType.Type1;
                        break;

                    case KeyFormTypeForGOST24071.LowForm:
                        Key.KeyFormType = KeyFormType.Type2;
                        break;
                }
            }
        }

        /// <summary>
        /// Clamps the shaft diameter to 3–45 for all three standards; 2, for example, becomes 3 and
        /// 50 becomes 45, while values in between are untouched.
        /// </summary>
        public void ShaftDiameterConstrain()
        {
            switch (Model.Standard)
            {
                case StandardForWoodruffKey.GOST24071:
                case StandardForWoodruffKey.ISO3912:
                case StandardForWoodruffKey.DIN6888:
                    {
                        if (Assembly.ShaftDiameter < 3d)
                        {
                            Assembly.ShaftDiameter.Set(3d);
                        }
                        else if (Assembly.ShaftDiameter > 45d)
                        {
                            Assembly.ShaftDiameter.Set(45d);
                        }
                        break;
                    }
            }
        }
        
        /// <summary>
        /// Returns without change when the gauge index is outside the list. The key's edge range
        /// comes from columns 7 and 8 of the gauge's row, and the keyway ranges from columns 13 and
        /// 14 (GOST, ISO) or 16 and 17 (DIN). Shaft and hub keyways always receive the same range.
        /// </summary>
        public void SetEdgeRemovalValues()
        {
            if (Assembly.GaugeNumber < 0 || Assembly.GaugeNumber >= Assembly.AvailableGauges.Count())
            {
                return;
            }

            if (GetStandardTable(out var table))
            {
                switch (Model.Standard)
                {
                    case StandardForWoodruffKey.GOST24071:
                    case StandardForWoodruffKey.ISO3912:
                        Key.MinEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 7];
                        Key.MaxEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 8];
                        ShaftKeyway.MinShaftKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 13];
                        ShaftKeyway.MaxShaftKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 14];
                        HubKeyway.MinHubKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 13];
                        HubKeyway.MaxHubKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 14];
                        break;

                    case StandardForWoodruffKey.DIN6888:
                        Key.MinEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 7];
                        Key.MaxEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 8];
                        ShaftKeyway.MinShaftKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 16];
                        ShaftKeyway.MaxShaftKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 17];
                        HubKeyway.MinHubKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 16];
                        HubKeyway.MaxHubKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 17];
                        break;
                }
            }
        }

        /// <summary>
        /// In these getters, i is the table row (a gauge's OrdinalNumber), not a position in
        /// AvailableGauges, and each returns 0 when the standard has no table. Height is column 5,
        /// width column 4 and diameter column 6.
        /// </summary>
        public double GetCurrentWoodruffKeyHeight(int i)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                result = table[i, 5];
            }
            return result;
        }

        public double GetCurrentWoodruffKeyWidth(int i)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                result = table[i, 4];
            }
            return result;
        }

        public double GetCurrentWoodruffKeyDiameter(int i)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                result = table[i, 6];
            }

            return result;
        }

        /// <summary>
        /// Default shaft keyway height, column 9, as used for GOST and ISO in the tolerance window.
        /// </summary>
        public double GetCurrentWoodruffShaftKeywayHeight(int i)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                result = table[i, 9];
            }

            return result;
        }

        /// <summary>
        /// Series1 reads column 9 and Series2 reads column 10; any other series value gives 0.
        /// </summary>
        public double GetCurrentWoodruffShaftKeywayHeight(WoodruffKeyTypeSeries woodruffKeyTypeSeries, int i)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                switch (woodruffKeyTypeSeries)
                {
                    case WoodruffKeyTypeSeries.Series1:
                        result = table[i, 9];
                        break;

                    case WoodruffKeyTypeSeries.Series2:
                        result = table[i, 10];
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// DIN row A reads column 9 and row B reads column 10, the same columns as the series
        /// overload above.
        /// </summary>
        public double GetCurrentWoodruffShaftKeywayHeight(DIN6888KeyRow DIN6888KeyRow, int i)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                switch (DIN6888KeyRow)
                {
                    case DIN6888KeyRow.A:
                        result = table[i, 9];
                        break;

                    case DIN6888KeyRow.B:
                        result = table[i, 10];
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Default hub keyway height is column 11; the series and DIN-row overloads below read
        /// column 12 or 13.
        /// </summary>
        public double GetCurrentWoodruffHubKeywayHeight(int i)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                result = table[i, 11];
            }

            return result;
        }

        public double GetCurrentWoodruffHubKeywayHeight(WoodruffKeyTypeSeries woodruffKeyTypeSeries, int i)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                switch (woodruffKeyTypeSeries)
                {
                    case WoodruffKeyTypeSeries.Series1:
                        result = table[i, 12];
                        break;

                    case WoodruffKeyTypeSeries.Series2:
                        result = table[i, 13];
                        break;
                }
            }

            return result;
        }

        public double GetCurrentWoodruffHubKeywayHeight(DIN6888KeyRow DIN6888KeyRow, int i)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                switch (DIN6888KeyRow)
                {
                    case DIN6888KeyRow.A:
                        result = table[i, 12];
                        break;

                    case DIN6888KeyRow.B:
                        result = table[i, 13];
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// The standard argument chooses the column (10 for GOST and ISO, 11 for DIN), while the
        /// table itself still follows Model.Standard.
        /// </summary>
        public double GetCurrentWoodruffShaftKeywayHightUpperTolerance(StandardForWoodruffKey standardForWoodruffKey, int index)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                switch (standardForWoodruffKey)
                {
                    case StandardForWoodruffKey.GOST24071:
                    case StandardForWoodruffKey.ISO3912:
                        result = table[index, 10];
                        break;

                    case StandardForWoodruffKey.DIN6888:
                        result = table[index, 11];
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// The series argument matters only for DIN, where Series1 reads column 14 and Series2
        /// reads column 15; GOST and ISO always read column 12.
        /// </summary>
        public double GetCurrentWoodruffHubKeywayHightUpperTolerance(StandardForWoodruffKey standardForWoodruffKey, WoodruffKeyTypeSeries woodruffKeyTypeSeries, int index)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                switch (standardForWoodruffKey)
                {
                    case StandardForWoodruffKey.GOST24071:
                    case StandardForWoodruffKey.ISO3912:
                        result = table[index, 12];
                        break;

                    case StandardForWoodruffKey.DIN6888:
                        switch (woodruffKeyTypeSeries)
                        {
                            case WoodruffKeyTypeSeries.Series1:
                                result = table[index, 14];
                                break;

                            case WoodruffKeyTypeSeries.Series2:
                                result = table[index, 15];
                                break;
                        }
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Column 18 of the row; the tolerance window uses it as the lower deviation of the key
        /// diameter for DIN keys.
        /// </summary>
        public double GetCurrentWoodruffKeyDiameterLowerTolerance(int index)
        {
            var result = 0d;
            if (GetStandardTable(out var table))
            {
                result = table[index, 18];
            }

            return result;
        }

        private void SetValuesInToleranceWindow(KeyJointIntermediateRecalculationData data)
        {
            SetValuesInToleranceWindow(data.KeyTypeModelData);
        }

        /// <summary>
        /// For standard keys, nominal sizes come from the selected gauge's row. For custom keys,
        /// nominal sizes come from the typed values with all deviations zero, so every limit equals
        /// its nominal.
        /// </summary>
        private void SetValuesInToleranceWindow(KeyTypeModelData data)
        {
            if (Model.KeyCreationType == KeyCreationType.Standard)
            {
                Tolerances.Parameters.KeyWidth.NominalValue.Set(GetCurrentWoodruffKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.KeyHeight.NominalValue.Set(GetCurrentWoodruffKeyHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.KeyDiameter.NominalValue.Set(GetCurrentWoodruffKeyDiameter(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                // The custom fields are overwritten with the standard nominals, so switching to a
                // custom key starts from the current standard sizes.
                Assembly.CustomDiameter = Tolerances.Parameters.KeyDiameter.NominalValue;
                Assembly.CustomWidth = Tolerances.Parameters.KeyWidth.NominalValue;
                Assembly.CustomHeight = Tolerances.Parameters.KeyHeight.NominalValue;

                Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Set(GetCurrentWoodruffKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                // DIN chooses the shaft keyway height by key row A or B; the other standards use
                // the default column.
                if (data.GeneralModelData.StandardForWoodruffKey == StandardForWoodruffKey.DIN6888)
                {
                    Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Set(GetCurrentWoodruffShaftKeywayHeight(data.AssemblyModelData.DIN6888KeyRow, Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                }
                else
                {
                    Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Set(GetCurrentWoodruffShaftKeywayHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                }
                Tolerances.Parameters.ShaftKeywayDiameter.NominalValue.Set(GetCurrentWoodruffKeyDiameter(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));

                Tolerances.Parameters.HubKeywayWidth.NominalValue.Set(GetCurrentWoodruffKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                // DIN also sets the key diameter tolerance: the lower deviation comes from column
                // 18 and the upper deviation is 0, so the upper limit equals the nominal.
                if (data.GeneralModelData.StandardForWoodruffKey == StandardForWoodruffKey.DIN6888)
                {
                    Tolerances.Parameters.HubKeywayHeight.NominalValue.Set(GetCurrentWoodruffHubKeywayHeight(data.AssemblyModelData.DIN6888KeyRow, Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                    Tolerances.Parameters.KeyDiameter.LowerValue.Set(GetCurrentWoodruffKeyDiameterLowerTolerance(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                    Tolerances.Parameters.KeyDiameter.UpperValue.Set(0);
                }
                else
                {
                    Tolerances.Parameters.HubKeywayHeight.NominalValue.Set(GetCurrentWoodruffHubKeywayHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                }

                Tolerances.Parameters.ShaftKeywayHeight.UpperValue.Set(GetCurrentWoodruffShaftKeywayHightUpperTolerance(data.GeneralModelData.StandardForWoodruffKey, Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.HubKeywayHeight.UpperValue.Set(GetCurrentWoodruffHubKeywayHightUpperTolerance(data.GeneralModelData.StandardForWoodruffKey, data.AssemblyModelData.WoodruffKeyTypeSeries, Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));

                // Facet deviations are chosen so that the limits land on the edge-removal range. A
                // value of 0.2 with a range of 0.16 to 0.25, for example, gives deviations of
                // −0.04 and +0.05, and SetLimits then yields limits of 0.16 and 0.25.
                Tolerances.Parameters.ShaftKeywayFacet.NominalValue.Set(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value);
                Tolerances.Parameters.ShaftKeywayFacet.LowerValue.Set(-ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value + ShaftKeyway.MinShaftKeywayEdgeRemovalValue);
                Tolerances.Parameters.ShaftKeywayFacet.UpperValue.Set(ShaftKeyway.MaxShaftKeywayEdgeRemovalValue - ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value);

                Tolerances.Parameters.HubKeywayFacet.NominalValue.Set(HubKeyway.HubKeywayEdgeRemovalValue.Value);
                Tolerances.Parameters.HubKeywayFacet.LowerValue.Set(-HubKeyway.HubKeywayEdgeRemovalValue.Value + HubKeyway.MinHubKeywayEdgeRemovalValue);
                Tolerances.Parameters.HubKeywayFacet.UpperValue.Set(HubKeyway.MaxHubKeywayEdgeRemovalValue - HubKeyway.HubKeywayEdgeRemovalValue.Value);
            }
            else
            {
                Tolerances.Parameters.KeyWidth.NominalValue.Set(Assembly.CustomWidth);
                Tolerances.Parameters.KeyHeight.NominalValue.Set(Assembly.CustomHeight);
                Tolerances.Parameters.KeyDiameter.NominalValue.Set(Assembly.CustomDiameter);

                Tolerances.Parameters.KeyWidth.LowerValue.Set(0);
                Tolerances.Parameters.KeyHeight.LowerValue.Set(0);
                Tolerances.Parameters.KeyDiameter.LowerValue.Set(0);
                Tolerances.Parameters.KeyWidth.UpperValue.Set(0);
                Tolerances.Parameters.KeyHeight.UpperValue.Set(0);
                Tolerances.Parameters.KeyDiameter.UpperValue.Set(0);

                Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Set(Assembly.CustomWidth);
                // Custom keyway heights come from the keyway inputs rather than from the
                // assembly's custom key sizes.
                Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Set(ShaftKeyway.ShaftKeywayHeight);
                Tolerances.Parameters.ShaftKeywayDiameter.NominalValue.Set(Assembly.CustomDiameter);
                Tolerances.Parameters.ShaftKeywayWidth.LowerValue.Set(0);
                Tolerances.Parameters.ShaftKeywayHeight.LowerValue.Set(0);
                Tolerances.Parameters.ShaftKeywayDiameter.LowerValue.Set(0);
                Tolerances.Parameters.ShaftKeywayWidth.UpperValue.Set(0);
                Tolerances.Parameters.ShaftKeywayHeight.UpperValue.Set(0);
                Tolerances.Parameters.ShaftKeywayDiameter.UpperValue.Set(0);

                Tolerances.Parameters.HubKeywayWidth.NominalValue.Set(Assembly.CustomWidth);
                Tolerances.Parameters.HubKeywayHeight.NominalValue.Set(HubKeyway.HubKeywayHeight);
                Tolerances.Parameters.HubKeywayWidth.LowerValue.Set(0);
                Tolerances.Parameters.HubKeywayHeight.LowerValue.Set(0);
                Tolerances.Parameters.HubKeywayWidth.UpperValue.Set(0);
                Tolerances.Parameters.HubKeywayHeight.UpperValue.Set(0);
            }
        }

        /// <summary>
        /// For each of the eight dimensions, each limit is the nominal plus the signed deviation
        /// and the mean is their average; a nominal of 19 with deviations of −0.2 and 0, for
        /// example, gives 18.8, 19 and 18.9. It must run after any deviation changes, because
        /// GetCurrentDiameter reads these values.
        /// </summary>
        private void SetLimits()
        {
            Tolerances.Parameters.KeyWidth.LowerLimitValue.Value = Tolerances.Parameters.KeyWidth.NominalValue.Value + Tolerances.Parameters.KeyWidth.LowerValue.Value;
            Tolerances.Parameters.KeyWidth.UpperLimitValue.Value = Tolerances.Parameters.KeyWidth.NominalValue.Value + Tolerances.Parameters.KeyWidth.UpperValue.Value;
            Tolerances.Parameters.KeyWidth.MeanValue.Value = (Tolerances.Parameters.KeyWidth.LowerLimitValue.Value + Tolerances.Parameters.KeyWidth.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.KeyHeight.LowerLimitValue.Value = Tolerances.Parameters.KeyHeight.NominalValue.Value + Tolerances.Parameters.KeyHeight.LowerValue.Value;
            Tolerances.Parameters.KeyHeight.UpperLimitValue.Value = Tolerances.Parameters.KeyHeight.NominalValue.Value + Tolerances.Parameters.KeyHeight.UpperValue.Value;
            Tolerances.Parameters.KeyHeight.MeanValue.Value = (Tolerances.Parameters.KeyHeight.LowerLimitValue.Value + Tolerances.Parameters.KeyHeight.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.KeyDiameter.LowerLimitValue.Value = Tolerances.Parameters.KeyDiameter.NominalValue.Value + Tolerances.Parameters.KeyDiameter.LowerValue.Value;
            Tolerances.Parameters.KeyDiameter.UpperLimitValue.Value = Tolerances.Parameters.KeyDiameter.NominalValue.Value + Tolerances.Parameters.KeyDiameter.UpperValue.Value;
            Tolerances.Parameters.KeyDiameter.MeanValue.Value = (Tolerances.Parameters.KeyDiameter.LowerLimitValue.Value + Tolerances.Parameters.KeyDiameter.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value = Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value + Tolerances.Parameters.ShaftKeywayWidth.LowerValue.Value;
            Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value = Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value + Tolerances.Parameters.ShaftKeywayWidth.UpperValue.Value;
            Tolerances.Parameters.ShaftKeywayWidth.MeanValue.Value = (Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value + Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue.Value = Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Value + Tolerances.Parameters.ShaftKeywayHeight.LowerValue.Value;
            Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue.Value = Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Value + Tolerances.Parameters.ShaftKeywayHeight.UpperValue.Value;
            Tolerances.Parameters.ShaftKeywayHeight.MeanValue.Value = (Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue.Value + Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.ShaftKeywayDiameter.LowerLimitValue.Value = Tolerances.Parameters.ShaftKeywayDiameter.NominalValue.Value + Tolerances.Parameters.ShaftKeywayDiameter.LowerValue.Value;
            Tolerances.Parameters.ShaftKeywayDiameter.UpperLimitValue.Value = Tolerances.Parameters.ShaftKeywayDiameter.NominalValue.Value + Tolerances.Parameters.ShaftKeywayDiameter.UpperValue.Value;
            Tolerances.Parameters.ShaftKeywayDiameter.MeanValue.Value = (Tolerances.Parameters.ShaftKeywayDiameter.LowerLimitValue.Value + Tolerances.Parameters.ShaftKeywayDiameter.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value = Tolerances.Parameters.HubKeywayWidth.NominalValue.Value + Tolerances.Parameters.HubKeywayWidth.LowerValue.Value;
            Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value = Tolerances.Parameters.HubKeywayWidth.NominalValue.Value + Tolerances.Parameters.HubKeywayWidth.UpperValue.Value;
            Tolerances.Parameters.HubKeywayWidth.MeanValue.Value = (Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value + Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.HubKeywayHeight.LowerLimitValue.Value = Tolerances.Parameters.HubKeywayHeight.NominalValue.Value + Tolerances.Parameters.HubKeywayHeight.LowerValue.Value;
            Tolerances.Parameters.HubKeywayHeight.UpperLimitValue.Value = Tolerances.Parameters.HubKeywayHeight.NominalValue.Value + Tolerances.Parameters.HubKeywayHeight.UpperValue.Value;
            Tolerances.Parameters.HubKeywayHeight.MeanValue.Value = (Tolerances.Parameters.HubKeywayHeight.LowerLimitValue.Value + Tolerances.Parameters.HubKeywayHeight.UpperLimitValue.Value) / 2;
        }

        /// <summary>
        /// Returns the key diameter for the chosen geometry mode. The limit and mean modes read
        /// values written by SetLimits, and an unknown mode throws ArgumentOutOfRangeException.
        /// </summary>
        public double GetCurrentDiameter()
        {
            switch (Tolerances.GeometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    return Tolerances.Parameters.KeyDiameter.NominalValue;
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    return Tolerances.Parameters.KeyDiameter.LowerLimitValue;
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    return Tolerances.Parameters.KeyDiameter.UpperLimitValue;
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    return Tolerances.Parameters.KeyDiameter.MeanValue;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }


        /// <summary>
        /// Both force-application offsets are the key's stored gravity X coordinates for the shaft
        /// and for the hub, returned unchanged.
        /// </summary>
        public double CalculateForceApplicationOffsetForShaft()
        {
            return Key.KeyXGravityCoordinateForShaft;
        }

        public double CalculateForceApplicationOffsetForHub()
        {
            return Key.KeyXGravityCoordinateForHub;
        }

        /// <summary>
        /// Returns zero for a cylindrical shaft surface, for a key bound to the axis, or for a
        /// slope equal to zero within double.Epsilon; the last case also keeps the division below
        /// from dividing by zero. Otherwise the result is the shaft keyway height divided by the
        /// slope; a height of 3.8 and a slope of 0.1, for example, give 38.
        /// </summary>
        private double CalculateConeCompensationForFakePrototypeLength(KeyTypeModelData data)
        {
            if (data.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cylinder ||
                data.AssemblyModelData.KeyDirectionBinding == KeyDirectionBinding.ToAxis ||
                data.InfoModelData.ShaftSlope.DoublesAreEqual(0, double.Epsilon))
            {
                return 0d;
            }
            return data.ShaftKeywayModelData.ShaftKeywayHeight_sht1 / data.InfoModelData.ShaftSlope;
        }
    }
}
