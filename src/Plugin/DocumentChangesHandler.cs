/*
 * Wraps a DocumentChangesHolder so nested operations can share one undoable change block while
 * only the outermost operation names and closes it. LevelCounter starts at 1. Each
 * TransferHolderForward call raises it, and each inner EndChanges or CancelChanges lowers it
 * again. The outermost EndChanges names the block from Option and ends it. Every BeginChanges must
 * be paired with EndChanges, CancelChanges or EndAllChanges for the counter to return to 1.
 */
using TFlex.Gears;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    public class DocumentChangesHandler
    {
        internal enum DocumentHolderSource { CreatedInThisObject, CreatedInOtherObject }
        public enum Options
        {
            FullRecalculation, 
            ProxyCreated,
            ProxyEdited,
            SubCommandRecalculation,
            BackByRemoval, 
            ObjectFullRecalculation,
            ChangeMode
        }
        /// <summary>
        /// Nesting depth: 1 means the handler was created here, and each forward transfer adds 1.
        /// </summary>
        internal int LevelCounter { get; private set; } = 0;
        public Document Document => ChangesHolder.Document;
        private DocumentChangesHolder ChangesHolder { get; set; } = null;
        /// <summary>
        /// For example, after one TransferHolderForward the counter is 2, so the inner caller is
        /// CreatedInOtherObject and its EndChanges only applies changes instead of closing the
        /// block.
        /// </summary>
        private DocumentHolderSource Source => LevelCounter <= 1 ? DocumentHolderSource.CreatedInThisObject : DocumentHolderSource.CreatedInOtherObject;
        public Options Option { get; private set; }
        internal int ExtraBlocksToMerge { get; set; } = 0;
        public DocumentChangesHandler(Document doc, ExternalOperation exOper)
        {
            // The holder is created delayed, so no change block opens until BeginChanges is
            // called.
            ChangesHolder = new DocumentChangesHolder(doc, "DefaultName", true);
            LevelCounter = 1;
            UpdateOptionByExternalOperation(exOper);
        }
        public DocumentChangesHandler(Document doc, Options option)
        {
            ChangesHolder = new DocumentChangesHolder(doc, "DefaultName", true);
            LevelCounter = 1;
            Option = option;
        }
        /// <summary>
        /// Returns the same instance after raising the level, so the callee shares the same change
        /// block.
        /// </summary>
        public DocumentChangesHandler TransferHolderForward()
        {
            LevelCounter++;
            return this;
        }
        /// <summary>
        /// No external operation means a new proxy is being created, otherwise an existing one is
        /// edited.
        /// </summary>
        public void UpdateOptionByExternalOperation(ExternalOperation exOper)
        {
            Option = exOper == null ? Options.ProxyCreated : Options.ProxyEdited;
        }
        public bool IsChanging => ChangesHolder.IsChanging;
        /// <summary>
        /// The block opens only while the counter is positive; once it has dropped to 0 this does
        /// nothing.
        /// </summary>
        public void BeginChanges()
        {
            if (LevelCounter > 0)
            {
                ChangesHolder.BeginChanges();
            }
        }
        /// <summary>
        /// At the top level, with a block open, the block is renamed by Option and ended. Options
        /// without a case here, such as SubCommandRecalculation, keep the current name. Otherwise
        /// the changes are applied so far and the counter drops by one. At level 1 with no block
        /// open, the else branch runs: ApplyChanges does nothing and the counter falls to 0.
        /// </summary>
        public void EndChanges(ExternalOperation exOper = null)
        {
            if (Source == DocumentHolderSource.CreatedInThisObject && ChangesHolder.IsChanging)
            {
                var name = exOper?.Name ?? "";
                switch (Option)
                {
                    case Options.FullRecalculation:
                        ChangesHolder.RenameChanges(Properties.Resources.IDS_Shaft_Geometry_FullRecalculationChangesName);
                        break;
                    case Options.ProxyCreated:
                        ChangesHolder.RenameChanges(string.Format(Properties.Resources.IDS_Shaft_Geometry_ProxyOperationCreateChangesName, name));
                        break;
                    case Options.ProxyEdited:
                        ChangesHolder.RenameChanges(string.Format(Properties.Resources.IDS_Shaft_Geometry_OperationEditChangesName, name));
                        break;
                    case Options.BackByRemoval:
                        ChangesHolder.RenameChanges(string.Format(Properties.Resources.IDS_Shaft_Geometry_ProxyOperationReleaseByRemoval, name));
                        break;
                    case Options.ObjectFullRecalculation:
                        ChangesHolder.RenameChanges(Properties.Resources.IDS_Shaft_Geometry_ObjectRecalculationChangesName + " " + name);
                        break;
                    case Options.ChangeMode:
                        ChangesHolder.RenameChanges(Properties.Resources.IDS_ContextMenu_ChangePrototypeMode_Body + " " + name);
                        break;
                }
                ChangesHolder.EndChanges();
                MergeExtraBlocks();
            }
            else
            {
                ChangesHolder.ApplyChanges();
                LevelCounter--;
            }
        }
        /// <summary>
        /// Only resets the extra-block count to zero; it is called after each top-level end.
        /// </summary>
        private void MergeExtraBlocks()
        {
            ExtraBlocksToMerge = 0;
        }
        /// <summary>
        /// Same flow as the other overload, but the name is passed in directly. BackByRemoval has
        /// no case here, so that option leaves the name unchanged.
        /// </summary>
        public void EndChanges(string name)
        {
            if (Source == DocumentHolderSource.CreatedInThisObject && ChangesHolder.IsChanging)
            {
                switch (Option)
                {
                    case Options.FullRecalculation:
                        ChangesHolder.RenameChanges(Properties.Resources.IDS_Shaft_Geometry_FullRecalculationChangesName);
                        break;
                    case Options.ProxyCreated:
                        ChangesHolder.RenameChanges(string.Format(Properties.Resources.IDS_Shaft_Geometry_ProxyOperationCreateChangesName, name));
                        break;
                    case Options.ProxyEdited:
                        ChangesHolder.RenameChanges(string.Format(Properties.Resources.IDS_Shaft_Geometry_OperationEditChangesName, name));
                        break;
                    case Options.ObjectFullRecalculation:
                        ChangesHolder.RenameChanges(Properties.Resources.IDS_Shaft_Geometry_ObjectRecalculationChangesName + " " + name);
                        break;
                    case Options.ChangeMode:
                        ChangesHolder.RenameChanges(Properties.Resources.IDS_ContextMenu_ChangePrototypeMode_Body + " " + name);
                        break;
                }
                ChangesHolder.EndChanges();

                MergeExtraBlocks();
            }
            else
            {
                ChangesHolder.ApplyChanges();
                LevelCounter--;
            }
        }
        /// <summary>
        /// Closes every nested change block open on the document, whatever the level, and puts the
        /// handler back at the top level.
        /// </summary>
        public void EndAllChanges(string name = "")
        {
            ChangesHolder.RenameChanges(name);
            ChangesHolder.EndAllChanges();
            LevelCounter = 1;
        }
        /// <summary>
        /// At the top level the whole block is cancelled. Inside a nested level only the counter
        /// drops, and the outer caller decides whether to cancel.
        /// </summary>
        public void CancelChanges()
        {
            if (Source == DocumentHolderSource.CreatedInThisObject)
            {
                ChangesHolder.CancelChanges();
            }
            else
            {
                if (Source == DocumentHolderSource.CreatedInOtherObject)
                    LevelCounter--;
            }
        }
        public void ApplyChanges()
        {
            if (IsChanging)
                ChangesHolder.ApplyChanges();
        }
        /// <summary>
        /// Shares the other handler's holder and level, so both now drive the same change block.
        /// Option and ExtraBlocksToMerge keep this handler's own values.
        /// </summary>
        public void Assign(DocumentChangesHandler other)
        {
            LevelCounter = other.LevelCounter;
            ChangesHolder = other.ChangesHolder;
        }
    }
}
