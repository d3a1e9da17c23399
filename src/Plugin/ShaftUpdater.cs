namespace TFlex.Gears.Plugin
{
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using ProxyObjects;
    using Shaft;

    /// <summary>
    /// Обновляет операцию Спроектировать вал
    /// </summary>
    internal class ShaftUpdater
    {
        public delegate void UpdateShaft(ref ShaftOperation shaftOper);

        /// <summary>
        /// What happens depends on run and on the volatile object. If run is false and the volatile
        /// object is a BaseProxyOperation, it receives the edited copy and the method returns. If
        /// run is false and there is no such object, step coordinates, editor options and the
        /// handler are prepared, but nothing is generated. If run is true, the volatile object is
        /// left alone and the generator runs on the edited copy.
        /// </summary>
        public void UpdateShaftOperation(UpdateShaft update, ExternalOperation externalOperation,
         Document document, DocumentChangesHandler docHandler, bool run = false)
        {
            if (externalOperation == null || docHandler?.IsChanging != true)
                return;

            ShaftOperation constObject = externalOperation.ConstObject as ShaftOperation;
            ShaftOperation shaftOper = new ShaftOperation();

            shaftOper.DeepAssign(constObject, true);
            // References are refreshed before the delegate runs, so the delegate sees them
            // resolved against this document.
            shaftOper.UpdateReferences(document);
            update.Invoke(ref shaftOper);

            if (!run)
            {
                var volatileObject = externalOperation.VolatileObject as BaseProxyOperation;
                if (volatileObject != null)
                {
                    volatileObject.DeepAssign(shaftOper, true);
                    return;
                }
            }

            // Step coordinates are recomputed, with false, before the editor options are built
            // from the copy.
            shaftOper.UpdateStepCoodinates(document, false);
            var editorOptions =
                new EditorOptions(document, externalOperation, shaftOper);
            shaftOper.UpdateChangeHandler(docHandler);
            if (run)
            {
                new ShaftGenerator(editorOptions).Run();
            }
        }

        /// <summary>
        /// Writes delegate edits into the volatile object, if it is a ShaftOperation, without
        /// generating.
        /// </summary>
        public void SaveToShaftProxy(UpdateShaft update, ExternalOperation externalOperation, Document document)
        {
            if (externalOperation == null)
                return;
            ShaftOperation constObject = externalOperation.ConstObject as ShaftOperation;
            // The stored object's references are refreshed as well, and the copy's again after
            // DeepAssign.
            constObject.UpdateReferences(document);
            ShaftOperation shaftOper = new ShaftOperation();

            shaftOper.DeepAssign(constObject, true);
            shaftOper.UpdateReferences(document);
            update.Invoke(ref shaftOper);

            ShaftOperation volatileObject = externalOperation.VolatileObject as ShaftOperation;
            volatileObject?.DeepAssign(shaftOper, true);
        }
        public void RunShaftGenerator(ExternalOperation externalOperation, Document document,
            DocumentChangesHandler docHandler)
        {
            // Only a null operation stops this path. The handler's IsChanging state is not
            // checked, unlike in UpdateShaftOperation.
            if (externalOperation == null)
                return;

            ShaftOperation constObject = externalOperation.ConstObject as ShaftOperation;
            ShaftOperation shaftOper = new ShaftOperation();

            // References are refreshed after DeepAssign, so the generator works with current
            // references and not with the stored object's.
            shaftOper.DeepAssign(constObject, true);
            shaftOper.UpdateReferences(document);
            shaftOper.UpdateChangeHandler(docHandler);

            ShaftGenerator shaftGenerator = new ShaftGenerator(
                new EditorOptions(document, externalOperation, shaftOper));

            shaftGenerator.Run();
        }
    }
}
