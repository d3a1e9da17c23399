// Stand-in for the CAD host: the base of a plug-in and of its factory. The host side
// (Application.LoadPlugin and the document calls) creates the plug-in, lets it register its
// commands, menus and toolbars, and calls its overridable handlers; registrations are kept.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using TFlex.Model;
using TFlex.Model.PropertyManagement;

namespace TFlex
{
    public abstract class PluginFactory
    {
        public abstract Guid ID { get; }

        public abstract string Name { get; }

        public abstract Plugin CreateInstance();
    }

    public abstract class Plugin
    {
        private readonly Dictionary<int, CommandParameters> _commands = new Dictionary<int, CommandParameters>();
        private readonly Dictionary<int, string> _automenuCommands = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _objectCommands = new Dictionary<int, string>();
        private readonly Dictionary<int, Icon> _objectTypeIcons = new Dictionary<int, Icon>();
        private readonly List<Toolbar> _toolbars = new List<Toolbar>();

        protected Plugin(PluginFactory factory)
        {
            Factory = factory;
        }

        public PluginFactory Factory { get; }

        public Guid ID => Factory?.ID ?? Guid.Empty;

        public RibbonBar RibbonBar => Application.ActiveMainWindow.RibbonBar;

        /// <summary>Commands registered by RegisterCommand, by id.</summary>
        public IReadOnlyDictionary<int, CommandParameters> RegisteredCommands => _commands;

        public IReadOnlyList<Toolbar> Toolbars => _toolbars;

        /// <summary>Main menu the plug-in put its commands in (CreateSubMenu), with its help item.</summary>
        public Menu MainMenu { get; private set; }

        public string MainMenuName { get; private set; }

        public KeyValuePair<int, string> HelpMenuItem { get; private set; }

        protected void RegisterCommand(int id, CommandParameters parameters)
        {
            _commands[id] = parameters;
        }

        /// <summary>
        /// The icon argument is ignored in this stub and only the prompt is kept, unlike T-FLEX
        /// CAD, which shows the registered icon with the command.
        /// </summary>
        protected void RegisterAutomenuCommand(int id, string prompt, Icon icon)
        {
            _automenuCommands[id] = prompt;
        }

        /// <summary>
        /// The icon stream is ignored here as well, while T-FLEX CAD uses it as the command's
        /// picture.
        /// </summary>
        protected void RegisterObjectCommand(int id, string prompt, Stream icon)
        {
            _objectCommands[id] = prompt;
        }

        protected void RegisterObjectTypeIcon(int typeId, Icon icon)
        {
            _objectTypeIcons[typeId] = icon;
        }

        /// <summary>
        /// The position is ignored and no menu is built; the stub only records the menu and name,
        /// whereas T-FLEX CAD inserts the submenu into its main menu at that position.
        /// </summary>
        protected void CreateSubMenu(Menu menu, string name, int position)
        {
            MainMenu = menu;
            MainMenuName = name;
        }

        protected void CreateHelpMenuItem(string prompt, int id)
        {
            HelpMenuItem = new KeyValuePair<int, string>(id, prompt);
        }

        /// <summary>
        /// The toolbar is only recorded and never shown, unlike T-FLEX CAD, which creates a visible
        /// toolbar with these commands.
        /// </summary>
        protected void CreateToolbar(string name, int[] commandIds)
        {
            _toolbars.Add(new Toolbar(name, commandIds));
        }

        protected void CreateMainBarPanel(string name, int[] commandIds, Guid id, bool visible)
        {
            RibbonBar.AddTab(new RibbonTab(id, name, commandIds) { Visible = visible });
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnCreateTools()
        {
        }

        protected virtual void OnExited()
        {
        }

        protected virtual void OnCommand(Document document, int id)
        {
        }

        protected virtual void OnUpdateCommand(CommandUI cmdUI)
        {
        }

        protected virtual ProxyObject CreateObject(Document document, IntPtr ownerHandle, int typeId)
        {
            return null;
        }

        protected virtual IEnumerable<ProxyDescriptorEnumerator> GetPropertyDescriptorEnumerators()
        {
            return new ProxyDescriptorEnumerator[0];
        }

        protected virtual void DocumentOpenEventHandler(DocumentEventArgs args)
        {
        }

        protected virtual void NewDocumentCreatedEventHandler(DocumentEventArgs args)
        {
        }

        protected virtual void AfterUndoActionEventHandler(DocumentEventArgs args)
        {
        }

        protected virtual void ObjectDeletedEventHandler(ObjectEventArgs args)
        {
        }

        protected virtual void DeletingObjectParentsEventHandler(DeletingObjectParentsEventArgs args)
        {
        }

        protected virtual void ProductStructureUpdatingEventHandler(ProductStructureUpdatingEventArgs args)
        {
        }

        protected virtual void HelpWindowOpeningEventHandler(HelpWindowOpeningEventArgs args)
        {
        }

        protected virtual void ShowingFullRegenerationWindowEventHandler(ShowingFullRegenerationDialogEventArgs args)
        {
        }

        protected virtual void OnFullRegenerationEventHandler(FullRegenerationEventArgs args)
        {
        }

        // Host side: the calls the host makes into the plug-in.

        internal void Start()
        {
            OnInitialize();
            OnCreateTools();
        }

        internal void Stop() => OnExited();

        internal void Command(Document document, int id) => OnCommand(document, id);

        internal void UpdateCommand(CommandUI cmdUI) => OnUpdateCommand(cmdUI);

        internal ProxyObject NewObject(Document document, IntPtr ownerHandle, int typeId) => CreateObject(document, ownerHandle, typeId);

        internal IEnumerable<ProxyDescriptorEnumerator> DescriptorEnumerators() => GetPropertyDescriptorEnumerators();

        internal void DocumentOpened(DocumentEventArgs args) => DocumentOpenEventHandler(args);

        internal void DocumentCreated(DocumentEventArgs args) => NewDocumentCreatedEventHandler(args);

        internal void UndoDone(DocumentEventArgs args) => AfterUndoActionEventHandler(args);

        internal void ObjectDeleted(ObjectEventArgs args) => ObjectDeletedEventHandler(args);

        internal void DeletingObjectParents(DeletingObjectParentsEventArgs args) => DeletingObjectParentsEventHandler(args);

        internal void ProductStructureUpdating(ProductStructureUpdatingEventArgs args) => ProductStructureUpdatingEventHandler(args);

        internal void HelpWindowOpening(HelpWindowOpeningEventArgs args) => HelpWindowOpeningEventHandler(args);

        internal void ShowingFullRegenerationWindow(ShowingFullRegenerationDialogEventArgs args) => ShowingFullRegenerationWindowEventHandler(args);

        internal void FullRegeneration(FullRegenerationEventArgs args) => OnFullRegenerationEventHandler(args);
    }

    public class CommandParameters
    {
        public string Prompt { get; set; }

        public Stream IconStream { get; set; }

        public string Description { get; set; }
    }

    /// <summary>Asks the plug-in whether a command is enabled now (OnUpdateCommand).</summary>
    public class CommandUI
    {
        public CommandUI(int id, Document document)
        {
            ID = id;
            Document = document;
        }

        public int ID { get; }

        public Document Document { get; }

        public bool Enabled { get; private set; } = true;

        public void Enable(bool enable)
        {
            Enabled = enable;
        }
    }

    public class Toolbar
    {
        public Toolbar(string name, int[] commandIds)
        {
            Name = name;
            CommandIds = commandIds ?? new int[0];
        }

        public string Name { get; }

        public IReadOnlyList<int> CommandIds { get; }
    }
}
