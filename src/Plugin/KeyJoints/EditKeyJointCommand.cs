/*
 * Edits an existing key joint held by an external operation. The command seeds its KeyJoint from
 * that operation and can take shaft and hub sizes, side, binding LCS and leading axis from
 * subcommand input. On OK it runs an edit context and copies the dialog's joint into the owner's
 * proxy. It then updates linked operations outside subcommand mode, deletes the context's objects
 * and ends the document changes on the edited operation.
 */
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.KeyJoints
{
    using ProxyObjects;
    using Machinery;
    using TFlex.Model.Model3D;

    /// <summary>
    /// Command allowing to edit an existing key joint.
    /// </summary>
    internal class EditKeyJointCommand : BaseKeyJointCommand
    {
        /// <summary>
        /// The owner's document becomes the command's document, and the owner is kept for
        /// CreateNewObject, the edit context and EndChanges.
        /// </summary>
        public EditKeyJointCommand(ExternalOperation owner)
            : base(owner.Document)
        {
            ExternalOperation = owner;
        }

        public void SetInputDataForSubcommand(InputDataForSubCommand inputDataForSubCommand)
        {
            ShaftOuterDiameter = inputDataForSubCommand.ShaftOuterDiameter;
            ShaftInnerDiameter = inputDataForSubCommand.ShaftInnerDiameter;
            ShaftLength = inputDataForSubCommand.ShaftLength;
            HubOuterDiameter = inputDataForSubCommand.HubOuterDiameter;
            HubInnerDiameter = inputDataForSubCommand.HubInnerDiameter;
            HubLength = inputDataForSubCommand.HubLength;
            // Only EntitySide.Inner connects the inner side; any other side sets the flag to
            // false.
            if (inputDataForSubCommand.SubCommandSide == EntitySide.Inner)
                IsConnectedInnerSide = true;
            else
                IsConnectedInnerSide = false;
            IsInSubcommandMode = true;
            PointsLCS = inputDataForSubCommand.BindingLCS;
            LeadingAxis = inputDataForSubCommand.LeadingAxis;
        }

        /// <summary>
        /// Starts from an empty KeyJoint and DeepAssigns the owner's joint into it when ConstObject
        /// is a KeyJoint. The base version is not called, so plugin key settings are not applied
        /// here.
        /// </summary>
        protected override KeyJoint CreateNewObject()
        {
            var keyJoint = new KeyJoint();

            if (ExternalOperation.ConstObject is KeyJoint mConstObject)
                keyJoint.DeepAssign(mConstObject, true);

            return keyJoint;
        }

        protected override KeyJointDialogHandler CreateDialogHandler()
        {
            var context = _dialogHandler?.Context ??
                          new KeyJointEditContext(Document, Object, ExternalOperation);

            return new KeyJointDialogHandler(this, _dialog, context);
        }

        protected override void OnOk()
        {
            var documentChangesHandler = Object.DocumentChangeHandler;
            documentChangesHandler?.BeginChanges();

            var dialogKeyJoint = _dialogHandler.KeyJoint;
            dialogKeyJoint.Input.CommonParameters.HasToRecalculateConnectedProxies = documentChangesHandler != null &&
                                                                      (uint)documentChangesHandler.Option !=
                                                                      (uint)DocumentChangesHandler.Options.FullRecalculation;

            base.OnOk();

            // Unlike creation, the context always runs with false for the subcommand flag.
            _dialogHandler.Context.Run(false, false);

            var owner = _dialogHandler.Context.Owner;

            if (Plugin.IsSubcommand)
                Object = owner?.ConstObject as KeyJoint;
            
            // owner is dereferenced here without a null check, so the context must have produced
            // one.
            if (owner.VolatileObject is KeyJoint proxy)
                proxy.DeepAssign(dialogKeyJoint, true);

            if (!Plugin.IsSubcommand && dialogKeyJoint.Input.CommonParameters.HasToRecalculateConnectedProxies)
                GearingAndJointHelper.UpdateLinkedExternalOperations(owner, Document, documentChangesHandler);

            // Context objects are deleted only after the proxy and the linked operations are
            // updated.
            _dialogHandler.Context.DeleteObjects();

            // Changes are ended against the edited ExternalOperation, not the context owner. File
            // links are refreshed through the change handler's document, so nothing is refreshed
            // when there is no handler.
            documentChangesHandler?.EndChanges(ExternalOperation);
            documentChangesHandler?.Document?.FileLinks.RefreshAll();
        }
        
        protected override void OnCancel()
        {
            base.OnCancel();
            Object.DocumentChangeHandler?.CancelChanges();
        }
    }
}
