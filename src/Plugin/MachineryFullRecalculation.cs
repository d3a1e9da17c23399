/*
 * Runs one full regeneration of a single external operation inside one change block of the given
 * DocumentChangesHandler. It begins changes, picks one updater by the operation's TypeID, and then
 * ends changes. A null operation cancels the block instead. A TypeID that matches no branch runs
 * no updater but still ends the block. When the handler is null, the begin, end and cancel calls
 * are skipped, and the updaters receive null.
 */
using TFlex.Model.Model3D;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
    internal class MachineryFullRecalculation
    {
        ExternalOperation _externalOperation;
        Document _doc;
        DocumentChangesHandler _docHandler;
        public MachineryFullRecalculation(ExternalOperation exOper, Document doc, DocumentChangesHandler docHandler) 
        {
            _externalOperation = exOper;
            _doc = doc;
            _docHandler = docHandler;
        }
        public void Run()
        {
            // Changes begin before the null check so that the early exit can cancel them, which
            // pairs every BeginChanges with either CancelChanges or EndChanges.
            _docHandler?.BeginChanges();    
            if (_externalOperation == null)
            {
                _docHandler?.CancelChanges();
                return;
            }
            // Each TypeID value below selects exactly one updater call. The joint connectors get
            // only the operation and the handler, while the other updaters also get the document.
            if (_externalOperation.TypeID == 103)
            {
                new ShaftUpdater().RunShaftGenerator(_externalOperation, _doc, _docHandler); 
            }
            else if (_externalOperation.TypeID == 100)
            {
                new JointUpdater().RunSplineJointConnector(_externalOperation, _docHandler);
            }
            else if (_externalOperation.TypeID == 101)
            {
                new JointUpdater().RunKeyJointConnector(_externalOperation, _docHandler);
            }
            else if (_externalOperation.TypeID == 102)
            {
                new WheelUpdater().RunWheelGenerator(_externalOperation, _doc, _docHandler);
            }
            else if (_externalOperation.TypeID == 120)
            {
                new RollingBearingUpdater().RunRollingBearingGenerator(_externalOperation, _doc, _docHandler);
            }
            else if (_externalOperation.TypeID == 1)
            {
                new GearUpdater().RunCylinderGenerator(_externalOperation, _doc, _docHandler);
            }
            else if (_externalOperation.TypeID == 4)
            {
                new GearUpdater().RunBevelGear(_externalOperation, _doc, _docHandler);
            }
            else if (_externalOperation.TypeID == 5)
            {
                new GearUpdater().RunWormGear(_externalOperation, _doc, _docHandler);
            }
            else if (_externalOperation.TypeID == 160)
            {
                new LoadDiagramUpdater().RunLoadDiagramGenerator(_externalOperation, _doc, _docHandler);
            }
            else if (_externalOperation.TypeID == 130)
            {
                new FitJointUpdater().RunFitJointGenerator(_externalOperation, _doc, _docHandler);
            }
            // null is cast to ExternalOperation to select that EndChanges overload.
            _docHandler?.EndChanges((ExternalOperation)null); 
        }
    }
}
