/*
 * Acts as the host plugin for a set of machinery design tools: it registers commands, builds
 * menus, the toolbar and the ribbon panel, and creates proxy objects for the host model.
 * OnInitialize registers the custom licenses. OnCreateTools fills _commandInfos and the host
 * command table. OnCommand and OnUpdateCommand then use those entries to gate each command by
 * license and by document state before calling a static Run handler. License state is not cached:
 * every read of LicenseValid queries the host again. Document events (delete, undo, object
 * deletion, full regeneration, product structure) are forwarded to gear helpers that keep
 * dependent fragments and joints consistent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using TFlex;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.FitJoints;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.LoadsDiagram;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.RollingBearing;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Spring;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model;
using TFlex.Model.PropertyManagement;
using WormGearPair = TFlex.Gears.Plugin.Worm.WormGearPair;

namespace TFlex.Gears.Plugin
{
    public class LorroRex : TFlex.Plugin
    {
        /// <summary>
        /// Precondition checked before a command runs. OnCommand and RunEditCommand treat only an
        /// explicit false as a veto, so a null delegate means the command may run.
        /// </summary>
        internal delegate bool CanRunCommand(Document document, CommandInfo info);

        /// <summary>
        /// Performs the command. The CommandInfo carries EditObject when the call comes from
        /// RunEditCommand and null for a normal toolbar or menu run.
        /// </summary>
        internal delegate void RunCommand(Document document, CommandInfo info);

        /// <summary>
        /// Stack of active commands, pushed by OnCommandEnter and popped by OnCommandExit. The top
        /// entry is the command in progress and deeper entries are the commands it was started
        /// from.
        /// </summary>
        internal Stack<Commands> CommandsQueue { get; set; } = new Stack<Commands>();

        /// <summary>
        /// Yields Commands.End when no command is active, so callers never peek an empty stack.
        /// </summary>
        internal Commands CurrentCommand => Current();

        /// <summary>
        /// Goes through LicenseValid, so the host license status is re-read on every access.
        /// </summary>
        internal bool CanEditGears => LicenseValid.HasFlag(MachineryLicenseType.Gearing);

        /// <summary>
        /// Fixed at construction from the UI culture's two-letter language name "ru", compared
        /// without case. Later culture changes do not update it.
        /// </summary>
        internal bool IsRussianVersion { get; }

        /// <summary>
        /// True when the UI culture's two-letter language name is "de", checked once in the
        /// constructor.
        /// </summary>
        internal bool IsJalratix { get; }
        /// <summary>
        /// True only while a command was entered from inside another one, that is, with at least
        /// two entries on the stack.
        /// </summary>
        internal bool IsSubcommand => CommandsQueue.Count > 1;

        /// <summary>
        /// Keyed by command id and filled by RegisterCommand. OnCommand, OnUpdateCommand,
        /// RunEditCommand and GetCommandPrompt all look commands up here, so an id missing from
        /// this map falls through to the host's default handling.
        /// </summary>
        private readonly Dictionary<Commands, CommandInfo> _commandInfos = new Dictionary<Commands, CommandInfo>();
        private readonly Guid ribbonServiceGuid = new Guid("c5ed7f66-53e0-4847-bc6b-9d457f0014eb");
        /// <summary>
        /// Set by the constructor, so the most recently built plugin wins. The static Run handlers
        /// pass it to the command objects they create, which makes it required before any command
        /// runs.
        /// </summary>
        public static LorroRex CurrentInstance { get; private set; }

        public LorroRex(Factory factory)
            : base(factory)
        {
            AssemblyResolver.Initialize();
            // Only the UI culture of the thread that constructs the plugin is inspected.
            var cultureName = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            IsRussianVersion = cultureName.Equals("ru", StringComparison.OrdinalIgnoreCase);
            IsJalratix = cultureName.Equals("de", StringComparison.OrdinalIgnoreCase);
            CurrentInstance = this;
        }

        /// <summary>
        /// The eight custom license ids are registered with the host here, before SetLicense asks
        /// the host for their status. The three automenu commands get indices 0, 1 and 2 and icons
        /// loaded from embedded resources.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            TFlex.Application.InitializeCustomLicense(LicenceID_Gearing);
            TFlex.Application.InitializeCustomLicense(LicenceID_Shafts);
            TFlex.Application.InitializeCustomLicense(LicenceID_ShaftHubConnections);
            TFlex.Application.InitializeCustomLicense(LicenceID_Bearings);
            TFlex.Application.InitializeCustomLicense(LicenceID_BeltAndChainDrives);
            TFlex.Application.InitializeCustomLicense(LicenceID_Springs);
            TFlex.Application.InitializeCustomLicense(LicenceID_Connections);
            TFlex.Application.InitializeCustomLicense(LicenceID_MechanismAnalysis);
            RegisterAutomenuCommand(0, Properties.Resources.IDS_RefreshAnimationWindow, LoadIconResource("document_refresh"));
            RegisterAutomenuCommand(1, Properties.Resources.IDS_PreviewGearing, LoadIconResource("preview"));
            RegisterAutomenuCommand(2, Properties.Resources.IDS_RecalculateAutomenuButtonHint, LoadIconResource("document_refresh"));
        }

        /// <summary>
        /// Computed on every read: each access calls SetLicense, which queries the host for all
        /// eight licenses. CheckLicense reads it once per flag test, so one check makes several
        /// full rounds of queries.
        /// </summary>
        private static MachineryLicenseType LicenseValid => SetLicense();
        /// <summary>
        /// These ids must match between InitializeCustomLicense in OnInitialize and
        /// GetCustomLicenseStatus in SetLicense.
        /// </summary>
        private const int LicenceID_Gearing = 16;
        private const int LicenceID_Shafts = 17;
        private const int LicenceID_ShaftHubConnections = 18;
        private const int LicenceID_Bearings = 19;
        private const int LicenceID_BeltAndChainDrives = 20;
        private const int LicenceID_Springs = 21;
        private const int LicenceID_Connections = 22;
        private const int LicenceID_MechanismAnalysis = 23;

        /// <summary>
        /// Order matters here. Commands are registered first because AddMenuCommand and
        /// CreateHelpMenuItem read prompts from _commandInfos, and an unregistered id would get an
        /// empty prompt. The toolbar and ribbon are built next, and the active document is attached
        /// last.
        /// </summary>
        protected override void OnCreateTools()
        {
            base.OnCreateTools();
            // Clearing first lets a repeated tool creation register everything again. Otherwise
            // the duplicate check in RegisterCommand would skip every id.
            _commandInfos.Clear();
            RegisterCommand(Commands.Gearing, RunGearing, CanRunDocumentCommand);
            RegisterCommand(Commands.Settings, RunSettings, CanShowSettings);
            RegisterCommand(Commands.SingleRowPlanetary, RunSingleRowPlanetary, CanRunDocumentCommand);
            RegisterCommand(Commands.ThreePinionChain, RunThreePinionChain, CanRunDocumentCommand);
            RegisterCommand(Commands.PinionExternal, RunPinionExternal, CanRunDocumentCommand);
            RegisterCommand(Commands.PinionInternal, RunPinionInternal, CanRunDocumentCommand);
            RegisterCommand(Commands.ProductStructure, RunProductStructure, CanRunDocumentCommand);
            RegisterCommand(Commands.Table, RunTable, CanRunDocumentCommand);
            RegisterCommand(Commands.Report, RunReport, CanRunDocumentCommand);
            // No precondition is given, so help runs even without a document path.
            RegisterCommand(Commands.ShowHelp, RunShowHelp, null);
            // Symbol drawing uses its command class's own check instead of the saved-file
            // requirement shared by the other document commands.
            RegisterCommand(Commands.SymbolDrawing, RunSymbolDrawing, SymbolDrawingCommand.CanRun);
            RegisterCommand(Commands.InnerGearing, RunInnerGearing, CanRunDocumentCommand);
            RegisterCommand(Commands.RackGearing, RunRackGearing, CanRunDocumentCommand);
            RegisterCommand(Commands.BevelGearing, RunBevelGearing, CanRunDocumentCommand);
            RegisterCommand(Commands.WormGearing, RunWormGearing, CanRunDocumentCommand);
            RegisterCommand(Commands.GloboidWormGearing, RunGloboidWormGearing, CanRunDocumentCommand);
            RegisterCommand(Commands.SplineJoint, RunSplineJoint, CanRunDocumentCommand);
            RegisterCommand(Commands.KeyJoint, RunKeyJoint, CanRunDocumentCommand);
            RegisterCommand(Commands.Wheel, RunWheel, CanRunDocumentCommand);
            RegisterCommand(Commands.Shaft, RunShaft, CanRunDocumentCommand);
            RegisterCommand(Commands.RollingBearing, RunRollingBearing, CanRunDocumentCommand);
            RegisterCommand(Commands.MachinerySpring, RunMachinerySpring, CanRunDocumentCommand);
            RegisterCommand(Commands.LoadsDiagram, RunLoadsDiagram, CanRunDocumentCommand);
            RegisterCommand(Commands.FitJoint, RunFitJoint, CanRunDocumentCommand);
            // Context-menu commands 181 to 184 are registered with the host by number.
            // SetupObjectContextMenu appends 181, 183 and 184 using the same numbers, so both
            // places must change together.
            RegisterObjectCommand(181, Properties.Resources.IDS_RefreshGearingAction, Properties.Resources.ResourceManager.GetStream("IDI_ContextMenu_Refresh"));
            RegisterObjectCommand(182, Properties.Resources.IDS_ConvertToGearing, Properties.Resources.ResourceManager.GetStream("IDI_ContextMenu_ConvertToGearing"));
            RegisterObjectCommand(183, Properties.Resources.IDS_ContextMenu_FreezeGearing, Properties.Resources.ResourceManager.GetStream("IDI_ContextMenu_NotRefresh"));
            RegisterObjectCommand(184, Properties.Resources.IDS_ContextMenu_ChangePrototypeMode_Body, Properties.Resources.ResourceManager.GetStream("IDI_ContextMenu_Simplified"));
            // Type icon index 0 is loaded from the embedded "Gears" icon resource.
            RegisterObjectTypeIcon(0, LoadIconResource("Gears"));

            var menu = new Menu();
            menu.CreatePopup();

            // Each submenu entry takes its caption from GetCommandPrompt, that is, from the
            // "IDS_Commands_<name>" resource rather than the button text.
            var spurMenu = menu.AppendSubMenu(Properties.Resources.IDS_GroupName_Spur);
            AddMenuCommand(spurMenu, Commands.Gearing);
            AddMenuCommand(spurMenu, Commands.InnerGearing);
            AddMenuCommand(spurMenu, Commands.SingleRowPlanetary);
            AddMenuCommand(spurMenu, Commands.ThreePinionChain);
            AddMenuCommand(spurMenu, Commands.PinionInternal);
            AddMenuCommand(spurMenu, Commands.PinionExternal);

            var bevelMenu = menu.AppendSubMenu(Properties.Resources.IDS_GroupName_Bevel);
            AddMenuCommand(bevelMenu, Commands.BevelGearing);

            var wormMenu = menu.AppendSubMenu(Properties.Resources.IDS_GroupName_Worm);
            AddMenuCommand(wormMenu, Commands.WormGearing);
            AddMenuCommand(wormMenu, Commands.GloboidWormGearing);

            AddMenuCommand(menu, Commands.ProductStructure);
            AddMenuCommand(menu, Commands.Settings);
            AddMenuCommand(menu, Commands.Table);
            AddMenuCommand(menu, Commands.Report);
            AddMenuCommand(menu, Commands.SymbolDrawing);

            var connectionMenu = menu.AppendSubMenu(Properties.Resources.IDS_GroupName_Joint);
            AddMenuCommand(connectionMenu, Commands.SplineJoint);
            AddMenuCommand(connectionMenu, Commands.KeyJoint);

            var machineryMenu = menu.AppendSubMenu(Properties.Resources.IDS_GroupName_Machinery);
            AddMenuCommand(machineryMenu, Commands.Wheel);

            CreateSubMenu(menu, Properties.Resources.IDS_TabName, 6);
            var bearings = menu.AppendSubMenu(Properties.Resources.IDS_GroupName_Bearings);
            AddMenuCommand(bearings, Commands.RollingBearing);
            menu.AppendSubMenu(Properties.Resources.IDS_GroupName_MachinerySpring);
            AddMenuCommand(bearings, Commands.MachinerySpring);
            
            // The help item reuses the ShowHelp prompt, so ShowHelp must be registered above
            // before this line runs.
            CreateHelpMenuItem(GetCommandPrompt(Commands.ShowHelp), 11);

            CreateRibbonAndToolbar();
            // There may be no active document when tools are created, hence the null-conditional
            // call. Documents opened or created later are attached by the two document event
            // handlers.
            Application.ActiveDocument?.AttachPlugin(this);
        }

        private Commands Current()
        {
            // An empty stack maps to Commands.End instead of letting Peek throw
            // InvalidOperationException.
            if (CommandsQueue.Count == 0) return Commands.End;
            return CommandsQueue.Peek();
        }

        /// <summary>
        /// Returns None when the host grants none of the eight licenses. Otherwise it returns
        /// BaseMachinery plus one flag per granted license. Example: only the springs license is
        /// granted, so the result is BaseMachinery | Springs, and CheckLicense then allows the
        /// report-style commands and MachinerySpring.
        /// </summary>
        private static MachineryLicenseType SetLicense()
        {
            var result = MachineryLicenseType.None;        
            var gear = TFlex.Application.GetCustomLicenseStatus(LicenceID_Gearing);
            var shaft = TFlex.Application.GetCustomLicenseStatus(LicenceID_Shafts);
            var shuhd = TFlex.Application.GetCustomLicenseStatus(LicenceID_ShaftHubConnections);
            var bear = TFlex.Application.GetCustomLicenseStatus(LicenceID_Bearings);
            var bcdr = TFlex.Application.GetCustomLicenseStatus(LicenceID_BeltAndChainDrives);
            var spr = TFlex.Application.GetCustomLicenseStatus(LicenceID_Springs);
            var cnn = TFlex.Application.GetCustomLicenseStatus(LicenceID_Connections);
            var manlz = TFlex.Application.GetCustomLicenseStatus(LicenceID_MechanismAnalysis);
            // Any single granted license is enough to unlock the base flag.
            if ((gear) || (shaft) || (shuhd) || (bear) || (bcdr) || (spr) || (cnn) || (manlz))
            {
                result = MachineryLicenseType.BaseMachinery;
            }
            else
            {
                return result;
            }

            if (gear)
                result |= MachineryLicenseType.Gearing;
            if (shaft)
                result |= MachineryLicenseType.Shafts;      
            if (shuhd)
                result |= MachineryLicenseType.ShaftHubConnections;    
            if (bear)
                result |= MachineryLicenseType.Bearings;     
            if (bcdr)
                result |= MachineryLicenseType.BeltAndChainDrives;         
            if (spr)
                result |= MachineryLicenseType.Springs;              
            if (cnn)
                result |= MachineryLicenseType.Connections;      
            if (manlz)
                result |= MachineryLicenseType.MechanismAnalysis;  
            return result;
        }

        /// <summary>
        /// Combines every flag SetLicense can produce, which equals what SetLicense returns when
        /// all eight host statuses are true.
        /// </summary>
        private static MachineryLicenseType SetDebugLicense()
        {
            return MachineryLicenseType.BaseMachinery |
                   MachineryLicenseType.Gearing |
                   MachineryLicenseType.Shafts |
                   MachineryLicenseType.ShaftHubConnections |
                   MachineryLicenseType.Bearings |
                   MachineryLicenseType.BeltAndChainDrives |
                   MachineryLicenseType.Springs |
                   MachineryLicenseType.Connections |
                   MachineryLicenseType.MechanismAnalysis;
        }



        /// <summary>
        /// Must be paired with OnCommandExit. Calling Pop on an empty stack throws
        /// InvalidOperationException, so an unpaired exit fails.
        /// </summary>
        internal void OnCommandEnter(Commands id)
        {
            CommandsQueue.Push(id);
        }

        internal void OnCommandExit()
        {
            CommandsQueue.Pop();
        }

        /// <summary>
        /// The id-group helpers below only feed GetToolBarIds. Their element order becomes the
        /// button order within each group.
        /// </summary>
        private Commands[] GetGearingIds()
        {
            return new[] {
                    Commands.Gearing,
                    Commands.InnerGearing,
                    Commands.PinionExternal,
                    Commands.PinionInternal,
                    Commands.RackGearing,
                    Commands.BevelGearing,
                    Commands.WormGearing,
                    Commands.GloboidWormGearing
                };
        }

        private Commands[] GetMechanismIds()
        {
            return new[] {
                    Commands.SingleRowPlanetary,
                    Commands.ThreePinionChain
                };
        }

        private Commands[] GetConnectionIds()
        {
            return new[] {
                    Commands.SplineJoint,
                    Commands.KeyJoint,
                    Commands.FitJoint
                };
        }

        private Commands[] GetDrawingIds()
        {
            return new[] {
                Commands.ProductStructure,
                Commands.Table,
                Commands.Report,
                Commands.SymbolDrawing
            };
        }

        private Commands[] GetPartIds()
        {
            return new[] { Commands.Shaft, Commands.Wheel, default(Commands), Commands.RollingBearing };
        }

        private Commands[] GetDiagramIds() => new[] { Commands.LoadsDiagram };

        private Commands[] GetSettingIds()
        {
            return new[] {
                Commands.Settings
            };
        }

        private Commands[] GetHelpIds()
        {
            return new[] {
                Commands.ShowHelp                
            };
        }

        /// <summary>
        /// Concatenates the groups in a fixed order: settings, gearings, mechanisms, parts,
        /// connections, diagrams, drawings, help. Counting the arrays gives 1 + 8 + 2 + 4 + 3 + 1 +
        /// 4 + 1 = 24 entries.
        /// </summary>
        private List<Commands> GetToolBarIds()
        {
            var result = new List<Commands>();
            result.AddRange(GetSettingIds());
            result.AddRange(GetGearingIds());
            result.AddRange(GetMechanismIds());
            result.AddRange(GetPartIds());
            result.AddRange(GetConnectionIds());
            result.AddRange(GetDiagramIds());
            result.AddRange(GetDrawingIds());
            result.AddRange(GetHelpIds());
            return result;
        }

        private void CreateRibbonAndToolbar()
        {
            // One shared int array feeds both the toolbar and the main bar panel, so both show the
            // same commands in the same order.
            var cmdIds = GetToolBarIds().Select(it => (int)it).ToArray();
            CreateToolbar(Properties.Resources.IDS_TabName, cmdIds);
            CreateMainBarPanel(Properties.Resources.IDS_TabName, cmdIds, base.ID, true);
            // The translation resources and the saved ribbon tab layout are both read from the
            // application directory.
            Application.AddResourceFile(Utils.GetApplicationDirectoryPath(""), "machinery-translations");
            RibbonBar.LoadTabsFromFile(Utils.GetApplicationDirectoryPath("machinery-state.xml"));

            Guid gearsTabId = new Guid("CF70A00B-EC8A-443A-BF24-2CA867B0A695");
            var gearsTab = Application.ActiveMainWindow.RibbonBar.Tabs.FirstOrDefault( t => t.GUID == gearsTabId);
        }

        /// <summary>
        /// Resource names follow "TFlex.Gears.Plugin.Resources.&lt;name&gt;.ico". For a missing
        /// name GetManifestResourceStream returns null, and the Icon constructor then throws.
        /// </summary>
        internal static Icon LoadIconResource(string name)
        {
            return new Icon(typeof(LorroRex).Assembly.GetManifestResourceStream("TFlex.Gears.Plugin.Resources." + name + ".ico"));
        }

        /// <summary>
        /// Returns null when no embedded resource has that name. The caller owns the returned
        /// stream and must dispose it.
        /// </summary>
        internal static Stream GetResourceStream(string fileNameWithExtension)
        {
            return typeof(LorroRex).Assembly.GetManifestResourceStream("TFlex.Gears.Plugin.Resources." + fileNameWithExtension);
        }

        /// <summary>
        /// Attaching every opened document lets this plugin receive that document's events and
        /// commands.
        /// </summary>
        protected override void DocumentOpenEventHandler(DocumentEventArgs args)
        {
            args.Document.AttachPlugin(this);
        }

        protected override void NewDocumentCreatedEventHandler(DocumentEventArgs args)
        {
            args.Document.AttachPlugin(this);
        }


        /// <summary>
        /// Registered ids other than ShowHelp are license-checked, run, and then return without
        /// calling the base class. ShowHelp runs with no license check and still reaches
        /// base.OnCommand. Unregistered ids, such as the context-menu and automenu numbers, go
        /// straight to the base handler.
        /// </summary>
        protected override void OnCommand(Document document, int cmdId)
        {
            var commands = (Commands)cmdId;
            if (RelevanceCheckLicense(cmdId, out var info))
            {
                // An unlicensed command is dropped silently here. The Run handlers repeat the
                // check with a message through CheckLicenseByRun, which covers paths such as
                // RunEditCommand that skip this method.
                if (!CheckLicense(cmdId))
                {
                    return;
                }
                void DoRunCommand(){
                    // Through the null-conditional call a missing precondition yields null, which
                    // is not false, so the command runs.
                    if (info.CanRunCommand?.Invoke(document, info) != false)
                    {
                        info.Command(document, info);
                    }
                }
                DoRunCommand();
                return;
            }
            // info is null when ShowHelp was never registered, so the check prevents a null
            // dereference.
            if (commands == Commands.ShowHelp && info != null)
            {
                void DoRunCommand()
                {
                    if (info.CanRunCommand?.Invoke(document, info) != false)
                    {
                        info.Command(document, info);
                    }
                }
                DoRunCommand();
            }
            base.OnCommand(document, cmdId);
        }

        /// <summary>
        /// Returns true for every registered id except ShowHelp. The out value is still set for
        /// ShowHelp, so OnCommand can run help without a license test. For unknown ids it is null.
        /// </summary>
        private bool RelevanceCheckLicense(int cmdId, out CommandInfo commandInfo)
        {
            var modificationIsSuccess = false;
            var commandsInstance = (Commands)cmdId;
            if (_commandInfos.TryGetValue(commandsInstance, out var info) &&
                commandsInstance != Commands.ShowHelp)
            {
                modificationIsSuccess = true;
            }
            commandInfo = info;
            return modificationIsSuccess;
        }

        internal static bool CanShowCommand(Document document)
        {
            return PromptFileSave(document);
        }

        /// <summary>
        /// A document without a file path gets one save attempt. If the path is still empty
        /// afterwards, the user sees the save-file message and the command is refused.
        /// </summary>
        private static bool PromptFileSave(Document document)
        {
            if (string.IsNullOrEmpty(document.FilePath)) document.Save();
            if (string.IsNullOrEmpty(document.FilePath))
            {
                AlertUtils.ShowInfo(Properties.Resources.IDS_SaveFileMsg);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Registered, license-gated ids are enabled only when licensed and a document exists.
        /// Unregistered ids stay enabled by default. SplineJoint additionally depends on
        /// Utils.CheckOperationInDocument. FitJoint, RollingBearing, MachinerySpring and
        /// LoadsDiagram are always disabled here, even with a full license.
        /// </summary>
        protected override void OnUpdateCommand(CommandUI cmdUI)
        {
            // The host may pass no UI object, and in that case nothing is changed.
            if (cmdUI == null) return;
            var hasCommand = cmdUI.Document != null;
            bool enabled = true;
            if (RelevanceCheckLicense(cmdUI.ID, out var info) )
            {
                enabled = CheckLicense(cmdUI.ID) && hasCommand;
            }
            if (cmdUI.ID == (int)Commands.SplineJoint && hasCommand && !Utils.CheckOperationInDocument(cmdUI.Document))
            {
                enabled = false;
            }
            if (cmdUI.ID == (int)Commands.FitJoint ||
                cmdUI.ID == (int)Commands.RollingBearing ||
                cmdUI.ID == (int)Commands.MachinerySpring ||
                cmdUI.ID == (int)Commands.LoadsDiagram)
                {
                enabled = false;
            }

            cmdUI.Enable(enabled);
        }



        /// <summary>
        /// Maps a host type id to a proxy object bound to the native owner handle. Ids 2 to 5 are
        /// matched as literal numbers. Unknown ids and any constructor exception both yield null
        /// instead of propagating.
        /// </summary>
        protected override ProxyObject CreateObject(Document document, IntPtr ownerHandle, int typeId)
        {
            try
            {
                switch (typeId)
                {
                    case (int)Commands.Gearing:
                        return new GearPair(ownerHandle);
                    case 2:
                        return new SingleRowPlanetaryGear(ownerHandle);
                    case 3:
                        return new ThreePinionChain(ownerHandle);
                    case 4:
                        return new BevelGearPair(ownerHandle);
                    case 5:
                        return new WormGearPair(ownerHandle);
                    case (int)Commands.SplineJoint:
                        return new TFlex.Gears.Plugin.ProxyObjects.SplineJoint(ownerHandle);
                    case (int)Commands.KeyJoint:
                        return new TFlex.Gears.Plugin.ProxyObjects.KeyJoint(ownerHandle);
                    case (int)Commands.Wheel:
                        return new TFlex.Gears.Plugin.ProxyObjects.WheelOperation(ownerHandle);
                    case (int)Commands.Shaft:
                        // The shaft proxy is the only one that needs the document, and it resolves
                        // its references before being handed back to the host.
                        var obj = new TFlex.Gears.Plugin.ProxyObjects.ShaftOperation(ownerHandle, document);
                        obj.UpdateReferences(document);
                        return obj;
                    case (int)Commands.RollingBearing:
                        return new TFlex.Gears.Plugin.ProxyObjects.RollingBearingOperation(ownerHandle);
                    case (int)Commands.MachinerySpring:
                        return new TFlex.Gears.Plugin.ProxyObjects.MachinerySpringOperation(ownerHandle);
                    case (int)Commands.LoadsDiagram:
                        return new TFlex.Gears.Plugin.ProxyObjects.LoadsDiagramOperation(ownerHandle);
                    case (int)Commands.FitJoint:
                        return new TFlex.Gears.Plugin.ProxyObjects.FitJointOperation(ownerHandle);
                    default:
                        return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the same operation kinds as CreateObject but without a native handle. Unlike
        /// CreateObject, an id outside the eight listed throws ArgumentOutOfRangeException instead
        /// of returning null.
        /// </summary>
        internal BaseProxyOperation CreateProxyOperation(TFProxyObjectsId id)
        {
            switch (id)
            {
                case TFProxyObjectsId.SplineJoint:
                    return new TFlex.Gears.Plugin.ProxyObjects.SplineJoint();
                case TFProxyObjectsId.KeyJoint:
                    return new TFlex.Gears.Plugin.ProxyObjects.KeyJoint();
                case TFProxyObjectsId.Wheel:
                    return new TFlex.Gears.Plugin.ProxyObjects.WheelOperation();
                case TFProxyObjectsId.Shaft:
                    return new TFlex.Gears.Plugin.ProxyObjects.ShaftOperation();
                case TFProxyObjectsId.RollingBearing:
                    return new TFlex.Gears.Plugin.ProxyObjects.RollingBearingOperation();
                case TFProxyObjectsId.MachinerySpring:
                    return new TFlex.Gears.Plugin.ProxyObjects.MachinerySpringOperation();
                case TFProxyObjectsId.LoadsDiagram:
                    return new TFlex.Gears.Plugin.ProxyObjects.LoadsDiagramOperation();
                case TFProxyObjectsId.FitJoint:
                    return new TFlex.Gears.Plugin.ProxyObjects.FitJointOperation();

                default:
                    throw new ArgumentOutOfRangeException(nameof(id), id, null);
            }
        }

        /// <summary>
        /// Acts only on external operations owned by this plugin, where PluginGuid matches the
        /// plugin ID. Objects added through args.AddParent are reported to the host as parents of
        /// the operation being deleted. Proxy operations handle their own list and recalculation.
        /// The gear types add their referenced fragments or operations directly.
        /// </summary>
        protected override void DeletingObjectParentsEventHandler(DeletingObjectParentsEventArgs args)
        {
            base.DeletingObjectParentsEventHandler(args);
            var document = args.Document;
            if (!(args.Object is TFlex.Model.Model3D.ExternalOperation op) || op.PluginGuid != ID)
            {
                return;
            }
            // The pattern match above already guarantees op is not null here.
            var proxyOperation = op?.ConstObject as BaseProxyOperation;
            if (proxyOperation != null)
            {
                // The objects returned by GetObjectsToDelete are reported before
                // OnDeleteRecalculation runs, so they are added while the operation is still
                // intact.
                foreach (var obj in proxyOperation?.GetObjectsToDelete())
                {
                    args.AddParent(obj);
                }
                proxyOperation.OnDeleteRecalculation(document, op);
                return;
            }

            // Created for every remaining case, but only the gear pair and bevel pair branches
            // wrap their work in BeginChanges/EndChanges with it.
            var changesHandler = new DocumentChangesHandler(document, DocumentChangesHandler.Options.BackByRemoval);
            switch (op.ConstObject)
            {
                case GearPair gearing:
                    changesHandler.BeginChanges();
                    GearingAndJointHelper.RemoveJointProxyObject(op, document, changesHandler);
                    // Null checks are needed because either gear fragment reference may be empty.
                    TFlex.Model.Model3D.Fragment3D gear = gearing.Gear.Value;
                    if (gear != null) 
                    {
                        args.AddParent(gear);
                    }
                    TFlex.Model.Model3D.Fragment3D pinion = gearing.Pinion.Value;
                    if (pinion != null)
                    {
                        args.AddParent(pinion);
                    }
                    changesHandler.EndChanges(op);
                    return;
                case BevelGearPair bevelGearing:
                    changesHandler.BeginChanges();
                    GearingAndJointHelper.RemoveJointProxyObject(op, document, changesHandler);
                    TFlex.Model.Model3D.Fragment3D pinionFragment = bevelGearing.PinionFragment.Value;
                    if (pinionFragment != null)
                    {
                        args.AddParent(pinionFragment);
                    }
                    TFlex.Model.Model3D.Fragment3D wheelFragment = bevelGearing.WheelFragment.Value;
                    if (wheelFragment != null)
                    {
                        args.AddParent(wheelFragment);
                    }
                    // Both fragment references are released after they are added as parents,
                    // before the change batch closes.
                    bevelGearing.PinionFragment.ReleaseReference();
                    bevelGearing.WheelFragment.ReleaseReference();
                    changesHandler.EndChanges(op);
                    return;
                case SingleRowPlanetaryGear singleRowPlanetaryGear:
                    TFlex.Model.Model3D.ExternalOperation sun = singleRowPlanetaryGear.SunGear.Value;
                    if (sun != null)
                    {
                        args.AddParent(sun);
                    }

                    TFlex.Model.Model3D.ExternalOperation crown = singleRowPlanetaryGear.CrownGear.Value;
                    if (crown != null)
                    {
                        args.AddParent(crown);
                    }
                    // Satellites are added as they stand, without the null checks used for the sun
                    // and crown gears.
                    foreach (var sat in singleRowPlanetaryGear.Satellites)
                    {
                        args.AddParent(sat);
                    }
                    return;
                case ThreePinionChain threePinionChain:
                    TFlex.Model.Model3D.ExternalOperation one = threePinionChain.FirstPair.Value;
                    if (one != null)
                    {
                        args.AddParent(one);
                    }
                    TFlex.Model.Model3D.ExternalOperation two = threePinionChain.SecondPair.Value;
                    if (two != null)
                    {
                        args.AddParent(two);
                    }
                    return;
            }
        }

        protected override void ProductStructureUpdatingEventHandler(ProductStructureUpdatingEventArgs args)
        {
            var document = args.Document;
            // A fresh generator is built per event, so no product-structure state is kept between
            // updates.
            var generator = new ProductStructureGenerator(this, document);
            generator.UpdateStructure(args);
        }

        protected override void HelpWindowOpeningEventHandler(HelpWindowOpeningEventArgs args)
        {
            HelpManager.Instance.OpenHelp(this, args);
        }

        protected override void AfterUndoActionEventHandler(DocumentEventArgs args)
        {
            base.AfterUndoActionEventHandler(args);
            // Fragments are rebuilt after each undo so that gear geometry follows the restored
            // document.
            FragmentBuildManager.Instance.RebuildFragments(this, args.Document);
        }

        protected override void ObjectDeletedEventHandler(ObjectEventArgs args)
        {
            Document document = args.Document;
            if (document == null)
            {
                return;
            }
            // Only mate deletions during an ongoing document change are handled. Every gear pair
            // whose JointUid equals the deleted mate's id gets its joint link cleared.
            if (document.IsChanging() && args.Object is TFlex.Model.Model3D.Mate)
            {
                var mateObjectId = args.Object.ObjectId;
                GearOperations operations = new GearOperations(this, document);
                // Pairs are selected through ConstObject, while the reset below is written through
                // VolatileObject.
                foreach (TFlex.Model.Model3D.ExternalOperation proxyOperation in operations.GetGearings().Where(op => op.ConstObject is GearPair pair && pair.Parameters.JointUid == mateObjectId))
                {
                    GearPair gearPair = proxyOperation.VolatileObject as GearPair;
                    gearPair.Parameters.JointUid = 0;
                    gearPair.Parameters.GearJointMode = GearJointMode.None;
                }
            }
        }

        /// <summary>
        /// The regeneration item with id 0 is offered only when the document contains at least one
        /// gear operation. OnFullRegenerationEventHandler tests for the same id 0.
        /// </summary>
        protected override void ShowingFullRegenerationWindowEventHandler(ShowingFullRegenerationDialogEventArgs args)
        {
            args.GroupName = Properties.Resources.IDS_Gears;
            GearOperations operations = new GearOperations(this, args.Document);
            if (operations.GetAll().Any()) 
            {
                args.AddItem(new FullRegenerationWindowItem(0, Properties.Resources.IDS_RefreshGearPairs));
            }
        }

        protected override void OnFullRegenerationEventHandler(FullRegenerationEventArgs args)
        {
            base.OnFullRegenerationEventHandler(args);
            // All gearings are refreshed only when the user ticked item 0 in the dialog.
            if (args.SelectedItemIds.Contains(0)) 
            {
                Document document = args.Document;
                GearingsRefresher gearingsRefresher = new GearingsRefresher(this, document);
                gearingsRefresher.RefreshAll();
            }
        }

        protected override void OnExited()
        {
            base.OnExited();
            // Settings are persisted once, when the plugin exits.
            Settings.Instance.Write();
        }

        protected override IEnumerable<ProxyDescriptorEnumerator> GetPropertyDescriptorEnumerators()
        {
            return DefaultParameterEnumerators.Create();
        }

        /// <summary>
        /// Appends refresh (181), a checkable freeze item (183) whose state comes from isFrozen,
        /// and a checkable body-mode item (184) whose state comes from isOnlyBody. It then removes
        /// six host menu entries by command id. The leading "&amp;" marks the mnemonic character in
        /// each caption.
        /// </summary>
        internal void SetupObjectContextMenu(Menu menu, bool isFrozen, bool isOnlyBody)
        {
            menu.Append(181, "&" + Properties.Resources.IDS_RefreshGearingAction, this);
            menu.Append(183, "&" + Properties.Resources.IDS_ContextMenu_FreezeGearing, true, isFrozen, this);
            menu.Append(184, "&" + Properties.Resources.IDS_ContextMenu_ChangePrototypeMode_Body, true, isOnlyBody, this);
            menu.DeleteByCommand(8051);
            menu.DeleteByCommand(1992);
            menu.DeleteByCommand(8190);
            menu.DeleteByCommand(8191);
            menu.DeleteByCommand(8085);
            menu.DeleteByCommand(8102);
        }

        /// <summary>
        /// The first registration wins: a later call with the same id or the same enum name is
        /// ignored. The button text falls back from "IDS_Commands_&lt;name&gt;_Button" to
        /// "IDS_Commands_&lt;name&gt;" to the bare name. For Commands.Shaft, with neither resource
        /// present, the prompt becomes "Shaft".
        /// </summary>
        private void RegisterCommand(Commands id,
            RunCommand command,
            CanRunCommand canRunCommand = null)
        {
            var cmdName = id.ToString();
            if (_commandInfos.ContainsKey(id) ||
                _commandInfos.Any(it => it.Value.Name == cmdName))
            {
                return;
            }
            // The entry is stored before the host registration, so a lookup succeeds even when
            // prompt or icon resources are missing.
            _commandInfos[id] = new CommandInfo
            {
                Name = cmdName,
                Command = command,
                CanRunCommand = canRunCommand,
            };

            var prompt = Properties.Resources.ResourceManager.GetString("IDS_Commands_" + cmdName + "_Button");
            if (string.IsNullOrEmpty(prompt)) prompt = GetCommandPromptByName(cmdName);
            if (string.IsNullOrEmpty(prompt)) prompt = cmdName;

            var commandParameters = new CommandParameters()
            {
                Prompt = prompt,
                IconStream = Properties.Resources.ResourceManager.GetStream("IDI_Ribbon" + cmdName),
                Description = Properties.Resources.ResourceManager.GetString("IDS_Commands_" + cmdName + "_Tooltip")
            };
            RegisterCommand((int)id, commandParameters);
        }

        /// <summary>
        /// Returns "" for an unregistered id. For a registered id it may return null, because
        /// ResourceManager.GetString yields null for a missing "IDS_Commands_&lt;name&gt;" key.
        /// </summary>
        internal string GetCommandPrompt(Commands id)
        {
            if (_commandInfos.TryGetValue(id, out var CommandInfo))
            {
                return GetCommandPromptByName(CommandInfo.Name);
            }
            return "";
        }

        /// <summary>
        /// Runs a registered command in edit mode. EditObject is set only for the duration of the
        /// call and reset afterwards, so the next normal run of the same command creates a new
        /// object. Operations without a document are ignored.
        /// </summary>
        internal void RunEditCommand(Commands commandId, TFlex.Model.Model3D.ExternalOperation operation)
        {
            var doc = operation?.Document;
            if (doc == null)
            {
                return;
            }
            if (_commandInfos.TryGetValue(commandId, out var commandInfo))
            {
                if (commandInfo.CanRunCommand?.Invoke(doc, commandInfo) != false)
                {
                    commandInfo.EditObject = operation;
                    commandInfo.Command(doc, commandInfo);
                    commandInfo.EditObject = null;
                }
            }
        }

        private string GetCommandPromptByName(string name)
        {
            return Properties.Resources.ResourceManager.GetString("IDS_Commands_" + name);
        }

        private void AddMenuCommand(Menu menu, Commands id)
        {
            menu.Append((int)id, GetCommandPrompt(id), this);
        }

        /// <summary>
        /// Same test as CheckLicense, but a refusal also shows the no-license message to the user.
        /// </summary>
        public static bool CheckLicenseByRun(int commandsId)
        {
            var valid = LorroRex.CheckLicense(commandsId);
            if (!valid) AlertUtils.ShowInfo(Properties.Resources.IDS_NoLicenseInfo);
            return valid;
        }

        /// <summary>
        /// Adapts CanShowCommand to the CanRunCommand delegate shape, so these commands require a
        /// saved file.
        /// </summary>
        private static bool CanRunDocumentCommand(Document document, CommandInfo info)
        {
            return CanShowCommand(document);
        }

        /// <summary>
        /// Every creation handler follows the same pattern: recheck the license with a message,
        /// build the command with CurrentInstance and the document, and run it in the active view.
        /// </summary>
        private static void RunGearing(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.Gearing)) return;
            var command = new CreateGearCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
        }

        /// <summary>
        /// Refuses with an error message when the default settings file does not exist on disk.
        /// </summary>
        private static bool CanShowSettings(Document document, CommandInfo info)
        {
            if (!File.Exists(Settings.GetDefaultSettingsPath()))
            {
                AlertUtils.ShowError(Properties.Resources.IDS_SettingsNotFound);
                return false;
            }

            return true;
        }

        private static void RunSettings(Document document, CommandInfo info)
        {
            // Active commands are terminated first. The help-chapter scope created by the using
            // declaration below is disposed when the method returns, so help maps to Settings only
            // while the dialog is shown.
            Application.TerminateAllCommands();
            using var inHelpChapter = new InHelpChapterDisposable(CurrentInstance, Commands.Settings);

            SettingsHandler.ShowSettings();
        }

        private static void RunSingleRowPlanetary(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.SingleRowPlanetary)) return;
            var command = new CreateSingleRowMechanismCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
        }

        private static void RunThreePinionChain(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.ThreePinionChain)) return;
            var command = new CreateThreePinionChainCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
        }

        private static  void RunPinionExternal(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.PinionExternal))
                return;
            var command = new CreateExternalPinionCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
            // FirstUpdate is called only after Run has returned. The internal pinion handler below
            // uses the same order.
            command.FirstUpdate();
        }

        private static void RunPinionInternal(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.PinionInternal)) return;
            var command = new CreateInternalPinionCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
            command.FirstUpdate();
        }

        private static void RunProductStructure(Document document, CommandInfo info)
        {
            Application.TerminateAllCommands();
            using var inHelpChapter = new InHelpChapterDisposable(CurrentInstance, Commands.ProductStructure);

            var generator = new ProductStructureGenerator(CurrentInstance, document);
            // Product structure runs no license check here. It is gated only by CheckLicense in
            // OnCommand, where it needs BaseMachinery.
            generator.Generate();
        }

        private static void RunTable(Document document, CommandInfo info)
        {
            Application.TerminateAllCommands();
            using var inHelpChapter = new InHelpChapterDisposable(CurrentInstance, Commands.Table);

            var gearGenerator = new PsReportGenerator(CurrentInstance, document);
            gearGenerator.GenerateReport();
        }

        private static void RunReport(Document document, CommandInfo info)
        {
            Application.TerminateAllCommands();
            using var inHelpChapter = new InHelpChapterDisposable(CurrentInstance, Commands.Report);

            var reportGenerator = new ReportFileGenerator(document);
            reportGenerator.Run(CurrentInstance);
        }

        private static void RunShowHelp(Document document, CommandInfo info)
        {
            Application.TerminateAllCommands();
            using var inHelpChapter = new InHelpChapterDisposable(CurrentInstance, Commands.ShowHelp);

            HelpManager.Instance.ShowHelp();
        }

        private static void RunSymbolDrawing(Document document, CommandInfo info)
        {
            Application.TerminateAllCommands();
            var command = new SymbolDrawingCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
        }

        private static void RunInnerGearing(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.InnerGearing)) return;
            var command = new CreateInnerGearingCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
        }

        private static void RunRackGearing(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.RackGearing)) return;
            var command = new CreateRackGearingCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
        }

        private static void RunBevelGearing(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.BevelGearing)) return;
            var command = new CreateBevelGearingCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
        }

        private static void RunWormGearing(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.WormGearing)) return;
            // A non-null EditObject, set only by RunEditCommand, selects the edit command.
            // Otherwise a new worm gearing is created.
            if (info.EditObject != null)
            {
                var command = new EditWormGearingCommand(CurrentInstance, info.EditObject, document);
                command.Run(document.ActiveView);
            }
            else
            {
                var command = new CreateWormGearingCommand(CurrentInstance, document);
                command.Run(document.ActiveView);
            }
        }

        private static void RunGloboidWormGearing(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.GloboidWormGearing)) return;
            var command = new CreateGloboidWormGearingCommand(CurrentInstance, document);
            command.Run(document.ActiveView);
        }

        private static void RunSplineJoint(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.SplineJoint))
                return;
            // Spline and key joints choose between separate edit and create command classes,
            // unlike the part commands below.
            if (info.EditObject != null)
            {
                var command = new EditSplineJointCommand(info.EditObject, document);
                command.Run(document.ActiveView);
            }
            else
            {
                var command = new CreateSplineJointCommand(document);
                command.Run(document.ActiveView);
            }
        }

        private static void RunKeyJoint(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.KeyJoint)) return;
            if (info.EditObject != null)
            {
                var command = new EditKeyJointCommand(info.EditObject);
                command.Run(document.ActiveView);
            }
            else
            {
                var command = new CreateKeyJointCommand(document);
                command.Run(document.ActiveView);
            }
        }

        private static void RunWheel(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.Wheel)) return;
            // Wheel, shaft, bearing, spring, diagram and fit handlers pass EditObject, which may
            // be null, to a single command class that covers both creation and editing.
            var command = new WheelCommand(document, info.EditObject);
            command.Run(document.ActiveView);
        }

        private static void RunShaft(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.Shaft)) return;
            var command = new ShaftCommand(document, info.EditObject);
            command.Run(document.ActiveView);
        }

        private static void RunRollingBearing(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.RollingBearing)) return;
            var command = new RollingBearingCommand(document, info.EditObject);
            command.Run(document.ActiveView);
        }

        private static void RunMachinerySpring(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.MachinerySpring)) return;
            var command = new MachinerySpringCommand(document, info.EditObject);
            command.Run(document.ActiveView);
        }

        private static void RunLoadsDiagram(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.LoadsDiagram)) return;
            var command = new LoadsDiagramCommand(document, info.EditObject);
            command.Run(document.ActiveView);
        }

        private static void RunFitJoint(Document document, CommandInfo info)
        {
            if (!CheckLicenseByRun((int)Commands.FitJoint)) return;
            var command = new FitJointsCommand(document, info.EditObject);
            command.Run(document.ActiveView);
        }


        
        /// <summary>
        /// A command is allowed when any granted license flag lists it, and the results are OR-ed.
        /// With no license at all the answer is false. Example: BaseMachinery | Gearing allows
        /// Report and BevelGearing but not Shaft. ShowHelp appears in no list and returns false,
        /// which is why OnCommand bypasses this check for help.
        /// </summary>
        public static bool CheckLicense(int cmnds)
        {
            bool result = false;
            if (LicenseValid == MachineryLicenseType.None)
                return result;
            // Report-style commands and Settings need only the base flag, which SetLicense sets
            // whenever any license is granted.
            if (LicenseValid.HasFlag(MachineryLicenseType.BaseMachinery))
            {
                switch (cmnds)
                {
                    case (int)Commands.ProductStructure:
                    case (int)Commands.Symbol:
                    case (int)Commands.Table:
                    case (int)Commands.Report:
                    case (int)Commands.Settings:
                        result = true;
                        break;
                    default:
                        break;
                }
            }
            // Gear commands and SymbolDrawing require the gearing license.
            if (LicenseValid.HasFlag(MachineryLicenseType.Gearing))
            {
                if (
                    cmnds == (int)Commands.Gearing ||
                    cmnds == (int)Commands.BevelGearing ||
                    cmnds == (int)Commands.SingleRowPlanetary ||
                    cmnds == (int)Commands.ThreePinionChain ||
                    cmnds == (int)Commands.PinionInternal ||
                    cmnds == (int)Commands.PinionExternal ||
                    cmnds == (int)Commands.InnerGearing ||
                    cmnds == (int)Commands.WormGearing ||
                    cmnds == (int)Commands.GloboidWormGearing||
                    cmnds == (int)Commands.SymbolDrawing ||
                    cmnds == (int)Commands.RackGearing
                    )
                {
                    result = true;
                }
            }
            if (LicenseValid.HasFlag(MachineryLicenseType.Shafts))
            {
                if (
                    (cmnds == (int)Commands.Wheel) ||
                    (cmnds == (int)Commands.Shaft))
                {
                    result = true;
                }
            }
            // Shaft-hub connections cover spline, key and fit joints.
            if (LicenseValid.HasFlag(MachineryLicenseType.ShaftHubConnections))
            {
                if (
                    cmnds == (int)Commands.SplineJoint ||
                    cmnds == (int)Commands.KeyJoint ||
                    cmnds == (int)Commands.FitJoint)
                {
                    result = true;
                }
            }
            if (LicenseValid.HasFlag(MachineryLicenseType.Bearings))
            {
                if (cmnds == (int)Commands.RollingBearing)
                {
                    result = true;
                }
            }
            if (LicenseValid.HasFlag(MachineryLicenseType.Springs))
            {
                if (cmnds == (int)Commands.MachinerySpring)
                {
                    result = true;
                }
            }
            // BeltAndChainDrives and Connections are granted as flags but unlock none of the
            // commands checked here.
            if (LicenseValid.HasFlag(MachineryLicenseType.MechanismAnalysis))
            {
                if (cmnds == (int)Commands.LoadsDiagram)
                {
                    result = true;
                }
            }
            return result;
        }
    }
}
