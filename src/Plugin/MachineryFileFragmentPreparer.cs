/*
 * Base for preparing the file that backs a machinery fragment and inserting that file into an
 * assembly as a 3D fragment. Derived classes supply the working folder and the Calculate step.
 * They share the DocumentAndFragmentData, whose Guid, RelativePath, FragmentId and PrototypeSource
 * are rewritten as files are created and fragments inserted. Each new file is stamped with a text
 * attribute keyed by a fresh GUID, with AttributeValue as its value, so a file found on disk can
 * later be matched against the GUID recorded in the data.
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
    internal abstract class MachineryFileFragmentPreparer
    {
        /// <summary>
        /// True when an operation proxy was supplied; derived classes treat this as editing an
        /// existing operation.
        /// </summary>
        protected bool _forEdit => (_proxy != null);
        protected DocumentAndFragmentData _fragmentData;
        protected ProxyOperation _proxy;
        /// <summary>
        /// Prefix темплейта прототипа
        /// </summary>
        protected string _prefix { get; set; }
        protected bool _insertToAssembly { get; set; }
        protected Document _assembly { get; set; }
        virtual protected string _currentFolderPath { get; set; }

        public PrototypePath PrototypePath;
        public bool IsSuccess { get; protected set; } = false;
        public Fragment3D Fragment3D { get; set; } = null;

        /// <summary>
        /// Value written under the GUID key into every document this class stamps; derived classes
        /// may override it.
        /// </summary>
        internal virtual string AttributeValue { get; set; } = "MachineryFileFragmentPreparer";

        protected abstract bool Calculate();

        public MachineryFileFragmentPreparer(Document assembly, DocumentAndFragmentData fragmentData, ProxyOperation proxy, string prefix, bool insertToAssembly)
        {
            _assembly = assembly;
            _fragmentData = fragmentData;
            _proxy = proxy;
            _prefix = prefix;
            _insertToAssembly = insertToAssembly;
        }

        /// <summary>
        /// With generatePath false, the destination is the stored RelativePath under folder.
        /// Otherwise a new path is generated from prefix, and its path relative to
        /// _currentFolderPath is stored. The prototype name is resolved under the application's
        /// source prototypes directory before the copy overload runs.
        /// </summary>
        protected virtual Document CreateDocument(ref DocumentAndFragmentData frData, string folder, string prefix, string sourcePrototypePath, bool generatePath = true)
        {
            string tempPath;
            if (!generatePath)
                tempPath = Path.Combine(folder, frData.RelativePath);
            else
            {
                tempPath = FileCopyUtils.GeneratePath(folder, prefix);
                frData.RelativePath = Utils.MakeRelativePath(_currentFolderPath,tempPath);
            }
            var sourcePath = Path.Combine(Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath), sourcePrototypePath);

            return CreateDocument(ref frData, folder, tempPath, sourcePath);
        }

        /// <summary>
        /// Copies the source prototype by opening it, stamping a new GUID attribute and saving it
        /// at destinationPath, creating folder first if needed. RelativePath is rewritten relative
        /// to folder, and the returned document has already been closed.
        /// </summary>
        protected virtual Document CreateDocument(ref DocumentAndFragmentData frData, string folder, string destinationPath /*полный путь*/, string sourcePath)
        {
            var doc = Application.OpenDocument(sourcePath, false, false);
            var guid = Guid.NewGuid().ToString();
            frData.Guid = guid;
            TFlexUtils.SetTextAttribute(ref doc, frData.Guid, AttributeValue);
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            frData.RelativePath = Utils.MakeRelativePath(folder, destinationPath);
            frData.PrototypeSource = new PrototypePath(destinationPath);
            doc.SaveAs(destinationPath);
            doc.Close();
            return doc;
        }

        /// <summary>
        /// Вставка нового прототипа в сборку
        /// </summary>
        protected Fragment3D InsertFragment(string filePath,Document doc, ref DocumentAndFragmentData fragmentData)
        {
            // Returns null unless the document is non-null and IsChanging reports true, and also
            // when insertion into the assembly is turned off.
            if (doc == null || !doc.IsChanging())
                return null;

            if (!_insertToAssembly)
                return null;

            // A fragment that still resolves from the stored FragmentId is reused instead of
            // inserting a second one.
            var fr =_assembly.GetObjectById((ObjectId)fragmentData.FragmentId) as Fragment3D;
            if (fr != null)
                return fr;

            try
            {

                var fragment = new Fragment3D(filePath, doc);
                if (fragmentData != null)
                {
                    fragmentData.FragmentId = fragment.GetObjectId();
                    //нужно для того, чтобы в сериализацию пошел относительный путь
                    fragmentData.RelativePath = Utils.MakeRelativePath(_currentFolderPath, fragment.FileLink.FullFilePath);
                }
                return fragment;
            }
            catch
            {
                // Any exception while creating the fragment is swallowed and reported as null.
                return null;
            }
        }

        /// <summary>
        /// Смыс				: Создание нового файла-прототипа с атрибутом-меткой
        /// Входные параметры	: путь к файлу
        /// Выходные параметры	: удалось ли сохранить файл
        /// </summary>
        protected bool CreateDocument(string path)
        {
            var doc = Application.NewDocument(true, false);
            var guid = Guid.NewGuid().ToString();
            TFlexUtils.SetTextAttribute(ref doc, guid, AttributeValue);
            _fragmentData.Guid = guid;
            // A failed save is retried once with the same path, and the result of that second
            // attempt is returned.
            bool saved = doc.SaveAs(path);
            if (!saved)
                saved = doc.SaveAs(path);
            doc.Close();
            return saved;
        }

        /// <summary>
        /// Удаляет связь операции с фрагментом.
        /// </summary>
        protected void RemoveFragmentLink()
        {
            //работает только для операции вала
            var shaftOper = _proxy as ShaftOperation;
            if (shaftOper != null)
                shaftOper.ShaftFragment.SetReference(null);
        }

        internal string GetFolderPath()
        {
            return _currentFolderPath;
        }
    }
}
