/*
 * Defines the proxy operation for a worm gear pair. It keeps eight model references (fragments,
 * bindings and coordinate systems) in holders keyed by the References enum, plus a WormGearInput
 * that holds the parameters. Read and Write persist only that input, and Equals compares only it.
 * MakeGeometry turns lock-calculation error flags into error diagnostics and a failed result.
 * During document optimization it rebuilds the pair from the operation's stored object.
 * DeepAssign, CheckVariablesChanged and the context-menu command copy, regenerate and rebuild the
 * pair through the input's parameter list.
 */
using System.IO;
using System.Linq;
using LCS = TFlex.Model.Model3D.LCS;
using PointsLCS = TFlex.Model.Model3D.PointsLCS;
using System;
using System.Collections.Generic;
using ExternalOperation = TFlex.Model.Model3D.ExternalOperation;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model;
using static TFlex.Gears.Plugin.Machinery.GearingAndJointHelper;
using TFlex.Gears.Plugin.ProxyObjects;
using Object3D = TFlex.Model.Model3D.Object3D;
using Fragment3D = TFlex.Model.Model3D.Fragment3D;
using static TFlex.Gears.Plugin.LorroRex;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Worm
{
    internal class WormGearPair : BaseProxyOperation, ILongRunningOperation
    {
        protected override Commands CommandId => Commands.WormGearing;
        public ReferenceHolder<Fragment3D> WormFragment { get; private set; }
        public ReferenceHolder<Fragment3D> WheelFragment { get; private set; }

        public ReferenceHolder<Object3D> WormBinding { get; private set; }
        public ReferenceHolder<Object3D> WheelBinding { get; private set; }
        public ReferenceHolder<PointsLCS> WormBaseLSC;
        public ReferenceHolder<PointsLCS> WheelBaseLSC;
        public ReferenceHolder<LCS> WormBindingLCS;
        public ReferenceHolder<LCS> WheelBindingLCS;

        // Input values
        public WormGearInput Input { get; private set; }

        /// <summary>
        /// Frozen and prototype flags live in Input, so they are persisted and compared with the
        /// other parameters.
        /// </summary>
        internal override bool IsGeometryFrozen
        {
            get => Input.IsGeometryFrozen;
            set => Input.IsGeometryFrozen = value;
        }

        internal override bool IsBodyPrototypeMode
        {
            get => Input.IsBodyPrototypeMode;
            set => Input.IsBodyPrototypeMode = value;
        }

        /// <summary>
        /// Both constructors run Init, so every holder and Input exist before any other member is
        /// used.
        /// </summary>
        public WormGearPair()
        {
            Init();
        }

        public WormGearPair(IntPtr ownerHandle) : base(ownerHandle)
        {
            Init();
        }

        void Init()
        {
            // Each holder's slot number is the ordinal of its References member, so reordering
            // that enum changes the slot every reference is stored under.
            WormFragment = new ReferenceHolder<Fragment3D>((int)References.WormFragment, this);
            WheelFragment = new ReferenceHolder<Fragment3D>((int)References.WheelFragment, this);
            WormBinding = new ReferenceHolder<Object3D>((int)References.PinionBinding, this);
            WheelBinding = new ReferenceHolder<Object3D>((int)References.WheelBinding, this);
            WormBaseLSC = new ReferenceHolder<PointsLCS>((int)References.WormBaseLSC, this);
            WheelBaseLSC = new ReferenceHolder<PointsLCS>((int)References.WheelBaseLSC, this);
            WormBindingLCS = new ReferenceHolder<LCS>((int)References.WormBindingLCS, this);
            WheelBindingLCS = new ReferenceHolder<LCS>((int)References.WheelBindingLCS, this);

            // Input is created last and receives this operation as its owner.
            Input = new WormGearInput(this);
        }

        internal enum References
        {
            WormFragment, WheelFragment, PinionBinding, WheelBinding,
            WormBaseLSC, WheelBaseLSC, WormBindingLCS, WheelBindingLCS
        }

        /// <summary>
        /// Read receives the stored version and passes it to the deserializer.
        /// </summary>
        protected override int Version => 12;
        protected override int TypeID => 5;
        protected override string TypeName => Resources.IDS_ProxyObjectNames_WormGearPair;
        protected override int IconID => 0;

        public bool HasBlockingWarnings
        {
            get
            {
                // HasFlag reports a zero-valued member as set for any value, so such a member
                // counts only if IsLockCalculationCode accepts it.
                var errorCode = Input.ErrorCodes;
                return ((WormErrorCode[])Enum.GetValues(typeof(WormErrorCode)))
                    .Any(code =>
                        errorCode.HasFlag(code) && WormErrorHandling.IsLockCalculationCode(code));
            }
        }

        protected override bool Equals(ProxyObject obj)
        {
            // Only the input parameters are compared; the references are ignored.
            if (!(obj is WormGearPair gearingPair)) return false;
            return ParameterSerializer<WormGearInput>.AreParametersEqual(Input, gearingPair.Input);
        }

        protected override void Read(Stream stream, int version)
        {
            this.Input = new ParameterSerializer<WormGearInput>().Deserialize(stream, this, version);
        }

        protected override void Write(Stream stream)
        {
            new ParameterSerializer<WormGearInput>().Serialize(stream, Input);
        }

        protected override bool MakeGeometry()
        {
            var result = base.MakeGeometry();

            var errorsCode = this.Input.ErrorCodes;
            // Each flag set in the error codes that is a lock-calculation code forces a failed
            // result and adds one error message, so several such flags give several messages.
            if (errorsCode != WormErrorCode.Ok && CanAddDiagnosticsMessage())
            {
                foreach (var code in ((WormErrorCode[])Enum.GetValues(typeof(WormErrorCode))))
                {
                    if (errorsCode.HasFlag(code) && WormErrorHandling.IsLockCalculationCode(code))
                    {
                        result = false;
                        AddDiagnosticsMessage(new DiagnosticsMessage(DiagnosticsMessageType.Error,
                            code.GetDescription(), Operation));
                    }
                }
            }

            var document = Operation?.Document;
            // The rebuild runs only when generation failed, the document is running optimization,
            // and no error flag is set at all.
            if (!result && document != null && document.IsOptimizationRunning)
            {
                if (errorsCode == WormErrorCode.Ok)
                {
                    // A fresh pair is copied from the operation's stored object, its variables are
                    // regenerated with rewrite, and its regeneration flags are cleared before the
                    // builder runs.
                    var wormGearPair = new WormGearPair();
                    var prevGearingPair = Operation.ConstObject as WormGearPair;
                    wormGearPair.DeepAssign(prevGearingPair);
                    wormGearPair.CheckVariablesChanged(true);
                    wormGearPair.ClearRegenerationFlags();
                    new WormGearBuilder(wormGearPair, document, Operation).Run(false);
                }
            }

            return result;
        }

        internal override IProxyOperEditor CreateEditor(EditorOptions options)
            => new WormGearPairEditor(options.Document, options.ExternalOperation);

        internal override void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
        {
            // The base copy always runs; when the source is not a WormGearPair nothing further is
            // copied.
            base.DeepAssign(otherOper, withReferences);

            var source = otherOper as WormGearPair;
            if (source is null) return;
            // References are copied only when withReferences is set; the input values are always
            // copied.
            if (withReferences)
            {
                WormFragment.Assign(source.WormFragment);
                WheelFragment.Assign(source.WheelFragment);
                WormBinding.Assign(source.WormBinding);
                WheelBinding.Assign(source.WheelBinding);
                WormBaseLSC.Assign(source.WormBaseLSC);
                WheelBaseLSC.Assign(source.WheelBaseLSC);
                WormBindingLCS.Assign(source.WormBindingLCS);
                WheelBindingLCS.Assign(source.WheelBindingLCS);
            }

            Input.Assign(source.Input);

            // Parameters are paired by position. Zip stops at the shorter list, and pairs with a
            // null on either side are skipped.
            var pairs = Input.GetInputParameters().Zip(source.Input.GetInputParameters(), Tuple.Create)
                .Where(pair => pair.Item1 != null && pair.Item2 != null);
            foreach (var (param, sourceParam) in pairs)
            {
                param.Assign(sourceParam, withReferences);
            }
        }

        internal override bool CheckVariablesChanged(bool shouldRewrite)
        {
            // If the base reports a change, true is returned at once and no input parameter is
            // regenerated.
            if (base.CheckVariablesChanged(shouldRewrite))
                return true;

            // The non-short-circuit | makes every non-null parameter's Regenerate run, even after
            // an earlier one has returned true.
            return Input.GetInputParameters()
                .Where(param => param != null)
                .Aggregate(false, (current, param) => current | param.Regenerate(shouldRewrite));
        }

        internal override IEnumerable<ModelObject> GetSelectableObjects(Document doc)
        {
            ModelObject wormParent = null;
            ModelObject wheelParent = null;
            // A parent fragment is looked up only when its parent proxy id is nonzero. Otherwise
            // it stays null and is filtered out with any unset references.
            if (Input.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
            {
                wormParent = doc.GetObjectById(Input.OnPluginBindingParam.PinionParent.ParentFragmentObjectId);
            }
            if (Input.OnPluginBindingParam.GearParent.ParentProxyId != 0)
            {
                wheelParent = doc.GetObjectById(Input.OnPluginBindingParam.GearParent.ParentFragmentObjectId);
            }
            return new ModelObject[]
            {
                wormParent, wheelParent, WormFragment.GetValue(),
                WheelFragment.GetValue(), WormBinding.GetValue(), WheelBinding.GetValue(),
                WormBaseLSC.GetValue(), WheelBaseLSC.GetValue(),
                WormBindingLCS.GetValue(), WheelBindingLCS.GetValue()
            }.Where(it => it != null);
        }

        internal override IEnumerable<ModelObject> GetObjectsToDelete()
        {
            // Only the two fragments are returned. Bindings and coordinate systems are left in
            // place when the operation is deleted.
            return new[] { WormFragment, WheelFragment }
                .Select(it => it?.GetValue())
                .Where(it => it != null);
        }

        internal override void OnDeleteRecalculation(Document doc, ExternalOperation exOper)
        {
            // The removal of the joint proxy object is wrapped in one change block opened with the
            // BackByRemoval option.
            var docHandler =
                new DocumentChangesHandler(doc, DocumentChangesHandler.Options.BackByRemoval);
            docHandler.BeginChanges();
            RemoveJointProxyObject(exOper, doc, docHandler);
            // The cast selects the EndChanges overload that takes an operation, passing none.
            docHandler.EndChanges((ExternalOperation)null);
        }

        public bool IsLongRunning()
        {
            if (Input == null)
                return false;

            // Both counts are cast to int before comparison. With 101 wheel teeth the result is
            // true; with 100 on both it is false.
            return (int)Input.MainParamsInput.WheelTeethNumber > 100
                || (int)Input.MainParamsInput.WormTeethNumber > 100;
        }

        public bool CanHaveAutoChamfer()
        {
            // Auto chamfer is allowed when both bindings are set, or when the worm binding is a
            // topology reference to a face whose surface is cylindrical.
            if (this.WormBinding.HasValue() && this.WheelBinding.HasValue())
                return true;

            var topol = this.WormBinding.Value as TopolReference;
            var cylinder = topol?.Topol as ModelFace;
            if (cylinder?.Surface is CylinderSurface)
                return true;

            return false;
        }

        protected override bool GetContextMenu(Menu Menu)
        {
            CurrentInstance.SetupObjectContextMenu(Menu, IsGeometryFrozen, IsBodyPrototypeMode);
            return true;
        }

        protected override bool OnCommand(int commandID, View view)
        {
            // The base handler gets the first chance; only commands it leaves unhandled reach the
            // check below.
            var success = base.OnCommand(commandID, view);
            if (success)
                return success;

            // For command 184, GearUpdater rebuilds the worm gear inside one change block named
            // after the operation, passing SetGearingPrototypeMode so it can flip the prototype
            // mode.
            if (commandID == 184)
            {
                var externalOperation = this.Operation;
                var doc = externalOperation.Document;
                InitChangeHandler(doc, externalOperation);
                var docHandler = this.DocumentChangeHandler;
                docHandler?.BeginChanges();
                var gearUpdater = new GearUpdater();
                gearUpdater.UpdateWormGear(this.SetGearingPrototypeMode, externalOperation, doc, docHandler);
                docHandler.EndChanges(externalOperation?.Name ?? "");
                return true;
            }

            return false;
        }

        void SetGearingPrototypeMode(ref WormGearPair wormGearPair)
        {
            // The gearing mode and the flag are switched together: body prototype mode goes to
            // Full with the flag cleared, and any other state goes to Body with the flag set.
            if (wormGearPair.Input.IsBodyPrototypeMode)
            {
                wormGearPair.Input.PrototypeMode.SetGearingMode(GearPrototypeMode.Full);
                wormGearPair.Input.IsBodyPrototypeMode = false;
            }
            else
            {
                wormGearPair.Input.PrototypeMode.SetGearingMode(GearPrototypeMode.Body);
                wormGearPair.Input.IsBodyPrototypeMode = true;
            }
        }

        private bool OnFreezeGeometry()
        {
            // The toggle is written to the operation's volatile object inside one change block
            // named after the operation.
            Owner.Document.BeginChanges(
                Resources.IDS_ContextMenu_FreezeGearingUndo + $" {Operation.Name}");
            ((WormGearPair)Operation.VolatileObject).IsGeometryFrozen = !IsGeometryFrozen;
            Owner.Document.EndChanges();
            return true;
        }


        public void SetWormBindingInPluginCommand(LCS inputLCS)
        {
            // The same LCS fills both the general binding and the LCS binding, and its object id
            // is recorded in Input.
            WormBinding.SetReference(inputLCS);
            WormBindingLCS.SetReference(inputLCS);
            Input.WormBindingLcsId = inputLCS.GetObjectId();
        }


        public void SetWheelBindingInPluginCommand(LCS inputLCS)
        {
            // The wheel side mirrors the worm: one LCS fills both holders, and its id is stored in
            // Input.
            WheelBinding.SetReference(inputLCS);
            WheelBindingLCS.SetReference(inputLCS);
            Input.WheelBindingLcsId = inputLCS.GetObjectId();
        }
    }
}
