/*
 * Refreshes key, spline and fit joint operations kept on an external operation. Each Update method
 * checks for a non-null operation and a changing handler, then deep-copies the stored object. It
 * lets the delegate edit that copy, deep-assigns the result into the volatile object, attaches the
 * handler and runs an edit context on the volatile object. The Save methods only write the edited
 * copy into the volatile object. The Run methods build from an unedited copy, take the document
 * from the operation, and do not check IsChanging. UpdateSplineJointConnector2 builds straight
 * from the edited copy, with no handler and no volatile object.
 */
namespace TFlex.Gears.Plugin
{
    using ProxyObjects;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using KeyJoints;
    using SplineJoints;
    using FitJoints;

    internal class JointUpdater
    {
        /// <summary>
        /// The key and fit delegates get the copy by value, so they edit it in place. The spline
        /// delegate gets it by ref and can swap in another instance.
        /// </summary>
        public delegate void UpdateKeyJoint(KeyJoint keyJoint);
        /// <summary>
        /// Запускает процесс оновления модели шпоночного соединения.
        /// </summary>
        public void UpdateKeyJointConnector(UpdateKeyJoint update,
                                            ExternalOperation externalOperation, Document document, DocumentChangesHandler docHandler)
        {
            // A null operation or a handler that is missing or not changing ends the call before
            // any object is read.
            if (externalOperation == null || docHandler?.IsChanging != true)
                return;

            KeyJoint constObject = externalOperation.ConstObject as KeyJoint;
            KeyJoint keyJoint = new KeyJoint();
            keyJoint.DeepAssign(constObject, true);

            // A null key delegate is allowed here and leaves the copy as stored.
            update?.Invoke(keyJoint);

            KeyJoint volatileObject = externalOperation.VolatileObject as KeyJoint;
            volatileObject.DeepAssign(keyJoint, true);

            KeyJointEditContext editContext = new KeyJointEditContext(document, volatileObject, externalOperation);

            volatileObject.UpdateChangeHandler(docHandler);
            // The edit context is built on the volatile object, which now holds the edited copy,
            // and it is run with both flags false.
            editContext.Run(false, false);
        }

        public delegate void UpdateSplineJoint(ref SplineJoint splineJoint);
        /// <summary>
        /// Запускает процесс оновления модели шлицевого соединения.
        /// </summary>
        public void UpdateSplineJointConnector(UpdateSplineJoint update,
            ExternalOperation externalOperation, Document document, DocumentChangesHandler docHandler)
        {
            if (externalOperation == null || docHandler?.IsChanging != true)
                return;

            SplineJoint constObject = externalOperation.ConstObject as SplineJoint;
            SplineJoint splineJoint = new SplineJoint();
            splineJoint.DeepAssign(constObject, true);

            // Here the delegate is invoked without a null check, so update must be non-null.
            update.Invoke(ref splineJoint);

            SplineJoint volatileObject = externalOperation.VolatileObject as SplineJoint;
            volatileObject.DeepAssign(splineJoint, true);

            EditSplineJointContext editContext = new EditSplineJointContext(document, volatileObject,
             externalOperation);

            volatileObject.UpdateChangeHandler(docHandler);
            editContext.Run();
        }

        /// <summary>
        /// Applies the delegate's edits and runs the spline edit context directly on the edited
        /// copy. The volatile object is left as it was, no change handler is attached, and only a
        /// null operation stops the call.
        /// </summary>
        public void UpdateSplineJointConnector2(UpdateSplineJoint update,
            ExternalOperation externalOperation, Document document)
        {
            if (externalOperation == null)
                return;

            SplineJoint constObject = externalOperation.ConstObject as SplineJoint;

            SplineJoint splineJoint = new SplineJoint();
            splineJoint.DeepAssign(constObject, true);

            update.Invoke(ref splineJoint);

            EditSplineJointContext editContext = new EditSplineJointContext(document, splineJoint,
                                                                            externalOperation);
            editContext.Run();
        }

        public delegate void UpdateFitJoint(FitJointOperation fitJoint);
        /// <summary>
        /// Запускает процесс обновления модели соединения с натягом.
        /// </summary>
        public void UpdateFitJointConnector(UpdateFitJoint update,
            ExternalOperation externalOperation, Document document, DocumentChangesHandler docHandler)
        {
            if (externalOperation == null || docHandler?.IsChanging != true)
                return;

            FitJointOperation constObject = externalOperation.ConstObject as FitJointOperation;
            FitJointOperation fitJoint = new FitJointOperation();
            fitJoint.DeepAssign(constObject, true);

            // The fit delegate is also invoked without a null check, so update must be non-null.
            update.Invoke(fitJoint);

            FitJointOperation volatileObject = externalOperation.VolatileObject as FitJointOperation;
            volatileObject.DeepAssign(fitJoint, true);

            FitJointEditContext editContext = new FitJointEditContext(document, volatileObject, externalOperation);

            volatileObject.UpdateChangeHandler(docHandler);
            editContext.Run();
        }

        /// <summary>
        /// Writes delegate edits into the volatile object without running an edit context.
        /// </summary>
        public void SaveToKeyProxy(UpdateKeyJoint update, ExternalOperation externalOperation)
        {
            if (externalOperation == null)
                return;

            KeyJoint constObject = externalOperation.ConstObject as KeyJoint;
            KeyJoint keyJoint = new KeyJoint();
            keyJoint.DeepAssign(constObject, true);
            update.Invoke(keyJoint);

            KeyJoint volatileObject = externalOperation.VolatileObject as KeyJoint;
            // The ?. skips the write when the volatile object is null or not a KeyJoint.
            volatileObject?.DeepAssign(keyJoint, true);
        }

        public void SaveToSplineProxy(UpdateSplineJoint update, ExternalOperation externalOperation)
        {
            if (externalOperation == null)
                return;

            var constObject = externalOperation.ConstObject as SplineJoint;
            var splineJoint = new SplineJoint();

            splineJoint.DeepAssign(constObject, true);
            update.Invoke(ref splineJoint);

            var volatileObject = externalOperation.VolatileObject as SplineJoint;

            volatileObject?.DeepAssign(splineJoint, true);
        }

        /// <summary>
        /// The handler is attached to the copy but its IsChanging state is not checked, so any
        /// non-null operation is rebuilt from its stored parameters.
        /// </summary>
        public void RunSplineJointConnector(ExternalOperation externalOperation,
            DocumentChangesHandler docHandler)
        {
            if (externalOperation == null)
                return;

            // The document comes from the operation itself, not from a parameter.
            Document document = externalOperation.Document;

            SplineJoint constObject = externalOperation.ConstObject as SplineJoint;
            SplineJoint splineJoint = new SplineJoint();

            splineJoint.DeepAssign(constObject, true);
            splineJoint.UpdateChangeHandler(docHandler);

            EditSplineJointContext editContext = new EditSplineJointContext(document, splineJoint,
            externalOperation);

            editContext.Run();
        }

        public void RunKeyJointConnector(ExternalOperation externalOperation, DocumentChangesHandler docHandler)
        {
            if (externalOperation == null)
                return;

            Document document = externalOperation.Document;

            KeyJoint constObject = externalOperation.ConstObject as KeyJoint;
            KeyJoint keyJoint = new KeyJoint();

            keyJoint.DeepAssign(constObject, true);
            keyJoint.UpdateChangeHandler(docHandler);

            KeyJointEditContext editContext = new KeyJointEditContext(document, keyJoint, externalOperation);
            // Uses the same Run(false, false) call as UpdateKeyJointConnector, but on a fresh copy
            // of the stored object instead of the volatile object.
            editContext.Run(false, false);
        }

        public void SaveToFitProxy(UpdateFitJoint update, ExternalOperation externalOperation)
        {
            if (externalOperation == null)
                return;

            FitJointOperation constObject = externalOperation.ConstObject as FitJointOperation;
            FitJointOperation fitJoint = new FitJointOperation();
            fitJoint.DeepAssign(constObject, true);

            update.Invoke(fitJoint);

            FitJointOperation volatileObject = externalOperation.VolatileObject as FitJointOperation;
            volatileObject?.DeepAssign(fitJoint, true);
        }

        /// <summary>
        /// Fit-joint counterpart of RunSplineJointConnector: a copy with the handler attached runs
        /// through the edit context, with no IsChanging check.
        /// </summary>
        public void RunFitJointConnector(ExternalOperation externalOperation, DocumentChangesHandler docHandler)
        {
            if (externalOperation == null)
                return;

            Document document = externalOperation.Document;

            FitJointOperation constObject = externalOperation.ConstObject as FitJointOperation;
            FitJointOperation fitJoint = new FitJointOperation();
            fitJoint.DeepAssign(constObject, true);
            fitJoint.UpdateChangeHandler(docHandler);

            FitJointEditContext editContext = new FitJointEditContext(document, fitJoint, externalOperation);

            editContext.Run();
        }
    }
}
