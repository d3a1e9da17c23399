/*
 * Prepares a fragment file by copying a source prototype into a given folder, then inserts it into
 * the assembly. Both constructors store the prototype name and the folder and run Calculate at
 * once. Calculate reuses an existing file only when it carries the GUID attribute recorded in the
 * fragment data; otherwise it copies the prototype to a new path. At the end it points the
 * fragment and PrototypePath at the resolved file.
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
    internal class MachineryFragmentPreparerByCopyPrototype : MachineryFileFragmentPreparer
    {
        private string _sourcePrototypePath;
        private string _folderPath;

        protected override string _currentFolderPath => _folderPath;

        public MachineryFragmentPreparerByCopyPrototype(ProxyOperation proxy, Document assembly, ShaftGeneratorInput.BaseItem item,bool insertFragment, string folderPath) :
            base(assembly, item.BooleanData, proxy, item.GetPrefix(), insertFragment)
        {
            _sourcePrototypePath = item.GetPrototypePath();
            _folderPath = folderPath;
            Calculate();
        }
        public MachineryFragmentPreparerByCopyPrototype(ProxyOperation proxy, Document assembly,DocumentAndFragmentData data, string prefix, string sourceProtoTypePath,  bool insertFragment, string folderPath) :
            base(assembly, data, proxy, prefix, insertFragment)
        {
            _sourcePrototypePath = sourceProtoTypePath;
            _folderPath = folderPath;
            Calculate();
        }

        protected override bool Calculate()
        {
            var folderPath = _currentFolderPath;
            var relativePath = _fragmentData.RelativePath;
            // A null RelativePath yields the folder itself, which File.Exists reports as absent,
            // so that case goes to the creation branch with a generated name.
            var fullPath = Path.Combine(folderPath, relativePath ?? "");
            var docExist = System.IO.File.Exists(fullPath);
            // An existing file is inserted first. If it then fails the attribute check, the
            // fragment is pointed at the new copy at the end.
            if (_insertToAssembly && Fragment3D == null && docExist)
            {
                Fragment3D = InsertFragment(fullPath, _assembly, ref _fragmentData);
                _fragmentData.FragmentId = Fragment3D.GetObjectId();
            }

            //Если файл, на который ссылается фрагмент уже существует, то ничего не делаем
            if (docExist)
            {
                var guid = _fragmentData.Guid;
                var doc = Application.OpenDocument(fullPath, false,true);
                bool hasAttribute =
                    MachineryFragmentManager.HasAttribute(doc, guid);
                doc?.Close();
                // A file without the recorded GUID attribute is left untouched, and the prototype
                // is copied to a newly generated path instead.
                if (!hasAttribute)
                {
                    //путь к исходному прототипу
                    var sourcePath = Path.Combine(Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), _sourcePrototypePath);

                    //если файл не тот, то создаем новый
                    fullPath = FileCopyUtils.GeneratePath(folderPath, _prefix);             
                    CreateDocument(ref _fragmentData, folderPath, fullPath,sourcePath);
                }
            }
            //иначе если документ не существует
            else
            {
                // A path is generated only when RelativePath is null or empty; a stored path is
                // reused as the copy's destination.
                var isRelativePathEmpty = !string.IsNullOrEmpty(relativePath);
                CreateDocument(ref _fragmentData, folderPath, _prefix, _sourcePrototypePath, !isRelativePathEmpty);

                //обновляем путь
                relativePath = _fragmentData.RelativePath;
                fullPath = System.IO.Path.Combine(folderPath, relativePath);

                //вставляем фрагмент на основе данных по созданию прототипа
                Fragment3D = InsertFragment(fullPath, _assembly, ref _fragmentData);
                _fragmentData.FragmentId = TFlexUtils.GetObjectId(Fragment3D);
            }

            fullPath = System.IO.Path.Combine(folderPath, _fragmentData.RelativePath ?? "");
            // The fragment's file path is set to the final copy, which may differ from the path it
            // was inserted with.
            if (Fragment3D != null)
            {
                _fragmentData.Fragment = Fragment3D;

                using (var changes = new DocumentChangesHolder(_assembly) { Merge = true })
                    Fragment3D.FilePath = fullPath;
            }
            PrototypePath = new PrototypePath(fullPath);
            _fragmentData.PrototypeSource = PrototypePath;
            return true;
        }
    }
}
