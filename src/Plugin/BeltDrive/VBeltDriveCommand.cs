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
        /// OnOk requires ProxyOperation to be a VBeltDriveOperation; otherwise this property is
        /// null.
        /// </summary>
        private VBeltDriveOperation VBeltOperation => ProxyOperation as VBeltDriveOperation;

        public VBeltDriveCommand(Document document, ExternalOperation externalOperation)
            : base(document, externalOperation)
        {
        }

        protected override void OnOk()
        {
            // With no change handler, the command still terminates, but no change batch is opened
            // or closed.
            DocumentChangesHandler changesHandler = VBeltOperation.DocumentChangeHandler;
            if (changesHandler != null)
                changesHandler.BeginChanges();
            // Captured before Terminate, so EndChanges uses this snapshot's ExternalOperation
            // rather than the command's.
            EditorOptions editorOptions = new EditorOptions(Document, ExternalOperation, VBeltOperation);
            Terminate();
            if (changesHandler != null)
                changesHandler.EndChanges(editorOptions.ExternalOperation);
        }
    }
    #endregion
}
