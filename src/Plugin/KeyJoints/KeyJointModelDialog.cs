/*
 * A key-joint model dialog whose option controls are kept in step with the handler's
 * KeyJointInput. The constructor adds each select and toggle to the parent panel and registers it
 * with the dialog's change events. UpdateData runs in one of two directions, depending on the
 * handler's IsSaved flag. When it is set, control values are written into the per-key-type models.
 * Otherwise the controls are loaded from the models, and the lock modes and visibility are set for
 * the stored key type. HandleSubCommandMode then pins several controls to fixed values when the
 * joint is created as a subcommand.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.SplineJoints;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Holds one standard selector per key type. Only the selector matching the stored key type is
    /// made visible, and only when its creation type is Standard.
    /// </summary>
    internal class KeyJointModelDialog : KeyJointAbstractDialog
    {
        internal KeyTypeSelect KeyTypeSelect { get; }
        internal ParallelKeyStandardSelect ParallelKeyStandardSelect { get; }
        internal TangentialKeyStandardSelect TangentialKeyStandardSelect { get; }
        internal CylindricalKeyStandardSelect CylindricalKeyStandardSelect { get; }
        internal WoodruffKeyStandardSelect WoodruffKeyStandardSelect { get; }
        internal TaperKeyStandardSelect TaperKeyStandardSelect { get; }
        internal KeyCreationTypeSelect KeyCreationTypeSelect { get; }
        internal KeyBindingSelect KeyBindingSelect { get; }
        /// <summary>
        /// Only used for Woodruff and Taper keys. In UpdateData its checked state maps to that
        /// model's IsKeyToBeCreated.
        /// </summary>
        internal ToggleControl CreateKeyToggle { get; }

        internal KeywaysToCreateSelect KeywaysToCreateSelect { get; }

        internal GridControl GeneralSelectionControl { get; set; }
        internal ToggleControl CreateKeyOnlyToggle { get; set; }
        internal KeywaysToCreateSelect2 KeywaysToCreateSelect2 { get; set; }

        /// <summary>
        /// Paired with the parallel key tolerances input, through its
        /// GeometryCalculationWithTolerances value.
        /// </summary>
        internal ParallelGeometryCalculationSelect GeometryCalculationSelect { get; }

        public bool IsSubcommand { get; set; }

        /// <summary>
        /// Controls are added to the base dialog's Parent in this order, and each one is subscribed
        /// to dialogEvents so edits reach the handler.
        /// </summary>
        public KeyJointModelDialog(DialogEvents dialogEvents)
        {
            KeywaysToCreateSelect = Parent.Add(new KeywaysToCreateSelect());
            // Handled before registration, so a cylindrical key can be kept at Both whenever the
            // keyway choice changes.
            KeywaysToCreateSelect.SelectedItemChanged += KeywaysToCreateSelect_SelectedItemChanged;
            dialogEvents.SubscribeToChanges(KeywaysToCreateSelect);
            // The lock part of this select carries the create-only-key flag, so lock changes are
            // subscribed separately as well.
            KeywaysToCreateSelect.LockBehavior = ControlLockBehavior.AutoAssign;
            KeywaysToCreateSelect.LockMode = ToolVisibility.Both;
            dialogEvents.SubscribeToLockChanges(KeywaysToCreateSelect);
            KeyTypeSelect = Parent.Add(new KeyTypeSelect());
            dialogEvents.SubscribeToChanges(KeyTypeSelect);
            KeyCreationTypeSelect = Parent.Add(new KeyCreationTypeSelect());
            dialogEvents.SubscribeToChanges(KeyCreationTypeSelect);
            ParallelKeyStandardSelect = Parent.Add(new ParallelKeyStandardSelect());
            dialogEvents.SubscribeToChanges(ParallelKeyStandardSelect);
            TangentialKeyStandardSelect = Parent.Add(new TangentialKeyStandardSelect());
            dialogEvents.SubscribeToChanges(TangentialKeyStandardSelect);
            CylindricalKeyStandardSelect = Parent.Add(new CylindricalKeyStandardSelect());
            dialogEvents.SubscribeToChanges(CylindricalKeyStandardSelect);
            WoodruffKeyStandardSelect = Parent.Add(new WoodruffKeyStandardSelect());
            dialogEvents.SubscribeToChanges(WoodruffKeyStandardSelect);
            TaperKeyStandardSelect = Parent.Add(new TaperKeyStandardSelect());
            dialogEvents.SubscribeToChanges(TaperKeyStandardSelect);
            KeyBindingSelect = Parent.Add(new KeyBindingSelect());
            dialogEvents.SubscribeToChanges(KeyBindingSelect);
            // One toggle serves both Woodruff and Taper keys; UpdateData decides which model it
            // feeds.
            CreateKeyToggle = Parent.Add(new ToggleControl { Text = Resources.IDS_KeyJoint_Woodruff_Model_CreateKey });
            dialogEvents.SubscribeToChanges(CreateKeyToggle);
            GeometryCalculationSelect = Parent.Add(new ParallelGeometryCalculationSelect());
            dialogEvents.SubscribeToChanges(GeometryCalculationSelect);
        }

        /// <summary>
        /// Only one result is allowed for a cylindrical key: any keyway choice the user makes is
        /// reset to Both.
        /// </summary>
        private void KeywaysToCreateSelect_SelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (KeyTypeSelect.SelectedEnum == KeyType.Cylindrical)
                KeywaysToCreateSelect.SelectedEnum = KeywaysToCreate.Both;
        }

        /// <summary>
        /// Reads the key type stored in the input before any control value is written back.
        /// Everything keyed on oldKeyType therefore reflects the model's state, not the new
        /// selection.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler handler)
        {
            KeyJointInput input = handler.Input;
            KeyType oldKeyType = input.CommonParameters.KeyType;
            _ = handler.Context.Document;
            KeyJointParallelKeyTolerancesInput tolerances = input.ParallelKey.Tolerances;
            // Chooses the sync direction for the rest of the method. True copies controls into the
            // input; false loads controls from the input.
            bool dialogStateIsRestored = handler.IsSaved;

            InputMenuCommonParameters commonParameters = input.CommonParameters;
            // An existing shaft parent (a nonzero proxy id) or selected shaft topology disables
            // the HubKeyway choice. The same rule with the hub disables ShaftKeyway.
            if (commonParameters.KeyCreationInfo.ShaftParent.ParentProxyId != 0 || !handler.Context.ShaftTopolRefs.IsEmpty())
                KeywaysToCreateSelect.SetEnumItemEnabled(KeywaysToCreate.HubKeyway, false);
            else
                KeywaysToCreateSelect.SetEnumItemEnabled(KeywaysToCreate.HubKeyway, true);
            if (commonParameters.KeyCreationInfo.HubParent.ParentProxyId != 0 || !handler.Context.HubTopolRefs.IsEmpty())
                KeywaysToCreateSelect.SetEnumItemEnabled(KeywaysToCreate.ShaftKeyway, false);
            else
                KeywaysToCreateSelect.SetEnumItemEnabled(KeywaysToCreate.ShaftKeyway, true);

            // Captured before the item states change, then reloaded at the Load call below. The
            // current choice is thus reapplied against the newly enabled set.
            KeyType newKeyType = KeyTypeSelect.SelectedEnum;
            // A cylindrical hub bore allows all five key types. Any other bore type leaves only
            // Parallel and Woodruff enabled.
            if (commonParameters.HubBoreType == HubBoreType.Cylinder)
            {
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Parallel, true);
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Woodruff, true);
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Taper, true);
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Tangential, true);
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Cylindrical, true);
            }
            else
            {
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Parallel, true);
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Woodruff, true);
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Taper, false);
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Tangential, false);
                KeyTypeSelect.SetEnumItemEnabled(KeyType.Cylindrical, false);
            }
            KeyTypeSelect.Load(newKeyType);
            // For a model that was a Taper key, the two listed standards read from the taper
            // standard control force a hub keyway.
            if (oldKeyType == KeyType.Taper)
                if (TaperKeyStandardSelect.SelectedEnum == StandardForTaperKey.DIN6881 || TaperKeyStandardSelect.SelectedEnum == StandardForTaperKey.DIN6889)
                    KeywaysToCreateSelect.SelectedEnum = KeywaysToCreate.HubKeyway;
            KeyCreationTypeSelect.IsVisible = true;

            // When the selection is not Parallel, the parallel model's creation type ends up equal
            // to the creation type select's value.
            if (KeyTypeSelect.SelectedEnum != KeyType.Parallel)
            {
                input.ParallelKey.Model.KeyCreationType = KeyCreationType.Standard;
                input.ParallelKey.Model.KeyCreationType = KeyCreationTypeSelect.SelectedEnum;
            }
            if (dialogStateIsRestored)
            {
                // The new key type is committed first. The switch then stores the creation type
                // only on the model of that type; an unknown enum value throws.
                input.CommonParameters.KeyType = KeyTypeSelect.SelectedEnum;
                switch (input.CommonParameters.KeyType)
                {
                    case KeyType.Parallel:
                        input.ParallelKey.Model.KeyCreationType = KeyCreationTypeSelect.SelectedEnum;
                        break;
                    case KeyType.Woodruff:
                        input.Woodruff.Model.KeyCreationType = KeyCreationTypeSelect.SelectedEnum;
                        break;
                    case KeyType.Taper:
                        input.Taper.Model.KeyCreationType = KeyCreationTypeSelect.SelectedEnum;
                        break;
                    case KeyType.Tangential:
                        input.Tangential.Model.KeyCreationType = KeyCreationTypeSelect.SelectedEnum;
                        break;
                    case KeyType.Cylindrical:
                        input.Cylindrical.Model.KeyCreationType = KeyCreationTypeSelect.SelectedEnum;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("KeyType", input.CommonParameters.KeyType, null);
                }
                input.ParallelKey.Model.StandardForParallelKey = ParallelKeyStandardSelect.SelectedEnum;
                // A checked lock on the binding select means no key is created. So
                // IsKeyToBeCreated is true only when the lock is unchecked.
                input.ParallelKey.Model.IsKeyToBeCreated = KeyBindingSelect.LockState == CheckState.Unchecked;
                input.ParallelKey.Model.KeyBinding = KeyBindingSelect.SelectedEnum;
                // The keyway choice is copied into the Parallel, Woodruff and Taper models only.
                // The Tangential and Cylindrical models are not written here.
                KeywaysToCreate parallelKeywaysToCreate = KeywaysToCreateSelect.SelectedEnum;
                input.ParallelKey.Model.KeywaysToCreate = parallelKeywaysToCreate;
                input.Woodruff.Model.KeywaysToCreate = parallelKeywaysToCreate;
                input.Taper.Model.KeywaysToCreate = parallelKeywaysToCreate;
                // A checked keyways lock means create-only-key. It is stored on every model except
                // Tangential.
                bool onlyKeyway = KeywaysToCreateSelect.LockState == CheckState.Checked;
                input.ParallelKey.Model.CreateOnlyKey = onlyKeyway;
                input.Cylindrical.Model.CreateOnlyKey = onlyKeyway;
                input.Woodruff.Model.CreateOnlyKey = onlyKeyway;
                input.Taper.Model.CreateOnlyKey = onlyKeyway;

                input.Tangential.Model.StandardForTangentialKey = TangentialKeyStandardSelect.SelectedEnum;

                input.Cylindrical.Model.Standard = CylindricalKeyStandardSelect.SelectedEnum;

                input.Woodruff.Model.Standard = WoodruffKeyStandardSelect.SelectedEnum;
                // Switches on the previous key type, so the toggle is stored on the Woodruff or
                // Taper model only when that type was already active. For other types it is
                // ignored.
                switch (oldKeyType)
                {
                    case KeyType.Woodruff:
                        input.Woodruff.Model.IsKeyToBeCreated = CreateKeyToggle.IsChecked.GetValueOrDefault();
                        break;
                    case KeyType.Taper:
                        input.Taper.Model.IsKeyToBeCreated = CreateKeyToggle.IsChecked.GetValueOrDefault();
                        break;
                }

                input.Taper.Model.Standard = TaperKeyStandardSelect.SelectedEnum;
                tolerances.GeometryCalculationWithTolerances = GeometryCalculationSelect.SelectedEnum;
            }
            else
            {
                // Resets the key type select to the stored type, discarding the selection reloaded
                // above.
                KeyTypeSelect.Load(oldKeyType);
                switch (input.CommonParameters.KeyType)
                {
                    case KeyType.Parallel:
                        KeyCreationTypeSelect.Load(input.ParallelKey.Model.KeyCreationType);
                        break;
                    case KeyType.Woodruff:
                        KeyCreationTypeSelect.Load(input.Woodruff.Model.KeyCreationType);
                        break;
                    case KeyType.Taper:
                        KeyCreationTypeSelect.Load(input.Taper.Model.KeyCreationType);
                        break;
                    case KeyType.Tangential:
                        KeyCreationTypeSelect.Load(input.Tangential.Model.KeyCreationType);
                        break;
                    case KeyType.Cylindrical:
                        KeyCreationTypeSelect.Load(input.Cylindrical.Model.KeyCreationType);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("KeyType", input.CommonParameters.KeyType, null);
                }
                ParallelKeyStandardSelect.Load(input.ParallelKey.Model.StandardForParallelKey);
                KeyBindingSelect.Load(input.ParallelKey.Model.KeyBinding);
                // Events are suppressed so that setting the lock from the model does not fire a
                // change back into the handler. The mapping is the inverse of the write branch:
                // key to be created gives an unchecked lock.
                using (KeyBindingSelect.SuppressEvents())
                    KeyBindingSelect.LockState = input.ParallelKey.Model.IsKeyToBeCreated ? CheckState.Unchecked : CheckState.Checked;
                switch (oldKeyType)
                {
                    case KeyType.Parallel:
                        KeywaysToCreateSelect.LockState = input.ParallelKey.Model.CreateOnlyKey ? CheckState.Checked : CheckState.Unchecked;
                        // For a parallel key with any native or plugin shaft or hub selected, the
                        // lock is offered only in the menu. Otherwise it is shown in both places.
                        KeywaysToCreateSelect.LockMode = input.ParallelKey.Model.IsNativeShaftSelected || input.ParallelKey.Model.IsNativeHubSelected || input.ParallelKey.Model.IsPluginShaftSelected || input.ParallelKey.Model.IsPluginHubSelected
                            ? ToolVisibility.Menu
                            : ToolVisibility.Both;
                        KeywaysToCreateSelect.Load(input.ParallelKey.Model.KeywaysToCreate);
                        break;
                    case KeyType.Woodruff:
                        using (CreateKeyToggle.SuppressEvents())
                            CreateKeyToggle.IsChecked = input.Woodruff.Model.IsKeyToBeCreated;
                        // For Woodruff, the create-only-key lock shows checked only when the key
                        // is also to be created. For example, CreateOnlyKey true with
                        // IsKeyToBeCreated false gives Unchecked.
                        KeywaysToCreateSelect.LockState = input.Woodruff.Model.CreateOnlyKey && input.Woodruff.Model.IsKeyToBeCreated ? CheckState.Checked : CheckState.Unchecked;
                        KeywaysToCreateSelect.LockMode = ToolVisibility.Both;
                        KeywaysToCreateSelect.Load(input.Woodruff.Model.KeywaysToCreate);
                        break;
                    case KeyType.Taper:
                        using (CreateKeyToggle.SuppressEvents())
                            CreateKeyToggle.IsChecked = input.Taper.Model.IsKeyToBeCreated;
                        KeywaysToCreateSelect.LockState = input.Taper.Model.CreateOnlyKey && input.Taper.Model.IsKeyToBeCreated ? CheckState.Checked : CheckState.Unchecked;
                        KeywaysToCreateSelect.LockMode = ToolVisibility.Both;
                        KeywaysToCreateSelect.Load(input.Taper.Model.KeywaysToCreate);
                        // The two listed taper standards support only a hub keyway. Both the
                        // control and the model are forced to HubKeyway, so they stay consistent.
                        if (input.Taper.Model.Standard == StandardForTaperKey.DIN6881 || input.Taper.Model.Standard == StandardForTaperKey.DIN6889)
                        {
                            KeywaysToCreateSelect.SelectedEnum = KeywaysToCreate.HubKeyway;
                            input.Taper.Model.KeywaysToCreate = KeywaysToCreate.HubKeyway;
                        }
                        break;
                    case KeyType.Tangential:
                        // A tangential key has no create-only-key option, so its lock is cleared
                        // and hidden with ToolVisibility.None.
                        KeywaysToCreateSelect.LockState = CheckState.Unchecked;
                        KeywaysToCreateSelect.LockMode = ToolVisibility.None;
                        KeywaysToCreateSelect.Load(input.Tangential.Model.KeywaysToCreate);
                        break;
                    case KeyType.Cylindrical:
                        KeywaysToCreateSelect.LockState = input.Cylindrical.Model.CreateOnlyKey ? CheckState.Checked : CheckState.Unchecked;
                        KeywaysToCreateSelect.LockMode = ToolVisibility.Both;
                        KeywaysToCreateSelect.Load(input.Cylindrical.Model.KeywaysToCreate);
                        break;
                }
                // The standard selects follow one rule: each is visible only for its own stored
                // key type, and only when that model's creation type is Standard. A custom
                // creation type hides them.
                ParallelKeyStandardSelect.IsVisible = oldKeyType == KeyType.Parallel && input.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard;
                KeyBindingSelect.IsVisible = oldKeyType == KeyType.Parallel;
                TangentialKeyStandardSelect.Load(input.Tangential.Model.StandardForTangentialKey);
                TangentialKeyStandardSelect.IsVisible = oldKeyType == KeyType.Tangential && input.Tangential.Model.KeyCreationType == KeyCreationType.Standard;
                CylindricalKeyStandardSelect.Load(input.Cylindrical.Model.Standard);
                CylindricalKeyStandardSelect.IsVisible = oldKeyType == KeyType.Cylindrical && input.Cylindrical.Model.KeyCreationType == KeyCreationType.Standard;
                WoodruffKeyStandardSelect.Load(input.Woodruff.Model.Standard);
                WoodruffKeyStandardSelect.IsVisible = oldKeyType == KeyType.Woodruff && input.Woodruff.Model.KeyCreationType == KeyCreationType.Standard;
                // The create-key toggle is shown only for Woodruff and Taper, the two types whose
                // models it feeds.
                CreateKeyToggle.IsVisible = oldKeyType == KeyType.Woodruff || oldKeyType == KeyType.Taper;
                TaperKeyStandardSelect.Load(input.Taper.Model.Standard);
                TaperKeyStandardSelect.IsVisible = oldKeyType == KeyType.Taper && input.Taper.Model.KeyCreationType == KeyCreationType.Standard;
                GeometryCalculationSelect.Load(tolerances.GeometryCalculationWithTolerances);
            }
            // The keyway choice is locked whenever the shaft or the hub is being created as a
            // subcommand.
            KeywaysToCreateSelect.IsEnabled = input.CommonParameters.KeyCreationInfo.Shaft != GearingCreationMode.Subcommand &&
                                              input.CommonParameters.KeyCreationInfo.Hub != GearingCreationMode.Subcommand;
            // A single-sided keyway fixes the parallel key binding to that side. ShaftKeyway gives
            // ToShaft and HubKeyway gives ToHub, written to both the control and the model.
            if (KeywaysToCreateSelect.SelectedEnum == KeywaysToCreate.ShaftKeyway)
            {
                KeyBindingSelect.Load(KeyBinding.ToShaft);
                input.ParallelKey.Model.KeyBinding = KeyBindingSelect.SelectedEnum;
            }
            if (KeywaysToCreateSelect.SelectedEnum == KeywaysToCreate.HubKeyway)
            {
                KeyBindingSelect.Load(KeyBinding.ToHub);
                input.ParallelKey.Model.KeyBinding = KeyBindingSelect.SelectedEnum;
            }
            // With a cone hub bore and any choice other than HubKeyway, the binding is forced to
            // ToShaft and locked. For example, Both with a cone bore gives ToShaft with the select
            // disabled. HubKeyway with a cone bore keeps ToHub and leaves it enabled.
            if (KeywaysToCreateSelect.SelectedEnum != KeywaysToCreate.HubKeyway && commonParameters.HubBoreType == HubBoreType.Cone)
            {
                input.ParallelKey.Model.KeyBinding = KeyBinding.ToShaft;
                KeyBindingSelect.Load(input.ParallelKey.Model.KeyBinding);
                KeyBindingSelect.IsEnabled = false;
            }
            else
                KeyBindingSelect.IsEnabled = true;
        }

        /// <summary>
        /// Fixes the controls for subcommand creation: the key is always created and its binding
        /// cannot be edited.
        /// </summary>
        public void HandleSubCommandMode(KeyJointDialogHandler handler)
        {
            // Disables the key type item at index 4 by position, so it depends on the item order
            // of KeyTypeSelect.
            KeyTypeSelect.Items[4].IsEnabled = false;
            CreateKeyToggle.CheckState = CheckState.Checked;
            CreateKeyToggle.IsEnabled = false;
            // An unchecked lock means the key is to be created, under the same mapping UpdateData
            // uses.
            KeyBindingSelect.LockState = CheckState.Unchecked;
            KeyBindingSelect.IsEnabled = false;
            // Inner-side connection gives a hub keyway; otherwise a shaft keyway is used. The
            // result is written straight into the parallel model, with create-only-key cleared.
            if (handler.KeyJoint.Input.CommonParameters.IsConnectedInnerSide)
                KeywaysToCreateSelect.SelectedEnum = KeywaysToCreate.HubKeyway;
            else
                KeywaysToCreateSelect.SelectedEnum = KeywaysToCreate.ShaftKeyway;
            handler.Input.ParallelKey.Model.KeywaysToCreate = KeywaysToCreateSelect.SelectedEnum;
            handler.Input.ParallelKey.Model.CreateOnlyKey = false;
            // Only a shaft master disables one more key type item, the one at index 3. None and
            // Wheel leave the list as it is.
            switch (handler.KeyJoint.KeyJointMaster)
            {
                case KeyJointMaster.Shaft:
                    KeyTypeSelect.Items[3].IsEnabled = false;
                    break;
                case KeyJointMaster.None:
                case KeyJointMaster.Wheel:
                    break;
            }
        }
    }
}
