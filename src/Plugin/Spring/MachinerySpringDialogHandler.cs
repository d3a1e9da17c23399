/*
 * Connects the spring dialog to its proxy operation. On construction it loads the input into the
 * dialog and recalculates, then subscribes to the dialog's input-changed event. Outside subcommand
 * mode it also attaches the operation's change handler to the document. Every later input change
 * runs the save, recalculate and load cycle.
 */
using System;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Spring
{
    internal class MachinerySpringDialogHandler : BaseDialogHandler
    {
        internal bool IsEditMode { get; }

        /// <summary>
        /// These properties cast the base members on each access, so a mismatched operation, dialog
        /// or command type throws InvalidCastException.
        /// </summary>
        internal ProxyObjects.MachinerySpringOperation SpringOperation => (ProxyObjects.MachinerySpringOperation)ProxyOperation;
        internal MachinerySpringInput Input => SpringOperation.Input;

        private MachinerySpringDialog MachinerySpringDialog => (MachinerySpringDialog)Dialog;
        public MachinerySpringCommand MachinerySpringCommand => (MachinerySpringCommand)Command;

        internal MachinerySpringDialogHandler(BaseProxyCommand command,
                                             BaseProxyOperation proxyOperation,
                                             BaseProxyDialog dialog, 
                                             TFlex.Model.Document document) : base(command, proxyOperation, dialog, document)
        {
            LoadInput();
            Recalculate();

            MachinerySpringDialog.DialogEvents.InputChanged += OnDialogInputChanged;

            var operation = MachinerySpringCommand.ExternalOperation;
            if (!IsSubcommand)
            {
                SpringOperation.InitChangeHandler(document, operation);
            }            
        }

        /// <summary>
        /// The order matters: saving first lets the recalculation see the user's edits, and loading
        /// last puts the derived values back into the dialog.
        /// </summary>
        internal void UpdateData()
        {
            SaveInput();
            Recalculate();
            LoadInput();
        }

        private void Recalculate()
        {
            Input.Data.Recalculate();
        }

        internal void OnObjectSelected(ModelObject selectedObject)
        {
            if (Command != null)
            {
               
            }
        }

        private void OnSelectControlChanged(object sender, EventArgs args)
        {
            
        }

        protected override void OnDialogInputChanged(object sender, EventArgs e)
        {
            UpdateData();
        }
    }
}
