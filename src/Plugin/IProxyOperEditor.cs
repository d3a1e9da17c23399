namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Rebuilds one object of the plug-in when the document is refreshed: prepares and runs its
    /// calculation, brings its fragments and external operation up to date and files the fragments
    /// in the machinery group.
    /// </summary>
    internal interface IProxyOperEditor
    {
        void OnBeforeCalculation();

        /// <summary>
        /// False when the calculation failed and nothing should be rebuilt.
        /// </summary>
        bool DoCalculation();

        void RefreshFragments(MainProgress progress);

        void MoveFragmentsToFolder();

        void RefreshExternalOperation(MainProgress progress);

        void RefreshModelData();

        void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null);
    }
}
