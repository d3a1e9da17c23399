/*
 * Implements the key-joint proxy operation of a 3D model. It holds references to the shaft, hub,
 * key and keyway fragments and to binding coordinate systems, and it persists, compares and copies
 * its KeyJointInput parameters through ParameterSerializer. SetShaftData and SetWheelData copy
 * step or bore geometry from a connected shaft or wheel plugin operation into Input. The static
 * Update… methods rebuild the lists of available parts and find the selected part again by its
 * stored id. GetKeyLeadingEntity chooses which side leads from the key type and what is selected,
 * and SetKeyBindingLCS and SetLeadingEntityDataToKey use that choice to set KeyBindingLCS, the
 * axial key offset and the leading axis.
 */
using System;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.ProxyObjects
{
    class KeyJoint : BaseProxyOperation, IMaterialParamsHolder
    {
        /// <summary>
        /// Slot numbers for stored references. Each value's integer is passed as the id of a
        /// ReferenceHolder in Init, so reordering the members changes the ids those holders use.
        /// ConnectedShaftPluginEntity and ConnectedHubPluginEntity get no holder in this class.
        /// </summary>
        internal enum References
        {
            ShaftDetailFragment,
            HubDetailFragment,
            KeyFragment,
            ShaftKeywayFragment,
            HubKeywayFragment,
            ConnectedShaftPluginEntity,
            ConnectedHubPluginEntity,
            KeyBindingLCS,
            ShaftKeywayBindingLCS,
            HubKeywayBindingLCS,
            ZeroAngleLCS,
        };

        public ReferenceHolder<Fragment3D> ShaftFragment { get; set; }
        public ReferenceHolder<Fragment3D> HubFragment { get; set; }
        /// <summary>
        /// Holds every key fragment. GetObjectsToDelete returns these fragments, and
        /// GetSelectableObjects appends them after the single-valued fragments.
        /// </summary>
        public ReferenceArrayHolder<Fragment3D> KeyFragmentArray { get; private set; }
        public ReferenceHolder<Fragment3D> ShaftKeywayFragment { get; private set; }
        public ReferenceHolder<Fragment3D> HubKeywayFragment { get; private set; }
        public ReferenceHolder<LCS> KeyBindingLCS { get; set; }
        public ReferenceHolder<PointsLCS> ShaftKeywayBindingLCS { get; set; }
        public ReferenceHolder<PointsLCS> HubKeywayBindingLCS { get; set; }
        public ReferenceHolder<PointsLCS> ZeroAngleLCS { get; set; }
        /// <summary>
        /// All persisted parameters. Read and Write serialize only this object, and Equals compares
        /// only this object, so references and the flags below take no part in either.
        /// </summary>
        public KeyJoints.KeyJointInput Input { get; set; }
        protected override int Version => 12;
        protected override int TypeID => 101;
        protected override string TypeName => Properties.Resources.IDS_ProxyObjectNames_KeyJoint;
        protected override int IconID => 0;
        protected override Commands CommandId => Commands.KeyJoint;

        public Key.KeyJointMaster KeyJointMaster { get; set; }
        /// <summary>
        /// When false, MakeGeometry fails before base.MakeGeometry is called. DeepAssign copies
        /// this flag, but Write does not store it.
        /// </summary>
        public bool IsGeometryAcceptable { get; set; } = true;

        /// <summary>
        /// Only IsHubInitialiationStage is read in this class. It gates the surface-type and
        /// cone-angle updates in both UpdateConnectedWheelOptions and UpdateConnectedShaftOptions.
        /// </summary>
        public bool IsShaftInitialiationStage { get; set; } = false;
        public bool IsHubInitialiationStage { get; set; } = false;

        /// <summary>
        /// Both constructors run Init, so every reference holder and Input exist as soon as the
        /// object is built.
        /// </summary>
        public KeyJoint()
        {
            Init();
        }

        /// <summary>
        /// The base class handles a command first. Only command id 184 is handled here, and it
        /// reports true once the connector has run.
        /// </summary>
        protected override bool OnCommand(int commandId, View view)
        {
            bool isProcessed = base.OnCommand(commandId, view);
            if (isProcessed)
            {
                return isProcessed;
            }

            if (commandId == 184)
            {
                ExternalOperation op = Operation;
                Document doc = op.Document;
                // The change handler must be initialised from the operation's document before
                // DocumentChangeHandler is read. All connector work below runs inside one
                // BeginChanges/EndChanges batch, and that batch is named after the operation, or
                // empty when there is no operation.
                InitChangeHandler(doc, op);

                var handler = DocumentChangeHandler;
                handler?.BeginChanges();
                JointUpdater jointUpdater = new JointUpdater();
                // The callback stored into the key proxy is SetPrototypeMode. Running it flips
                // prototype mode on this instance.
                jointUpdater.SaveToKeyProxy(new JointUpdater.UpdateKeyJoint(SetPrototypeMode), op);
                jointUpdater.RunKeyJointConnector(op, handler);
                handler.EndChanges(op?.Name ?? "");

                return true;
            }

            return false;
        }

        /// <summary>
        /// Toggles IsBodyPrototypeMode on this object. The key argument exists only so the method
        /// fits the JointUpdater.UpdateKeyJoint delegate, and it is not used.
        /// </summary>
        void SetPrototypeMode(KeyJoint key)
        {
            bool prototypeMode = IsBodyPrototypeMode;
            IsBodyPrototypeMode = !prototypeMode;
        }

        public KeyJoint(IntPtr ownerHandle) :
            base(ownerHandle)
        {
            Init();
        }

        /// <summary>
        /// Two key joints are equal when their Input parameters are equal. Reference holders and
        /// IsGeometryAcceptable are not compared, so joints bound to different fragments can still
        /// compare equal.
        /// </summary>
        protected override bool Equals(ProxyObject obj)
        {
            if (!(obj is KeyJoint other))
            {
                return false;
            }

            return ParameterSerializer<KeyJoints.KeyJointInput>.AreParametersEqual(Input, other.Input);
        }

        protected override void Read(System.IO.Stream stream, int version)
        {
            // Replaces the whole Input with a freshly deserialized one. The stream's version
            // number and this owner are handed to the deserializer, and no reference holders or
            // flags are read here.
            Input = new ParameterSerializer<KeyJoints.KeyJointInput>().Deserialize(stream, this, version);
        }

        protected override bool MakeGeometry()
        {
            // The Tangential and Cylindrical models must both report chosen entities, whatever the
            // current key type. Because && short-circuits, base geometry is built only when every
            // earlier check passes.
            return IsGeometryAcceptable && (Input.Tangential.Model.AreEntitiesChosen && 
                Input.Cylindrical.Model.AreEntitiesChosen) && base.MakeGeometry();
        }

        /// <summary>
        /// Each holder gets its References slot as id and this object as owner. Input is created
        /// last, with this object as owner as well.
        /// </summary>
        private void Init()
        {
            ShaftFragment = new ReferenceHolder<Fragment3D>((int)References.ShaftDetailFragment, this);
            HubFragment = new ReferenceHolder<Fragment3D>((int)References.HubDetailFragment, this);
            KeyFragmentArray = new ReferenceArrayHolder<Fragment3D>((int)References.KeyFragment, this);
            ShaftKeywayFragment = new ReferenceHolder<Fragment3D>((int)References.ShaftKeywayFragment, this);
            HubKeywayFragment = new ReferenceHolder<Fragment3D>((int)References.HubKeywayFragment, this);
            KeyBindingLCS = new ReferenceHolder<LCS>((int)References.KeyBindingLCS, this);
            ShaftKeywayBindingLCS = new ReferenceHolder<PointsLCS>((int)References.ShaftKeywayBindingLCS, this);
            HubKeywayBindingLCS = new ReferenceHolder<PointsLCS>((int)References.HubKeywayBindingLCS, this);
            ZeroAngleLCS = new ReferenceHolder<PointsLCS>((int)References.ZeroAngleLCS, this);
            Input = new KeyJoints.KeyJointInput(this);
        }

        protected override void Write(System.IO.Stream stream)
        {
            new ParameterSerializer<KeyJoints.KeyJointInput>().Serialize(stream, Input);
        }

        /// <summary>
        /// Copies another key joint into this one. The base part is always copied. When the other
        /// operation is not a KeyJoint, the method stops there.
        /// </summary>
        internal override void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
        {
            base.DeepAssign(otherOper, withReferences);
            if (!(otherOper is KeyJoint keyJointOper))
            {
                return;
            }

            // Single references are copied only on request, so a parameter-only copy keeps this
            // joint's own fragments and coordinate systems.
            if (withReferences)
            {
                ShaftFragment.Assign(keyJointOper.ShaftFragment);
                HubFragment.Assign(keyJointOper.HubFragment);
                KeyBindingLCS.Assign(keyJointOper.KeyBindingLCS);
                ShaftKeywayBindingLCS.Assign(keyJointOper.ShaftKeywayBindingLCS);
                HubKeywayBindingLCS.Assign(keyJointOper.HubKeywayBindingLCS);
                ShaftKeywayFragment.Assign(keyJointOper.ShaftKeywayFragment);
                HubKeywayFragment.Assign(keyJointOper.HubKeywayFragment);
                ZeroAngleLCS.Assign(keyJointOper.ZeroAngleLCS);
            }

            // Input.Assign runs first. The loop then assigns each parameter again, this time with
            // withReferences, so that any references held by the parameters are also copied or
            // skipped to match the caller's request.
            Input.Assign(keyJointOper.Input);
            IsGeometryAcceptable = keyJointOper.IsGeometryAcceptable;

            // Parameters are paired by position, and Zip stops at the shorter list. A pair is
            // skipped when either side is null: for lists [a, b, null] and [x, null, z], only a
            // receives x.
            foreach (var (thisParam, otherParam) in
                Input.GetInputParameters().Zip(keyJointOper.Input.GetInputParameters(), Tuple.Create).
                Where(pair => pair.Item1 != null && pair.Item2 != null))
            {
                thisParam.Assign(otherParam, withReferences);
            }

            if (withReferences)
            {
                // The key fragment array is copied last and only together with the other
                // references.
                ReferenceHolderUtils.Assign(this.KeyFragmentArray, keyJointOper.KeyFragmentArray);
            }
        }

        /// <summary>
        /// Reports whether any variable-driven value changed. When the base reports a change, the
        /// || skips the Input parameters entirely. Otherwise every non-null parameter is
        /// regenerated, because the non-short-circuit | keeps calling Regenerate even after one
        /// parameter has returned true.
        /// </summary>
        internal override bool CheckVariablesChanged(bool shouldRewrite)
        {
            bool inheritedVarsChanged = base.CheckVariablesChanged(shouldRewrite);

            return inheritedVarsChanged || Input.GetInputParameters().Where(param => param != null).
                Aggregate(false, (current, param) => current | param.Regenerate(shouldRewrite));
        }

        /// <summary>
        /// Gathers the objects that belong to this joint for selection: its own shaft, hub and
        /// keyway fragments, plus the parent fragments of the shaft and hub found by id in the
        /// build information for each joint part. The key fragments follow. Null entries, such as
        /// unset holders or ids the document cannot resolve, are dropped.
        /// </summary>
        internal override System.Collections.Generic.IEnumerable<ModelObject> GetSelectableObjects(Document doc)
        {
            var shaftParent = GearingAndJointHelper.GetParentInformationToBuild(Input, (int)JointPart.Shaft);
            var hubParent = GearingAndJointHelper.GetParentInformationToBuild(Input, (int)JointPart.Hub);
            var shaftFragment = doc.GetObjectById(shaftParent.ParentFragmentObjectId);
            var hubFragment = doc.GetObjectById(hubParent.ParentFragmentObjectId);

            return (new ModelObject[]
            {
                ShaftFragment.GetValue(),
                HubFragment.GetValue(),
                ShaftKeywayFragment.GetValue(),
                HubKeywayFragment.GetValue(),
                shaftFragment,
                hubFragment,
            })
            .Concat(KeyFragmentArray)
            .Where(it => !(it is null));
        }

        /// <summary>
        /// Runs when the joint is deleted. All steps share one change handler created with the
        /// BackByRemoval option.
        /// </summary>
        internal override void OnDeleteRecalculation(Document doc, ExternalOperation exOper)
        {
            var modelHandler = new DocumentChangesHandler(doc, DocumentChangesHandler.Options.BackByRemoval);
            modelHandler?.BeginChanges();

            // The key binding coordinate system is released before the joint proxy and its
            // operation are removed.
            KeyBindingLCS.SetReference(null);
            GearingAndJointHelper.RemoveJointProxyObject(exOper, doc, modelHandler);
            GearingAndJointHelper.DeleteSplineOrKeyOperationInDocument(exOper);
            modelHandler?.EndChanges((ExternalOperation)null);
            // File links are refreshed after the change batch has ended.
            doc?.FileLinks.RefreshAll();
        }

        /// <summary>
        /// Only key fragments are handed back for deletion. Shaft, hub and keyway fragments are
        /// left in the document.
        /// </summary>
        internal override System.Collections.Generic.IEnumerable<ModelObject> GetObjectsToDelete()
        {
            return KeyFragmentArray.Where(it => !(it is null));
        }

        /// <summary>
        /// True for every key type except Parallel. A parallel key counts only when it is bound to
        /// the shaft: a Taper key gives true, while a Parallel key bound to the hub gives false.
        /// </summary>
        internal bool IsKeywayBoundToShaft()
        {
            return Input.CommonParameters.KeyType != Key.KeyType.Parallel ||
                    Input.ParallelKey.Model.KeyBinding == Key.KeyBinding.ToShaft;
        }

        /// <summary>
        /// Returns the shaft fragment when the keyway is bound to the shaft and that fragment is
        /// set. In every other case it falls back to the hub fragment, which may itself be null.
        /// </summary>
        internal Fragment3D GetBindingFragment()
        {
            if (IsKeywayBoundToShaft() && this.ShaftFragment.Value != null)
            {
                return ShaftFragment.Value;
            }

            return HubFragment.Value;
        }

        /// <summary>
        /// Uses the same test as GetBindingFragment, so the returned LCS name always belongs to the
        /// same side as the fragment that method returns.
        /// </summary>
        internal string GetBindingShaftSideFaceLcs()
        {
            if (IsKeywayBoundToShaft() && this.ShaftFragment.Value != null)
            {
                return Input.CommonParameters.ShaftSideFaceLcsName;
            }
            else
            {
                return Input.CommonParameters.HubSideFaceLcsName;
            }
        }

        public void LoadMaterialParams(Document document)
        {
            Input.OperatingCharacteristics.LoadMaterials(document);
        }

        internal override IProxyOperEditor CreateEditor(EditorOptions options)
        {
            return new GearingsRefresher.KeyJointOperEditor(Operation, options.Document);
        }

        /// <summary>
        /// Copies the bore of a connected wheel into the key joint. A null wheel leaves everything
        /// unchanged. Bore data is copied only when Input asks for it, but the part refresh,
        /// binding LCS id, leading axis and keyway-on-plugin flags are set in both cases.
        /// </summary>
        public void SetWheelData(WheelOperation wheel, Document document)
        {
            if (wheel is null)
            {
                return;
            }


            // Held at zero and used as the second index, while the first index and every
            // Parameters index are also zero, so only the wheel's first hub entry is read.
            int hubIndex = 0;
            if (Input.GetBoreDataFromWheel())
            {
               // Any bore type other than Cylinder is handled as a cone.
               if (wheel.Input.Hub.HubBoreTypes.Get(0,hubIndex) == HubBoreType.Cylinder)
                {
                    Input.ParallelKey.Model.TypeOfConnectedHubSurface = Key.TypeOfConnectedSurface.Cylinder;
                    Input.SetTypeOfConnectedHubSurface(Key.TypeOfConnectedSurface.Cylinder);
                    // For a cylindrical bore the hub's inner diameter becomes the shaft diameter.
                    // The hub length is written to the custom, current and automatic lengths so
                    // that all three agree.
                    Input.SetShaftDiameter(wheel.Input.Hub.InnerDiameters.Parameters[0]);
                    Input.CommonParameters.CustomHubLength.Set(wheel.Input.Hub.Lengths.Parameters[0]);
                    Input.CommonParameters.HubLength.Set(wheel.Input.Hub.Lengths.Parameters[0]);
                    Input.CommonParameters.AutoHubLength.Set(wheel.Input.Hub.Lengths.Parameters[0]);
                }
                else
                {
                    Input.ParallelKey.Model.TypeOfConnectedHubSurface = Key.TypeOfConnectedSurface.Cone;
                    Input.SetTypeOfConnectedHubSurface(Key.TypeOfConnectedSurface.Cone);
                    // Only the cone branch sets HubBoreType explicitly. It also takes the left and
                    // right inner diameters, slope, nominal slope and cone side from the same
                    // first hub entry.
                    Input.CommonParameters.HubBoreType = Connector.Wheel.HubBoreType.Cone;
                    Input.CommonParameters.CustomHubLength.Set(wheel.Input.Hub.Lengths.Parameters[0]);
                    Input.CommonParameters.HubLength.Set(wheel.Input.Hub.Lengths.Parameters[0]);
                    Input.CommonParameters.AutoHubLength.Set(wheel.Input.Hub.Lengths.Parameters[0]);
                    Input.CommonParameters.CustomHubLeftDiameter.Set(wheel.Input.Hub.InnerLeftDiameters.Parameters[0]);
                    Input.CommonParameters.CustomHubRightDiameter.Set(wheel.Input.Hub.InnerRightDiameters.Parameters[0]);
                    Input.CommonParameters.ShaftSlope.Set(wheel.Input.Hub.ConeSlopes.Get(0,hubIndex));
                    Input.CommonParameters.ShaftSlopeNominal.Set(wheel.Input.Hub.ConeSlopeNominals.Get(0,hubIndex));
                    Input.CommonParameters.ConeSide = wheel.Input.Hub.ConeSideSelects.Get(0,hubIndex);
                }
            }

            // Rebuilds the hub part lists from whatever plugin entity ConnectedHubPluginEntity.Id
            // points to. When that id is 0, nothing is rebuilt.
            KeyJoint.UpdateEntityPartsConnectedAsHub(this, document);

            Input.CommonParameters.ConnectedHubPluginEntity.BindingLCSId = wheel.Input.Hub.BindingLCSIds.Get(0,hubIndex);
            Input.CommonParameters.LeadingAxis = wheel.Input.Model.LeadingAxis;
            // Marks the hub keyway as created on the plugin detail, which makes HasHub return true
            // from now on.
            Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = true;
            Input.CommonParameters.HubKeywayCreationMode = Key.KeywayCreationMode.OnPluginDetail;
        }


        /// <summary>
        /// Connects a shaft plugin operation to a key joint, either on an outer step (External) or
        /// on an internal step seen as the hub side (Internal). Geometry values are written to this
        /// instance's Input, while part lists, binding and selection are written to keyJoint's
        /// Input. A caller passing this object as keyJoint gets everything on one object.
        /// </summary>
        public void SetShaftData(ShaftOperation shaft, KeyJoint keyJoint, 
            StepLocation stepLocation, Document document)
        {
            string selectedPartName;

            int selectedShaftIndex = -1;

            var shaftDataFromWheelBit = Input.GetBoreDataFromWheel();
            var shaftDataFromShaftBit = Input.GetShaftStepDataFromShaft();

            switch (stepLocation)
            {
                case StepLocation.External:
                    // The chosen index indexes both the shaft's outer steps and
                    // AvailableShaftOuterPartNames, so it must be valid for both lists.
                    selectedShaftIndex = KeyCreationInfo.
                        FindFirstEmptyStep(keyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent);

                    // Step geometry is copied only when Input asks for shaft step data. A step
                    // body that is neither a cylinder nor a cone copies nothing.
                    if (shaftDataFromShaftBit)
                    {
                        if (shaft.Input.Geometry.OuterShaftSteps.List.ElementAt(selectedShaftIndex).Body is CylinderStepInput cylBody)
                        {
                            Input.SetShaftDiameter(cylBody.Diameter);
                            Input.SetTypeOfConnectedShaftSurface(Key.TypeOfConnectedSurface.Cylinder);
                            Input.CommonParameters.ShaftLength.Set(cylBody.Length);
                        }
                        else if (shaft.Input.Geometry.OuterShaftSteps.List.ElementAt(selectedShaftIndex).Body is ConeStepInput conBody)
                        {
                            // A cone step is described by its mean diameter: left 40 and right 30
                            // give 35.
                            Input.SetShaftDiameter((conBody.DiameterLeft + conBody.DiameterRight) / 2);
                            Input.SetTypeOfConnectedShaftSurface(Key.TypeOfConnectedSurface.Cone);
                            Input.CommonParameters.ShaftLength.Set(conBody.Length);
                            Input.CommonParameters.ConeSide = conBody.ConeSide;
                            Input.CommonParameters.CustomShaftLength.Set(conBody.Length);
                            Input.CommonParameters.CustomShaftLeftDiameter.Set(conBody.ConeDiameterLeft);
                            Input.CommonParameters.CustomShaftRightDiameter.Set(conBody.ConeDiameterRight);
                            // The slope is the length divided by the absolute difference of the
                            // diameters: length 50 with diameters 40 and 30 gives 50 / 10 = 5.
                            Input.CommonParameters.ShaftSlope.Set(conBody.Length / Math.Abs
                                (conBody.DiameterLeft - conBody.DiameterRight));
                        }
                    }

                    // The parts must be refreshed before the selected name is read, because the
                    // name list is rebuilt from the connected shaft's outer steps. That rebuild
                    // happens only when ConnectedShaftPluginEntity.Id is nonzero.
                    UpdateEntityPartsConnectedAsShaft(keyJoint, document);

                    selectedPartName = keyJoint.Input.CommonParameters.
                        AvailableShaftOuterPartNames[selectedShaftIndex];

                    // Rebuilt as the positions 0 to Count - 1 of the outer steps, and its count
                    // becomes the number of parts to connect.
                    keyJoint.Input.CommonParameters.AvailableShaftOuterParts.Clear();
                    for (int availableShaft = 0; availableShaft < 
                        shaft.Input.Geometry.OuterShaftSteps.List.Count; availableShaft++)
                    {
                        keyJoint.Input.CommonParameters.AvailableShaftOuterParts.Add(availableShaft);
                    }

                    keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.NumberOfPartsToConnect =
                        keyJoint.Input.CommonParameters.AvailableShaftOuterParts.Count;

                    // Takes effect only when GetKeyLeadingEntity returns PluginShaft. Otherwise
                    // KeyBindingLCS keeps its previous reference.
                    keyJoint.SetKeyBindingLCS((int)JointPart.Shaft,
                        shaft.BaseLCS.Value as PointsLCS);

                    keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.BindingLCSId = (ulong)shaft.BaseLCS.Value.ObjectId;

                    keyJoint.Input.CommonParameters.IsShaftKeywayCreatedOnPluginEntity = true;
                    keyJoint.Input.CommonParameters.ShaftKeywayCreationMode = Key.KeywayCreationMode.OnPluginDetail;

                    // Ids and indexes are found by matching the step name. Each lookup returns -1
                    // when no outer step has that name.
                    keyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.SelectedId =
                        GetShaftStepIdByIndexName(shaft, selectedPartName, stepLocation);
                    keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.SelectedId =
                        GetShaftStepIdByIndexName(shaft, selectedPartName, stepLocation);
                    keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.SelectedIndex =
                        GetShaftStepIndexByIndexName(shaft, selectedPartName, stepLocation);

                    // SelectedShaftPartId mirrors the parent's selected id, so
                    // ResetShaftPartIndexById can find the position again after the lists are
                    // rebuilt.
                    keyJoint.Input.CommonParameters.SelectedShaftPartId =
                        keyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.SelectedId;
                    keyJoint.Input.CommonParameters.SelectedShaftPartIndex = selectedShaftIndex;

                    break;
                case StepLocation.Internal:
                    // The internal branch mirrors the external one, but it uses the hub parent,
                    // the shaft's internal steps and the hub-side fields. It copies geometry only
                    // when Input asks for bore data from a wheel.
                    selectedShaftIndex = KeyCreationInfo.
                        FindFirstEmptyStep(keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent);

                    if (shaftDataFromWheelBit)
                    {
                        if (shaft.Input.Geometry.InternalShaftSteps.List.ElementAt(selectedShaftIndex).Body is CylinderStepInput cylBody)
                        {
                            keyJoint.Input.SetShaftDiameter(cylBody.Diameter);
                            Input.SetTypeOfConnectedShaftSurface(Key.TypeOfConnectedSurface.Cylinder);
                            // For a cylindrical internal step the current and automatic hub
                            // lengths are set through Value rather than Set, and the custom hub
                            // length is not changed.
                            Input.CommonParameters.HubLength.Value = cylBody.Length;
                            Input.CommonParameters.AutoHubLength.Value = cylBody.Length;
                        }
                        else if (shaft.Input.Geometry.InternalShaftSteps.List.ElementAt(selectedShaftIndex).Body is ConeStepInput conBody)
                        {
                            Input.SetShaftDiameter((conBody.DiameterLeft + conBody.DiameterRight) / 2);
                            Input.SetTypeOfConnectedShaftSurface(Key.TypeOfConnectedSurface.Cone);
                            Input.CommonParameters.ShaftLength.Set(conBody.Length);
                            Input.CommonParameters.ConeSide = conBody.ConeSide;
                            Input.CommonParameters.CustomHubLength.Set(conBody.Length);
                            Input.CommonParameters.HubLength.Set(conBody.Length);
                            Input.CommonParameters.AutoHubLength.Set(conBody.Length);
                            Input.CommonParameters.CustomHubLeftDiameter.Set(conBody.ConeDiameterLeft);
                            Input.CommonParameters.CustomHubRightDiameter.Set(conBody.ConeDiameterRight);
                            Input.CommonParameters.ShaftSlope.Set(conBody.Length / Math.Abs
                                (conBody.DiameterLeft - conBody.DiameterRight));
                        }
                    }

                    // For the Internal case this rebuilds AvailableWheelInnerPartNames from the
                    // internal step names, but only when the hub plugin id is nonzero. The name is
                    // read from that list next.
                    UpdateEntityPartsConnectedAsHub(keyJoint, document);

                    selectedPartName = keyJoint.Input.CommonParameters.
                        AvailableWheelInnerPartNames[selectedShaftIndex];

                    keyJoint.Input.CommonParameters.AvailableShaftInnerParts.Clear();
                    for (int availableShaft = 0; availableShaft < 
                        shaft.Input.Geometry.InternalShaftSteps.List.Count; availableShaft++)
                    {
                        keyJoint.Input.CommonParameters.AvailableShaftInnerParts.Add(availableShaft);
                    }

                    keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.NumberOfPartsToConnect =
                        keyJoint.Input.CommonParameters.AvailableShaftInnerParts.Count;

                    // Takes effect only when the leading entity is PluginHub.
                    keyJoint.SetKeyBindingLCS((int)JointPart.Hub,
                        shaft.BaseLCS.Value as PointsLCS);

                    keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.BindingLCSId = (ulong)shaft.BaseLCS.Value.ObjectId;

                    keyJoint.Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity = true;
                    keyJoint.Input.CommonParameters.HubKeywayCreationMode = Key.KeywayCreationMode.OnPluginDetail;

                    keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.SelectedId =
                        GetShaftStepIdByIndexName(shaft, selectedPartName, stepLocation);
                    keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.SelectedId =
                        GetShaftStepIdByIndexName(shaft, selectedPartName, stepLocation);
                    keyJoint.Input.CommonParameters.SelectedWheelPartIndex =
                        GetShaftStepIndexByIndexName(shaft, selectedPartName, stepLocation);
                    keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.SelectedIndex =
                        GetShaftStepIndexByIndexName(shaft, selectedPartName, stepLocation);

                    keyJoint.Input.CommonParameters.SelectedWheelPartId =
                        keyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.SelectedId;
                    // This assignment replaces the index found by name a few lines above with the
                    // index of the first empty step.
                    keyJoint.Input.CommonParameters.SelectedWheelPartIndex = selectedShaftIndex;
                    break;
            }
        }

        /// <summary>
        /// Scans the outer steps for External, and the internal steps for any other location. It
        /// returns the Index of the first step whose name matches, or -1 when no step matches or
        /// the list is empty.
        /// </summary>
        public int GetShaftStepIndexByIndexName(ShaftOperation shaftOperation, string indexName, StepLocation stepLocation)
        {
            if (stepLocation == StepLocation.External)
            {
                foreach (var step in shaftOperation.Input.Geometry.OuterShaftSteps.List)
                {
                    if (step.Name == indexName)
                    {
                        return step.Index;
                    }
                }
            }
            else
            {
                foreach (var step in shaftOperation.Input.Geometry.InternalShaftSteps.List)
                {
                    if (step.Name == indexName)
                    {
                        return step.Index;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Same scan as GetShaftStepIndexByIndexName, but it returns the matching step's Id, again
        /// -1 when no step matches.
        /// </summary>
        public int GetShaftStepIdByIndexName(ShaftOperation shaftOperation, string indexName, StepLocation stepLocation)
        {
            if (stepLocation == StepLocation.External)
            {
                foreach (var step in shaftOperation.Input.Geometry.OuterShaftSteps.List)
                {
                    if (step.Name == indexName)
                    {
                        return step.Id;
                    }
                }
            }
            else
            {
                foreach (var step in shaftOperation.Input.Geometry.InternalShaftSteps.List)
                {
                    if (step.Name == indexName)
                    {
                        return step.Id;
                    }
                }
            }
            return -1;
        }


        /// <summary>
        /// Refreshes the shaft-side part lists from the plugin entity connected as the shaft. An id
        /// of 0 means no plugin entity is connected. The object is looked up once for each possible
        /// plugin type, and a shaft also has its references updated before its parts and options
        /// are read.
        /// </summary>
        public static void UpdateEntityPartsConnectedAsShaft(KeyJoint keyJoint, Document document)
        {
            if (keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id is 0)
            {
                return;
            }

            if ((document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id) as ExternalOperation)?.ConstObject
                is ShaftOperation shaft)
            {
                shaft.UpdateReferences(document);
                KeyJoint.UpdateConnectedShaftParts(shaft, keyJoint, Key.KeywayEntity.Shaft);
                KeyJoint.UpdateConnectedShaftOptions(shaft, keyJoint, Key.KeywayEntity.Shaft);
            }

            if ((document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id) as ExternalOperation)?.ConstObject
                is WheelOperation wheel)
            {
                KeyJoint.UpdateConnectedWheelParts(wheel, keyJoint, Key.KeywayEntity.Shaft);
            }
        }

        /// <summary>
        /// Refreshes the hub-side part lists. It returns early when no hub plugin id is set or when
        /// the id does not resolve to an external operation. A shaft serves as the hub through its
        /// internal steps, and a wheel through its hub entries. Unlike the shaft-side path, the
        /// shaft's references are not updated first.
        /// </summary>
        public static void UpdateEntityPartsConnectedAsHub(KeyJoint keyJoint, Document document)
        {
            if (keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.Id is 0 ||
                !(document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.Id) is ExternalOperation operToWheel))
            {
                return;
            }

            if (operToWheel.ConstObject is ShaftOperation shaft)
            {
                KeyJoint.UpdateConnectedShaftParts(shaft, keyJoint, Key.KeywayEntity.Hub);
                KeyJoint.UpdateConnectedShaftOptions(shaft, keyJoint, Key.KeywayEntity.Hub);
                return;
            }

            if (operToWheel.ConstObject is WheelOperation wheel)
            {
                KeyJoint.UpdateConnectedWheelParts(wheel, keyJoint, Key.KeywayEntity.Hub);
                KeyJoint.UpdateConnectedWheelOptions(wheel, keyJoint, Key.KeywayEntity.Hub);
                return;
            }
        }

        /// <summary>
        /// Only the Hub case does anything. It rebuilds three parallel lists from the wheel's hubs
        /// (position, name and id) with one entry per hub, so the lists stay the same length.
        /// </summary>
        public static void UpdateConnectedWheelParts(WheelOperation wheel, KeyJoint keyJoint, Key.KeywayEntity keywayEntity)
        {
            var keyJointInput = keyJoint.Input.CommonParameters;
            int hubIndex = 0;
            switch (keywayEntity)
            {
                case Key.KeywayEntity.Hub:
                    {
                        keyJointInput.ConnectedHubPluginEntity.NumberOfPartsToConnect = wheel.Input.Hub.Count;
                        keyJointInput.AvailableWheelInnerParts.Clear();
                        keyJointInput.AvailableWheelInnerPartNames.Clear();
                        keyJointInput.AvailableWheelInnerPartIds.Clear();

                        for (int availableShaft = 0; availableShaft < keyJointInput.ConnectedHubPluginEntity.NumberOfPartsToConnect; 
                             availableShaft++)
                        {
                            keyJointInput.AvailableWheelInnerParts.Add(availableShaft);
                            keyJointInput.AvailableWheelInnerPartNames.Add(wheel.Input.Hub.Names[availableShaft].Name);
                            keyJointInput.AvailableWheelInnerPartIds.Add(wheel.Input.Hub.IDs[availableShaft]);
                        }

                        // The stored selected index is used without a range check, so it must be a
                        // valid position in the wheel's hub Lengths and OffsetsX.
                        int selectedIndex = keyJointInput.ConnectedHubPluginEntity.SelectedIndex;
                        keyJoint.Input.SetHubLength(wheel.Input.Hub.Lengths.Parameters[selectedIndex]);
                        keyJoint.Input.SetIfHubReversed(wheel.Input.Hub.IsHubReversed.Get(selectedIndex, hubIndex));
                        // Runs after the lists are rebuilt so that SelectedWheelPartIndex points
                        // at the entry whose id matches SelectedWheelPartId.
                        KeyJoint.ResetWheelPartIndexById(keyJoint, keywayEntity);
                        keyJoint.Input.CommonParameters.AdditionalAxialKeyOffset = wheel.Input.Hub.OffsetsX.Parameters[selectedIndex];
                        break;
                    }
            }
        }

        /// <summary>
        /// Reads only the wheel's first hub part. Binding options are always copied. Hub length,
        /// bore surface type and cone angle are set only during hub initialisation.
        /// </summary>
        public static void UpdateConnectedWheelOptions(WheelOperation wheel, KeyJoint keyJoint, Key.KeywayEntity keywayEntity)
        {
            int wheelPartIndex = 0;
            int hubIndex = 0;
            if (wheel is null)
            {
                return;
            }

            keyJoint.Input.CommonParameters.HubKeywayBindingOptions = 
                    wheel.Input.Hub.BindingOptions.Get(wheelPartIndex, hubIndex);

            if (!(wheel is null) && keyJoint.IsHubInitialiationStage)
            {
                keyJoint.Input.SetHubLength(wheel.Input.Hub.Lengths.Parameters[wheelPartIndex]);
                keyJoint.Input.CommonParameters.HubKeywayBindingOptions =
                    wheel.Input.Hub.BindingOptions.Get(wheelPartIndex, hubIndex);

                if (wheel.Input.Hub.HubBoreTypes.Get(wheelPartIndex, hubIndex) == HubBoreType.Cylinder)
                {
                    keyJoint.Input.ParallelKey.Model.TypeOfConnectedHubSurface = Key.TypeOfConnectedSurface.Cylinder;
                    keyJoint.Input.SetTypeOfConnectedHubSurface(Key.TypeOfConnectedSurface.Cylinder);
                    // A cylindrical bore has no taper, so the cone angle is reset to 0.
                    keyJoint.Input.CommonParameters.ConeAngle = 0.0;
                }
                else
                {
                    keyJoint.Input.ParallelKey.Model.TypeOfConnectedHubSurface = Key.TypeOfConnectedSurface.Cone;
                    keyJoint.Input.SetTypeOfConnectedHubSurface(Key.TypeOfConnectedSurface.Cone);
                    keyJoint.Input.CommonParameters.ConeAngle = wheel.Input.Hub.ConeAngles.Parameters[wheelPartIndex];

                    if (wheel.Input.Hub.InnerLeftDiameters.Parameters[wheelPartIndex] >
                        wheel.Input.Hub.InnerRightDiameters.Parameters[wheelPartIndex])
                    {
                        // The cone angle is negated when the bore narrows from left to right: left
                        // 30 and right 20 with a 5° angle give -5°.
                        keyJoint.Input.CommonParameters.ConeAngle *= -1;
                    }
                }
            };
        }

        /// <summary>
        /// For Shaft, it fills the outer-part lists from the outer steps. For Hub, it fills the
        /// wheel-inner lists from the internal steps. Both cases store their count in
        /// ConnectedShaftPluginEntity.NumberOfPartsToConnect. Each case reads the body length of
        /// the first step, so the list must contain at least one step.
        /// </summary>
        public static void UpdateConnectedShaftParts(ShaftOperation shaft, KeyJoint keyJoint, Key.KeywayEntity keywayEntity)
        {
            var keyJointInput = keyJoint.Input.CommonParameters;
            switch (keywayEntity)
            {
                case Key.KeywayEntity.Shaft:
                    keyJointInput.ConnectedShaftPluginEntity.NumberOfPartsToConnect = shaft.Input.Geometry.OuterShaftSteps.List.Count;
                    keyJointInput.AvailableShaftOuterParts.Clear();
                    keyJointInput.AvailableShaftOuterPartNames.Clear();
                    keyJointInput.AvailableShaftOuterPartIds.Clear();

                    for (int availableShaft = 0; availableShaft < 
                        keyJointInput.ConnectedShaftPluginEntity.NumberOfPartsToConnect; availableShaft++)
                    {
                        keyJointInput.AvailableShaftOuterParts.Add(availableShaft);
                        keyJointInput.AvailableShaftOuterPartNames.Add(shaft.Input.Geometry.OuterShaftSteps.List[availableShaft].Name);
                        keyJointInput.AvailableShaftOuterPartIds.Add(shaft.Input.Geometry.OuterShaftSteps.List[availableShaft].Id);
                    }

                    keyJoint.Input.SetShaftLength(shaft.Input.Geometry.OuterShaftSteps.List[0].Body.Length);

                    KeyJoint.ResetShaftPartIndexById(keyJoint, keywayEntity);
                    break;

                case Key.KeywayEntity.Hub:
                    keyJointInput.ConnectedShaftPluginEntity.NumberOfPartsToConnect = shaft.Input.Geometry.InternalShaftSteps.List.Count;
                    keyJointInput.AvailableWheelInnerParts.Clear();
                    keyJointInput.AvailableWheelInnerPartNames.Clear();
                    keyJointInput.AvailableWheelInnerPartIds.Clear();

                    for (int availableShaft = 0; availableShaft <
                        keyJointInput.ConnectedShaftPluginEntity.NumberOfPartsToConnect; availableShaft++)
                    {
                        keyJointInput.AvailableWheelInnerParts.Add(availableShaft);
                        keyJointInput.AvailableWheelInnerPartNames.Add(shaft.Input.Geometry.InternalShaftSteps.List[availableShaft].Name);
                        keyJointInput.AvailableWheelInnerPartIds.Add(shaft.Input.Geometry.InternalShaftSteps.List[availableShaft].Id);
                    }

                    keyJoint.Input.SetHubLength(shaft.Input.Geometry.InternalShaftSteps.List[0].Body.Length);

                    KeyJoint.ResetShaftPartIndexById(keyJoint, keywayEntity);
                    break;
            }
        }

        /// <summary>
        /// Finds the selected step by its stored id and returns when none is found. Surface type
        /// and cone angle are set only during hub initialisation and only for an outer step, while
        /// the keyway binding option is always copied from the step's modification.
        /// </summary>
        public static void UpdateConnectedShaftOptions(ShaftOperation shaft, KeyJoint keyJoint, Key.KeywayEntity keywayEntity)
        {
            int selectedShaftIndex = GetShaftStepIndexConnectedToKeyJoint(shaft, keyJoint, keywayEntity);

            if (selectedShaftIndex < 0) { return; }

            if (keyJoint.IsHubInitialiationStage)
            {
                switch (keywayEntity)
                {
                    case Key.KeywayEntity.Shaft:
                        if (shaft.Input.Geometry.OuterShaftSteps.List.ElementAt(selectedShaftIndex).Body is CylinderStepInput cylBody)
                        {
                            keyJoint.Input.SetTypeOfConnectedShaftSurface(Key.TypeOfConnectedSurface.Cylinder);
                            keyJoint.Input.CommonParameters.ConeAngle = 0.0;
                        }
                        else if (shaft.Input.Geometry.OuterShaftSteps.List.ElementAt(selectedShaftIndex).Body is ConeStepInput conBody)
                        {
                            keyJoint.Input.SetTypeOfConnectedShaftSurface(Key.TypeOfConnectedSurface.Cone);
                            keyJoint.Input.CommonParameters.ConeAngle = conBody.Angle;
                            // The same sign rule as for wheel bores applies: a cone that is wider
                            // on the left gets a negative angle.
                            if (conBody.DiameterLeft > conBody.DiameterRight)
                            { 
                                keyJoint.Input.CommonParameters.ConeAngle *= -1; 
                            }
                        }

                        break;

                    case Key.KeywayEntity.Hub:
                        break;
                }
            }

            if (keywayEntity == Key.KeywayEntity.Hub)
            {
                keyJoint.Input.CommonParameters.HubKeywayBindingOptions = shaft.Input.Geometry.
                        InternalShaftSteps.List.ElementAt(selectedShaftIndex).Modification.BindingOption;
            }
            else
            {
                keyJoint.Input.CommonParameters.ShaftKeywayBindingOptions = shaft.Input.Geometry.
                        OuterShaftSteps.List.ElementAt(selectedShaftIndex).Modification.BindingOption;
            }
        }

        public static int GetWheelHubIndexConnectedToKeyJoint(WheelOperation wheel, KeyJoint keyJoint, Key.KeywayEntity keywayEntity)
        {
            return -1;
        }

        /// <summary>
        /// Compares each step's Id with ShaftParent.SelectedId in both cases, using outer steps for
        /// Shaft and internal steps for Hub. It returns the step's Index, or -1. Callers pass the
        /// result to ElementAt, so they rely on a step's Index matching its list position.
        /// </summary>
        public static int GetShaftStepIndexConnectedToKeyJoint(ShaftOperation shaft, KeyJoint keyJoint, Key.KeywayEntity keywayEntity)
        {
            var id = keyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.SelectedId;

            switch (keywayEntity)
            {
                case Key.KeywayEntity.Shaft:
                    foreach (var step in shaft.Input.Geometry.OuterShaftSteps.List)
                    {
                        if (step.Id == id)
                        {
                            return step.Index;
                        }
                    }
                    break;

                case Key.KeywayEntity.Hub:
                    foreach (var step in shaft.Input.Geometry.InternalShaftSteps.List)
                    {
                        if (step.Id == id)
                        {
                            return step.Index;
                        }
                    }
                    break;
            }

            return -1;
        }

        /// <summary>
        /// Sets SelectedWheelPartIndex to the last position whose id equals SelectedWheelPartId.
        /// When no id matches, the index is left as it was. The id list must be at least as long as
        /// the parts list, which UpdateConnectedWheelParts ensures.
        /// </summary>
        public static void ResetWheelPartIndexById(KeyJoint keyJoint, Key.KeywayEntity keywayEntity)
        {
            switch (keywayEntity)
            {
                case Key.KeywayEntity.Hub:
                    for (int i = 0; i < keyJoint.Input.CommonParameters.AvailableWheelInnerParts.Count; i++)
                    {
                        if (keyJoint.Input.CommonParameters.AvailableWheelInnerPartIds[i] ==
                            keyJoint.Input.CommonParameters.SelectedWheelPartId)
                        {
                            keyJoint.Input.CommonParameters.SelectedWheelPartIndex = i;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Sets SelectedShaftPartIndex to the last outer-part position whose id equals
        /// SelectedShaftPartId, and leaves it unchanged when no id matches. Both cases scan the
        /// outer-part lists.
        /// </summary>
        public static void ResetShaftPartIndexById(KeyJoint keyJoint, Key.KeywayEntity keywayEntity)
        {
            switch (keywayEntity)
            {
                case Key.KeywayEntity.Shaft:
                    for (int i = 0; i < keyJoint.Input.CommonParameters.AvailableShaftOuterParts.Count; i++)
                    {
                        if (keyJoint.Input.CommonParameters.AvailableShaftOuterPartIds[i] ==
                            keyJoint.Input.CommonParameters.SelectedShaftPartId)
                        {
                            keyJoint.Input.CommonParameters.SelectedShaftPartIndex = i;
                        }
                    }

                    break;
                case Key.KeywayEntity.Hub:
                    for (int i = 0; i < keyJoint.Input.CommonParameters.AvailableShaftOuterParts.Count; i++)
                    {
                        if (keyJoint.Input.CommonParameters.AvailableShaftOuterPartIds[i] ==
                            keyJoint.Input.CommonParameters.SelectedShaftPartId)
                        {
                            keyJoint.Input.CommonParameters.SelectedShaftPartIndex = i;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Applies the leading entity's binding to the key. Native sides and None clear
        /// KeyBindingLCS, zero the axial offset and lead along X. Plugin sides take the plugin's
        /// base LCS and use the start coordinate, or hub offset, at index as the axial offset.
        /// </summary>
        public static void SetLeadingEntityDataToKey(KeyJoint keyJoint, ExternalOperation externalOperation,
            Key.KeyLeadingEntity keyLeadingEntity, Document document, int index = 0)
        {
            // Both operations are looked up up front. In the plugin cases the matching lookup must
            // succeed, since ConstObject is read from it without a null check.
            var operShaft = document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedShaftPluginEntity.Id) as ExternalOperation;
            var operHub = document.GetObjectById(keyJoint.Input.CommonParameters.ConnectedHubPluginEntity.Id) as ExternalOperation;
            switch (keyLeadingEntity)
            {
                case Key.KeyLeadingEntity.NativeShaft:
                    {
                        keyJoint.KeyBindingLCS.SetReference(null);
                        keyJoint.Input.CommonParameters.AdditionalAxialKeyOffset = 0;
                        keyJoint.Input.CommonParameters.LeadingAxis = Connector.Wheel.LeadingAxis.X;
                    }
                    break;

                case Key.KeyLeadingEntity.PluginShaft:
                    {
                        if (operShaft.ConstObject is ShaftOperation shaft)
                        {
                            // SetKeyBindingLCS recomputes the leading entity and binds only if it
                            // is still PluginShaft.
                            keyJoint.SetKeyBindingLCS((int)JointPart.Shaft, shaft.BaseLCS.Value as PointsLCS);
                            keyJoint.Input.CommonParameters.AdditionalAxialKeyOffset = shaft.Input.Geometry.
                                OuterShaftSteps.List.ElementAt(index).Body.StartCoordinate;
                            keyJoint.Input.CommonParameters.LeadingAxis = Connector.Wheel.LeadingAxis.X;
                        }
                    }
                    break;

                case Key.KeyLeadingEntity.NativeHub:
                    {
                        keyJoint.KeyBindingLCS.SetReference(null);
                        keyJoint.Input.CommonParameters.AdditionalAxialKeyOffset = 0;
                        keyJoint.Input.CommonParameters.LeadingAxis = Connector.Wheel.LeadingAxis.X;
                    }
                    break;

                case Key.KeyLeadingEntity.PluginHub:
                    {
                        if (operHub.ConstObject is ShaftOperation shaft)
                        {
                            keyJoint.SetKeyBindingLCS((int)JointPart.Hub, shaft.BaseLCS.Value as PointsLCS);
                            keyJoint.Input.CommonParameters.AdditionalAxialKeyOffset = shaft.Input.Geometry.
                                InternalShaftSteps.List.ElementAt(index).Body.StartCoordinate;
                            keyJoint.Input.CommonParameters.LeadingAxis = Connector.Wheel.LeadingAxis.X;
                        }
                        else if (operHub.ConstObject is WheelOperation wheel)
                        {
                            // A wheel serving as the hub also supplies its own leading axis
                            // instead of X.
                            keyJoint.SetKeyBindingLCS((int)JointPart.Hub, wheel.BaseLCS.Value);
                            keyJoint.Input.CommonParameters.AdditionalAxialKeyOffset = wheel.Input.Hub.OffsetsX.Parameters[index];
                            keyJoint.Input.CommonParameters.LeadingAxis = wheel.Input.Model.LeadingAxis;
                        }
                    }
                    break;
                default:
                    {
                        keyJoint.KeyBindingLCS.SetReference(null);
                        keyJoint.Input.CommonParameters.AdditionalAxialKeyOffset = 0;
                        keyJoint.Input.CommonParameters.LeadingAxis = Connector.Wheel.LeadingAxis.X;
                        break;
                    }
            }
        }

        /// <summary>
        /// Picks the side that positions the key by checking a fixed priority list for each key
        /// type. A parallel key bound to the shaft, and a Woodruff key, check native shaft, plugin
        /// shaft, native hub, then plugin hub. A parallel key bound to the hub, and a Taper key,
        /// check the hub sides first. Tangential keys consider only the hub sides and Cylindrical
        /// keys only the shaft sides. For example, a Taper key with a plugin shaft and a native hub
        /// gives NativeHub.
        /// </summary>
        public Key.KeyLeadingEntity GetKeyLeadingEntity()
        {
            switch (Input.CommonParameters.KeyType)
            {
                case Key.KeyType.Parallel:
                    if (Input.ParallelKey.Model.KeyBinding == Key.KeyBinding.ToShaft)
                    {
                        if (DoesNativeShaftExist())
                        {
                            return Key.KeyLeadingEntity.NativeShaft;
                        }
                        else if (DoesPluginShaftExist())
                        {
                            return Key.KeyLeadingEntity.PluginShaft;
                        }
                        else if (DoesNativeHubExist())
                        {
                            return Key.KeyLeadingEntity.NativeHub;
                        }
                        else if (DoesPluginHubExist())
                        {
                            return Key.KeyLeadingEntity.PluginHub;
                        }
                        return Key.KeyLeadingEntity.None;
                    } 
                    else
                    {
                        if (DoesNativeHubExist())
                        {
                            return Key.KeyLeadingEntity.NativeHub;
                        }
                        else if (DoesPluginHubExist())
                        {
                            return Key.KeyLeadingEntity.PluginHub;
                        }
                        else if (DoesNativeShaftExist())
                        {
                            return Key.KeyLeadingEntity.NativeShaft;
                        }
                        else if (DoesPluginShaftExist())
                        {
                            return Key.KeyLeadingEntity.PluginShaft;
                        }
                        return Key.KeyLeadingEntity.None;
                    }

                case Key.KeyType.Woodruff:
                    if (DoesNativeShaftExist())
                    {
                        return Key.KeyLeadingEntity.NativeShaft;
                    }
                    else if (DoesPluginShaftExist())
                    {
                        return Key.KeyLeadingEntity.PluginShaft;
                    }
                    else if (DoesNativeHubExist())
                    {
                        return Key.KeyLeadingEntity.NativeHub;
                    }
                    else if (DoesPluginHubExist())
                    {
                        return Key.KeyLeadingEntity.PluginHub;
                    }
                    return Key.KeyLeadingEntity.None;

                case Key.KeyType.Taper:
                    if (DoesNativeHubExist())
                    {
                        return Key.KeyLeadingEntity.NativeHub;
                    }
                    else if (DoesPluginHubExist())
                    {
                        return Key.KeyLeadingEntity.PluginHub;
                    }
                    else if (DoesNativeShaftExist())
                    {
                        return Key.KeyLeadingEntity.NativeShaft;
                    }
                    else if (DoesPluginShaftExist())
                    {
                        return Key.KeyLeadingEntity.PluginShaft;
                    }
                    return Key.KeyLeadingEntity.None;

                case Key.KeyType.Tangential:
                    if (DoesNativeHubExist())
                    {
                        return Key.KeyLeadingEntity.NativeHub;
                    }
                    else if (DoesPluginHubExist())
                    {
                        return Key.KeyLeadingEntity.PluginHub;
                    }
                    return Key.KeyLeadingEntity.None;

                case Key.KeyType.Cylindrical:
                    if (DoesNativeShaftExist())
                    {
                        return Key.KeyLeadingEntity.NativeShaft;
                    }
                    else if (DoesPluginShaftExist())
                    {
                        return Key.KeyLeadingEntity.PluginShaft;
                    }
                    return Key.KeyLeadingEntity.None;
            }

            return Key.KeyLeadingEntity.None;
        }

        /// <summary>
        /// Binds the given coordinate system only when the side passed in is the plugin side that
        /// currently leads. A hub LCS passed while PluginShaft leads, or any call while a native
        /// side leads, leaves KeyBindingLCS unchanged.
        /// </summary>
        public void SetKeyBindingLCS(int entity, PointsLCS pointsLCS)
        {
            Key.KeyLeadingEntity keyLeadingEntity = GetKeyLeadingEntity();
            if (entity == (int)JointPart.Shaft && keyLeadingEntity == Key.KeyLeadingEntity.PluginShaft)
            {
                KeyBindingLCS.SetReference(pointsLCS);
            }
            else
                if (entity == (int)JointPart.Hub && keyLeadingEntity == Key.KeyLeadingEntity.PluginHub)
            {
                KeyBindingLCS.SetReference(pointsLCS);
            }
        }


        /// <summary>
        /// Reads the native-shaft selection flag of the model belonging to the current key type. An
        /// unhandled key type gives false.
        /// </summary>
        public bool DoesNativeShaftExist()
        {
            switch (Input.CommonParameters.KeyType)
            {
                case Key.KeyType.Parallel:
                    return Input.ParallelKey.Model.IsNativeShaftSelected;

                case Key.KeyType.Woodruff:
                    return Input.Woodruff.ShaftKeyway.IsNativeShaftSelected;

                case Key.KeyType.Taper:
                    return Input.Taper.ShaftKeyway.IsNativeShaftSelected;

                case Key.KeyType.Tangential:
                    return Input.Tangential.ShaftKeyway.IsNativeShaftSelected;

                case Key.KeyType.Cylindrical:
                    return Input.Cylindrical.ShaftKeyway.IsNativeShaftSelected;
            }
            return false;
        }

        /// <summary>
        /// A plugin shaft counts as present whenever its id is nonzero. The document is not
        /// consulted.
        /// </summary>
        public bool DoesPluginShaftExist()
        {
            return Input.CommonParameters.ConnectedShaftPluginEntity.Id != 0 ? true : false;
        }

        /// <summary>
        /// Hub counterpart of DoesNativeShaftExist, reading each key type's hub keyway flag.
        /// </summary>
        public bool DoesNativeHubExist()
        {
            switch (Input.CommonParameters.KeyType)
            {
                case Key.KeyType.Parallel:
                    return Input.ParallelKey.Model.IsNativeHubSelected;

                case Key.KeyType.Woodruff:
                    return Input.Woodruff.HubKeyway.IsNativeHubSelected;

                case Key.KeyType.Taper:
                    return Input.Taper.HubKeyway.IsNativeHubSelected;

                case Key.KeyType.Tangential:
                    return Input.Tangential.HubKeyway.IsNativeHubSelected;

                case Key.KeyType.Cylindrical:
                    return Input.Cylindrical.HubKeyway.IsNativeHubSelected;
            }
            return false;
        }

        public bool DoesPluginHubExist()
        {
            return Input.CommonParameters.ConnectedHubPluginEntity.Id != 0 ? true : false;
        }

        /// <summary>
        /// The shaft side exists when its keyway is built on a plugin entity or a shaft fragment is
        /// referenced.
        /// </summary>
        public bool HasShaft()
        {
            if (Input.CommonParameters.IsShaftKeywayCreatedOnPluginEntity ||
                this.ShaftFragment.Value != null)
            {
                return true;
            }
            return false;
        }

        public bool HasHub()
        {
            if (Input.CommonParameters.IsHubKeywayCreatedOnPluginEntity ||
                this.HubFragment.Value != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds a shaft keyway as a subcommand. It returns false when both sides already exist.
        /// With neither side it creates only the shaft keyway, and with only a hub it creates both.
        /// When only the shaft exists it returns true and changes nothing.
        /// </summary>
        public bool AddShaftSubPart()
        {
            bool hasShaft = HasShaft();
            bool hasHub = HasHub();
            if (hasShaft && hasHub)
            {
                return false;
            }

            if (!hasShaft && !hasHub)
            {
                Input.CommonParameters.KeyCreationInfo.Shaft = GearingCreationMode.Subcommand;
                Input.SetKeywaysToCreate(Key.KeywaysToCreate.ShaftKeyway);
            }

            if (!hasShaft && hasHub)
            {
                Input.CommonParameters.KeyCreationInfo.Shaft = GearingCreationMode.Subcommand;
                Input.SetKeywaysToCreate(Key.KeywaysToCreate.Both);
            }

            return true;
        }

        /// <summary>
        /// Mirror of AddShaftSubPart for the hub. With neither side it creates only the hub keyway,
        /// with only a shaft it creates both, and it returns false when both exist.
        /// </summary>
        public bool AddHubSubPart()
        {
            bool hasShaft = HasShaft();
            bool hasHub = HasHub();
            if (hasShaft && hasHub)
            {
                return false;
            }

            if (!hasShaft && !hasHub)
            {
                Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.Subcommand;
                Input.SetKeywaysToCreate(Key.KeywaysToCreate.HubKeyway);
            }

            if (hasShaft && !hasHub)
            {
                Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.Subcommand;
                Input.SetKeywaysToCreate(Key.KeywaysToCreate.Both);
            }

            return true;
        }

        /// <summary>
        /// Returns false when there is no shaft side. With both sides only the hub keyway remains,
        /// and with a shaft alone the keyways stay set to ShaftKeyway. In every true case the shaft
        /// creation mode becomes None.
        /// </summary>
        public bool RemoveShaftPart()
        {
            bool hasShaft = HasShaft();
            bool hasHub = HasHub();

            if (!hasShaft)
            {
                return false;
            }

            if (hasShaft && hasHub)
            {
                Input.SetKeywaysToCreate(Key.KeywaysToCreate.HubKeyway);
            }

            if (!hasHub && hasShaft)
            {
                Input.SetKeywaysToCreate(Key.KeywaysToCreate.ShaftKeyway);
            }
            Input.CommonParameters.KeyCreationInfo.Shaft = GearingCreationMode.None;

            return true;
        }

        /// <summary>
        /// Returns false when HasShaft is false. With both sides only the shaft keyway remains, and
        /// in every true case the hub creation mode becomes None.
        /// </summary>
        public bool RemoveHubPart()
        {
            bool hasShaft = HasShaft();
            bool hasHub = HasHub();

            if (!hasShaft)
            {
                return false;
            }

            if (hasShaft && hasHub)
            {
                Input.SetKeywaysToCreate(Key.KeywaysToCreate.ShaftKeyway);
            }

            if (!hasShaft && hasHub)
            {
                Input.SetKeywaysToCreate(Key.KeywaysToCreate.ShaftKeyway);
            }
            Input.CommonParameters.KeyCreationInfo.Hub = GearingCreationMode.None;

            return true;
        }
    }
}
