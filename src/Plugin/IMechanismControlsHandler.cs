namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Reacts to the controls of a mechanism command: keeps the document changes of the preview
    /// and tells whether the input can be accepted.
    /// </summary>
    internal interface IMechanismControlsHandler
    {
        DocumentChangesHandler GetDocumentHandler();

        bool CanExecuteOk();

        void Cleanup();
    }
}
