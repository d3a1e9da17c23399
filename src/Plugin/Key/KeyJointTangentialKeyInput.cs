/*
 * Holds the editable input of a tangential key joint as seven parameter groups and keeps them
 * consistent with the bound shaft and hub. RecalculateStandardItems and UpdateStandardItems run
 * the same pipeline: validate input, apply standard constraints, decide whether the shaft and hub
 * come from a native part or a plugin part, clamp key length against hub length, place the key and
 * shaft keyway on the shaft, fill tolerance nominals, let Tolerances recalculate, then derive
 * limits. The first reads the live binding and change options. The second relies on the creation
 * modes alone, reports a missing shaft or hub and also clamps the shaft diameter. State passes
 * through the shared KeyTypeModelData and the selection flags on ShaftKeyway and HubKeyway.
 */
using System;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Key
{
    public class KeyJointTangentialKeyInput
    {
        /// <summary>
        /// Параметры соединения шпоночного клиновидного
        /// </summary>
        public TangentialKeyJointModelInput Model { get; set; } = new TangentialKeyJointModelInput();

        /// <summary>
        /// Параметры сборки
        /// </summary>
        public TangentialKeyJointAssemblyInput Assembly { get; set; } = new TangentialKeyJointAssemblyInput();

        /// <summary>
        /// Параметры клиновидной шпонки
        /// </summary>
        public TangentialKeyJointKeyInput Key { get; set; } = new TangentialKeyJointKeyInput();

        /// <summary>
        /// Параметры шпоночного паза вала
        /// </summary>
        public TangentialKeyJointShaftInput ShaftKeyway { get; set; } = new TangentialKeyJointShaftInput();

        /// <summary>
        /// Параметры шпоночного паза втулки
        /// </summary>
        public TangentialKeyJointHubInput HubKeyway { get; set; } = new TangentialKeyJointHubInput();

        /// <summary>
        /// Параметры инструмента
        /// </summary>
        public TangentialKeyJointToolInput Tool { get; set; } = new TangentialKeyJointToolInput();
        
        /// <summary>
        /// Параметры допусков
        /// </summary>
        public KeyJointTangentialKeyTolerancesInput Tolerances { get; set; } = new KeyJointTangentialKeyTolerancesInput();

        /// <summary>
        /// Copies every group from other into the instances this object already holds, so outside
        /// references to Model, Assembly and the other groups stay valid after the copy.
        /// </summary>
        internal void Assign(KeyJointTangentialKeyInput other)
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
        /// Recalculates against the live binding in data.Binding. Shaft diameter, edge-removal
        /// values and key length may be overwritten here, so the caller reads them back afterwards
        /// rather than caching them.
        /// </summary>
        internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
        {
            var options = data.Options;
            var binding = data.Binding;

            // Starts out true. Only the missing shaft or hub checks below clear it, so a return
            // caused by failed validation leaves it true.
            data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;
            if (!CheckInputValidity(data.KeyTypeModelData)) return;
            if (!CheckCustomParametersValidity(data.KeyTypeModelData)) return;

            // Severity is derived from the standard only for standard keys. Custom keys keep
            // whatever AreConditionsSevere already holds.
            if (data.KeyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
                StandardConstrains();

            // All four selection flags are cleared first, so each pass rebuilds them from the
            // current binding and modes rather than keeping stale values.
            ShaftKeyway.IsNativeShaftSelected = false;
            HubKeyway.IsNativeHubSelected = false;
            ShaftKeyway.IsPluginShaftSelected = false;
            HubKeyway.IsPluginHubSelected = false;

            // A native shaft counts as selected only when one is bound, its keyway uses the native
            // command and its cylinder diameter is non-zero. A bound shaft whose diameter is still
            // 0 is treated as not selected.
            if (binding.ShaftLocal != null &&
                data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand &&
                !Utils.DoublesAreEqual(binding.ShaftLocal.CylinderDiameter, 0))
                ShaftKeyway.IsNativeShaftSelected = true;

            if (binding.HubLocal != null &&
                data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand &&
                !Utils.DoublesAreEqual(binding.HubLocal.CylinderDiameter, 0))
                HubKeyway.IsNativeHubSelected = true;

            // The OnPluginDetail and Subcommand modes mark the shaft as a plugin part without
            // looking at the binding. A shaft can therefore carry both the native and the plugin
            // flag only if the mode allows it, and these modes exclude UsingNativeCommand.
            if (data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
                data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand)
                ShaftKeyway.IsPluginShaftSelected = true;

            if (data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
                data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand)
                HubKeyway.IsPluginHubSelected = true;

            // Without either kind of shaft or hub the start conditions fail, but the pass
            // continues so the rest of the input still gets updated.
            if (!ShaftKeyway.IsNativeShaftSelected && !ShaftKeyway.IsPluginShaftSelected)
            {
                data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
            }

            if (!HubKeyway.IsNativeHubSelected && !HubKeyway.IsPluginHubSelected)
            {
                data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
            }

            // Pulls the shaft diameter from the bound native cylinder whenever they differ,
            // rounding it with ApproxTo(5) so later equality checks against the binding stay
            // stable.
            if (binding.ShaftLocal != null &&
                data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand &&
                !Utils.DoublesAreEqual(binding.ShaftLocal.CylinderDiameter, 0) &&
                !Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, binding.ShaftLocal.CylinderDiameter))
                Assembly.ShaftDiameter.Value = binding.ShaftLocal.CylinderDiameter.ApproxTo(5);

            // Runs only when a shaft is bound as well, since this branch reads binding.ShaftLocal
            // when a native hub with a different diameter is bound.
            if (binding.HubLocal != null &&
                data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand &&
                !Utils.DoublesAreEqual(binding.HubLocal.CylinderDiameter, 0) &&
                !Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, binding.HubLocal.CylinderDiameter) && 
                binding.ShaftLocal != null &&
                binding.HubLocal.CylinderDiameter != binding.ShaftLocal.CylinderDiameter)
            {
                // When the bore is not yet created, the shaft cylinder drives the diameter. Once
                // it exists, the differing hub cylinder is taken as the hub outer diameter
                // instead, and the shaft diameter is left alone.
                if (!data.KeyTypeModelData.AssemblyModelData.IsBoreCreated)
                    Assembly.ShaftDiameter.Value = binding.ShaftLocal.CylinderDiameter.ApproxTo(5);
                else
                {
                    HubKeyway.HubOuterDiameter = binding.HubLocal.CylinderDiameter.ApproxTo(5);
                }
            }

            if (data.KeyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                // Edge-removal ranges are re-read from the table first, so the range checks below
                // compare against limits for the current key width.
                SetEdgeRemovalValues();
                // A change of diameter or standard always resets the value to the middle of the
                // range. Otherwise it is reset only if out of range; 1e-6 widens the upper bound
                // so a value equal to the max after rounding is kept. Example: min 1, max 2 gives
                // 1.5.
                if (options.ShaftDiameterChanged || options.StandartChanged ||
                    !Utils.InRange(Key.EdgeRemovalValue.Value, Key.MinEdgeRemovalValue, Key.MaxEdgeRemovalValue + 1e-6))
                    Key.EdgeRemovalValue.Set((Key.MinEdgeRemovalValue + Key.MaxEdgeRemovalValue) / 2);

                if (options.ShaftDiameterChanged || options.StandartChanged ||
                    !Utils.InRange(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value, ShaftKeyway.MinShaftKeywayEdgeRemovalValue,
                        ShaftKeyway.MaxShaftKeywayEdgeRemovalValue + 1e-6))
                    ShaftKeyway.ShaftKeywayEdgeRemovalValue.Set((ShaftKeyway.MinShaftKeywayEdgeRemovalValue + ShaftKeyway.MaxShaftKeywayEdgeRemovalValue) / 2);

                if (options.ShaftDiameterChanged || options.StandartChanged ||
                    !Utils.InRange(HubKeyway.HubKeywayEdgeRemovalValue.Value, HubKeyway.MinHubKeywayEdgeRemovalValue, HubKeyway.MaxHubKeywayEdgeRemovalValue + 1e-6))
                    HubKeyway.HubKeywayEdgeRemovalValue.Set((HubKeyway.MinHubKeywayEdgeRemovalValue + HubKeyway.MaxHubKeywayEdgeRemovalValue) / 2);
            }

            // Outside a subcommand, and when the hub keyway is not on a plugin entity, hub length
            // comes from the native hub's end-to-end distance. Otherwise it comes back from key
            // length: key 115 gives hub 100.
            if (!data.KeyTypeModelData.GeneralModelData.IsSubcommand)
            {
                if (!data.KeyTypeModelData.HubKeywayModelData.IsHubKeywayCreatedOnPluginEntity)
                {
                    if (HubKeyway.IsNativeHubSelected)
                        HubKeyway.HubLength = binding.HubLocal.EndToEndDistance;
                    else
                        HubKeyway.HubLength = Assembly.KeyLength / 1.15;
                }
            }

            // A hub keyway on a plugin entity fixes hub length to its keyway length, and key
            // length is clamped into [1.1, 1.15] × hub length. Example: hub 100 clamps key 120 to
            // 115 and key 105 to 110.
            if (data.KeyTypeModelData.HubKeywayModelData.IsHubKeywayCreatedOnPluginEntity)
            {
                HubKeyway.HubLength = data.KeyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL;
                if (Assembly.KeyLength > HubKeyway.HubLength * 1.15)
                    Assembly.KeyLength.Set(HubKeyway.HubLength * 1.15);
                else if (Assembly.KeyLength < HubKeyway.HubLength * 1.1)
                    Assembly.KeyLength.Set(HubKeyway.HubLength * 1.1);
            }

            // Copied before the keyway coordinates are computed, so placement sees the current
            // shaft/hub offset from the binding.
            HubKeyway.HubOffsetAgainstShaft = binding.ShaftHubDistanceByX;

            // The same [1.1, 1.15] clamp applies to a native hub, using the hub length set just
            // above.
            if (HubKeyway.IsNativeHubSelected && Assembly.KeyLength > HubKeyway.HubLength * 1.15)
                Assembly.KeyLength.Set(HubKeyway.HubLength * 1.15);
            else if (HubKeyway.IsNativeHubSelected && Assembly.KeyLength < HubKeyway.HubLength * 1.1)
                Assembly.KeyLength.Set(HubKeyway.HubLength * 1.1);

            // Order matters. Keyway placement uses the clamped key length, the tolerance window
            // reads the resulting key data, and SetLimits needs the deviations that the two calls
            // before it set.
            SetShaftTangentialKeywayParameters(data.KeyTypeModelData);

            SetValuesInToleranceWindow(data);
            Tolerances.RecalculateStandardItems(data);
            SetLimits();
        }

        /// <summary>
        /// Runs only when the shaft keyway follows the key's dimensions. Otherwise the user-entered
        /// keyway length and offset are left untouched.
        /// </summary>
        private void SetShaftTangentialKeywayParameters(KeyTypeModelData typeModelData)
        {
            if (!ShaftKeyway.IsKeywaySameAsKeyDimentions)
                return;

            // A failed key placement adds a message, but the keyway coordinates are still computed
            // from whatever start and end values were stored.
            var messages = typeModelData.ErrorMessagesContainer;
            // Рассчитаем координаты клина
            if (!CalculateTangentialKeyCoordinates(typeModelData))
                messages.AddMessage(Resources.IDS_KeyJoint_Key_Input_CannotCalculateShaftKeywayLength, true, true);

            // Рассчитаем координаты паза для выбранного типа инструмента
            CalculateTangentialShaftKeywayCoordinates(typeModelData);
        }

        /// <summary>
        /// Рассчитает координаты клина
        /// </summary>
        /// <param name="typeModelData"></param>
        /// <returns>true if calculated successfully</returns>
        private bool CalculateTangentialKeyCoordinates(KeyTypeModelData typeModelData)
        {
            // Stored first because the two local reverse helpers and the range check at the end
            // read ShaftStepLength from InfoModelData.
            typeModelData.InfoModelData.ShaftStepLength = ShaftKeyway.ShaftStepLength;

            // присвоение ведущей детали, на которой замеряем координаты
            typeModelData.GeneralModelData.KeyPositioningMaster = KeyPositioningMaster.Hub;

            // Shaft and hub axes pointing opposite ways means hub coordinates have to be
            // subtracted from the offset instead of added to it.
            var reverseDirection = !typeModelData.InfoModelData.AreShaftAndHubCoDirected;

            var globalShaftOffset = typeModelData.InfoModelData.ShaftHubStartOffset;

            // расчет координат клина в обычной системе координат (рассчитываем на ступице)
            typeModelData.KeyModelData.TangentialKeyOffset =
                typeModelData.AssemblyModelData.KeyLength_kL * 2 / typeModelData.AssemblyModelData.KeySlope_KS;

            // The key span on the hub is its length plus the slope offset at both ends. Example:
            // length 100 and slope 100 give offset 100·2/100 = 2 and span 104; on a hub of 120 it
            // runs from (120−104)/2 = 8 to 112, centred on the hub.
            var tangentialKeyX = typeModelData.AssemblyModelData.KeyLength_kL + 2 * typeModelData.KeyModelData.TangentialKeyOffset;

            typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = (typeModelData.InfoModelData.HubLength - tangentialKeyX) / 2;
            typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = (typeModelData.InfoModelData.HubLength + tangentialKeyX) / 2;

            if (reverseDirection)
            {
                // Reversed and bound to the right edge: hub coordinates are taken from the offset,
                // then mirrored through the shaft step. Example: step 300, offset 150, hub span
                // 8..112 gives end 300−(150−112) = 262 and start 300−(150−8) = 158.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToRightEdge)
                {
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = GetReverseCoordinateOnShaft(globalShaftOffset - typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub);
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = GetReverseCoordinateOnShaft(globalShaftOffset - typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub);
                }
                else
                {
                    // Reversed without right-edge binding: start is offset minus hub end and end
                    // is offset minus hub start, so start stays below end. Offset 150 and span
                    // 8..112 give 38..142.
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = globalShaftOffset - typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = globalShaftOffset - typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub;
                }
            }
            else
            {
                // Left-edge and centre binding share the direct mapping, where the hub coordinate
                // is shifted by the offset: span 8..112 with offset 150 becomes 158..262.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToLeftEdge
                    || typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == BindingOptions.ToCenter)
                {
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub + globalShaftOffset;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub + globalShaftOffset;
                }
                else
                {
                    // Right-edge binding with co-directed axes mirrors the span inside the hub,
                    // then shifts it by the gap left past the hub. Example: step 300, hub 120,
                    // offset 50 give delta 130; span 8..112 becomes (120−112)+130 = 138 to
                    // (120−8)+130 = 242.
                    var delta = typeModelData.InfoModelData.ShaftStepLength -
                                typeModelData.InfoModelData.HubLength -
                                globalShaftOffset;
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = GetReverseCoordinateOnHub(typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub) + delta;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = GetReverseCoordinateOnHub(typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub) + delta;
                }
            }

            double GetReverseCoordinateOnShaft(double input)
            {
                return typeModelData.InfoModelData.ShaftStepLength - input;
            }
            double GetReverseCoordinateOnHub(double input)
            {
                return typeModelData.InfoModelData.HubLength - input;
            }

            // Placement fails only when both ends lie at or before 0, or both at or beyond the
            // step length. A key that sticks partly out of the step still counts as calculated.
            var minValue = 0.0;
            var maxValue = typeModelData.InfoModelData.ShaftStepLength;
            if (typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft <= minValue &&
                typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft <= minValue ||
                typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft >= maxValue &&
                typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft >= maxValue)
                return false;

            return true;
        }

        /// <summary>
        /// Рассчитывает координаты паза для выбранного типа инструмента в системе координат вала
        /// </summary>
        /// <param name="data">Данные для расчета</param>
        private void CalculateTangentialShaftKeywayCoordinates(KeyTypeModelData data)
        {
            // The keyway starts out equal to the key span on the shaft, with no allowance added.
            var keyStartCoordinate = data.ShaftKeywayModelData.KeyStartCoordinateOnShaft;
            var keyEndCoordinate = data.ShaftKeywayModelData.KeyEndCoordinateOnShaft;
            double shaftKeywayStartCoordinate = keyStartCoordinate;
            double shaftKeywayEndCoordinate = keyEndCoordinate;

            // Заполняем поля в UI дорожек вала и входные параметры для плагина
            void CalculateShaftKeywayParameters()
            {
                // Only the two tool types without run-out get their length from end − start. For
                // any other tool type the existing lengths stay, while the offset below is still
                // updated.
                if (Tool.KeywayToolType == KeywayToolType.EndmillCutterWithoutWayout)
                {
                    ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                }
                else if (Tool.KeywayToolType == KeywayToolType.FaceCutterWithoutWayout)
                {
                    ShaftKeyway.ShaftKeywayLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                    ShaftKeyway.ShaftKeywayPrototypeLength.Set(shaftKeywayEndCoordinate - shaftKeywayStartCoordinate);
                }

                // The offset is the keyway start measured from the shaft base.
                ShaftKeyway.ShaftKeywayOffsetAgainstBase.Set(shaftKeywayStartCoordinate);

                // The values are mirrored back into the model data so geometry building uses the
                // same prototype length and offset as the UI.
                data.ShaftKeywayModelData.ShaftKeywayPrototypeLength = ShaftKeyway.ShaftKeywayPrototypeLength;
                data.ShaftKeywayModelData.ShaftKeywayOffsetAgaistBase_shKOB = ShaftKeyway.ShaftKeywayOffsetAgainstBase;
            }
            
            CalculateShaftKeywayParameters();
        }

        /// <summary>
        /// List standard items
        /// </summary>
        /// <param name="keyTypeModelData"></param>
        /// <param name="isUndo"></param>
        internal void UpdateStandardItems(KeyTypeModelData keyTypeModelData, bool isUndo = false)
        {
            keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;
            if (!CheckInputValidity(keyTypeModelData))
                return;
            if (!CheckCustomParametersValidity(keyTypeModelData)) return;

            // Both constraints run before SetEdgeRemovalValues because the edge-removal row
            // depends on the key width, which in turn depends on severity and the clamped
            // diameter.
            StandardConstrains();
            ShaftDiameterConstrain();
            SetEdgeRemovalValues();
            ShaftKeyway.IsNativeShaftSelected = false;
            HubKeyway.IsNativeHubSelected = false;
            ShaftKeyway.IsPluginShaftSelected = false;
            HubKeyway.IsPluginHubSelected = false;

            // Set optimistically and cleared if either the shaft or the hub turns out to be
            // missing.
            Model.AreEntitiesChosen = true;

            // Here the native mode alone marks a native part as selected. Unlike the recalculation
            // path, no bound cylinder or non-zero diameter is needed.
            if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand)
                ShaftKeyway.IsNativeShaftSelected = true;
            if (keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand)
                HubKeyway.IsNativeHubSelected = true;

            if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
                keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand)
                ShaftKeyway.IsPluginShaftSelected = true;

            if (keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail ||
                keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand)
                HubKeyway.IsPluginHubSelected = true;

            // Missing parts produce a message and clear AreEntitiesChosen. The checks below then
            // also clear the start conditions for the same cases.
            if (!ShaftKeyway.IsNativeShaftSelected && !ShaftKeyway.IsPluginShaftSelected)
            {
                keyTypeModelData.ErrorMessagesContainer.AddMessage(Resources.IDS_KeyJoint_Key_Input_ChooseShaft, true, true);
                Model.AreEntitiesChosen = false;
            }

            if (!HubKeyway.IsNativeHubSelected && !HubKeyway.IsPluginHubSelected)
            {
                keyTypeModelData.ErrorMessagesContainer.AddMessage(Properties.Resources.IDS_KeyJoint_Key_Input_ChooseHub, true, true);
                Model.AreEntitiesChosen = false;
            }

            if (!ShaftKeyway.IsNativeShaftSelected && !ShaftKeyway.IsPluginShaftSelected)
            {
                keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
            }

            if (!HubKeyway.IsNativeHubSelected && !HubKeyway.IsPluginHubSelected)
            {
                keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
            }

            // EdgeRemoval Values
            if (!Utils.InRange(Key.EdgeRemovalValue.Value, Key.MinEdgeRemovalValue, Key.MaxEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                Key.EdgeRemovalValue.Set((Key.MinEdgeRemovalValue + Key.MaxEdgeRemovalValue) / 2);
            // These use KeysCommonConstants.MinOversizeMargin as the upper-bound slack and reset
            // to the range midpoint only when out of range, with no reset on a change of diameter
            // or standard.
            if (!Utils.InRange(ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value, ShaftKeyway.MinShaftKeywayEdgeRemovalValue, ShaftKeyway.MaxShaftKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                ShaftKeyway.ShaftKeywayEdgeRemovalValue.Set((ShaftKeyway.MinShaftKeywayEdgeRemovalValue + ShaftKeyway.MaxShaftKeywayEdgeRemovalValue) / 2);
            if (!Utils.InRange(HubKeyway.HubKeywayEdgeRemovalValue.Value, HubKeyway.MinHubKeywayEdgeRemovalValue, HubKeyway.MaxHubKeywayEdgeRemovalValue + KeysCommonConstants.MinOversizeMargin))
                HubKeyway.HubKeywayEdgeRemovalValue.Set((HubKeyway.MinHubKeywayEdgeRemovalValue + HubKeyway.MaxHubKeywayEdgeRemovalValue) / 2);

            // The same hub-length clamp as in the recalculation path, with named factors from
            // ConstantsForTangentialKeys for the lower and upper oversize of key over hub.
            if (keyTypeModelData.HubKeywayModelData.IsHubKeywayCreatedOnPluginEntity)
            {
                HubKeyway.HubLength = keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL;
                if (Assembly.KeyLength > HubKeyway.HubLength * ConstantsForTangentialKeys.MaxKeyLengthOversizeOverHub)
                    Assembly.KeyLength.Set(HubKeyway.HubLength * ConstantsForTangentialKeys.MaxKeyLengthOversizeOverHub);
                else if (Assembly.KeyLength < HubKeyway.HubLength * ConstantsForTangentialKeys.MinKeyLengthOversizeOverHub)
                    Assembly.KeyLength.Set(HubKeyway.HubLength * ConstantsForTangentialKeys.MinKeyLengthOversizeOverHub);
            }

            if (HubKeyway.IsNativeHubSelected && Assembly.KeyLength > HubKeyway.HubLength * ConstantsForTangentialKeys.MaxKeyLengthOversizeOverHub)
                Assembly.KeyLength.Set(HubKeyway.HubLength * ConstantsForTangentialKeys.MaxKeyLengthOversizeOverHub);
            else if (HubKeyway.IsNativeHubSelected && Assembly.KeyLength < HubKeyway.HubLength * ConstantsForTangentialKeys.MinKeyLengthOversizeOverHub)
                Assembly.KeyLength.Set(HubKeyway.HubLength * ConstantsForTangentialKeys.MinKeyLengthOversizeOverHub);

            SetShaftTangentialKeywayParameters(keyTypeModelData);

            SetValuesInToleranceWindow(keyTypeModelData);
            Tolerances.UpdateStandardItems(keyTypeModelData);
            SetLimits();
        }

        /// <summary>
        /// Сбрасывает привязку к деталям, и деактивирует шпоночные пазы, если одна из деталей была удалена
        /// </summary>
        /// <param name="connectedShaftPluginEntityId"></param>
        /// <param name="connectedHubPluginEntityId"></param>
        internal void DeleteBindingsFromOutside(ulong connectedShaftPluginEntityId, ulong connectedHubPluginEntityId)
        {
            // Either ID being 0 clears both plugin flags and the chosen state. Native selection
            // flags are left as they are, and non-zero IDs change nothing.
            if (connectedShaftPluginEntityId == 0 || connectedHubPluginEntityId == 0)
            {
                ShaftKeyway.IsPluginShaftSelected = false;
                HubKeyway.IsPluginHubSelected = false;
                Model.AreEntitiesChosen = false;
            }
        }

        // Check if input is correct enough for calculation
        internal bool CheckInputValidity(KeyTypeModelData keyTypeModelData)
        {
            // Messages accumulate in the shared container, so the result at the end reflects every
            // calculation-locking message present, including any added before this call.
            var messages = keyTypeModelData.ErrorMessagesContainer;

            // wrong shaft diameter
            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
                messages.CheckInputData(Assembly.ShaftDiameter, CommonCommands.TangentialKeyShaftMinDiameter(keyTypeModelData),
                CommonCommands.TangentialKeyShaftMaxDiameter(keyTypeModelData),
                string.Format(Resources.IDS_KeyJoint_Key_Input_WrongShaftDiameter, CommonCommands.TangentialKeyShaftMinDiameter(keyTypeModelData), CommonCommands.TangentialKeyShaftMaxDiameter(keyTypeModelData)), true);

            // Wrong cutter tool data
            messages.CheckInputData(Tool.CutterToolHeight, 0.0, double.MaxValue, string.Format(Resources.IDS_KeyJoint_Key_Input_WrongCutterToolHeight, 0.0, double.MaxValue), true);

            // Tool height and diameter are checked for every key type.
            messages.CheckInputData(Tool.CutterToolDiameter, 0.0, double.MaxValue, string.Format(Resources.IDS_KeyJoint_Key_Input_WrongCutterToolDiameter, 0.0, double.MaxValue), true);

            if (keyTypeModelData.ErrorMessagesContainer.Messages.Where(it => it.LockCalculation).Count() != 0) return false;
            return true;
        }

        internal bool CheckCustomParametersValidity(KeyTypeModelData keyTypeModelData)
        {
            // Standard keys take width and height from the tables, so the custom width and height
            // are checked only for custom keys.
            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                return true;
            }

            var messages = keyTypeModelData.ErrorMessagesContainer;

            messages.CheckInputData(Assembly.CustomWidth, 0.0, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongWoodruffCustomWidth, true);
            messages.CheckInputData(Assembly.CustomHeight, 0.0, double.MaxValue, Resources.IDS_KeyJoint_Key_Input_WrongCustomHeight, true);

            if (keyTypeModelData.ErrorMessagesContainer.Messages.Where(it => it.LockCalculation).Count() != 0) return false;
            return true;
        }

        public void StandardConstrains()
        {
            // Sets severity from the standard: DIN271 is not severe, GOST24070 and DIN268 are. Any
            // other standard leaves AreConditionsSevere unchanged.
            switch (Model.StandardForTangentialKey)
            {
                case StandardForTangentialKey.DIN271:
                    Assembly.AreConditionsSevere = false;
                    break;
                case StandardForTangentialKey.GOST24070:
                case StandardForTangentialKey.DIN268:
                    Assembly.AreConditionsSevere = true;
                    break;
            }
        }

        public void ShaftDiameterConstrain()
        {
            // Clamps the shaft diameter to [60, 1000] for GOST24069, ISO3117 and DIN271 and to
            // [100, 1000] for GOST24070 and DIN268. Other standards are not clamped.
            switch (Model.StandardForTangentialKey)
            {
                case StandardForTangentialKey.GOST24069:
                case StandardForTangentialKey.ISO3117:
                case StandardForTangentialKey.DIN271:
                    if (Assembly.ShaftDiameter < 60)
                        Assembly.ShaftDiameter.Set(60);
                    else if (Assembly.ShaftDiameter > 1000)
                        Assembly.ShaftDiameter.Set(1000);
                    break;
                case StandardForTangentialKey.GOST24070:
                case StandardForTangentialKey.DIN268:
                    if (Assembly.ShaftDiameter < 100)
                        Assembly.ShaftDiameter.Set(100);
                    else if (Assembly.ShaftDiameter > 1000)
                        Assembly.ShaftDiameter.Set(1000);
                    break;
            }
        }

        public void SetEdgeRemovalValues()
        {
            // Picks the row whose half-open width band [col 0, col 1) contains the key width, with
            // the last matching row winning. If no row matches, row 0 is used.
            var itemNumber = 0;
            for (var i = 0; i < ConstantsForTangentialKeys.FacetForNonTableData.GetLength(0); i++)
            {
                if (ConstantsForTangentialKeys.FacetForNonTableData[i, 0] <= CommonCommands.GetTangentialKeyWidth(Model.StandardForTangentialKey, Assembly.AreConditionsSevere, Assembly.ShaftDiameter) &&
                    ConstantsForTangentialKeys.FacetForNonTableData[i, 1] > CommonCommands.GetTangentialKeyWidth(Model.StandardForTangentialKey, Assembly.AreConditionsSevere, Assembly.ShaftDiameter))
                    itemNumber = i;
            }

            // Columns 2–3 give the key's edge-removal range. Columns 4–5 are shared by the shaft
            // and hub keyway ranges, so the two keyway ranges are always equal.
            Key.MinEdgeRemovalValue = ConstantsForTangentialKeys.FacetForNonTableData[itemNumber, 2];
            Key.MaxEdgeRemovalValue = ConstantsForTangentialKeys.FacetForNonTableData[itemNumber, 3];

            ShaftKeyway.MinShaftKeywayEdgeRemovalValue = ConstantsForTangentialKeys.FacetForNonTableData[itemNumber, 4];
            ShaftKeyway.MaxShaftKeywayEdgeRemovalValue = ConstantsForTangentialKeys.FacetForNonTableData[itemNumber, 5];

            HubKeyway.MinHubKeywayEdgeRemovalValue = ConstantsForTangentialKeys.FacetForNonTableData[itemNumber, 4];
            HubKeyway.MaxHubKeywayEdgeRemovalValue = ConstantsForTangentialKeys.FacetForNonTableData[itemNumber, 5];
        }

        private void SetValuesInToleranceWindow(KeyJointIntermediateRecalculationData data)
        {
            SetValuesInToleranceWindow(data.KeyTypeModelData);
        }

        /// <summary>
        /// Fills nominal values and deviations for the tolerance window: from the standard table
        /// for standard keys, or from the custom inputs with zero deviations otherwise. The key
        /// slope band is then derived for either kind of key.
        /// </summary>
        private void SetValuesInToleranceWindow(KeyTypeModelData data)
        {
            double uValue;
            if (data.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                // If the standard matches no case, the default TXTTableData is used for every
                // table-driven value below.
                var txtTableData = new TXTTableData();

                switch (data.GeneralModelData.StandardForTangentialKey)
                {
                    // GOST24069 and ISO3117 share the GOST24069 table, and every standard uses
                    // Series1.
                    case StandardForTangentialKey.GOST24069:
                    case StandardForTangentialKey.ISO3117:
                        txtTableData = KeyModelDataCalculation.GetTXTTableData(Assembly.ShaftDiameter, data,
                            StandardTables.Instance.Gost24069, WoodruffKeyTypeSeries.Series1);
                        break;
                    case StandardForTangentialKey.DIN268:
                        txtTableData = KeyModelDataCalculation.GetTXTTableData(Assembly.ShaftDiameter, data,
                            StandardTables.Instance.Din268, WoodruffKeyTypeSeries.Series1);
                        break;
                    case StandardForTangentialKey.DIN271:
                        txtTableData = KeyModelDataCalculation.GetTXTTableData(Assembly.ShaftDiameter, data,
                            StandardTables.Instance.Din271, WoodruffKeyTypeSeries.Series1);
                        break;
                    case StandardForTangentialKey.GOST24070:
                        txtTableData = KeyModelDataCalculation.GetTXTTableData(Assembly.ShaftDiameter, data,
                            StandardTables.Instance.Gost24070, WoodruffKeyTypeSeries.Series1);
                        break;
                }

                Tolerances.Parameters.KeyWidth.NominalValue.Set(txtTableData.KeyWidthTableData);
                Tolerances.Parameters.KeySlope.NominalValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue));
                // The custom width and height are overwritten with the standard values, so they
                // hold the table key width and computed assembly height while the key is standard.
                Assembly.CustomWidth = Tolerances.Parameters.KeyWidth.NominalValue;
                Assembly.CustomHeight.Set(data.KeyModelData.TangentialKeyAssemblyHeight);

                Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Set(txtTableData.ShaftKeywayHeightTableData_t2);
                Tolerances.Parameters.HubKeywayWidth.NominalValue.Set(txtTableData.HubKeywayHeightTableData_t1);

                Tolerances.Parameters.ShaftKeywayWidth.UpperValue.Set(txtTableData.ShaftKeywayHeightUpperToleranceTableData_t2);
                // For GOST24069 and ISO3117 only the hub keyway's lower deviation comes from the
                // table; its upper deviation keeps whatever it already held. The other standards
                // take both.
                if (data.GeneralModelData.StandardForTangentialKey == StandardForTangentialKey.GOST24069 ||
                    data.GeneralModelData.StandardForTangentialKey == StandardForTangentialKey.ISO3117)
                    Tolerances.Parameters.HubKeywayWidth.LowerValue.Set(txtTableData.HubKeywayHeightLowerToleranceTableData_t1);
                else
                {
                    Tolerances.Parameters.HubKeywayWidth.UpperValue.Set(txtTableData.HubKeywayHeightUpperToleranceTableData_t1);
                    Tolerances.Parameters.HubKeywayWidth.LowerValue.Set(txtTableData.HubKeywayHeightLowerToleranceTableData_t1);
                }

                // Key height and length get all four values equal to the nominal, so they carry no
                // tolerance band here.
                Tolerances.Parameters.KeyHeight.NominalValue.Set(data.KeyModelData.TangentialKeyAssemblyHeight);
                Tolerances.Parameters.KeyLength.NominalValue.Set(data.AssemblyModelData.KeyLength_kL);

                Tolerances.Parameters.KeyHeight.LowerLimitValue.Set(data.KeyModelData.TangentialKeyAssemblyHeight);
                Tolerances.Parameters.KeyLength.LowerLimitValue.Set(data.AssemblyModelData.KeyLength_kL);
                Tolerances.Parameters.KeyHeight.MeanValue.Set(data.KeyModelData.TangentialKeyAssemblyHeight);
                Tolerances.Parameters.KeyLength.MeanValue.Set(data.AssemblyModelData.KeyLength_kL);
                Tolerances.Parameters.KeyHeight.UpperLimitValue.Set(data.KeyModelData.TangentialKeyAssemblyHeight);
                Tolerances.Parameters.KeyLength.UpperLimitValue.Set(data.AssemblyModelData.KeyLength_kL);

                Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Set(txtTableData.ShaftKeywayWidthTableData_b2);
                Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue.Set(txtTableData.ShaftKeywayWidthTableData_b2);
                Tolerances.Parameters.ShaftKeywayHeight.MeanValue.Set(txtTableData.ShaftKeywayWidthTableData_b2);
                Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue.Set(txtTableData.ShaftKeywayWidthTableData_b2);

                Tolerances.Parameters.HubKeywayHeight.NominalValue.Set(txtTableData.HubKeywayWidthTableData_b1);
                Tolerances.Parameters.HubKeywayHeight.LowerLimitValue.Set(txtTableData.HubKeywayWidthTableData_b1);
                Tolerances.Parameters.HubKeywayHeight.MeanValue.Set(txtTableData.HubKeywayWidthTableData_b1);
                Tolerances.Parameters.HubKeywayHeight.UpperLimitValue.Set(txtTableData.HubKeywayWidthTableData_b1);
            }
            else
            {
                Tolerances.Parameters.KeyWidth.NominalValue.Set(Assembly.CustomWidth);
                Tolerances.Parameters.KeySlope.NominalValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue));
                Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Set(ShaftKeyway.CustomShaftKeywayThickness);
                Tolerances.Parameters.HubKeywayWidth.NominalValue.Set(Assembly.CustomWidth);

                // Zero deviations make SetLimits produce lower, upper and mean limits equal to the
                // nominal for the custom key.
                Tolerances.Parameters.KeyWidth.LowerValue.Set(0);
                Tolerances.Parameters.ShaftKeywayWidth.LowerValue.Set(0);
                Tolerances.Parameters.HubKeywayWidth.LowerValue.Set(0);
                Tolerances.Parameters.KeyWidth.UpperValue.Set(0);
                Tolerances.Parameters.ShaftKeywayWidth.UpperValue.Set(0);
                Tolerances.Parameters.HubKeywayWidth.UpperValue.Set(0);
            }

            // The angle deviation is looked up for the key length measured along the slope, length
            // / cos(angle). The slope limits are nominal ± half of it, so the mean comes back to
            // the nominal angle.
            uValue = CommonCommands.GetAngleDeviation(data.AssemblyModelData.KeyLength_kL /
                                                      Math.Cos(Tolerances.Parameters.KeySlope.NominalValue.Value
                                                          .DegreeToRadians()));
            Tolerances.Parameters.KeySlope.LowerLimitValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue) - uValue / 2);
            Tolerances.Parameters.KeySlope.UpperLimitValue.Set(CommonCommands.GetAngleFromSlope(Key.KeySlopeValue) + uValue / 2);
            Tolerances.Parameters.KeySlope.MeanValue.Set((Tolerances.Parameters.KeySlope.LowerLimitValue.Value +
                                                          Tolerances.Parameters.KeySlope.UpperLimitValue.Value) / 2);
        }

        /// <summary>
        /// Deviations are signed offsets added to the nominal. Example: nominal 20, lower −0.05 and
        /// upper 0 give limits 19.95 and 20, mean 19.975. It must run after the deviations are set.
        /// </summary>
        private void SetLimits()
        {
            Tolerances.Parameters.KeyWidth.LowerLimitValue.Value = Tolerances.Parameters.KeyWidth.NominalValue.Value + Tolerances.Parameters.KeyWidth.LowerValue.Value;
            Tolerances.Parameters.KeyWidth.UpperLimitValue.Value = Tolerances.Parameters.KeyWidth.NominalValue.Value + Tolerances.Parameters.KeyWidth.UpperValue.Value;
            Tolerances.Parameters.KeyWidth.MeanValue.Value = (Tolerances.Parameters.KeyWidth.LowerLimitValue.Value + Tolerances.Parameters.KeyWidth.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value = Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value + Tolerances.Parameters.ShaftKeywayWidth.LowerValue.Value;
            Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value = Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value + Tolerances.Parameters.ShaftKeywayWidth.UpperValue.Value;
            Tolerances.Parameters.ShaftKeywayWidth.MeanValue.Value = (Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value + Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value) / 2;

            Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value = Tolerances.Parameters.HubKeywayWidth.NominalValue.Value + Tolerances.Parameters.HubKeywayWidth.LowerValue.Value;
            Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value = Tolerances.Parameters.HubKeywayWidth.NominalValue.Value + Tolerances.Parameters.HubKeywayWidth.UpperValue.Value;
            Tolerances.Parameters.HubKeywayWidth.MeanValue.Value = (Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value + Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value) / 2;
        }

        /// <summary>
        /// Returns the key length for the chosen tolerance basis. Any unlisted mode throws
        /// ArgumentOutOfRangeException.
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
        /// When the keyway follows the key, the prototype length computed during keyway placement
        /// is returned; otherwise the user-set keyway length is.
        /// </summary>
        internal double GetTangentialShaftKeywayFakePrototypeLength()
        {
            if (ShaftKeyway.IsKeywaySameAsKeyDimentions)
                return ShaftKeyway.ShaftKeywayPrototypeLength;
            else
                return ShaftKeyway.ShaftKeywayLength;
        }

        /// <summary>
        /// Returns the stored gravity X coordinate of the key as is.
        /// </summary>
        public double CalculateForceApplicationOffsetForShaft()
        {
            return Key.KeyXGravityCoordinateForShaft;
        }

        /// <summary>
        /// The hub force point sits at the key's offset from the base plus half the hub length.
        /// Example: offset 10 and hub 120 give 70.
        /// </summary>
        public double CalculateForceApplicationOffsetForHub()
        {
            return Assembly.KeyOffsetAgainstBase + HubKeyway.HubLength / 2;
        }
    }
}
