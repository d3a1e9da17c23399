/*
 * Prepares a blank fragment document, instead of a copied prototype, using the assembly's FilePath
 * as the base for relative paths, and inserts it. The constructor picks a file name prefix from
 * the proxy type and stores Calculate's result in IsSuccess.
 */
using System;
using System.IO;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class MachineryFragmentPreparerByDocumentCreation : MachineryFileFragmentPreparer
    {
        protected override string _currentFolderPath => _assembly?.FilePath;

        public MachineryFragmentPreparerByDocumentCreation(ProxyOperation proxy, Document assembly,  DocumentAndFragmentData data, bool insert) : 
            base(assembly, data, proxy, "", insert)
        {
            _prefix = SelectPrototypePrefix();

            IsSuccess = Calculate();
        }

        protected override bool Calculate()
        {
            var relativePath = _fragmentData.RelativePath;
            var path = Path.Combine(_currentFolderPath, relativePath ?? "");
            var docExist = System.IO.File.Exists(path);

            bool createDoc = true;
            // Only when editing and the file exists is that file kept, provided it carries the
            // recorded GUID attribute. A mismatch creates a new blank document at a generated
            // path.
            if (_forEdit && docExist)
            {
                var guid = _fragmentData.Guid;
                var doc = Application.OpenDocument(path, false, true);
                bool hasAttribute =
                    MachineryFragmentManager.HasAttribute(doc, guid);

                doc?.Close();
                if (!hasAttribute)
                {
                    path = FileCopyUtils.GeneratePath(_currentFolderPath, _prefix);
                    createDoc = CreateDocument(path);
                }
            }
            else
            {
                // Outside that case a new blank document is saved at the stored relative path, or
                // at a generated path when none is stored.
                if(string.IsNullOrEmpty(relativePath))
                    path = FileCopyUtils.GeneratePath(_currentFolderPath, _prefix);

                createDoc = CreateDocument(path);
            }
            _fragmentData.RelativePath = Utils.MakeRelativePath(_currentFolderPath,path);
            docExist = System.IO.File.Exists(path);

            if (_insertToAssembly && Fragment3D == null && docExist)
            {
                Fragment3D = InsertFragment(path, _assembly, ref _fragmentData);
            }

            // A failed save clears PrototypePath and makes Calculate, and so IsSuccess, false.
            if (!createDoc)
            {
                PrototypePath = null;
                return false;
            }

            PrototypePath = new PrototypePath(path);
            return true;
        }

        /// <summary>
        /// Shaft and spring operations each get their own resource prefix; any other proxy gets a
        /// fixed fallback text.
        /// </summary>
        private string SelectPrototypePrefix()
        {
            if (_proxy is ShaftOperation)
                return Properties.Resources.IDS_Shaft_FragmentPrefix_Shaft;
            else if (_proxy is MachinerySpringOperation)
                return Properties.Resources.IDS_Shaft_FragmentPrefix_Spring;
            return "SelectPrototypePrefix() error";
        }
    }
}
