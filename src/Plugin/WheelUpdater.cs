/*
 * Refreshes a wheel operation from the parameters stored on an external operation, in the same way
 * as the rolling bearing updater. Every method starts from a deep copy of the stored object. The
 * Update method applies the delegate and can run the generator on the edited copy, and the Save
 * method writes that copy into the volatile object. The Run method rebuilds from the unedited
 * copy, and the Base method chooses its steps by flag. The generator is always run with false.
 */
namespace TFlex.Gears.Plugin
{
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using ProxyObjects;
    using Wheel;

    internal class WheelUpdater
    {
        public delegate void UpdateWheel(WheelOperation wheel);

        public void UpdateWheelCommand(UpdateWheel update, ExternalOperation externalOperation,
         Document document, DocumentChangesHandler docHandler, bool run = true)
        {
            // Returns when there is no operation, or when the handler is missing or not changing.
            if (externalOperation == null || docHandler?.IsChanging != true)
                return;

            WheelOperation constObject = externalOperation.ConstObject as WheelOperation;
            WheelOperation wheelOperation = new WheelOperation();
            wheelOperation.DeepAssign(constObject, true);

            update?.Invoke(wheelOperation);
            // The generator is created before the handler is attached. With run false it is not
            // run, and the volatile object is not updated either.
            WheelGenerator wheelGenerator =
                new WheelGenerator(new EditorOptions(document, externalOperation, wheelOperation));
            wheelOperation.UpdateChangeHandler(docHandler);
            if (run)
            {
                wheelGenerator.Run(false);
            }
        }

        public void SaveToWheelProxy(UpdateWheel update, ExternalOperation externalOperation)
        {
            if (externalOperation == null)
                return;

            WheelOperation constObject = externalOperation.ConstObject as WheelOperation;
            WheelOperation wheelOperation = new WheelOperation();
            wheelOperation.DeepAssign(constObject, true);

            update?.Invoke(wheelOperation);

            // The cast to BaseProxyOperation accepts any proxy-operation volatile object, and ?.
            // skips the write when the cast yields null.
            BaseProxyOperation volatileObject = externalOperation.VolatileObject as BaseProxyOperation;
            volatileObject?.DeepAssign(wheelOperation, true);
        }
        public void RunWheelGenerator(ExternalOperation externalOperation,
            Document document, DocumentChangesHandler docHandler)
        {
            // Unlike RunRollingBearingGenerator, this path checks only for a null operation and
            // runs regardless of the handler's IsChanging state.
            if (externalOperation == null)
                return;

            WheelOperation constObject = externalOperation.ConstObject as WheelOperation;
            WheelOperation wheelOperation = new WheelOperation();
            wheelOperation.DeepAssign(constObject, true);
            wheelOperation.UpdateChangeHandler(docHandler);

            WheelGenerator wheelGenerator =
                new WheelGenerator(new EditorOptions(document, externalOperation, wheelOperation));

            wheelGenerator.Run(false);
        }
        /// <summary>
        /// The flags choose which steps run, in a fixed order: edit, then save to the volatile
        /// object, then generate. No change handler is attached on any path.
        /// </summary>
        public void BaseUpdateWheelCommand(UpdateWheel update, ExternalOperation externalOperation,
            Document document, bool doRun, bool doUpdate, bool doDeepAssignToVolatileObject)
        {
            if (externalOperation == null)
                return;

            WheelOperation constObject = externalOperation.ConstObject as WheelOperation;
            WheelOperation wheelOperation = new WheelOperation();
            wheelOperation.DeepAssign(constObject, true);

            // update must be non-null whenever doUpdate is true, since it is invoked without a
            // null check.
            if (doUpdate)
                update.Invoke(wheelOperation);

            if (doDeepAssignToVolatileObject)
            {
                BaseProxyOperation volatileObject = externalOperation.VolatileObject as BaseProxyOperation;
                volatileObject?.DeepAssign(wheelOperation, true);
            }

            if (doRun)
            {
                WheelGenerator wheelGenerator =
                    new WheelGenerator(new EditorOptions(document, externalOperation, wheelOperation));
                wheelGenerator.Run(false);
            }
        }
    }
}
