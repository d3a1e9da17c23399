/*
 * Proxy operation for a fit joint between a shaft and a hub. It holds a FitJointInput, serializes
 * it through ParameterSerializer, and treats two operations as equal when their serialized
 * parameters match. The sub-part methods set the shaft or hub creation mode to Subcommand or None,
 * depending on HasShaft and HasHub. CreateEditor regenerates changed variables on a clone before
 * it builds the generator. Command handling and deletion both wrap their document edits between
 * BeginChanges and EndChanges of a DocumentChangesHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.FitJoints;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.ProxyObjects
{
    internal class FitJointOperation : BaseProxyOperation
    {
        protected override int Version => 12;
        protected override int TypeID => 130;
        protected override string TypeName => Resources.IDS_ProxyObjectNames_FitJoint;
        protected override int IconID => 0;
        protected override Commands CommandId => Commands.FitJoint;

        /// <summary>
        /// Created in Init by both constructors and replaced wholesale by Read, so code holding an
        /// older reference keeps the previous instance.
        /// </summary>
        public FitJointInput Input { get; private set; }

        public bool HasShaft() => true;

        public bool HasHub() => true;

        /// <summary>
        /// Sets the shaft to be created by subcommand when no shaft exists, whether or not a hub
        /// exists. Returns false without changes when both parts are present.
        /// </summary>
        public bool AddShaftSubPart()
        {
            var (hasShaft, hasHub) = (HasShaft(), HasHub());

            if (hasShaft && hasHub)
                return false;

            if (!hasShaft && !hasHub)
                Input.FitCreationInfo.Shaft = GearingCreationMode.Subcommand;

            if (!hasShaft && hasHub)
                Input.FitCreationInfo.Shaft = GearingCreationMode.Subcommand;

            return true;
        }

        /// <summary>
        /// Sets the hub to be created by subcommand when no hub exists, whether or not a shaft
        /// exists. Returns false without changes when both parts are present.
        /// </summary>
        public bool AddHubSubPart()
        {
            var (hasShaft, hasHub) = (HasShaft(), HasHub());

            if (hasShaft && hasHub)
                return false;

            if (!hasShaft && !hasHub)
                Input.FitCreationInfo.Hub = GearingCreationMode.Subcommand;

            if (hasShaft && !hasHub)
                Input.FitCreationInfo.Hub = GearingCreationMode.Subcommand;

            return true;
        }

        /// <summary>
        /// Resets the shaft creation mode to None. Returns false when there is no shaft.
        /// </summary>
        public bool RemoveShaftPart()
        {
            var (hasShaft, hasHub) = (HasShaft(), HasHub());

            if ((!hasShaft && !hasHub) || !hasShaft)
                return false;

            Input.FitCreationInfo.Shaft = GearingCreationMode.None;

            return true;
        }

        /// <summary>
        /// Resets the hub creation mode to None. Returns false when there is no hub.
        /// </summary>
        public bool RemoveHubPart()
        {
            var (hasShaft, hasHub) = (HasShaft(), HasHub());

            if ((!hasShaft && !hasHub) || !hasHub)
                return false;

            Input.FitCreationInfo.Hub = GearingCreationMode.None;

            return true;
        }

        /// <summary>
        /// Base handling takes priority. Command 184 is handled here by saving to the fit proxy,
        /// with SetPrototypeMode as the callback, and running the spline joint connector inside one
        /// change block named after the operation, or an empty name when it is null.
        /// </summary>
        protected override bool OnCommand(int commandId, View view)
        {
            if (base.OnCommand(commandId, view))
                return true;

            if (commandId == 184)
            {
                var operation = this.Operation;
                var currentDoc = (operation as ModelObject).Document;

                // Sets up DocumentChangeHandler, which the next statement reads, so this call must
                // come first.
                InitChangeHandler(currentDoc, operation);

                DocumentChangesHandler changesHandler = DocumentChangeHandler;

                changesHandler?.BeginChanges();
                var updater = new JointUpdater();
                updater.SaveToFitProxy(SetPrototypeMode, operation);
                updater.RunSplineJointConnector(operation, changesHandler);
                changesHandler.EndChanges(operation?.Name ?? "");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses a handler with BackByRemoval to remove the joint proxy object and the spline or key
        /// operation tied to exOper. It closes the change block with no operation, then refreshes
        /// the document's file links.
        /// </summary>
        internal override void OnDeleteRecalculation(Document doc, ExternalOperation exOper)
        {
            var changeHandler = new DocumentChangesHandler(doc, DocumentChangesHandler.Options.BackByRemoval);

            changeHandler?.BeginChanges();
            GearingAndJointHelper.RemoveJointProxyObject(exOper, doc, changeHandler);
            GearingAndJointHelper.DeleteSplineOrKeyOperationInDocument(exOper);
            changeHandler?.EndChanges((ExternalOperation)null);

            doc?.FileLinks.RefreshAll();
        }

        /// <summary>
        /// Callback for SaveToFitProxy. It ignores its argument and flips IsBodyPrototypeMode on
        /// this instance, so each call toggles the value.
        /// </summary>
        private void SetPrototypeMode(FitJointOperation fit)
        {
            var isPrototypeMode = IsBodyPrototypeMode;
            IsBodyPrototypeMode = !isPrototypeMode;
        }

        public FitJointOperation()
        {
            Init();
        }

        public FitJointOperation(System.IntPtr ownerHandle) : base(ownerHandle)
        {
            Init();
        }

        void Init()
        {
            Input = new FitJointInput(this);
        }

        /// <summary>
        /// Compares by the parameter values of the two inputs; an object that is not a
        /// FitJointOperation, including null, is unequal.
        /// </summary>
        protected override bool Equals(ProxyObject obj)
        {
            var other = obj as FitJointOperation;
            if (other == null)
                return false;

            return ParameterSerializer<FitJointInput>.AreParametersEqual(Input, other.Input);
        }

        protected override void Read(System.IO.Stream stream, int version)
        {
            // Passes this operation as owner and the stored version to the deserializer.
            Input = new ParameterSerializer<FitJointInput>().Deserialize(stream, this, version);
        }

        protected override void Write(System.IO.Stream stream)
        {
            new ParameterSerializer<FitJointInput>().Serialize(stream, Input);
        }

        /// <summary>
        /// Copies base state first, then Input, then pairs the input parameters by position. Zip
        /// stops at the shorter list, and pairs with a null side are skipped; for example, lists of
        /// 3 and 2 give two pairs.
        /// </summary>
        internal override void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
        {
            base.DeepAssign(otherOper, withReferences);
            if (otherOper is FitJointOperation fitJointOperation)
            {
                Input.Assign(fitJointOperation.Input);

                var inputParams = Input.GetInputParameters().Zip(fitJointOperation.Input.GetInputParameters(), (cur, other) => Tuple.Create(cur, other)).Where(pair => pair.Item1 != null && pair.Item2 != null);

                foreach (var (cur, other) in inputParams)
                    cur.Assign(other, withReferences);
            }
        }

        /// <summary>
        /// A change reported by the base returns true at once, and the parameters are then not
        /// regenerated.
        /// </summary>
        internal override bool CheckVariablesChanged(bool shouldRewrite)
        {
            if (base.CheckVariablesChanged(shouldRewrite))
                return true;

            var inputParams = Input.GetInputParameters().Where(param => param != null);

            // The non-short-circuit | makes every parameter run Regenerate even after one reports
            // a change. For example, results false, true, false still call all three and yield
            // true.
            return inputParams.Aggregate(false, (current, param) => current | param.Regenerate(shouldRewrite));
        }

        internal override IProxyOperEditor CreateEditor(EditorOptions options)
        {
            // Passing false only detects changes without rewriting them.
            var isParamsChanged = CheckVariablesChanged(false);
            var otherOper = (options.ExternalOperation.ConstObject as FitJointOperation);

            if (isParamsChanged)
            {
                // The clone copies the editor's constant object rather than this instance. It then
                // regenerates its variables with rewriting, clears its regeneration flags and
                // becomes the object in a fresh EditorOptions.
                var clone = new FitJointOperation();

                clone.DeepAssign(otherOper);
                clone.CheckVariablesChanged(true);
                clone.ClearRegenerationFlags();
                return new FitJointGenerator(Input, new EditorOptions(options.Document, Operation, clone), otherOper.DocumentChangeHandler);
            }

            return new FitJointGenerator(Input, options, otherOper.DocumentChangeHandler);
        }

        internal override void InitializeDefaults()
        {
            base.InitializeDefaults();
        }

        /// <summary>
        /// Looks up the parent fragment objects for build indices 0 and 1, held as shaft and hub,
        /// and returns the ones found, from zero to two objects.
        /// </summary>
        internal override IEnumerable<ModelObject> GetSelectableObjects(TFlex.Model.Document doc)
        {
            var parentShaftInfo = GearingAndJointHelper.GetParentInformationToBuild(Input, 0);
            var parentHubInfo = GearingAndJointHelper.GetParentInformationToBuild(Input, 1);
            var shaftModelObject = doc.GetObjectById(parentShaftInfo.ParentFragmentObjectId);
            var hubModelObject = doc.GetObjectById(parentHubInfo.ParentFragmentObjectId);
            return new[] { shaftModelObject, hubModelObject }.Where(it => it != null);
        }
    }
}
