/*
 * Base command that collects a mechanism's input of type TInput through a properties window and
 * builds it. Initialization creates default input and controls, loads the input into them and
 * hooks the object and LCS select controls. Their updates move State between Default,
 * ObjectSelection and LcsSelection, and every State assignment clears document selection and
 * resets selection filters. Enter binds the picked object or LCS by saving from controls, updating
 * the input and reloading the controls. OK, from the key or the header, builds the mechanism
 * between BeginChanges and EndChanges and terminates unless in mechanism edit mode; Settings edits
 * a copy of the input in a modal dialog.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal abstract class CreateMechanismCommand<TInput> : BaseMachineryCommand
    {
        internal enum InputState
        {
            Default,
            ObjectSelection,
            LcsSelection
        }

        /// <summary>
        /// Backing field; set it through State so selection and filters are refreshed.
        /// </summary>
        private InputState state;

        protected readonly LorroRex _owner;
        protected readonly Document _document;
        protected readonly MaterialLoader _materialLoader;
        protected readonly StandardValuesLoader _standardValuesLoader;
        protected readonly BackgroundOperationHandler _backgroundOperationHandler;
        protected readonly GearPairDocumentDefault _gearPairDocumentDefault;

        /// <summary>
        /// Live input shared with the properties window controls; the controls read from it with
        /// LoadData and write into it with SaveFromControls.
        /// </summary>
        protected TInput _input;
        protected IPropertiesData<TInput> _controls;
        private PropertiesWindow propertiesWindow;

        /// <summary>
        /// Returned by SetupHandler during initialization; supplies the document changes handler
        /// and the OK check.
        /// </summary>
        private IMechanismControlsHandler _propWindowHandler;

        /// <summary>
        /// When true, OK builds without terminating, so the command stays open after building.
        /// </summary>
        protected bool _isMechanismEditMode;

        public InputState State
        {
            get => state;
            set
            {
                state = value;
                UpdateSelection();
                UpdateFilter();
            }
        }

        protected abstract TInput GetDefaultInput();

        public abstract IPropertiesData<TInput> NewControls();

        public ExternalOperation ExternalOperation { get; protected set; }

        public CreateMechanismCommand(LorroRex ownerPlugin, Document document) : base(ownerPlugin)
        {
            _owner = ownerPlugin;
            _document = document;
            _materialLoader = new MaterialLoader(document);
            _standardValuesLoader = StandardValuesLoader.Instance;
            _backgroundOperationHandler = new BackgroundOperationHandler();
            _gearPairDocumentDefault = new GearPairDocumentDefault(document);

            Initialize += OnCommandInitialize;
            Exit += OnCommandExit;
            KeyPressed += OnCommandKeyPressed;
            Select += OnSelect;

            // Paired with the owner's OnCommandExit call when the command exits.
            _owner.OnCommandEnter((Commands)ID);
        }

        private void OnCommandExit(object sender, ExitEventArgs e)
        {
            _propWindowHandler?.Cleanup();
            // The selection filter state is saved on exit.
            _selectionFilterState.SaveState(this);
            _owner.OnCommandExit();
        }

        protected void OnLcsSelectionUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            UpdateState(e, InputState.LcsSelection);
        }

        protected void OnObjectSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            UpdateState(e, InputState.ObjectSelection);
        }

        private void UpdateState(ObjectSelectControlStateUpdateEventArgs e, InputState newState)
        {
            // A new edit switches into the matching selection mode. Otherwise, removed objects
            // clear the select control, and the input is round-tripped through the controls so
            // they show the saved values.
            if (e.HasNewEditBegun)
            {
                State = newState;
            }
            else
            {
                if (e.HasRemovedObjects)
                {
                    _controls.GetSelectControl().ClearEnable();
                }

                _controls.SaveFromControls(_input);
                _controls.LoadData(_input);
                UpdateSelection();
            }
        }
        private void OnSelect(object sender, SelectEventArgs e)
        {
            bool selectingObjects = State == InputState.ObjectSelection;
            var selector = new Selector(_selectionFilterState, this, selectingObjects, Type.External);
            selector.Select(e);
        }

        protected virtual void OnCommandKeyPressed(object sender, KeyEventArgs e)
        {
            DocumentChangesHandler changesHandler = _propWindowHandler.GetDocumentHandler();
            switch (e.Code)
            {
                case KeyCode.ENTER:
                case KeyCode.DEFAULT_ENTER:
                {
                    // A topology reference is replaced by a fresh reference from its topology when
                    // one can be made; otherwise the picked object is kept.
                    ModelObject obj = ((CursorEventArgs)e).SelectedObject;
                    if (obj is TopolReference topolRef)
                    {
                        obj = topolRef.Topol?.CreateReference() ?? obj;
                    }

                    switch (State)
                    {
                        // The picked object is cast to the type the current mode expects, so a
                        // mismatched type reaches the binding method as null.
                        case InputState.ObjectSelection:
                            _controls.SaveFromControls(_input);
                            UpdateInputBindingObject(obj as Object3D);
                            _controls.LoadData(_input);
                            break;

                        case InputState.LcsSelection:
                            _controls.SaveFromControls(_input);
                            UpdateInputBindingLcs(obj as LCS);
                            _controls.LoadData(_input);
                            break;

                        default:
                            break;
                    }

                    // Enter returns to Default in every state, including when no selection mode
                    // was active.
                    State = InputState.Default;
                    ReinitAutomenuAndButtons();
                    UpdateSelection();
                    e.Handled = true;
                    break;
                }

                case KeyCode.DEL:
                case KeyCode.DEFAULT_DEL:
                    switch (State)
                    {
                        // In Default, Delete ends the command; in a selection mode it only leaves
                        // that mode.
                        case InputState.Default:
                            Terminate();
                            changesHandler?.EndChanges(ExternalOperation);
                            break;
                        case InputState.ObjectSelection:
                        case InputState.LcsSelection:
                            State = InputState.Default;
                            break;
                    }

                    ReinitAutomenuAndButtons();
                    e.Handled = true;
                    break;
                case KeyCode.OK:
                    // The build runs between the handler's BeginChanges and EndChanges. EndChanges
                    // receives ExternalOperation as it stands after the build.
                    changesHandler?.BeginChanges();
                    BuildMechanism();
                    if (!_isMechanismEditMode)
                    {
                        Terminate();
                    }

                    ReinitAutomenuAndButtons();
                    changesHandler?.EndChanges(ExternalOperation);
                    e.Handled = true;
                    break;
                case KeyCode.SETTINGS:
                    ShowParametersDialog();
                    ReinitAutomenuAndButtons();
                    e.Handled = true;
                    break;
            }
        }

        protected void ReinitAutomenuAndButtons()
        {
            UpdateHeaderButtons();
            UpdateAutomenu();
        }

        protected virtual void UpdateAutomenu()
        {
            // OK is enabled according to CanExecuteOk. The menu is rebuilt on each
            // ReinitAutomenuAndButtons call.
            var buttons = new List<Button>
            {
                new DefaultButton(DefaultButton.Kind.OK, KeyCode.OK,
                    CanExecuteOk() ? Button.Style.Default : Button.Style.Disabled),
                new DefaultButton(DefaultButton.Kind.Settings),
                new SeparatorButton(),
                new DefaultButton(DefaultButton.Kind.Cancel),
            };

            Automenu = new Automenu(buttons.ToArray());
        }

        private void UpdateHeaderButtons()
        {
            PropertiesWindow?.EnableHeaderButton(
                PropertiesWindowHeaderButton.CreateMechanism_Ok, CanExecuteOk());
        }

        private void OnCommandInitialize(object sender, InitializeEventArgs e)
        {
            // Input and controls must exist before the select controls are hooked and SetupHandler
            // receives them. The window is attached last, and the data is loaded once more after
            // that.
            _input = GetDefaultInput();
            _controls = NewControls();

            propertiesWindow = _controls.SetupPropertiesWindow();
            propertiesWindow.Caption = _owner.GetCommandPrompt((Commands)ID);

            _controls.LoadData(_input);
            _controls.UpdateAvailability();
            
            _controls.GetSelectControl().ObjectSelectControl.StateUpdated += OnObjectSelectionStateUpdated;
            _controls.GetSelectControl().LcsSelectControl.StateUpdated += OnLcsSelectionUpdated;
            _propWindowHandler = SetupHandler(_controls, _input);

            UpdateSelection();
            ReinitAutomenuAndButtons();

            CreatePropertiesWindow();

            _controls.LoadData(_input);
        }

        protected void SelectObject(ModelObject obj)
        {
            if (obj != null)
            {
                _document.Selection.Select(obj);
            }
        }

        private void CreatePropertiesWindow()
        {
            // Preview and Delete start disabled; OK and Cancel start enabled.
            propertiesWindow.PropertiesHeaderType =
                PropertiesWindow.HeaderType.CreateMechanism_OK_Preview_Cancel;
            propertiesWindow.EnableHeaderButton(
                PropertiesWindowHeaderButton.CreateMechanism_Ok, true);
            propertiesWindow.EnableHeaderButton(
                PropertiesWindowHeaderButton.CreateMechanism_Preview, false);
            propertiesWindow.EnableHeaderButton(
                PropertiesWindowHeaderButton.CreateMechanism_Delete, false);
            propertiesWindow.EnableHeaderButton(
                PropertiesWindowHeaderButton.CreateMechanism_Cancel, true);
            propertiesWindow.HeaderButtonPressed += OnHeaderButtonPressed;
            PropertiesWindow = propertiesWindow;
        }

        protected virtual void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            DocumentChangesHandler changeHandler = _propWindowHandler.GetDocumentHandler();
            // Changes are begun for any header button press. OK ends them with the built
            // operation; Cancel cancels them before terminating.
            changeHandler?.BeginChanges();
            switch (e.Button)
            {
                case PropertiesWindowHeaderButton.CreateMechanism_Ok:
                    BuildMechanism();
                    if (!_isMechanismEditMode)
                    {
                        Terminate();
                    }

                    changeHandler?.EndChanges(ExternalOperation);
                    break;
                case PropertiesWindowHeaderButton.CreateMechanism_Cancel:
                    changeHandler?.CancelChanges();
                    Terminate();
                    break;
            }
        }

        protected void CreateGearPair(GearPair pair)
        {
            // The pair is recalculated with default options, and its intermediate parameters are
            // written back before materials reload and geometry generation.
            CalculatedGearData data = new CalculatedGearData(pair, new MaterialLoader(_document));
            var options = new CalculationOptions();
            data.Recalculate(options);
            GearData gearData = data.GearData;
            pair.Parameters.AssignIntermediateParameters(gearData);

            _materialLoader.ReloadMaterialParameters(pair);

            // A BuildVersion above zero uses the cylindrical generator. Its ExternalOperation is
            // taken even when Run fails after showing the error. Zero or below uses
            // GearingConstruction instead.
            if (pair.Parameters.BuildVersion > 0)
            {
                var generator = new CylindricalGearGenerator(pair, _document, null, false);
                if (!generator.Run(false))
                {
                    AlertUtils.ShowError(Resources.IDS_FragmentEditErrorMessage);
                }

                ExternalOperation = generator.ExternalOperation;
            }
            else
            {
                ExternalOperation = GearingConstruction.CreateNewGearing(_document, pair, this.Owner);
            }
        }

        protected virtual void ShowParametersDialog()
        {
            // The dialog works on a separate input and separate controls, seeded from the current
            // controls, so cancelling leaves _input untouched. On confirm its values are saved
            // into _input and the main controls are reloaded.
            TInput input = GetDefaultInput();
            _controls.SaveFromControls(input);

            IPropertiesData<TInput> controls = NewControls();

            ModalDialog dlg = controls.SetupModalDialog();
            IMechanismControlsHandler propWindowHandler = SetupHandler(controls, input, isModalDialog: true);

            controls.LoadData(input);
            controls.UpdateAvailability();
            if (dlg.ShowDialog())
            {
                controls.SaveFromControls(_input);
                _controls.LoadData(_input);
            }

            // The modal dialog's own handler is cleaned up whether or not it was confirmed.
            propWindowHandler?.Cleanup();
        }

        protected virtual void UpdateSelection()
        {
            _document.Selection.DeselectAll();
        }

        private void UpdateFilter()
        {
            // The external operation selector is unchecked on every state change. Only object
            // selection shows the fragment and file filters; other states show none.
            _selectionFilterState.ExternalOperationSelectorButton.Checked = false;

            if (State == InputState.ObjectSelection)
            {
                SetVisibleFilters(this, new[]
                {
                    ObjectType.AssemblyFragment,
                    ObjectType.File,
                    ObjectType.PartFragment
                });
            }
            else
            {
                SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
            }
        }

        protected void SelectFragments3D(GearPair pair)
        {
            // Each side is selected only when its build type is 3D.
            if (pair.Parameters.HasPinion3DBuildType())
            {
                SelectObject(pair.Pinion.Value.GetSelectObject());
            }

            if (pair.Parameters.HasGear3DBuildType())
            {
                SelectObject(pair.Gear.Value.GetSelectObject());
            }
        }

        protected virtual void BuildMechanism()
        {
            // The base implementation only cleans up the handler.
            _propWindowHandler?.Cleanup();
        }

        protected virtual void UpdateInputBindingLcs(LCS lcs) { }

        protected virtual void UpdateInputBindingObject(Object3D object3D) { }

        protected virtual IMechanismControlsHandler SetupHandler(IPropertiesData<TInput> controls, TInput input, bool isModalDialog = false)
        {
            return null;
        }

        protected virtual bool CanExecuteOk()
        {
            // With no handler, OK is allowed.
            return _propWindowHandler?.CanExecuteOk() ?? true;
        }
    }
}
