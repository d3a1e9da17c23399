/*
 * Refreshes a rolling bearing operation from the parameters stored on an external operation. Every
 * method starts from a deep copy of the stored object. UpdateRollingBearingCommand applies the
 * delegate and builds a generator from the edited copy without touching the volatile object.
 * SaveToRollingBearingProxy only writes the edited copy into the volatile object.
 * RunRollingBearingGenerator rebuilds from the unedited copy. BaseUpdateRollingBearingCommand uses
 * three flags to choose which of these steps run, and it needs no handler.
 */
namespace TFlex.Gears.Plugin
{
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using ProxyObjects;
    using RollingBearing;

    internal class RollingBearingUpdater
    {
        /// <summary>
        /// The operation is passed by value, so the delegate edits the copy in place.
        /// </summary>
        public delegate void UpdateRollingBearing(RollingBearingOperation wheel);

        public void UpdateRollingBearingCommand(UpdateRollingBearing update,
            ExternalOperation externalOperation, Document document, DocumentChangesHandler docHandler, bool run = true)
        {
            // Returns when there is no operation, or when the handler is missing or not changing.
            if (externalOperation == null || docHandler?.IsChanging != true)
                return;

            RollingBearingOperation constObject = externalOperation.ConstObject as RollingBearingOperation;
            RollingBearingOperation rollingBearingOperation = new RollingBearingOperation();
            rollingBearingOperation.DeepAssign(constObject, true);

            update?.Invoke(rollingBearingOperation);
            // The generator is created from the edited copy before the handler is attached. With
            // run false it is created but never run, and nothing is saved to the volatile object.
            RollingBearingGenerator rollingBearingGenerator =
                new RollingBearingGenerator(new EditorOptions(document, externalOperation, rollingBearingOperation));
            rollingBearingOperation.UpdateChangeHandler(docHandler);
            if (run)
            {
                rollingBearingGenerator.Run();
            }
        }

        public void SaveToRollingBearingProxy(UpdateRollingBearing update, ExternalOperation externalOperation)
        {
            if (externalOperation == null)
                return;

            RollingBearingOperation constObject = externalOperation.ConstObject as RollingBearingOperation;
            RollingBearingOperation rollingBearingOperation = new RollingBearingOperation();
            rollingBearingOperation.DeepAssign(constObject, true);

            update?.Invoke(rollingBearingOperation);

            // The volatile object is cast to BaseProxyOperation, so any proxy-operation type
            // accepts the copy, and the write is skipped when the cast yields null.
            BaseProxyOperation volatileObject = externalOperation.VolatileObject as BaseProxyOperation;
            volatileObject?.DeepAssign(rollingBearingOperation, true);
        }

        public void RunRollingBearingGenerator(ExternalOperation externalOperation,
            Document document, DocumentChangesHandler docHandler)
        {
            // Unlike the wheel counterpart, this run path also requires a changing handler.
            if (externalOperation == null || docHandler?.IsChanging != true)
                return;

            RollingBearingOperation constObject = externalOperation.ConstObject as RollingBearingOperation;
            RollingBearingOperation rollingBearingOperation = new RollingBearingOperation();
            rollingBearingOperation.DeepAssign(constObject, true);
            rollingBearingOperation.UpdateChangeHandler(docHandler);

            RollingBearingGenerator rollingBearingGenerator =
                new RollingBearingGenerator(new EditorOptions(document, externalOperation, rollingBearingOperation));

            rollingBearingGenerator.Run();
        }

        /// <summary>
        /// For example, doRun true with doUpdate and doDeepAssignToVolatileObject false rebuilds
        /// from the unedited stored parameters and leaves the volatile object untouched. No change
        /// handler is attached on any path.
        /// </summary>
        public void BaseUpdateRollingBearingCommand(UpdateRollingBearing update, ExternalOperation externalOperation,
            Document document, bool doRun, bool doUpdate, bool doDeepAssignToVolatileObject)
        {
            if (externalOperation == null)
                return;

            RollingBearingOperation constObject = externalOperation.ConstObject as RollingBearingOperation;
            RollingBearingOperation wheelOperation = new RollingBearingOperation();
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
                RollingBearingGenerator rollingBearingGenerator =
                    new RollingBearingGenerator(new EditorOptions(document, externalOperation, wheelOperation));
                // When doRun is true, the generator runs on the same copy that was written to the
                // volatile object, if that write was requested.
                rollingBearingGenerator.Run();
            }
        }
    }
}
