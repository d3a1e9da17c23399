/*
 * Builds a load diagram from a LoadsDiagramInput and copies the result into the document's
 * external operation. CreateDiagram lays out the path and visual details and, on a full
 * recalculation, repeats load propagation until the diagram reports it has settled; otherwise it
 * reuses the loads already on the external operation. UpdateProxy then copies the proxy operation
 * into the external operation's volatile object, creating the external operation if needed, and
 * refreshes non-actual file links. RefreshModelData resets the volatile object from a copy of the
 * stored const object.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Model3D;
using TFlex.Model;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
    internal class LoadsDiagramGenerator : IProxyOperEditor
    {
        #region Public Fields

        /// <summary>
        /// Replaced by a new LoadDiagram on every CreateDiagram call, so references kept from
        /// earlier runs point to a stale diagram.
        /// </summary>
        public LoadDiagram _diagram;
        /// <summary>
        /// Names of objects whose strength results are invalid, kept between runs so a call without
        /// proxy recalculation can restore them on the new diagram.
        /// </summary>
        private List<string> _strengthInValidResultsObjName;


        #endregion

        #region Private Properties
        private Gears.Plugin.ProxyObjects.LoadsDiagramOperation LoadsDiagramOper { get; set; }
        /// <summary>
        /// Stored in the shared editor options, so setting it here also changes what other users of
        /// the same options see.
        /// </summary>
        internal TFlex.Model.Model3D.ExternalOperation Operation
        {
            get { return _options.ExternalOperation; }
            set { _options.ExternalOperation = value; }
        }
        private TFlex.Model.Document Document { get { return _options.Document; } }
        #endregion

        #region Private Fields
        private readonly EditorOptions _options;
        private DocumentChangesHandler _docHandler;
        private LoadsDiagramInput _input;
        #endregion

        #region Constructor
        public LoadsDiagramGenerator(LoadsDiagramInput input, EditorOptions options, DocumentChangesHandler docHandler)
        {
            this._options = options;
            _input = input;
            _diagram = new LoadDiagram(options.Document, _input);
            _docHandler = docHandler;
            // Takes the input's list reference itself, not a copy, until CreateDiagram replaces it
            // with the diagram's list.
            _strengthInValidResultsObjName = input.StrengthInValidResultsObjName;
            LoadsDiagramOper = options.ProxyOperation as Gears.Plugin.ProxyObjects.LoadsDiagramOperation;
        }
        #endregion

        #region Public Methods
        public void Run(bool doProxyRecalc = true)
        {
            // Builds the diagram first so the proxy copied in UpdateProxy carries the new results.
            CreateDiagram(doProxyRecalc);
            UpdateProxy();
        }

        public void CreateDiagram(bool doProxyRecalc = true)
        {
            _diagram = new LoadDiagram(_options.Document, _input);
            // When the path or visual details cannot be built, nothing else is done and the
            // freshly created empty diagram stays in _diagram.
            if (DoCalculation())
            {
                if (doProxyRecalc)
                {
                    _diagram.ClearLoadInMachineryConnectItems();
                    _diagram.CheckRewriteObj(_input.LoadParametersIntermediate);
                    // Load setting is repeated until SetLoadAndCalculationObjects returns true,
                    // with at most 1000 attempts; if it never does, output loads and strength
                    // checks run on the state left by the last attempt.
                    for (int i = 0; i < 1000; i++)
                    {
                        if (_diagram.SetLoadAndCalculationObjects(_docHandler))
                        {
                            break;
                        }
                    }
                    _diagram.SetOutputLoad();
                    _diagram.CheckStrengthResults();
                    _strengthInValidResultsObjName = _diagram.StrengthInValidResultsObjName;
                }
                else
                {
                    // Without proxy recalculation the loads come from the external operation and
                    // the cached invalid-result names are handed to the new diagram, so the scheme
                    // window still shows them.
                    _diagram.SetLoadByExternal();
                    _diagram.StrengthInValidResultsObjName = _strengthInValidResultsObjName;
                }
                _diagram.SetObjectsForSchemeWindow(doProxyRecalc);
            }
        }

        /// <summary>
        /// メソッドの戻り値は計算成功成否(true:成功, false:計算不可)
        /// </summary>
        public bool DoCalculation()
        {
            // The && short-circuits, so CreateVisualDetail runs only after CreateWay has
            // succeeded.
            if (_diagram.CreateWay() && _diagram.CreateVisualDetail())
            {
                return true;
            }
            return false;
        }

        public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
        {
            try
            {
                // Runs a full machinery recalculation for the current operation; any exception is
                // caught and discarded, so callers get no sign of a failure.
                var processor = new MachineryFullRecalculation(Operation, Document, docHandler);
                processor.Run();
            }
            catch (Exception)
            {
            }
        }

        public void OnBeforeCalculation()
        {
        }

        public void RefreshExternalOperation(MainProgress progress)
        {
            UpdateProxy();
        }


        public void UpdateProxy()
        {
            // Creates the external operation the first time, wrapping this generator's
            // LoadsDiagramOperation.
            if (Operation == null)
                Operation = new ExternalOperation(LoadsDiagramOper, Document, LorroRex.CurrentInstance);
            var executionOper = Operation.VolatileObject as BaseProxyOperation;
            // Copies the proxy state into the volatile object only when that object is a
            // BaseProxyOperation.
            if (executionOper != null)
                executionOper.DeepAssign(LoadsDiagramOper, true);

            Document.FileLinks.RefreshNonActual();
        }

        public void RefreshFragments(MainProgress progress)
        {
        }

        public void MoveFragmentsToFolder()
        {
        }

        #endregion

        public void RefreshModelData()
        {
            // Copies the const object into a new operation and then clears its regeneration flags,
            // so the volatile object starts again from the stored state.
            var oldProxyOper = new TFlex.Gears.Plugin.ProxyObjects.LoadsDiagramOperation();
            var constOper = _options.ExternalOperation.ConstObject as TFlex.Gears.Plugin.ProxyObjects.LoadsDiagramOperation;
            oldProxyOper.DeepAssign(constOper, true);
            oldProxyOper.CheckVariablesChanged(true);
            oldProxyOper.ClearRegenerationFlags();

            var volatileOper = _options.ExternalOperation.VolatileObject as TFlex.Gears.Plugin.ProxyObjects.LoadsDiagramOperation;
            if (volatileOper != null)
            {
                // When the volatile object is not a LoadsDiagramOperation, it is left as is and
                // only ApplyChanges runs.
                volatileOper.DeepAssign(oldProxyOper, true);
                MoveFragmentsToFolder();
            }
            Document.ApplyChanges();
        }
    }
}
