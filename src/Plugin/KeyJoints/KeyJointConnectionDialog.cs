/*
 * Keeps the key-joint connection page of the dialog and the joint's input in step, in both
 * directions. UpdateData either writes control states into the input (when the handler is saving)
 * or loads them from it. It then sets which shaft and hub frames are visible from the keyway
 * flags, and runs one assembly routine chosen by key type. SetBindingOptions runs last, so its
 * binding-option limits are the final ones applied in a call. UpdateObjectSelected shows the
 * connected plugin operations as read-only selections.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.KeyJoints
{
    internal class KeyJointConnectionDialog : KeyJointAbstractDialog
    {
        /// <summary>
        /// Shown only when neither a shaft nor a hub keyway is to be created with the keyway select
        /// unlocked; hidden in every other case at the end of UpdateData.
        /// </summary>
        public StaticTextControl KeyIsNotConnectedText { get; }

        /// <summary>
        /// Shown in place of NativeShaftFrame when the shaft parent is engaged; updated with index
        /// 0.
        /// </summary>
        public GearingJointParentFrame KeyParentShaftFrame { get; }

        public GearingJointParentFrame KeyParentHubFrame { get; }

        /// <summary>
        /// Face-selection frame for the shaft when the keyway is not made on an engaged parent; its
        /// cylinder select also holds cone faces.
        /// </summary>
        internal JointNativeModeFrame NativeShaftFrame { get; }

        /// <summary>
        /// Hub counterpart of NativeShaftFrame; it also owns the CreateBoreToggle that UpdateData
        /// saves and loads.
        /// </summary>
        internal JointNativeHubModeFrame NativeHubFrame { get; }

        public NumericInputControl KeyRotationNumeric { get; }

        /// <summary>
        /// Its label switches between shaft-end and hub-end text according to KeyPositioningMaster.
        /// It is hidden when that is None.
        /// </summary>
        public NumericInputControl OffsetAgainstBaseNumeric { get; }

        public ToggleControl AutoCylinderConeSearchToggle { get; set; }

        internal ObjectSelectControl RotationStartObjectSelect { get; }

        /// <summary>
        /// For parallel keys on a cone, records whether the centred offset has already been
        /// computed. While true, a repeated UpdateData keeps a user-edited offset.
        /// </summary>
        public bool IsLengthsActual { get; set; }

        /// <summary>
        /// Each side gets a native frame and a parent frame; UpdateData shows at most one of each
        /// pair, depending on whether that side's parent is engaged.
        /// </summary>
        public KeyJointConnectionDialog(DialogEvents dialogEvents)
        {
            KeyIsNotConnectedText = Parent.Add(new StaticTextControl
            {
                Text = Properties.Resources.IDS_KeyJoint_Connection_KeyIsNotConnected,
            });
            NativeShaftFrame = new JointNativeModeFrame(dialogEvents, Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft);
            Parent.Add(NativeShaftFrame.Parent);
            KeyParentShaftFrame = new GearingJointParentFrame(dialogEvents, Properties.Resources.IDS_SplineJoint_FaceSelection_Shaft);
            Parent.Add(KeyParentShaftFrame.Parent);
            NativeHubFrame = new JointNativeHubModeFrame(dialogEvents, Properties.Resources.IDS_SplineJoint_FaceSelection_Hub);
            Parent.Add(NativeHubFrame.Parent);
            KeyParentHubFrame = new GearingJointParentFrame(dialogEvents, Properties.Resources.IDS_SplineJoint_FaceSelection_Hub);
            Parent.Add(KeyParentHubFrame.Parent);

            KeyRotationNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyRotation);
            // Only the rotation gets degrees here; the offset keeps whatever unit AddNumeric gives
            // it.
            KeyRotationNumeric.Unit = StandardUnits.Angle.Degree;
            OffsetAgainstBaseNumeric = AddNumeric(dialogEvents, Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyOffsetAgainstBase);

            AutoCylinderConeSearchToggle = Parent.Add(new ToggleControl
            {
                Text = Properties.Resources.IDS_KeyJoint_Connection_AutoCylinderConeSearch,
            });
            // Subscribing makes toggling this control raise dialogEvents, so the dialog can react
            // to changes.
            dialogEvents.SubscribeToChanges(AutoCylinderConeSearchToggle);

            RotationStartObjectSelect = Parent.Add(new ObjectSelectControl
            {
                Label = Properties.Resources.IDS_KeyJoint_Parallel_Model_RotationStart,
            });
            dialogEvents.SubscribeToChanges(RotationStartObjectSelect);
        }

        /// <summary>
        /// In a save pass the controls are written into the input and the context; otherwise they
        /// are loaded from it. Visibility and enabled states are recomputed in both passes.
        /// </summary>
        public void UpdateData(KeyJointDialogHandler handler)
        {
            var input = handler.Input;
            var keyType = input.CommonParameters.KeyType;
            Document currentDocument = handler.Context.Document;
            var isSaved = handler.IsSaved;
            var keywaysToCreate = input.ParallelKey.Model.KeywaysToCreate;

            var dialog = handler.dialog;

            // The leading surface type drives the cone-only rules in the parallel, woodruff and
            // binding-option steps below.
            var leadingTypeOfConnectedSurface = GetTypeOfConnectedSurface(handler);

            // Only parallel and woodruff keys accept a cone as well as a cylinder, so only these
            // two get the "cylinder or cone" labels.
            if (keyType == KeyType.Parallel || keyType == KeyType.Woodruff)
            {
                NativeShaftFrame.CylinderSelect.Label = Properties.Resources.IDS_KeyJoint_FaceSelection_CylinderOrCone;
                NativeHubFrame.CylinderSelect.Label = Properties.Resources.IDS_KeyJoint_FaceSelection_CylinderOrCone;
                AutoCylinderConeSearchToggle.Text = Properties.Resources.IDS_KeyJoint_Connection_AutoCylinderConeSearch;
            }
            else
            {
                NativeShaftFrame.CylinderSelect.Label = Properties.Resources.IDS_SplineJoint_FaceSelection_Cylinder;
                NativeHubFrame.CylinderSelect.Label = Properties.Resources.IDS_SplineJoint_FaceSelection_Cylinder;
                AutoCylinderConeSearchToggle.Text = Properties.Resources.IDS_KeyJoint_Connection_AutoCylinderSearch;
            }

            // The "Prev" flags come from the stored KeywaysToCreate value alone. For example, Both
            // sets both flags and HubKeyway sets only the hub flag.
            var hasHubKeywayToBeCreatedPrev = keywaysToCreate == KeywaysToCreate.Both || keywaysToCreate == KeywaysToCreate.HubKeyway;
            var hasShaftKeywayToBeCreatedPrev = keywaysToCreate == KeywaysToCreate.Both || keywaysToCreate == KeywaysToCreate.ShaftKeyway;
            // These flags also require the keyway select's lock state to be Off. When it is
            // locked, both are false and the page treats the key as unconnected.
            var hasShaftKeywayToBeCreated = dialog.ModelDialog.KeywaysToCreateSelect.LockState == CheckState.Off && hasShaftKeywayToBeCreatedPrev;
            var hasHubKeywayToBeCreated = dialog.ModelDialog.KeywaysToCreateSelect.LockState == CheckState.Off && hasHubKeywayToBeCreatedPrev;

            // The local functions capture input, handler and the flags above. The switch near the
            // end of UpdateData calls exactly one of them.
            void ParallelKeyAssemblySpecificUpdate()
            {
                var parallelInput = input.ParallelKey.Assembly;

                KeyRotationNumeric.UpdateData(parallelInput.AngleOfKeyRotation, handler.IsSaved);
                OffsetAgainstBaseNumeric.UpdateData(parallelInput.KeyOffsetAgainstBase, handler.IsSaved);

                // On a cone the offset is hidden and computed once to centre the key. For example,
                // shaft length 100 and key length 60 give (100 - 60) / 2 = 20.
                if (leadingTypeOfConnectedSurface == TypeOfConnectedSurface.Cone)
                {
                    OffsetAgainstBaseNumeric.IsVisible = false;
                    if (!IsLengthsActual)
                    {
                        OffsetAgainstBaseNumeric.Set((handler.Input.CommonParameters.ShaftLength - parallelInput.CurrentLength) / 2.0, false);
                        // Passes true for the saved flag, whatever IsSaved is, right after Set
                        // fills the control with the centred value.
                        OffsetAgainstBaseNumeric.UpdateData(parallelInput.KeyOffsetAgainstBase, true);
                        IsLengthsActual = true;
                    }
                }
                else
                {
                    OffsetAgainstBaseNumeric.IsVisible = true;
                }

                // With CreateOnlyKey both numerics are hidden. Otherwise only rotation is shown
                // again, and offset visibility stays as the cone check left it.
                if (input.ParallelKey.Model.CreateOnlyKey)
                {
                    KeyRotationNumeric.IsVisible = false;
                    OffsetAgainstBaseNumeric.IsVisible = false;
                }
                else
                {
                    KeyRotationNumeric.IsVisible = true;
                }

                // IsLengthsActual is persisted on save and restored on load, so the once-only cone
                // computation survives reopening the dialog.
                if (isSaved)
                {
                    parallelInput.IsLengthsActual = IsLengthsActual;
                }
                else
                {
                    IsLengthsActual = parallelInput.IsLengthsActual;
                }
            }

            void WoodruffKeyAssemblySpecificUpdate()
            {
                var woodruff = handler.Input.Woodruff;

                KeyRotationNumeric.UpdateData(woodruff.Assembly.AngleOfKeyRotation, handler.IsSaved);
                OffsetAgainstBaseNumeric.UpdateData(woodruff.Assembly.KeyOffsetAgainstBase, handler.IsSaved);

                // Rotation visibility follows CreateOnlyKey. Offset visibility is then replaced by
                // the surface check below, so in the end the offset shows only on a cylinder.
                if (woodruff.Model.CreateOnlyKey)
                {
                    KeyRotationNumeric.IsVisible = false;
                    OffsetAgainstBaseNumeric.IsVisible = false;
                }
                else
                {
                    KeyRotationNumeric.IsVisible = true;
                    OffsetAgainstBaseNumeric.IsVisible = true;
                }

                OffsetAgainstBaseNumeric.IsVisible = leadingTypeOfConnectedSurface == TypeOfConnectedSurface.Cylinder;
            }

            void TaperKeyAssemblySpecificUpdate()
            {
                var taperInput = handler.Input.Taper;

                KeyRotationNumeric.UpdateData(taperInput.Assembly.AngleOfKeyRotation, handler.IsSaved);
                OffsetAgainstBaseNumeric.UpdateData(taperInput.Assembly.KeyOffsetAgainstBase, handler.IsSaved);

                // The offset is editable unless both native hub and native shaft are selected. In
                // that case it is derived from the hub offset instead.
                OffsetAgainstBaseNumeric.IsEnabled =
                    !taperInput.HubKeyway.IsNativeHubSelected || !taperInput.ShaftKeyway.IsNativeShaftSelected;

                if (taperInput.HubKeyway.IsNativeHubSelected && taperInput.ShaftKeyway.IsNativeShaftSelected)
                {
                    // Because && binds tighter than ||, each standard is paired with its own
                    // version test; the last three standards match with any version. For matching
                    // cases, hub offset 12 and key height 8 give 4.
                    if (taperInput.Model.Standard == StandardForTaperKey.GOST24068 &&
                        taperInput.Key.GOST24068Version == KeyFormTypeForGOST24068.Version_1 ||

                        taperInput.Model.Standard == StandardForTaperKey.GOSTR50536 &&
                        taperInput.Key.GOSTR50536ISOR774Version == KeyFormTypeForGOSTR50536ISOR774.D ||

                        taperInput.Model.Standard == StandardForTaperKey.ISOR774 &&
                        taperInput.Key.GOSTR50536ISOR774Version == KeyFormTypeForGOSTR50536ISOR774.D ||

                        taperInput.Model.Standard == StandardForTaperKey.ISO2492 &&
                        taperInput.Key.GOSTR50536ISOR774Version == KeyFormTypeForGOSTR50536ISOR774.D ||

                        taperInput.Model.Standard == StandardForTaperKey.DIN6884 ||
                        taperInput.Model.Standard == StandardForTaperKey.DIN6887 ||
                        taperInput.Model.Standard == StandardForTaperKey.DIN6889)
                    {
                        OffsetAgainstBaseNumeric.Value = taperInput.HubKeyway.HubOffsetAgainstShaft - taperInput.Key.KeyHeight;
                    }
                    else
                    {
                        OffsetAgainstBaseNumeric.Value = taperInput.HubKeyway.HubOffsetAgainstShaft;
                    }
                }

                // Uses the lock-aware flags, so a locked keyway select hides both numerics for
                // taper keys.
                if (!hasShaftKeywayToBeCreated && !hasHubKeywayToBeCreated)
                {
                    KeyRotationNumeric.IsVisible = false;
                    OffsetAgainstBaseNumeric.IsVisible = false;
                }
                else
                {
                    KeyRotationNumeric.IsVisible = true;
                    OffsetAgainstBaseNumeric.IsVisible = true;
                }
            }

            void TangentialKeyAssemblySpecificUpdate()
            {
                var tangentialInput = handler.Input.Tangential;

                KeyRotationNumeric.UpdateData(tangentialInput.Assembly.AngleOfKeyRotation, handler.IsSaved);
                // Unlike the other key types, this passes true regardless of IsSaved. The offset
                // is also always hidden for tangential keys.
                OffsetAgainstBaseNumeric.UpdateData(tangentialInput.Assembly.KeyOffsetAgainstBase, true);

                OffsetAgainstBaseNumeric.IsEnabled =
                    !tangentialInput.HubKeyway.IsNativeHubSelected || !tangentialInput.ShaftKeyway.IsNativeShaftSelected;
                OffsetAgainstBaseNumeric.IsVisible = false;

                // With both native sides selected, the hidden offset follows the hub offset
                // directly, with no key-height correction.
                if (tangentialInput.HubKeyway.IsNativeHubSelected && tangentialInput.ShaftKeyway.IsNativeShaftSelected)
                {
                    OffsetAgainstBaseNumeric.Value = tangentialInput.HubKeyway.HubOffsetAgainstShaft;
                }
            }

            void CylindricalKeyAssemblySpecificUpdate()
            {
                var cylindricalInput = handler.Input.Cylindrical;

                KeyRotationNumeric.UpdateData(cylindricalInput.Assembly.AngleOfKeyRotation, handler.IsSaved);
                OffsetAgainstBaseNumeric.UpdateData(cylindricalInput.Assembly.KeyOffsetAgainstBase, handler.IsSaved);

                if (cylindricalInput.Model.CreateOnlyKey)
                {
                    KeyRotationNumeric.IsVisible = false;
                    OffsetAgainstBaseNumeric.IsVisible = false;
                }
                else
                {
                    KeyRotationNumeric.IsVisible = true;
                    OffsetAgainstBaseNumeric.IsVisible = true;
                }
            }

            // Every option on both frames is re-enabled first, so each call starts from the full
            // set and only the current key type's limits apply.
            void SetBindingOptions()
            {
                KeyParentShaftFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToLeftEdge, true);
                KeyParentShaftFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToCenter, true);
                KeyParentShaftFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToRightEdge, true);
                KeyParentHubFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToLeftEdge, true);
                KeyParentHubFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToCenter, true);
                KeyParentHubFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToRightEdge, true);

                if (input.CommonParameters.KeyType == KeyType.Parallel)
                {
                    // A parallel key on a cone is always centred: the stored binding and the
                    // control are forced to ToCenter and locked.
                    if (leadingTypeOfConnectedSurface == TypeOfConnectedSurface.Cone)
                    {
                        input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption = BindingOptions.ToCenter;
                        KeyParentShaftFrame.BingindOption.UpdateData(BindingOptions.ToCenter, false);
                        KeyParentShaftFrame.BingindOption.IsEnabled = false;

                        input.CommonParameters.KeyCreationInfo.HubParent.BindingOption = BindingOptions.ToCenter;
                        KeyParentHubFrame.BingindOption.UpdateData(BindingOptions.ToCenter, false);
                        KeyParentHubFrame.BingindOption.IsEnabled = false;
                    }
                    else
                    {
                        KeyParentShaftFrame.BingindOption.IsEnabled = true;
                        KeyParentHubFrame.BingindOption.IsEnabled = true;
                    }

                    // The binding option is shown only on the side where a plugin part is selected
                    // and the key is bound to that side.
                    KeyParentShaftFrame.BingindOption.IsVisible =
                        input.ParallelKey.Model.IsPluginShaftSelected &&
                        input.ParallelKey.Model.KeyBinding == KeyBinding.ToShaft;
                    KeyParentHubFrame.BingindOption.IsVisible =
                        input.ParallelKey.Model.IsPluginHubSelected &&
                        input.ParallelKey.Model.KeyBinding == KeyBinding.ToHub;
                }

                if (input.CommonParameters.KeyType == KeyType.Woodruff)
                {
                    KeyParentHubFrame.BingindOption.IsVisible =
                        input.Woodruff.Model.KeywaysToCreate == KeywaysToCreate.HubKeyway;
                }

                if (input.CommonParameters.KeyType == KeyType.Taper)
                {
                    // With a head, centring on the hub is not allowed. A stored ToCenter falls
                    // back to ToLeftEdge so the choice stays valid.
                    if (input.Taper.HasHead())
                    {
                        KeyParentHubFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToCenter, false);
                        if (input.CommonParameters.KeyCreationInfo.HubParent.BindingOption == BindingOptions.ToCenter)
                        {
                            input.CommonParameters.KeyCreationInfo.HubParent.BindingOption = BindingOptions.ToLeftEdge;
                            KeyParentHubFrame.BingindOption.UpdateData(BindingOptions.ToLeftEdge, false);
                        }
                    }
                    else
                    {
                        KeyParentHubFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToCenter, true);
                    }

                    KeyParentShaftFrame.BingindOption.IsVisible =
                        input.Taper.Model.KeywaysToCreate == KeywaysToCreate.ShaftKeyway;
                }

                // Tangential hubs allow only ToCenter. The shaft is limited the same way when its
                // keyway matches the key dimensions; both options end up hidden.
                if (input.CommonParameters.KeyType == KeyType.Tangential)
                {
                    KeyParentHubFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToRightEdge, false);
                    KeyParentHubFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToLeftEdge, false);
                    if (input.CommonParameters.KeyCreationInfo.HubParent.BindingOption != BindingOptions.ToCenter)
                    {
                        input.CommonParameters.KeyCreationInfo.HubParent.BindingOption = BindingOptions.ToCenter;
                        KeyParentHubFrame.BingindOption.UpdateData(BindingOptions.ToCenter, false);
                    }

                    if (input.Tangential.ShaftKeyway.IsKeywaySameAsKeyDimentions)
                    {
                        KeyParentShaftFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToRightEdge, false);
                        KeyParentShaftFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToLeftEdge, false);
                        if (input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption != BindingOptions.ToCenter)
                        {
                            input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption = BindingOptions.ToCenter;
                            KeyParentShaftFrame.BingindOption.UpdateData(BindingOptions.ToCenter, false);
                        }
                    }
                    else
                    {
                        KeyParentShaftFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToRightEdge, true);
                        KeyParentShaftFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToLeftEdge, true);
                    }

                    KeyParentShaftFrame.BingindOption.IsVisible = false;
                    KeyParentHubFrame.BingindOption.IsVisible = false;
                }

                // Cylindrical keys never bind to centre. A stored ToCenter on either side becomes
                // ToLeftEdge before the rest of the logic reads it.
                if (input.CommonParameters.KeyType == KeyType.Cylindrical)
                {
                    KeyParentShaftFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToCenter, false);
                    if (input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption == BindingOptions.ToCenter)
                    {
                        input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption = BindingOptions.ToLeftEdge;
                        KeyParentShaftFrame.BingindOption.UpdateData(BindingOptions.ToLeftEdge, false);
                    }

                    KeyParentHubFrame.BingindOption.SetEnumItemEnabled(BindingOptions.ToCenter, false);
                    if (input.CommonParameters.KeyCreationInfo.HubParent.BindingOption == BindingOptions.ToCenter)
                    {
                        input.CommonParameters.KeyCreationInfo.HubParent.BindingOption = BindingOptions.ToLeftEdge;
                        KeyParentHubFrame.BingindOption.UpdateData(BindingOptions.ToLeftEdge, false);
                    }

                    // With manual keyway lengths this returns early. Hub syncing and the hide at
                    // the end of this block are skipped, so hub visibility stays as set earlier.
                    if (input.Cylindrical.Tool.IsKeywaysLengthManualInput)
                    {
                        return;
                    }

                    // When both keyways sit on plugin entities, the hub binding is locked and
                    // derived from the shaft's.
                    if (input.CommonParameters.IsShaftKeywayCreatedOnPluginEntity &&
                        input.CommonParameters.IsHubKeywayCreatedOnPluginEntity)
                    {
                        KeyParentHubFrame.BingindOption.IsEnabled = false;
                        // Co-directed parts copy the shaft edge to the hub. Otherwise the edge is
                        // mirrored: shaft ToLeftEdge gives hub ToRightEdge, and the reverse.
                        if (input.CommonParameters.AreShaftAndHubGoDirected)
                        {
                            if (input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption == BindingOptions.ToLeftEdge)
                            {
                                input.CommonParameters.KeyCreationInfo.HubParent.BindingOption = BindingOptions.ToLeftEdge;
                                KeyParentHubFrame.BingindOption.UpdateData(BindingOptions.ToLeftEdge, false);
                            }

                            if (input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption == BindingOptions.ToRightEdge)
                            {
                                input.CommonParameters.KeyCreationInfo.HubParent.BindingOption = BindingOptions.ToRightEdge;
                                KeyParentHubFrame.BingindOption.UpdateData(BindingOptions.ToRightEdge, false);
                            }
                        }
                        else
                        {
                            if (input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption == BindingOptions.ToLeftEdge)
                            {
                                input.CommonParameters.KeyCreationInfo.HubParent.BindingOption = BindingOptions.ToRightEdge;
                                KeyParentHubFrame.BingindOption.UpdateData(BindingOptions.ToRightEdge, false);
                            }

                            if (input.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption == BindingOptions.ToRightEdge)
                            {
                                input.CommonParameters.KeyCreationInfo.HubParent.BindingOption = BindingOptions.ToLeftEdge;
                                KeyParentHubFrame.BingindOption.UpdateData(BindingOptions.ToLeftEdge, false);
                            }
                        }
                    }
                    else
                    {
                        KeyParentHubFrame.BingindOption.IsEnabled = true;
                    }

                    KeyParentHubFrame.BingindOption.IsVisible = false;
                }
            }

            // The engaged flags choose between the parent frames and the native frames for each
            // side below.
            var isSubcommand = handler.IsSubcommand;
            var forKeyAssemblyAndModelCreationInHub = input.CommonParameters.KeyCreationInfo.HubParent.IsEngaged;
            var forKeyAssemblyAndModelCreationInShaft = input.CommonParameters.KeyCreationInfo.ShaftParent.IsEngaged;
            var hubFragmentExists = handler.KeyJoint.HubFragment.HasValue();
            var shaftFragmentExists = handler.KeyJoint.ShaftFragment.HasValue();

            // The `as` cast gives null when the object is not an ExternalOperation.
            // UpdateObjectSelected then hides that selection.
            var hub = currentDocument.GetObjectById(input.CommonParameters.ConnectedHubPluginEntity.Id) as
              ExternalOperation;
            UpdateObjectSelected(hub, KeyParentHubFrame.ObjectSelected);
            var shaft = currentDocument.GetObjectById(input.CommonParameters.ConnectedShaftPluginEntity.Id) as
            ExternalOperation;
            UpdateObjectSelected(shaft, KeyParentShaftFrame.ObjectSelected);

            // Creation mode per side: None if no unlocked keyway, OnPluginDetail if the parent is
            // engaged, otherwise UsingNativeCommand.
            if (isSaved)
            {
                if (hasShaftKeywayToBeCreated)
                {
                    if (forKeyAssemblyAndModelCreationInShaft)
                    {
                        input.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.OnPluginDetail;
                    }
                    else
                    {
                        input.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.UsingNativeCommand;
                    }
                }
                else
                {
                    input.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.None;
                }

                if (hasHubKeywayToBeCreated)
                {
                    if (forKeyAssemblyAndModelCreationInHub)
                    {
                        input.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.OnPluginDetail;
                    }
                    else
                    {
                        input.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.UsingNativeCommand;
                    }
                }
                else
                {
                    input.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.None;
                }

                // Both stored flags are true when their toggle is checked.
                input.CommonParameters.CreateBore = NativeHubFrame.CreateBoreToggle.CheckState == CheckState.On;
                input.CommonParameters.AutoCylinderConeSearch = AutoCylinderConeSearchToggle.CheckState == CheckState.On;
            }
            else
            {
                NativeHubFrame.CreateBoreToggle.Load(input.CommonParameters.CreateBore);
                AutoCylinderConeSearchToggle.Load(input.CommonParameters.AutoCylinderConeSearch);
            }

            // Only the BaseKeyJointContext holds topology references; other contexts skip this
            // step.
            if (handler.Context is BaseKeyJointContext context)
            {
                if (handler.IsSaved)
                {
                    // One CylinderSelect control serves both surface kinds. ConnectedSurface picks
                    // whether its reference is stored as Cylinder or Cone.
                    context.ShaftTopolRefs.End = NativeShaftFrame.EndSelect.GetTopolReference();
                    if (context.ShaftTopolRefs.ConnectedSurface == TypeOfConnectedSurface.Cylinder)
                    {
                        context.ShaftTopolRefs.Cylinder = NativeShaftFrame.CylinderSelect.GetTopolReference();
                    }

                    if (context.ShaftTopolRefs.ConnectedSurface == TypeOfConnectedSurface.Cone)
                    {
                        context.ShaftTopolRefs.Cone = NativeShaftFrame.CylinderSelect.GetTopolReference();
                    }

                    context.HubTopolRefs.End = NativeHubFrame.EndSelect.GetTopolReference();
                    if (context.HubTopolRefs.ConnectedSurface == TypeOfConnectedSurface.Cylinder)
                    {
                        context.HubTopolRefs.Cylinder = NativeHubFrame.CylinderSelect.GetTopolReference();
                    }

                    if (context.HubTopolRefs.ConnectedSurface == TypeOfConnectedSurface.Cone)
                    {
                        context.HubTopolRefs.Cone = NativeHubFrame.CylinderSelect.GetTopolReference();
                    }
                }
                else
                {
                    NativeShaftFrame.EndSelect.LoadTopolReference(context.ShaftTopolRefs.End);
                    // Once a fragment exists for a side, its end and surface selectors are hidden
                    // but still loaded.
                    NativeShaftFrame.EndSelect.IsVisible = !handler.KeyJoint.ShaftFragment.HasValue();
                    if (context.ShaftTopolRefs.ConnectedSurface == TypeOfConnectedSurface.Cylinder)
                    {
                        NativeShaftFrame.CylinderSelect.LoadTopolReference(context.ShaftTopolRefs.Cylinder);
                        NativeShaftFrame.CylinderSelect.IsVisible = !handler.KeyJoint.ShaftFragment.HasValue();
                    }

                    if (context.ShaftTopolRefs.ConnectedSurface == TypeOfConnectedSurface.Cone)
                    {
                        NativeShaftFrame.CylinderSelect.LoadTopolReference(context.ShaftTopolRefs.Cone);
                        NativeShaftFrame.CylinderSelect.IsVisible = !handler.KeyJoint.ShaftFragment.HasValue();
                    }

                    NativeHubFrame.EndSelect.LoadTopolReference(context.HubTopolRefs.End);
                    NativeHubFrame.EndSelect.IsVisible = !handler.KeyJoint.HubFragment.HasValue();

                    if (context.HubTopolRefs.ConnectedSurface == TypeOfConnectedSurface.Cylinder)
                    {
                        NativeHubFrame.CylinderSelect.LoadTopolReference(context.HubTopolRefs.Cylinder);
                        NativeHubFrame.CylinderSelect.IsVisible = !handler.KeyJoint.HubFragment.HasValue();
                    }

                    if (context.HubTopolRefs.ConnectedSurface == TypeOfConnectedSurface.Cone)
                    {
                        NativeHubFrame.CylinderSelect.LoadTopolReference(context.HubTopolRefs.Cone);
                        NativeHubFrame.CylinderSelect.IsVisible = !handler.KeyJoint.HubFragment.HasValue();
                    }
                }
            }

            // A native frame is shown only when its side has an unlocked keyway and the parent is
            // not engaged. The parent frame needs the engaged parent, so per side the two frames
            // never show together.
            NativeHubFrame.Parent.IsVisible =
                (hubFragmentExists || hasHubKeywayToBeCreatedPrev) &&
                !forKeyAssemblyAndModelCreationInHub &&
                hasHubKeywayToBeCreated;
            KeyParentHubFrame.Parent.IsVisible =
                forKeyAssemblyAndModelCreationInHub && hasHubKeywayToBeCreatedPrev && hasHubKeywayToBeCreated;
            NativeShaftFrame.Parent.IsVisible =
                (shaftFragmentExists || hasShaftKeywayToBeCreatedPrev) &&
                !forKeyAssemblyAndModelCreationInShaft &&
                hasShaftKeywayToBeCreated;
            KeyParentShaftFrame.Parent.IsVisible =
                forKeyAssemblyAndModelCreationInShaft && hasShaftKeywayToBeCreatedPrev && hasShaftKeywayToBeCreated;

            // Index 0 marks the shaft side and 1 the hub side, matching the two Update calls
            // below.
            NativeShaftFrame.UpdateData(handler, 0);
            NativeHubFrame.UpdateData(handler, 1);

            KeyParentShaftFrame.Update(handler, 0);
            KeyParentHubFrame.Update(handler, 1);
            KeyParentShaftFrame.PluginEntityPartSelect.IsEnabled = true;
            KeyParentHubFrame.PluginEntityPartSelect.IsEnabled = true;

            // Rotation is folded only when beyond one full turn. For example, 370 becomes 10 and
            // -370 becomes -10, because % keeps the dividend's sign; exactly 360 or -360 is left
            // as is.
            if (KeyRotationNumeric.Value > 360.0)
            {
                KeyRotationNumeric.Set(KeyRotationNumeric.Value % 360.0, false);
            }

            if (KeyRotationNumeric.Value < -360.0)
            {
                KeyRotationNumeric.Set(KeyRotationNumeric.Value % 360.0, false);
            }

            // Non-taper offsets are clamped to zero or more. Taper keys keep whatever range the
            // control already has.
            if (keyType != KeyType.Taper)
            {
                OffsetAgainstBaseNumeric.SetRange(0, double.MaxValue);
            }

            if (!hasHubKeywayToBeCreated && !hasShaftKeywayToBeCreated)
            {
                KeyIsNotConnectedText.IsVisible = true;
            }
            else
            {
                KeyIsNotConnectedText.IsVisible = false;
            }

            // Bore creation is offered only while no fragment is selected in the hub frame.
            NativeHubFrame.CreateBoreToggle.IsVisible = NativeHubFrame.FragmentSelect.Objects.Count == 0;
            // This is hidden here, and nothing later in this method makes it visible again.
            AutoCylinderConeSearchToggle.IsVisible = false;
            switch (keyType)
            {
                case KeyType.Parallel:
                    ParallelKeyAssemblySpecificUpdate();
                    break;
                case KeyType.Woodruff:
                    WoodruffKeyAssemblySpecificUpdate();
                    break;
                case KeyType.Taper:
                    TaperKeyAssemblySpecificUpdate();
                    break;
                case KeyType.Tangential:
                    TangentialKeyAssemblySpecificUpdate();
                    break;
                case KeyType.Cylindrical:
                    CylindricalKeyAssemblySpecificUpdate();
                    break;
                default:
                    // Any key type outside the five handled ones ends the update with an
                    // exception.
                    throw ThrowArgumentOutOfRangeException(keyType);
            }

            // Runs after the type-specific update, so None hides the offset even where that
            // routine showed it.
            if (input.CommonParameters.KeyPositioningMaster == KeyPositioningMaster.None)
            {
                OffsetAgainstBaseNumeric.IsVisible = false;
            }
            else if (input.CommonParameters.KeyPositioningMaster == KeyPositioningMaster.Shaft)
            {
                OffsetAgainstBaseNumeric.Label = Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyOffsetAgainstShaftEnd;
            }
            else if (input.CommonParameters.KeyPositioningMaster == KeyPositioningMaster.Hub)
            {
                OffsetAgainstBaseNumeric.Label = Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyOffsetAgainstHubEnd;
            }

            // Called last because it reads and rewrites the stored binding options after the
            // frames and numerics are refreshed.
            SetBindingOptions();
        }

        /// <summary>
        /// Shows the given operation in a read-only selector. The selector is hidden when the
        /// operation is null.
        /// </summary>
        private void UpdateObjectSelected(ExternalOperation exOper, ObjectSelectControl control)
        {
            control.SetObject(exOper);
            control.IsEnabled = false;
            control.IsVisible = exOper != null;
        }
    }
}
