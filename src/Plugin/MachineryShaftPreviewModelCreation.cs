/*
 * Drives the shaft editing preview. The base constructor copies the shaft prototype into the given
 * folder and inserts it. CreateTempDoc, InsertTempFragment and UpdateModel then write the preview
 * document, place it in the assembly and regenerate it. PreviewDocumentCreated and
 * PreviewFragmentInserted record which of these steps has completed.
 */
using System;
using System.IO;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Подготовка для создания модели предварительного просмотра при редактировании фрагмента вала
    /// Сохраняет в одном объекте создание временного прототипа и вставление в сборку и взаимодействие с машзалом
    /// для обновления фрагмента
    /// </summary>
    internal class MachineryShaftPreviewModelCreation : MachineryFragmentPreparerByCopyPrototype
    {
        ShaftRotationGeneratorInput _prototype;
        bool previewDocumentCreated = false;
        bool previewFragmentInserted = false;

        internal bool PreviewDocumentCreated { get => previewDocumentCreated; set => previewDocumentCreated = value; }
        internal bool PreviewFragmentInserted { get => previewFragmentInserted; set => previewFragmentInserted = value; }

        ShaftOperation _shaftOperation => _proxy as ShaftOperation;
        internal Document _shaftDocument
        {
            get;set;
        }

        public MachineryShaftPreviewModelCreation(ShaftOperation shaft, ShaftRotationGeneratorInput prototype, Document assembly, string folder)
            :base(shaft, assembly, prototype, true,folder)
        {
            _prototype = prototype;
            // Runs after the base constructor's Calculate; CreateDirectory does nothing when the
            // folder already exists.
            Directory.CreateDirectory(_currentFolderPath);
        }

        /// <summary>
        /// The target is the stored RelativePath under folder, or a new temp path. An existing file
        /// there is reopened and saved again with its GUID unchanged; when none exists, a new blank
        /// document with a fresh GUID is saved there.
        /// </summary>
        protected Document CreateDocument(ref DocumentAndFragmentData frData, string folder, bool generatePath = true)
        {
            string tempPath;
            if (!generatePath)
                tempPath = Path.Combine(folder, frData.RelativePath);
            else
            {
                tempPath = FileCopyUtils.GenerateTempPath(folder);
                frData.RelativePath = Utils.MakeRelativePath(folder, tempPath);
            }
            var doc = Application.OpenDocument(tempPath, false, false);
            if (doc == null)
            {
                doc = Application.NewDocument(true, false);
                var guid = Guid.NewGuid().ToString();
                frData.Guid = guid;
                TFlexUtils.SetTextAttribute(ref doc, guid, AttributeValue);
            }
            frData.RelativePath = Utils.MakeRelativePath(folder, tempPath);
            frData.PrototypeSource = new PrototypePath(tempPath);
            doc.SaveAs(tempPath);
            doc.Close();
            PrototypePath = new PrototypePath(tempPath);
            return doc;
        }

        internal void UpdateModel()
        {
            // The prototype's full generated path is computed before the generator is edited with
            // it.
            _prototype.CalculatePath(ShaftRotationGeneratorInput.GeneratedPath.Full);
            ShaftFragmentEditor.EditGenerator(_prototype);
        }

        internal void CreateTempDoc()
        {            
            // A non-empty RelativePath is reused as the target; only a null or empty one makes
            // CreateDocument generate a temp path.
            bool createByCopy = !(
                string.IsNullOrEmpty(_fragmentData.RelativePath)
                || _fragmentData.RelativePath == ""
                );
            CreateDocument(ref _fragmentData, _currentFolderPath, generatePath: !createByCopy);
            previewDocumentCreated = true;
        }
        internal void InsertTempFragment()
        {
            string fragPath = Path.Combine(_currentFolderPath, _fragmentData.RelativePath ?? "");
            // If FragmentId still resolves in the assembly, the fragment inserted by the
            // constructor is returned and selected instead of a new one.
            Fragment3D temp = InsertFragment(fragPath, _assembly, ref _fragmentData);
            // A null result leaves PreviewFragmentInserted false and skips the link refresh and
            // the selection.
            if (temp == null)
                return;

            _assembly.FileLinks.RefreshNonActual();

            _shaftOperation.DocumentChangeHandler?.ApplyChanges();

            _assembly.Selection.Select(temp);

            previewFragmentInserted = true;

        }
    }
}
