/*
 * Describes one hub or rim slot of a wheel operation that a joint or gear command is attached to,
 * and copies the sizes and placement of those commands into the wheel's hub and rim input.
 * RecalculateInput and DeleteInput look at the runtime type of the joint operation's ConstObject
 * and pass control to one handler per kind: key, spline, fit, cylindrical, bevel or worm. The
 * recalculate handlers first find the slot index, either from the joint's own selection or by
 * scanning the wheel's slots for a stored id. They then write diameters, lengths, chamfers and
 * rotations into the slot and set the model's IsInUpdateMode flag. The delete handlers first build
 * a snapshot of the slot with the internal constructor and queue it with AddProxiesToDelete, and
 * only then clear the slot. The top-level handlers work on step index 0, and the stored document
 * is used only when no document is passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using KeyType = TFlex.Gears.Plugin.Key.KeyType;
using WormType = TFlex.Gears.Worm.WormType;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin.Wheel
{
    /// <summary>
    /// Instances are written by XmlSerializer-style code: the class has a public parameterless
    /// constructor and public settable properties, and Action is marked XmlIgnore. The private
    /// document field is not part of that serialized state.
    /// </summary>
    public class WheelPartModificationInput
    {
        /// <summary>
        /// Document used to resolve ConnectedProxyObjectId, as the fallback for the hub searches,
        /// and as the context for the bevel gear calculation. It stays null after the parameterless
        /// or copy constructor, because Assign does not copy it.
        /// </summary>
        private Document _assembly;

        /// <summary>
        /// Для шестерни 0 - шестерня, 1 - колесо.
        /// </summary>
        public int EntityNumber { get; set; }

        /// <summary>
        /// Slot index in the hub or rim arrays that this instance was built for.
        /// </summary>
        public int EntityIndex { get; set; }

        /// <summary>
        /// Id taken from Rim.IDs or Hub.IDs at EntityIndex. DeleteCommonGearInput reads the same id
        /// to find the rim's binding address.
        /// </summary>
        public int EntityId { get; set; }

        /// <summary>
        /// Object id of the gear or connector external operation attached to the slot.
        /// GetExternalOperationId stores 0 when the slot has none.
        /// </summary>
        public ulong ConnectedProxyObjectId { get; set; }

        /// <summary>
        /// Id привязки
        /// </summary>
        public ulong BindingId { get; set; }

        /// <summary>
        /// Set to Rim or Hub only when the slot carries a gear or command. For an empty slot it
        /// keeps its default value.
        /// </summary>
        public WheelPart WheelPart { get; set; }

        /// <summary>
        /// Copied from the hub's command type at the slot. It is written for hub slots only.
        /// </summary>
        public TypeOfCommandOnHub TypeOfCommandOnHub { get; set; }

        /// <summary>
        /// Copied from the rim's gear type at the slot. It is written for rim slots only.
        /// </summary>
        public TypeOfGearOnRim TypeOfGearOnRim { get; set; }

        /// <summary>
        /// For a hub slot with a key, spline or fit, holds the connector entity id. Assign gives
        /// the copy its own list, so adding to one instance does not change the other.
        /// </summary>
        public List<ulong> ConnectedIds { get; set; } = new List<ulong>();

        /// <summary>
        /// Defaults to 20 millimetres. No method in this class changes it, and Assign does not copy
        /// it.
        /// </summary>
        public DoubleUnitParameter EntityLength { get; set; }
            = new DoubleUnitParameter(20, TFlex.Model.Units.StandardUnits.Length.Millimeter);

        /// <summary>
        /// Kept out of XML output through XmlIgnore. Assign still copies it, so in-memory copies
        /// share the same action object.
        /// </summary>
        [XmlIgnore]
        internal OwnerActionWithGear Action { get; set; }

        /// <summary>
        /// Looked up again on every access by casting the stored ulong back to ObjectId. It returns
        /// null when no document is held or when the object found is not an ExternalOperation.
        /// </summary>
        internal ExternalOperation ConnectedProxyOperation => _assembly?.GetObjectById((ObjectId)ConnectedProxyObjectId) as ExternalOperation;

        /// <summary>
        /// Needed for serialization. It leaves the document null, so ConnectedProxyOperation
        /// returns null on such an instance.
        /// </summary>
        public WheelPartModificationInput()
        {
        }

        /// <summary>
        /// Holds the document so that ConnectedProxyOperation and the hub searches can resolve ids.
        /// All other properties keep their defaults.
        /// </summary>
        public WheelPartModificationInput(Document document)
        {
            this._assembly = document;
        }

        /// <summary>
        /// Builds a snapshot of the slot at index and stepIndex as it is right now. The delete
        /// methods call it before they clear the slot, so the snapshot still holds the gear or
        /// connector ids about to be removed. Element types other than Rim and Hub set only the
        /// document and EntityIndex.
        /// </summary>
        internal WheelPartModificationInput(WheelOperation wheelOperation, ActiveElementType activeElementType, int index, int stepIndex, Document document)
        {
            this._assembly = document;
            this.EntityIndex = index;
            // The outer case chooses which arrays are read. The inner switches fill in only the
            // fields that make sense for a slot that is occupied.
            switch (activeElementType)
            {
                case ActiveElementType.Rim:
                    this.EntityId = wheelOperation.Input.Rim.IDs[index];
                    this.TypeOfGearOnRim = wheelOperation.Input.Rim.TypeOfGearOnRims.Get(index, stepIndex);
                    switch (wheelOperation.Input.Rim.TypeOfGearOnRims.Get(index, stepIndex))
                    {
                        // With no gear on the rim, WheelPart, BindingId, ConnectedProxyObjectId
                        // and EntityNumber keep their defaults, so EntityNumber stays 0 rather
                        // than -1.
                        case TypeOfGearOnRim.None:
                            break;

                        default:
                            this.WheelPart = WheelPart.Rim;
                            // A binding LCS id is recorded only when the gear is moved to the
                            // wheel. With the opposite binding direction, BindingId stays 0.
                            if (wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(index
                                , stepIndex) == TypeOfBindingWithGear.MoveGearToWheel)
                            {
                                this.BindingId = wheelOperation.Input.Rim.GearOnRimBindingLCSIds.Get(index, stepIndex);
                            }

                            // Asks the wheel operation for the gear operation at this slot. A null
                            // result is stored as 0.
                            this.ConnectedProxyObjectId =
                                this.GetExternalOperationId(wheelOperation.GetGearExternalOperation(document, index,
                                    stepIndex));
                            switch (wheelOperation.Input.Rim.TypeOfGearOnRims.Get(index, stepIndex))
                            {
                                // EntityNumber takes the integer value of the entity enum stored
                                // for the matching gear kind: cylindrical, bevel or worm.
                                case TypeOfGearOnRim.Cylindrical:
                                    this.EntityNumber =
                                        (int) wheelOperation.Input.Rim.CylindricalGearEntities.Get(index, stepIndex);
                                    break;
                                case TypeOfGearOnRim.Bevel:
                                    this.EntityNumber = (int) wheelOperation.Input.Rim.BevelGearEntities.Get(index, stepIndex);
                                    break;
                                case TypeOfGearOnRim.Worm:
                                    this.EntityNumber =
                                        (int) wheelOperation.Input.Rim.WormGearEntities.Get(index, stepIndex);
                                    break;
                                case TypeOfGearOnRim.None:
                                    this.EntityNumber = -1;
                                    break;
                            }

                            break;
                    }

                    break;
                // Hub slots take their binding from the hub fragment LCS array and their proxy
                // from the connector operation, not from the gear operation.
                case ActiveElementType.Hub:
                    this.EntityId = wheelOperation.Input.Hub.IDs[index];
                    this.TypeOfCommandOnHub = wheelOperation.Input.Hub.TypeOfCommandOnHubs.Get(index, stepIndex);
                    switch (this.TypeOfCommandOnHub)
                    {
                        case TypeOfCommandOnHub.None:
                            break;

                        default:
                            this.WheelPart = WheelPart.Hub;
                            // BindingId is the object id of the hub fragment LCS at this slot,
                            // converted to ulong.
                            this.BindingId = (ulong)wheelOperation.HubFragmentLCSArray.GetValue(index, stepIndex).ObjectId;
                            this.ConnectedProxyObjectId =
                                this.GetExternalOperationId(wheelOperation.GetConnectorExternalOperation(document, index,
                                    stepIndex));
                            switch (wheelOperation.Input.Hub.TypeOfCommandOnHubs.Get(index, stepIndex))
                            {
                                case TypeOfCommandOnHub.None:
                                    this.EntityNumber = -1;
                                    break;
                                // Key, spline and fit all map to EntityNumber 1 and add the
                                // connector entity id. Any other command kind leaves EntityNumber
                                // at 0 and ConnectedIds empty.
                                case TypeOfCommandOnHub.Key:
                                case TypeOfCommandOnHub.Spline:
                                case TypeOfCommandOnHub.Fit:
                                    this.EntityNumber = 1;
                                    this.ConnectedIds.Add(wheelOperation.Input.Hub.ConnectorEntityIds.Get(index, stepIndex));
                                    break;
                            }

                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Turns an optional operation into an id, with 0 meaning that nothing is attached.
        /// </summary>
        ulong GetExternalOperationId(ExternalOperation externalOperation)
        {
            if (externalOperation != null)
                return (ulong)externalOperation.ObjectId;
            return 0;
        }

        /// <summary>
        /// Copies through Assign. The document is not copied, so ConnectedProxyOperation on the
        /// copy returns null.
        /// </summary>
        public WheelPartModificationInput(WheelPartModificationInput modification)
        {
            Assign(modification);
        }

        /// <summary>
        /// Copies every identifying property and Action. EntityLength and the document keep the
        /// values this instance already had.
        /// </summary>
        public void Assign(WheelPartModificationInput other)
        {
            this.EntityNumber = other.EntityNumber;
            this.EntityIndex = other.EntityIndex;
            this.EntityId = other.EntityId;
            this.ConnectedProxyObjectId = other.ConnectedProxyObjectId;
            this.BindingId = other.BindingId;
            this.WheelPart = other.WheelPart;
            this.TypeOfCommandOnHub = other.TypeOfCommandOnHub;
            this.TypeOfGearOnRim = other.TypeOfGearOnRim;
            this.Action = other.Action;

            // A new list is made so that later ConnectedIds.Add calls on either instance stay
            // separate.
            this.ConnectedIds = new List<ulong>(other.ConnectedIds);
        }

        /// <summary>
        /// Checks the ConstObject type in a fixed order, and the first match wins. An object of any
        /// other type is ignored. The three gear handlers take no document; the bevel one uses the
        /// stored document instead.
        /// </summary>
        internal void RecalculateInput(ExternalOperation jointOperation, WheelOperation wheelOperation, Document document)
        {
            if (jointOperation.ConstObject is KeyJoint)
            {
                this.RecalculateKeyJointInput(jointOperation, wheelOperation, document);
            }
            else if (jointOperation.ConstObject is SplineJoint)
            {
                this.RecalculateSplineJointInput(jointOperation, wheelOperation, document);
            }
            else if (jointOperation.ConstObject is FitJointOperation)
            {
                this.RecalculateFitJointInput(jointOperation, wheelOperation, document);
            }
            else if (jointOperation.ConstObject is GearPair)
            {
                this.RecalculateGearInput(jointOperation, wheelOperation);
            }
            else if (jointOperation.ConstObject is BevelGearPair)
            {
                this.RecalculateBevelGearInput(jointOperation, wheelOperation);
            }
            else if (jointOperation.ConstObject is WormGearPair)
            {
                this.RecalculateWormGearInput(jointOperation, wheelOperation);
            }
        }

        /// <summary>
        /// Uses the same type order as RecalculateInput, but each branch clears the slot rather
        /// than filling it.
        /// </summary>
        internal void DeleteInput(ExternalOperation jointOperation, WheelOperation wheelOperation, Document document)
        {
            if (jointOperation.ConstObject is KeyJoint)
            {
                this.DeleteKeyJointInput(jointOperation, wheelOperation, document);
            }
            else if (jointOperation.ConstObject is SplineJoint)
            {
                this.DeleteSplineJointInput(jointOperation, wheelOperation, document);
            }
            else if (jointOperation.ConstObject is FitJointOperation)
            {
                this.DeleteFitJointInput(jointOperation, wheelOperation, document);
            }
            else if (jointOperation.ConstObject is GearPair)
            {
                this.DeleteGearInput(jointOperation, wheelOperation, document);
            }
            else if (jointOperation.ConstObject is BevelGearPair)
            {
                this.DeleteBevelGearInput(jointOperation, wheelOperation, document);
            }
            else if (jointOperation.ConstObject is WormGearPair)
            {
                this.DeleteWormGearInput(jointOperation, wheelOperation, document);
            }
        }

        /// <summary>
        /// Fills a hub slot from a key joint. It finds the hub index, marks the slot as Key, copies
        /// placement offsets and rotations, and sets the bore shape. It then records the key
        /// operation id as the slot's current command. It returns early, leaving the wheel
        /// unchanged, when the object is not a KeyJoint or no hub can be found.
        /// </summary>
        internal void RecalculateKeyJointInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
            Document document)
        {
            KeyJoint keyJointConstObject = jointOperation.ConstObject as KeyJoint;
            if (keyJointConstObject == null)
            {
                return;
            }

            // A SelectedWheelPartIndex of -1 means the key names no hub. The fallback then looks
            // for a hub whose connector is already this key's operation.
            int index = keyJointConstObject.Input.CommonParameters.SelectedWheelPartIndex;
            // Used as the step index for the per-slot arrays, so only step 0 of the hub is
            // written.
            const int entityIndex = 0;

            if (index == -1)
            {
                index = this.GetHubIndexConnectedToKey(keyJointConstObject, wheelOperation, document);
            }

            if (index == -1)
            {
                return;
            }

            // Attaches the key operation to the slot before any values are written, so the
            // connector and the copied parameters refer to the same hub.
            wheelOperation.SetConnectorExternalOperation(jointOperation, index, entityIndex);
            KeyJointConnectionData keyJointHubConnectionData = keyJointConstObject.Input.CommonParameters.KeyJointHubConnectionData;
            // The entry held by the hub for this slot. The assignments below change it in place.
            KeyJointConnectionData hubKeyJointConnectionData =
                wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(index, entityIndex);
            wheelOperation.Input.Hub.TypeOfCommandOnHubs.Set(index, entityIndex, TypeOfCommandOnHub.Key);
            wheelOperation.Input.Model.IsInUpdateMode = true;
            DoubleUnitParameter diameter;

            // Takes the shaft diameter from the sub-input that matches the key type. An unknown
            // type leaves diameter null, and that null is then passed to the cylinder bore below.
            switch (keyJointConstObject.Input.CommonParameters.KeyType)
            {
                case KeyType.Parallel:
                    diameter = keyJointConstObject.Input.ParallelKey.Assembly.ShaftDiameter;
                    break;
                case KeyType.Woodruff:
                    diameter = keyJointConstObject.Input.Woodruff.Assembly.ShaftDiameter;
                    break;
                case KeyType.Taper:
                    diameter = keyJointConstObject.Input.Taper.Assembly.ShaftDiameter;
                    break;
                case KeyType.Tangential:
                    diameter = keyJointConstObject.Input.Tangential.Assembly.ShaftDiameter;
                    break;
                case KeyType.Cylindrical:
                    diameter = keyJointConstObject.Input.Cylindrical.Assembly.ShaftDiameter;
                    break;
                default:
                    diameter = null;
                    break;
            }

            // Copies all seven placement values from the key's hub connection data so the hub
            // positions its keyway the same way the key does.
            hubKeyJointConnectionData.OffsetLateral = keyJointHubConnectionData.OffsetLateral;
            hubKeyJointConnectionData.OffsetAlongAxis = keyJointHubConnectionData.OffsetAlongAxis;
            hubKeyJointConnectionData.OffsetTangential = keyJointHubConnectionData.OffsetTangential;
            hubKeyJointConnectionData.RotationAlongAxis = keyJointHubConnectionData.RotationAlongAxis;
            hubKeyJointConnectionData.RotationLateral = keyJointHubConnectionData.RotationLateral;
            hubKeyJointConnectionData.RotationTangential = keyJointHubConnectionData.RotationTangential;
            hubKeyJointConnectionData.AdditionalOffsetAlongAxis = keyJointHubConnectionData.AdditionalOffsetAlongAxis;
            // A HubBoreType of 0 gives a cylindrical bore sized to the key's shaft diameter. Any
            // other value gives a cone bore that uses the key's custom left and right diameters,
            // cone angle and length, entered as diameters and height.
            if (keyJointConstObject.Input.CommonParameters.HubBoreType == 0)
            {
                wheelOperation.Input.Hub.HubBoreTypes.Set(index, entityIndex, HubBoreType.Cylinder);
                wheelOperation
                    .Input.Hub.InnerDiameters.Parameters.ElementAt(index).Set(diameter);
            }
            else
            {
                wheelOperation.Input.Hub.HubBoreTypes.Set(index, entityIndex, HubBoreType.Cone);
                wheelOperation.Input.Hub.InnerLeftDiameters.Parameters.ElementAt(index).Set(
                    keyJointConstObject.Input.CommonParameters.CustomHubLeftDiameter);
                wheelOperation.Input.Hub.InnerRightDiameters.Parameters.ElementAt(index).Set(
                    keyJointConstObject.Input.CommonParameters.CustomHubRightDiameter);
                wheelOperation.Input.Hub.ConeAngles.Parameters.ElementAt(index).Set(
                    keyJointConstObject.Input.CommonParameters.ConeAngle);
                wheelOperation.Input.Hub.Lengths.Parameters.ElementAt(index).Set(
                    keyJointConstObject.Input.CommonParameters.CustomHubLength);
                wheelOperation.Input.Hub.ConeEnterSelects.Set(index, entityIndex, ConeEnter.DiamtersAndHeight);
            }

            wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(index, entityIndex).OffsetAlongAxis
                = keyJointConstObject.Input.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis;
            // Records the key operation as the hub's current command. The spline handler does the
            // same, so later lookups can see which command owns the slot.
            wheelOperation.Input.Hub.CurrentConnectedCommandIds.Set(index, entityIndex, (ulong)jointOperation.ObjectId);
        }


        /// <summary>
        /// Fills a hub slot from a spline joint. It sets the slot to Spline, clears any key
        /// placement left on it, and sets the inner diameter to the spline's hub tip diameter. It
        /// returns early when the object is not a SplineJoint or no hub matches.
        /// </summary>
        internal void RecalculateSplineJointInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
            Document document)
        {
            const int stepIndex = 0;
            const int entityIndex = stepIndex;

            SplineJoint splineJoint = jointOperation.ConstObject as SplineJoint;
            if (splineJoint == null)
            {
                return;
            }

            // A SelectedId of -1 means no hub was chosen on the spline. The fallback scans the
            // hubs for one whose connector is this spline's operation.
            int selectedId = splineJoint.Input.SplineCreationInfo.HubParent.SelectedId;
            if (selectedId == -1)
            {
                selectedId = this.GetHubIndexConnectedToSpline(splineJoint, wheelOperation, document);
            }

            if (selectedId == -1)
            {
                return;
            }

            wheelOperation.SetConnectorExternalOperation(jointOperation, selectedId, entityIndex);
            wheelOperation.Input.Hub.TypeOfCommandOnHubs.Set(selectedId, stepIndex, TypeOfCommandOnHub.Spline);
            wheelOperation.Input.Model.IsInUpdateMode = true;

            // Zeros the key offsets and rotations on this slot, so values from an earlier key
            // connection do not stay with a spline hub.
            this.KeyJointConnectionCleaner(wheelOperation, selectedId, stepIndex);

            SplineGeometricProperties splineGeometric = splineJoint.Input.GeometricProperties.Geometry;
            // Dimensions are refreshed first so that GetHubTipDiameter reads values that match the
            // spline's current input.
            splineGeometric.UpdateDimensions();
            wheelOperation
                .Input.Hub.InnerDiameters.Parameters.ElementAt(selectedId).Set(splineGeometric.GetHubTipDiameter());

            wheelOperation.Input.Hub.CurrentConnectedCommandIds.Set(selectedId, entityIndex, (ulong)jointOperation.ObjectId);
        }

        /// <summary>
        /// Sets six of the key placement values on the slot to 0.0. AdditionalOffsetAlongAxis is
        /// left unchanged.
        /// </summary>
        void KeyJointConnectionCleaner(WheelOperation wheelOperation, int index, int stepIndex)
        {
            wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(index, stepIndex).OffsetLateral = 0.0;
            wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(index, stepIndex).OffsetAlongAxis = 0.0;
            wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(index, stepIndex).OffsetTangential = 0.0;
            wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(index, stepIndex).RotationAlongAxis = 0.0;
            wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(index, stepIndex).RotationLateral = 0.0;
            wheelOperation.Input.Hub.KeyJointConnectionDatas.Get(index, stepIndex).RotationTangential = 0.0;
        }

        /// <summary>
        /// Fills a hub slot from a fit joint in the same order as the spline handler. The inner
        /// diameter is taken from the fit's main diameter.
        /// </summary>
        internal void RecalculateFitJointInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
           Document document)
        {
            const int stepIndex = 0;
            const int entityIndex = stepIndex;

            FitJointOperation fitJoint = jointOperation.ConstObject as FitJointOperation;
            if (fitJoint == null)
            {
                return;
            }

            int selectedId = fitJoint.Input.FitCreationInfo.HubParent.SelectedId;
            if (selectedId == -1)
            {
                selectedId = this.GetHubIndexConnectedToFit(fitJoint, wheelOperation, document);
            }

            if (selectedId == -1)
            {
                return;
            }

            wheelOperation.SetConnectorExternalOperation(jointOperation, selectedId, entityIndex);
            wheelOperation.Input.Hub.TypeOfCommandOnHubs.Set(selectedId, stepIndex, TypeOfCommandOnHub.Fit);
            wheelOperation.Input.Model.IsInUpdateMode = true;

            this.KeyJointConnectionCleaner(wheelOperation, selectedId, stepIndex);

            var fitMainParameters = fitJoint.Input.MainParameters;
            // MainDiameter is cast to DoubleUnitParameter before it is passed to Set.
            wheelOperation
                .Input.Hub.InnerDiameters.Parameters.ElementAt(selectedId)
                .Set((DoubleUnitParameter)fitMainParameters.MainDiameter);
        }

        /// <summary>
        /// Scans the rims and returns the first whose stored gear id both resolves to an
        /// ExternalOperation in the document and equals the given operation's id. It returns -1
        /// when none match. Only step 0 of each rim is checked.
        /// </summary>
        internal int GetRimIndexConnectedToGear(ExternalOperation jointOperation, WheelOperation wheelOperation,
            Document document)
        {
            const int stepIndex = 0;
            for (int i = 0; i < wheelOperation.Input.Rim.Count; i++)
            {
                if (!(document.GetObjectById((ObjectId)wheelOperation.Input.Rim.CurrentConnectedGearIds.Get(i, stepIndex)) is
                    ExternalOperation))
                {
                    continue;
                }

                if ((ObjectId)wheelOperation.Input.Rim.CurrentConnectedGearIds.Get(i, stepIndex)
                    == jointOperation.ObjectId)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Looks for the rim in two passes. The first trusts the gear pair's binding parameters: a
        /// rim i matches when the pinion or gear parent names this wheel by SelfId and has
        /// SelectedId i. The second matches a rim whose stored gear id equals the pair's operation
        /// id. For example, a pinion parent with SelectedId 2 on this wheel returns 2 even if rim 2
        /// has no stored id yet. A null pair returns -1.
        /// </summary>
        internal int GetRimIndexConnectedToGear(GearPair gearPair, WheelOperation wheelOperation)
        {
            const int stepIndex = 0;
            for (int i = 0; i < wheelOperation.Input.Rim.Count; i++)
            {
                if (gearPair != null)
                {
                    if ((gearPair.Parameters.OnPluginBindingParam.PinionParent.SelectedId == i
                         && gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId
                         == wheelOperation.Input.WheelOperationIds.SelfId)
                        || (gearPair.Parameters.OnPluginBindingParam.GearParent.SelectedId == i
                            && gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId
                            == wheelOperation.Input.WheelOperationIds.SelfId))
                    {
                        return i;
                    }
                }
            }

            // Fallback pass: it is used when the binding parameters do not point at this wheel,
            // for example when the pair was bound elsewhere but the rim still stores its id.
            for (int i = 0; i < wheelOperation.Input.Rim.Count; i++)
            {
                if (gearPair != null)
                {
                    var operation = gearPair.Operation;
                    if (operation != null && (ObjectId)wheelOperation.Input.Rim.CurrentConnectedGearIds.Get(i, stepIndex)
                        == operation.ObjectId)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Finds the hub whose connector operation has the same ObjectId as the key's operation.
        /// The document argument is preferred and the stored document is the fallback; with
        /// neither, or with a null key or operation, it returns -1.
        /// </summary>
        internal int GetHubIndexConnectedToKey(KeyJoint keyJoint, WheelOperation wheelOperation,
            Document document)
        {
            const int stepIndex = 0;
            Document assembly = document;
            if (assembly == null)
            {
                assembly = this._assembly;
            }

            if (assembly == null)
            {
                return -1;
            }

            for (int i = 0; i < wheelOperation.Input.Hub.Count; i++)
            {
                if (keyJoint != null)
                {
                    var operation = keyJoint.Operation;
                    if (operation != null)
                    {
                        // The null-conditional access skips hubs that have no connector operation,
                        // because a null ObjectId never equals the key's id.
                        if (wheelOperation.GetConnectorExternalOperation(assembly, i, stepIndex)?.ObjectId
                            == operation.ObjectId)
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Same search as for keys, compared against the spline joint's operation.
        /// </summary>
        internal int GetHubIndexConnectedToSpline(SplineJoint splineJoint, WheelOperation wheelOperation,
            Document document)
        {
            const int stepIndex = 0;
            Document assembly = document;
            if (assembly == null)
            {
                assembly = this._assembly;
            }

            if (assembly == null)
            {
                return -1;
            }

            for (int i = 0; i < wheelOperation.Input.Hub.Count; i++)
            {
                if (splineJoint != null)
                {
                    var operation = splineJoint.Operation;
                    if (operation != null)
                    {
                        if (wheelOperation.GetConnectorExternalOperation(assembly, i, stepIndex)?.ObjectId
                            == operation.ObjectId)
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Same search as for keys, compared against the fit joint's operation.
        /// </summary>
        internal int GetHubIndexConnectedToFit(FitJointOperation fitJoint, WheelOperation wheelOperation,
          Document document)
        {
            const int stepIndex = 0;
            Document assembly = document;
            if (assembly == null)
            {
                assembly = this._assembly;
            }

            if (assembly == null)
            {
                return -1;
            }

            for (int i = 0; i < wheelOperation.Input.Hub.Count; i++)
            {
                if (fitJoint != null)
                {
                    var operation = fitJoint.Operation;
                    if (operation != null)
                    {
                        if (wheelOperation.GetConnectorExternalOperation(assembly, i, stepIndex)?.ObjectId
                            == operation.ObjectId)
                        {
                            return i;
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Same two-pass rim search as the cylindrical overload. It reads the binding parameters of
        /// the bevel pair.
        /// </summary>
        internal int GetRimIndexConnectedToGear(BevelGearPair bevelGearPair, WheelOperation wheelOperation)
        {
            const int stepIndex = 0;
            for (int i = 0; i < wheelOperation.Input.Rim.Count; i++)
            {
                if (bevelGearPair != null)
                {
                    if ((bevelGearPair.Parameters.OnPluginBindingParam.PinionParent.SelectedId == i
                         && bevelGearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId
                         == wheelOperation.Input.WheelOperationIds.SelfId)
                        || (bevelGearPair.Parameters.OnPluginBindingParam.GearParent.SelectedId == i
                            && bevelGearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId
                            == wheelOperation.Input.WheelOperationIds.SelfId))
                    {
                        return i;
                    }
                }
            }

            for (int i = 0; i < wheelOperation.Input.Rim.Count; i++)
            {
                if (bevelGearPair != null)
                {
                    var operation = bevelGearPair.Operation;
                    if (operation != null && (ObjectId)wheelOperation.Input.Rim.CurrentConnectedGearIds.Get(i, stepIndex)
                        == operation.ObjectId)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Same two-pass rim search. For worm pairs the binding parameters live under Input instead
        /// of Parameters.
        /// </summary>
        internal int GetRimIndexConnectedToGear(WormGearPair wormGearPair, WheelOperation wheelOperation)
        {
            const int stepIndex = 0;
            for (int i = 0; i < wheelOperation.Input.Rim.Count; i++)
            {
                if (wormGearPair != null)
                {
                    if ((wormGearPair.Input.OnPluginBindingParam.PinionParent.SelectedId == i
                         && wormGearPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId
                         == wheelOperation.Input.WheelOperationIds.SelfId)
                        || (wormGearPair.Input.OnPluginBindingParam.GearParent.SelectedId == i
                            && wormGearPair.Input.OnPluginBindingParam.GearParent.ParentProxyId
                            == wheelOperation.Input.WheelOperationIds.SelfId))
                    {
                        return i;
                    }
                }
            }

            for (int i = 0; i < wheelOperation.Input.Rim.Count; i++)
            {
                if (wormGearPair != null)
                {
                    var operation = wormGearPair.Operation;
                    if (operation != null && (ObjectId)wheelOperation.Input.Rim.CurrentConnectedGearIds.Get(i, stepIndex)
                        == operation.ObjectId)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Entry point for a cylindrical gear pair. It finds the rim, decides whether this wheel is
        /// the pinion or the gear, stores the pair's operation id on the rim, and passes the work
        /// to the overload that writes the values. It does nothing when no rim matches or when the
        /// role cannot be decided.
        /// </summary>
        internal void RecalculateGearInput(ExternalOperation jointOperation, WheelOperation wheelOperation)
        {
            const int stepIndex = 0;

            if (jointOperation == null || wheelOperation == null)
            {
                return;
            }

            GearPair gearPair = jointOperation.ConstObject as GearPair;
            if (gearPair == null)
            {
                return;
            }

            int index = this.GetRimIndexConnectedToGear(gearPair, wheelOperation);

            // Decides the role. A rim with no stored gear id (0) takes its role from whichever
            // binding parent names this wheel, and the pinion is checked first. A rim that already
            // stores a gear keeps the role saved in its cylindrical entity: Wheel maps to Gear and
            // anything else maps to Pinion. If the rim holds a non-cylindrical type, the result is
            // -1.
            int GetEntityNumber()
            {
                if (wheelOperation.Input.Rim.CurrentConnectedGearIds.Get(index, stepIndex) == 0)
                {
                    if (gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId
                        == wheelOperation.Input.WheelOperationIds.SelfId)
                    {
                        return (int)GearFacetParameters.Pinion;
                    }

                    if (gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId
                        == wheelOperation.Input.WheelOperationIds.SelfId)
                    {
                        return (int)GearFacetParameters.Gear;
                    }

                    return -1;
                }

                switch (wheelOperation.Input.Rim.TypeOfGearOnRims.Get(index, stepIndex))
                {
                    case TypeOfGearOnRim.Cylindrical:
                        return wheelOperation.Input.Rim.CylindricalGearEntities.Get(index, stepIndex)
                               == CylindricalGearEntity.Wheel
                            ? (int)GearFacetParameters.Gear
                            : (int)GearFacetParameters.Pinion;
                }

                return -1;
            }

            if (index == -1)
            {
                return;
            }

            // GetEntityNumber is called only after the index check, because it reads the rim
            // arrays at index.
            int entityNumber = GetEntityNumber();
            if (entityNumber == -1)
            {
                return;
            }

            // The id is stored before the values are written. Once stored, later recalculations
            // take the saved-role branch of GetEntityNumber instead of reading the binding
            // parameters again.
            wheelOperation.Input.Rim.CurrentConnectedGearIds.Set(index, stepIndex, (ulong)jointOperation.ObjectId);

            this.RecalculateGearInput(jointOperation, wheelOperation, entityNumber, index, stepIndex);
        }

        /// <summary>
        /// Writes a cylindrical gear's geometry into one rim step. entityNumber must be the Pinion
        /// or Gear value and rimIndex must lie within the rim count; otherwise nothing is changed.
        /// </summary>
        internal void RecalculateGearInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
            int entityNumber, int rimIndex, int stepIndex)
        {
            if (jointOperation == null || wheelOperation == null)
            {
                return;
            }

            GearPair gearPair = jointOperation.ConstObject as GearPair;
            if (gearPair == null)
            {
                return;
            }

            if (entityNumber != (int)GearFacetParameters.Pinion && entityNumber != (int)GearFacetParameters.Gear)
            {
                return;
            }

            if (rimIndex < 0 || rimIndex >= wheelOperation.Input.Rim.Count)
            {
                return;
            }

            RimInput rimInput = wheelOperation.Input.Rim;
            // When a document change handler is attached, the rim's start creation info records
            // the joint and this wheel's SelfId and is marked as created on a plugin detail.
            if (wheelOperation.DocumentChangeHandler != null)
            {
                rimInput.RimStartCreationInfos.Get(rimIndex, stepIndex)
                    .FillData(jointOperation, wheelOperation.Input.WheelOperationIds.SelfId);
                rimInput.RimStartCreationInfos.Get(rimIndex, stepIndex).Gear = GearingCreationMode.OnPluginDetail;
            }

            rimInput.HasBinding.Set(rimIndex, stepIndex, true);
            // Runs the cylindrical geometry calculation with default calculation and offset
            // options. Every diameter written below comes from its result.
            GearData gearData = TFlex.Gears.Cylindrical.Calculation.GeometryCalculation.Calculate(gearPair, new CalculationOptions(), new OffsetOptimisation());

            // Gives an internal-gear rim an outer diameter with room beyond the tooth root: Df2 +
            // 2·(2.2·module + 0.05·GearDepth). For example, with module 2, depth 20 and Df2 100,
            // the offset is 4.4 + 1 = 5.4 and the diameter is 110.8. For an external gear it
            // writes nothing.
            void SetInitialRimParameters()
            {
                if (!rimInput.IsCylindricalGearExternal.Get(rimIndex, stepIndex))
                {
                    double offset = 2.2 * gearPair.Parameters.Module + 0.05 * gearPair.Parameters.GearDepth;
                    double diameter = gearData.ExternalInternalDiameters.Df2 + 2 * offset;
                    rimInput.OuterDiameters
                        .Parameters.ElementAt(rimIndex).Set(diameter);
                }
            }

            // The groove flag follows the pair's chevron setting for both roles.
            rimInput.HasGroove.Set(rimIndex, stepIndex, gearPair.Parameters.ChevronInput.HasChevron);
            rimInput.EntityIndexes.Set(rimIndex, stepIndex, entityNumber);
            rimInput.CylindricalGearModule.Set(rimIndex, stepIndex, gearData.EstimatedParameters.Module);
            // Pinion rims take their tip, length, root and pitch values from the first gear of the
            // pair (Da1, PinionDepth, Df1).
            if (entityNumber == (int)GearFacetParameters.Pinion)
            {
                rimInput.CylindricalGearEntities.Set(rimIndex, stepIndex, CylindricalGearEntity.Pinion);
                rimInput.OuterDiameters
                    .Parameters.ElementAt(rimIndex)
                    .Set(gearData.ExternalInternalDiameters.Da1);

                rimInput.Lengths.Parameters.ElementAt(rimIndex)
                    .Set(gearPair.Parameters.PinionDepth);

                rimInput.ToothFootDiameter.Parameters.ElementAt(rimIndex)
                    .Set(gearData.ExternalInternalDiameters.Df1);

                rimInput.ToothPitchDiameter.Parameters.ElementAt(rimIndex)
                    .Set(gearData.Diameters.PinionPitchDiameter);

                // With chamfers enabled, the left offsets and the second right offset are stored
                // negated, while the first right offset is stored as computed. Both sides are
                // marked Chamfered. The tooth-side FirstOffset goes into both the numbered and the
                // plain outer-step arrays.
                if (gearPair.Parameters.ChamferParameters.Enabled)
                {
                    rimInput.LeftFacetValue1.Parameters.ElementAt(rimIndex)
                        .Set(-gearData.GearsChamfers.Pinion.ChamferOffsetFirst);
                    rimInput.LeftFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(-gearData.GearsChamfers.Pinion.ChamferOffsetSecond);
                    rimInput.RightFacetValue1.Parameters.ElementAt(rimIndex)
                        .Set(gearData.GearsChamfers.PinionRight.ChamferOffsetFirst);
                    rimInput.RightFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(-gearData.GearsChamfers.PinionRight.ChamferOffsetSecond);

                    ChamferToothParameters leftChamferParam
                        = gearPair.Parameters.ChamferParameters.Pinion;
                    ChamferToothParameters rightChamferParam =
                        gearPair.Parameters.ChamferParameters.PinionRight.Parameters;

                    rimInput.OuterStepFacet1ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.SecondOffset);
                    rimInput.OuterStepFacet1ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.SecondOffset);

                    rimInput.OuterStepFacetValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacetValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacetAnglesLeft.GetParameter(rimIndex, stepIndex).Set(leftChamferParam.Angle);
                    rimInput.OuterStepFacetAnglesRight.GetParameter(rimIndex, stepIndex).Set(rightChamferParam.Angle);

                    rimInput.IsFacetEdgeLeftReversed.Set(rimIndex, stepIndex, leftChamferParam.IsAngleReverse);
                    rimInput.IsFacetEdgeRightReversed.Set(rimIndex, stepIndex, rightChamferParam.IsAngleReverse);
                    rimInput.FacetEdgeLeftTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeRightTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeLeftParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(leftChamferParam.ChamferType));
                    rimInput.FacetEdgeRightParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(rightChamferParam.ChamferType));
                    // The right side's IsSymmetrical flag decides whether the parameters are taken
                    // from the left facet.
                    rimInput.AreParametersGotFromLeftFacet.Set(rimIndex, stepIndex,
                        gearPair.Parameters.ChamferParameters.PinionRight.IsSymmetrical);
                }
                else
                {
                    // With chamfers disabled, only the edge types are reset. The facet values stay
                    // as they were.
                    rimInput.FacetEdgeLeftTypes.Set(rimIndex, stepIndex, FacetEdgeType.None);
                    rimInput.FacetEdgeRightTypes.Set(rimIndex, stepIndex, FacetEdgeType.None);
                }

                rimInput.GrooveDepth.Parameters.ElementAt(rimIndex)
                    .Set(gearPair.Parameters.ChevronInput.Pinion.GrooveDepth);
                rimInput.GrooveDiameter.Parameters.ElementAt(rimIndex)
                    .Set((DoubleUnitParameter)gearPair.Parameters.ChevronInput.Pinion.GrooveDiameter);

                // With no positioning type, the rotation is 0. Otherwise it is the pair's angle
                // between shafts plus the rotation that the 3D gear data gives for the wheel and
                // shaft.
                if (rimInput.GearPositioningTypes.Get(rimIndex, stepIndex) == GearPositioningType.None)
                {
                    rimInput.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(0);
                }
                else
                {
                    rimInput.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(gearPair.Parameters.PinionDifferentAngleByTwoShafts +
                             gearData.GearModelDatas[(int)GearFacetParameters.Pinion].gearData3D
                                 .RotationAngleForWheelAndShaft);
                }
            }
            else if (entityNumber == (int)GearFacetParameters.Gear)
            {
                // Tracks whether the rim switches between external and internal teeth, because a
                // switch calls for the initial outer diameter again.
                bool hasChangeExternalDiameter = false;
                rimInput.CylindricalGearEntities.Set(rimIndex, stepIndex, CylindricalGearEntity.Wheel);

                if (rimInput.IsCylindricalGearExternal.Get(rimIndex, stepIndex) !=
                    (gearPair.Parameters.Type == GeneralUtils.Type.External))
                {
                    hasChangeExternalDiameter = true;
                }

                rimInput.IsCylindricalGearExternal.Set(rimIndex, stepIndex,
                    gearPair.Parameters.Type == GeneralUtils.Type.External);

                // An external gear sizes the rim's outside from Da2. An internal gear sets the
                // inner tooth root, pitch and tip diameters and the tooth face length instead, and
                // leaves the outer diameter to SetInitialRimParameters.
                if (rimInput.IsCylindricalGearExternal.Get(rimIndex, stepIndex))
                {
                    rimInput.OuterDiameters
                        .Parameters.ElementAt(rimIndex)
                        .Set(gearData.ExternalInternalDiameters.Da2);

                    rimInput.Lengths.Parameters.ElementAt(rimIndex)
                        .Set(gearPair.Parameters.GearDepth);
                }
                else
                {
                    rimInput.InnerToothFootDiameters.Parameters.ElementAt(rimIndex)
                        .Set(gearData.ExternalInternalDiameters.Df2);

                    rimInput.InnerToothPitchDiameters.Parameters.ElementAt(rimIndex)
                        .Set(gearData.Diameters.GearPitchDiameter);

                    rimInput.InnerToothTipDiameters.Parameters.ElementAt(rimIndex)
                        .Set(gearData.ExternalInternalDiameters.Da2);

                    rimInput.ToothFaceLengths.Parameters.ElementAt(rimIndex)
                        .Set(gearPair.Parameters.GearDepth);
                }

                rimInput.ToothFootDiameter.Parameters.ElementAt(rimIndex)
                    .Set(gearData.ExternalInternalDiameters.Df2);

                rimInput.ToothPitchDiameter.Parameters.ElementAt(rimIndex)
                    .Set(gearData.Diameters.GearPitchDiameter);

                if (gearPair.Parameters.ChamferParameters.Enabled)
                {
                    rimInput.LeftFacetValue1.Parameters.ElementAt(rimIndex)
                        .Set(-gearData.GearsChamfers.Gear.ChamferOffsetFirst);
                    rimInput.LeftFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(-gearData.GearsChamfers.Gear.ChamferOffsetSecond);
                    rimInput.RightFacetValue1.Parameters.ElementAt(rimIndex)
                        .Set(gearData.GearsChamfers.GearRight.ChamferOffsetFirst);
                    rimInput.RightFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(-gearData.GearsChamfers.GearRight.ChamferOffsetSecond);

                    ChamferToothParameters leftChamferParam
                        = gearPair.Parameters.ChamferParameters.Gear;
                    ChamferToothParameters rightChamferParam =
                        gearPair.Parameters.ChamferParameters.GearRight.Parameters;

                    rimInput.OuterStepFacet1ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.SecondOffset);
                    rimInput.OuterStepFacet1ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.SecondOffset);

                    rimInput.OuterStepFacetValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacetValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacetAnglesLeft.GetParameter(rimIndex, stepIndex).Set(leftChamferParam.Angle);
                    rimInput.OuterStepFacetAnglesRight.GetParameter(rimIndex, stepIndex).Set(rightChamferParam.Angle);

                    rimInput.IsFacetEdgeLeftReversed.Set(rimIndex, stepIndex, leftChamferParam.IsAngleReverse);
                    rimInput.IsFacetEdgeRightReversed.Set(rimIndex, stepIndex, rightChamferParam.IsAngleReverse);
                    rimInput.FacetEdgeLeftTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeRightTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeLeftParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(leftChamferParam.ChamferType));
                    rimInput.FacetEdgeRightParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(rightChamferParam.ChamferType));
                    rimInput.AreParametersGotFromLeftFacet.Set(rimIndex, stepIndex,
                        gearPair.Parameters.ChamferParameters.GearRight.IsSymmetrical);
                }
                else
                {
                    rimInput.FacetEdgeLeftTypes.Set(rimIndex, stepIndex, FacetEdgeType.None);
                    rimInput.FacetEdgeRightTypes.Set(rimIndex, stepIndex, FacetEdgeType.None);
                }

                rimInput.GrooveDepth.Parameters.ElementAt(rimIndex)
                    .Set(gearPair.Parameters.ChevronInput.Gear.GrooveDepth);
                rimInput.GrooveDiameter.Parameters.ElementAt(rimIndex)
                    .Set((DoubleUnitParameter)gearPair.Parameters.ChevronInput.Gear.GrooveDiameter);

                if (rimInput.GearPositioningTypes.Get(rimIndex, stepIndex) == GearPositioningType.None)
                {
                    rimInput.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(0);
                }
                else
                {
                    rimInput.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(gearPair.Parameters.GearDifferentAngleByTwoShafts +
                             gearData.GearModelDatas[(int)GearFacetParameters.Gear].gearData3D
                                 .RotationAngleForWheelAndShaft);
                }

                // The non-short-circuit | evaluates both sides. Initial sizing runs when the rim
                // is not yet marked as gear-connected or when the external/internal type has just
                // changed; for example, switching an already connected rim to internal recomputes
                // its outer diameter.
                if (!wheelOperation.Input.Rim.IsGearConnected.Get(rimIndex, stepIndex) |
                    hasChangeExternalDiameter)
                {
                    SetInitialRimParameters();
                }
            }

            // The gear type and update flag are set last, after all values for the role are in
            // place.
            rimInput.TypeOfGearOnRims.Set(rimIndex, stepIndex, TypeOfGearOnRim.Cylindrical);
            wheelOperation.Input.Model.IsInUpdateMode = true;
        }

        /// <summary>
        /// Entry point for a bevel gear pair. It follows the same steps as the cylindrical entry
        /// and passes recalculateOffset through, so the rim's X offset is recomputed only when the
        /// caller asks for it.
        /// </summary>
        internal void RecalculateBevelGearInput(ExternalOperation jointOperation, WheelOperation wheelOperation
            , bool recalculateOffset = false)
        {
            const int stepIndex = 0;

            if (jointOperation == null || wheelOperation == null)
            {
                return;
            }

            BevelGearPair bevelGearPair = jointOperation.ConstObject as BevelGearPair;
            if (bevelGearPair == null)
            {
                return;
            }

            int index = this.GetRimIndexConnectedToGear(bevelGearPair, wheelOperation);

            // Same role decision as for cylindrical pairs, reading BevelGearEntities when the rim
            // already holds a Bevel gear.
            int GetEntityNumber()
            {
                if (wheelOperation.Input.Rim.CurrentConnectedGearIds.Get(index, stepIndex) == 0)
                {
                    if (bevelGearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId
                        == wheelOperation.Input.WheelOperationIds.SelfId)
                    {
                        return (int)GearFacetParameters.Pinion;
                    }

                    if (bevelGearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId
                        == wheelOperation.Input.WheelOperationIds.SelfId)
                    {
                        return (int)GearFacetParameters.Gear;
                    }

                    return -1;
                }

                switch (wheelOperation.Input.Rim.TypeOfGearOnRims.Get(index, stepIndex))
                {
                    case TypeOfGearOnRim.Bevel:
                        return wheelOperation.Input.Rim.BevelGearEntities.Get(index, stepIndex)
                            == BevelGearEntity.Wheel
                            ? (int)GearFacetParameters.Gear
                            : (int)GearFacetParameters.Pinion;
                }

                return -1;
            }

            if (index == -1)
            {
                return;
            }

            int entityNumber = GetEntityNumber();
            if (entityNumber == -1)
            {
                return;
            }

            wheelOperation.Input.Rim.CurrentConnectedGearIds.Set(index, stepIndex, (ulong)jointOperation.ObjectId);
            this.RecalculateBevelGearInput(jointOperation, wheelOperation, entityNumber, index, stepIndex, recalculateOffset);
        }


        /// <summary>
        /// Writes a bevel gear's geometry into one rim step, with the same guards on the role and
        /// the index as the cylindrical overload. The sections run in a fixed order: the role
        /// block, then ConvertGearData, then the offsets that depend on what ConvertGearData has
        /// written.
        /// </summary>
        internal void RecalculateBevelGearInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
            int entityNumber, int rimIndex, int stepIndex, bool recalculateOffset = false)
        {
            if (jointOperation == null || wheelOperation == null)
            {
                return;
            }

            BevelGearPair bevelGearPair = jointOperation.ConstObject as BevelGearPair;
            if (bevelGearPair == null)
            {
                return;
            }

            if (entityNumber != (int)GearFacetParameters.Pinion && entityNumber != (int)GearFacetParameters.Gear)
            {
                return;
            }

            if (rimIndex < 0 || rimIndex >= wheelOperation.Input.Rim.Count)
            {
                return;
            }

            // Built with the stored document, not with a document argument, so an instance made
            // with the parameterless constructor passes null here.
            CalculatedBevelGearData calcData = new CalculatedBevelGearData(bevelGearPair, this._assembly);
            RimInput rimInput = wheelOperation.Input.Rim;
            if (wheelOperation.DocumentChangeHandler != null)
            {
                rimInput.RimStartCreationInfos.Get(rimIndex, stepIndex)
                    .FillData(jointOperation, wheelOperation.Input.WheelOperationIds.SelfId);
                rimInput.RimStartCreationInfos.Get(rimIndex, stepIndex).Gear = GearingCreationMode.OnPluginDetail;
            }

            rimInput.HasBinding.Set(rimIndex, stepIndex, true);
            // The calculation must run before ComputedBevelData is read in the role blocks below.
            calcData.Recalculate(BevelCalcOptions.None, true, true);
            BevelShaftAndWheelConnectionParameters bevelGearBodyParams = null;
            TypeOfBindingWithGear typeOfBinding =
                wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, stepIndex);

            // Reports whether the mating member has a binding LCS: the wheel's LCS for a pinion
            // rim, the pinion's LCS for a wheel rim. The answer decides whether LeadingOffsetX is
            // added to OffsetXGearLCS.
            bool HasOtherBinding()
            {
                if (entityNumber == (int)GearFacetParameters.Pinion)
                {
                    return bevelGearPair.WheelBindingLCS.Value != null;
                }

                if (entityNumber == (int)GearFacetParameters.Gear)
                {
                    return bevelGearPair.PinionBindingLCS.Value != null;
                }

                return false;
            }

            // Runs the bevel geometry handler and copies its cone diameters, crown width, leading
            // offset and cone tip angle to the rim. OffsetsX is replaced only when the rim is
            // moved to the gear and recalculateOffset is true.
            void ConvertGearData(BevelGeometryHandlerInput bevelInput)
            {
                var handler = new BevelGeometryHandler(bevelInput);
                handler.CalculateOutput();
                var output = handler.Output;

                wheelOperation
                    .Input.Rim.InnerOutsideConeDiameters.Parameters.ElementAt(rimIndex).Set(output
                        .InnerOutsideConeDiameter);
                wheelOperation
                    .Input.Rim.OuterOutsideConeDiameters.Parameters.ElementAt(rimIndex).Set(output
                        .OuterOutsideConeDiameter);
                wheelOperation
                    .Input.Rim.CrownWidths.Parameters.ElementAt(rimIndex).Set(output.CrownWidth);
                wheelOperation
                    .Input.Rim.InnerInsideConeDiameters.Parameters.ElementAt(rimIndex).Set(output
                        .InnerInsideConeDiameter);
                wheelOperation
                    .Input.Rim.OuterInsideConeDiameters.Parameters.ElementAt(rimIndex).Set(output
                        .OuterInsideConeDiameter);
                wheelOperation
                    .Input.Rim.LeadingOffsetX.Parameters.ElementAt(rimIndex).Set(output.LeadingOffsetX);
                if (typeOfBinding == TypeOfBindingWithGear.MoveWheelToGear & recalculateOffset)
                {
                    wheelOperation.Input.Rim.OffsetsX.Parameters.ElementAt(rimIndex).Set(output.OffsetX);
                }

                wheelOperation
                    .Input.Rim.ConeTipAngles.Parameters.ElementAt(rimIndex).Set(output.ConeTipAngle);
            }

            // Derives the rim length and crown offset from the body profile. It works in a plane
            // that uses Z as x and Y as y. The length is the Z span of the axis segment. The crown
            // offset is the Z distance from the first inner point to where the inner line meets a
            // line along the cone segment, and it is 0 when the two lines do not meet.
            void SetInitialHubParameters(BevelBodyProfilePoints bevelBodyProfilePoints)
            {
                var point0 = new Point2D(bevelBodyProfilePoints.InnerLineSegment3.ElementAt(0).Z,
                    bevelBodyProfilePoints.InnerLineSegment3.ElementAt(0).Y);
                var point1 = new Point2D(bevelBodyProfilePoints.InnerLineSegment3.ElementAt(1).Z,
                    bevelBodyProfilePoints.InnerLineSegment3.ElementAt(1).Y);
                var constructionLine0 = new ConstructionLine(point0, point1);

                double axisOfRotationDistance =
                    Math.Abs(
                        bevelBodyProfilePoints.AxisLineSegment1.ElementAt(0).Z -
                        bevelBodyProfilePoints.AxisLineSegment1.ElementAt(1).Z);

                // A cone segment with 3 points is planar and one with 4 is profiled. Any other
                // count keeps the default pair of points 0 and 1.
                bool isPlanarCone = bevelBodyProfilePoints.ConeLineSegment4.Count == 3;
                bool isProfiledCone = bevelBodyProfilePoints.ConeLineSegment4.Count == 4;
                bool isConductorClear = false;
                if (isPlanarCone)
                {
                    var point2 = new Point2D(bevelBodyProfilePoints.ConeLineSegment4.ElementAt(2).Z
                        , bevelBodyProfilePoints.ConeLineSegment4.ElementAt(2).Y);
                    // A planar cone whose third point lies on the inner line's second point
                    // (within double.Epsilon) counts as clear, and keeps points 0 and 1.
                    if (Utilities.DoublesAreEqual(0.0, Point2D.GetDistance(point2, point1), double.Epsilon))
                    {
                        isConductorClear = true;
                    }
                }

                int startIndex = 0;
                int endIndex = 1;
                // Profiled cones, and planar cones that are not clear, measure along points 1 and
                // 2 of the cone segment.
                if ((isPlanarCone && !isConductorClear) | isProfiledCone)
                {
                    startIndex = 1;
                    endIndex = 2;
                }

                var point3 = new Point2D(
                    bevelBodyProfilePoints.ConeLineSegment4.ElementAt(startIndex).Z,
                    bevelBodyProfilePoints.ConeLineSegment4.ElementAt(startIndex).Y);
                var point4 = new Point2D(bevelBodyProfilePoints.ConeLineSegment4.ElementAt(endIndex).Z,
                    bevelBodyProfilePoints.ConeLineSegment4.ElementAt(endIndex).Y);
                var constructionLine1 = new ConstructionLine(point3, point4);

                // When the lines do not meet, intersect stays null and the crown offset is written
                // as 0.
                Point2D.LinesIntersection(constructionLine1, constructionLine0, out Point2D intersect);
                double distance = 0;

                if (intersect != null)
                {
                    distance = Math.Abs(bevelBodyProfilePoints.InnerLineSegment3.ElementAt(0).Z - intersect.X);
                }

                wheelOperation.Input.Rim.Lengths.Parameters.ElementAt(rimIndex)
                    .Set(axisOfRotationDistance);
                wheelOperation.Input.Rim.CrownOffsets.Parameters.ElementAt(rimIndex)
                    .Set(distance);
            }

            // Bevel rims never get a chevron groove.
            wheelOperation.Input.Rim.HasGroove.Set(rimIndex, stepIndex, false);
            if (entityNumber == (int)GearFacetParameters.Pinion)
            {
                rimInput.BevelGearEntities.Set(rimIndex, stepIndex, BevelGearEntity.Pinion);
                // When the wheel is moved to the gear, the rim's start binding points at the
                // pinion pitch-cone tip LCS, and that LCS id is recorded as the related reference.
                if (rimInput.TypeOfBindingWithGears .Get(rimIndex, stepIndex) == TypeOfBindingWithGear.MoveWheelToGear)
                {
                    wheelOperation.RimStartBindingArray.SetReference(bevelGearPair.PinionPitchConeTipLSC.Value, rimIndex);
                    wheelOperation.Input.Rim.RelatedReferenceIds.Set(rimIndex, stepIndex,
                        (ulong)bevelGearPair.PinionPitchConeTipLSC.Value.ObjectId);
                }

                // The facet values come from the computed bevel chamfer offsets, with the same
                // signs as in the cylindrical case: inner offsets and the second outer offset are
                // negated.
                if (bevelGearPair.Parameters.PositioningInput.ChamferParameters.Enabled)
                {
                    rimInput.LeftFacetValue1.Parameters.ElementAt(rimIndex)
                        .Set(-calcData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer
                            .InnerChamferOffset1.Pinion);
                    rimInput.LeftFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(-calcData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer
                            .InnerChamferOffset2.Pinion);
                    rimInput.RightFacetValue1.Parameters.ElementAt(rimIndex)
                        .Set(calcData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer
                            .OuterChamferOffset1.Pinion);
                    rimInput.RightFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(-calcData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer
                            .OuterChamferOffset2.Pinion);

                    ChamferToothParameters leftChamferParam = bevelGearPair
                        .Parameters.PositioningInput.ChamferParameters.Pinion;
                    ChamferToothParameters rightChamferParam =
                        bevelGearPair.Parameters.PositioningInput.ChamferParameters.PinionRight.Parameters;

                    rimInput.OuterStepFacet1ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.SecondOffset);
                    rimInput.OuterStepFacet1ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.SecondOffset);

                    rimInput.OuterStepFacetValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacetValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacetAnglesLeft.GetParameter(rimIndex, stepIndex).Set(leftChamferParam.Angle);
                    rimInput.OuterStepFacetAnglesRight.GetParameter(rimIndex, stepIndex).Set(rightChamferParam.Angle);

                    rimInput.IsFacetEdgeLeftReversed.Set(rimIndex, stepIndex, leftChamferParam.IsAngleReverse);
                    rimInput.IsFacetEdgeRightReversed.Set(rimIndex, stepIndex, rightChamferParam.IsAngleReverse);
                    rimInput.FacetEdgeLeftTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeRightTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeLeftParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(leftChamferParam.ChamferType));
                    rimInput.FacetEdgeRightParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(rightChamferParam.ChamferType));
                    rimInput.AreParametersGotFromLeftFacet.Set(rimIndex, stepIndex,
                        bevelGearPair.Parameters.PositioningInput.ChamferParameters.PinionRight.IsSymmetrical);
                }

                // The rotation is 0 with no positioning type. Otherwise it is the pinion's Z
                // rotation in the assembly.
                if (rimInput.GearPositioningTypes.Get(rimIndex, stepIndex) == GearPositioningType.None)
                {
                    rimInput.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(0);
                }
                else
                {
                    rimInput.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(bevelGearPair.Parameters.PinionZRotationInAssembly);
                }


                // The pinion's shaft-and-wheel connection data feeds ConvertGearData and the
                // offsets after it.
                bevelGearBodyParams = calcData.ComputedBevelData.BevelGearData.BevelOutParameters
                    .Pinion.ShaftAndWheelConnection;
                rimInput
                    .ConeFootAngles.Parameters.ElementAt(rimIndex)
                    .Set(calcData.ComputedBevelData.BevelGearData.BevelStandardGeometricalParameters
                        .AnglesInDg.RootAngle.Pinion);
                rimInput
                    .ConePitchAngles.Parameters.ElementAt(rimIndex)
                    .Set(calcData.ComputedBevelData.BevelGearData.BevelStandardGeometricalParameters
                        .AnglesInDg.PitchAngle.Pinion);

                // The length and crown offset are initialised only for a rim not yet connected to
                // a gear and only in edit mode. In other cases the values the user already has are
                // kept.
                if (!rimInput.IsGearConnected.Get(rimIndex, stepIndex) && wheelOperation.Input.Model.IsInEditMode)
                {
                    SetInitialHubParameters(calcData.ComputedBevelData.BevelGearData.BevelOutParameters
                        .Pinion.BodyProfilePoints);
                }
            }
            else if (entityNumber == (int)GearFacetParameters.Gear)
            {
                // Mirrors the pinion block using the wheel's LCS, chamfer offsets, Z rotation and
                // body profile.
                rimInput.BevelGearEntities.Set(rimIndex, stepIndex, BevelGearEntity.Wheel);
                if (rimInput.TypeOfBindingWithGears.Get(rimIndex, stepIndex) == TypeOfBindingWithGear.MoveWheelToGear)
                {
                    wheelOperation.RimStartBindingArray.SetReference(bevelGearPair.WheelPitchConeTipLSC.Value, rimIndex);
                    wheelOperation.Input.Rim.RelatedReferenceIds.Set(rimIndex, stepIndex,
                        (ulong)bevelGearPair.WheelPitchConeTipLSC.Value.ObjectId);
                }

                if (bevelGearPair.Parameters.PositioningInput.ChamferParameters.Enabled)
                {
                    wheelOperation.Input.Rim.LeftFacetValue1.Parameters
                        .ElementAt(rimIndex)
                        .Set(-calcData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer
                            .InnerChamferOffset1.Wheel);
                    wheelOperation.Input.Rim.LeftFacetValue2.Parameters
                        .ElementAt(rimIndex)
                        .Set(-calcData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer
                            .InnerChamferOffset2.Wheel);
                    wheelOperation.Input.Rim.RightFacetValue1.Parameters
                        .ElementAt(rimIndex)
                        .Set(calcData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer
                            .OuterChamferOffset1.Wheel);
                    wheelOperation.Input.Rim.RightFacetValue2.Parameters
                        .ElementAt(rimIndex)
                        .Set(-calcData.ComputedBevelData.BevelGearData.BevelOutParameters.Chamfer
                            .OuterChamferOffset2.Wheel);

                    ChamferToothParameters leftChamferParam = bevelGearPair
                        .Parameters.PositioningInput.ChamferParameters.Gear;
                    ChamferToothParameters rightChamferParam =
                        bevelGearPair
                            .Parameters.PositioningInput.ChamferParameters.GearRight.Parameters;

                    rimInput.OuterStepFacet1ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.SecondOffset);
                    rimInput.OuterStepFacet1ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.SecondOffset);

                    rimInput.OuterStepFacetValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacetValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacetAnglesLeft.GetParameter(rimIndex, stepIndex).Set(leftChamferParam.Angle);
                    rimInput.OuterStepFacetAnglesRight.GetParameter(rimIndex, stepIndex).Set(rightChamferParam.Angle);

                    rimInput.IsFacetEdgeLeftReversed.Set(rimIndex, stepIndex, leftChamferParam.IsAngleReverse);
                    rimInput.IsFacetEdgeRightReversed.Set(rimIndex, stepIndex, rightChamferParam.IsAngleReverse);
                    rimInput.FacetEdgeLeftTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeRightTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeLeftParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(leftChamferParam.ChamferType));
                    rimInput.FacetEdgeRightParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(rightChamferParam.ChamferType));
                    rimInput.AreParametersGotFromLeftFacet.Set(rimIndex, stepIndex,
                        bevelGearPair
                            .Parameters.PositioningInput.ChamferParameters.GearRight.IsSymmetrical);
                }

                if (wheelOperation.Input.Rim.GearPositioningTypes.Get(rimIndex, stepIndex)
                    == GearPositioningType.None)
                {
                    wheelOperation.Input.Rim.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(0);
                }
                else
                {
                    wheelOperation.Input.Rim.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(bevelGearPair.Parameters.WheelZRotationInAssembly);
                }

                bevelGearBodyParams = calcData.ComputedBevelData.BevelGearData.BevelOutParameters
                    .Wheel.ShaftAndWheelConnection;
                rimInput
                    .ConeFootAngles.Parameters.ElementAt(rimIndex)
                    .Set(calcData.ComputedBevelData.BevelGearData.BevelStandardGeometricalParameters
                        .AnglesInDg.RootAngle.Wheel);
                rimInput
                    .ConePitchAngles.Parameters.ElementAt(rimIndex)
                    .Set(calcData.ComputedBevelData.BevelGearData.BevelStandardGeometricalParameters
                        .AnglesInDg.PitchAngle.Wheel);

                if (!wheelOperation.Input.Rim.IsGearConnected.Get(rimIndex, stepIndex)
                    && wheelOperation.Input.Model.IsInEditMode)
                {
                    SetInitialHubParameters(calcData.ComputedBevelData.BevelGearData.BevelOutParameters
                        .Wheel.BodyProfilePoints);
                }
            }

            // Without connection data, the method ends here. The rim type is then not set to Bevel
            // and the update flag is not raised.
            if (bevelGearBodyParams == null)
            {
                return;
            }

            // Lengths and CrownOffsets are read here after the role block may have just set them,
            // so the handler sees the initial values on a first connection.
            ConvertGearData(new BevelGeometryHandlerInput()
            {
                PitchConeParam = bevelGearBodyParams.PithcConeParam,
                FaceConeParam = bevelGearBodyParams.FaceConeParam,
                Length = rimInput.Lengths.Parameters.ElementAt(rimIndex).Value,
                CrownOffset = rimInput.CrownOffsets.Parameters.ElementAt(rimIndex).Value,
                PitchConeTopDistance = rimInput.PitchConeTopDistances.Parameters.ElementAt(rimIndex).Value,
                TypeOfBindingWithGear = typeOfBinding,
                RecalculateOffset = recalculateOffset,
                BevelGearPositioningType = wheelOperation.Input.Rim.BevelGearPositioningTypes.Get(rimIndex, stepIndex)
            });

            // GearCrownOffset = −(Z of the inner tooth surface point) + crown offset + length. For
            // example, Z 5, crown offset 3 and length 40 give 38.
            rimInput.GearCrownOffset.Parameters
                .ElementAt(rimIndex)
                .Set(-bevelGearBodyParams.FaceConeParam.InnerToothSurfacePointByY.Z +
                     rimInput.CrownOffsets.Parameters.ElementAt(rimIndex).Value +
                     rimInput.Lengths.Parameters.ElementAt(rimIndex).Value);

            // Stores the distance from the pitch cone tip to the centre of its base.
            rimInput.DistanceFromTipToBottom.Parameters[rimIndex].Set(bevelGearBodyParams.PithcConeParam.TipConePoint
                .Distance(bevelGearBodyParams.PithcConeParam.BaseConeCenterPoint));

            // Must come after ConvertGearData, because that call may just have replaced OffsetsX.
            // For example, an offset of −10 with length 40 gives a start of −10 and an end of 30.
            if (typeOfBinding == TypeOfBindingWithGear.MoveWheelToGear)
            {
                rimInput.StartPoint.Parameters.ElementAt(rimIndex).Value =
                    rimInput.OffsetsX.GetParameter(rimIndex).Value;
                rimInput.EndPoint.Parameters.ElementAt(rimIndex).Value = rimInput.OffsetsX.GetParameter(rimIndex)
                    .Value + rimInput.Lengths.GetParameter(rimIndex).Value;
            }

            // If the mating member has its own binding, the gear LCS offset is the pitch cone
            // tip-to-base distance alone. Otherwise LeadingOffsetX is added; for example, a
            // distance of 50 and a leading offset of −12 give 38.
            if (HasOtherBinding())
            {
                rimInput.OffsetXGearLCS.Parameters.ElementAt(rimIndex)
                    .Set(bevelGearBodyParams.PithcConeParam.TipConePoint
                        .Distance(bevelGearBodyParams.PithcConeParam.BaseConeCenterPoint));
            }
            else
            {
                double offs = bevelGearBodyParams.PithcConeParam.TipConePoint.Distance(
                                  bevelGearBodyParams.PithcConeParam.BaseConeCenterPoint) + (double)rimInput.LeadingOffsetX
                                  .Parameters.ElementAt(rimIndex);

                wheelOperation.Input.Rim.OffsetXGearLCS.Parameters.ElementAt(rimIndex).Set(offs);
            }

            rimInput.TypeOfGearOnRims.Set(rimIndex, stepIndex, TypeOfGearOnRim.Bevel);
            wheelOperation.Input.Model.IsInUpdateMode = true;
        }

        /// <summary>
        /// Entry point for a worm pair. The role decision reads WormGearEntities, and the worm
        /// counts as the pinion.
        /// </summary>
        internal void RecalculateWormGearInput(ExternalOperation jointOperation, WheelOperation wheelOperation
            , bool recalculateOffset = false)
        {
            const int stepIndex = 0;

            if (jointOperation == null || wheelOperation == null)
            {
                return;
            }

            WormGearPair wormGearPair = jointOperation.ConstObject as WormGearPair;
            if (wormGearPair == null)
            {
                return;
            }

            int index = this.GetRimIndexConnectedToGear(wormGearPair, wheelOperation);

            int GetEntityNumber()
            {
                if (wheelOperation.Input.Rim.CurrentConnectedGearIds.Get(index, stepIndex) == 0)
                {
                    if (wormGearPair.Input.OnPluginBindingParam.PinionParent.ParentProxyId
                        == wheelOperation.Input.WheelOperationIds.SelfId)
                    {
                        return (int)GearFacetParameters.Pinion;
                    }

                    if (wormGearPair.Input.OnPluginBindingParam.GearParent.ParentProxyId
                        == wheelOperation.Input.WheelOperationIds.SelfId)
                    {
                        return (int)GearFacetParameters.Gear;
                    }

                    return -1;
                }

                switch (wheelOperation.Input.Rim.TypeOfGearOnRims.Get(index, stepIndex))
                {
                    case TypeOfGearOnRim.Worm:
                        return wheelOperation.Input.Rim.WormGearEntities.Get(index, stepIndex)
                            == WormGearEntity.Wheel
                            ? (int)GearFacetParameters.Gear
                            : (int)GearFacetParameters.Pinion;
                }

                return -1;
            }

            if (index == -1)
            {
                return;
            }

            int entityNumber = GetEntityNumber();
            if (entityNumber == -1)
            {
                return;
            }

            wheelOperation.Input.Rim.CurrentConnectedGearIds.Set(index, stepIndex, (ulong)jointOperation.ObjectId);

            this.RecalculateWormGearInput(jointOperation, wheelOperation, entityNumber, index, stepIndex,
                recalculateOffset);
        }

        /// <summary>
        /// Writes a worm or worm-wheel geometry into one rim step, with the same guards as the
        /// other overloads. The pair is calculated with intermediate options and no document.
        /// </summary>
        internal void RecalculateWormGearInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
            int entityNumber, int rimIndex, int stepIndex, bool recalculateOffset = false)
        {
            if (jointOperation == null || wheelOperation == null)
            {
                return;
            }

            WormGearPair wormGearPair = jointOperation.ConstObject as WormGearPair;
            if (wormGearPair == null)
            {
                return;
            }

            if (entityNumber != (int)GearFacetParameters.Pinion && entityNumber != (int)GearFacetParameters.Gear)
            {
                return;
            }

            if (rimIndex < 0 || rimIndex >= wheelOperation.Input.Rim.Count)
            {
                return;
            }

            CalculatedWormGearData calcData = new CalculatedWormGearData(wormGearPair, null);
            ComputedWormData computedWormData =
                calcData.Recalculate(WormCalculationOptions.Intermediate, false);
            var rimInput = wheelOperation.Input.Rim;
            if (wheelOperation.DocumentChangeHandler != null)
            {
                rimInput.RimStartCreationInfos.Get(rimIndex, stepIndex)
                    .FillData(jointOperation, wheelOperation.Input.WheelOperationIds.SelfId);
                rimInput.RimStartCreationInfos.Get(rimIndex, stepIndex).Gear = GearingCreationMode.OnPluginDetail;
            }

            rimInput.HasBinding.Set(rimIndex, stepIndex, true);

            TypeOfBindingWithGear typeOfBinding =
                wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, stepIndex);

            GeometricalParameters geometricalParameters =
                computedWormData.WormGearData.WormStandardGeometricalParameters;
            wheelOperation.Input.Rim.HasGroove.Set(rimIndex, stepIndex, false);
            if (entityNumber == (int)GearFacetParameters.Pinion)
            {
                // EntityIndexes uses 0 for the worm and 1 for the worm wheel. The globoid flag
                // follows the calculated worm type.
                rimInput.WormGearEntities.Set(rimIndex, stepIndex, WormGearEntity.Worm);

                wheelOperation.Input.Rim.EntityIndexes.Set(rimIndex, stepIndex, 0);
                wheelOperation.Input.Rim.IsWormGearGloboid.Set(rimIndex, stepIndex,
                    geometricalParameters.CylOrGloboid == WormType.Globoid);
                // A cylindrical worm takes its length from WormDepth and stores its root diameter
                // in both the worm and the worm-wheel foot arrays.
                if (geometricalParameters.CylOrGloboid == WormType.Cylindrical)
                {
                    rimInput
                        .OuterDiameters.Parameters.ElementAt(rimIndex).Set(
                            computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                                .TipDiameter_da.Worm);
                    rimInput.Lengths.Parameters.ElementAt(rimIndex)
                        .Set((DoubleUnitParameter)wormGearPair.Input.MainParamsInput.WormDepth);
                    rimInput
                        .WormFootDiameters.Parameters.ElementAt(rimIndex).Set(
                            computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                                .RootDiameter_df.Worm);
                    rimInput
                        .WormWheelFootDiameters.Parameters.ElementAt(rimIndex)
                        .Set(computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                            .RootDiameter_df.Worm);
                    rimInput
                        .WormWheelPitchDiameters.Parameters.ElementAt(rimIndex)
                        .Set(computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                            .PitchDiameter_dw.Worm);
                    // The half-depth shift goes to LeadingOffsetX when the wheel is moved to the
                    // gear, and to OffsetXGearLCS otherwise. For example, a WormDepth of 60 gives
                    // −30.
                    if (typeOfBinding == TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        wheelOperation.Input.Rim.LeadingOffsetX.Parameters.ElementAt(rimIndex)
                            .Set(-(double)wormGearPair.Input.MainParamsInput.WormDepth / 2);
                    }
                    else
                    {
                        wheelOperation.Input.Rim.OffsetXGearLCS.Parameters.ElementAt(rimIndex)
                            .Set(-(double)wormGearPair.Input.MainParamsInput.WormDepth / 2);
                    }
                }
                else
                {
                    // A globoid worm uses face width b1 as its length, the largest root diameter
                    // as its outer diameter, and fills the globoid-specific arrays.
                    rimInput
                        .Lengths.Parameters.ElementAt(rimIndex)
                        .Set(geometricalParameters.FaceWidth.WormFaceWidth_b1.Value);

                    rimInput
                        .OuterDiameters.Parameters.ElementAt(rimIndex)
                        .Set(geometricalParameters.DiameterAndRadius.GloboidMaxWormRootDiameter_dfa1);
                    rimInput
                        .GloboidWormWidths.Parameters.ElementAt(rimIndex).Set(
                            geometricalParameters.FaceWidth.WormFaceWidth_b1.Value);

                    rimInput
                        .GloboidWormMaxRootDiameters.Parameters.ElementAt(rimIndex).Set(
                            geometricalParameters
                                .DiameterAndRadius.GloboidMaxWormRootDiameter_dfa1);
                    rimInput
                        .GloboidWormThroatFormRadiuses.Parameters.ElementAt(rimIndex).Set(
                            geometricalParameters.DiameterAndRadius.GloboidTipWormRadius_RFa1_rg1);
                    rimInput
                        .GloboidWormTipDiameters.Parameters.ElementAt(rimIndex).Set(
                            geometricalParameters.DiameterAndRadius.TipDiameter_da.Worm);
                    rimInput
                        .GloboidWormPitchDiameters.Parameters.ElementAt(rimIndex).Set(
                            geometricalParameters.DiameterAndRadius.PitchDiameter_dw.Worm);
                    rimInput
                        .GloboidWormFootDiameters.Parameters.ElementAt(rimIndex)
                        .Set(geometricalParameters.DiameterAndRadius.RootDiameter_df.Worm);
                    // Same half-width rule, based on face width b1 instead of worm depth.
                    if (typeOfBinding == TypeOfBindingWithGear.MoveWheelToGear)
                    {
                        wheelOperation.Input.Rim.LeadingOffsetX.Parameters.ElementAt(rimIndex)
                            .Set(-geometricalParameters.FaceWidth.WormFaceWidth_b1.Value / 2);
                    }
                    else
                    {
                        wheelOperation.Input.Rim.OffsetXGearLCS.Parameters.ElementAt(rimIndex)
                            .Set(-geometricalParameters.FaceWidth.WormFaceWidth_b1.Value / 2);
                    }
                }

                // Worm chamfer offsets are stored exactly as computed, with none of the sign
                // changes used for cylindrical and bevel gears.
                if (wormGearPair.Input.CorrectionInput.ChamferParameters.Enabled)
                {
                    GeometricalParameters.FaceWidthParam.WormWheelChamferParam chamferParam;
                    chamferParam = computedWormData.WormGearData.WormStandardGeometricalParameters.FaceWidth
                        .WormChamfer;

                    rimInput
                        .LeftFacetValue1.Parameters.ElementAt(rimIndex).Set(chamferParam.LeftChamfer.Offset1);
                    rimInput.LeftFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(chamferParam.LeftChamfer.Offset2);
                    rimInput.RightFacetValue1.Parameters.ElementAt(rimIndex)
                        .Set(chamferParam.RightChamfer.Offset1);
                    rimInput.RightFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(chamferParam.RightChamfer.Offset2);

                    ChamferToothParameters leftChamferParam
                        = wormGearPair.Input.CorrectionInput.ChamferParameters.Pinion;
                    ChamferToothParameters rightChamferParam =
                        wormGearPair.Input.CorrectionInput.ChamferParameters.PinionRight.Parameters;

                    rimInput.OuterStepFacet1ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.SecondOffset);
                    rimInput.OuterStepFacet1ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.SecondOffset);

                    rimInput.OuterStepFacetValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacetValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacetAnglesLeft.GetParameter(rimIndex, stepIndex).Set(leftChamferParam.Angle);
                    rimInput.OuterStepFacetAnglesRight.GetParameter(rimIndex, stepIndex).Set(rightChamferParam.Angle);

                    rimInput.IsFacetEdgeLeftReversed.Set(rimIndex, stepIndex, leftChamferParam.IsAngleReverse);
                    rimInput.IsFacetEdgeRightReversed.Set(rimIndex, stepIndex, rightChamferParam.IsAngleReverse);
                    rimInput.FacetEdgeLeftTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeRightTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeLeftParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(leftChamferParam.ChamferType));
                    rimInput.FacetEdgeRightParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(rightChamferParam.ChamferType));

                    rimInput.AreParametersGotFromLeftFacet.Set(rimIndex, stepIndex,
                        wormGearPair.Input.CorrectionInput.ChamferParameters.PinionRight.IsSymmetrical);
                }

                // The rotation is 0 with no positioning type. Otherwise it is the worm's X
                // rotation in the assembly.
                if (wheelOperation.Input.Rim.GearPositioningTypes.Get(rimIndex, stepIndex)
                    == GearPositioningType.None)
                {
                    wheelOperation.Input.Rim.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(0);
                }
                else
                {
                    wheelOperation.Input.Rim.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(wormGearPair.Input.WormXRotationInAssembly);
                }
            }
            else if (entityNumber == (int)GearFacetParameters.Gear)
            {
                // The worm-wheel rim uses the outside diameter de2 and WheelDepth. Its tip, pitch,
                // root and throat values are stored in the worm-wheel arrays.
                rimInput.WormGearEntities.Set(rimIndex, stepIndex, WormGearEntity.Wheel);
                wheelOperation.Input.Rim.EntityIndexes.Set(rimIndex, stepIndex, 1);
                rimInput
                    .OuterDiameters.Parameters.ElementAt(rimIndex).Set(
                        computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                            .OutsideDiameter_de2.Value);
                rimInput.Lengths.Parameters.ElementAt(rimIndex)
                    .Set((DoubleUnitParameter)wormGearPair.Input.MainParamsInput.WheelDepth);
                wheelOperation.Input.Rim.WormFootDiameters.Parameters.ElementAt(rimIndex)
                    .Set(computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                        .RootDiameter_df.Wheel);

                if (wormGearPair.Input.CorrectionInput.ChamferParameters.Enabled)
                {
                    GeometricalParameters.FaceWidthParam.WormWheelChamferParam chamferParam;
                    chamferParam = computedWormData.WormGearData.WormStandardGeometricalParameters.FaceWidth
                        .WheelChamfer;

                    rimInput.LeftFacetValue1.Parameters.ElementAt(rimIndex)
                        .Set(chamferParam.LeftChamfer.Offset1);
                    rimInput.LeftFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(chamferParam.LeftChamfer.Offset2);
                    rimInput.RightFacetValue1.Parameters.ElementAt(rimIndex)
                        .Set(chamferParam.RightChamfer.Offset1);
                    rimInput.RightFacetValue2.Parameters.ElementAt(rimIndex)
                        .Set(chamferParam.RightChamfer.Offset2);

                    ChamferToothParameters leftChamferParam = wormGearPair
                        .Input.CorrectionInput.ChamferParameters.Gear;
                    ChamferToothParameters rightChamferParam =
                        wormGearPair
                            .Input.CorrectionInput.ChamferParameters.GearRight.Parameters;

                    rimInput.OuterStepFacet1ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.SecondOffset);
                    rimInput.OuterStepFacet1ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacet2ValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.SecondOffset);

                    rimInput.OuterStepFacetValuesLeft.GetParameter(rimIndex, stepIndex)
                        .Set(leftChamferParam.FirstOffset);
                    rimInput.OuterStepFacetValuesRight.GetParameter(rimIndex, stepIndex)
                        .Set(rightChamferParam.FirstOffset);
                    rimInput.OuterStepFacetAnglesLeft.GetParameter(rimIndex, stepIndex).Set(leftChamferParam.Angle);
                    rimInput.OuterStepFacetAnglesRight.GetParameter(rimIndex, stepIndex).Set(rightChamferParam.Angle);

                    rimInput.IsFacetEdgeLeftReversed.Set(rimIndex, stepIndex, leftChamferParam.IsAngleReverse);
                    rimInput.IsFacetEdgeRightReversed.Set(rimIndex, stepIndex, rightChamferParam.IsAngleReverse);
                    rimInput.FacetEdgeLeftTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeRightTypes.Set(rimIndex, stepIndex, FacetEdgeType.Chamfered);
                    rimInput.FacetEdgeLeftParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(leftChamferParam.ChamferType));
                    rimInput.FacetEdgeRightParameters.Set(rimIndex, stepIndex,
                        EnumConverter.GetFacetParametersType(rightChamferParam.ChamferType));

                    rimInput.AreParametersGotFromLeftFacet.Set(rimIndex, stepIndex,
                        wormGearPair.Input.CorrectionInput.ChamferParameters.GearRight.IsSymmetrical);
                }

                rimInput
                    .WormWheelTipDiameters.Parameters.ElementAt(rimIndex).Set(
                        computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                            .TipDiameter_da.Wheel);
                rimInput.WormWheelPitchDiameters.Parameters.ElementAt(rimIndex)
                    .Set(computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                        .PitchDiameter_dw.Wheel);
                rimInput.WormWheelFootDiameters.Parameters.ElementAt(rimIndex)
                    .Set(computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                        .RootDiameter_df.Wheel);
                rimInput.WormWheelTroatFormRadiuses.Parameters.ElementAt(rimIndex)
                    .Set(computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                        .ThroatFormRadius_rg2.Value);

                // Half the wheel depth, negated, goes to LeadingOffsetX or OffsetXGearLCS
                // according to the binding direction.
                if (wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, stepIndex)
                    == TypeOfBindingWithGear.MoveWheelToGear)
                {
                    wheelOperation.Input.Rim.LeadingOffsetX.Parameters.ElementAt(rimIndex)
                        .Set(-(double)wormGearPair.Input.MainParamsInput.WheelDepth / 2);
                }
                else
                {
                    wheelOperation.Input.Rim.OffsetXGearLCS.Parameters.ElementAt(rimIndex)
                        .Set(-(double)wormGearPair.Input.MainParamsInput.WheelDepth / 2);
                }

                if (wheelOperation.Input.Rim.GearPositioningTypes.Get(rimIndex, stepIndex)
                    == GearPositioningType.None)
                {
                    wheelOperation.Input.Rim.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(0);
                }
                else
                {
                    wheelOperation.Input.Rim.PositioningRotation.Parameters.ElementAt(rimIndex)
                        .Set(wormGearPair.Input.WheelYRotationInAssembly);
                }

                rimInput.WormWheelTipDiameters.Parameters.ElementAt(rimIndex).Set(
                    computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                        .TipDiameter_da.Wheel);
                rimInput.WormWheelTroatFormRadiuses.Parameters.ElementAt(rimIndex)
                    .Set(computedWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius
                        .ThroatFormRadius_rg2.Value);
            }

            // When the wheel is moved to the gear, LeadingOffsetX is reset to minus half of the
            // final rim length, overriding the value set above, and the start and end follow from
            // OffsetsX. For example, with length 40 and recalculateOffset true, OffsetsX and
            // LeadingOffsetX become −20, the start −20 and the end 20.
            if (wheelOperation.Input.Rim.TypeOfBindingWithGears.Get(rimIndex, stepIndex)
                == TypeOfBindingWithGear.MoveWheelToGear)
            {
                if (recalculateOffset)
                {
                    wheelOperation.Input.Rim.OffsetsX.Parameters.ElementAt(rimIndex)
                        .Set(-(double)wheelOperation.Input.Rim.Lengths.Parameters.ElementAt(rimIndex) / 2);
                }

                wheelOperation.Input.Rim.LeadingOffsetX.Parameters.ElementAt(rimIndex)
                    .Set(-(double)wheelOperation.Input.Rim.Lengths.Parameters.ElementAt(rimIndex) / 2);
                wheelOperation.Input.Rim.StartPoint.Parameters.ElementAt(rimIndex).Value =
                    wheelOperation.Input.Rim.OffsetsX.GetParameter(rimIndex).Value;
                wheelOperation.Input.Rim.EndPoint.Parameters.ElementAt(rimIndex).Value =
                    wheelOperation.Input.Rim.OffsetsX.GetParameter(rimIndex).Value +
                    wheelOperation.Input.Rim.Lengths.GetParameter(rimIndex).Value;
            }

            rimInput.TypeOfGearOnRims.Set(rimIndex, stepIndex, TypeOfGearOnRim.Worm);
            wheelOperation.Input.Model.IsInUpdateMode = true;
        }

        /// <summary>
        /// Returns the same half-depth shift used for binding. It is −WormDepth/2 for the Pinion
        /// value; any other entityNumber returns −WheelDepth/2. For example, a WheelDepth of 30
        /// gives −15.
        /// </summary>
        internal static double GetWormGearOffset(ExternalOperation jointOperation, int entityNumber)
        {
            WormGearPair wormGearPair = jointOperation.ConstObject as WormGearPair;
            if (entityNumber == (int)GearFacetParameters.Pinion)
            {
                return -(double)wormGearPair.Input.MainParamsInput.WormDepth / 2;
            }

            return -(double)wormGearPair.Input.MainParamsInput.WheelDepth / 2;
        }

        /// <summary>
        /// Clears the hub that held the key. The slot is the one stored for deletion when the hub
        /// parent has not changed proxy, otherwise the key's current selected wheel part. If that is
        /// -1, the hub whose connector is this key is used; with no such hub, nothing changes.
        /// </summary>
        internal void DeleteKeyJointInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
            Document document)
        {
            // Uses the slot saved for deletion only while the hub parent still has the same proxy
            // as that saved record.
            int FindPreviousIndex(KeyJoint activeKeyJoint)
            {
                if (activeKeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.ParentProxyId ==
                    activeKeyJoint.Input.CommonParameters.KeyCreationInfo.HubParentToDelete.ParentProxyId)
                {
                    return activeKeyJoint.Input.CommonParameters.KeyCreationInfo.HubParentToDelete.SelectedId;
                }
                else
                {
                    return activeKeyJoint.Input.CommonParameters.SelectedWheelPartIndex;
                }
            }

            int index = FindPreviousIndex(jointOperation.ConstObject as KeyJoint);
            if (index == -1)
            {
                index = this.GetHubIndexConnectedToKey(jointOperation.ConstObject as KeyJoint, wheelOperation, document);
            }

            if (index == -1)
            {
                return;
            }

            int stepIndex = 0;
            // The shared helper queues a snapshot of the hub slot and then detaches its connector.
            this.WheelPartModificationInputDeleteUpdate(wheelOperation, index, stepIndex, document);
        }

        /// <summary>
        /// Chooses the slot to clear from the spline's records of parents to delete: the shaft
        /// record is checked first, then the hub record, but only one that names this wheel's
        /// SelfId. The matched record is reset after its SelectedId is read. If neither record
        /// names this wheel, slot 0 is used.
        /// </summary>
        internal void DeleteSplineJointInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
           Document document)
        {
            SplineJoint splineConstObject = jointOperation.ConstObject as SplineJoint;
            int index = 0;
            int stepIndex = 0;
            if (splineConstObject.Input.SplineCreationInfo.ShaftParentToDelete.ParentProxyId == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = splineConstObject.Input.SplineCreationInfo.ShaftParentToDelete.SelectedId;
                splineConstObject.Input.SplineCreationInfo.ShaftParentToDelete.Reset();
            }
            else if (splineConstObject.Input.SplineCreationInfo.HubParentToDelete.ParentProxyId == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = splineConstObject.Input.SplineCreationInfo.HubParentToDelete.SelectedId;
                splineConstObject.Input.SplineCreationInfo.HubParentToDelete.Reset();
            }
            this.WheelPartModificationInputDeleteUpdate(wheelOperation, index, stepIndex, document);
        }

        /// <summary>
        /// Same choice and reset of the parent-to-delete records as for splines, read from the
        /// fit's creation info.
        /// </summary>
        internal void DeleteFitJointInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
           Document document)
        {
            FitJointOperation fitConstObject = jointOperation.ConstObject as FitJointOperation;
            int index = 0;
            int stepIndex = 0;
            if (fitConstObject.Input.FitCreationInfo.ShaftParentToDelete.ParentProxyId == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = fitConstObject.Input.FitCreationInfo.ShaftParentToDelete.SelectedId;
                fitConstObject.Input.FitCreationInfo.ShaftParentToDelete.Reset();
            }
            else if (fitConstObject.Input.FitCreationInfo.HubParentToDelete.ParentProxyId == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = fitConstObject.Input.FitCreationInfo.HubParentToDelete.SelectedId;
                fitConstObject.Input.FitCreationInfo.HubParentToDelete.Reset();
            }
            this.WheelPartModificationInputDeleteUpdate(wheelOperation, index, stepIndex, document);
        }

        /// <summary>
        /// The snapshot is built before SetConnectorExternalOperation(null, …) is called, so it
        /// still records the connector operation id and the connector entity that were attached.
        /// </summary>
        internal void WheelPartModificationInputDeleteUpdate(WheelOperation wheelOperation, int index, int stepIndex, Document document)
        {
            WheelPartModificationInput inp = new WheelPartModificationInput(wheelOperation,
                ActiveElementType.Hub, index, stepIndex, document);

            wheelOperation.Input.AddProxiesToDelete(inp);
            wheelOperation.SetConnectorExternalOperation(null, index, stepIndex);
            wheelOperation.Input.Model.IsInUpdateMode = true;
        }

        /// <summary>
        /// Starts from the rim whose stored id matches the operation. A pinion or gear
        /// parent-to-delete record that names this wheel then overrides it, and the pinion record
        /// is checked first. An index of -1 reaches DeleteCommonGearInput, which ignores it.
        /// </summary>
        internal void DeleteGearInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
            Document document)
        {
            const int stepIndex = 0;

            GearPair gearPair = jointOperation.ConstObject as GearPair;
            int index = this.GetRimIndexConnectedToGear(jointOperation, wheelOperation, document);

            if (gearPair.Parameters.OnPluginBindingParam.PinionParentToDelete.ParentProxyId
                == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = gearPair.Parameters.OnPluginBindingParam.PinionParentToDelete.SelectedId;
            }
            else if (gearPair.Parameters.OnPluginBindingParam.GearParentToDelete.ParentProxyId
                == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = gearPair.Parameters.OnPluginBindingParam.GearParentToDelete.SelectedId;
            }

            this.DeleteCommonGearInput(wheelOperation, document, index, stepIndex);
        }

        /// <summary>
        /// Same index choice as for cylindrical pairs, reading the bevel pair's binding parameters.
        /// </summary>
        internal void DeleteBevelGearInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
           Document document)
        {
            const int stepIndex = 0;

            BevelGearPair bevelGearPair = jointOperation.ConstObject as BevelGearPair;
            int index = this.GetRimIndexConnectedToGear(jointOperation, wheelOperation, document);

            if (bevelGearPair.Parameters.OnPluginBindingParam.PinionParentToDelete.ParentProxyId
                == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = bevelGearPair.Parameters.OnPluginBindingParam.PinionParentToDelete.SelectedId;
            }
            else if (bevelGearPair.Parameters.OnPluginBindingParam.GearParentToDelete.ParentProxyId
                == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = bevelGearPair.Parameters.OnPluginBindingParam.GearParentToDelete.SelectedId;
            }

            this.DeleteCommonGearInput(wheelOperation, document, index, stepIndex);
        }

        /// <summary>
        /// Same index choice, reading the worm pair's binding parameters under Input.
        /// </summary>
        internal void DeleteWormGearInput(ExternalOperation jointOperation, WheelOperation wheelOperation,
            Document document)
        {
            const int stepIndex = 0;

            WormGearPair wormGearPair = jointOperation.ConstObject as WormGearPair;
            int index = this.GetRimIndexConnectedToGear(jointOperation, wheelOperation, document);

            if (wormGearPair.Input.OnPluginBindingParam.PinionParentToDelete.ParentProxyId
                == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = wormGearPair.Input.OnPluginBindingParam.PinionParentToDelete.SelectedId;
            }
            else if (wormGearPair.Input.OnPluginBindingParam.GearParentToDelete.ParentProxyId
                == wheelOperation.Input.WheelOperationIds.SelfId)
            {
                index = wormGearPair.Input.OnPluginBindingParam.GearParentToDelete.SelectedId;
            }

            this.DeleteCommonGearInput(wheelOperation, document, index, stepIndex);
        }

        /// <summary>
        /// Clears a rim's gear connection. It queues a snapshot, resets the creation info, stored
        /// id, gear type, external flag and binding flag, and removes the start binding. A negative
        /// index is ignored.
        /// </summary>
        internal void DeleteCommonGearInput(WheelOperation wheelOperation,
            Document document, int rimIndex, int stepIndex)
        {
            if (rimIndex < 0)
            {
                return;
            }

            // The rim id is read before any reset so the binding address can still be looked up by
            // it.
            int rimId = wheelOperation.Input.Rim.IDs[rimIndex];
            WheelPartModificationInput inp = new WheelPartModificationInput(wheelOperation,
                ActiveElementType.Rim, rimIndex, stepIndex, document);

            wheelOperation.Input.AddProxiesToDelete(inp);
            wheelOperation.Input.Rim.RimStartCreationInfos.Get(rimIndex, stepIndex).Gear =
                GearingCreationMode.None;
            wheelOperation.Input.Rim.RimStartCreationInfos.Get(rimIndex, stepIndex).GearParent.JointProxyId = 0;
            wheelOperation.Input.Rim.CurrentConnectedGearIds.Set(rimIndex, stepIndex, 0);
            wheelOperation.Input.Rim.TypeOfGearOnRims.Set(rimIndex, stepIndex, TypeOfGearOnRim.None);
            // An emptied rim goes back to external teeth, which the cylindrical handler then
            // treats as a type change if an internal gear is connected next.
            wheelOperation.Input.Rim.IsCylindricalGearExternal.Set(rimIndex, stepIndex, true);
            wheelOperation.Input.Rim.HasBinding.Set(rimIndex, stepIndex, false);
            wheelOperation.RimStartBindingArray.SetReference(null, rimIndex);
            // The address is fetched before DeleteBindingFromRim, so IsLeadingBinding describes
            // the binding that is being removed.
            BindingAddress address =
                wheelOperation.Input.Model.BindingMaster.GetBindingAddressByItemData(WheelEntity.Rim, rimId
                    , BindingPosition.Start);
            wheelOperation.Input.DeleteBindingFromRim(rimIndex, BindingPosition.Start);
            wheelOperation.Input.Model.IsInUpdateMode = true;

            // Only removing a leading binding calls for the binding master to be updated.
            if (address.IsLeadingBinding)
            {
                wheelOperation.Input.UpdateBingingMaster();
            }
        }
    }
}
