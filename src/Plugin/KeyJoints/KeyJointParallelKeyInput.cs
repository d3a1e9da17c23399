/*
 * Holds every input group of a parallel-key joint (model options, assembly, key, shaft and hub
 * keyways, cutting tool, tolerances) and keeps them consistent with the chosen standard table and
 * with the shaft and hub geometry bound to the joint. RecalculateStandardItems and
 * UpdateStandardItems are the two entry points. Each flags whether start conditions are met, maps
 * the chosen form version to a KeyFormType, validates input, and rebuilds the gauge and length
 * lists from the standard table. Each then clamps tool sizes and edge-removal values, positions
 * the key and shaft keyway along the shaft step, and pushes nominal values and limits into the
 * tolerance parameters. Most table lookups use the OrdinalNumber of the gauge at
 * Assembly.GaugeNumber, so AvailableGauges and GaugeNumber must be valid before any width, height,
 * length or edge-removal lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Aggregate of the seven input groups. Each property starts as a fresh instance, so members
    /// can be read before Assign or any recalculation runs, and the methods below read and write
    /// across groups freely.
    /// </summary>
    public class KeyJointParallelKeyInput
    {
        public ParallelKeyJointModelInput Model { get; set; } = new ParallelKeyJointModelInput();
        public ParallelKeyJointAssemblyInput Assembly { get; set; } = new ParallelKeyJointAssemblyInput();
        public ParallelKeyJointKeyInput Key { get; set; } = new ParallelKeyJointKeyInput();
        public ParallelKeyJointShaftInput ShaftKeyway { get; set; } = new ParallelKeyJointShaftInput();
        public ParallelKeyJointHubInput HubKeyway { get; set; } = new ParallelKeyJointHubInput();
        public ParallelKeyJointToolInput Tool { get; set; } = new ParallelKeyJointToolInput();
        public KeyJointParallelKeyTolerancesInput Tolerances { get; set; } = new KeyJointParallelKeyTolerancesInput();
        /// <summary>
        /// Copies state group by group through each group's own Assign. The property objects of
        /// this instance stay the same objects and only their contents change.
        /// </summary>
        public void Assign(KeyJointParallelKeyInput other)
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
        /// Full recalculation driven by the change flags in data.Options and the bound local shaft
        /// and hub in data.Binding. It returns early when the gauge list or the length list comes
        /// out empty. Tool clamping, key and keyway positioning, edge removal and the tolerance
        /// window then keep their previous values.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            var options = data.Options;
            var binding = data.Binding;
            // True whenever the key is of Standard creation type, not only when the standard was
            // just changed. It gates StandardConstrains and the edge-removal block further down.
            bool standardChanged = Model.KeyCreationType == KeyCreationType.Standard;
            // Start conditions are assumed met here, and the checks below can only clear the flag.
            data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;

            // Only for a cone shaft: after a custom shaft length change the input diameter is
            // taken from the model, and the cone compensation is recomputed. It comes out 0 for
            // ToAxis binding or zero slope.
            if (data.KeyTypeModelData.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cone)
            {
                if (options.CustomShaftLengthChanged)
                {
                    Assembly.ShaftDiameter.Set(data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD);
                }

                ShaftKeyway.ConeCompensationForFakePrototypeLength = CalculateConeCompensationForFakePrototypeLength(data.KeyTypeModelData);
            }

            // All four selection flags are cleared and then rebuilt from the current binding and
            // creation modes, so a selection from an earlier binding cannot survive this call.
            Model.IsNativeShaftSelected = false;
            Model.IsNativeHubSelected = false;
            Model.IsPluginShaftSelected = false;
            Model.IsPluginHubSelected = false;

            // A native shaft counts as selected only when a local shaft is bound, its keyway mode
            // is UsingNativeCommand and its cylinder diameter is not zero.
            if (binding.ShaftLocal != null && data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand && !GeneralUtils.Utils.DoublesAreEqual(binding.ShaftLocal.CylinderDiameter, 0))
            {
                Model.IsNativeShaftSelected = true;
            }

            if (binding.HubLocal != null && data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand && !GeneralUtils.Utils.DoublesAreEqual(binding.HubLocal.CylinderDiameter, 0))
            {
                Model.IsNativeHubSelected = true;
            }

            // Plugin selection depends on the creation mode alone; no binding object is required.
            if (data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail || data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                Model.IsPluginShaftSelected = true;
            }

            if (data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail || data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                Model.IsPluginHubSelected = true;
            }

            // If a shaft keyway is requested (Both or ShaftKeyway) but no shaft of either kind is
            // selected and the key is not key-only, the start conditions fail. For example, Both
            // with only a hub selected clears the flag here.
            if (!Model.IsNativeShaftSelected && !Model.IsPluginShaftSelected && !Model.CreateOnlyKey)
            {
                if (Model.KeywaysToCreate == KeywaysToCreate.Both || Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway)
                {
                    data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            if (!Model.IsNativeHubSelected && !Model.IsPluginHubSelected && !Model.CreateOnlyKey)
            {
                if (Model.KeywaysToCreate == KeywaysToCreate.Both || Model.KeywaysToCreate == KeywaysToCreate.HubKeyway)
                {
                    data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            // The form type is refreshed before StandardConstrains and before any positioning code
            // reads Key.KeyFormType.
            ConvertFormType();

            if (standardChanged)
            {
                StandardConstrains();
            }

            // A bound native shaft diameter overrides the input diameter when the two differ.
            if (binding.ShaftLocal != null && data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand && !GeneralUtils.Utils.DoublesAreEqual(binding.ShaftLocal.CylinderDiameter, 0))
            {
                if (!GeneralUtils.Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, binding.ShaftLocal.CylinderDiameter))
                {
                    Assembly.ShaftDiameter.Value = binding.ShaftLocal.CylinderDiameter.ApproxTo(5);
                }
            }

            // For a cylindrical bore the input diameter drives the model. Otherwise the model's
            // diameter is the one that holds, and it is copied back into the input.
            if (data.KeyTypeModelData.InfoModelData.HubBoreType == HubBoreType.Cylinder)
            {
                data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD = Assembly.ShaftDiameter.Value;
            }
            else
            {
                Assembly.ShaftDiameter.Value = data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD;
            }

            // Applies when a native hub is bound with a nonzero diameter that differs from the
            // input shaft diameter and from the bound shaft's diameter. Before the bore exists,
            // the hub diameter becomes the shaft diameter; after it exists, it is kept as the hub
            // outer diameter instead.
            if (binding.HubLocal != null && data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand && !GeneralUtils.Utils.DoublesAreEqual(binding.HubLocal.CylinderDiameter, 0) && !GeneralUtils.Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, binding.HubLocal.CylinderDiameter) && (binding.ShaftLocal == null || binding.HubLocal.CylinderDiameter != binding.ShaftLocal.CylinderDiameter))
            {
                if (!data.KeyTypeModelData.AssemblyModelData.IsBoreCreated)
                {
                    Assembly.ShaftDiameter.Value = binding.HubLocal.CylinderDiameter.ApproxTo(5);
                }
                else
                {
                    HubKeyway.HubOuterDiameter = binding.HubLocal.CylinderDiameter.ApproxTo(5);
                }
            }

            // Both checks only add messages to the container here; their return values are ignored
            // and the recalculation continues.
            CheckInputValidity(data.KeyTypeModelData);
            CheckCustomParametersValidity(data.KeyTypeModelData);

            // Gauges are rebuilt on every run. An empty list, for example a standard without a
            // table or no match for the diameter, stops the recalculation.
            Assembly.AvailableGauges = CollectGauges();

            if (Assembly.AvailableGauges.Count < 1)
            {
                return;
            }

            // After a diameter or standard change, or with manual gauge input, the last gauge in
            // the list is selected.
            if (options.ShaftDiameterChanged || options.StandartChanged || options.EnableManualKeyGaugeInput)
            {
                Assembly.GaugeNumber = Assembly.AvailableGauges.Count - 1;
            }

            // An index that InRange rejects falls back to the first gauge.
            if (!Utils.InRange(Assembly.GaugeNumber, 0, Assembly.AvailableGauges.Count))
            {
                Assembly.GaugeNumber = 0;
            }

            // OrdinalNumber remembers the table row of the gauge last chosen while keyways were in
            // use. When key-only mode is toggled with no keyways to create, that number is written
            // back into GaugeNumber.
            if (options.CreateOnlyKeyChanged)
            {
                if (!data.KeyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated && !data.KeyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
                {
                    Assembly.GaugeNumber = Assembly.OrdinalNumber;
                }
            }
            else
            {
                Assembly.OrdinalNumber = Assembly.AvailableGauges[Assembly.GaugeNumber].OrdinalNumber;
            }

            // Lengths depend on the gauge chosen above, because CollectLengths reads the table row
            // of AvailableGauges[GaugeNumber].
            Assembly.AvailableLengths = CollectLengths();
            if (Assembly.AvailableLengths.Count < 1)
            {
                return;
            }

            if (!Utils.InRange(Assembly.LengthNumber, 0, Assembly.AvailableLengths.Count))
            {
                Assembly.LengthNumber = 0;
            }

            // A current length outside the first-to-last span of the new list is reset to the
            // first entry. With a list running from 20 to 90, a CurrentLength of 100 becomes 20
            // and LengthNumber 0.
            if ((Assembly.CurrentLength < Assembly.AvailableLengths[0]) || (Assembly.CurrentLength > Assembly.AvailableLengths[Assembly.AvailableLengths.Count - 1]))
            {
                Assembly.LengthNumber = 0;
                Assembly.CurrentLength = Assembly.AvailableLengths[0];
            }

            Assembly.IsLengthsActual = true;

            if (!Utils.InRange(Assembly.LengthNumber, 0, Assembly.AvailableLengths.Count))
            {
                Assembly.LengthNumber = 0;
            }

            // Tool clamping and keyway positioning need the gauge selected above, and positioning
            // must precede SetValuesInToleranceWindow, which reads the keyway length and offset it
            // writes.
            CutterToolDiameterConstrain();
            CutterToolHeightConstrain();
            SetShaftParallelKeywayParameters(data.KeyTypeModelData);

            // For standard keys the edge-removal bounds are reloaded from the table. Each value is
            // re-centred on didiameter or standard change, or when it leaves its range widened by
            // MinOversizeMargin. Bounds 0.25 and 0.4 give 0.325.
            if (standardChanged)
            {
                SetEdgeRemovalValues();
                if (options.ShaftDiameterChanged || options.StandartChanged || (!Utils.InRange(Key.EdgeRemovalValue.Value, Key.MinEdgeRemovalValue, Key.MaxEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin)))
                {
                    Key.EdgeRemovalValue.Set((Key.MinEdgeRemovalValue + Key.MaxEdgeRemovalValue) / 2);
                }

                if (options.ShaftDiameterChanged || options.StandartChanged || (!Utils.InRange(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value, ShaftKeyway.MinShaftKeywayEdgeRemovalValue, ShaftKeyway.MaxShaftKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin)))
                {
                    ShaftKeyway.ShaftKeywayEdgeRemovalValue.Set((ShaftKeyway.MinShaftKeywayEdgeRemovalValue + ShaftKeyway.MaxShaftKeywayEdgeRemovalValue) / 2);
                }

                if (options.ShaftDiameterChanged || options.StandartChanged || (!Utils.InRange(HubKeyway.HubKeywayEdgeRemovalValue.Value, HubKeyway.MinHubKeywayEdgeRemovalValue, HubKeyway.MaxHubKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin)))
                {
                    HubKeyway.HubKeywayEdgeRemovalValue.Set((HubKeyway.MinHubKeywayEdgeRemovalValue + HubKeyway.MaxHubKeywayEdgeRemovalValue) / 2);
                }
            }

            // The shaft step length is taken from the bound shaft only outside subcommand mode and
            // when the keyway is not built on a plugin entity; otherwise the stored value is kept.
            if (!data.KeyTypeModelData.GeneralModelData.IsSubcommand && !data.KeyTypeModelData.ShaftKeywayModelData.IsShaftKeywayCreatedOnPluginEntity && binding.ShaftLocal != null)
            {
                Assembly.ShaftStepLength = binding.ShaftLocal.EndToEndDistance;
            }

            if (!data.KeyTypeModelData.GeneralModelData.IsSubcommand && !data.KeyTypeModelData.HubKeywayModelData.IsHubKeywayCreatedOnPluginEntity && binding.HubLocal != null)
            {
                Assembly.HubLength = binding.HubLocal.EndToEndDistance;
            }

            // The active key length comes from the DIN 6892 method B helper, using the form type,
            // the selected list length and the table width of the selected gauge.
            Key.ActiveKeyLength = KeyStressCalculationMethodDIN6892B.KeyLengthSupportingCalculation(KeyGeometryType.Parallel, Key.KeyFormType, Assembly.AvailableLengths.ElementAt(Assembly.LengthNumber), GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
            // Hub wall thickness is half the diameter difference: outer 60 and inner 40 give 10.
            // It is 0 when no hub is bound.
            HubKeyway.HubThickness = binding.HubLocal != null ? (binding.HubLocal.OuterCylinderDiameter - binding.HubLocal.InnerCylinderDiameter) / 2 : 0;

            if (binding.HubLocal != null)
            {
                HubKeyway.HubOuterDiameter = binding.HubLocal.OuterCylinderDiameter;
            }
            else
            {
                HubKeyway.HubOuterDiameter = 0;
            }

            if (binding.ShaftLocal != null)
            {
                ShaftKeyway.ShaftInnerDiameter = binding.ShaftLocal.InnerCylinderDiameter;
            }
            else
            {
                ShaftKeyway.ShaftInnerDiameter = 0;
            }

            // Tolerance nominals are filled after the geometry above. The keyway counts as partial
            // when its offset against the base is 0 or less. Tolerances recalculates next, and
            // SetLimits runs last because it derives limits from the nominal values and deviations
            // set before it.
            SetValuesInToleranceWindow(data);
            Tolerances.Parameters.IsKeywayPartial = ShaftKeyway.ShaftKeywayOffsetAgainstBase <= 0;
            Tolerances.RecalculateStandardItems(data);
            SetLimits();
        }

        /// <summary>
        /// Picks which part fixes the key position. The shaft is checked first, so it wins when
        /// both qualify. None leaves the key coordinates as they were before the call.
        /// </summary>
        private KeyPositioningMaster GetParallelKeyPositioningMaster(KeyTypeModelData typeModelData)
        {
            if (typeModelData.GeneralModelData.IsShaftKeywayToBeCreated && typeModelData.AssemblyModelData.KeyBinding == KeyBinding.ToShaft)
            {
                return KeyPositioningMaster.Shaft;
            }

            if (typeModelData.GeneralModelData.IsHubKeywayToBeCreated && typeModelData.AssemblyModelData.KeyBinding == KeyBinding.ToHub)
            {
                return KeyPositioningMaster.Hub;
            }

            return KeyPositioningMaster.None;
        }

        /// <summary>
        /// Runs only when the keyway follows the key dimensions, a shaft keyway is requested and
        /// start conditions hold. If key positioning fails, a message is added but the keyway
        /// coordinates are still computed from the coordinates present.
        /// </summary>
        private void SetShaftParallelKeywayParameters(KeyTypeModelData typeModelData)
        {
            if (!ShaftKeyway.IsKeywaySameAsKeyDimentions || !typeModelData.GeneralModelData.IsShaftKeywayToBeCreated || !typeModelData.GeneralModelData.AreStartConditionsAccomplished)
            {
                return;
            }

            // Container for the message added when the key cannot be placed.
            var containst = typeModelData.ErrorMessagesContainer;

            if (!CalculateParallelKeyCoordinates(typeModelData))
            {
                containst.AddMessage(Resources.IDS_KeyJoint_Key_Input_CannotCalculateShaftKeywayLength, true, true);
            }

            CalculateParallelShaftKeywayCoordinates(typeModelData);
        }

        /// <summary>
        /// Writes the key start and end coordinates along the shaft step, and along the hub first
        /// when the hub is master. Returns false when the key lies wholly inside the zone a
        /// non-endmill tool cannot reach at either end of the step.
        /// </summary>
        private bool CalculateParallelKeyCoordinates(KeyTypeModelData typeModelData)
        {
            // Mirrors a coordinate to be measured from the opposite end: with ShaftStepLength 100,
            // 30 becomes 70.
            double GetReverseCoordinateOnShaft(double input)
            {
                return typeModelData.InfoModelData.ShaftStepLength - input;
            }

            double GetReverseCoordinateOnHub(double input)
            {
                return typeModelData.InfoModelData.HubLength - input;
            }

            // The positioning master and the key offset are stored in the model data before use,
            // so later readers of the model data see the same values.
            typeModelData.GeneralModelData.KeyPositioningMaster = GetParallelKeyPositioningMaster(typeModelData);
            typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB = Assembly.KeyOffsetAgainstBase;

            bool areShaftAndHubReversed = !typeModelData.InfoModelData.AreShaftAndHubCoDirected;
            double startOffsetBetweenShaftAndHub = typeModelData.InfoModelData.ShaftHubStartOffset;

            ConvertFormType();

            KeyFormType formType = GetFormTypeForPositioning();
            // Standard keys take their width from the table row of the selected gauge; custom keys
            // use CustomWidth.
            double keyWidth = Model.KeyCreationType == KeyCreationType.Standard ? GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) : Assembly.CustomWidth;

            if (typeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Shaft)
            {
                // Left-edge binding measures from the base: offset 5 and key length 40 give 5 to
                // 45.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToLeftEdge)
                {
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + typeModelData.AssemblyModelData.KeyLength_kL;
                }

                // Centered binding places the key midway along the step. With step 100 and key 40
                // that is 30 to 70. Type1 and Type2 forms, and any face cutter, use it unshifted;
                // a face cutter takes this branch even for Type3.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
                {
                    if (formType == KeyFormType.Type1 || formType == KeyFormType.Type2 || Tool.KeywayToolType == KeywayToolType.FaceCutterWithoutWayout || Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
                    {
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength - typeModelData.AssemblyModelData.KeyLength_kL) / 2;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength + typeModelData.AssemblyModelData.KeyLength_kL) / 2;
                    }
                    else if (formType == KeyFormType.Type3)
                    {
                        // For Type3 with an endmill the key is shifted by a quarter of its width,
                        // negated when the key is reversed. Width 8 moves 30 to 70 to 32 to 72.
                        double radiusOffset = keyWidth / 4;
                        if (Key.IsKeyReversed)
                        {
                            radiusOffset *= -1;
                        }

                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength - typeModelData.AssemblyModelData.KeyLength_kL) / 2 + radiusOffset;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength + typeModelData.AssemblyModelData.KeyLength_kL) / 2 + radiusOffset;
                    }
                }

                // On the shaft, right-edge binding uses the same formula as left-edge. Within
                // CalculateParallelShaftKeywayCoordinates, ToRightEdge is read only in the Type3
                // lengthening choice.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge)
                {
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + typeModelData.AssemblyModelData.KeyLength_kL;
                }
            }

            // Hub-master case: the key is first placed on the hub, then its hub coordinates are
            // transferred onto the shaft.
            if (typeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Hub)
            {
                if (typeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToLeftEdge)
                {
                    typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                    typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + typeModelData.AssemblyModelData.KeyLength_kL;
                }

                if (typeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToCenter)
                {
                    typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = (typeModelData.InfoModelData.HubLength - typeModelData.AssemblyModelData.KeyLength_kL) / 2;
                    typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = (typeModelData.InfoModelData.HubLength + typeModelData.AssemblyModelData.KeyLength_kL) / 2;
                }

                // Right-edge binding on the hub measures from the hub's far end. With hub 60,
                // offset 5 and key 40, the key spans 15 to 55.
                if (typeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToRightEdge)
                {
                    typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = typeModelData.InfoModelData.HubLength - (typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + typeModelData.AssemblyModelData.KeyLength_kL);
                    typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = typeModelData.InfoModelData.HubLength - typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }

                // When shaft and hub point opposite ways, hub coordinates are reflected through
                // the start offset. Right-edge shaft binding reflects them once more across the
                // shaft step.
                if (areShaftAndHubReversed)
                {
                    if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge)
                    {
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = GetReverseCoordinateOnShaft(startOffsetBetweenShaftAndHub - typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub);
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = GetReverseCoordinateOnShaft(startOffsetBetweenShaftAndHub - typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub);
                    }
                    else
                    {
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = startOffsetBetweenShaftAndHub - typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = startOffsetBetweenShaftAndHub - typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub;
                    }
                }
                else
                {
                    // Co-directed left or centered binding just shifts by the start offset. Hub 10
                    // to 50 with offset 20 gives 30 to 70 on the shaft.
                    if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToLeftEdge || typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
                    {
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub + startOffsetBetweenShaftAndHub;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub + startOffsetBetweenShaftAndHub;
                    }
                    else
                    {
                        // Co-directed right-edge binding mirrors within the hub, then shifts by
                        // step minus hub minus offset. With step 100, hub 60 and offset 20 the
                        // shift is 20, so hub 15 to 55 becomes 25 to 65.
                        double additionalStartOffset = typeModelData.InfoModelData.ShaftStepLength - typeModelData.InfoModelData.HubLength - startOffsetBetweenShaftAndHub;
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = GetReverseCoordinateOnHub(typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub) + additionalStartOffset;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = GetReverseCoordinateOnHub(typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub) + additionalStartOffset;
                    }
                }
            }

            // Endmills can reach the whole step (0 to step length); other tools leave half the key
            // width at each end. With width 8 and step 100 a face cutter reaches 4 to 96, so a key
            // at 0 to 3 fails.
            double shaftKeywayToolRestrictionStartOffset = Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout || Tool.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout ? 0 : keyWidth / 2;
            double shaftKeywayToolRestrictionEndOffset = Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout || Tool.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout ? typeModelData.InfoModelData.ShaftStepLength : typeModelData.InfoModelData.ShaftStepLength - keyWidth / 2;

            if ((typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft <= shaftKeywayToolRestrictionStartOffset && typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft <= shaftKeywayToolRestrictionStartOffset) ||
                (typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft >= shaftKeywayToolRestrictionEndOffset && typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft >= shaftKeywayToolRestrictionEndOffset))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns the key coordinates into the shaft keyway extent for the current tool and
        /// positioning form. It writes length, offset and prototype length into ShaftKeyway, copies
        /// prototype length and offset into the model data, and sets the key offset from the hub
        /// center.
        /// </summary>
        private void CalculateParallelShaftKeywayCoordinates(KeyTypeModelData data)
        {
            bool areShaftHubReversed = !data.InfoModelData.AreShaftAndHubCoDirected;

            double keyStartCoordinateOnShaft = data.ShaftKeywayModelData.KeyStartCoordinateOnShaft;
            double keyEndCoordinateOnShaft = data.ShaftKeywayModelData.KeyEndCoordinateOnShaft;

            double shaftKeywayStartCoordinate = keyStartCoordinateOnShaft;
            double shaftKeywayEndCoordinate = keyEndCoordinateOnShaft;

            ConvertFormType();
            KeyFormType localKeyFormType = GetFormTypeForPositioning();
            bool standardChanged = Model.KeyCreationType == KeyCreationType.Standard;
            // Same width rule as in CalculateParallelKeyCoordinates: the table width for standard
            // keys, CustomWidth otherwise.
            double shaftKeywayWidth = standardChanged ? GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) : Assembly.CustomWidth;

            // Extra length at each end of the key for the keyway: Type2 adds half the width at
            // both ends, Type3 at one end, Type1 none.
            double additionalStartOffset = 0;
            double additionalEndOffset = 0;

            // Local function invoked once at the end. It captures and mutates the coordinate and
            // offset locals declared above.
            void CalculateShaftKeywayParameters()
            {
                switch (localKeyFormType)
                {
                    case KeyFormType.Type2:
                        {
                            additionalStartOffset = shaftKeywayWidth / 2;
                            additionalEndOffset = shaftKeywayWidth / 2;
                            break;
                        }

                    case KeyFormType.Type3:
                        {
                            // Each of the three conditions flips which end is lengthened. A plain
                            // key, co-directed parts and left or center binding extend the start;
                            // reversing the key alone moves the extension to the end.
                            bool shouldIncreaseLength = Key.IsKeyReversed ^ areShaftHubReversed ^ (data.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge);
                            if (shouldIncreaseLength)
                            {
                                additionalEndOffset = shaftKeywayWidth / 2;
                            }
                            else
                            {
                                additionalStartOffset = shaftKeywayWidth / 2;
                            }

                            break;
                        }
                }

                // Both center offsets are zeroed on each call, so a value from a different tool
                // type does not persist.
                ShaftKeyway.ShaftKeywayOffsetFromHubCenter = 0;
                ShaftKeyway.ShaftKeywayOffsetFromCenter = 0;

                // Endmill without wayout: the keyway spans the extended key coordinates. Its
                // hub-center offset is half the end asymmetry, so a Type3 start extension of 4
                // gives -2, with the sign flipped when shaft and hub are reversed.
                if (Tool.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout)
                {
                    shaftKeywayStartCoordinate -= additionalStartOffset;
                    shaftKeywayEndCoordinate += additionalEndOffset;

                    ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);

                    ShaftKeyway.ShaftKeywayOffsetFromHubCenter = -(additionalStartOffset - additionalEndOffset) / 2;

                    if (areShaftHubReversed)
                    {
                        ShaftKeyway.ShaftKeywayOffsetFromHubCenter *= -1;
                    }
                }
                else if (Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
                {
                    // Endmill with wayout and centered binding. A through wayout spans the whole
                    // step, with the prototype one width longer.
                    if (data.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
                    {
                        if (data.ShaftKeywayModelData.WayoffThrough)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(data.InfoModelData.ShaftStepLength);
                            ShaftKeyway.ShaftKeywayPrototypeLength.Set(data.InfoModelData.ShaftStepLength + shaftKeywayWidth);
                        }
                        else
                        {
                            shaftKeywayStartCoordinate -= additionalStartOffset;
                            shaftKeywayEndCoordinate += additionalEndOffset;

                            // The keyway runs from the base to the extended end, or, with a
                            // reversed wayout, from the extended start to the far end of the step.
                            if (!Tool.KeywayWayoffReverse)
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate);
                            }
                            else
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(data.InfoModelData.ShaftStepLength - shaftKeywayStartCoordinate);
                            }

                            // The prototype adds half the width while the keyway is shorter than
                            // the step, otherwise a full width.
                            if (ShaftKeyway.ShaftKeywayLength < data.InfoModelData.ShaftStepLength)
                            {
                                ShaftKeyway.ShaftKeywayPrototypeLength.Set(ShaftKeyway.ShaftKeywayLength + shaftKeywayWidth / 2);
                            }
                            else
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(ShaftKeyway.ShaftKeywayLength);
                                ShaftKeyway.ShaftKeywayPrototypeLength.Set(ShaftKeyway.ShaftKeywayLength + shaftKeywayWidth);
                            }

                            // Offset from the step center of the prototype's inner span. With step
                            // 100, width 8 and keyway 70 the prototype is 74, the half-span 33,
                            // and the offset -17 (or +17 when reversed).
                            double minLengthForKeywayCoordinates = ShaftKeyway.ShaftKeywayPrototypeLength / 2 - shaftKeywayWidth / 2;
                            ShaftKeyway.ShaftKeywayOffsetFromCenter = -(data.InfoModelData.ShaftStepLength / 2 - minLengthForKeywayCoordinates);

                            if (Tool.KeywayWayoffReverse)
                            {
                                ShaftKeyway.ShaftKeywayOffsetFromCenter *= -1;
                            }
                        }
                    }
                    else
                    {
                        // Non-centered endmill wayout keyways always start at the base and reach
                        // the extended key end, with the prototype half a width longer.
                        shaftKeywayEndCoordinate += additionalEndOffset;
                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0);
                        ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate);
                        ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate + shaftKeywayWidth / 2);
                    }
                }
                else if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithoutWayout)
                {
                    // Face cutter without wayout uses the key coordinates directly; the extra
                    // offsets computed above are not applied.
                    ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                }
                else if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
                {
                    // Face cutter with wayout mirrors the endmill branch, but the prototype length
                    // equals the keyway length with no width added.
                    if (data.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
                    {
                        if (data.ShaftKeywayModelData.WayoffThrough)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(data.InfoModelData.ShaftStepLength);
                            ShaftKeyway.ShaftKeywayPrototypeLength.Set(data.InfoModelData.ShaftStepLength);
                        }
                        else
                        {
                            if (!Tool.KeywayWayoffReverse)
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate);
                            }
                            else
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(data.InfoModelData.ShaftStepLength - shaftKeywayStartCoordinate);
                            }

                            if (ShaftKeyway.ShaftKeywayLength < data.InfoModelData.ShaftStepLength)
                            {
                                ShaftKeyway.ShaftKeywayPrototypeLength.Set(ShaftKeyway.ShaftKeywayLength);
                            }
                            else
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(ShaftKeyway.ShaftKeywayLength);
                                ShaftKeyway.ShaftKeywayPrototypeLength.Set(ShaftKeyway.ShaftKeywayLength);
                            }

                            // With step 100 and keyway 70 the prototype is 70 as well, giving an
                            // offset from center of -15, or +15 with a reversed wayout.
                            double minLengthForKeywayCoordinates = ShaftKeyway.ShaftKeywayPrototypeLength / 2;
                            ShaftKeyway.ShaftKeywayOffsetFromCenter = -(data.InfoModelData.ShaftStepLength / 2 - minLengthForKeywayCoordinates);

                            if (Tool.KeywayWayoffReverse)
                            {
                                ShaftKeyway.ShaftKeywayOffsetFromCenter *= -1;
                            }
                        }
                    }
                    else
                    {
                        // Non-centered face cutter keyways start at the base and reach the
                        // unextended key end.
                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0);
                        ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate);
                        ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate);
                    }
                }

                // Results go back into the model data. The key offset from the hub center is the
                // key's hub midpoint minus half the hub length: 15 to 55 in a 60 hub gives 5. The
                // hub coordinates used here are whatever the model data holds when the hub is not
                // master.
                data.ShaftKeywayModelData.ShaftKeywayPrototypeLength = ShaftKeyway.ShaftKeywayPrototypeLength;
                data.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB = ShaftKeyway.ShaftKeywayOffsetAgainstBase;
                HubKeyway.KeyOffsetFromHubCenter = (data.HubKeywayModelData.KeyStartCoordinateOnHub + data.HubKeywayModelData.KeyEndCoordinateOnHub) / 2 - (data.InfoModelData.HubLength / 2);
            }

            CalculateShaftKeywayParameters();
        }

        /// <summary>
        /// Reacts to plugin entities being detached, treating id 0 as no entity. Both 0: the key is
        /// freed, set to key-only and no keyways are to be created. Only the shaft 0: only a hub
        /// keyway. Only the hub 0: only a shaft keyway. Neither 0: nothing changes.
        /// </summary>
        internal void DeleteBindingsFromOutside(ulong connectedShaftPluginEntityId, ulong connectedHubPluginEntityId)
        {
            if (connectedShaftPluginEntityId == 0)
            {
                Model.IsPluginShaftSelected = false;

                if (connectedHubPluginEntityId == 0)
                {
                    Model.IsKeyFreed = true;
                    Model.CreateOnlyKey = true;
                    Model.IsPluginHubSelected = false;

                    Model.IsHubKeywayToBeCreated = false;
                    Model.IsShaftKeywayToBeCreated = false;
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
                    Model.IsPluginHubSelected = false;
                    Model.KeywaysToCreate = KeywaysToCreate.ShaftKeyway;
                }
            }
        }

        /// <summary>
        /// Same creation-mode rule as RecalculateStandardItems, applied to the two plugin flags
        /// only; the native flags are not touched.
        /// </summary>
        internal void CheckIfPluginEntitySelected(KeyTypeModelData keyTypeModelData)
        {
            Model.IsPluginShaftSelected = false;
            Model.IsPluginHubSelected = false;

            if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail || keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                Model.IsPluginShaftSelected = true;
            }

            if (keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail || keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                Model.IsPluginHubSelected = true;
            }
        }

        /// <summary>
        /// Lighter recalculation without binding data. Unlike RecalculateStandardItems, it stops on
        /// failed validation and always applies StandardConstrains. Plugin flags are only ever set
        /// true here, and any selection turns key-only mode off.
        /// </summary>
        internal void UpdateStandardItems(KeyTypeModelData keyTypeModelData, bool isUndo = false)
        {
            var standardChanged = Model.KeyCreationType == KeyCreationType.Standard;
            keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;

            if (!CheckInputValidity(keyTypeModelData))
            {
                return;
            }

            if (!CheckCustomParametersValidity(keyTypeModelData))
            {
                return;
            }

            ConvertFormType();
            StandardConstrains();

            if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail || keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                Model.IsPluginShaftSelected = true;
            }

            if (keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail || keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand)
            {
                Model.IsPluginHubSelected = true;
            }

            if (Model.IsNativeShaftSelected || Model.IsNativeHubSelected || Model.IsPluginShaftSelected || Model.IsPluginHubSelected)
            {
                Model.CreateOnlyKey = false;
            }

            if (!Model.IsNativeShaftSelected && !Model.IsPluginShaftSelected && !Model.CreateOnlyKey)
            {
                if (Model.KeywaysToCreate == KeywaysToCreate.Both || Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway)
                {
                    keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            if (!Model.IsNativeHubSelected && !Model.IsPluginHubSelected && !Model.CreateOnlyKey)
            {
                if (Model.KeywaysToCreate == KeywaysToCreate.Both || Model.KeywaysToCreate == KeywaysToCreate.HubKeyway)
                {
                    keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            // Records the table row of the currently selected gauge before the list is rebuilt. An
            // empty list is first filled using isUndo as the find-all option, so that a row can be
            // read.
            int prevOrdinalNumber = -1;
            if (Model.KeyCreationType == KeyCreationType.Standard)
            {
                if (Assembly.AvailableGauges.Count == 0)
                {
                    Assembly.AvailableGauges = CollectGauges(isUndo);
                }

                if (!Utils.InRange(Assembly.GaugeNumber, 0, Assembly.AvailableGauges.Count))
                {
                    Assembly.GaugeNumber = 0;
                }

                prevOrdinalNumber = Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber;
            }

            Assembly.AvailableGauges = CollectGauges();
            if (!Utils.InRange(Assembly.GaugeNumber, 0, Assembly.AvailableGauges.Count))
            {
                Assembly.GaugeNumber = 0;
            }

            // For a standard key-only joint, the previous table row number is stored in
            // GaugeNumber, which indexes AvailableGauges.
            if (Model.KeyCreationType == KeyCreationType.Standard && Model.CreateOnlyKey && prevOrdinalNumber >= 0)
            {
                Assembly.GaugeNumber = prevOrdinalNumber;
            }

            Assembly.AvailableLengths = CollectLengths();
            // Only standard keys stop on an empty length list; custom keys carry on with it empty.
            if (Model.KeyCreationType == KeyCreationType.Standard && Assembly.AvailableLengths.Count < 1)
            {
                return;
            }

            Assembly.IsLengthsActual = true;

            if (!Utils.InRange(Assembly.LengthNumber, 0, Assembly.AvailableLengths.Count))
            {
                Assembly.LengthNumber = 0;
            }

            CutterToolDiameterConstrain();
            CutterToolHeightConstrain();
            SetShaftParallelKeywayParameters(keyTypeModelData);

            if (standardChanged)
            {
                SetEdgeRemovalValues();
                // Here values are re-centred only when outside their range widened by 1e-6; no
                // change flags are consulted.
                if (!Utils.InRange(Key.EdgeRemovalValue.Value, Key.MinEdgeRemovalValue, Key.MaxEdgeRemovalValue + 1e-6))
                {
                    Key.EdgeRemovalValue.Set((Key.MinEdgeRemovalValue + Key.MaxEdgeRemovalValue) / 2);
                }

                if (!Utils.InRange(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value, ShaftKeyway.MinShaftKeywayEdgeRemovalValue, ShaftKeyway.MaxShaftKeywayEdgeRemovalValue + 1e-6))
                {
                    ShaftKeyway.ShaftKeywayEdgeRemovalValue.Set((ShaftKeyway.MinShaftKeywayEdgeRemovalValue + ShaftKeyway.MaxShaftKeywayEdgeRemovalValue) / 2);
                }

                if (!Utils.InRange(HubKeyway.HubKeywayEdgeRemovalValue.Value, HubKeyway.MinHubKeywayEdgeRemovalValue, HubKeyway.MaxHubKeywayEdgeRemovalValue + 1e-6))
                {
                    HubKeyway.HubKeywayEdgeRemovalValue.Set((HubKeyway.MinHubKeywayEdgeRemovalValue + HubKeyway.MaxHubKeywayEdgeRemovalValue) / 2);
                }
            }

            // Parameterless overload: the shaft and hub nominal diameters in the tolerance window
            // keep their previous values.
            SetValuesInToleranceWindow();
            Tolerances.Parameters.IsKeywayPartial = ShaftKeyway.ShaftKeywayOffsetAgainstBase <= 0;
            Tolerances.UpdateStandardItems(keyTypeModelData);
            SetLimits();

            // Reports success only when no message of any kind was added during this pass.
            if (keyTypeModelData.ErrorMessagesContainer.Messages.Count == 0)
            {
                keyTypeModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_MessageOk, false);
            }
        }

        /// <summary>
        /// Range-checks the inputs that feed the geometry, adding messages to the container. It
        /// returns false if any message in the container locks calculation, including ones added
        /// before this call.
        /// </summary>
        internal bool CheckInputValidity(KeyTypeModelData keyTypeModelData)
        {
            var messages = keyTypeModelData.ErrorMessagesContainer;
            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                // The shaft diameter is range-checked only for standard keys with automatic gauge
                // selection, against bounds from CommonCommands for the current model data.
                if (!keyTypeModelData.AssemblyModelData.IsKeyGaugeSelectionManual)
                {
                    messages.CheckInputData(Assembly.ShaftDiameter, CommonCommands.ParallelKeyShaftMinDiameter(keyTypeModelData), CommonCommands.ParallelKeyShaftMaxDiameter(keyTypeModelData), string.Format(Resources.IDS_KeyJoint_Key_Input_WrongShaftDiameter, CommonCommands.ParallelKeyShaftMinDiameter(keyTypeModelData), CommonCommands.ParallelKeyShaftMaxDiameter(keyTypeModelData)), true);
                }
            }

            if (keyTypeModelData.GeneralModelData.IsKeyToBeCreated)
            {
                // The key offset must be non-negative only for a cylindrical hub bore.
                if (keyTypeModelData.InfoModelData.HubBoreType == HubBoreType.Cylinder)
                {
                    messages.CheckInputData(Assembly.KeyOffsetAgainstBase, 0, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongXOffset, true);
                }
            }

            // Tool height and diameter are range-checked from 0 upward only when a shaft keyway is
            // requested.
            if (keyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                messages.CheckInputData(Tool.CutterToolHeight, 0, double.MaxValue, string.Format(Resources.IDS_KeyJoint_Key_Input_WrongCutterToolHeight, 0, double.MaxValue), true);
                messages.CheckInputData(Tool.CutterToolDiameter, 0, double.MaxValue, string.Format(Resources.IDS_KeyJoint_Key_Input_WrongCutterToolDiameter, 0, double.MaxValue), true);
            }

            if (keyTypeModelData.ErrorMessagesContainer.Messages.Where(it => it.LockCalculation).Count() != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Standard keys pass without checks. Custom sizes must chain: height from 0, width at
        /// least the height, length at least the width. Height 7 with width 5 adds a width message.
        /// </summary>
        internal bool CheckCustomParametersValidity(KeyTypeModelData keyTypeModelData)
        {
            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                return true;
            }

            var messages = keyTypeModelData.ErrorMessagesContainer;
            messages.CheckInputData(Assembly.CustomHeight, 0, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongCustomHeight, true);
            messages.CheckInputData(Assembly.CustomWidth, Assembly.CustomHeight, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongCustomWidth, true);
            messages.CheckInputData(Assembly.CustomLength, Assembly.CustomWidth, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongCustomLength, true);

            // As in CheckInputValidity, any locking message already in the container makes this
            // return false.
            if (keyTypeModelData.ErrorMessagesContainer.Messages.Where(it => it.LockCalculation).Count() != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Length reported for the shaft keyway. Position is the key offset when the keyway follows
        /// the key, otherwise the keyway's own offset. On a cylinder shaft, a negative position
        /// smaller in size than half the keyway width returns length plus keyway offset: width 8,
        /// offset -3 and length 50 give 47.
        /// </summary>
        internal double GetParallelShaftKeywayLength()
        {
            var position = ShaftKeyway.IsKeywaySameAsKeyDimentions ? Assembly.KeyOffsetAgainstBase : ShaftKeyway.ShaftKeywayOffsetAgainstBase;
            var minPosition = 0.0;
            ConvertFormType();
            if (Model.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cylinder)
            {
                switch (Key.KeyFormType)
                {
                    case KeyFormType.Type1:
                        // Position -5 with width 8 fails the half-width test, so the plain keyway
                        // length is returned.
                        if (position < minPosition && -position < (ShaftKeyway.ShaftKeywayWidth / 2))
                        {
                            return ShaftKeyway.ShaftKeywayLength + ShaftKeyway.ShaftKeywayOffsetAgainstBase;
                        }

                        break;
                    case KeyFormType.Type2:
                        if (position < minPosition && -position < (ShaftKeyway.ShaftKeywayWidth / 2))
                        {
                            return ShaftKeyway.ShaftKeywayLength + ShaftKeyway.ShaftKeywayOffsetAgainstBase;
                        }

                        break;
                    case KeyFormType.Type3:
                        // Only the non-reversed Type3 case also accepts a position of exactly 0.
                        // Form types other than Type1 to Type3 always fall through to the plain
                        // length.
                        if (Key.IsKeyReversed)
                        {
                            if (position < minPosition && -position < (ShaftKeyway.ShaftKeywayWidth / 2))
                            {
                                return ShaftKeyway.ShaftKeywayLength + ShaftKeyway.ShaftKeywayOffsetAgainstBase;
                            }
                        }
                        else
                        {
                            if (position <= minPosition && -position < (ShaftKeyway.ShaftKeywayWidth / 2))
                            {
                                return ShaftKeyway.ShaftKeywayLength + ShaftKeyway.ShaftKeywayOffsetAgainstBase;
                            }
                        }

                        break;
                }
            }

            return ShaftKeyway.ShaftKeywayLength;
        }

        /// <summary>
        /// Returns the prototype length stored by CalculateParallelShaftKeywayCoordinates.
        /// </summary>
        internal double GetParallelShaftKeywayFakePrototypeLength()
        {
            return ShaftKeyway.ShaftKeywayPrototypeLength;
        }

        internal double GetParallelHubKeywayFakePrototypeLength()
        {
            return HubKeyway.HubKeywayLength.Value;
        }

        public static bool IsDebugMode()
        {
            return false;
        }

        /// <summary>
        /// Forces options each standard fixes. For GOST23360 with a crucial assembly, edge removal
        /// drops to its table minimum and both keyways become rounded. GOST29175 and ISO2491
        /// disable manual gauges and fix the edge types. ISO and DIN variants clear the crucial
        /// flag. GOST8790 and any unlisted standard change nothing.
        /// </summary>
        public void StandardConstrains()
        {
            switch (Model.StandardForParallelKey)
            {
                case StandardForParallelKey.GOST23360:
                    if (Assembly.IsAssemblyCrucial)
                    {
                        Key.EdgeRemovalValue.Set(Key.MinEdgeRemovalValue);
                        ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                        HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                    }

                    break;
                case StandardForParallelKey.GOST29175:
                    Assembly.IsKeyGaugeSelectionManual = false;
                    Key.KeyEdgeType = KeyEdgeType.Chamfered;
                    ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                    HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                    break;
                case StandardForParallelKey.GOST10748:
                    if (Assembly.IsAssemblyCrucial)
                    {
                        ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                        HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                    }

                    break;
                case StandardForParallelKey.ISOR773:
                    Assembly.IsAssemblyCrucial = false;
                    break;
                case StandardForParallelKey.ISO2491:
                    Assembly.IsKeyGaugeSelectionManual = false;
                    Assembly.IsAssemblyCrucial = false;
                    Key.KeyEdgeType = KeyEdgeType.Chamfered;
                    ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                    HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                    break;
                case StandardForParallelKey.DIN6885_1:
                case StandardForParallelKey.DIN6885_2:
                case StandardForParallelKey.DIN6885_3:
                    Assembly.IsKeyGaugeSelectionManual = false;
                    Assembly.IsAssemblyCrucial = false;
                    break;
            }
        }

        /// <summary>
        /// Resolves the shared table for the current standard. GOST29175 and ISO2491 share one
        /// table. Any other standard yields an empty array and false, so lookup callers fall back
        /// to 0 or an empty list.
        /// </summary>
        private bool GetStandardTable(out double[,] table)
        {
            table = new double[, ] { };
            switch (Model.StandardForParallelKey)
            {
                case StandardForParallelKey.GOST23360:
                    table = StandardTables.Instance.Gost23360;
                    return true;
                case StandardForParallelKey.ISOR773:
                    table = StandardTables.Instance.IsoR773;
                    return true;
                case StandardForParallelKey.DIN6885_1:
                    table = StandardTables.Instance.Din6885;
                    return true;
                case StandardForParallelKey.DIN6885_2:
                    table = StandardTables.Instance.Din6885_2;
                    return true;
                case StandardForParallelKey.DIN6885_3:
                    table = StandardTables.Instance.Din6885_3;
                    return true;
                case StandardForParallelKey.GOST10748:
                    table = StandardTables.Instance.Gost10748;
                    return true;
                case StandardForParallelKey.GOST29175:
                case StandardForParallelKey.ISO2491:
                    table = StandardTables.Instance.Gost29175;
                    return true;
                case StandardForParallelKey.GOST8790:
                    table = StandardTables.Instance.Gost8790;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Search mode: exact shaft diameter by default, exact and smaller gauges with manual
        /// selection, and all gauges for key-only mode when useFindAllOption is set, overriding
        /// manual. With no table the list is empty.
        /// </summary>
        public List<AvailableGauge> CollectGauges(bool useFindAllOption = true)
        {
            TypeOfKeyGaugeSearch typeOfKeyGaugeSearch = TypeOfKeyGaugeSearch.UseExactShaftDiameter;
            if (Assembly.IsKeyGaugeSelectionManual)
            {
                typeOfKeyGaugeSearch = TypeOfKeyGaugeSearch.FindExactAndSmallerGauges;
            }

            if (Model.CreateOnlyKey && useFindAllOption)
            {
                typeOfKeyGaugeSearch = TypeOfKeyGaugeSearch.FindAll;
            }

            double desiredShaftDiameter = Assembly.ShaftDiameter;

            List<AvailableGauge> res = new List<AvailableGauge>();
            double[,] standardTable;

            if (GetStandardTable(out standardTable))
            {
                res = CommonCommands.GetTXTTableDataArray(KeyType.Parallel, desiredShaftDiameter, standardTable, WoodruffKeyTypeSeries.Series1, typeOfKeyGaugeSearch);
            }

            return res;
        }

        /// <summary>
        /// Keeps each standard length that lies between columns 6 and 7 of the selected gauge's row
        /// and is at least the minimum allowed key length, unless length calculation is ignored.
        /// With bounds 18 and 90 and minimum 25, only lengths from 25 to 90 stay.
        /// </summary>
        public List<double> CollectLengths()
        {
            List<double> res = new List<double> { };
            double[,] standardTable;
            if (GetStandardTable(out standardTable))
            {
                double minKeyLength = 0;
                if (Assembly.IgnoreKeyLengthCalculation)
                {
                    minKeyLength = 0;
                }
                else
                {
                    minKeyLength = Key.MinAllowableKeyLength;
                }

                // DIN6885_3 filters a separate constant list of lengths; every other standard uses
                // the common one. Both need a valid GaugeNumber, since ElementAt throws outside
                // the list.
                if (Model.StandardForParallelKey != StandardForParallelKey.DIN6885_3)
                {
                    foreach (double keyStandardLength in KeysCommonConstants.standardKeyLengths)
                    {
                        if ((standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 6] <= keyStandardLength) && (standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 7] >= keyStandardLength) && (keyStandardLength >= minKeyLength))
                        {
                            res.Add(keyStandardLength);
                        }
                    }
                }
                else
                {
                    foreach (double keyStandardLength in KeysCommonConstants.standardKeyLengthsForDIN6889)
                    {
                        if ((standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 6] <= keyStandardLength) && (standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 7] >= keyStandardLength) && (keyStandardLength >= minKeyLength))
                        {
                            res.Add(keyStandardLength);
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Uses exact double equality. A missing length returns 0, which cannot be told apart from
        /// a match on the first entry.
        /// </summary>
        public int FindCurrentKeyLengthNewIndex(double keyLength)
        {
            for (int i = 0; i < Assembly.AvailableLengths.Count; i++)
            {
                if (Assembly.AvailableLengths[i] == keyLength)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Maps the version chosen for the active standard to a KeyFormType. GOST8790 reads the
        /// GOST23360 version field but maps to its own form types. Any creation type other than
        /// Standard maps the custom radius choice. A version with no case leaves KeyFormType
        /// unchanged.
        /// </summary>
        public void ConvertFormType()
        {
            switch (Model.KeyCreationType)
            {
                case KeyCreationType.Standard:
                    switch (Model.StandardForParallelKey)
                    {
                        case StandardForParallelKey.GOST23360:
                            {
                                switch (Key.Gost23360Version)
                                {
                                    case KeyFormTypeForGOST23360.Version_1:
                                        Key.KeyFormType = KeyFormType.Type1;
                                        break;
                                    case KeyFormTypeForGOST23360.Version_2:
                                        Key.KeyFormType = KeyFormType.Type2;
                                        break;
                                    case KeyFormTypeForGOST23360.Version_3:
                                        Key.KeyFormType = KeyFormType.Type3;
                                        break;
                                }

                                break;
                            }

                        case StandardForParallelKey.GOST8790:
                            {
                                switch (Key.Gost23360Version)
                                {
                                    case KeyFormTypeForGOST23360.Version_1:
                                        Key.KeyFormType = KeyFormType.Type8;
                                        break;
                                    case KeyFormTypeForGOST23360.Version_2:
                                        Key.KeyFormType = KeyFormType.Type10;
                                        break;
                                    case KeyFormTypeForGOST23360.Version_3:
                                        Key.KeyFormType = KeyFormType.Type14;
                                        break;
                                }

                                break;
                            }

                        case StandardForParallelKey.GOST29175:
                        case StandardForParallelKey.ISOR773:
                        case StandardForParallelKey.ISO2491:
                            {
                                switch (Key.IsoR773Gost29175Iso2491Version)
                                {
                                    case KeyFormTypeForGOST29175ISOR773ISO2491.A:
                                        Key.KeyFormType = KeyFormType.Type1;
                                        break;
                                    case KeyFormTypeForGOST29175ISOR773ISO2491.B:
                                        Key.KeyFormType = KeyFormType.Type2;
                                        break;
                                    case KeyFormTypeForGOST29175ISOR773ISO2491.C:
                                        Key.KeyFormType = KeyFormType.Type3;
                                        break;
                                }

                                break;
                            }

                        case StandardForParallelKey.DIN6885_1:
                            {
                                switch (Key.Din6885_1Version)
                                {
                                    case KeyFormTypeForDIN6885_1.A:
                                        Key.KeyFormType = KeyFormType.Type1;
                                        break;
                                    case KeyFormTypeForDIN6885_1.AB:
                                        Key.KeyFormType = KeyFormType.Type3;
                                        break;
                                    case KeyFormTypeForDIN6885_1.B:
                                        Key.KeyFormType = KeyFormType.Type2;
                                        break;
                                    case KeyFormTypeForDIN6885_1.C:
                                        Key.KeyFormType = KeyFormType.Type5;
                                        break;
                                    case KeyFormTypeForDIN6885_1.D:
                                        Key.KeyFormType = KeyFormType.Type6;
                                        break;
                                    case KeyFormTypeForDIN6885_1.E:
                                        Key.KeyFormType = KeyFormType.Type7;
                                        break;
                                    case KeyFormTypeForDIN6885_1.F:
                                        Key.KeyFormType = KeyFormType.Type9;
                                        break;
                                    case KeyFormTypeForDIN6885_1.G:
                                        Key.KeyFormType = KeyFormType.Type11;
                                        break;
                                    case KeyFormTypeForDIN6885_1.H:
                                        Key.KeyFormType = KeyFormType.Type12;
                                        break;
                                    case KeyFormTypeForDIN6885_1.J:
                                        Key.KeyFormType = KeyFormType.Type13;
                                        break;
                                }

                                break;
                            }

                        case StandardForParallelKey.DIN6885_2:
                            {
                                switch (Key.Din6885_2Version)
                                {
                                    case KeyFormTypeForDIN6885_2.A:
                                        Key.KeyFormType = KeyFormType.Type1;
                                        break;
                                    case KeyFormTypeForDIN6885_2.C:
                                        Key.KeyFormType = KeyFormType.Type5;
                                        break;
                                    case KeyFormTypeForDIN6885_2.E:
                                        Key.KeyFormType = KeyFormType.Type7;
                                        break;
                                }

                                break;
                            }

                        case StandardForParallelKey.DIN6885_3:
                            {
                                switch (Key.Din6885_3Version)
                                {
                                    case KeyFormTypeForDIN6885_3.A:
                                        Key.KeyFormType = KeyFormType.Type1;
                                        break;
                                    case KeyFormTypeForDIN6885_3.B:
                                        Key.KeyFormType = KeyFormType.Type2;
                                        break;
                                    case KeyFormTypeForDIN6885_3.C:
                                        Key.KeyFormType = KeyFormType.Type5;
                                        break;
                                    case KeyFormTypeForDIN6885_3.E:
                                        Key.KeyFormType = KeyFormType.Type7;
                                        break;
                                }

                                break;
                            }

                        case StandardForParallelKey.GOST10748:
                            {
                                switch (Key.Gost10748Version)
                                {
                                    case KeyFormTypeForGOST10748.Version_1:
                                        Key.KeyFormType = KeyFormType.Type1;
                                        break;
                                    case KeyFormTypeForGOST10748.Version_2:
                                        Key.KeyFormType = KeyFormType.Type2;
                                        break;
                                }

                                break;
                            }
                    }

                    break;
                default:
                    switch (Key.KeyFormTypeCustom)
                    {
                        case KeyFormTypeCustom.TwoRadiuses:
                            Key.KeyFormType = KeyFormType.Type1;
                            break;
                        case KeyFormTypeCustom.OneRadius:
                            Key.KeyFormType = KeyFormType.Type3;
                            break;
                        case KeyFormTypeCustom.NoRadiuses:
                            Key.KeyFormType = KeyFormType.Type2;
                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Collapses every form type into one of three shapes that the positioning code handles.
        /// Unlisted types count as Type1.
        /// </summary>
        public KeyFormType GetFormTypeForPositioning()
        {
            switch (Key.KeyFormType)
            {
                case KeyFormType.Type1:
                case KeyFormType.Type4:
                case KeyFormType.Type5:
                case KeyFormType.Type7:
                case KeyFormType.Type8:
                    return KeyFormType.Type1;
                case KeyFormType.Type2:
                case KeyFormType.Type6:
                case KeyFormType.Type9:
                case KeyFormType.Type11:
                case KeyFormType.Type12:
                case KeyFormType.Type13:
                case KeyFormType.Type14:
                    return KeyFormType.Type2;
                case KeyFormType.Type3:
                case KeyFormType.Type10:
                    return KeyFormType.Type3;
                default:
                    return KeyFormType.Type1;
            }
        }

        /// <summary>
        /// Each table getter reads one fixed column at the given table row, an OrdinalNumber rather
        /// than a list index, and returns 0 when the standard has no table.
        /// </summary>
        public double GetCurrentParallelKeyHeight(int index)
        {
            double res = 0;

            double[,] tableArray;
            if (GetStandardTable(out tableArray))
            {
                res = tableArray[index, 3];
            }

            return res;
        }

        public double GetCurrentParallelKeyWidth(int index)
        {
            double res = 0;

            double[,] tableArray;
            if (GetStandardTable(out tableArray))
            {
                res = tableArray[index, 2];
            }

            return res;
        }

        public double GetCurrentParallelShaftKeywayHeight(int index)
        {
            double res = 0;

            double[,] tableArray;
            if (GetStandardTable(out tableArray))
            {
                res = tableArray[index, 8];
            }

            return res;
        }

        public double GetCurrentParallelShaftKeywayHightUpperTolerance(int index)
        {
            double res = 0;

            double[,] tableArray;
            if (GetStandardTable(out tableArray))
            {
                res = tableArray[index, 9];
            }

            return res;
        }

        public double GetCurrentParallelHubKeywayHightUpperTolerance(int index)
        {
            double res = 0;

            double[,] tableArray;
            if (GetStandardTable(out tableArray))
            {
                res = tableArray[index, 11];
            }

            return res;
        }

        public double GetCurrentParallelHubKeywayHeight(int index)
        {
            double res = 0;

            double[,] tableArray;
            if (GetStandardTable(out tableArray))
            {
                res = tableArray[index, 10];
            }

            return res;
        }

        /// <summary>
        /// Hard-coded shaft diameter bounds in millimetres per standard. For example, DIN6885_2
        /// with a diameter of 8 yields the minimum message with 10. Within bounds, or for an
        /// unlisted standard, the message is empty. The result is always built with true as its
        /// second argument.
        /// </summary>
        public ResultMessage ShaftDiameterConstrain()
        {
            string message = "";
            var mm = TFlex.Model.Units.StandardUnits.Length.Millimeter;

            switch (Model.StandardForParallelKey)
            {
                case StandardForParallelKey.GOST23360:
                case StandardForParallelKey.ISOR773:
                case StandardForParallelKey.DIN6885_1:
                    if (Assembly.ShaftDiameter < 6)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Min_Shaft_Diameter + " " + 6.ToString() + " " + mm.ShortName;
                    }
                    else if (Assembly.ShaftDiameter > 500)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Max_Shaft_Diameter + " " + 500.ToString() + " " + mm.ShortName;
                    }

                    break;

                case StandardForParallelKey.DIN6885_2:
                    if (Assembly.ShaftDiameter < 10)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Min_Shaft_Diameter + " " + 10.ToString() + " " + mm.ShortName;
                    }
                    else if (Assembly.ShaftDiameter > 170)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Max_Shaft_Diameter + " " + 170.ToString() + " " + mm.ShortName;
                    }

                    break;

                case StandardForParallelKey.DIN6885_3:
                    if (Assembly.ShaftDiameter < 12)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Min_Shaft_Diameter + " " + 12.ToString() + " " + mm.ShortName;
                    }
                    else if (Assembly.ShaftDiameter > 150)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Max_Shaft_Diameter + " " + 150.ToString() + " " + mm.ShortName;
                    }

                    break;

                case StandardForParallelKey.GOST29175:
                case StandardForParallelKey.ISO2491:
                    if (Assembly.ShaftDiameter < 15)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Min_Shaft_Diameter + " " + 15.ToString() + " " + mm.ShortName;
                    }
                    else if (Assembly.ShaftDiameter > 150)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Max_Shaft_Diameter + " " + 150.ToString() + " " + mm.ShortName;
                    }

                    break;

                case StandardForParallelKey.GOST10748:
                    if (Assembly.ShaftDiameter < 30)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Min_Shaft_Diameter + " " + 30.ToString() + " " + mm.ShortName;
                    }
                    else if (Assembly.ShaftDiameter > 500)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Max_Shaft_Diameter + " " + 500.ToString() + " " + mm.ShortName;
                    }

                    break;

                case StandardForParallelKey.GOST8790:
                    if (Assembly.ShaftDiameter < 22)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Min_Shaft_Diameter + " " + 22.ToString() + " " + mm.ShortName;
                    }
                    else if (Assembly.ShaftDiameter > 200)
                    {
                        message = Resources.IDS_KeyJoint_Key_Input_Max_Shaft_Diameter + " " + 200.ToString() + " " + mm.ShortName;
                    }

                    break;
            }

            return new ResultMessage(message, true);
        }

        /// <summary>
        /// Clamps the cutter diameter to between 2 and 10 times the table key height. Height 7
        /// gives 14 to 70, so 10 becomes 14 and 90 becomes 70.
        /// </summary>
        public void CutterToolDiameterConstrain()
        {
            if (Tool.CutterToolDiameter < GetCurrentParallelKeyHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) * 2)
            {
                Tool.CutterToolDiameter.Set(GetCurrentParallelKeyHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) * 2);
            }
            else
            {
                if (Tool.CutterToolDiameter > GetCurrentParallelKeyHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) * 10)
                {
                    Tool.CutterToolDiameter.Set(GetCurrentParallelKeyHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) * 10);
                }
            }
        }

        /// <summary>
        /// Clamps the cutter height to between 2 and 10 times the table key width. Width 8 gives 16
        /// to 80.
        /// </summary>
        public void CutterToolHeightConstrain()
        {
            if (Tool.CutterToolHeight < GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) * 2)
            {
                Tool.CutterToolHeight.Set(GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) * 2);
            }
            else
            {
                if (Tool.CutterToolHeight > GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) * 10)
                {
                    Tool.CutterToolHeight.Set(GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) * 10);
                }
            }
        }

        /// <summary>
        /// An invalid gauge index leaves the bounds unchanged. Key bounds come from columns 4 and
        /// 5, and both keyways share columns 12 and 13.
        /// </summary>
        public void SetEdgeRemovalValues()
        {
            if (Assembly.GaugeNumber < 0 || Assembly.GaugeNumber >= Assembly.AvailableGauges.Count())
            {
                return;
            }

            double[,] standardTable;
            if (GetStandardTable(out standardTable))
            {
                Key.MinEdgeRemovalValue = standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 4];
                Key.MaxEdgeRemovalValue = standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 5];
                ShaftKeyway.MinShaftKeywayEdgeRemovalValue = standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 12];
                ShaftKeyway.MaxShaftKeywayEdgeRemovalValue = standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 13];
                HubKeyway.MinHubKeywayEdgeRemovalValue = standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 12];
                HubKeyway.MaxHubKeywayEdgeRemovalValue = standardTable[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 13];
            }
        }

        public void SetStrengthCalculationValues()
        {
        }

        /// <summary>
        /// After the common fill, the shaft nominal diameter becomes the bound shaft's cylinder
        /// diameter, the model diameter when that is 0, or 0 with no shaft. The hub uses its inner
        /// diameter with the same fallbacks.
        /// </summary>
        private void SetValuesInToleranceWindow(KeyJointIntermediateRecalculationData data)
        {
            SetValuesInToleranceWindow();
            if (data.Binding.ShaftLocal != null && data.Binding.ShaftLocal.CylinderDiameter == 0)
            {
                Tolerances.Parameters.ShaftDiameter.NominalValue.Set(data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD);
            }
            else if (data.Binding.ShaftLocal != null)
            {
                Tolerances.Parameters.ShaftDiameter.NominalValue.Set(data.Binding.ShaftLocal.CylinderDiameter);
            }
            else
            {
                Tolerances.Parameters.ShaftDiameter.NominalValue.Set(0);
            }

            if (data.Binding.HubLocal != null && data.Binding.HubLocal.InnerCylinderDiameter == 0)
            {
                Tolerances.Parameters.HubDiameter.NominalValue.Set(data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD);
            }
            else if (data.Binding.HubLocal != null)
            {
                Tolerances.Parameters.HubDiameter.NominalValue.Set(data.Binding.HubLocal.InnerCylinderDiameter);
            }
            else
            {
                Tolerances.Parameters.HubDiameter.NominalValue.Set(0);
            }
        }

        /// <summary>
        /// Standard keys take sizes and tolerances from the table and copy the nominal sizes into
        /// the Custom fields, so a later switch to custom starts from them. The key length nominal
        /// uses CurrentLength, while Assembly.KeyLength takes the list entry at LengthNumber.
        /// </summary>
        private void SetValuesInToleranceWindow()
        {
            if (Model.KeyCreationType == KeyCreationType.Standard)
            {
                Assembly.KeyLength = Assembly.AvailableLengths.ElementAt(Assembly.LengthNumber);
                Tolerances.Parameters.KeyLength.NominalValue.Set(Assembly.CurrentLength);
                Tolerances.Parameters.KeyWidth.NominalValue.Set(GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.KeyHeight.NominalValue.Set(GetCurrentParallelKeyHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Assembly.CustomLength = Tolerances.Parameters.KeyLength.NominalValue;
                Assembly.CustomWidth = Tolerances.Parameters.KeyWidth.NominalValue;
                Assembly.CustomHeight = Tolerances.Parameters.KeyHeight.NominalValue;

                ShaftKeyway.ShaftKeywayHeight.Value = GetCurrentParallelShaftKeywayHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber);
                ShaftKeyway.ShaftKeywayWidth = GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber);
                HubKeyway.HubKeywayHeight.Value = GetCurrentParallelHubKeywayHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber);

                Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Set(ShaftKeyway.ShaftKeywayWidth);
                Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Set(ShaftKeyway.ShaftKeywayHeight.Value);
                Tolerances.Parameters.ShaftKeywayLength.NominalValue.Set(GetParallelShaftKeywayLength());

                Tolerances.Parameters.HubKeywayWidth.NominalValue.Set(GetCurrentParallelKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.HubKeywayHeight.NominalValue.Set(HubKeyway.HubKeywayHeight.Value);

                Tolerances.Parameters.ShaftKeywayHeight.UpperValue.Set(GetCurrentParallelShaftKeywayHightUpperTolerance(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.HubKeywayHeight.UpperValue.Set(GetCurrentParallelHubKeywayHightUpperTolerance(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));

                // Facet deviations are relative to the current value. Value 0.3 with bounds 0.25
                // and 0.4 gives -0.05 and +0.1.
                Tolerances.Parameters.ShaftKeywayFacet.NominalValue.Set(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value);
                Tolerances.Parameters.ShaftKeywayFacet.LowerValue.Set(-(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value) + ShaftKeyway.MinShaftKeywayEdgeRemovalValue);
                Tolerances.Parameters.ShaftKeywayFacet.UpperValue.Set(ShaftKeyway.MaxShaftKeywayEdgeRemovalValue - ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value);

                Tolerances.Parameters.HubKeywayFacet.NominalValue.Set(HubKeyway.HubKeywayEdgeRemovalValue.Value);
                Tolerances.Parameters.HubKeywayFacet.LowerValue.Set(-(HubKeyway.HubKeywayEdgeRemovalValue.Value) + HubKeyway.MinHubKeywayEdgeRemovalValue);
                Tolerances.Parameters.HubKeywayFacet.UpperValue.Set(HubKeyway.MaxHubKeywayEdgeRemovalValue - HubKeyway.HubKeywayEdgeRemovalValue.Value);
            }
            else
            {
                // Custom keys take their nominals from the Custom fields and zero every deviation,
                // so all limits equal the nominal values.
                if (Model.KeyCreationType == KeyCreationType.Custom)
                {
                    Assembly.KeyLength = Assembly.CustomLength;
                    Tolerances.Parameters.KeyLength.NominalValue.Set(Assembly.CustomLength);
                    Tolerances.Parameters.KeyWidth.NominalValue.Set(Assembly.CustomWidth);
                    Tolerances.Parameters.KeyHeight.NominalValue.Set(Assembly.CustomHeight);

                    Tolerances.Parameters.KeyLength.LowerValue.Set(0);
                    Tolerances.Parameters.KeyWidth.LowerValue.Set(0);
                    Tolerances.Parameters.KeyHeight.LowerValue.Set(0);

                    Tolerances.Parameters.KeyLength.UpperValue.Set(0);
                    Tolerances.Parameters.KeyWidth.UpperValue.Set(0);
                    Tolerances.Parameters.KeyHeight.UpperValue.Set(0);

                    Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Set(Assembly.CustomWidth);
                    Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Set(ShaftKeyway.ShaftKeywayHeight.Value);
                    Tolerances.Parameters.ShaftKeywayLength.NominalValue.Set(GetParallelShaftKeywayLength());

                    Tolerances.Parameters.ShaftKeywayWidth.LowerValue.Set(0);
                    Tolerances.Parameters.ShaftKeywayHeight.LowerValue.Set(0);
                    Tolerances.Parameters.ShaftKeywayLength.LowerValue.Set(0);

                    Tolerances.Parameters.ShaftKeywayWidth.UpperValue.Set(0);
                    Tolerances.Parameters.ShaftKeywayHeight.UpperValue.Set(0);
                    Tolerances.Parameters.ShaftKeywayLength.UpperValue.Set(0);

                    Tolerances.Parameters.HubKeywayWidth.NominalValue.Set(Assembly.CustomWidth);
                    Tolerances.Parameters.HubKeywayHeight.NominalValue.Set(HubKeyway.HubKeywayHeight.Value);

                    Tolerances.Parameters.HubKeywayWidth.LowerValue.Set(0);
                    Tolerances.Parameters.HubKeywayHeight.LowerValue.Set(0);

                    Tolerances.Parameters.HubKeywayWidth.UpperValue.Set(0);
                    Tolerances.Parameters.HubKeywayHeight.UpperValue.Set(0);
                }
            }
        }

        /// <summary>
        /// Each limit is nominal plus deviation, and the mean is their average. Nominal 8 with
        /// deviations -0.036 and 0 gives 7.964, 8 and 7.982. The hub keyway length gets no limits
        /// here.
        /// </summary>
        private void SetLimits()
        {
            Tolerances.Parameters.KeyWidth.LowerLimitValue.Value = Tolerances.Parameters.KeyWidth.NominalValue.Value + Tolerances.Parameters.KeyWidth.LowerValue.Value;
            Tolerances.Parameters.KeyWidth.UpperLimitValue.Value = Tolerances.Parameters.KeyWidth.NominalValue.Value + Tolerances.Parameters.KeyWidth.UpperValue.Value;
            Tolerances.Parameters.KeyWidth.MeanValue.Value = (Tolerances.Parameters.KeyWidth.LowerLimitValue.Value + Tolerances.Parameters.KeyWidth.UpperLimitValue.Value) / 2;
            Tolerances.Parameters.KeyHeight.LowerLimitValue.Value = Tolerances.Parameters.KeyHeight.NominalValue.Value + Tolerances.Parameters.KeyHeight.LowerValue.Value;
            Tolerances.Parameters.KeyHeight.UpperLimitValue.Value = Tolerances.Parameters.KeyHeight.NominalValue.Value + Tolerances.Parameters.KeyHeight.UpperValue.Value;
            Tolerances.Parameters.KeyHeight.MeanValue.Value = (Tolerances.Parameters.KeyHeight.LowerLimitValue.Value + Tolerances.Parameters.KeyHeight.UpperLimitValue.Value) / 2;
            Tolerances.Parameters.KeyLength.LowerLimitValue.Value = Tolerances.Parameters.KeyLength.NominalValue.Value + Tolerances.Parameters.KeyLength.LowerValue.Value;
            Tolerances.Parameters.KeyLength.UpperLimitValue.Value = Tolerances.Parameters.KeyLength.NominalValue.Value + Tolerances.Parameters.KeyLength.UpperValue.Value;
            Tolerances.Parameters.KeyLength.MeanValue.Value = (Tolerances.Parameters.KeyLength.LowerLimitValue.Value + Tolerances.Parameters.KeyLength.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value = Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value + Tolerances.Parameters.ShaftKeywayWidth.LowerValue.Value;
            Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value = Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value + Tolerances.Parameters.ShaftKeywayWidth.UpperValue.Value;
            Tolerances.Parameters.ShaftKeywayWidth.MeanValue.Value = (Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value + Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value) / 2;
            Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue.Value = Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Value + Tolerances.Parameters.ShaftKeywayHeight.LowerValue.Value;
            Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue.Value = Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Value + Tolerances.Parameters.ShaftKeywayHeight.UpperValue.Value;
            Tolerances.Parameters.ShaftKeywayHeight.MeanValue.Value = (Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue.Value + Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue.Value) / 2;
            Tolerances.Parameters.ShaftKeywayLength.LowerLimitValue.Value = Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value + Tolerances.Parameters.ShaftKeywayLength.LowerValue.Value;
            Tolerances.Parameters.ShaftKeywayLength.UpperLimitValue.Value = Tolerances.Parameters.ShaftKeywayLength.NominalValue.Value + Tolerances.Parameters.ShaftKeywayLength.UpperValue.Value;
            Tolerances.Parameters.ShaftKeywayLength.MeanValue.Value = (Tolerances.Parameters.ShaftKeywayLength.LowerLimitValue.Value + Tolerances.Parameters.ShaftKeywayLength.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value = Tolerances.Parameters.HubKeywayWidth.NominalValue.Value + Tolerances.Parameters.HubKeywayWidth.LowerValue.Value;
            Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value = Tolerances.Parameters.HubKeywayWidth.NominalValue.Value + Tolerances.Parameters.HubKeywayWidth.UpperValue.Value;
            Tolerances.Parameters.HubKeywayWidth.MeanValue.Value = (Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value + Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value) / 2;
            Tolerances.Parameters.HubKeywayHeight.LowerLimitValue.Value = Tolerances.Parameters.HubKeywayHeight.NominalValue.Value + Tolerances.Parameters.HubKeywayHeight.LowerValue.Value;
            Tolerances.Parameters.HubKeywayHeight.UpperLimitValue.Value = Tolerances.Parameters.HubKeywayHeight.NominalValue.Value + Tolerances.Parameters.HubKeywayHeight.UpperValue.Value;
            Tolerances.Parameters.HubKeywayHeight.MeanValue.Value = (Tolerances.Parameters.HubKeywayHeight.LowerLimitValue.Value + Tolerances.Parameters.HubKeywayHeight.UpperLimitValue.Value) / 2;
        }

        /// <summary>
        /// Chooses which key length value the geometry uses for the active tolerance mode and
        /// throws for any other mode. Limit and mean values are current only after SetLimits.
        /// </summary>
        public double GetCurrentLength()
        {
            switch (Tolerances.GeometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    return Tolerances.Parameters.KeyLength.NominalValue;
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    return Tolerances.Parameters.KeyLength.LowerLimitValue;
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    return Tolerances.Parameters.KeyLength.UpperLimitValue;
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    return Tolerances.Parameters.KeyLength.MeanValue;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Same selection as GetCurrentLength, applied to the key width.
        /// </summary>
        public double GetCurrentWidth()
        {
            switch (Tolerances.GeometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    return Tolerances.Parameters.KeyWidth.NominalValue;
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    return Tolerances.Parameters.KeyWidth.LowerLimitValue;
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    return Tolerances.Parameters.KeyWidth.UpperLimitValue;
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    return Tolerances.Parameters.KeyWidth.MeanValue;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Same selection as GetCurrentLength, applied to the key height.
        /// </summary>
        public double GetCurrentHeight()
        {
            switch (Tolerances.GeometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    return Tolerances.Parameters.KeyHeight.NominalValue;
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    return Tolerances.Parameters.KeyHeight.LowerLimitValue;
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    return Tolerances.Parameters.KeyHeight.UpperLimitValue;
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    return Tolerances.Parameters.KeyHeight.MeanValue;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public double CalculateForceApplicationOffsetForShaft()
        {
            return Key.KeyXGravityCoordinateForShaft;
        }

        public double CalculateForceApplicationOffsetForHub()
        {
            return Key.KeyXGravityCoordinateForShaft;
        }

        /// <summary>
        /// Compensation is 0 for a cylinder shaft, axis-bound key direction or a slope equal to 0
        /// within Double.Epsilon. Otherwise it is the shaft keyway depth divided by the slope:
        /// depth 4 and slope 0.1 give 40.
        /// </summary>
        private double CalculateConeCompensationForFakePrototypeLength(KeyTypeModelData data)
        {
            if (data.AssemblyModelData.TypeOfConnectedShaftSurface == TypeOfConnectedSurface.Cylinder || data.AssemblyModelData.KeyDirectionBinding == TFlex.Gears.Plugin.Key.KeyDirectionBinding.ToAxis || Connector.Wheel.Utilities.DoublesAreEqual(data.InfoModelData.ShaftSlope, 0.0, Double.Epsilon))
            {
                return 0;
            }

            return data.ShaftKeywayModelData.ShaftKeywayHeight_sht1 / data.InfoModelData.ShaftSlope;
        }
    }
}
