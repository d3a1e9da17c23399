/*
 * Rebuilds a fit joint from the parameters stored on an external operation. The stored object is
 * deep-copied and given the change handler, then wrapped with the document and operation into
 * editor options. The copy's input goes to the generator, which runs with true.
 */
namespace TFlex.Gears.Plugin
{
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using ProxyObjects;
    using FitJoints;
    
    internal class FitJointUpdater
    {
        public delegate void UpdateFitJoint(FitJointOperation fitJoint);

        public void RunFitJointGenerator(ExternalOperation externalOperation,
            Document document, DocumentChangesHandler docHandler)
        {
            FitJointOperation constObject = externalOperation.ConstObject as FitJointOperation;
            FitJointOperation fitJointOperation = new FitJointOperation();
            // The generator gets this copy and its input, not the stored object.
            fitJointOperation.DeepAssign(constObject, true);
            fitJointOperation.UpdateChangeHandler(docHandler);

            EditorOptions editorOptions = new EditorOptions(document, externalOperation, fitJointOperation);

            FitJointGenerator calculationModel =
                new FitJointGenerator(fitJointOperation.Input, editorOptions, docHandler);

            calculationModel.Run(true);
        }
    }
}
