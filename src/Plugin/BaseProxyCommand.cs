/*
 * Base command for creating or editing one proxy operation in a document, with optional preview.
 * Pre-initialization creates ProxyOperation and fills it either from the stored operation of the
 * ExternalOperation being edited or from defaults. Preview can be toggled by the F key, the
 * automenu button or the header button. It runs an editor's calculation on a copy of the
 * operation, writes output into a temp folder, and records the document changes in
 * _previewChanges; InPreview only checks whether that holder exists. Leaving preview, OK and exit
 * all cancel those changes; exit also deletes the temp folder and clears the dialog handler's
 * diagnostics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using static TFlex.Command.PropertiesWindow;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal abstract class BaseProxyCommand : BaseCommand
    {
        /// <summary>
        /// Non-null only while preview changes are applied to the document; ExitPreview cancels
        /// them and sets this back to null.
        /// </summary>
        protected DocumentChangesHolder _previewChanges;

        /// <summary>
        /// Folder under the system temp path named by a new GUID, created lazily by
        /// GenerateTempPath; empty or null means there is none.
        /// </summary>
        internal string PreviewFolder;

        protected abstract TFProxyObjectsId ProxyObjectId { get; }

        protected abstract Commands CommandId { get; }

        protected abstract BaseDialogHandler BaseDialogHandler { get; }

        protected BaseProxyOperation ProxyOperation { get; private set; }

        protected virtual bool CanExecutePreview { get; set; }

        internal bool InPreview => _previewChanges != null;

        /// <summary>
        /// Edit mode means the command was constructed with an existing ExternalOperation.
        /// </summary>
        protected bool IsEditMode => ExternalOperation != null;

        public override int ID => (int)CommandId;

        protected override HeaderType HeaderType
        {
            get
            {
                // With preview enabled, the header offers a preview button next to OK.
                if (CanExecutePreview)
                {
                    return HeaderType.PreviewAndOkHeader;
                }

                return base.HeaderType;
            }
        }

        protected BaseProxyCommand(Document document, ExternalOperation externalOperation) : base(LorroRex.CurrentInstance, document)
        {
            ExternalOperation = externalOperation;

            Select += OnSelect;
        }

        protected virtual void OnSelect(object sender, SelectEventArgs e)
        {
        }

        protected override void OnCommandKeyPressed(object sender, KeyEventArgs e)
        {
            base.OnCommandKeyPressed(sender, e);

            if (e.Handled)
            {
                return;
            }

            // F toggles preview the same way the header button does.
            if (e.Code == KeyCode.F)
            {
                OnPreviewButtonPressed();
                e.Handled = true;
            }

            // Runs for every key not handled by the base, so button styles follow whatever state
            // the key changed.
            ReinitAutomenuAndButtons();
        }

        protected override void CreateAutoMenu()
        {
            // OK is disabled while the dialog handler has blocking warnings or the base refuses;
            // Settings is disabled during preview.
            Button.Style okStyle = CanExecuteOk() ? Button.Style.Default : Button.Style.Disabled;
            var buttons = new List<Button>
            {
                new DefaultButton(DefaultButton.Kind.OK, KeyCode.OK, okStyle),
                new DefaultButton(DefaultButton.Kind.Settings,
                    style: InPreview ? Button.Style.Disabled : Button.Style.Default),
                new SeparatorButton(),
            };

            if (CanExecutePreview)
            {
                // The preview button is shown selected while preview is active.
                buttons.Add(new SingleButton((int)PreviewButton.Preview, KeyCode.F,
                    InPreview ? Button.Style.Selected : Button.Style.Default));
                buttons.Add(new SeparatorButton());
            }

            buttons.Add(new DefaultButton(DefaultButton.Kind.Cancel));

            Automenu = new Automenu(buttons.ToArray());
        }

        protected override void OnCommandPreInitialize(object sender, InitializeEventArgs e)
        {
            base.OnCommandPreInitialize(sender, e);

            CreateObject();
        }

        protected override void OnCommandExit(object sender, ExitEventArgs e)
        {
            base.OnCommandExit(sender, e);

            if (InPreview)
            {
                // Preview changes are cancelled before the command ends so they do not remain in
                // the document.
                ExitPreview();
            }

            DeletePreviewFolder();

            BaseDialogHandler?.Cleanup();
        }

        internal void DeletePreviewFolder()
        {
            if (!string.IsNullOrEmpty(PreviewFolder))
            {
                try
                {
                    Application.IdleSession();
                    if (System.IO.Directory.Exists(PreviewFolder))
                    {
                        // Deleted recursively. On any exception PreviewFolder keeps its value.
                        System.IO.Directory.Delete(PreviewFolder, true);
                    }
                    PreviewFolder = string.Empty;
                }
                catch (Exception) { }
            }
        }

        protected override void OnBeforeOK()
        {
            // Preview changes are rolled back before OK proceeds.
            if (InPreview)
            {
                ExitPreview();
            }
        }

        protected override bool CanExecuteOk()
        {
            if (BaseDialogHandler != null && !BaseDialogHandler.IsCorrect())
            {
                return false;
            }

            return base.CanExecuteOk();
        }

        protected override void UpdateHeaderButtons()
        {
            base.UpdateHeaderButtons();
            PropertiesWindow?.EnableHeaderButton(
                PropertiesWindowHeaderButton.Preview, CanExecutePreview && !InPreview);
        }

        protected void CreateObject()
        {
            // A fresh operation is made for the object id. Shaft and loads-diagram operations get
            // their references refreshed against this document.
            ProxyOperation = LorroRex.CurrentInstance.CreateProxyOperation(ProxyObjectId);
            (ProxyOperation as ShaftOperation)?.UpdateReferences(Document);
            (ProxyOperation as LoadsDiagramOperation)?.UpdateReferences(Document);

            if (IsEditMode)
            {
                // If the edited object holds a BaseProxyOperation, its references are refreshed,
                // it is deep-copied into the new operation, and defaults are skipped. New objects,
                // or stored objects of another type, get defaults instead.
                if (ExternalOperation?.ConstObject is BaseProxyOperation storedOperation)
                {
                    if (storedOperation is ShaftOperation storedShaftOperation)
                    {
                        storedShaftOperation.UpdateReferences(Document);
                    }

                    if (storedOperation is LoadsDiagramOperation storedLoadsDiagramOperation)
                    {
                        storedLoadsDiagramOperation.UpdateReferences(Document);
                    }

                    ProxyOperation.DeepAssign(storedOperation);
                    return;
                }
            }

            ProxyOperation.InitializeDefaults();
        }

        private void EnterPreview()
        {
            GenerateTempPath();
            // No preview is attempted without a usable temp folder.
            if (string.IsNullOrEmpty(PreviewFolder))
            {
                return;
            }

            // The calculation runs on a deep copy, so the dialog's ProxyOperation is not changed
            // by it. The editor options still receive the original as well.
            var operation = LorroRex.CurrentInstance.CreateProxyOperation(ProxyObjectId);
            operation.DeepAssign(ProxyOperation);

            IProxyOperEditor editor = operation.CreateEditor(
                new EditorOptions(Document, ExternalOperation, ProxyOperation)
                {
                    ProxyOperation = operation,
                    Preview = true,
                    PreviewFolder = PreviewFolder
                });

            if (editor == null)
            {
                return;
            }

            // Reset so a failure before the holder is created leaves the command out of preview.
            _previewChanges = null;
            var calcDone = false;

            try
            {
                editor.OnBeforeCalculation();
                editor.DoCalculation();
                editor.RefreshFragments(null);

                // The holder is created after calculation and fragment refresh, and calcDone is
                // set only after the external operation refresh succeeds. If that refresh throws,
                // the captured changes are cancelled below. If ApplyChanges throws, calcDone is
                // already true, so the holder stays and InPreview remains true.
                _previewChanges = new DocumentChangesHolder(Document);
                editor.RefreshExternalOperation(null);
                calcDone = true;
                _previewChanges.ApplyChanges();
            }
            catch (Exception)
            {
            }

            if (_previewChanges != null && !calcDone)
            {
                _previewChanges.CancelChanges();
                _previewChanges = null;
            }

            // The dialog is reloaded so it reflects the new preview state.
            BaseDialogHandler.LoadInput();
        }

        protected override void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            base.OnHeaderButtonPressed(sender, e);
            if (e.Button == PropertiesWindowHeaderButton.Preview)
            {
                OnPreviewButtonPressed();
            }
        }

        protected virtual void OnPreviewButtonPressed()
        {
            if (InPreview)
            {
                ExitPreview();
            }
            else
            {
                EnterPreview();
            }
        }

        internal void GenerateTempPath()
        {
            // An existing folder is reused. If creation fails, PreviewFolder becomes null, which
            // EnterPreview treats as no preview.
            if (!string.IsNullOrEmpty(PreviewFolder))
            {
                return;
            }

            try
            {
                var tempPath = System.IO.Path.GetTempPath();
                PreviewFolder = System.IO.Path.Combine(tempPath, $"{Guid.NewGuid()}");
                System.IO.Directory.CreateDirectory(PreviewFolder);
            }
            catch (Exception)
            {
                PreviewFolder = null;
            }
        }

        internal virtual void ExitPreview()
        {
            if (_previewChanges != null)
            {
                _previewChanges.CancelChanges();
                _previewChanges = null;
            }

            // Only the folder's contents are removed; the folder stays for a later preview and is
            // deleted by DeletePreviewFolder on exit. Deletion errors are swallowed.
            if (string.IsNullOrEmpty(PreviewFolder))
            {
                return;
            }

            try
            {
                var directoryInfo = new System.IO.DirectoryInfo(PreviewFolder);
                foreach (System.IO.FileInfo file in directoryInfo.GetFiles())
                {
                    file.Delete();
                }

                foreach (System.IO.DirectoryInfo dir in directoryInfo.GetDirectories())
                {
                    dir.Delete(true);
                }
            }
            catch (Exception)
            {
            }

            BaseDialogHandler.LoadInput();
        }

        protected virtual void UpdateGeometricFilters() { }

        protected virtual void UpdateSelector() { }
    }
}
