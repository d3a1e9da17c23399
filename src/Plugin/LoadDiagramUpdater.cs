/*
 * Recalculates a loads diagram from the parameters stored on an external operation. A deep copy
 * with the change handler attached is wrapped in editor options, and its input feeds the
 * generator. The generator then runs DoCalculation followed by UpdateProxy. No null or IsChanging
 * checks are made.
 */
namespace TFlex.Gears.Plugin
{
    using LoadsDiagram;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using ProxyObjects;

    internal class LoadDiagramUpdater
    {
        public delegate void UpdateLoadDiagram(LoadsDiagramOperation diagram);

        public void RunLoadDiagramGenerator(ExternalOperation externalOperation,
                Document document, DocumentChangesHandler docHandler)
        {
            LoadsDiagramOperation constObject = externalOperation.ConstObject as LoadsDiagramOperation;
            LoadsDiagramOperation loadsDiagramOperation = new LoadsDiagramOperation();
            loadsDiagramOperation.DeepAssign(constObject, true);
            loadsDiagramOperation.UpdateChangeHandler(docHandler);

            EditorOptions editorOptions = new EditorOptions(document, externalOperation, loadsDiagramOperation);

            LoadsDiagramGenerator calculationModel =
                new LoadsDiagramGenerator(loadsDiagramOperation.Input, editorOptions, docHandler);

            // UpdateProxy is called only after DoCalculation, on the same generator instance.
            calculationModel.DoCalculation();
            calculationModel.UpdateProxy();
        }
    }
}
