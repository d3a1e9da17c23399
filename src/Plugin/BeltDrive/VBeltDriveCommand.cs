/*
 * Editing command for a V-belt drive that configures RopeDriveCommandBase through overrides: the
 * proxy object and command identifiers, and the dialog handler. BaseDialogHandler returns null
 * until CreatePropertiesWindow has assigned the handler. On OK, the command terminates inside
 * document change tracking taken from the operation.
 */
using TFlex.Command;
using TFlex.Gears.Plugin.Interface.RopeDrive;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.RopeDrive;



namespace TFlex.Gears.Plugin.BeltDrive
{
    #region Редактирование
    internal class VBeltDriveCommand : RopeDriveCommandBase
    {
        protected override TFProxyObjectsId ProxyObjectId => TFProxyObjectsId.BeltDrive;

        protected override Commands CommandId => Commands.VBeltDrive;

        protected override BaseDialogHandler BaseDialogHandler => _dialogHandler;

        private BeltDriveDialogHandler _dialogHandler;

        /// <summary>
        /// The as-cast yields null when ProxyOperation is not a VBeltDriveOperation.
        /// </summary>
        private VBeltDriveOperation VBeltOperation => ProxyOperation as VBeltDriveOperation;

        public VBeltDriveCommand(Document document, ExternalOperation externalOperation)
            : base(document, externalOperation)
        {
        }

        /// <summary>
        /// The belt drive dialog has no tabs yet, so the panel is created empty; the handler is
        /// created here, as in the other commands.
        /// </summary>
        protected override PropertiesWindow CreatePropertiesWindow()
        {
            var dialog = new BeltDriveDialog();
            _dialogHandler = new BeltDriveDialogHandler(this, ProxyOperation, dialog, Document);

            return new PropertiesWindow();
        }

        protected override void OnOk()
        {
            DocumentChangesHandler changesHandler = VBeltOperation.DocumentChangeHandler;
            // When the operation has no change handler, Terminate runs without the
            // BeginChanges/EndChanges bracket.
            if (changesHandler != null)
                changesHandler.BeginChanges();
            // The options are built from the operation before Terminate, and only their
            // ExternalOperation is later passed to EndChanges.
            EditorOptions editorOptions = new EditorOptions(Document, ExternalOperation, VBeltOperation);
            Terminate();
            if (changesHandler != null)
                changesHandler.EndChanges(editorOptions.ExternalOperation);
        }
    }
    #endregion
}
