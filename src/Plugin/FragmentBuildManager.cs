/*
 * Collects undo/redo handlers for external operations in one shared instance and applies them
 * later in a single pass against a document. RebuildFragments first refreshes gearing fragment
 * pairs for changed operations, if the setting allows it. It then runs Calculate on the deleted
 * and created handlers, regenerates the document with links updated if anything was queued, and
 * empties the queue so each handler is applied once.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    class FragmentBuildManager
    {
        /// <summary>
        /// Filled by AddChanged and emptied at the end of each RebuildFragments call. Null handlers
        /// are never added.
        /// </summary>
        private List<IOperationUndoRedoHandler> _operations = new List<IOperationUndoRedoHandler>();
        private FragmentBuildManager() { }

        public static FragmentBuildManager Instance { get; } = new FragmentBuildManager();

        public void AddChanged(IOperationUndoRedoHandler operation)
        {
            if (operation == null)
                return;

            _operations.Add(operation);
        }

        public void RebuildFragments(LorroRex plugin, Document doc)
        {
            // Only OperationChanged handlers yield ids; other handler types and ids of 0 are
            // dropped. The query is deferred, so it is evaluated by Any and again by the
            // refresher.
            var changeOperations = _operations
                .Select(it => (it as OperationChanged)?.ExternalOperationObjectId ?? (ObjectId)0u)
                .Where(it => it != (ObjectId)0u);

            if (Settings.Instance.RebuildGearingOnUndo && changeOperations.Any())
                new GearingsRefresher(plugin, doc).RefreshChangedFragmentPairsById(changeOperations);

            _operations
                .Where(it => it is OperationDeleted || it is OperationCreated)
                .ToList().ForEach(it => it.Calculate(doc));

            // Regeneration runs whenever the queue was non-empty, even if only changed handlers
            // were queued and the setting skipped the refresh.
            if (_operations.Any())
                doc.Regenerate(new RegenerateOptions() { UpdateAllLinks = true });
            _operations.Clear();
        }
    }

    class OperationChanged : IOperationUndoRedoHandler
    {
        public ObjectId ExternalOperationObjectId { get; }

        public OperationChanged(ExternalOperation exOper)
        {
            ExternalOperationObjectId = exOper?.ObjectId;
        }

        /// <summary>
        /// Changed operations are handled by the refresher in RebuildFragments, so there is nothing
        /// to do here.
        /// </summary>
        public void Calculate(Document doc)
        {
        }
    }

    class OperationDeleted : IOperationUndoRedoHandler
    {
        public ObjectId ExternalOperationObjectId { get; }

        public OperationDeleted(ExternalOperation exOper)
        {
            ExternalOperationObjectId = exOper?.ObjectId;
        }

        public void Calculate(Document doc)
        {
            // Looks up the operation by the id captured at construction and runs a full
            // recalculation on it.
            var proxy = doc.GetObjectById(ExternalOperationObjectId);
            new MachineryFullRecalculation(proxy as ExternalOperation, doc, null).Run();
        }
    }

    class OperationCreated : IOperationUndoRedoHandler
    {
        ProxyOperation Proxy { get; }

        public OperationCreated(ExternalOperation exOper)
        {
            // Stores the result of CopyProxyOperation taken at construction. Calculate later
            // passes that value, not the live operation, to DeleteSplineOrKeyOperationInDocument.
            Proxy = Machinery.GearingAndJointHelper.CopyProxyOperation(exOper?.ConstObject);
        }

        public void Calculate(Document doc)
        {
            Machinery.GearingAndJointHelper.DeleteSplineOrKeyOperationInDocument(Proxy, doc);
        }
    }

}
