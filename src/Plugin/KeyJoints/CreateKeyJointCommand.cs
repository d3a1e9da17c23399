/*
 * Creates a new key joint. The command starts in the Default state with a fresh create context. On
 * OK it wraps the commit in the joint's document change handler and runs the context to produce
 * the owning operation. It then copies the dialog's joint into that operation's proxy and
 * refreshes linked operations and file links.
 */
namespace TFlex.Gears.Plugin.KeyJoints
{
    using ProxyObjects;
    using Machinery;
    using TFlex.Model;

    /// <summary>
    /// Command allowing to create a new key joint.
    /// </summary>
    internal class CreateKeyJointCommand : BaseKeyJointCommand
    {
        public CreateKeyJointCommand(Document document) 
            : base(document)
        {
            // Runs the State setter's side effects while no dialog handler exists yet, so the
            // label update is skipped.
            State = InputState.Default;
        }

        protected override KeyJointDialogHandler CreateDialogHandler()
        {
            // Reuses the previous handler's context when the properties window is rebuilt, so the
            // create context survives.
            var context = _dialogHandler?.Context ??
                          new KeyJointCreateContext(Document, Object);

            return new KeyJointDialogHandler(this, _dialog, context);
        }

        protected override void OnOk()
        {
            var documentChangesHandler = Object.DocumentChangeHandler;
            documentChangesHandler?.BeginChanges();
            
            var dialogKeyJoint = _dialogHandler.KeyJoint;
            // Connected proxies are flagged for recalculation only when a change handler exists
            // and its option is not full recalculation.
            dialogKeyJoint.Input.CommonParameters.HasToRecalculateConnectedProxies = documentChangesHandler != null &&
                                                                      (uint)documentChangesHandler.Option !=
                                                                      (uint)DocumentChangesHandler.Options.FullRecalculation;
            
            base.OnOk();

            _dialogHandler.Context.Run(Plugin.IsSubcommand, false);
            var owner = _dialogHandler.Context.Owner;

            // In subcommand mode Object switches to the owner's KeyJoint, which is marked as no
            // longer a subcommand and set to make hub keyways on the plugin detail. Object is used
            // without a null check, so the owner must carry a KeyJoint.
            if (Plugin.IsSubcommand)
            {
                Object = owner?.ConstObject as KeyJoint;
                
                Object.Input.CommonParameters.IsSubcommand = false;
                Object.Input.CommonParameters.HubKeywayCreationMode = Key.KeywayCreationMode.OnPluginDetail;
            }

            var proxy = owner?.VolatileObject as KeyJoint;
            proxy?.DeepAssign(dialogKeyJoint, true);

            if (!Plugin.IsSubcommand && dialogKeyJoint.Input.CommonParameters.HasToRecalculateConnectedProxies)
                GearingAndJointHelper.UpdateLinkedExternalOperations(owner, Document, documentChangesHandler);

            documentChangesHandler?.EndChanges(owner);
            Document.FileLinks.RefreshAll();
        }
    }
}
