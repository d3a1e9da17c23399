/*
 * Holds every input of a taper-key joint (model, assembly, key, shaft keyway, hub keyway, cutting
 * tool and tolerances) and recalculates it from standard tables and from the bound shaft and hub
 * geometry. RecalculateStandardItems and UpdateStandardItems both follow the same order: validate,
 * map the standard's version to a generic key form through ConvertFormType, pick a gauge row and a
 * key length, place the key and the shaft keyway along the shaft, derive keyway heights and
 * edge-removal ranges, and finally fill the tolerance parameters and their limits. Most table
 * lookups use Assembly.AvailableGauges[GaugeNumber].OrdinalNumber as the row, so the gauge list
 * and its index must be valid before those helpers run. Results are written both into the
 * sub-input objects and into the KeyTypeModelData passed in, which carries key and keyway
 * coordinates between the placement methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Key
{
    #region Ввод параметров

    /// <summary>
    /// Mutable container for one taper-key joint. Each sub-input is created eagerly, so none of the
    /// properties is null unless a caller assigns null, and every method below reads and writes
    /// them in place.
    /// </summary>
    public class KeyJointTaperKeyInput
    {
        #region Шпоночное соединение

        /// <summary>
        /// Модель.
        /// </summary>
        public TaperKeyJointModelInput Model { get; set; } = new TaperKeyJointModelInput();

        /// <summary>
        /// Сборка.
        /// </summary>
        public TaperKeyJointAssemblyInput Assembly { get; set; } = new TaperKeyJointAssemblyInput();

        /// <summary>
        /// Шпонка.
        /// </summary>
        public TaperKeyJointKeyInput Key { get; set; } = new TaperKeyJointKeyInput();

        /// <summary>
        /// Шпоночная канавка на валу.
        /// </summary>
        public TaperKeyJointShaftInput ShaftKeyway { get; set; } = new TaperKeyJointShaftInput();

        /// <summary>
        /// Шпоночная канавка в ступице.
        /// </summary>
        public TaperKeyJointHubInput HubKeyway { get; set; } = new TaperKeyJointHubInput();

        /// <summary>
        /// Инструмент для фрезерования шпоночной канавки.
        /// </summary>
        public TaperKeyJointToolInput Tool { get; set; } = new TaperKeyJointToolInput();
        #endregion

        /// <summary>
        /// Параметры допусков.
        /// </summary>
        public KeyJointTaperKeyTolerancesInput Tolerances { get; set; } = new KeyJointTaperKeyTolerancesInput();

        /// <summary>
        /// Delegates to each sub-input's own Assign instead of replacing the property references,
        /// so objects already referenced elsewhere through this instance keep their identity and
        /// take on the values of other.
        /// </summary>
        internal void Assign(KeyJointTaperKeyInput other)
        {
            this.Model.Assign(other.Model);
            this.Assembly.Assign(other.Assembly);
            this.Key.Assign(other.Key);
            this.ShaftKeyway.Assign(other.ShaftKeyway);
            this.HubKeyway.Assign(other.HubKeyway);
            this.Tool.Assign(other.Tool);
            this.Tolerances.Assign(other.Tolerances);
        }

        /// <summary>
        /// Full recalculation driven by binding data and by change flags in data.Options. Each
        /// early return leaves the remaining state as it was, including the tolerance window, so
        /// callers see the last successful values when validation fails or the standard yields no
        /// gauges or lengths.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            var options = data.Options;
            var binding = data.Binding;

            bool isKeyCreationTypeStandard = data.KeyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard;

            // Starts optimistic; the keyway checks further down clear the flag when a required
            // keyway has no target. A return on failed validation leaves it true.
            data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;

            // Both checks return false once the shared error container holds any message that
            // locks calculation, and then nothing else in this pass is recomputed.
            if (!CheckInputValidity(data.KeyTypeModelData)) return;
            if (!CheckCustomParametersValidity(data.KeyTypeModelData)) return;
            
            // Refreshes Key.KeyFormType from the standard version or custom shape so that every
            // later step, including the placement methods, sees the current form.
            ConvertFormType();

            if (isKeyCreationTypeStandard)
                this.StandardConstrains();

            // All four selection flags are rebuilt from scratch on each pass, so a shaft or hub
            // that was selected last time but is no longer bound does not stay selected.
            ShaftKeyway.IsNativeShaftSelected = false;
            HubKeyway.IsNativeHubSelected = false;
            ShaftKeyway.IsPluginShaftSelected = false;
            HubKeyway.IsPluginHubSelected = false;

            // A native shaft counts as selected only when a local shaft body is bound, the shaft
            // keyway uses the native command, and its cylinder diameter is not zero by
            // Utils.DoublesAreEqual; a bound body with a zero diameter is treated as no selection.
            if (binding.ShaftLocal != null && 
                data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand && 
                (!Utils.DoublesAreEqual(binding.ShaftLocal.CylinderDiameter, 0)))
                ShaftKeyway.IsNativeShaftSelected = true;
            if (binding.HubLocal != null && 
                data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand &&
                (!Utils.DoublesAreEqual(binding.HubLocal.CylinderDiameter, 0)))
                HubKeyway.IsNativeHubSelected = true;

            // Plugin detail and subcommand modes count as a selected plugin shaft without looking
            // at the binding at all.
            if (data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail || data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand)
                ShaftKeyway.IsPluginShaftSelected = true;

            if (data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail || data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand)
                HubKeyway.IsPluginHubSelected = true;

            // With no native or plugin shaft and the joint not reduced to a bare key, a shaft
            // keyway that the model asks for (Both or ShaftKeyway) has nothing to be cut on, so
            // the start conditions fail. The calculation still continues so the dialog values stay
            // filled.
            if (!ShaftKeyway.IsNativeShaftSelected && !ShaftKeyway.IsPluginShaftSelected && !Model.CreateOnlyKey)
            {
                if (Model.KeywaysToCreate == KeywaysToCreate.Both || Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway)
                {
                    data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            if (!HubKeyway.IsNativeHubSelected && !HubKeyway.IsPluginHubSelected && !Model.CreateOnlyKey)
            {
                if (Model.KeywaysToCreate == KeywaysToCreate.Both || Model.KeywaysToCreate == KeywaysToCreate.HubKeyway)
                {
                    data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
                }
            }

            // Adopts the bound shaft cylinder diameter as the assembly shaft diameter, passed
            // through Utilities.ApproxTo with 5, but only when it differs from the current value,
            // so an unchanged binding does not rewrite the field.
            if (binding.ShaftLocal != null &&
                data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand &&
                (!Utils.DoublesAreEqual(binding.ShaftLocal.CylinderDiameter, 0)) &&
                (!Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, binding.ShaftLocal.CylinderDiameter)))
            {
                Assembly.ShaftDiameter.Value = Utilities.ApproxTo(binding.ShaftLocal.CylinderDiameter, 5);
            }
            // The hub cylinder is taken into account only when the shaft is not bound or its
            // diameter differs exactly from the hub's, so an identical shaft and hub diameter is
            // handled once, by the shaft block above. The comparison with ShaftDiameter sees the
            // value the shaft block may just have written.
            if (binding.HubLocal != null &&
                data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand &&
                (!Utils.DoublesAreEqual(binding.HubLocal.CylinderDiameter, 0)) &&
                (!Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, binding.HubLocal.CylinderDiameter)) && 
                (binding.ShaftLocal == null || binding.HubLocal.CylinderDiameter != binding.ShaftLocal.CylinderDiameter))
            {
                // Without a bore created the hub cylinder sets the shaft diameter itself; with a
                // bore, the same rounded value is stored as the hub's outer diameter and the shaft
                // diameter is left alone.
                if (!data.KeyTypeModelData.AssemblyModelData.IsBoreCreated)
                {
                    Assembly.ShaftDiameter.Value = Utilities.ApproxTo(binding.HubLocal.CylinderDiameter, 5);
                }
                else
                {
                    HubKeyway.HubOuterDiameter = Utilities.ApproxTo(binding.HubLocal.CylinderDiameter, 5);
                }
            }

            if (isKeyCreationTypeStandard)
            {
                // Gauges are searched with the find-all option, which CollectGauges applies only
                // when the joint is key-only; otherwise gauges are matched to the exact shaft
                // diameter.
                Assembly.AvailableGauges = CollectGauges(true);
                // No gauge for this diameter and standard stops the pass here, before lengths,
                // heights, edge removal and tolerances are touched.
                if (Assembly.AvailableGauges.Count < 1)
                    return;
                // A new diameter or standard selects the last gauge in the list; with three gauges
                // found, GaugeNumber becomes 2.
                if (options.ShaftDiameterChanged || options.StandartChanged)
                    Assembly.GaugeNumber = Assembly.AvailableGauges.Count - 1;
                // Resets an index left over from a longer, earlier list to the first gauge, so the
                // ElementAt and indexer calls below do not go past the list.
                if (!Utils.InRange(Assembly.GaugeNumber, 0, Assembly.AvailableGauges.Count))
                    Assembly.GaugeNumber = 0;

                // Normally the chosen gauge's table row is remembered in OrdinalNumber. When only
                // the key-only switch changed and neither keyway is to be created, the remembered
                // row is put back into GaugeNumber, so the key keeps the gauge it had before the
                // switch.
                if (!options.CreateOnlyKeyChanged)
                {
                    Assembly.OrdinalNumber = Assembly.AvailableGauges[Assembly.GaugeNumber].OrdinalNumber;
                }
                else if (!data.KeyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated && !data.KeyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
                {
                    Assembly.GaugeNumber = Assembly.OrdinalNumber;
                }

                // Lengths depend on the gauge row, so they are collected only after GaugeNumber is
                // settled; an empty list stops the pass.
                Assembly.AvailableLengths = CollectLengths();
                if (Assembly.AvailableLengths.Count < 1)
                    return;
                if (!Utils.InRange(Assembly.LengthIndex, 0, Assembly.AvailableLengths.Count))
                    Assembly.LengthIndex = 0;
                // The first and last entries act as the allowed bounds: with lengths 20, 25 and 32
                // and a current length of 40, the index becomes 0 and the length 20.
                if (Assembly.CurrentLength < Assembly.AvailableLengths.First() ||
                    Assembly.CurrentLength > Assembly.AvailableLengths.Last())
                {
                    Assembly.LengthIndex = 0;
                    Assembly.CurrentLength = Assembly.AvailableLengths.First();
                }
                // Loads the min and max edge-removal values of the chosen gauge row, which the
                // range checks below rely on.
                SetEdgeRemovalValues();
            }

            // Places the key and the shaft keyway along the shaft; this runs for custom keys too,
            // and it does nothing unless the shaft keyway follows the key dimensions and is to be
            // created.
            SetShaftTaperKeywayParameters(data.KeyTypeModelData);

            // Only records messages in the error container; its result is not used here.
            CheckShaftKeywayValidity(data.KeyTypeModelData);

            // Keyway depths are reloaded from the table when the key type, diameter or standard
            // changed, or whenever a native shaft is selected, so the user's depths survive other
            // edits.
            if (options.KeyTypeChanged || options.ShaftDiameterChanged || options.StandartChanged || ShaftKeyway.IsNativeShaftSelected)
            {
                SetKeywaysHeights();
            }

            if (isKeyCreationTypeStandard)
            {
                // Keeps the shaft and hub depths summing to the table total, moving the depth the
                // user did not edit; see the overload below for a worked example.
                SetKeywaysHeights(options.ShaftKeywayHeightChanged);

                // Repeats the index guard because the steps above may have replaced the gauge
                // list.
                if (!Utils.InRange(Assembly.GaugeNumber, 0, Assembly.AvailableGauges.Count))
                    Assembly.GaugeNumber = 0;

                // The edge removal goes back to the middle of its range after a diameter or
                // standard change or when it has drifted out; the upper bound is widened by
                // MinOversizeMargin. With min 0.25 and max 0.4 the value becomes 0.325.
                if (options.ShaftDiameterChanged ||
                    options.StandartChanged ||
                    !Utils.InRange(Key.EdgeRemovalValue.Value, Key.MinEdgeRemovalValue, Key.MaxEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                {
                    Key.EdgeRemovalValue.Set((Key.MinEdgeRemovalValue + Key.MaxEdgeRemovalValue) / 2);
                }

                if (options.ShaftDiameterChanged ||
                    options.StandartChanged ||
                    !Utils.InRange(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value,
                                   ShaftKeyway.MinShaftKeywayEdgeRemovalValue,
                                   ShaftKeyway.MaxShaftKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                {
                    // Same midpoint reset for the shaft keyway edge removal, using the table
                    // columns loaded by SetEdgeRemovalValues.
                    ShaftKeyway.ShaftKeywayEdgeRemovalValue.Set((ShaftKeyway.MinShaftKeywayEdgeRemovalValue + ShaftKeyway.MaxShaftKeywayEdgeRemovalValue) / 2.0);
                }

                if (options.ShaftDiameterChanged ||
                    options.StandartChanged ||
                    !Utils.InRange(HubKeyway.HubKeywayEdgeRemovalValue.Value, HubKeyway.MinHubKeywayEdgeRemovalValue, HubKeyway.MaxHubKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                {
                    // Same midpoint reset for the hub keyway edge removal; for DIN6881 and DIN6889
                    // its range comes from different table columns than for the other standards.
                    HubKeyway.HubKeywayEdgeRemovalValue.Set((HubKeyway.MinHubKeywayEdgeRemovalValue + HubKeyway.MaxHubKeywayEdgeRemovalValue) / 2.0);
                }

                // Key height comes straight from the table row of the chosen gauge and is not
                // user-adjustable here.
                SetKeyHeight();
            }

            // The hub length comes from the bound hub body only when neither a subcommand nor a
            // plugin hub supplies it, and a hub body is bound.
            if (!data.KeyTypeModelData.GeneralModelData.IsSubcommand && !data.KeyTypeModelData.HubKeywayModelData.IsHubKeywayCreatedOnPluginEntity && binding.HubLocal != null)
                HubKeyway.HubLength = binding.HubLocal.EndToEndDistance;
        
            // The axial distance between shaft and hub comes from the binding on every pass, so
            // the hub keyway offset follows the assembly.
            HubKeyway.HubOffsetAgainstShaft = binding.ShaftHubDistanceByX;
            // The order matters: nominal values go into the tolerance window first, then the
            // partial-keyway flag, then the tolerance object's own recalculation, and SetLimits
            // last because it reads the nominal values and deviations that the earlier steps set.
            SetValuesInToleranceWindow(data);
            Tolerances.Parameters.IsKeywayPartial = IsKeywayPartial();
            Tolerances.RecalculateStandardItems(data);
            SetLimits();
        }

        /// <summary>
        /// When both keyways are created the hub wins, so the key is positioned relative to the hub
        /// and its shaft coordinates are derived from that; with neither keyway the master is None
        /// and no coordinates are computed.
        /// </summary>
        private KeyPositioningMaster GetTaperKeyPositioningMaster(KeyTypeModelData typeModelData)
        {
            if (typeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                return KeyPositioningMaster.Hub;
            }
            else if (typeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                return KeyPositioningMaster.Shaft;
            }
            return KeyPositioningMaster.None;
        }

        /// <summary>
        /// Runs only when the shaft keyway follows the key dimensions and is to be created. An
        /// out-of-range key position adds a blocking message, yet the keyway parameters are still
        /// computed from the coordinates that were found.
        /// </summary>
        private void SetShaftTaperKeywayParameters(KeyTypeModelData typeModelData)
        {
            if (!ShaftKeyway.IsKeywaySameAsKeyDimentions)
                return;

            if (!typeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
                return;

            ErrorMessagesContainer errorMessagesContainer = typeModelData.ErrorMessagesContainer;

            if (!CalculateTaperKeyCoordinates(typeModelData))
            {
                errorMessagesContainer.AddMessage(Resources.IDS_KeyJoint_Key_Input_CannotCalculateShaftKeywayLength, true, true);
            }

            CalculateTaperShaftKeywayCoordinates(typeModelData);
        }

        /// <summary>
        /// Computes the key's start and end along the shaft step into ShaftKeywayModelData and, for
        /// a hub-driven key, along the hub into HubKeywayModelData. Returns false only when both
        /// ends lie on the same side outside the usable part of the shaft.
        /// </summary>
        private bool CalculateTaperKeyCoordinates(KeyTypeModelData typeModelData)
        {
            // Mirrors a coordinate about the shaft step: with a step length of 100, 30 becomes 70.
            double GetReverseCoordinateOnShaft(double input)
            {
                return typeModelData.InfoModelData.ShaftStepLength - input;
            }

            // Mirrors a coordinate about the hub length: with a hub length of 60, 15 becomes 45.
            double GetReverseCoordinateOnHub(double input)
            {
                return typeModelData.InfoModelData.HubLength - input;
            }

            typeModelData.GeneralModelData.KeyPositioningMaster = GetTaperKeyPositioningMaster(typeModelData);

            // The key offset is copied into the model data first because all the branches below
            // read it from there.
            typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB = Assembly.KeyOffsetAgainstBase;
            bool areShaftHubReversed = !typeModelData.InfoModelData.AreShaftAndHubCoDirected;
            double shaftHubOffsetByX = typeModelData.InfoModelData.ShaftHubStartOffset;
            ConvertFormType();
            // Standard keys take the width from the table row of the chosen gauge; custom keys use
            // the entered width.
            double keyWidth = Model.KeyCreationType == KeyCreationType.Standard ?
                                GetCurrentTaperKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) :
                                Assembly.CustomWidth;

            // Shaft-driven placement: left edge measures from the step start, and the right-edge
            // branch further down uses the same formula, so both read the offset from the step
            // start.
            if (typeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Shaft)
            {
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToLeftEdge)
                {
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + typeModelData.AssemblyModelData.KeyLength_kL;
                }
                // Centred placement puts the key's midpoint at the step's midpoint. Type1 is
                // shifted by half a width and Type4 by a quarter width, toward the start unless
                // the key is reversed. Example: step 100, key length 40, width 8, Type1 not
                // reversed gives 26 to 66.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
                {
                    if (this.Key.KeyFormType == KeyFormType.Type1)
                    {
                        double startEndoffsetType1 = -keyWidth / 2;
                        if (this.Key.IsKeyReversed)
                            startEndoffsetType1 *= -1;
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength - typeModelData.AssemblyModelData.KeyLength_kL) / 2.0 + startEndoffsetType1;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength + typeModelData.AssemblyModelData.KeyLength_kL) / 2.0 + startEndoffsetType1;
                    }
                    else if (this.Key.KeyFormType == KeyFormType.Type2 ||
                             this.Key.KeyFormType == KeyFormType.Type3 ||
                             Tool.KeywayToolType == KeywayToolType.FaceCutterWithoutWayout ||
                             Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
                    {
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength - typeModelData.AssemblyModelData.KeyLength_kL) / 2.0;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength + typeModelData.AssemblyModelData.KeyLength_kL) / 2.0;
                    }
                    else if (this.Key.KeyFormType == KeyFormType.Type4)
                    {
                        double startEndoffsetType4 = -keyWidth / 4;
                        if (this.Key.IsKeyReversed)
                            startEndoffsetType4 *= -1;
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength - typeModelData.AssemblyModelData.KeyLength_kL) / 2.0 + startEndoffsetType4;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength + typeModelData.AssemblyModelData.KeyLength_kL) / 2.0 + startEndoffsetType4;
                    }
                }
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge)
                {
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + typeModelData.AssemblyModelData.KeyLength_kL;
                }
            }
            // Hub-driven placement computes the key inside the hub first. A right-edge binding
            // measures the offset from the hub end: hub 60, offset 5 and key 40 give 15 to 55.
            if (typeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Hub)
            {
                if (typeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToLeftEdge)
                {
                    typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                    typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + typeModelData.AssemblyModelData.KeyLength_kL;
                }
                if (typeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToCenter)
                {
                    typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = (typeModelData.InfoModelData.HubLength - typeModelData.AssemblyModelData.KeyLength_kL) / 2.0;
                    typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = (typeModelData.InfoModelData.HubLength + typeModelData.AssemblyModelData.KeyLength_kL) / 2.0;
                }
                if (typeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToRightEdge)
                {
                    typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = typeModelData.InfoModelData.HubLength - (typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB + typeModelData.AssemblyModelData.KeyLength_kL);
                    typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = typeModelData.InfoModelData.HubLength - typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }

                // Opposed shaft and hub: hub coordinates are subtracted from the start offset,
                // with start and end swapped so start stays below end; a right-edge shaft binding
                // also mirrors the result about the shaft step.
                if (areShaftHubReversed)
                {
                    if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge)
                    {
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = GetReverseCoordinateOnShaft(shaftHubOffsetByX - typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub);
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = GetReverseCoordinateOnShaft(shaftHubOffsetByX - typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub);
                    }
                    else
                    {
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = shaftHubOffsetByX - typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = shaftHubOffsetByX - typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub;
                    }
                }
                else
                {
                    // Co-directed shaft and hub: left and centre bindings just add the start
                    // offset. For the right edge the hub coordinates are mirrored and the gap
                    // between the hub end and the step end is added: step 100, hub 60, offset 10,
                    // hub key 15 to 55 give 35 to 75 on the shaft.
                    if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToLeftEdge ||
                        typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
                    {
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub + shaftHubOffsetByX;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub + shaftHubOffsetByX;
                    }
                    else
                    {
                        double offsetBetweenEndOfShaftAndRightSideOfHub = typeModelData.InfoModelData.ShaftStepLength - typeModelData.InfoModelData.HubLength - shaftHubOffsetByX;
                        typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = GetReverseCoordinateOnHub(typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub) + offsetBetweenEndOfShaftAndRightSideOfHub;
                        typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = GetReverseCoordinateOnHub(typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub) + offsetBetweenEndOfShaftAndRightSideOfHub;
                    }
                }
            }

            ConvertFormType();

            //Если ключ с головкой - расчёт нужно откорректировать в зависимости от его потенциального расположения на шпоночной канавке
            if (HasHead())
            {
                // The shaft binding flag is also gated on the hub keyway being created, so without
                // a hub keyway only the reversal flags count.
                bool isHubKeywayToBeCreated = typeModelData.GeneralModelData.IsHubKeywayToBeCreated;
                bool isHubBindingToRightEdge = isHubKeywayToBeCreated && typeModelData.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToRightEdge;
                bool isShaftBindingToRightEdge = isHubKeywayToBeCreated && typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge;
                // The head is added on one side chosen by parity: an odd number of true flags
                // among key reversed, shaft and hub opposed, shaft right edge and hub right edge
                // extends the start backward by one width; an even number extends the end forward.
                if (((this.Key.IsKeyReversed ? 1 : 0) + (areShaftHubReversed ? 1 : 0) + (isShaftBindingToRightEdge ? 1 : 0) + (isHubBindingToRightEdge ? 1 : 0)) % 2 == 1)
                {
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft -= keyWidth;
                }
                else
                {
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft += keyWidth;
                }
            }

            // Endmill cutters may use the full step from 0 to its length; other tools lose half a
            // width at each end. With step 100 and width 8 a face cutter gets 4 to 96, and a key
            // from 97 to 130 returns false.
            double minBoundingOffsetOnShaft = Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout || Tool.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout ? 0 : keyWidth / 2;
            double maxBoundingOffsetOnShaft =
                        Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout || Tool.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout ? typeModelData.InfoModelData.ShaftStepLength : typeModelData.InfoModelData.ShaftStepLength - keyWidth / 2;
            if ((typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft <= minBoundingOffsetOnShaft && typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft <= minBoundingOffsetOnShaft) ||
                (typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft >= maxBoundingOffsetOnShaft && typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft >= maxBoundingOffsetOnShaft))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns the key coordinates into shaft keyway geometry for the current tool: offset from
        /// the step start, keyway length, prototype length (the length with the cutter's run-out
        /// included) and offsets from the step and hub centres. Values go into the ShaftKeyway
        /// input and partly back into the model data.
        /// </summary>
        private void CalculateTaperShaftKeywayCoordinates(KeyTypeModelData data)
        {
            bool areShaftHubReversed = !data.InfoModelData.AreShaftAndHubCoDirected;
            // Local copies of the key coordinates, widened by the local function below; the model
            // data itself is left unchanged by this widening.
            double shaftKeywayStartCoordinate = data.ShaftKeywayModelData.KeyStartCoordinateOnShaft, shaftKeywayEndCoordinate = data.ShaftKeywayModelData.KeyEndCoordinateOnShaft;

            ConvertFormType();
            bool isKeyCreationTypeStandard = Model.KeyCreationType == KeyCreationType.Standard;
            double shaftKeywayWidth = isKeyCreationTypeStandard ?
                                        GetCurrentTaperKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber) :
                                        Assembly.CustomWidth;

            double additionalStartOffset = 0, additionalEndOffset = 0;

            // The local function captures the copies and the offsets above, and it is called once
            // at the end.
            void CalculateShaftKeywayParameters()
            {
                // Forms 1, 3, 5 and 6 extend the keyway by half a width at each end, Type4 at one
                // end only, and Type2 at neither end. With width 10, Type3 adds 5 at each end.
                switch (this.Key.KeyFormType)
                {
                    case KeyFormType.Type1:
                    case KeyFormType.Type3:
                    case KeyFormType.Type5:
                    case KeyFormType.Type6:
                        additionalStartOffset = shaftKeywayWidth / 2;
                        additionalEndOffset = shaftKeywayWidth / 2;
                        break;
                    case KeyFormType.Type4:
                        bool isHubKeywayToBeCreated = data.GeneralModelData.IsHubKeywayToBeCreated;
                        bool isHubBindingToRightEdge = isHubKeywayToBeCreated && data.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToRightEdge;
                        bool isShaftBindingToRightEdge = isHubKeywayToBeCreated && data.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge;
                        // Type4 counts the negation of key reversal, not reversal itself as the
                        // head correction does, so an unreversed Type4 with no other flags extends
                        // the end.
                        if (((!this.Key.IsKeyReversed ? 1 : 0) + (isShaftBindingToRightEdge ? 1 : 0) + (isHubBindingToRightEdge ? 1 : 0) + (areShaftHubReversed ? 1 : 0)) % 2 == 1)
                        {
                            additionalEndOffset = shaftKeywayWidth / 2;
                        }
                        else
                        {
                            additionalStartOffset = shaftKeywayWidth / 2;
                        }
                        break;
                }

                // The hub-centre offset is cleared first and set again only for the endmill
                // without run-out, so other tools always leave it at zero.
                ShaftKeyway.ShaftKeywayOffsetFromHubCenter = 0;
                // Endmill without run-out: the keyway spans the widened coordinates and its
                // prototype length equals its length. Example: 20 to 60 with Type4 and an extra 5
                // at the end gives offset 20, length 45 and hub-centre offset 2.5, negated when
                // shaft and hub are opposed.
                if (Tool.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout)
                {
                    shaftKeywayStartCoordinate = shaftKeywayStartCoordinate - additionalStartOffset;
                    shaftKeywayEndCoordinate = shaftKeywayEndCoordinate + additionalEndOffset;
                    ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayOffsetFromHubCenter = -(additionalStartOffset - additionalEndOffset) / 2;
                    if (areShaftHubReversed)
                        ShaftKeyway.ShaftKeywayOffsetFromHubCenter *= -1;
                }
                else if (Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
                {
                    // Endmill with run-out, centred: a through keyway covers the whole step and
                    // its prototype adds one width. Otherwise the keyway runs from the step start
                    // to the widened end, or from the widened start to the step end when the
                    // run-out is reversed.
                    if (data.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
                    {
                        if (data.ShaftKeywayModelData.WayoffThrough)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(data.InfoModelData.ShaftStepLength);
                            ShaftKeyway.ShaftKeywayPrototypeLength.Set(data.InfoModelData.ShaftStepLength + shaftKeywayWidth);
                        }
                        else
                        {
                            shaftKeywayStartCoordinate = shaftKeywayStartCoordinate - additionalStartOffset;
                            shaftKeywayEndCoordinate = shaftKeywayEndCoordinate + additionalEndOffset;

                            if (!ShaftKeyway.KeywayWayoffReverse)
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate);
                            }
                            else
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(data.InfoModelData.ShaftStepLength - shaftKeywayStartCoordinate);
                            }

                            // A keyway shorter than the step gets half a width added to the
                            // prototype, while one reaching the full step gets a whole width.
                            if (ShaftKeyway.ShaftKeywayLength.Value < data.InfoModelData.ShaftStepLength)
                            {
                                ShaftKeyway.ShaftKeywayPrototypeLength.Set(ShaftKeyway.ShaftKeywayLength + shaftKeywayWidth / 2);
                            }
                            else
                            {
                                ShaftKeyway.ShaftKeywayLength.Set((double)ShaftKeyway.ShaftKeywayLength);
                                ShaftKeyway.ShaftKeywayPrototypeLength.Set((double)ShaftKeyway.ShaftKeywayLength + shaftKeywayWidth);
                            }

                            // Shifts the prototype so its part without the end rounding stays at
                            // the step end: step 100, length 60 and width 10 give prototype 65 and
                            // offset -22.5, or +22.5 with reversed run-out.
                            double keywayLengthWithoutHead = (double)ShaftKeyway.ShaftKeywayPrototypeLength / 2 - shaftKeywayWidth / 2;
                            ShaftKeyway.ShaftKeywayOffsetFromCenter = -(data.InfoModelData.ShaftStepLength / 2 - keywayLengthWithoutHead);
                            if (ShaftKeyway.KeywayWayoffReverse)
                                ShaftKeyway.ShaftKeywayOffsetFromCenter *= -1;
                        }
                    }
                    else
                    {
                        // Non-centred endmill with run-out always starts at 0 and runs to the
                        // widened end; the prototype adds half a width.
                        shaftKeywayEndCoordinate = shaftKeywayEndCoordinate + additionalEndOffset;

                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0);
                        ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate);
                        ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate + shaftKeywayWidth / 2);
                    }
                }
                else if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithoutWayout)
                {
                    ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                }
                else if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
                {
                    // Face cutter with run-out mirrors the endmill branch but never adds the
                    // cutter width, and its centre offset uses half of the prototype length
                    // directly.
                    if (data.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
                    {
                        if (data.ShaftKeywayModelData.WayoffThrough)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(data.InfoModelData.ShaftStepLength);
                            ShaftKeyway.ShaftKeywayPrototypeLength.Set(data.InfoModelData.ShaftStepLength);
                        }
                        else
                        {
                            if (!ShaftKeyway.KeywayWayoffReverse)
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate);
                            }
                            else
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(data.InfoModelData.ShaftStepLength - shaftKeywayStartCoordinate);
                            }

                            if (ShaftKeyway.ShaftKeywayLength.Value < data.InfoModelData.ShaftStepLength)
                            {
                                ShaftKeyway.ShaftKeywayPrototypeLength.Set((double)ShaftKeyway.ShaftKeywayLength);
                            }
                            else
                            {
                                ShaftKeyway.ShaftKeywayLength.Set((double)ShaftKeyway.ShaftKeywayLength);
                                ShaftKeyway.ShaftKeywayPrototypeLength.Set((double)ShaftKeyway.ShaftKeywayLength);
                            }

                            double keywayLengthWithoutHead = (double)ShaftKeyway.ShaftKeywayPrototypeLength / 2;
                            ShaftKeyway.ShaftKeywayOffsetFromCenter = -(data.InfoModelData.ShaftStepLength / 2 - keywayLengthWithoutHead);
                            if (ShaftKeyway.KeywayWayoffReverse)
                                ShaftKeyway.ShaftKeywayOffsetFromCenter *= -1;
                        }
                    }
                    else
                    {
                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0);
                        ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate);
                        ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate);
                    }
                }
                // The prototype length and offset are copied back so code reading the model data
                // sees the geometry computed here.
                data.ShaftKeywayModelData.ShaftKeywayPrototypeLength = (double)ShaftKeyway.ShaftKeywayPrototypeLength;
                data.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB = (double)ShaftKeyway.ShaftKeywayOffsetAgainstBase;

                // Centre of the key on the hub relative to the hub's midpoint, shifted by half a
                // width for a headed key, in the opposite direction for a right-edge hub binding.
                // Hub 60 with the key at 15 to 55 and no head gives 5.
                double offsetWithHead = HasHead() ? shaftKeywayWidth : 0;
                if (data.HubKeywayModelData.HubKeywayBindingOptions == BindingOptions.ToRightEdge)
                    offsetWithHead *= -1;

                HubKeyway.KeyOffsetFromHubCenter = (-offsetWithHead + data.HubKeywayModelData.KeyStartCoordinateOnHub + data.HubKeywayModelData.KeyEndCoordinateOnHub) / 2 - data.InfoModelData.HubLength / 2;
            }

            CalculateShaftKeywayParameters();
        }

        /// <summary>
        /// A zero id means no plugin entity is connected on that side. Neither side connected frees
        /// the key and keeps only the key; only the hub connected keeps just the hub keyway; only
        /// the shaft keeps just the shaft keyway; both connected leaves everything as is.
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
        /// Lighter refresh without binding data: the native selection flags keep whatever the last
        /// full recalculation set, only the plugin flags are rebuilt, and no diameters are read
        /// from geometry. isUndo is passed to CollectGauges only when the gauge list is empty.
        /// </summary>
        internal void UpdateStandardItems(KeyTypeModelData keyTypeModelData, bool isUndo = false)
        {
            bool isKeyCreationTypeStandard = keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard;

            keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;

            if (!CheckInputValidity(keyTypeModelData)) return;
            if (!CheckCustomParametersValidity(keyTypeModelData)) return;

            ShaftKeyway.IsPluginShaftSelected = false;
            HubKeyway.IsPluginHubSelected = false;

            if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail || keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand)
                ShaftKeyway.IsPluginShaftSelected = true;

            if (keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail || keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand)
                HubKeyway.IsPluginHubSelected = true;

            // Any selected shaft or hub, native or plugin, turns off key-only mode before the
            // start conditions are checked.
            if (ShaftKeyway.IsNativeShaftSelected || HubKeyway.IsNativeHubSelected ||
                ShaftKeyway.IsPluginShaftSelected || HubKeyway.IsPluginHubSelected)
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

            if (isKeyCreationTypeStandard)
            {
                StandardConstrains();
                // Standard diameter limits are applied here, unlike in the full recalculation, so
                // the gauge search below always works with a diameter inside the standard's span.
                ShaftDiameterConstrain();

                // The table row of the current gauge is captured before the list is rebuilt. After
                // the find-all search in key-only mode, that row number becomes the new
                // GaugeNumber, on the assumption that the full list is indexed by row.
                int ordinalNumber = -1;
                if (Assembly.AvailableGauges.Count == 0)
                    Assembly.AvailableGauges = CollectGauges(isUndo);
                if (!Utils.InRange(Assembly.GaugeNumber, 0, Assembly.AvailableGauges.Count))
                    Assembly.GaugeNumber = 0;
                ordinalNumber = Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber;

                Assembly.AvailableGauges = CollectGauges(true);

                if (Model.CreateOnlyKey && ordinalNumber >= 0)
                    Assembly.GaugeNumber = ordinalNumber;
                if (!Utils.InRange(Assembly.GaugeNumber, 0, Assembly.AvailableGauges.Count))
                    Assembly.GaugeNumber = 0;

                // Lengths are recollected for the settled gauge; unlike the full recalculation,
                // CurrentLength is not pulled back inside the new range.
                Assembly.AvailableLengths = CollectLengths();
                if (!Utils.InRange(Assembly.LengthIndex, 0, Assembly.AvailableLengths.Count))
                    Assembly.LengthIndex = 0;
            }

            SetShaftTaperKeywayParameters(keyTypeModelData);

            CheckShaftKeywayValidity(keyTypeModelData);

            // Here the keyway depths are always reloaded from the table, so depths the user
            // entered are replaced on every update of a standard key.
            if (isKeyCreationTypeStandard)
            {
                SetEdgeRemovalValues();
                SetKeywaysHeights();

                if (!Utils.InRange(Assembly.GaugeNumber, 0, Assembly.AvailableGauges.Count))
                    Assembly.GaugeNumber = 0;

                // Only values outside their ranges are reset to the midpoint here; there are no
                // change flags in this path.
                if (!Utils.InRange(Key.EdgeRemovalValue.Value, Key.MinEdgeRemovalValue, Key.MaxEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                {
                    Key.EdgeRemovalValue.Set((Key.MinEdgeRemovalValue + Key.MaxEdgeRemovalValue) / 2);
                }

                if (!Utils.InRange(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value, ShaftKeyway.MinShaftKeywayEdgeRemovalValue, ShaftKeyway.MaxShaftKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                {
                    ShaftKeyway.ShaftKeywayEdgeRemovalValue.Set((ShaftKeyway.MinShaftKeywayEdgeRemovalValue + ShaftKeyway.MaxShaftKeywayEdgeRemovalValue) / 2.0);
                }

                if (!Utils.InRange(HubKeyway.HubKeywayEdgeRemovalValue.Value, HubKeyway.MinHubKeywayEdgeRemovalValue, HubKeyway.MaxHubKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                {
                    HubKeyway.HubKeywayEdgeRemovalValue.Set((HubKeyway.MinHubKeywayEdgeRemovalValue + HubKeyway.MaxHubKeywayEdgeRemovalValue) / 2.0);
                }

                SetKeyHeight();
            }

            // Same tolerance sequence as the full recalculation, but without the shaft and hub
            // diameters and the hub length taken from a binding.
            SetValuesInToleranceWindow(keyTypeModelData);
            Tolerances.Parameters.IsKeywayPartial = IsKeywayPartial();
            Tolerances.UpdateStandardItems(keyTypeModelData);
            SetLimits();
        }

        #endregion

        #region Проверка

        /// <summary>
        /// Проверяет входные данные соединения.
        /// </summary>
        internal bool CheckInputValidity(KeyTypeModelData keyTypeModelData)
        {
            // Standard keys must have a shaft diameter within the standard's span, and cutter
            // height and diameter must fall in the range CheckInputData checks from 0. A headed
            // key with a positive offset is rejected whenever a hub keyway is requested.
            ErrorMessagesContainer errorMessagesContainer = keyTypeModelData.ErrorMessagesContainer;

            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                errorMessagesContainer.CheckInputData(Assembly.ShaftDiameter,
                                                      CommonCommands.TaperKeyShaftMinDiameter(keyTypeModelData),
                                                      CommonCommands.TaperKeyShaftMaxDiameter(keyTypeModelData),
                                                      string.Format(Resources.IDS_KeyJoint_Key_Input_WrongShaftDiameter,
                                                      CommonCommands.TaperKeyShaftMinDiameter(keyTypeModelData),
                                                      CommonCommands.TaperKeyShaftMaxDiameter(keyTypeModelData)), true);
            }

            errorMessagesContainer.CheckInputData(Tool.CutterToolHeight, 0, double.MaxValue, string.Format(Resources.IDS_KeyJoint_Key_Input_WrongCutterToolHeight, 0, double.MaxValue), true);
            errorMessagesContainer.CheckInputData(Tool.CutterToolDiameter, 0, double.MaxValue, string.Format(Resources.IDS_KeyJoint_Key_Input_WrongCutterToolDiameter, 0, double.MaxValue), true);

            if (Utilities.FirstDoubleGreaterThanSecond(Assembly.KeyOffsetAgainstBase, 0) && HasHead())
            {
                if (Model.KeywaysToCreate == KeywaysToCreate.HubKeyway || Model.KeywaysToCreate == KeywaysToCreate.Both)
                {
                    errorMessagesContainer.AddMessage(Resources.IDS_KeyJoint_Key_Input_TaperKeyWithHeadWrongOffset, true, true);
                }
            }

            // Counts every locking message in the container, including those added before this
            // call, so an earlier failure also makes this return false.
            if (keyTypeModelData.ErrorMessagesContainer.Messages.Where(it => it.LockCalculation).Count() != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Проверяет корректность заполнения полей длины, высоты и ширины шпонки при неиспользовании станадартных параметров.
        /// </summary>
        internal bool CheckCustomParametersValidity(KeyTypeModelData keyTypeModelData)
        {
            // Custom dimensions are chained: height from 0, width from the height, length from the
            // width. Height 8 with width 6 produces the width message.
            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
                return true;

            var errorMessagesContainer = keyTypeModelData.ErrorMessagesContainer;

            errorMessagesContainer.CheckInputData(Assembly.CustomHeight, 0, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongCustomHeight, true);
            errorMessagesContainer.CheckInputData(Assembly.CustomWidth, Assembly.CustomHeight, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongCustomWidth, true);
            errorMessagesContainer.CheckInputData(Assembly.CustomLength, Assembly.CustomWidth, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongCustomLength, true);

            if (keyTypeModelData.ErrorMessagesContainer.Messages.Where(it => it.LockCalculation).Count() != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Проверяет корректность заполнения данных шпоночной канавки на валу.
        /// </summary>
        internal bool CheckShaftKeywayValidity(KeyTypeModelData keyTypeModelData)
        {
            ErrorMessagesContainer errorMessagesContainer = keyTypeModelData.ErrorMessagesContainer;
            // For run-out tools the lower bound of the length check is half the keyway width;
            // otherwise it is the full width. Width 10 with an endmill with run-out allows lengths
            // from 5.
            double keywayWidth = Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout || Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout ? ShaftKeyway.ShaftKeywayWidth / 2 : ShaftKeyway.ShaftKeywayWidth;

            // The two branches differ only in the message text; the bound checked is the same. The
            // method returns true whatever was recorded.
            if (this.ShaftKeyway.IsKeywaySameAsKeyDimentions|| this.ShaftKeyway.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions)
            {
                errorMessagesContainer.CheckInputData(ShaftKeyway.ShaftKeywayLength,
                                                        keywayWidth,
                                                        double.MaxValue,
                                                        string.Format(Resources.IDS_KeyJoint_Key_Input_CannotCalculateShaftKeywayLength, keywayWidth, double.MaxValue), true);
            }
            else
            {
                errorMessagesContainer.CheckInputData(ShaftKeyway.ShaftKeywayLength,
                                                       keywayWidth,
                                                       double.MaxValue,
                                                       string.Format(Resources.IDS_KeyJoint_Key_Input_ShaftKeywayLengthTooShort, keywayWidth, double.MaxValue), true);
            }
            return true;
        }

        /// <summary>
        /// Длина шпоночной канавки на валу.
        /// </summary>
        internal double GetTaperShaftKeywayLength(KeyTypeModelData keyTypeModelData)
        {
            // Refreshes the key form and returns the shaft keyway length already stored; it does
            // not compute a new length.
            ConvertFormType();
            return ShaftKeyway.ShaftKeywayLength;
        }

        internal double GetTaperShaftKeywayFakePrototypeLength()
        {
            return ShaftKeyway.ShaftKeywayPrototypeLength;
        }

        #endregion

        #region Обработка параметров

        /// <summary>
        /// Whether the key has a head depends only on the standard and its version: GOST 24068
        /// version 1, version D for GOST R 50536 and the ISO variants, and DIN 6884, 6887 and 6889
        /// always. Any standard not listed has no head.
        /// </summary>
        internal bool HasHead()
        {
            switch (Model.Standard)
            {
                case StandardForTaperKey.GOST24068:
                    return Key.GOST24068Version == KeyFormTypeForGOST24068.Version_1;
                case StandardForTaperKey.GOSTR50536:
                case StandardForTaperKey.ISOR774:
                case StandardForTaperKey.ISO2492:
                    return Key.GOSTR50536ISOR774Version == KeyFormTypeForGOSTR50536ISOR774.D;
                case StandardForTaperKey.DIN6881:
                case StandardForTaperKey.DIN6883:
                case StandardForTaperKey.DIN6886:
                    return false;
                case StandardForTaperKey.DIN6884:
                case StandardForTaperKey.DIN6887:
                case StandardForTaperKey.DIN6889:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The keyway counts as partial when it starts at or before the step start, so an offset of
        /// 0 already qualifies.
        /// </summary>
        private bool IsKeywayPartial()
        {
            return ShaftKeyway.ShaftKeywayOffsetAgainstBase <= 0;
        }
        #endregion

        #region Расчёт

        /// <summary>
        /// Смещение шпоночной канавки на валу (вдоль оси).
        /// </summary>
        private double GetShaftKeywayOffsetForTaperKeyAssembly(KeyTypeModelData data)
        {
            // Shifts the keyway offset by the difference between key length and keyway length,
            // plus half a width for Type1, Type3 and unreversed Type4. With offset 0, key 50,
            // keyway 60 and width 10, Type1 gives -5. Forms not listed give 0.
            double ShaftKeywayOffsetAgainstBase = ShaftKeyway.ShaftKeywayOffsetAgainstBase;
            double width = GetCurrentTaperKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber);

            switch (Key.KeyFormType)
            {
                case KeyFormType.Type1:
                    return ShaftKeywayOffsetAgainstBase + Assembly.AvailableLengths.ElementAt(Assembly.LengthIndex) -
                           GetCurrentTaperShaftKeywayLength(data, Assembly.LengthIndex) + width / 2.0;

                case KeyFormType.Type2:
                    return ShaftKeywayOffsetAgainstBase + Assembly.AvailableLengths.ElementAt(Assembly.LengthIndex) -
                           GetCurrentTaperShaftKeywayLength(data, Assembly.LengthIndex);
                case KeyFormType.Type3:
                    return ShaftKeywayOffsetAgainstBase + Assembly.AvailableLengths.ElementAt(Assembly.LengthIndex) -
                           GetCurrentTaperShaftKeywayLength(data, Assembly.LengthIndex) + width / 2.0;
                case KeyFormType.Type4:
                    if (Key.IsKeyReversed)
                    {
                        return ShaftKeywayOffsetAgainstBase + Assembly.AvailableLengths.ElementAt(Assembly.LengthIndex) -
                               GetCurrentTaperShaftKeywayLength(data, Assembly.LengthIndex);
                    }
                    else
                    {
                        return ShaftKeywayOffsetAgainstBase + Assembly.AvailableLengths.ElementAt(Assembly.LengthIndex) -
                               GetCurrentTaperShaftKeywayLength(data, Assembly.LengthIndex) + width / 2.0;
                    }
            }
            return 0;
        }

        /// <summary>
        /// Проверяет выполнение стандартных ограничений
        /// </summary>
        public void StandardConstrains()
        {
            // Applies fixed edge rules per standard: for a crucial assembly GOST 24068 takes the
            // minimum edge removal and rounded keyways, ISO R 774 and the DIN standards listed
            // clear the crucial flag, and standards not listed are left unchanged.
            switch (Model.Standard)
            {
                case StandardForTaperKey.GOST24068:
                    if (Assembly.IsAssemblyCrucial)
                    {
                        Key.EdgeRemovalValue.Set(Key.MinEdgeRemovalValue);
                        ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                        HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                    }
                    break;
                case StandardForTaperKey.GOSTR50536:
                    if (Assembly.IsAssemblyCrucial)
                    {
                        Key.EdgeRemovalValue.Set(Key.MinEdgeRemovalValue);
                    }
                    Key.KeyEdgeType = KeyEdgeType.Chamfered;
                    ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                    HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                    break;
                case StandardForTaperKey.ISOR774:
                    Assembly.IsAssemblyCrucial = false;
                    Key.KeyEdgeType = KeyEdgeType.Chamfered;
                    ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                    HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                    break;
                case StandardForTaperKey.DIN6886:
                case StandardForTaperKey.DIN6887:
                    Assembly.IsAssemblyCrucial = false;
                    ShaftKeyway.ShaftKeywayEdgeType = KeyEdgeType.Rounded;
                    HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                    break;
                case StandardForTaperKey.DIN6889:
                    Assembly.IsAssemblyCrucial = false;
                    HubKeyway.HubKeywayEdgeType = KeyEdgeType.Rounded;
                    break;
            }
        }

        /// <summary>
        /// Standards are paired onto shared tables, for example ISO R 774 onto the GOST 24068
        /// table. When nothing matches it returns false with an empty array, and callers then keep
        /// their default of 0 instead of indexing.
        /// </summary>
        private bool GetStandardTable(out double[,] table)
        {
            table = new double[0, 0];
            switch (Model.Standard)
            {
                case StandardForTaperKey.GOST24068:
                case StandardForTaperKey.ISOR774:
                    table = StandardTables.Instance.Gost24068;
                    return true;
                case StandardForTaperKey.GOSTR50536:
                case StandardForTaperKey.ISO2492:
                    table = StandardTables.Instance.GostR50536;
                    return true;
                case StandardForTaperKey.DIN6883:
                case StandardForTaperKey.DIN6884:
                    table = StandardTables.Instance.Din6884;
                    return true;
                case StandardForTaperKey.DIN6886:
                    table = StandardTables.Instance.Din6886;
                    return true;
                case StandardForTaperKey.DIN6887:
                    table = StandardTables.Instance.Din6887;
                    return true;
                case StandardForTaperKey.DIN6881:
                case StandardForTaperKey.DIN6889:
                    table = StandardTables.Instance.Din6889;
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Собирает доступные калибры.
        /// </summary>
        /// <param name="useFindAllOption">True, если при выборе параметров шпонки события изменения были с собственной сборкой или выборкой из вложенной.</param> 
        internal List<AvailableGauge> CollectGauges(bool useFindAllOption = true)
        {
            // Exact-diameter search unless the joint is key-only and the caller allows find-all. A
            // standard without a table gives an empty list, which the full recalculation treats as
            // a reason to stop.
            TypeOfKeyGaugeSearch findingOption = TypeOfKeyGaugeSearch.UseExactShaftDiameter;

            if (Model.CreateOnlyKey && useFindAllOption)
                findingOption = TypeOfKeyGaugeSearch.FindAll;

            List<AvailableGauge> gaugesList = new List<AvailableGauge>();

            double[,] table;

            if (GetStandardTable(out table))
            {
                gaugesList = CommonCommands.GetTXTTableDataArray(KeyType.Taper, Assembly.ShaftDiameter, table, WoodruffKeyTypeSeries.Series1, findingOption);
            }

            return gaugesList;
        }

        /// <summary>
        /// Keeps the standard lengths that lie within the range given by columns 6 and 7 of the
        /// gauge row and that reach the minimum allowable length, unless that minimum is ignored.
        /// With a range of 20 to 100 and a minimum of 25, lengths from 25 to 100 are kept.
        /// </summary>
        internal List<double> CollectLengths()
        {
            double minAllowableKeyLength;
            if (Assembly.IgnoreKeyLengthCalculation)
                minAllowableKeyLength = 0;
            else
                minAllowableKeyLength = Key.MinAllowableKeyLength;
            List<double> lengthsList = new List<double>();

            double[,] table;

            if (GetStandardTable(out table))
            {
                // DIN 6881, 6883, 6884 and 6889 draw from their own list of standard lengths;
                // every other standard uses the common list.
                if (Model.Standard != StandardForTaperKey.DIN6881 && Model.Standard != StandardForTaperKey.DIN6889 &&
                    Model.Standard != StandardForTaperKey.DIN6883 && Model.Standard != StandardForTaperKey.DIN6884)
                {
                    foreach (double value in KeysCommonConstants.standardKeyLengths)
                    {
                        if (table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 6] <= value &&
                            table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 7] >= value && value >= minAllowableKeyLength)
                        {
                            lengthsList.Add(value);
                        }
                    }
                }
                else
                {
                    foreach (double value in KeysCommonConstants.standardKeyLengthsForDIN6889)
                    {
                        if (table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 6] <= value &&
                            table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 7] >= value && value >= minAllowableKeyLength)
                        {
                            lengthsList.Add(value);
                        }
                    }
                }
            }
            return lengthsList;
        }

        /// <summary>
        /// Looks for an exact floating-point match and falls back to index 0 when the length is not
        /// in the list.
        /// </summary>
        public int FindCurrentKeyLengthNewIndex(double keyLength)
        {
            for (int i = 0; i < Assembly.AvailableLengths.Count(); i++)
            {
                if (Assembly.AvailableLengths[i] == keyLength)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// The index is a table row, meaning a gauge's OrdinalNumber, not a position in
        /// AvailableGauges; column 3 holds the height and 0 is returned when there is no table.
        /// </summary>
        public double GetCurrentTaperKeyHeight(int index)
        {
            double keyHeight = 0;

            double[,] table;

            if (GetStandardTable(out table))
            {
                keyHeight = table[index, 3];
            }

            return keyHeight;
        }

        /// <summary>
        /// Row index as for the height; column 2 holds the width that the placement and keyway
        /// methods use.
        /// </summary>
        public double GetCurrentTaperKeyWidth(int index)
        {
            double keyWidth = 0;

            double[,] table;

            if (GetStandardTable(out table))
            {
                keyWidth = table[index, 2];
            }

            return keyWidth;
        }

        /// <summary>
        /// The switch tests the parameter, but the table comes from Model.Standard; the radius is
        /// read from column 15 only for DIN 6881 and 6889, all others get 0.
        /// </summary>
        public double GetCurrentTaperKeyBottomRadius(StandardForTaperKey standardForTaperKey, int index)
        {
            switch (standardForTaperKey)
            {
                case StandardForTaperKey.DIN6881:
                case StandardForTaperKey.DIN6889:
                    double keyBottomRadius = 0;

                    double[,] table;

                    if (GetStandardTable(out table))
                    {
                        keyBottomRadius = table[index, 15];
                    }

                    return keyBottomRadius;
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as the bottom radius, reading the tolerance from column 16;
        /// SetValuesInToleranceWindow adds it to the nominal radius to form the lower limit.
        /// </summary>
        public double GetCurrentTaperKeyBottomRadiusLowerTolerance(StandardForTaperKey standardForTaperKey, int index)
        {
            switch (standardForTaperKey)
            {
                case StandardForTaperKey.DIN6881:
                case StandardForTaperKey.DIN6889:
                    double keyBottomRadius = 0;

                    double[,] table;

                    if (GetStandardTable(out table))
                    {
                        keyBottomRadius = table[index, 16];
                    }

                    return keyBottomRadius;
            }
            return 0;
        }

        /// <summary>
        /// Column 8 of the row is the shaft keyway depth used for standards other than GOST 24068.
        /// </summary>
        public double GetCurrentTaperShaftKeywayHeight(int index)
        {
            double shaftKeywayHeight = 0;

            double[,] table;

            if (GetStandardTable(out table))
            {
                shaftKeywayHeight = table[index, 8];
            }

            return shaftKeywayHeight;
        }

        /// <summary>
        /// DIN 6881 and 6889 read the hub depth from column 8, all others from column 10;
        /// SetKeywaysHeights always uses column 10.
        /// </summary>
        public double GetCurrentTaperHubKeywayHeight(StandardForTaperKey standardForTaperKey, int index)
        {
            double hubKeywayHeight = 0;

            double[,] table;

            if (GetStandardTable(out table))
            {
                switch (standardForTaperKey)
                {
                    case StandardForTaperKey.DIN6881:
                    case StandardForTaperKey.DIN6889:
                        hubKeywayHeight = table[index, 8];
                        break;
                    default:
                        hubKeywayHeight = table[index, 10];
                        break;
                }
            }

            return hubKeywayHeight;
        }

        /// <summary>
        /// Длину шпоночной канавки на валу.
        /// </summary>
        private double GetCurrentTaperShaftKeywayLength(KeyTypeModelData data, int index)
        {
            // Standard keys take the length at the given index and the gauge width; custom keys
            // use the model's length and shaft keyway width. Type1 is lengthened by one width
            // before the tool-specific extras.
            double keyLength;

            double keyWidth;

            if (data.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                keyLength = Assembly.AvailableLengths.ElementAt(index);
                keyWidth = GetCurrentTaperKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber);
            }
            else
            {
                keyLength = data.AssemblyModelData.KeyLength_kL;
                keyWidth = data.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
            }

            if (this.Key.KeyFormType == KeyFormType.Type1)
            {
                keyLength += keyWidth;
            }

            double shaftKeywayLength;
            switch (data.ShaftKeywayModelData.KeywayToolType)
            {
                case KeywayToolType.EndmillCutterWithoutWayout:
                    shaftKeywayLength = keyLength;
                    // The two switches together add a full width for Type1 and Type3, and exactly
                    // one half width for Type4, whichever way it is reversed. Length 50 and width
                    // 10 with Type1 give 60, then 70.
                    switch (this.Key.KeyFormType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type3:
                            shaftKeywayLength += keyWidth / 2;
                            break;
                        case KeyFormType.Type4:
                            if (data.AssemblyModelData.IsKeyAssemblyReversed)
                                shaftKeywayLength += keyWidth / 2;
                            break;
                    }

                    switch (this.Key.KeyFormType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type3:
                            shaftKeywayLength += keyWidth / 2;
                            break;
                        case KeyFormType.Type4:
                            if (!data.AssemblyModelData.IsKeyAssemblyReversed)
                                shaftKeywayLength += keyWidth / 2;
                            break;
                    }
                    break;
                // With run-out, Type1 and Type3 add a full width and Type4 a half width.
                case KeywayToolType.EndmillCutterWithWayout:
                    shaftKeywayLength = keyLength;
                    switch (this.Key.KeyFormType)
                    {
                        case KeyFormType.Type1:
                        case KeyFormType.Type3:
                            shaftKeywayLength += keyWidth;
                            break;
                        case KeyFormType.Type4:
                            shaftKeywayLength += keyWidth / 2;
                            break;
                    }
                    break;
                // A face cutter without run-out shortens the keyway by a negative key offset:
                // length 50 with offset -5 gives 45.
                case KeywayToolType.FaceCutterWithoutWayout:
                    shaftKeywayLength = keyLength;
                    if (Assembly.KeyOffsetAgainstBase < 0)
                        shaftKeywayLength += Assembly.KeyOffsetAgainstBase;
                    break;
                // With run-out the keyway runs from the step start, so the key offset and the
                // shaft-hub start offset are added to the length.
                case KeywayToolType.FaceCutterWithWayout:
                    shaftKeywayLength = keyLength + Assembly.KeyOffsetAgainstBase + data.InfoModelData.ShaftHubStartOffset;
                    break;
                default:
                    shaftKeywayLength = keyLength;
                    break;
            }

            return shaftKeywayLength;
        }

        /// <summary>
        /// Column 9 is the shaft keyway depth's upper deviation.
        /// </summary>
        private double GetCurrentTaperShaftKeywayHeightUpperTolerance(int index)
        {
            double shaftKeywayHeightUpperTolerance = 0;

            double[,] table;

            if (GetStandardTable(out table))
            {
                shaftKeywayHeightUpperTolerance = table[index, 9];
            }

            return shaftKeywayHeightUpperTolerance;
        }

        /// <summary>
        /// The upper deviation is read from the column after the depth: 9 for DIN 6881 and 6889, 11
        /// otherwise.
        /// </summary>
        private double GetCurrentTaperHubKeywayHeightUpperTolerance(StandardForTaperKey standardForTaperKey, int index)
        {
            double hubKeywayHeightUpperTolerance = 0;

            double[,] table;

            if (GetStandardTable(out table))
            {
                switch (standardForTaperKey)
                {
                    case StandardForTaperKey.DIN6881:
                    case StandardForTaperKey.DIN6889:
                        hubKeywayHeightUpperTolerance = table[index, 9];
                        break;
                    default:
                        hubKeywayHeightUpperTolerance = table[index, 11];
                        break;
                }
            }

            return hubKeywayHeightUpperTolerance;
        }

        /// <summary>
        /// Переводит тип формы Клиновой шпонки.
        /// </summary>
        public void ConvertFormType()
        {
            // A standard key's generic form follows from the standard and its version; custom keys
            // map their shape: two radii to Type2, one to Type4, none to Type3. An unmatched
            // version leaves KeyFormType as it was.
            switch (Model.KeyCreationType)
            {
                case KeyCreationType.Standard:
                    switch (Model.Standard)
                    {
                        case StandardForTaperKey.GOST24068:
                            switch (Key.GOST24068Version)
                            {
                                case KeyFormTypeForGOST24068.Version_1:
                                    Key.KeyFormType = KeyFormType.Type1;
                                    break;
                                case KeyFormTypeForGOST24068.Version_2:
                                    Key.KeyFormType = KeyFormType.Type2;
                                    break;
                                case KeyFormTypeForGOST24068.Version_3:
                                    Key.KeyFormType = KeyFormType.Type3;
                                    break;
                                case KeyFormTypeForGOST24068.Version_4:
                                    Key.KeyFormType = KeyFormType.Type4;
                                    break;
                            }
                            break;
                        case StandardForTaperKey.GOSTR50536:
                        case StandardForTaperKey.ISOR774:
                        case StandardForTaperKey.ISO2492:
                            switch (Key.GOSTR50536ISOR774Version)
                            {
                                case KeyFormTypeForGOSTR50536ISOR774.A:
                                    Key.KeyFormType = KeyFormType.Type2;
                                    break;
                                case KeyFormTypeForGOSTR50536ISOR774.B:
                                    Key.KeyFormType = KeyFormType.Type3;
                                    break;
                                case KeyFormTypeForGOSTR50536ISOR774.C:
                                    Key.KeyFormType = KeyFormType.Type4;
                                    break;
                                case KeyFormTypeForGOSTR50536ISOR774.D:
                                    Key.KeyFormType = KeyFormType.Type1;
                                    break;
                            }
                            break;
                        case StandardForTaperKey.DIN6881:
                            Key.KeyFormType = KeyFormType.Type6;
                            break;
                        case StandardForTaperKey.DIN6883:
                            Key.KeyFormType = KeyFormType.Type3;
                            break;
                        case StandardForTaperKey.DIN6884:
                            Key.KeyFormType = KeyFormType.Type1;
                            break;
                        case StandardForTaperKey.DIN6886:
                            switch (Key.DIN6886Version)
                            {
                                case KeyFormTypeForDIN6886.A:
                                    Key.KeyFormType = KeyFormType.Type2;
                                    break;
                                case KeyFormTypeForDIN6886.B:
                                    Key.KeyFormType = KeyFormType.Type3;
                                    break;
                            }
                            break;
                        case StandardForTaperKey.DIN6887:
                            Key.KeyFormType = KeyFormType.Type1;
                            break;
                        case StandardForTaperKey.DIN6889:
                            Key.KeyFormType = KeyFormType.Type5;
                            break;
                    }
                    break;
                default:
                    switch (Key.KeyFormTypeCustom)
                    {
                        case KeyFormTypeCustom.TwoRadiuses:
                            Key.KeyFormType = KeyFormType.Type2;
                            break;
                        case KeyFormTypeCustom.OneRadius:
                            Key.KeyFormType = KeyFormType.Type4;
                            break;
                        case KeyFormTypeCustom.NoRadiuses:
                            Key.KeyFormType = KeyFormType.Type3;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Clamps the shaft diameter into the standard's span; for GOST 24068, 4 becomes 6 and 600
        /// becomes 500. Standards not listed are not clamped.
        /// </summary>
        public void ShaftDiameterConstrain()
        {
            switch (Model.Standard)
            {
                case StandardForTaperKey.GOST24068:
                case StandardForTaperKey.ISOR774:
                case StandardForTaperKey.DIN6886:
                    //6...500
                    if (Assembly.ShaftDiameter < 6)
                    {
                        Assembly.ShaftDiameter.Set(6);
                        break;
                    }
                    if (Assembly.ShaftDiameter > 500)
                    {
                        Assembly.ShaftDiameter.Set(500);
                        break;
                    }
                    break;
                case StandardForTaperKey.GOSTR50536:
                case StandardForTaperKey.ISO2492:
                case StandardForTaperKey.DIN6883:
                case StandardForTaperKey.DIN6884:
                    //22...230
                    if (Assembly.ShaftDiameter < 22)
                    {
                        Assembly.ShaftDiameter.Set(22);
                        break;
                    }
                    if (Assembly.ShaftDiameter > 230)
                    {
                        Assembly.ShaftDiameter.Set(230);
                        break;
                    }
                    break;
                case StandardForTaperKey.DIN6887:
                    //10...500
                    if (Assembly.ShaftDiameter < 10)
                    {
                        Assembly.ShaftDiameter.Set(10);
                        break;
                    }
                    if (Assembly.ShaftDiameter > 500)
                    {
                        Assembly.ShaftDiameter.Set(500);
                        break;
                    }
                    break;
                case StandardForTaperKey.DIN6881:
                case StandardForTaperKey.DIN6889:
                    //22...150
                    if (Assembly.ShaftDiameter < 22)
                    {
                        Assembly.ShaftDiameter.Set(22);
                        break;
                    }
                    if (Assembly.ShaftDiameter > 150)
                    {
                        Assembly.ShaftDiameter.Set(150);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Uses the gauge row without a range check, so GaugeNumber must already be valid.
        /// </summary>
        public void SetKeyHeight()
        {
            double[,] table;

            if (GetStandardTable(out table))
            {
                Key.KeyHeight = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 3];
            }
        }

        /// <summary>
        /// Ограничивает состояние шпоночной канавки на валу.
        /// </summary>
        private void ShaftKeywayConstrain(KeyTypeModelData data, int index)
        {
            // Adjusts the shaft keyway offset and length so the keyway covers the key for the
            // current tool and form, either setting them outright when the keyway follows the key
            // or only enlarging them when constraints are applied to differing dimensions.
            double shaftKeywayLengthMin = 0;
            double shaftKeywayWidth = 0;
            double additionalOffset = 0;

            bool isThereEndRounding = true;
            // The local function reads the captured minimum length, width and offset at the moment
            // it is called, so its two calls can see different values.
            void CalculateShaftKeywayParameters()
            {
                // Type1 pushes the keyway back by 1.5 widths, Types 3, 5 and 6 by half a width,
                // and an unreversed Type4 keeps its end rounding with no push.
                switch (this.Key.KeyFormType)
                {
                    case KeyFormType.Type1:
                        isThereEndRounding = false;
                        additionalOffset = shaftKeywayWidth * 1.5;
                        break;
                    case KeyFormType.Type3:
                    case KeyFormType.Type5:
                    case KeyFormType.Type6:
                        isThereEndRounding = false;
                        additionalOffset = shaftKeywayWidth / 2;
                        break;
                    case KeyFormType.Type4:
                        if (!this.Key.IsKeyReversed)
                        {
                            isThereEndRounding = true;
                        }
                        else
                        {
                            isThereEndRounding = false;
                            additionalOffset = shaftKeywayWidth / 2;
                        }
                        break;
                }

                if (ShaftKeyway.IsKeywaySameAsKeyDimentions)
                {
                    // The endmill with run-out starts half a width before the step start; its
                    // length covers the minimum plus the key offset and the shaft-hub start
                    // offset, less the push when there is no end rounding.
                    if (Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
                    {
                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(-shaftKeywayWidth / 2.0);
                        if (isThereEndRounding)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin + Assembly.KeyOffsetAgainstBase + data.InfoModelData.ShaftHubStartOffset);
                        }
                        else
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin + Assembly.KeyOffsetAgainstBase - additionalOffset + data.InfoModelData.ShaftHubStartOffset);
                        }
                    }
                    else if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
                    {
                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0.0);
                        ShaftKeyway.ShaftKeywayLength.Set(Assembly.CurrentLength + Assembly.KeyOffsetAgainstBase + data.InfoModelData.ShaftHubStartOffset);
                    }
                    else if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithoutWayout)
                    {
                        // The face cutter without run-out starts at the key offset plus the start
                        // offset, clamped at 0, after which the minimum length is used.
                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(Assembly.KeyOffsetAgainstBase + data.InfoModelData.ShaftHubStartOffset);

                        if (ShaftKeyway.ShaftKeywayOffsetAgainstBase < 0)
                        {
                            ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0);
                        }
                        if (ShaftKeyway.ShaftKeywayOffsetAgainstBase >= 0)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin);
                        }
                        else
                        {
                            ShaftKeyway.ShaftKeywayLength.Set((double)Assembly.CurrentLength + data.InfoModelData.ShaftHubStartOffset);
                        }
                    }
                    else
                    {
                        // Default tool: with end rounding and a negative offset the length shrinks
                        // by that amount, so the end stays put. Minimum 50 with offset -5 gives
                        // 45.
                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(Assembly.KeyOffsetAgainstBase - additionalOffset + data.InfoModelData.ShaftHubStartOffset);
                        if (isThereEndRounding)
                        {
                            if (ShaftKeyway.ShaftKeywayOffsetAgainstBase >= 0)
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin);
                            }
                            else
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin + (double)ShaftKeyway.ShaftKeywayOffsetAgainstBase);
                            }
                        }
                        else
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin);
                        }
                    }
                }
                else if (ShaftKeyway.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions)
                {
                    if (Tool.KeywayToolType == KeywayToolType.EndmillCutterWithWayout)
                    {
                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(-7);
                        if (isThereEndRounding)
                        {
                            if ((double)ShaftKeyway.ShaftKeywayLength < shaftKeywayLengthMin + (double)Assembly.KeyOffsetAgainstBase)
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin + Assembly.KeyOffsetAgainstBase);
                            }
                        }
                        else if ((double)ShaftKeyway.ShaftKeywayLength < shaftKeywayLengthMin + Assembly.KeyOffsetAgainstBase - additionalOffset)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin + Assembly.KeyOffsetAgainstBase - additionalOffset);
                        }
                    }
                    else if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithWayout)
                    {
                        ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0.0);
                        // Only lengthens: the keyway must reach the selected key length plus the
                        // key offset from the step start.
                        if ((double)ShaftKeyway.ShaftKeywayLength < Assembly.AvailableLengths.ElementAt(Assembly.LengthIndex) + Assembly.KeyOffsetAgainstBase)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(Assembly.AvailableLengths.ElementAt(Assembly.LengthIndex) + Assembly.KeyOffsetAgainstBase);
                        }
                    }
                    else if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithoutWayout)
                    {
                        // Keyway offset is capped at the key offset and forced to 0 for a negative
                        // key offset; the length then grows so offset plus length reaches the key
                        // end. Key offset 10, key 40, keyway offset 10 and length 30 give length
                        // 40.
                        if (ShaftKeyway.ShaftKeywayOffsetAgainstBase > (double)Assembly.KeyOffsetAgainstBase)
                        {
                            ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(Assembly.KeyOffsetAgainstBase);
                        }
                        if (Assembly.KeyOffsetAgainstBase < 0)
                        {
                            ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0.0);
                        }
                        if ((double)ShaftKeyway.ShaftKeywayLength + (double)ShaftKeyway.ShaftKeywayOffsetAgainstBase < (double)Assembly.CurrentLength + (double)Assembly.KeyOffsetAgainstBase)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set((double)Assembly.CurrentLength + (double)Assembly.KeyOffsetAgainstBase - ShaftKeyway.ShaftKeywayOffsetAgainstBase);
                        }
                    }
                    else
                    {
                        // Same idea for the default tool, with the push subtracted from the key
                        // offset when it is used as the cap.
                        if (ShaftKeyway.ShaftKeywayOffsetAgainstBase > Assembly.KeyOffsetAgainstBase - additionalOffset)
                        {
                            ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(Assembly.KeyOffsetAgainstBase - additionalOffset);
                        }
                        if (isThereEndRounding)
                        {
                            if ((double)ShaftKeyway.ShaftKeywayLength + (double)ShaftKeyway.ShaftKeywayOffsetAgainstBase < shaftKeywayLengthMin + (double)Assembly.KeyOffsetAgainstBase)
                            {
                                ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin + (double)Assembly.KeyOffsetAgainstBase - ShaftKeyway.ShaftKeywayOffsetAgainstBase);
                            }
                        }
                        else if ((double)ShaftKeyway.ShaftKeywayLength + (double)ShaftKeyway.ShaftKeywayOffsetAgainstBase < shaftKeywayLengthMin + Assembly.KeyOffsetAgainstBase - additionalOffset)
                        {
                            ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin + Assembly.KeyOffsetAgainstBase - additionalOffset - ShaftKeyway.ShaftKeywayOffsetAgainstBase);
                        }
                    }
                }
            }

            //Для вычисления шпоночной канавки на валу важно, где шпоночная канавка в ступице
            //Поэтому если валы направлены в разные стороны, лучше вернуть к начальному состоянию, и потом уже вычислить все
            if (!data.InfoModelData.AreShaftAndHubCoDirected)
            {
                // The subtraction writes into the shared InfoModelData, so anything that reads
                // ShaftHubStartOffset afterwards sees the shifted value.
                data.InfoModelData.ShaftHubStartOffset -= data.InfoModelData.HubLength;
            }

            CalculateShaftKeywayParameters();

            // When the keyway starts before the allowed minimum X offset, it is moved to 0 and the
            // tool switches to its run-out variant, endmill or face cutter.
            if (!ShaftKeyway.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions && ShaftKeyway.ShaftKeywayOffsetAgainstBase.Value < ShaftKeyway.ShaftKeywayMinXOffset.Value)
            {
                ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(0);
                if (Tool.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout)
                    Tool.KeywayToolType = KeywayToolType.EndmillCutterWithWayout;

                if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithoutWayout)
                    Tool.KeywayToolType = KeywayToolType.FaceCutterWithWayout;
            }

            if (data.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                shaftKeywayLengthMin = GetCurrentTaperShaftKeywayLength(data, index);
                shaftKeywayWidth = GetCurrentTaperKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber);
            }
            else
            {
                shaftKeywayLengthMin = GetCurrentTaperShaftKeywayLength(data, index);
                shaftKeywayWidth = data.ShaftKeywayModelData.ShaftKeywayWidth_shKW;
            }

            // When constraints apply to differing dimensions, the length is reset to the minimum
            // when it is shorter or whenever the key is not reversed; the final call then
            // recomputes offsets with the table values.
            if (ShaftKeyway.ApplyConstraintsIfKeywayDimentionsDifferFromKeyDimentions)
            {
                if (ShaftKeyway.ShaftKeywayLength < shaftKeywayLengthMin || !this.Key.IsKeyReversed)
                {
                    ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayLengthMin);
                }
            }

            CalculateShaftKeywayParameters();
        }

        /// <summary>
        /// Устанавливает значения допустимых пределов для края шпонки.
        /// </summary>
        public void SetEdgeRemovalValues()
        {
            // Returns silently when the gauge index is outside the list, leaving the previous
            // ranges in place.
            if (Assembly.GaugeNumber < 0 || Assembly.GaugeNumber >= Assembly.AvailableGauges.Count()) return;

            double[,] table;

            if (GetStandardTable(out table))
            {
                Key.MinEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 4];
                Key.MaxEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 5];
                ShaftKeyway.MinShaftKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 12];
                ShaftKeyway.MaxShaftKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 13];

                // For DIN 6881 and 6889 the hub edge-removal range sits in columns 10 and 11; the
                // other standards share the shaft's columns 12 and 13.
                if (Model.Standard == StandardForTaperKey.DIN6881 || Model.Standard == StandardForTaperKey.DIN6889)
                {
                    HubKeyway.MinHubKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 10];
                    HubKeyway.MaxHubKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 11];
                }
                else
                {
                    HubKeyway.MinHubKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 12];
                    HubKeyway.MaxHubKeywayEdgeRemovalValue = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 13];
                }
            }
        }


        /// <summary>
        /// Plain reset of both depths to table columns 8 and 10, with no clamping and no check of
        /// the gauge index.
        /// </summary>
        public void SetKeywaysHeights()
        {
            double[,] table;

            if (GetStandardTable(out table))
            {
                ShaftKeyway.ShaftKeywayHeight_t1.Value = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 8];
                HubKeyway.HubKeywayHeight_t2.Value = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 10];
            }
        }

        /// <summary>
        /// Keeps the two depths summing to columns 8 plus 10: the edited depth is clamped to the
        /// range from 0 to that sum and the other takes the remainder. With 5 and 3.3, t1 = 9
        /// becomes 8.3 with t2 = 0, and t1 = 6 gives t2 = 2.3.
        /// </summary>
        public void SetKeywaysHeights(bool shaftKeywayChanged)
        {
            if (shaftKeywayChanged)
            {
                double[,] table;

                if (GetStandardTable(out table))
                {
                    if (this.ShaftKeyway.ShaftKeywayHeight_t1.Value < 0.0)
                    {
                        this.ShaftKeyway.ShaftKeywayHeight_t1.Value = 0.0;
                    }
                    if (this.ShaftKeyway.ShaftKeywayHeight_t1.Value > table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 8] +
                                                                      table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 10])
                    {
                        this.ShaftKeyway.ShaftKeywayHeight_t1.Value = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 8] +
                                                                      table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 10];
                    }
                    HubKeyway.HubKeywayHeight_t2.Value = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 8] +
                                                         table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 10] - ShaftKeyway.ShaftKeywayHeight_t1.Value;
                }
            }
            else
            {
                double[,] table;

                if (GetStandardTable(out table))
                {
                    if (this.HubKeyway.HubKeywayHeight_t2.Value < 0.0)
                    {
                        this.HubKeyway.HubKeywayHeight_t2.Value = 0.0;
                    }
                    if (this.HubKeyway.HubKeywayHeight_t2.Value > table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 8] +
                        table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 10])
                    {
                        this.HubKeyway.HubKeywayHeight_t2.Value = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 8] +
                                                                  table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 10];
                    }
                    ShaftKeyway.ShaftKeywayHeight_t1.Value = table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 8] +
                        table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 10] - HubKeyway.HubKeywayHeight_t2.Value;
                }
            }
        }

        /// <summary>
        /// Runs the model-only overload first, then sets nominal shaft and hub diameters from the
        /// bound bodies.
        /// </summary>
        private void SetValuesInToleranceWindow(KeyJointIntermediateRecalculationData data)
        {
            SetValuesInToleranceWindow(data.KeyTypeModelData);
            // A zero or missing cylinder falls back to the nominal diameter from the model. The
            // hub side does the same.
            if (data.Binding.ShaftLocal == null || data.Binding.ShaftLocal.CylinderDiameter == 0 )
                Tolerances.Parameters.ShaftDiameter.NominalValue.Set(data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD);
            else 
                Tolerances.Parameters.ShaftDiameter.NominalValue.Set(data.Binding.ShaftLocal.CylinderDiameter);
            if (data.Binding.HubLocal == null || data.Binding.HubLocal.InnerCylinderDiameter == 0)
                Tolerances.Parameters.HubDiameter.NominalValue.Set(data.KeyTypeModelData.AssemblyModelData.ShaftDiameter_shD);
            else
                Tolerances.Parameters.HubDiameter.NominalValue.Set(data.Binding.HubLocal.InnerCylinderDiameter);
        }

        /// <summary>
        /// Установка текущих значений и пределов в окно допусков
        /// </summary>
        private void SetValuesInToleranceWindow(KeyTypeModelData data)
        {
            // Standard keys copy table nominals into the custom fields too, so switching to custom
            // starts from the last standard key's dimensions.
            if (Model.KeyCreationType == KeyCreationType.Standard)
            {
                //Указываем номинальные значения длины и высоты шпонки
                Tolerances.Parameters.KeyWidth.NominalValue.Set(GetCurrentTaperKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.KeyHeight.NominalValue.Set(GetCurrentTaperKeyHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.KeyLength.NominalValue.Set(Assembly.CurrentLength);
                Assembly.CustomLength = Tolerances.Parameters.KeyLength.NominalValue;
                Assembly.CustomWidth = Tolerances.Parameters.KeyWidth.NominalValue;
                Assembly.CustomHeight = Tolerances.Parameters.KeyHeight.NominalValue;

                Tolerances.Parameters.KeySlope.NominalValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue));

                Tolerances.Parameters.KeyBottomRadius.NominalValue.Set(GetCurrentTaperKeyBottomRadius(data.GeneralModelData.StandardForTaperKey,
                                                                                                      Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));

                ShaftKeyway.ShaftKeywayWidth = GetCurrentTaperKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber);
                this.ShaftKeyway.ShaftKeywayLength.Value = GetTaperShaftKeywayLength(data);

                Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Set(ShaftKeyway.ShaftKeywayWidth);


                // GOST 24068 uses the depths balanced by SetKeywaysHeights, which the user may
                // have edited; other standards use the table depths directly.
                if (data.GeneralModelData.StandardForTaperKey == StandardForTaperKey.GOST24068)
                {
                    Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Set(ShaftKeyway.ShaftKeywayHeight_t1);
                }
                else
                {
                    Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Set(GetCurrentTaperShaftKeywayHeight(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                }

                Tolerances.Parameters.ShaftKeywayLength.NominalValue.Set(this.ShaftKeyway.ShaftKeywayLength.Value);

                Tolerances.Parameters.HubKeywayWidth.NominalValue.Set(GetCurrentTaperKeyWidth(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));

                if (data.GeneralModelData.StandardForTaperKey == StandardForTaperKey.GOST24068)
                {
                    Tolerances.Parameters.HubKeywayHeight.NominalValue.Set(HubKeyway.HubKeywayHeight_t2);
                }
                else
                {
                    Tolerances.Parameters.HubKeywayHeight.NominalValue.Set(GetCurrentTaperHubKeywayHeight(data.GeneralModelData.StandardForTaperKey,
                                                                                                          Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                }

                Tolerances.Parameters.HubKeywaySlope.NominalValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue));

                Tolerances.Parameters.ShaftKeywayHeight.UpperValue.Set(GetCurrentTaperShaftKeywayHeightUpperTolerance(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.HubKeywayHeight.UpperValue.Set(GetCurrentTaperHubKeywayHeightUpperTolerance(data.GeneralModelData.StandardForTaperKey, 
                                                                                                                   Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));

                // Bottom-radius lower limit is the nominal plus the table tolerance, the upper
                // limit is the nominal, and the mean is the average; for standards without a
                // radius all three stay at 0.
                Tolerances.Parameters.KeyBottomRadius.LowerLimitValue.Set(Tolerances.Parameters.KeyBottomRadius.NominalValue.Value +
                                                                          GetCurrentTaperKeyBottomRadiusLowerTolerance(data.GeneralModelData.StandardForTaperKey,
                                                                                                                       Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));

                Tolerances.Parameters.KeyBottomRadius.UpperLimitValue.Set(Tolerances.Parameters.KeyBottomRadius.NominalValue.Value);

                Tolerances.Parameters.KeyBottomRadius.MeanValue.Set((Tolerances.Parameters.KeyBottomRadius.LowerLimitValue.Value +
                                                                     Tolerances.Parameters.KeyBottomRadius.UpperLimitValue.Value) / 2);

                // Facet nominal is the current edge removal and the deviations reach the table min
                // and max: value 0.3 with a range of 0.25 to 0.4 gives -0.05 and +0.1.
                Tolerances.Parameters.ShaftKeywayFacet.NominalValue.Set(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value);
                Tolerances.Parameters.ShaftKeywayFacet.LowerValue.Set(-ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value + ShaftKeyway.MinShaftKeywayEdgeRemovalValue);
                Tolerances.Parameters.ShaftKeywayFacet.UpperValue.Set(ShaftKeyway.MaxShaftKeywayEdgeRemovalValue - ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value);

                Tolerances.Parameters.HubKeywayFacet.NominalValue.Set(HubKeyway.HubKeywayEdgeRemovalValue.Value);
                Tolerances.Parameters.HubKeywayFacet.LowerValue.Set(-HubKeyway.HubKeywayEdgeRemovalValue.Value + HubKeyway.MinHubKeywayEdgeRemovalValue);
                Tolerances.Parameters.HubKeywayFacet.UpperValue.Set(HubKeyway.MaxHubKeywayEdgeRemovalValue - HubKeyway.HubKeywayEdgeRemovalValue.Value);
            }
            else if (Model.KeyCreationType == KeyCreationType.Custom)
            {
                // Custom keys get zero deviations, so in SetLimits every limit and mean equals the
                // nominal.
                Tolerances.Parameters.KeyLength.NominalValue.Set(Assembly.CustomLength);
                Tolerances.Parameters.KeyWidth.NominalValue.Set(Assembly.CustomWidth);
                Tolerances.Parameters.KeyHeight.NominalValue.Set(Assembly.CustomHeight);

                Tolerances.Parameters.KeyLength.LowerValue.Set(0);
                Tolerances.Parameters.KeyWidth.LowerValue.Set(0);
                Tolerances.Parameters.KeyHeight.LowerValue.Set(0);
                Tolerances.Parameters.KeyLength.UpperValue.Set(0);
                Tolerances.Parameters.KeyWidth.UpperValue.Set(0);
                Tolerances.Parameters.KeyHeight.UpperValue.Set(0);

                Tolerances.Parameters.ShaftKeywayLength.NominalValue.Set(this.ShaftKeyway.ShaftKeywayLength);
                Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Set(Assembly.CustomWidth);
                Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Set(ShaftKeyway.ShaftKeywayHeight_t1);

                Tolerances.Parameters.ShaftKeywayLength.LowerValue.Set(0);
                Tolerances.Parameters.ShaftKeywayWidth.LowerValue.Set(0);
                Tolerances.Parameters.ShaftKeywayHeight.LowerValue.Set(0);
                Tolerances.Parameters.ShaftKeywayLength.UpperValue.Set(0);
                Tolerances.Parameters.ShaftKeywayWidth.UpperValue.Set(0);
                Tolerances.Parameters.ShaftKeywayHeight.UpperValue.Set(0);

                Tolerances.Parameters.HubKeywayWidth.NominalValue.Set(Assembly.CustomWidth);
                Tolerances.Parameters.HubKeywayHeight.NominalValue.Set(HubKeyway.HubKeywayHeight_t2);

                Tolerances.Parameters.HubKeywayWidth.LowerValue.Set(0);
                Tolerances.Parameters.HubKeywayHeight.LowerValue.Set(0);
                Tolerances.Parameters.HubKeywayWidth.UpperValue.Set(0);
                Tolerances.Parameters.HubKeywayHeight.UpperValue.Set(0);
            }

            // The slope band is centred on the nominal slope angle, and its width comes from
            // GetAngleDeviation for the key length measured along the slope; the mean therefore
            // equals the nominal angle.
            double keySlopeAngleLength = CommonCommands.GetAngleDeviation(data.AssemblyModelData.KeyLength_kL / Math.Cos(Utilities.ToRadians(Tolerances.Parameters.KeySlope.NominalValue.Value)));
            Tolerances.Parameters.KeySlope.LowerLimitValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue) - keySlopeAngleLength / 2);
            Tolerances.Parameters.KeySlope.UpperLimitValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue) + keySlopeAngleLength / 2);

            Tolerances.Parameters.KeySlope.MeanValue.Set((Tolerances.Parameters.KeySlope.LowerLimitValue.Value + Tolerances.Parameters.KeySlope.UpperLimitValue.Value) / 2);

            // The hub slope band uses the hub length in the same way, so HubLength must be current
            // before this runs.
            double hubSlopeAngleLength = CommonCommands.GetAngleDeviation(HubKeyway.HubLength / Math.Cos(Utilities.ToRadians(Tolerances.Parameters.HubKeywaySlope.NominalValue.Value)));
            Tolerances.Parameters.HubKeywaySlope.LowerLimitValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue) - hubSlopeAngleLength / 2);
            Tolerances.Parameters.HubKeywaySlope.UpperLimitValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue) + hubSlopeAngleLength / 2);

            Tolerances.Parameters.HubKeywaySlope.MeanValue.Set((Tolerances.Parameters.HubKeywaySlope.LowerLimitValue.Value + Tolerances.Parameters.HubKeywaySlope.UpperLimitValue.Value) / 2);
        }
        /// <summary>
        /// Limits are the nominal plus the lower and upper deviation, and the mean is their
        /// average: nominal 10 with -0.036 and 0 gives 9.964, 10 and 9.982. Slope, bottom radius
        /// and facet limits are set elsewhere and are not touched here.
        /// </summary>
        private void SetLimits()
        {
            //Высчитываем пределы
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
        /// Key length for geometry, chosen by the tolerance mode from the values set by SetLimits;
        /// any other mode throws ArgumentOutOfRangeException.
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
            }

            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Returns the key's stored gravity X coordinate for the shaft without computing anything.
        /// </summary>
        public double CalculateForceApplicationOffsetForShaft()
        {
            return this.Key.KeyXGravityCoordinateForShaft;
        }

        /// <summary>
        /// Hub counterpart of the shaft offset, also read directly from the key input.
        /// </summary>
        public double CalculateForceApplicationOffsetForHub()
        {
            return this.Key.KeyXGravityCoordinateForHub;
        }

        #endregion
    }
}
