/*
 * Derives the working parameters of a cylindrical key joint from user input, the bound shaft and
 * hub, and the standard tables, and stores the results back into the grouped input objects and the
 * shared model data. RecalculateStandardItems and UpdateStandardItems both follow the same order:
 * validate, map the form type, set the selection flags, rebuild the gauge and length lists for
 * standard keys, compute the keyway lengths, then fill the tolerance window and its limits. Each
 * step reads values written by the one before it, so reordering them feeds stale lengths or
 * diameters into later steps. Validation failures and empty gauge or length lists end a pass
 * early, and the later results keep their previous values. Helper methods read the standard table
 * chosen by Model.Standard, whose column 0 holds the key diameter and whose columns 2 and 3 bound
 * the allowed key lengths of a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Key
{
	#region Cylindrical key input stuff

	/// <summary>
	/// Input data of cylindrical key joint.
	/// </summary>
	public class KeyJointCylindricalKeyInput
	{
		/// <summary>
		/// Model input of key joint.
		/// </summary>
		public CylindricalKeyJointModelInput Model { get; set; } = new CylindricalKeyJointModelInput();

		/// <summary>
		/// Assembly input of key joint.
		/// </summary>
		public CylindricalKeyJointAssemblyInput Assembly { get; set; } = new CylindricalKeyJointAssemblyInput();

		/// <summary>
		/// Key input of key joint.
		/// </summary>
		public CylindricalKeyJointKeyInput Key { get; set; } = new CylindricalKeyJointKeyInput();

		/// <summary>
		/// Shaft keyway input of key joint.
		/// </summary>
		public CylindricalKeyJointShaftInput ShaftKeyway { get; set; } = new CylindricalKeyJointShaftInput();

		/// <summary>
		/// Hub keyway input of key joint.
		/// </summary>
		public CylindricalKeyJointHubInput HubKeyway { get; set; } = new CylindricalKeyJointHubInput();

		/// <summary>
		/// Tool input of key joint.
		/// </summary>
		public CylindricalKeyJointToolInput Tool { get; set; } = new CylindricalKeyJointToolInput();

		/// <summary>
		/// Tolerances input of key joint.
		/// </summary>
		public KeyJointCylindricalKeyTolerancesInput Tolerances { get; set; } = new KeyJointCylindricalKeyTolerancesInput();

		/// <summary>
		/// Copies all data from another instance.
		/// </summary>
		/// <param name="other">An instance to copy data from.</param>
		internal void Assign( KeyJointCylindricalKeyInput other )
		{
            // Each group copies its own data through its Assign method, and the group objects held
            // by this instance are kept rather than replaced. Other code that holds a reference to
            // one of these groups therefore sees the copied values.
            Model.Assign(other.Model);
            Assembly.Assign(other.Assembly);
            Key.Assign(other.Key);
            ShaftKeyway.Assign(other.ShaftKeyway);
            HubKeyway.Assign(other.HubKeyway);
            Tool.Assign(other.Tool);
            Tolerances.Assign(other.Tolerances);
        }

		/// <summary>
		/// Calculates standard items based on model and input data.
		/// </summary>
		/// <param name="data">The calculation data.</param>
		internal void RecalculateStandardItems(KeyJointIntermediateRecalculationData data)
		{
            // The recalculation data carries the options, the shaft and hub bindings, and the
            // model data that later steps both read and write.
            var options = data.Options;
            var pluginBindings = data.Binding;
            var isStandard = Model.KeyCreationType == KeyCreationType.Standard;
            // Start conditions are first assumed to be met and are cleared below when the shaft or
            // hub keyway has no source. Because the validity checks return before that point, a
            // failed check leaves the flag true and the selection flags unchanged.
            data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;
            if (!CheckInputValidity(data.KeyTypeModelData))
                return;
            // For a standard key this check always passes. A custom key stops here when its
            // diameter or length fails its range check.
            if (!CheckCustomParametersValidity(data.KeyTypeModelData))
                return;
            // The form type is mapped before anything else reads Key.KeyFormType.
            ConvertFormType();
            // All four selection flags are cleared and then set again from the current bindings
            // and creation modes. Without this, a shaft or hub that has been unbound would still
            // count as selected.
            ShaftKeyway.IsNativeShaftSelected = false;
            HubKeyway.IsNativeHubSelected = false;
            ShaftKeyway.IsPluginShaftSelected = false;
            HubKeyway.IsPluginHubSelected = false;
            Model.AreEntitiesChosen = true;
            // A native shaft counts as selected only when a shaft is bound, the shaft keyway uses
            // the native command, and the bound cylinder diameter is not zero. A zero diameter is
            // treated as no usable cylinder.
            if ((pluginBindings.ShaftLocal != null) && (data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand) && !Utils.DoublesAreEqual(pluginBindings.ShaftLocal.CylinderDiameter, 0.0))
                ShaftKeyway.IsNativeShaftSelected = true;
            if ((pluginBindings.HubLocal != null) && (data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand) && !Utils.DoublesAreEqual(pluginBindings.HubLocal.CylinderDiameter, 0.0))
                HubKeyway.IsNativeHubSelected = true;
            // A shaft keyway placed on a plugin detail or made by a subcommand counts as
            // plugin-selected whether or not any binding exists.
            if ((data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail) || (data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand))
                ShaftKeyway.IsPluginShaftSelected = true;
            if ((data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail) || (data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand))
                HubKeyway.IsPluginHubSelected = true;
            // Start conditions fail when the shaft keyway has neither a native nor a plugin
            // source, unless only the key is being created. The same test is applied to the hub on
            // the next check.
            if (!ShaftKeyway.IsNativeShaftSelected && !ShaftKeyway.IsPluginShaftSelected && !Model.CreateOnlyKey)
                data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
            if (!HubKeyway.IsNativeHubSelected && !HubKeyway.IsPluginHubSelected && !Model.CreateOnlyKey)
                data.KeyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
            // The shaft diameter input follows the bound shaft cylinder. It is rewritten only when
            // the two differ under Utils.DoublesAreEqual, and the value is passed through
            // ApproxTo(5) first.
            if ((pluginBindings.ShaftLocal != null) && (data.KeyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.UsingNativeCommand) && !Utils.DoublesAreEqual(pluginBindings.ShaftLocal.CylinderDiameter, 0.0) && !Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, pluginBindings.ShaftLocal.CylinderDiameter))
                Assembly.ShaftDiameter.Value = pluginBindings.ShaftLocal.CylinderDiameter.ApproxTo(5);
            // When the hub cylinder differs from both the shaft diameter and the shaft cylinder,
            // the outcome depends on the bore. Without a bore the shaft diameter is set from
            // ShaftLocal. With a bore the hub cylinder is taken as the hub outer diameter.
            // This applies only when ShaftLocal is bound as well.
            if ((pluginBindings.HubLocal != null) && (pluginBindings.ShaftLocal != null) && (data.KeyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand) && !Utils.DoublesAreEqual(pluginBindings.HubLocal.CylinderDiameter, 0.0) && !Utils.DoublesAreEqual(Assembly.ShaftDiameter.Value, pluginBindings.HubLocal.CylinderDiameter) && pluginBindings.HubLocal.CylinderDiameter != pluginBindings.ShaftLocal.CylinderDiameter)
                if (!data.KeyTypeModelData.AssemblyModelData.IsBoreCreated)
                    Assembly.ShaftDiameter.Value = pluginBindings.ShaftLocal.CylinderDiameter.ApproxTo(5);
                else
                    HubKeyway.HubOuterDiameter = pluginBindings.HubLocal.CylinderDiameter.ApproxTo(5);
            // For a standard key, gauges depend on the shaft diameter and lengths depend on the
            // gauge, so the two lists must be rebuilt in that order. An empty list of either kind
            // ends the whole pass, which leaves the keyway lengths and tolerance values from the
            // previous pass in place.
            if (isStandard)
            {
                Assembly.AvailableGauges = CollectGauges();
                if (Assembly.AvailableGauges.Count < 1)
                    return;
                // A gauge index that no longer fits the rebuilt list falls back to the first
                // gauge.
                if (!Assembly.GaugeNumber.InRange(0, Assembly.AvailableGauges.Count))
                    Assembly.GaugeNumber = 0;
                // Normally the ordinal (table row) of the selected gauge is stored. When the
                // create-only-key option has just changed and neither keyway is to be created, the
                // stored ordinal is used as the index into the rebuilt list instead.
                if (!options.CreateOnlyKeyChanged)
                    Assembly.OrdinalNumber = Assembly.AvailableGauges[Assembly.GaugeNumber].OrdinalNumber;
                else
                {
                    if (!data.KeyTypeModelData.GeneralModelData.IsShaftKeywayToBeCreated && !data.KeyTypeModelData.GeneralModelData.IsHubKeywayToBeCreated)
                        Assembly.GaugeNumber = Assembly.OrdinalNumber;
                }
                
                // Lengths are filtered from the table row of the selected gauge, so they need the
                // GaugeNumber validated above.
                Assembly.AvailableLengths = CollectLengths();
                if (Assembly.AvailableLengths.Count < 1)
                    return;
                // The length list is marked as current only after it has been rebuilt and found
                // non-empty.
                Assembly.IsLengthsActual = true;
                if (!Assembly.LengthIndex.InRange(0, Assembly.AvailableLengths.Count))
                    Assembly.LengthIndex = 0;
                // This runs after LengthIndex is validated because it reads the selected length.
                BoreLengthConstrain();
            }
            // Outside a subcommand, and when the hub keyway is not on a plugin entity, the hub
            // length is taken from the bound hub, when one is bound.
            if (!data.KeyTypeModelData.GeneralModelData.IsSubcommand && !data.KeyTypeModelData.HubKeywayModelData.IsHubKeywayCreatedOnPluginEntity && (pluginBindings.HubLocal != null))
                HubKeyway.HubLength = pluginBindings.HubLocal.EndToEndDistance;

            // Keyway lengths must be computed before the tolerance window is filled, because that
            // window copies them. SetLimits runs last so that it adds the deviations left by
            // Tolerances.RecalculateStandardItems to the final nominal values.
            SetShaftCylindricalKeywayParameters(data.KeyTypeModelData);
            SetValuesInToleranceWindow(data);
            Tolerances.RecalculateStandardItems(data);
            SetLimits();
            var errorCount = data.KeyTypeModelData.ErrorMessagesContainer.Messages.Count;
        }

		/// <summary>
		/// Updates standard parameters based on updated composition of key joint.
		/// </summary>
		/// <param name="keyTypeModelData">Model data.</param>
        private void SetShaftCylindricalKeywayParameters(KeyTypeModelData keyTypeModelData)
		{
            // When the keyway length is entered manually, the lengths in the model data and the
            // tool lengths are kept as they are.
            if (keyTypeModelData.InfoModelData.IsCylindricalKeywayLengthManualInput)
                return;
            var shaftAndHubsCoDirected = keyTypeModelData.InfoModelData.AreShaftAndHubCoDirected;
            var offset = keyTypeModelData.InfoModelData.ShaftHubStartOffset;
            var step = keyTypeModelData.InfoModelData.ShaftStepLength;
            var hubLength = keyTypeModelData.InfoModelData.HubLength;
            // The tool keyway length serves as the base width, and one keyway gets this full
            // width. The other keyway is shortened by the offset, or by the hub length minus the
            // offset when shaft and hub point in opposite directions.
            double hubWidth = (double) Tool.ToolKeywayLength;
            if (shaftAndHubsCoDirected)
            {
                if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions ==
                    Machinery.BindingOptions.ToCenter)
                {
                    // Co-directed and bound to center with hubWidth 40: offset 5 gives shaft 40
                    // and hub 35, while offset -5 gives shaft 35 and hub 40. Binding to the other
                    // option swaps which keyway is shortened.
                    if (offset > 0)
                    {
                        keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = hubWidth;
                        keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL = hubWidth - offset;
                    }
                    else
                    {
                        keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = hubWidth + offset;
                        keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL = hubWidth;
                    }
                }
                else
                {
                    if (offset < 0)
                    {
                        keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = hubWidth;
                        keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL = hubWidth + offset;
                    }
                    else
                    {
                        keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = hubWidth - offset;
                        keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL = hubWidth;
                    }
                }
            }
            else
            {
                // Opposite directions use d = hubLength - offset. Bound to center with hubWidth
                // 40, hubLength 30 and offset 10, d is 20, so the shaft gets 40 - 20 = 20 and the
                // hub gets 40. When d is not positive, the hub gets 40 + d instead.
                if (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions ==
                    Machinery.BindingOptions.ToCenter)
                {
                    if ((hubLength - offset) > 0)
                    {
                        keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = hubWidth - (hubLength - offset);
                        keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL = hubWidth;
                    }
                    else
                    {
                        keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = hubWidth;
                        keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL = hubWidth + (hubLength - offset);
                    }
                }
                else
                {
                    // For the other binding, the shaft keeps the full width while d is positive,
                    // and the hub is shortened by d.
                    if ((hubLength - offset) > 0)
                    {
                        keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = hubWidth;
                        keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL = hubWidth - (hubLength - offset);
                    }
                    else
                    {
                        keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL = hubWidth + (hubLength - offset);
                        keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL = hubWidth;
                    }
                }
            }

            // The computed lengths are mirrored into the shaft and hub tool inputs, which
            // GetCylindricalShaftKeywayFakePrototypeLength reads later.
            ShaftKeyway.ShaftToolLength = keyTypeModelData.ShaftKeywayModelData.ShaftKeywayLength_shKL;
            HubKeyway.HubToolLength = keyTypeModelData.HubKeywayModelData.HubKeywayLength_hKL;

            var errContainer = keyTypeModelData.ErrorMessagesContainer;
            // A length of zero or less means the offset is at least as large as the width. For
            // example, a co-directed joint bound to center with hubWidth 40 and offset 45 gives a
            // hub length of -5. This adds a message but does not stop the pass.
            if (ShaftKeyway.ShaftToolLength <= 0 ||
                HubKeyway.HubToolLength <= 0)
            {
                errContainer.AddMessage(
                    Resources.IDS_KeyJoint_Key_Input_CannotCalculateCylindricalKeywayLength, true, true);      
            }
        }

		/// <summary>
		/// Updates standard items based on standard key joint calculation adjustment data.
		/// </summary>
		/// <param name="keyTypeModelData">Model data.</param>
		/// <param name="isUndo">Undo flag.</param>
		internal void UpdateStandardItems( KeyTypeModelData keyTypeModelData, bool isUndo = false )
		{
            // Unlike RecalculateStandardItems, this method reads no bindings and takes the model
            // data directly. It also leaves the native selection flags as they were set by the
            // last full recalculation.
            var isStandard = Model.KeyCreationType == KeyCreationType.Standard;
            keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = true;
            if (!CheckInputValidity(keyTypeModelData))
                return;
            if (!CheckCustomParametersValidity(keyTypeModelData))
                return;
            ConvertFormType();
            // A standard shaft diameter is clamped to the range of the chosen standard before
            // gauges are searched, so the search works on a diameter the table covers.
            if (isStandard)
                ShaftDiameterConstrain();
            // Only the plugin flags are recomputed here, from the creation modes. The native flags
            // keep their earlier values, and the start-condition checks below combine both.
            ShaftKeyway.IsPluginShaftSelected = false;
            HubKeyway.IsPluginHubSelected = false;
            if ((keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.OnPluginDetail) || (keyTypeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode == KeywayCreationMode.Subcommand))
                ShaftKeyway.IsPluginShaftSelected = true;
            if ((keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail) || (keyTypeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.Subcommand))
                HubKeyway.IsPluginHubSelected = true;
            if (!ShaftKeyway.IsNativeShaftSelected && !ShaftKeyway.IsPluginShaftSelected && !Model.CreateOnlyKey)
                keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;
            if (!HubKeyway.IsNativeHubSelected && !HubKeyway.IsPluginHubSelected && !Model.CreateOnlyKey)
                keyTypeModelData.GeneralModelData.AreStartConditionsAccomplished = false;

            if (isStandard)
            {
                // The ordinal of the currently selected gauge is remembered before the list is
                // rebuilt. It stays -1 when GaugeNumber does not point into the old list.
                int prevOrdinalNum = -1;
                if (Assembly.AvailableGauges.Count > Assembly.GaugeNumber)
                    prevOrdinalNum = Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber;
                Assembly.AvailableGauges = CollectGauges();
                // When only the key is created, the remembered ordinal is reused as the index into
                // the rebuilt list, and the range check below resets it to 0 if it does not fit.
                // Unlike RecalculateStandardItems, an empty gauge list does not stop the pass at
                // this point.
                if (Model.CreateOnlyKey && prevOrdinalNum >= 0)
                    Assembly.GaugeNumber = prevOrdinalNum;
                if (!Assembly.GaugeNumber.InRange(0, Assembly.AvailableGauges.Count))
                    Assembly.GaugeNumber = 0;

                // As in RecalculateStandardItems, an empty length list stops here.
                Assembly.AvailableLengths = CollectLengths();
                if (Assembly.AvailableLengths.Count < 1)
                    return;
                Assembly.IsLengthsActual = true;
                if (!Assembly.LengthIndex.InRange(0, Assembly.AvailableLengths.Count))
                    Assembly.LengthIndex = 0;
                BoreLengthConstrain();
            }

            // The remaining steps run in the same order and for the same reasons as the end of
            // RecalculateStandardItems, with the tolerance group updated through its own
            // UpdateStandardItems.
            SetShaftCylindricalKeywayParameters(keyTypeModelData);
            SetValuesInToleranceWindow(keyTypeModelData);
            Tolerances.UpdateStandardItems(keyTypeModelData);
            SetLimits();
        }

		/// <summary>
		/// Removes bindings from outside if it was changed.
		/// </summary>
		/// <param name="connectedShaftPluginEntityId">Connected shaft plugin entity ID.</param>
		/// <param name="connectedHubPluginEntityId">Connected hub plugin entity ID.</param>
		internal void DeleteBindingsFromOutside( ulong connectedShaftPluginEntityId, ulong connectedHubPluginEntityId )
		{
            // An ID of 0 means no plugin entity is connected on that side. With both sides
            // disconnected, the key is freed and only the key is created. With only the shaft
            // disconnected, only the hub keyway is created. With only the hub disconnected, only
            // the shaft keyway is created. With both sides connected, nothing changes.
            if (connectedShaftPluginEntityId == 0)
            {
                ShaftKeyway.IsPluginShaftSelected = false;
                if (connectedHubPluginEntityId == 0)
                {
                    Model.IsKeyFreed = true;
                    Model.CreateOnlyKey = true;
                    ShaftKeyway.IsPluginShaftSelected = false;
                    HubKeyway.IsPluginHubSelected = false;
                }
                else
                    Model.KeywaysToCreate = KeywaysToCreate.HubKeyway;
                return;
            }
            if (connectedHubPluginEntityId == 0)
            {
                HubKeyway.IsPluginHubSelected = false;
                Model.KeywaysToCreate = KeywaysToCreate.ShaftKeyway;
            }
        }

		/// <summary>
		/// Checks model input data for validity.
		/// </summary>
		/// <param name="keyTypeModelData">Model data.</param>
        internal bool CheckInputValidity( KeyTypeModelData keyTypeModelData )
		{
            // Each check adds its message to the shared container when its value is outside the
            // given range.
            var errContainer = keyTypeModelData.ErrorMessagesContainer;
            // The shaft diameter is checked only for standard keys, against the limits returned by
            // CommonCommands for this model data. The same limits are formatted into the message.
            if ((keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard))
                errContainer.CheckInputData(Assembly.ShaftDiameter,
                    CommonCommands.CylindricalKeyShaftMinDiameter(keyTypeModelData),
                    CommonCommands.CylindricalKeyShaftMaxDiameter(keyTypeModelData),
                    string.Format(Resources.IDS_KeyJoint_Key_Input_WrongShaftDiameter,
                        CommonCommands.CylindricalKeyShaftMinDiameter(keyTypeModelData),
                        CommonCommands.CylindricalKeyShaftMaxDiameter(keyTypeModelData)), true);
            errContainer.CheckInputData(Assembly.KeyOffsetAgainstBase,
                0, double.MaxValue,
                Resources.IDS_KeyJoint_Key_Input_WrongXOffset, true);
            // The number of keys must lie in the range 1 to 8.
            errContainer.CheckInputData(Assembly.NumberOfKeys,
                1, 8,
                string.Format(Resources.IDS_KeyJoint_Key_Input_WrongNumberOfKeys, 1, 8));
            errContainer.CheckInputData(Tool.ToolKeywayLength,
                0, double.MaxValue,
                string.Format(Resources.IDS_KeyJoint_Key_Input_WrongCutterToolHeight, 0, double.MaxValue), true);
            // The result depends on every message in the container that locks calculation,
            // including any added before this call, not only on the checks above.
            if (errContainer.Messages.Where(it => it.LockCalculation == true).Count() != 0)
                return false;
            return true;
        }

		/// <summary>
		/// Checks the model input for correct user specified options of key.
		/// </summary>
		/// <param name="keyTypeModelData">Model data.</param>
		internal bool CheckCustomParametersValidity( KeyTypeModelData keyTypeModelData )
		{
            // Standard keys take their diameter and length from the table, so the custom values
            // are not checked for them.
            if ((keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard))
                return true;
            var errContainer = keyTypeModelData.ErrorMessagesContainer;
            // The custom diameter and length are each checked against the range 0 to
            // double.MaxValue. As in CheckInputValidity, any message that locks calculation makes
            // this return false.
            errContainer.CheckInputData(Assembly.CustomDiameter,
                0, double.MaxValue,
                Resources.IDS_KeyJoint_Key_Input_WrongWoodruffCustomDiameter, true);
            errContainer.CheckInputData(Assembly.CustomLength,
                0, double.MaxValue,
                Resources.IDS_KeyJoint_Key_Input_WrongCylindricalCustomLength, true);
            if (errContainer.Messages.Where(it => it.LockCalculation == true).Count() != 0)
                return false;
            return true;
        }

		/// <summary>
		/// Constraint shaft diameter by permitted range of values for chosen standard.
		/// </summary>
        public void ShaftDiameterConstrain()
        {
            // The diameter is clamped to the minimum and maximum of the chosen standard. A
            // standard with no case here leaves it unchanged.
            switch (Model.Standard)
            {
                case StandardForCylindricalKey.GOST3128:
                    if ((double)Assembly.ShaftDiameter < ConstantsForCylindricalKeys.MinShaftDiameterForGOST3128)
                        Assembly.ShaftDiameter.Set(ConstantsForCylindricalKeys.MinShaftDiameterForGOST3128);
                    else if ((double)Assembly.ShaftDiameter > ConstantsForCylindricalKeys.MaxShaftDiameterForGOST3128)
                        Assembly.ShaftDiameter.Set(ConstantsForCylindricalKeys.MaxShaftDiameterForGOST3128);
                    break;

                case StandardForCylindricalKey.GOST12207:
                    if ((double)Assembly.ShaftDiameter < ConstantsForCylindricalKeys.MinShaftDiameterForGOST12207)
                        Assembly.ShaftDiameter.Set(ConstantsForCylindricalKeys.MinShaftDiameterForGOST12207);
                    else if ((double)Assembly.ShaftDiameter > ConstantsForCylindricalKeys.MaxShaftDiameterForGOST12207)
                        Assembly.ShaftDiameter.Set(ConstantsForCylindricalKeys.MaxShaftDiameterForGOST12207);
                    break;
            }
        }

		/// <summary>
		/// Constraint bore length by current minimal available cylindrical key stock length.
		/// </summary> 
        public void BoreLengthConstrain()
        {
            // The tool keyway length is raised to at least the selected key length plus the key
            // offset. For example, length 20, offset 1 and tool length 18 give a new tool length
            // of 21. A longer tool length is kept. LengthIndex must point into AvailableLengths.
            if ((double)Tool.ToolKeywayLength < Assembly.AvailableLengths.ElementAt(Assembly.LengthIndex) + (double)Assembly.KeyOffsetAgainstBase)
                Tool.ToolKeywayLength.Set(Assembly.AvailableLengths.ElementAt(Assembly.LengthIndex) + (double)Assembly.KeyOffsetAgainstBase);
        }

		/// <summary>
		/// Gets input standard table.
		/// </summary>
		/// <param name="table">Table of items of key cylindrical standard lengths/diameters.</param>
		private bool GetStandardTable( out double[,] table )
		{
			
			// The out parameter is given an empty table first, so callers get a non-null array
			// even when the standard is not recognized and false is returned.
			table = new double[0, 0];

            switch (Model.Standard)
            {
                case StandardForCylindricalKey.GOST3128:
                    table = StandardTables.Instance.Gost3128;
                    return true;
                case StandardForCylindricalKey.GOST12207:
                    table = StandardTables.Instance.Gost12207;
                    return true;
                default:
                    return false;
            }
        }

		/// <summary>
		/// Gets available gauges that depends on shaft diameter.
		/// </summary> 
		/// <returns>List of gauges in ascending order.</returns>
		internal List<AvailableGauge> CollectGauges()
		{
            // With a shaft, gauges are searched by the exact shaft diameter. When only the key is
            // created, all gauges of the standard are returned. An unrecognized standard gives an
            // empty list.
            TypeOfKeyGaugeSearch searchType = TypeOfKeyGaugeSearch.UseExactShaftDiameter;
            if (Model.CreateOnlyKey)
                searchType = TypeOfKeyGaugeSearch.FindAll;
            List<AvailableGauge> gauges = new List<AvailableGauge>();
            if (GetStandardTable(out double[,] Table))
								gauges = CommonCommands.GetTXTTableDataArray( KeyType.Cylindrical, (double)Assembly.ShaftDiameter, Table, WoodruffKeyTypeSeries.Series1, searchType );
			return gauges;
		}

		/// <summary>
		/// Gets available lengths that depends on currently selected gauge row.
		/// </summary>
		/// <returns>List of lengths in ascending order.</returns>
		internal List<double> CollectLengths()
		{
            // The minimum length is 0 when key length calculation is ignored, and otherwise the
            // minimum allowable key length stored on Key.
            double minLength = 0;
            if (Assembly.IgnoreKeyLengthCalculation)
                minLength = 0;
            else
                minLength = Key.MinAllowableKeyLength;
            List<double> lengths = new List<double>();
            if (GetStandardTable(out double[,] Table))
            {
                // Each standard has its own series of lengths. A length from the series is kept
                // when it lies between columns 2 and 3 of the selected gauge row and is not below
                // the minimum. For example, with bounds 10 and 30, a minimum of 12 and a series
                // containing 8, 12, 16 and 40, the result is 12 and 16. The series order is kept,
                // and GaugeNumber must point into AvailableGauges.
                if (Model.Standard == StandardForCylindricalKey.GOST12207)
                {
                    foreach (double length in KeysCommonConstants.standardPinLengths)
						if (Table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 2] <= length && Table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 3] >= length && length >= minLength )
							lengths.Add(length);
                }
                else
                {
                    foreach (double length in KeysCommonConstants.standardPinLengthsForGOST3128)
					    if (Table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 2] <= length && Table[Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber, 3] >= length && length >= minLength)
						    lengths.Add(length);
                }
			}
			return lengths;
		}

		/// <summary>
		/// Sometimes index of current key may have changed - this methods searches for appropriate index.
		/// </summary>
		/// <param name="keyLength">Current key length.</param>
		/// <returns>New ordinal number of current key length.</returns>
		public int FindCurrentKeyLengthNewIndex( double keyLength )
		{
			// Lengths are matched with exact equality. Index 0 is returned when no entry matches
			// and also when the list is empty, so callers cannot tell a miss from a match on the
			// first entry.
			for (int i = 0; i < Assembly.AvailableLengths.Count; i++)
				if (Assembly.AvailableLengths[i] == keyLength)
					return i;
			return 0;
		}

		/// <summary>
		/// Converts form type of cylindrical key.
		/// </summary>
		public void ConvertFormType()
		{
			// Each GOST3128 version maps to Type1, Type2 or Type3, and each GOST12207 version maps
			// to Type4, Type5 or Type6. A version without a case leaves KeyFormType unchanged. A
			// custom key always gets Type2.
			if ( Model.KeyCreationType == KeyCreationType.Standard )
			{
				switch ( Model.Standard )
				{
                    case StandardForCylindricalKey.GOST3128:
                        switch (Key.GOST3128Vesion)
                        {
                            case KeyFormTypeForGOST3128.Version_1:
                                Key.KeyFormType = KeyFormType.Type1;
								break;
                            case KeyFormTypeForGOST3128.Version_2:
                                Key.KeyFormType = KeyFormType.Type2;
								break;
                            case KeyFormTypeForGOST3128.Version_3:
                                Key.KeyFormType = KeyFormType.Type3;
								break;
                        }
						break;
                    case StandardForCylindricalKey.GOST12207:
                        switch (Key.GOST12207Vesion)
                        {
                            case KeyFormTypeForGOST12207.Version_1:
                                Key.KeyFormType = KeyFormType.Type4;
								break;
                            case KeyFormTypeForGOST12207.Version_2:
                                Key.KeyFormType = KeyFormType.Type5;
								break;
                            case KeyFormTypeForGOST12207.Version_2variant:
                                Key.KeyFormType = KeyFormType.Type6;
								break;
                        }
						break;
				}					
			}
			else
				Key.KeyFormType = KeyFormType.Type2;
		}

		/// <summary>
		/// Gets the diameter of the key.
		/// </summary>
		/// <param name="index">Gauge ordinal number of current position of key parameters table.</param>
		public double GetCurrentCylindricalKeyDiameter( int index )
		{
            // The index is a table row (a gauge ordinal), not a position in AvailableGauges.
            // Without a known standard the result is 0.0.
            if (GetStandardTable(out double[,] Table))
				return Table[index, 0];
			return 0.0;
		}

		/// <summary>
		/// Gets cylindrical shaft keyway prototype length auxiliary value.
		/// </summary>
		/// <returns>A auxiliary value.</returns>
		internal double GetCylindricalShaftKeywayFakePrototypeLength()
		{
			// The result is the shaft tool length less 0.2 and less twice the key offset. For
			// example, tool length 40 and offset 2 give 40 - 0.2 - 4 = 35.8. It depends on
			// ShaftToolLength, which is set in SetShaftCylindricalKeywayParameters.
			return ShaftKeyway.ShaftToolLength - 0.2 - 2 * (double)Assembly.KeyOffsetAgainstBase;
		}

		/// <summary>
		/// Sets values to show on the tolerances window.
		/// </summary>
		/// <param name="data">Intermediate recalculation data.</param>
		private void SetValuesInToleranceWindow( KeyJointIntermediateRecalculationData data )
		{
			// Both recalculation paths share one overload that needs only the model data.
			SetValuesInToleranceWindow( data.KeyTypeModelData );
		}

		/// <summary>
		/// Sets values to show on the tolerances window.
		/// </summary>
		/// <param name="modelData">Model data.</param>
        private void SetValuesInToleranceWindow(KeyTypeModelData modelData)
        {
            // A standard key takes its nominal diameter from column 0 of the selected gauge row
            // and its length from Assembly.CurrentLength. The custom inputs are then overwritten
            // with these nominal values, so they match the standard key.
            if (Model.KeyCreationType == KeyCreationType.Standard)
            {
                Tolerances.Parameters.KeyDiameter.NominalValue.Set(GetCurrentCylindricalKeyDiameter(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
                Tolerances.Parameters.KeyLength.NominalValue.Set(Assembly.CurrentLength);
                Assembly.CustomLength = Tolerances.Parameters.KeyLength.NominalValue;
                Assembly.CustomDiameter = Tolerances.Parameters.KeyDiameter.NominalValue;
                Tolerances.Parameters.ShaftHubKeywayDiameter.NominalValue.Set(GetCurrentCylindricalKeyDiameter(Assembly.AvailableGauges.ElementAt(Assembly.GaugeNumber).OrdinalNumber));
            }
            else
            {
                // A custom key uses its own diameter and length, and all upper and lower
                // deviations are set to zero. SetLimits then gives limits equal to the nominal
                // values.
                Tolerances.Parameters.KeyDiameter.NominalValue.Set((double)Assembly.CustomDiameter);
                Tolerances.Parameters.KeyLength.NominalValue.Set((double)Assembly.CustomLength);
                Tolerances.Parameters.ShaftHubKeywayDiameter.NominalValue.Set((double)Assembly.CustomDiameter);
                Tolerances.Parameters.KeyDiameter.LowerValue.Set(0);
                Tolerances.Parameters.KeyLength.LowerValue.Set(0);
                Tolerances.Parameters.ShaftHubKeywayDiameter.LowerValue.Set(0);
                Tolerances.Parameters.ShaftKeywayLength.LowerValue.Set(0);
                Tolerances.Parameters.HubKeywayLength.LowerValue.Set(0);
                Tolerances.Parameters.KeyDiameter.UpperValue.Set(0);
                Tolerances.Parameters.KeyLength.UpperValue.Set(0);
                Tolerances.Parameters.ShaftHubKeywayDiameter.UpperValue.Set(0);
                Tolerances.Parameters.ShaftKeywayLength.UpperValue.Set(0);
                Tolerances.Parameters.HubKeywayLength.UpperValue.Set(0);
            }
            // Each keyway length gets the same nominal, lower limit, mean and upper limit, taken
            // from the value computed in SetShaftCylindricalKeywayParameters. SetLimits does not
            // cover these two parameters, so this is where their limits are set.
            Tolerances.Parameters.ShaftKeywayLength.NominalValue.Set(modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL);
            Tolerances.Parameters.ShaftKeywayLength.LowerLimitValue.Set(modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL);
            Tolerances.Parameters.ShaftKeywayLength.MeanValue.Set(modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL);
            Tolerances.Parameters.ShaftKeywayLength.UpperLimitValue.Set(modelData.ShaftKeywayModelData.ShaftKeywayLength_shKL);
            Tolerances.Parameters.HubKeywayLength.NominalValue.Set(modelData.HubKeywayModelData.HubKeywayLength_hKL);
            Tolerances.Parameters.HubKeywayLength.LowerLimitValue.Set(modelData.HubKeywayModelData.HubKeywayLength_hKL);
            Tolerances.Parameters.HubKeywayLength.MeanValue.Set(modelData.HubKeywayModelData.HubKeywayLength_hKL);
            Tolerances.Parameters.HubKeywayLength.UpperLimitValue.Set(modelData.HubKeywayModelData.HubKeywayLength_hKL);
        }


        /// <summary>
        /// Sets minimum and maximum values for measured parameters.
        /// </summary>
        private void SetLimits()
        {
            // Each limit is the nominal value plus the deviation, and the mean is the midpoint of
            // the two limits. For example, nominal 10, lower -0.1 and upper 0.05 give 9.9, 10.05
            // and 9.975. This covers key diameter, key length and keyway diameter only.
            Tolerances.Parameters.KeyDiameter.LowerLimitValue.Value = Tolerances.Parameters.KeyDiameter.NominalValue.Value + Tolerances.Parameters.KeyDiameter.LowerValue.Value;
            Tolerances.Parameters.KeyDiameter.UpperLimitValue.Value = Tolerances.Parameters.KeyDiameter.NominalValue.Value + Tolerances.Parameters.KeyDiameter.UpperValue.Value;
            Tolerances.Parameters.KeyDiameter.MeanValue.Value = (Tolerances.Parameters.KeyDiameter.LowerLimitValue.Value + Tolerances.Parameters.KeyDiameter.UpperLimitValue.Value) / 2;
            Tolerances.Parameters.KeyLength.LowerLimitValue.Value = Tolerances.Parameters.KeyLength.NominalValue.Value + Tolerances.Parameters.KeyLength.LowerValue.Value;
            Tolerances.Parameters.KeyLength.UpperLimitValue.Value = Tolerances.Parameters.KeyLength.NominalValue.Value + Tolerances.Parameters.KeyLength.UpperValue.Value;
            Tolerances.Parameters.KeyLength.MeanValue.Value = (Tolerances.Parameters.KeyLength.LowerLimitValue.Value + Tolerances.Parameters.KeyLength.UpperLimitValue.Value) / 2;
            Tolerances.Parameters.ShaftHubKeywayDiameter.LowerLimitValue.Value = Tolerances.Parameters.ShaftHubKeywayDiameter.NominalValue.Value + Tolerances.Parameters.ShaftHubKeywayDiameter.LowerValue.Value;
            Tolerances.Parameters.ShaftHubKeywayDiameter.UpperLimitValue.Value = Tolerances.Parameters.ShaftHubKeywayDiameter.NominalValue.Value + Tolerances.Parameters.ShaftHubKeywayDiameter.UpperValue.Value;
            Tolerances.Parameters.ShaftHubKeywayDiameter.MeanValue.Value = (Tolerances.Parameters.ShaftHubKeywayDiameter.LowerLimitValue.Value + Tolerances.Parameters.ShaftHubKeywayDiameter.UpperLimitValue.Value) / 2;
        }

        /// <summary>
        /// Gets current length of key, which is used for geometry calculations.
        /// </summary>
        public double GetCurrentLength()
        {
            // The key length used for geometry follows the chosen tolerance mode. Any mode without
            // a case here throws ArgumentOutOfRangeException.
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
        /// Calculates data for applying force to the shaft.
        /// </summary>
        /// <returns>Offset of force application coordinate X, relatively to key handling point.</returns>
        public double CalculateForceApplicationOffsetForShaft()
        {
            // The stored offset on Key is returned as is, with nothing computed here.
            return Key.KeyXGravityCoordinateForShaft;
        }

        /// <summary>
        /// Calculates data for applying force to the hub.
        /// </summary>
        /// <returns>Offset of force application coordinate X, relatively to key handling point.</returns>
        public double CalculateForceApplicationOffsetForHub()
        {
            // As with the shaft, the hub offset is read from Key without any calculation.
            return Key.KeyXGravityCoordinateForHub;
        }
    }
    #endregion
}
