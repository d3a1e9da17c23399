/*
 * Links one proxy command, its operation and its dialog to a document, and keeps a diagnostics
 * handler for that document. Every dialog input change runs SaveInput and then LoadInput. Both
 * call the dialog's UpdateData with this handler. IsSaved is true only during the SaveInput call,
 * so UpdateData can tell a save pass from a load pass.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class BaseDialogHandler
    {
        protected readonly BaseProxyCommand Command;
        protected readonly BaseProxyOperation ProxyOperation;
        protected readonly BaseProxyDialog Dialog;

        internal readonly Document Document;

        protected readonly DiagnosticsHandler _diagnosticsHandler;

        internal LabelGeneratorBase LabelGenerator;

        public bool IsSaved { get; protected set; }

        internal bool IsSubcommand => Command.IsSubcommand;

        internal BaseDialogHandler(BaseProxyCommand command, BaseProxyOperation proxyOperation,
            BaseProxyDialog dialog, Document document)
        {
            Command = command;
            ProxyOperation = proxyOperation;
            Dialog = dialog;
            Document = document;

            _diagnosticsHandler = new DiagnosticsHandler(document);

            // From here on, every input change in the dialog triggers a save-then-load round trip.
            Dialog.DialogEvents.InputChanged += OnDialogInputChanged;
        }

        protected virtual void OnDialogInputChanged(object sender, System.EventArgs e)
        {
            // Saving first captures the edited values before LoadInput refreshes the dialog from
            // them.
            SaveInput();
            LoadInput();
        }

        internal void LoadInput()
        {
            IsSaved = false;
            Dialog.UpdateData(this);
        }

        protected void SaveInput()
        {
            IsSaved = true;
            Dialog.UpdateData(this);
            // Reset so that any UpdateData call made outside SaveInput is seen as a load.
            IsSaved = false;
        }

        /// <summary>
        /// OK is allowed only while the diagnostics report no blocking warnings.
        /// </summary>
        internal bool IsCorrect() => !_diagnosticsHandler.HasBlockingWarnings;

        internal void Cleanup()
        {
            _diagnosticsHandler.ClearMessages();
        }

        internal List<ExternalOperation> GetExternalOperationsFromDocument(params TFProxyObjectsId[] ids)
        {
            var operations = new List<ExternalOperation>();

            foreach (var id in ids)
            {
                List<ExternalOperation> operationsByOneType = Document3D.GetExternalOperations(Document, (int)id).ToList();
                operations.AddRange(operationsByOneType);
            }

            // Results for all requested types are merged and then sorted by name, so the types
            // interleave. With no ids the result is an empty list.
            operations = operations.OrderBy(it => it.Name).ToList();

            return operations;
        }
    }
}
