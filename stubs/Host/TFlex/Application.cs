// Stand-in for the CAD host: the application object. It keeps the open documents in memory, the
// main window, settings and the custom licences. Custom licences are never granted here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TFlex.Model;
using TFlex.Model.PropertyManagement;

namespace TFlex
{
    public static class Application
    {
        private static readonly List<Document> _documents = new List<Document>();
        private static readonly List<Plugin> _plugins = new List<Plugin>();
        private static readonly HashSet<int> _customLicenses = new HashSet<int>();
        private static readonly List<string> _resourceFiles = new List<string>();
        private static readonly Dictionary<string, Action<SystemCommandFinishedResult>> _systemCommandWaiters =
            new Dictionary<string, Action<SystemCommandFinishedResult>>();

        /// <summary>Folders searched by FindPathName, after the path itself.</summary>
        public static List<string> LibraryPaths { get; } = new List<string>();

        public static IEnumerable<Document> Documents => _documents.Where(d => !d.IsDisposed).ToList();

        public static Document ActiveDocument => _documents.LastOrDefault(d => !d.IsDisposed);

        public static MainWindow ActiveMainWindow { get; } = new MainWindow();

        public static ApplicationSettings Settings { get; } = new ApplicationSettings();

        public static TFlex.Model.Units.UnitsCollection Units { get; } = new TFlex.Model.Units.UnitsCollection();

        /// <summary>Commands the host was asked to run (name with its objects), in order.</summary>
        public static List<KeyValuePair<string, ModelObject[]>> SystemCommands { get; } = new List<KeyValuePair<string, ModelObject[]>>();

        public static IReadOnlyList<Plugin> Plugins => _plugins;

        /// <summary>Registers a custom licence id. Registering grants nothing.</summary>
        public static void InitializeCustomLicense(int id)
        {
            _customLicenses.Add(id);
        }

        /// <summary>The stand-in holds no licence: every custom licence is refused.</summary>
        public static bool GetCustomLicenseStatus(int id)
        {
            return false;
        }

        public static void TerminateAllCommands()
        {
            TFlex.Command.PluginCommand.TerminateRunning();
        }

        public static void AddResourceFile(string directory, string name)
        {
            _resourceFiles.Add(Path.Combine(directory ?? "", name ?? ""));
        }

        /// <summary>Path of a file in the host's settings folder (the all-users one if common).</summary>
        public static string GetSystemFilePath(string fileName, bool common)
        {
            var root = Environment.GetFolderPath(common
                ? Environment.SpecialFolder.CommonApplicationData
                : Environment.SpecialFolder.LocalApplicationData);
            var folder = Path.Combine(root, "CadHostStandIn");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }

        /// <summary>Full path of a file or folder found as given or in LibraryPaths; null if none.</summary>
        public static string FindPathName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            foreach (var candidate in new[] { name }.Concat(LibraryPaths.Select(p => Path.Combine(p, name))))
            {
                if (File.Exists(candidate) || Directory.Exists(candidate))
                    return Path.GetFullPath(candidate);
            }
            return null;
        }

        public static Document NewDocument(bool hidden, bool assembly = false)
        {
            var document = new Document();
            _documents.Add(document);
            foreach (var plugin in _plugins.ToList())
                plugin.DocumentCreated(new DocumentEventArgs(document));
            return document;
        }

        /// <summary>Null when the file cannot be opened.</summary>
        public static Document OpenDocument(string path, bool visible = true, bool readOnly = false)
        {
            return OpenDocument(path, new OpenDocumentOptions { Visible = visible, ReadOnly = readOnly, ThrowOnError = false });
        }

        /// <summary>A relative link is taken from the folder of the document that holds it.</summary>
        public static Document OpenDocument(FileLink link, bool visible = true, bool readOnly = false)
        {
            var path = link?.FilePath;
            var owner = link?.Document?.FileName;
            if (!string.IsNullOrEmpty(path) && link.Relative && !Path.IsPathRooted(path) && !string.IsNullOrEmpty(owner))
                path = Path.Combine(Path.GetDirectoryName(owner) ?? "", path);
            return OpenDocument(path, visible, readOnly);
        }

        /// <summary>An open document with the path is returned as is; otherwise an existing file is opened.</summary>
        public static Document OpenDocument(string path, OpenDocumentOptions options)
        {
            if (string.IsNullOrEmpty(path))
                return Fail(options, "No path given");
            var full = Path.GetFullPath(path);
            var open = Documents.FirstOrDefault(d => !string.IsNullOrEmpty(d.FileName) &&
                string.Equals(Path.GetFullPath(d.FileName), full, StringComparison.OrdinalIgnoreCase));
            if (open != null)
                return open;
            if (!File.Exists(full))
                return Fail(options, "File not found: " + full);
            var document = new Document(full);
            document.Load();
            _documents.Add(document);
            foreach (var plugin in _plugins.ToList())
                plugin.DocumentOpened(new DocumentEventArgs(document));
            return document;
        }

        public static Document OpenFragmentDocument(string path, bool visible = false, bool readOnly = false)
        {
            return OpenDocument(path, visible, readOnly);
        }

        public static void RunSystemCommand(string name, ModelObject[] objects, object parameters)
        {
            SystemCommands.Add(new KeyValuePair<string, ModelObject[]>(name, objects));
        }

        public static void WaitForSystemCommandFinished(string name, Action<SystemCommandFinishedResult> finished)
        {
            _systemCommandWaiters[name] = finished;
        }

        /// <summary>Host side: a system command ends; its waiter (if any) is called once.</summary>
        public static void FinishSystemCommand(string name, bool? result)
        {
            if (_systemCommandWaiters.TryGetValue(name, out var finished))
            {
                _systemCommandWaiters.Remove(name);
                finished?.Invoke(new SystemCommandFinishedResult(result));
            }
        }

        /// <summary>The help the host opened last: the file and topic the plug-ins pointed it at.</summary>
        public static HelpWindowOpeningEventArgs ShownHelp { get; private set; }

        /// <summary>Opens the help window with no command selected; the plug-ins may point it at their file.</summary>
        public static void ShowHelp()
        {
            ShownHelp = OpenHelp(Guid.Empty, 0);
        }

        /// <summary>Lets the host finish pending work; nothing is pending in the stand-in.</summary>
        public static void IdleSession()
        {
        }

        /// <summary>
        /// Host side: loads a plug-in; it initialises and creates its tools. The plug-in's folder
        /// joins the library paths, so the files it ships (its product structure schemes) are found.
        /// </summary>
        public static Plugin LoadPlugin(PluginFactory factory)
        {
            var plugin = factory.CreateInstance();
            if (plugin == null)
                return null;
            var folder = Path.GetDirectoryName(factory.GetType().Assembly.Location);
            if (!string.IsNullOrEmpty(folder) && !LibraryPaths.Contains(folder))
                LibraryPaths.Add(folder);
            _plugins.Add(plugin);
            plugin.Start();
            return plugin;
        }

        /// <summary>Host side: closes the plug-ins in reverse order of loading.</summary>
        public static void Exit()
        {
            TerminateAllCommands();
            for (int i = _plugins.Count - 1; i >= 0; i--)
                _plugins[i].Stop();
            _plugins.Clear();
        }

        /// <summary>Host side: the user picks a command of a plug-in, if the plug-in has it enabled.</summary>
        public static bool RunCommand(Plugin plugin, Document document, int id)
        {
            if (!IsCommandEnabled(plugin, document, id))
                return false;
            plugin.Command(document, id);
            return true;
        }

        /// <summary>Host side: asks the plug-in whether a command is enabled (OnUpdateCommand).</summary>
        public static bool IsCommandEnabled(Plugin plugin, Document document, int id)
        {
            var cmdUI = new CommandUI(id, document);
            plugin.UpdateCommand(cmdUI);
            return cmdUI.Enabled;
        }

        /// <summary>Host side: a document has an object of the plug-in's type to be made (saved type id).</summary>
        public static ProxyObject CreateObject(Plugin plugin, Document document, IntPtr ownerHandle, int typeId)
        {
            return plugin.NewObject(document, ownerHandle, typeId);
        }

        public static IEnumerable<ProxyDescriptorEnumerator> GetPropertyDescriptorEnumerators(Plugin plugin)
        {
            return plugin.DescriptorEnumerators();
        }

        /// <summary>Host side: an undo step was done in the document; its plug-ins are told.</summary>
        public static void Undo(Document document)
        {
            foreach (var plugin in document.AttachedPlugins.ToList())
                plugin.UndoDone(new DocumentEventArgs(document));
        }

        /// <summary>
        /// Host side: the user deletes an object. The document's plug-ins name the objects to delete
        /// with it (returned), then hear that it is deleted.
        /// </summary>
        public static IReadOnlyList<ModelObject> DeleteObject(Document document, ModelObject obj)
        {
            var args = new DeletingObjectParentsEventArgs(document, obj);
            foreach (var plugin in document.AttachedPlugins.ToList())
                plugin.DeletingObjectParents(args);
            foreach (var plugin in document.AttachedPlugins.ToList())
                plugin.ObjectDeleted(new ObjectEventArgs(document, obj));
            return args.Parents;
        }

        /// <summary>Host side: a product structure of the document is rebuilt.</summary>
        public static ProductStructureUpdatingEventArgs UpdateProductStructure(Document document, ProductStructure productStructure)
        {
            var args = new ProductStructureUpdatingEventArgs(document, productStructure);
            foreach (var plugin in document.AttachedPlugins.ToList())
                plugin.ProductStructureUpdating(args);
            return args;
        }

        /// <summary>Host side: the user opens help (F1) with a command selected.</summary>
        public static HelpWindowOpeningEventArgs OpenHelp(Guid selectedCommandAppId, int selectedCommandId)
        {
            var args = new HelpWindowOpeningEventArgs(selectedCommandAppId, selectedCommandId);
            foreach (var plugin in _plugins.ToList())
                plugin.HelpWindowOpening(args);
            return args;
        }

        /// <summary>Host side: full regeneration of the document with every item the plug-ins offer ticked.</summary>
        public static void RegenerateAll(Document document)
        {
            foreach (var plugin in document.AttachedPlugins.ToList())
            {
                var window = new ShowingFullRegenerationDialogEventArgs(document);
                plugin.ShowingFullRegenerationWindow(window);
                plugin.FullRegeneration(new FullRegenerationEventArgs(document, window.Items.Select(item => item.Id)));
            }
        }

        private static Document Fail(OpenDocumentOptions options, string message)
        {
            if (options != null && options.ThrowOnError)
                throw new IOException(message);
            return null;
        }
    }

    public class OpenDocumentOptions
    {
        public bool ReadOnly { get; set; }

        public bool ThrowOnError { get; set; } = true;

        public bool Cancellable { get; set; } = true;

        public bool Visible { get; set; } = true;
    }

    public class SystemCommandFinishedResult
    {
        public SystemCommandFinishedResult(bool? result)
        {
            Result = result;
        }

        public bool? Result { get; }
    }

    public class ApplicationSettings
    {
        public ControlSettings Control { get; } = new ControlSettings();

        public SpecificationSettings Specification { get; } = new SpecificationSettings();

        public class ControlSettings
        {
            public bool BeepOn { get; set; } = true;
        }

        public class SpecificationSettings
        {
            /// <summary>The folder of the product structure schemes, found through the library paths.</summary>
            public string PSSchemeFolder { get; set; } = "PSSchemes";
        }
    }
}
