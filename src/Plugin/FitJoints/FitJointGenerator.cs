/*
 * Writes a fit-joint proxy into the document through the ExternalOperation held in EditorOptions.
 * Run optionally calls DoCalculation, then UpdateProxy creates the external operation if there is
 * none yet, deep-copies the proxy into its volatile object and refreshes non-actual file links.
 * RefreshModelData goes the other way: it clones the operation's constant object into a fresh
 * proxy, resets its change state, copies it into the volatile object and then applies document
 * changes.
 */
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.FitJoints
{
    internal class FitJointGenerator : IProxyOperEditor
    {
        private readonly EditorOptions _options;
        private ProxyObjects.FitJointOperation FitJointOper { get; set; }
        private DocumentChangesHandler _docHandler = null;

        internal ExternalOperation Operation
        {
            get { return _options.ExternalOperation; }
            set { _options.ExternalOperation = value; }
        }

        private Document Document => _options.Document;

        private FitJointInput _input = null;
        public FitJointGenerator(FitJointInput input, EditorOptions options, DocumentChangesHandler docHandler)
        {
            _options = options;
            _input = input;
            _docHandler = docHandler;
            // FitJointOper is null when the options carry a different proxy type.
            FitJointOper = _options.ProxyOperation as ProxyObjects.FitJointOperation;
        }

        public void Run(bool doProxyRecalc)
        {
            if (doProxyRecalc)
                DoCalculation();

            UpdateProxy();
        }

       

        public bool DoCalculation()
        {
            return true;
        }

        public void UpdateProxy()
        {
            RefreshExternalOperation();
            Document.FileLinks.RefreshNonActual();
        }

        private void RefreshExternalOperation()
        {
            if (Operation == null)
            {
                // The new operation is stored back into the options, so later reads of Operation
                // and of _options.ExternalOperation both see it.
                Operation = new ExternalOperation(FitJointOper, Document, LorroRex.CurrentInstance);
            }

            // Only a volatile object derived from BaseProxyOperation receives the proxy data.
            if (Operation.VolatileObject is BaseProxyOperation oper)
            {
                oper.DeepAssign(FitJointOper);
            }
        }

        public void RefreshExternalOperation(MainProgress progress)
        {
            RefreshExternalOperation();
        }

        public void RefreshModelData()
        {
            // A fresh proxy acts as the staging copy, so the variable check and the flag clearing
            // below act on it and not on the constant object.
            var proxy = new ProxyObjects.FitJointOperation();
            var ownerProxy = _options.ExternalOperation.ConstObject as ProxyObjects.FitJointOperation;
            proxy.DeepAssign(ownerProxy);
            proxy.CheckVariablesChanged(true);
            proxy.ClearRegenerationFlags();

            if (_options.ExternalOperation.VolatileObject is ProxyObjects.FitJointOperation vProxy)
            {
                vProxy.DeepAssign(proxy);
                MoveFragmentsToFolder();
            }

            // ApplyChanges runs whether or not the volatile object was a FitJointOperation.
            Document.ApplyChanges();
        }

        public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
        {
            // Exceptions thrown by MachineryFullRecalculation are caught here and are not passed
            // to the caller.
            try
            {
                var generator = new MachineryFullRecalculation(Operation, Document, docHandler);
                generator.Run();
            }
            catch (System.Exception)
            {
            }
        }

        public void OnBeforeCalculation()
        {
        }

        public void RefreshFragments(MainProgress progress)
        {
        }
        public void MoveFragmentsToFolder()
        {
        }
    }
}
