/*
 * Represents a gear wheel built from hub, rim, disk, spoke-row and slot fragments as a proxy
 * operation, keeping its parameters in a WheelInput and its model objects in reference holders.
 * Serialization, equality and editing all work on Input, while DeepAssign copies both parameters
 * and references and is what CreateEditor uses to build a regenerated working copy. Deletion runs
 * through OnDeleteRecalculation, which collects connected proxies from Input, returns their
 * fragments to the assembly and marks the wheel's coordinate systems auxiliary inside one document
 * change batch. Connected gears and connector commands are stored as ulong object IDs per rim or
 * hub at step 0; an ID of 0 means no connection, and the getters resolve IDs through the document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;

using TFlex.Gears.Plugin.Connector.Wheel;

using PointsLCS = TFlex.Model.Model3D.PointsLCS;
using Utilities = TFlex.Gears.Plugin.Connector.Wheel.Utilities;

namespace TFlex.Gears.Plugin.ProxyObjects
{
    /// <summary>
    /// Parameters live in Input and model objects in the holders created by Init;
    /// LoadMaterialParams is the IMaterialParamsHolder member.
    /// </summary>
    internal class WheelOperation: BaseProxyOperation, IMaterialParamsHolder
    {
        #region References

        /// <summary>
        /// Each value is cast to int and passed to a holder as its reference slot, so renumbering a
        /// member changes which slot a holder uses; WheelBinding backs LeadingBinding, and
        /// GearSelection and CommandSelection serve only the temporary arrays built by
        /// GetConnectedGearArray and GetConnectedCommandArray.
        /// </summary>
        internal enum References
        {
            WheelFragment,
            HubFragment,
            RimFragment,
            DiskFragment,
            SpokeRowFragment,
            SlotFragment,
            BaseLCS,
            PermanentBindingLCS,
            HubFragmentLCS,
            RimFragmentLCS,
            WheelBinding,
            HubStartBinding,
            HubEndBinding,
            HubConfig,
            RimStartBinding,
            RimEndBinding,
            GearOnRimBinding,
            DiskBinding,
            SpokeBinding,
            GearSelection,
            CommandSelection,
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Inverse of the model's full-mode flag: reading true means connected entities are not in
        /// full mode, and setting true switches full mode off.
        /// </summary>
        internal override bool IsBodyPrototypeMode
        {
            get => !Input.Model.AreConnectedEntitiesInFullMode;
            set => Input.Model.AreConnectedEntitiesInFullMode = !value;
        }

        /// <summary>
        /// Single holders keep one object, array holders keep one per entity index, and 2D holders
        /// keep one per entity and step; this class's own calls use step 0 unless a caller passes
        /// the step.
        /// </summary>
        public ReferenceHolder<Fragment3D> WheelFragment { get; private set; }
        public ReferenceArrayHolder<Fragment3D> HubAssemblyFragmentArray { get; set; }
        public ReferenceArrayHolder<Fragment3D> HubFragmentArray { get; private set; }
        public ReferenceArrayHolder<Fragment3D> RimFragmentArray { get; private set; }
        public ReferenceArrayHolder<Fragment3D> DiskFragmentArray { get; private set; }
        public ReferenceArrayHolder<Fragment3D> SpokeRowFragmentArray { get; private set; }
        public ReferenceArrayHolder<Fragment3D> SlotFragmentArray { get; private set; }
        public ReferenceHolder<PointsLCS> BaseLCS { get; private set; }
        public ReferenceHolder<PointsLCS> PermanentBindingLCS { get; set; }
        public Reference2DArrayHolder<PointsLCS> HubFragmentLCSArray { get; private set; }
        public Reference2DArrayHolder<PointsLCS> RimFragmentLCSArray { get; private set; }
        public ReferenceHolder<PointsLCS> LeadingBinding { get; set; }

        public Reference2DArrayHolder<Object3D> HubStartBindingArray { get; private set; }
        public Reference2DArrayHolder<Object3D> HubEndBindingArray { get; private set; }
        public Reference2DArrayHolder<Object3D> HubConfigArray { get; private set; }
        public Reference2DArrayHolder<Object3D> RimStartBindingArray { get; private set; }
        public Reference2DArrayHolder<Object3D> RimEndBindingArray { get; private set; }
        public ReferenceArrayHolder<Object3D> DiskBindingArray { get; private set; }
        public ReferenceArrayHolder<Object3D> SpokeRowBindingArray { get; private set; }

        /// <summary>
        /// Read replaces this instance with a freshly deserialized one, so code that caches Input
        /// must fetch it again after loading.
        /// </summary>
        public WheelInput Input { get; private set; }
        
        /// <summary>
        /// Read receives a stored version number and hands it to the WheelInput deserializer.
        /// </summary>
        protected override int    Version   => 12;
        protected override int    TypeID   => 102;
        protected override string TypeName => Resources.IDS_ProxyObjectNames_Wheel;
        protected override int    IconID   => 0;
        protected override Commands CommandId => Commands.Wheel;

        #endregion

        #region Initialization

        public WheelOperation() => Init();
        public WheelOperation(IntPtr ownerHandle) : base(ownerHandle) => Init();

        /// <summary>
        /// Both constructors run this, creating every holder listed here bound to this operation
        /// under its References slot, and creating Input last with this operation as its owner.
        /// </summary>
        private void Init()
        {
            WheelFragment = new ReferenceHolder<Fragment3D>((int)References.WheelFragment, this);
            HubFragmentArray = new ReferenceArrayHolder<Fragment3D>((int)References.HubFragment, this);
            RimFragmentArray = new ReferenceArrayHolder<Fragment3D>((int)References.RimFragment, this);
            DiskFragmentArray = new ReferenceArrayHolder<Fragment3D>((int)References.DiskFragment, this);
            SpokeRowFragmentArray = new ReferenceArrayHolder<Fragment3D>((int)References.SpokeRowFragment, this);
            SlotFragmentArray = new ReferenceArrayHolder<Fragment3D>((int)References.SlotFragment, this);
            BaseLCS = new ReferenceHolder<PointsLCS>((int)References.BaseLCS, this);
            PermanentBindingLCS = new ReferenceHolder<PointsLCS>((int)References.PermanentBindingLCS, this);
            HubFragmentLCSArray = new Reference2DArrayHolder<PointsLCS>((int)References.HubFragmentLCS, this);
            RimFragmentLCSArray = new Reference2DArrayHolder<PointsLCS>((int)References.RimFragmentLCS, this);
            LeadingBinding = new ReferenceHolder<PointsLCS>((int)References.WheelBinding, this);
            HubStartBindingArray = new Reference2DArrayHolder<Object3D>((int)References.HubStartBinding, this);
            HubEndBindingArray = new Reference2DArrayHolder<Object3D>((int)References.HubEndBinding, this);
            HubConfigArray = new Reference2DArrayHolder<Object3D>((int)References.HubConfig, this);
            RimStartBindingArray = new Reference2DArrayHolder<Object3D>((int)References.RimStartBinding, this);
            RimEndBindingArray = new Reference2DArrayHolder<Object3D>((int)References.RimEndBinding, this);
            DiskBindingArray = new ReferenceArrayHolder<Object3D>((int)References.DiskBinding, this);
            SpokeRowBindingArray = new ReferenceArrayHolder<Object3D>((int)References.SpokeBinding, this);
            Input = new WheelInput(this);
        }

        #endregion

        /// <summary>
        /// Equality looks only at Input's parameters through the serializer, so two wheels with
        /// equal parameters compare equal even when their fragments and bindings differ.
        /// </summary>
        protected override bool Equals(ProxyObject obj)
        {
            if (!(obj is WheelOperation wheelOper))
                return false;

            return ParameterSerializer<WheelInput>.AreParametersEqual(Input, wheelOper.Input);
        }

        /// <summary>
        /// Only the wheel fragment is offered for deletion, and an empty holder yields nothing.
        /// </summary>
        internal override IEnumerable<ModelObject> GetObjectsToDelete() =>
            new ReferenceHolder[] { WheelFragment }.Select(it => it?.GetValue()).Where(it => it != null);

        /// <summary>
        /// Marks the base and permanent binding LCSs, the step-0 hub and rim fragment LCSs, and
        /// each rim's gear-on-rim LCS as auxiliary; gear-on-rim LCSs are found by stored ID in the
        /// document, and an ID that does not resolve to a PointsLCS is skipped.
        /// </summary>
        internal void MakeWheelLCSsAuxiliary(Document document)
        {
            int stepIndex = 0;

            BaseLCS.Value.Auxiliary = true;
            PermanentBindingLCS.Value.Auxiliary = true;

            for (int i = 0; i < HubFragmentLCSArray.Count(); i++)
                HubFragmentLCSArray.GetValue(i, stepIndex).Auxiliary = true;

            for (int i = 0; i < RimFragmentLCSArray.Count(); i++)
                RimFragmentLCSArray.GetValue(i, stepIndex).Auxiliary = true;

            for (int i = 0; i < Input.Rim.Count; i++)
            {
                var gearOnRimLCS = document.GetObjectById(Input.Rim.GearOnRimBindingLCSIds.Get(i, stepIndex)) as PointsLCS;

                if (gearOnRimLCS != null)
                    gearOnRimLCS.Auxiliary = true;
            }

        }

        /// <summary>
        /// Inside one BackByRemoval change batch, fills Input's delete lists for every rim and
        /// every hub at step 0, moves each collected connected object back to the assembly,
        /// releases the hub and rim fragment LCS references, marks the remaining LCSs auxiliary,
        /// and closes the batch against exOper.
        /// </summary>
        internal override void OnDeleteRecalculation(Document doc, ExternalOperation exOper)
        {
            var docHandler = new DocumentChangesHandler(doc, DocumentChangesHandler.Options.BackByRemoval);
            docHandler.BeginChanges();

            var stepIndex = 0;

            for (int i = 0; i < Input.Rim.Count; i++)
            {
                var modificationInput = new WheelPartModificationInput(this, ActiveElementType.Rim, i, stepIndex, doc);
                Input.AddProxiesToDelete(modificationInput);
            }

            for (int i = 0; i < Input.Hub.Count; i++)
            {
                var modificationInput = new WheelPartModificationInput(this, ActiveElementType.Hub, i, stepIndex, doc);
                Input.AddProxiesToDelete(modificationInput);
            }

            // Rims are collected first, but hub entries come first in the combined list, so hub
            // connections return to the assembly before rim connections.
            var connectedObjectModificationInputs = Input.ProxiesOnHubsToDelete.Concat(Input.ProxiesOnRimsToDelete).ToList();
            connectedObjectModificationInputs.ForEach(it => GearingAndJointHelper.ExternalFragmentBackToAssembly(it, exOper, doc, docHandler));

            HubFragmentLCSArray.ReleaseReferences();
            RimFragmentLCSArray.ReleaseReferences();

            MakeWheelLCSsAuxiliary(doc);

            docHandler.EndChanges(exOper);
        }

        /// <summary>
        /// Only Input goes through the serializer here; Write is the matching call.
        /// </summary>
        protected override void Read(Stream stream, int version)
        {
            Input = new ParameterSerializer<WheelInput>().Deserialize(stream, this, version);
        }

        protected override void Write(Stream stream)
        {
            new ParameterSerializer<WheelInput>().Serialize(stream, Input);
        }

        /// <summary>
        /// When Input reports unacceptable geometry the base build is not attempted and false is
        /// returned.
        /// </summary>
        protected override bool MakeGeometry()
        {
            bool result = false;
            if (Input.IsGeometryAcceptable)
            {
                result = base.MakeGeometry();
            }

            return result;
        }

        /// <summary>
        /// Menu setup is left to LorroRex's current instance, given the frozen and prototype-mode
        /// flags; the result is always true.
        /// </summary>
        protected override bool GetContextMenu(Menu menu)
        {
            LorroRex.CurrentInstance.SetupObjectContextMenu(menu, IsGeometryFrozen, IsBodyPrototypeMode);
            return true;
        }

        /// <summary>
        /// The base handler gets the command first and its success ends the call; command 184
        /// passes the visibility toggle to SaveToWheelProxy and reruns the wheel generator inside
        /// one ChangeMode batch named after the operation, or an empty name when it is null, and
        /// any other unhandled command returns false.
        /// </summary>
        protected override bool OnCommand(int commandID, View view)
        {
            var result = base.OnCommand(commandID, view);
            if (result)
                return result;
            if (commandID == 184)
            {
                var externalOperation = Operation;
                var document = externalOperation.Document;
                var docHandler = new DocumentChangesHandler(document, DocumentChangesHandler.Options.ChangeMode);
                docHandler.BeginChanges();
                var wheelUpdater = new WheelUpdater();
                wheelUpdater.SaveToWheelProxy(SetConnectedGearsVisibilityMode, externalOperation);
                wheelUpdater.RunWheelGenerator(externalOperation, document, DocumentChangeHandler);
                docHandler.EndChanges(externalOperation?.Name ?? "");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Flips full mode on the wheel passed in, which need not be this instance, so it can act
        /// on whatever proxy SaveToWheelProxy hands it.
        /// </summary>
        private void SetConnectedGearsVisibilityMode(WheelOperation wheel)
        {
            if (wheel.Input.Model.AreConnectedEntitiesInFullMode)
                wheel.Input.Model.AreConnectedEntitiesInFullMode = false;
            else
                wheel.Input.Model.AreConnectedEntitiesInFullMode = true;
        }

        #region Proxy Input Methods

        /// <summary>
        /// Clears the object in three places in order: Input's connected-object data, the binding
        /// master's binding, and any step-0 hub start or end binding slot holding it.
        /// </summary>
        public void DeleteConnectedObject(ulong objectId)
        {
            Input.DeleteConnectedObjectById(objectId);
            Input.Model.BindingMaster.DeleteBinding(objectId);
            DeleteReferenceByObjectId(objectId);
        }

        /// <summary>
        /// An ID of 0 is rejected. Only step 0 of hub start and end bindings is cleared, and true
        /// is returned whether or not anything matched. Empty slots are skipped.
        /// </summary>
        public bool DeleteReferenceByObjectId(ulong objectId)
        {
            if (objectId == 0)
                return false;

            var rimIndex = 0;

            for (int i = 0; i < HubStartBindingArray.Count(); i++)
                if (HubStartBindingArray.GetValue(i, rimIndex)?.ObjectId == (ObjectId)objectId)
                    HubStartBindingArray.SetReference(null, i, rimIndex);

            for (int i = 0; i < HubEndBindingArray.Count(); i++)
                if (HubEndBindingArray.GetValue(i, rimIndex)?.ObjectId == (ObjectId)objectId)
                    HubEndBindingArray.SetReference(null, i, rimIndex);

            return true;
        }

        #endregion

        #region Override

        /// <summary>
        /// The base copy runs first, and if the source is not a WheelOperation nothing
        /// wheel-specific is copied; parameters are paired by position with Zip, so the shorter
        /// list bounds the pairs and a pair with a null side is skipped, before CheckAndResize
        /// adjusts Input.
        /// </summary>
        internal override void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
        {
            base.DeepAssign(otherOper, withReferences);

            var oldWheelOper = otherOper as WheelOperation;

            if (oldWheelOper == null)
                return;

            Input.Assign(oldWheelOper.Input);
            foreach (var (param, oldParam) in Input.GetInputParameters().Zip(oldWheelOper.Input.GetInputParameters(), Tuple.Create).Where(pair => pair.Item1 != null && pair.Item2 != null))
            {
                param.Assign(oldParam, withReferences);
            }
            Input.CheckAndResize();

            // Single holders and the whole fragment arrays are copied directly, while the 2D
            // holders are copied through AssignWithGaps with lists of index keys built below.
            if (withReferences == true)
            {
                WheelFragment.Assign(oldWheelOper.WheelFragment);
                LeadingBinding.Assign(oldWheelOper.LeadingBinding);
                BaseLCS.Assign(oldWheelOper.BaseLCS);
                PermanentBindingLCS.Assign(oldWheelOper.PermanentBindingLCS);

                var hubConnectedObjectStep = 0;

                // Covers the larger of the old rim LCS count and the current rim count: with 3 old
                // rim LCS entries and 2 rims, keys for indexes 0, 1 and 2 at step 0 are built.
                var orphanRimIndexes = new List<int>();
                var oldRimEntityCount = oldWheelOper.RimFragmentLCSArray.GetNumberOfObjects();

                for (int oldObjectIndex = 0; oldObjectIndex < (oldRimEntityCount > Input.Rim.Count ? oldRimEntityCount : Input.Rim.Count); oldObjectIndex++)
                {
                    orphanRimIndexes.Add(oldObjectIndex.PackIndexes(hubConnectedObjectStep));
                }

                var gearOnRimRimIndexes = new List<int>();

                for (int currentIndex = 0; currentIndex < Input.Rim.Count; currentIndex++)
                {
                    if (Input.Rim.TypeOfGearOnRims.Get(currentIndex, hubConnectedObjectStep) != TypeOfGearOnRim.None)
                        gearOnRimRimIndexes.Add(Input.Rim.IDs[currentIndex].PackIndexes(hubConnectedObjectStep));
                }

                // Rim start and end binding lists are keyed by rim ID from Input.Rim.IDs, not by
                // position.
                var inputIndexesForRimStartBinding = new List<int>();
                for (int currentIndex = 0; currentIndex < Input.Rim.Count; currentIndex++)
                {
                    inputIndexesForRimStartBinding.Add(Input.Rim.IDs[currentIndex]);
                }

                var inputIndexesForRimEndBinding = new List<int>();
                for (int currentIndex = 0; currentIndex < Input.Rim.Count; currentIndex++)
                {
                    inputIndexesForRimEndBinding.Add(Input.Rim.IDs[currentIndex]);
                }

                var hubFragmentLCSIndexes = new List<int>();
                for (int currentIndex = 0; currentIndex < Input.Hub.Count; currentIndex++)
                {
                    // Hub fragment LCSs, like the hub binding lists below, are keyed by position
                    // (0..Hub.Count-1), as the panel stores them.
                    hubFragmentLCSIndexes.Add(currentIndex.PackIndexes(hubConnectedObjectStep));
                }

                var commandHubIndexes = new List<int>();

                for (int currentIndex = 0; currentIndex < Input.Hub.Count; currentIndex++)
                {
                    if (Input.Hub.TypeOfCommandOnHubs.Get(currentIndex, hubConnectedObjectStep) != TypeOfCommandOnHub.None)
                        commandHubIndexes.Add(Input.Hub.IDs[currentIndex].PackIndexes(hubConnectedObjectStep));
                }

                var inputIndexesForHubStartBinding = new List<int>();
                for (int currentIndex = 0; currentIndex < Input.Hub.Count; currentIndex++)
                {
                    inputIndexesForHubStartBinding.Add(currentIndex.PackIndexes(hubConnectedObjectStep));
                }

                var inputIndexesForHubEndBinding = new List<int>();
                for (int currentIndex = 0; currentIndex < Input.Hub.Count; currentIndex++)
                {
                    inputIndexesForHubEndBinding.Add(currentIndex.PackIndexes(hubConnectedObjectStep));
                }

                var inputIndexesForHubConfig = new List<int>();
                for (int currentIndex = 0; currentIndex < Input.Hub.Count; currentIndex++)
                {
                    inputIndexesForHubConfig.Add(currentIndex.PackIndexes(hubConnectedObjectStep));
                }

                // Fragment arrays and the disk and spoke-row binding arrays are copied whole,
                // without index lists.
                HubFragmentArray.Assign(oldWheelOper.HubFragmentArray);
                RimFragmentArray.Assign(oldWheelOper.RimFragmentArray);
                DiskFragmentArray.Assign(oldWheelOper.DiskFragmentArray);
                SpokeRowFragmentArray.Assign(oldWheelOper.SpokeRowFragmentArray);
                SlotFragmentArray.Assign(oldWheelOper.SlotFragmentArray);

                HubFragmentLCSArray.AssignWithGaps(oldWheelOper.HubFragmentLCSArray, hubFragmentLCSIndexes);
                RimFragmentLCSArray.AssignWithGaps(oldWheelOper.RimFragmentLCSArray, orphanRimIndexes);

                HubStartBindingArray.AssignWithGaps(oldWheelOper.HubStartBindingArray, inputIndexesForHubStartBinding);
                HubEndBindingArray.AssignWithGaps(oldWheelOper.HubEndBindingArray, inputIndexesForHubEndBinding);
                HubConfigArray.AssignWithGaps(oldWheelOper.HubConfigArray, inputIndexesForHubConfig);

                RimStartBindingArray.AssignWithGaps(oldWheelOper.RimStartBindingArray, inputIndexesForRimStartBinding);
                RimEndBindingArray.AssignWithGaps(oldWheelOper.RimEndBindingArray, inputIndexesForRimEndBinding);

                DiskBindingArray.Assign(oldWheelOper.DiskBindingArray);
                SpokeRowBindingArray.Assign(oldWheelOper.SpokeRowBindingArray);
            }
        }

        /// <summary>
        /// When the base reports a change, Input parameters are not regenerated at all; otherwise
        /// the non-short-circuit | makes every non-null parameter run Regenerate even after one has
        /// already reported a change.
        /// </summary>
        internal override bool CheckVariablesChanged(bool shouldRewrite)
        {
            return base.CheckVariablesChanged(shouldRewrite) ||
                Input.GetInputParameters().Where(param => param != null).Aggregate(false, (current, param) => current | param.Regenerate(shouldRewrite));
        }

        /// <summary>
        /// Starts the wheel with one hub and one rim and registers entity 0 with the inner and
        /// outer side managers of each.
        /// </summary>
        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();

            Input.Hub.Resize(1);
            Input.Rim.Resize(1);

            Input.Hub.HubInnerSideManager.AddEntity(0);
            Input.Hub.HubOuterSideManager.AddEntity(0);
            Input.Rim.RimInnerSideManager.AddEntity(0);
            Input.Rim.RimOuterSideManager.AddEntity(0);
        }

        /// <summary>
        /// The wheel fragment and the leading binding LCS are selectable; empty holders are
        /// skipped.
        /// </summary>
        internal override IEnumerable<ModelObject> GetSelectableObjects(Document doc) =>
            new ReferenceHolder[] { WheelFragment, LeadingBinding }.Select(it => it?.GetValue()).Where(it => it != null);

        /// <summary>
        /// When variables changed, a fresh WheelOperation copies the external operation's const
        /// object with references, regenerates with rewrite and clears its regeneration flags, and
        /// the editor opens on that copy with the document and this Operation; otherwise the editor
        /// opens with the given options.
        /// </summary>
        internal override IProxyOperEditor CreateEditor(EditorOptions options)
        {
            if (CheckVariablesChanged(false))
            {
                WheelOperation curParams = new WheelOperation();
                var defaultParams = options.ExternalOperation.ConstObject as WheelOperation;
                curParams.DeepAssign(defaultParams, true);
                curParams.CheckVariablesChanged(true);
                curParams.ClearRegenerationFlags();
                return new WheelGenerator(new EditorOptions(options.Document, Operation, curParams));
            }

            return new WheelGenerator(options);
        }
        
        /// <summary>
        /// Copies reversal flags at step 0 from the bindings, leading first and then each trailing
        /// binding: a hub owner sets IsHubReversed and any other owner sets IsGearCrownReversed on
        /// the rim with that index, true when its directions differ from the permanent binding. A
        /// later binding on the same index overwrites an earlier one, and the result is always
        /// true.
        /// </summary>
        internal bool UpdateInput()
        {
            var stepIndex = 0;

            var leadingBinding = Input.Model.BindingMaster.LeadingBinding;
            if (leadingBinding != null)
            {
                if (leadingBinding.Owner == WheelEntity.Hub)
                    Input.Hub.IsHubReversed.Set(leadingBinding.OwnerIndex, stepIndex, !leadingBinding.AreDirectionsSameWithPermanentBinding);
                else
                    Input.Rim.IsGearCrownReversed.Set(leadingBinding.OwnerIndex, stepIndex, !leadingBinding.AreDirectionsSameWithPermanentBinding);
            }

            foreach (var trailingBinding in Input.Model.BindingMaster.TrailingBindings)
            {
                if (trailingBinding.Owner == WheelEntity.Hub)
                    Input.Hub.IsHubReversed.Set(trailingBinding.OwnerIndex, stepIndex, !trailingBinding.AreDirectionsSameWithPermanentBinding);
                else
                    Input.Rim.IsGearCrownReversed.Set(trailingBinding.OwnerIndex, stepIndex, !trailingBinding.AreDirectionsSameWithPermanentBinding);
            }

            return true;
        }

        /// <summary>
        /// Searches step 0 of each rim in order and returns the first (rim, step) whose gear ID
        /// matches, or (-1, -1); for example, a gear stored on rim 2 gives (2, 0). Cleared slots
        /// hold 0, so passing 0 matches the first unconnected rim.
        /// </summary>
        public StepAddress GetRimIndexForConnectedGear(ulong externalOperationId)
        {
            for (int i = 0; i < Input.Rim.Count; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    if (Input.Rim.CurrentConnectedGearIds.Values[i][j] == externalOperationId)
                    {
                        return new StepAddress(i, j);
                    }
                }
            }
            return new StepAddress(-1, -1);
        }

        /// <summary>
        /// Same search as GetRimIndexForConnectedGear, over the hubs' connected command IDs.
        /// </summary>
        public StepAddress GetHubIndexForConnectedCommand(ulong externalOperationId)
        {
            for (int i = 0; i < Input.Hub.Count; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    if (Input.Hub.CurrentConnectedCommandIds.Values[i][j] == externalOperationId)
                    {
                        return new StepAddress(i, j);
                    }
                }
            }
            return new StepAddress(-1, -1);
        }

        /// <summary>
        /// Does nothing when the disk data count differs from Input.Disk.Count. With a leading
        /// binding the X offset is measured from its offset along the leading axis, so an origin of
        /// 50 and an offset of 20 store 30; slope and diameters are copied unchanged.
        /// </summary>
        internal void UpdateDiskInput(WheelTypeModelData wheelTypeModelData)
        {
            if (wheelTypeModelData.DiskModelDatas.Length != Input.Disk.Count)
                return;

            for (int i = 0; i < Input.Disk.Count; i++)
            {
                if (Input.Model.BindingMaster.LeadingBinding != null)
                    Input.Disk.UpdateOffsetX(wheelTypeModelData.DiskModelDatas[i].DiskOriginXValue 
                        - Input.Model.BindingMaster.LeadingBinding.OffsetAlongLeadingAxis, i);
                else
                    Input.Disk.UpdateOffsetX(wheelTypeModelData.DiskModelDatas[i].DiskOriginXValue, i);

                Input.Disk.UpdateSlope(wheelTypeModelData.DiskModelDatas[i].DiskSlopeAngle_dSA, i);
                Input.Disk.UpdateInnerDiameter(wheelTypeModelData.DiskModelDatas[i].DiskInnerDiameter_dID, i);
                Input.Disk.UpdateOuterDiameter(wheelTypeModelData.DiskModelDatas[i].DiskOuterDiameter_dOD, i);
            }
        }

        /// <summary>
        /// A null document, an ID that does not resolve, or an object that is not an
        /// ExternalOperation gives null.
        /// </summary>
        public ExternalOperation GetConnectorExternalOperation(Document document, int hubIndex, int stepIndex)
        {
            return document?.GetObjectById(Input.Hub.CurrentConnectedCommandIds.Get(hubIndex, stepIndex)) as ExternalOperation;
        }

        /// <summary>
        /// Same lookup as GetConnectorExternalOperation, using the rim's connected gear ID.
        /// </summary>
        public ExternalOperation GetGearExternalOperation(Document document, int rimIndex, int stepIndex)
        {
            return document?.GetObjectById(Input.Rim.CurrentConnectedGearIds.Get(rimIndex, stepIndex)) as ExternalOperation;
        }

        /// <summary>
        /// The result is the holder's slot at (hubIndex, stepIndex).
        /// </summary>
        public Object3D GetObject(Reference2DArrayHolder<Object3D> holder, WheelEntityStepParameter<ulong> objectIds, Document document, int hubIndex, int stepIndex)
        {
            return holder.GetValue(hubIndex, stepIndex);
        }

        /// <summary>
        /// The result is the holder's slot at (hubIndex, stepIndex).
        /// </summary>
        public PointsLCS GetPointsLCS(Reference2DArrayHolder<PointsLCS> holder, WheelEntityStepParameter<ulong> objectIds, Document document, int hubIndex, int stepIndex)
        {
            return holder.GetValue(hubIndex, stepIndex);
        }

        /// <summary>
        /// Null clears the stored command ID to 0, and only when the hub index exists; otherwise
        /// the operation's object ID is stored.
        /// </summary>
        public void SetConnectorExternalOperation(ExternalOperation externalOperation, int hubIndex, int stepIndex)
        {
            if (externalOperation == null)
            {
                if (Input.Hub.CurrentConnectedCommandIds.DoesEntityIndexExist(hubIndex))
                {
                    Input.Hub.CurrentConnectedCommandIds.Set(hubIndex, stepIndex, 0);
                }
            }
            else
            {
                Input.Hub.CurrentConnectedCommandIds.Set(hubIndex, stepIndex, (ulong)externalOperation.ObjectId);
            }
        }

        /// <summary>
        /// Null clears the stored gear ID to 0, and only when the rim index exists; otherwise the
        /// operation's object ID is stored.
        /// </summary>
        public void SetGearExternalOperation(ExternalOperation externalOperation, int rimIndex, int stepIndex)
        {
            if (externalOperation == null)
            {
                if (Input.Rim.CurrentConnectedGearIds.DoesEntityIndexExist(rimIndex))
                {
                    Input.Rim.CurrentConnectedGearIds.Set(rimIndex, stepIndex, 0);
                }
            }
            else
            {
                Input.Rim.CurrentConnectedGearIds.Set(rimIndex, stepIndex, (ulong)externalOperation.ObjectId);
            }
        }

        /// <summary>
        /// Writes the object into the holder's slot at (hubIndex, stepIndex).
        /// </summary>
        public void SetObject(Reference2DArrayHolder<Object3D> holder, WheelEntityStepParameter<ulong> objectIds,
                    Object3D object3D, int hubIndex, int stepIndex)
        {
            holder.SetReference(object3D, hubIndex, stepIndex);
        }

        /// <summary>
        /// Writes the LCS into the holder's slot at (hubIndex, stepIndex).
        /// </summary>
        public void SetPointsLCS(Reference2DArrayHolder<PointsLCS> holder, WheelEntityStepParameter<ulong> objectIds,
            PointsLCS pointsLCS, int hubIndex, int stepIndex)
        {
            holder.SetReference(pointsLCS, hubIndex, stepIndex);
        }

        /// <summary>
        /// Refreshes the data taken from the parts that position the hub step, at its start and
        /// at its end; an unconnected end has nothing to refresh.
        /// </summary>
        internal void UpdatePositioningMasterConnectionData(Document document, int hubIndex, int stepIndex)
        {
            Input.Hub.ConnectedToStartPositioningMasters.Get(hubIndex, stepIndex, null)?.SetData(document, this, hubIndex, stepIndex);
            Input.Hub.ConnectedToEndPositioningMasters.Get(hubIndex, stepIndex, null)?.SetData(document, this, hubIndex, stepIndex);
        }

        /// <summary>
        /// A hub counts as present when the index is valid for the hub length parameters, not
        /// Hub.Count.
        /// </summary>
        internal bool HasHub(int index)
        {
            return GeneralUtils.Utils.IsValidIndex(Input.Hub.Lengths.Parameters, index);
        }

        public void LoadMaterialParams(Document document)
        {
            return;
        }

        /// <summary>
        /// A null document gives null. Otherwise a new holder in the CommandSelection slot is built
        /// on each call, holding each hub's step-0 command or null; as a side effect, IDs that no
        /// longer resolve are reset to 0 in Input.
        /// </summary>
        public Reference2DArrayHolder<ExternalOperation> GetConnectedCommandArray(Document document)
        {
            if (document == null)
                return null;
            var stepIndex = 0;
            var newArray = new Reference2DArrayHolder<ExternalOperation>((int)References.CommandSelection, this);
            for (int i = 0; i < Input.Hub.Count; i++)
            {
                var targetObj = GetConnectorExternalOperation(document, i, stepIndex);
                if (targetObj == null)
                    Input.Hub.CurrentConnectedCommandIds.Set(i, stepIndex, 0);
                newArray.SetReference(targetObj, i, stepIndex);
            }

            return newArray;
        }

        /// <summary>
        /// A null document gives null. Otherwise a new holder in the GearSelection slot is built on
        /// each call, holding each rim's step-0 gear or null; as a side effect, IDs that no longer
        /// resolve are reset to 0 in Input.
        /// </summary>
        public Reference2DArrayHolder<ExternalOperation> GetConnectedGearArray(Document document)
        {
            if (document == null)
                return null;
            var stepIndex = 0;
            var newArray = new Reference2DArrayHolder<ExternalOperation>((int)References.GearSelection, this);
            for (int i = 0; i < Input.Rim.Count; i++)
            {
                var targetObj = GetGearExternalOperation(document, i, stepIndex);
                if (targetObj == null)
                    Input.Rim.CurrentConnectedGearIds.Set(i, stepIndex, 0);
                newArray.SetReference(targetObj, i, stepIndex);
            }

            return newArray;
        }
        #endregion
    }
}
