/*
 * Base class for the plugin's proxy operations. It holds back geometry building with two flags and
 * reports undo events to FragmentBuildManager. It also passes editing, context-menu and object
 * commands to shared plugin services. OnUndoAction and MakeGeometry share the flags, and geometry
 * stays blocked while either flag is set, until ClearRegenerationFlags resets both. The virtual
 * hooks here do nothing or return empty results unless a subclass overrides them.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;
using static TFlex.Model.ProxyObject.UndoActionType;

namespace TFlex.Gears.Plugin
{
    internal class BaseProxyOperation : ProxyOperation
    {
        /// <summary>
        /// Set by every MakeGeometry call from CheckVariablesChanged and cleared only by
        /// ClearRegenerationFlags.
        /// </summary>
        private bool _variablesChanged;
        /// <summary>
        /// Set on undo only when Settings.Instance.RebuildGearingOnUndo is off, and it stays set
        /// until ClearRegenerationFlags runs.
        /// </summary>
        private bool _undoTriggered;

        protected override int Version => 12;

        protected override int IconID => 0;

        protected virtual Commands CommandId { get; }

        public override bool CanBeSuppressed => false;

        internal virtual bool IsGeometryFrozen { get; set; }

        internal virtual bool IsBodyPrototypeMode { get; set; }

        internal DocumentChangesHandler DocumentChangeHandler { get; private set; }

        public BaseProxyOperation()
        {
        }

        public BaseProxyOperation(System.IntPtr ownerHandle) : base(ownerHandle)
        {
        }

        protected override void OnUndoAction(UndoActionType type)
        {
            base.OnUndoAction(type);
            // For undo types other than EditID, Create and Delete, the handler stays null and is
            // still passed to AddChanged.
            IOperationUndoRedoHandler operationUndoRedoHandler = null;
            switch (type)
            {
                case EditID:
                    operationUndoRedoHandler = new OperationChanged(Operation);
                    break;
                case Create:
                    operationUndoRedoHandler = new OperationCreated(Operation);
                    break;
                case Delete:
                    operationUndoRedoHandler = new OperationDeleted(Operation);
                    break;
            }

            FragmentBuildManager.Instance.AddChanged(operationUndoRedoHandler);
            if (!Settings.Instance.RebuildGearingOnUndo)
            {
                _undoTriggered = true;
            }
        }

        protected override bool MakeGeometry()
        {
            // The base CheckVariablesChanged always returns false, so only an override can block
            // geometry through this flag.
            _variablesChanged = CheckVariablesChanged(false);

            // Example: after an undo with RebuildGearingOnUndo off, _undoTriggered is true, so
            // this returns false even when no variables changed.
            return !_variablesChanged && !_undoTriggered;
        }

        protected override bool Edit(View view)
        {
            // If the license check for this command fails, editing is refused and the edit command
            // is not run.
            if (!LorroRex.CheckLicenseByRun((int)CommandId))
            {
                return false;
            }
            // A null Operation or Operation.ConstObject skips the edit command but still returns
            // true.
            if (Operation != null && Operation.ConstObject != null)
            {
                LorroRex.CurrentInstance.RunEditCommand(CommandId, Operation);
            }

            return true;
        }

        protected override IEnumerable<ModelObject> GetMarkObjects()
        {
            return GetSelectableObjects(Operation.Document);
        }

        protected override ProxyObject Clone(System.IntPtr ownerHandle)
        {
            var proxyObject = base.Clone(ownerHandle);
            if (proxyObject is BaseProxyOperation proxyOperation)
            {
                // withReferences is false here, and the clone takes the source's two regeneration
                // flags, so a rebuild still pending on the source stays pending on the copy.
                proxyOperation.DeepAssign(this, false);
            }

            return proxyObject;
        }

        /// <summary>
        /// A null source leaves both flags unchanged.
        /// </summary>
        internal virtual void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
        {
            if (otherOper == null)
            {
                return;
            }

            _variablesChanged = otherOper._variablesChanged;
            _undoTriggered = otherOper._undoTriggered;
        }

        internal void UpdateChangeHandler(DocumentChangesHandler changeHandler)
        {
            DocumentChangeHandler = changeHandler;
        }

        internal void InitChangeHandler(Document doc, ExternalOperation exOper)
        {
            DocumentChangeHandler = new DocumentChangesHandler(doc, exOper);
        }

        internal virtual IEnumerable<ModelObject> GetSelectableObjects(Document doc)
        {
            return Enumerable.Empty<ModelObject>();
        }

        internal virtual IEnumerable<ModelObject> GetObjectsToDelete()
        {
            return Enumerable.Empty<ModelObject>();
        }

        internal virtual IProxyOperEditor CreateEditor(EditorOptions options)
        {
            return null;
        }

        protected override bool GetContextMenu(Menu menu)
        {
            LorroRex.CurrentInstance.SetupObjectContextMenu(menu, IsGeometryFrozen, IsBodyPrototypeMode);

            return base.GetContextMenu(menu);
        }

        protected override bool OnCommand(int commandId, View view)
        {
            switch ((ObjectCommands)commandId)
            {
                case ObjectCommands.ForceRefresh:
                    // ForceRefresh passes only this operation, as a one-element array, to a new
                    // GearingsRefresher for the owner's document.
                    new GearingsRefresher(Plugin, Owner.Document).Refresh(new[] { Operation }, false);
                    return true;
                case ObjectCommands.FreezeGeometry:
                    return OnFreezeGeometry();
            }

            return false;
        }

        private bool OnFreezeGeometry()
        {
            // The toggle sits inside one BeginChanges/EndChanges block, labelled with the resource
            // text followed by the operation name.
            Owner.Document.BeginChanges($"{Resources.IDS_ContextMenu_FreezeGearingUndo} {Operation.Name}");
            ((BaseProxyOperation)Operation.VolatileObject).IsGeometryFrozen = !IsGeometryFrozen;
            Owner.Document.EndChanges();

            return true;
        }

        internal virtual bool CheckVariablesChanged(bool shouldRewrite)
        {
            return false;
        }

        /// <summary>
        /// After this, MakeGeometry can return true again if CheckVariablesChanged then reports no
        /// change.
        /// </summary>
        public void ClearRegenerationFlags()
        {
            _variablesChanged = false;
            _undoTriggered = false;
        }

        internal virtual void InitializeDefaults()
        {
        }

        internal virtual void OnDeleteRecalculation(Document doc, ExternalOperation exOper)
        {

        }
    }
}
