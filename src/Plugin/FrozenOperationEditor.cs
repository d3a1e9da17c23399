/*
 * An editor in which every step does nothing and DoCalculation always returns true. GeneralRun
 * only calls CancelChanges on the DocumentChangesHandler, and only when one is passed, so the
 * editor makes no changes of its own.
 */
using TFlex.Gears;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Plugin
{
    class FrozenOperationEditor : IProxyOperEditor
    {
        public void OnBeforeCalculation()
        {
        }

        public bool DoCalculation()
        {
            return true;
        }

        public void RefreshFragments(MainProgress progress)
        {
        }

        public void MoveFragmentsToFolder()
        {
        }

        public void RefreshExternalOperation(MainProgress progress)
        {
        }


        public void Run()
        {
        }

        public void RefreshModelData()
        {
        }

        public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
        {
            docHandler?.CancelChanges();
        }
    }
}
