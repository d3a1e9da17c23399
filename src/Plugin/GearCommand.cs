/*
 * Runs an interactive gear-pair editing command. It wires the host's Initialize, Exit, Select and
 * KeyPressed events to a properties window and a ControlsHandler, which binds the GearPair to its
 * controls. The State property records which pinion or gear object or LCS is being picked. Each
 * time State is set, the bound objects are re-highlighted, the visible selection filters are
 * rebuilt and the state code is passed to the label generator. Key presses and header buttons wrap
 * their work in the doc handler's BeginChanges and ApplyChanges, with EndChanges committing and
 * CancelChanges discarding. Preview, finishing and control preparation are empty virtual hooks
 * that derived commands fill in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    internal abstract class GearCommand : BaseMachineryCommand
    {
        /// <summary>
        /// The four selection states are entered from the object-select controls or left by Escape
        /// and Return. GearParentInfo and PinionParentInfo only affect which entity
        /// GearCommand_Select resolves: GearParentInfo maps to Wheel, and PinionParentInfo falls
        /// through to the Pinion default. The integer value is sent to the label generator (Default
        /// is 0, PinionParentInfo is 6), so reordering the members changes the codes it receives.
        /// </summary>
        internal enum InputState
        {
            Default,
            PinionObjectSelection,
            PinionLcsSelection,
            GearObjectSelection,
            GearLcsSelection,
            GearParentInfo,
            PinionParentInfo
        }

        /// <summary>
        /// Written only through the State setter, so every change also refreshes selection, filters
        /// and the label state.
        /// </summary>
        private InputState _state;
        protected GearsPropertiesWindow gearsPropertiesWindow;
        internal readonly LorroRex Plugin;
        protected readonly Document _document;
        protected readonly GearPairDocumentDefault _gearPairDefaults;
        protected readonly MaterialLoader _materialLoader;
        protected readonly StandardValuesLoader _standardValuesLoader;
        /// <summary>
        /// Stays null until CreatePropertiesWindow runs. The key, selection and state handlers
        /// dereference it directly, so they assume the window has been created.
        /// </summary>
        protected ControlsHandler _controlsHandler;
        /// <summary>
        /// Copied from the last ResultMessage in OnRecalculate. While it is true, Ok,
        /// RecalculateGear and Preview are disabled and the automenu buttons are drawn disabled.
        /// </summary>
        private bool _lockCalculation;

        public InputState State
        {
            get { return _state; }
            set
            {
                // The field must be assigned first, because UpdateSelection, UpdateFilter and the
                // label code all read State. Assigning the same value again still redoes all three
                // steps.
                _state = value;
                UpdateSelection();
                UpdateFilter();
                UpdateLabelGeneratorStateCode((int) _state);
            }
        }

        protected string CommandTitle
        {
            // ID is cast to the Commands enum, so the title follows whichever command the plugin
            // registered this instance under.
            get { return Plugin.GetCommandPrompt((Commands) ID); }
        }

        public ExternalOperation ExternalOperation { get; protected set; }
        internal GearPair GearPair { get; set; }

        /// <summary>
        /// Read from the plugin on every access rather than stored per command.
        /// </summary>
        internal bool IsSubcommand
        {
            get { return Plugin.IsSubcommand; }
        }

        /// <summary>
        /// Read by OnCommandExit: if it is still false when the command exits, the document changes
        /// are cancelled. Most keys and header buttons set it to true.
        /// </summary>
        internal bool ClosedUsingHeaderButtons { get; set; }
        /// <summary>
        /// Toggled by the F key and the Preview header button, and checked before each preview
        /// removal or rebuild.
        /// </summary>
        internal bool InPreview { get; set; }

        /// <summary>
        /// Only event subscriptions and loaders are set up here. The properties window and
        /// ControlsHandler are created later, in OnCommandInitialize.
        /// </summary>
        public GearCommand(LorroRex plugin, Document document)
            : base(plugin)
        {
            Plugin = plugin;
            _document = document;

            Select += GearCommand_Select;
            KeyPressed += GearCommand_KeyPressed;

            // Вручную так как свойство переправлено.
            Initialize += OnCommandInitialize;
            Exit += OnCommandExit;

            _gearPairDefaults = new GearPairDocumentDefault(_document);
            // A single shared StandardValuesLoader instance, while MaterialLoader is created per
            // document.
            _standardValuesLoader = StandardValuesLoader.Instance;
            _materialLoader = new MaterialLoader(_document);
        }

        protected void UpdateLabelGeneratorStateCode(int code)
        {
            // Does nothing while the handler or its label generator is missing, as during the
            // first State assignment in OnCommandInitialize.
            var lbl = _controlsHandler?.LabelGenerator;
            if (lbl != null)
            {
                lbl.CommandSelectionStateCode = code;
            }
        }

        private void SelectObject(ModelObject obj)
        {
            // Null references are skipped, so callers can pass unset pinion or gear slots without
            // checking them.
            if (obj != null)
            {
                _document.Selection.Select(obj);
            }
        }

        /// <summary>
        /// подписан на событие: BaseMachineryCommand.Exit += OnCommandExit;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCommandExit(object sender, ExitEventArgs e)
        {
            // The filter state is saved before cleanup on every exit, subcommand or not.
            _selectionFilterState.SaveState(this); // any sub command!
            _controlsHandler?.Cleanup();

            // Because && binds tighter than ||, changes are cancelled when this is not a
            // subcommand and the document is mid-change, or whenever the command was not closed
            // through a key or header button that set ClosedUsingHeaderButtons.
            if (!IsSubcommand && _document.IsChanging() || !ClosedUsingHeaderButtons)
            {
                _document.CancelChanges();
            }

            // The plugin is notified before the label generator is disposed, so the handler's
            // Cleanup has already run by then.
            Plugin.OnCommandExit();
            _controlsHandler?.LabelGenerator?.Dispose();
        }

        /// <summary>
        /// подписан на событие: BaseMachineryCommand.Initialize += OnCommandInitialize;
        /// </summary>
        private void OnCommandInitialize(object sender, InitializeEventArgs e)
        {
            // The plugin learns the active command before any state or window work starts.
            Plugin.OnCommandEnter((Commands) ID);

            // This runs before the window exists. It works because in Default UpdateFilter never
            // touches _controlsHandler, UpdateSelection skips its block when the handler is null,
            // and the label code update is a no-op.
            State = InputState.Default;

            CreatePropertiesWindow();

            // все уже готово поэтому можем обновлять прев. после создания окна свойств.
            gearsPropertiesWindow.RedrawPreview();

            // выбор первоначальных объектов
            UpdateSelection();
            // порядок данных событий критичен
            UpdateFilter();
        }

        /// <summary>
        /// true - все ОК!!! 
        /// false - недопустимая ситуация - не слепить!!!
        /// </summary>
        /// <param name="pinionSelectedObject"></param>
        /// <param name="gearSelectedObject"></param>
        /// <returns></returns>
        private bool OnPreSelectBindingObject(Object3D pinionSelectedObject, Object3D gearSelectedObject)
        {
            // Returns false only when both sides are resolved and their normals differ. Depth
            // parameters are written before that check, so a false result can still leave updated
            // depths behind.
            DialogData parameters = _controlsHandler.GearPair.Parameters;
            // When there is no selector button, the face-depth lookup behaves as if the filter
            // were checked.
            bool filter = true;
            if (_selectionFilterState.ExternalOperationSelectorButton != null)
                filter = _selectionFilterState.ExternalOperationSelectorButton.Checked;

            // Each side uses the object passed in, then the already-bound object, then the bound
            // LCS. For example, passing null for the pinion with an LCS already set measures from
            // that LCS.
            Object3D pinionSelectedObjectCopy = pinionSelectedObject ?? _controlsHandler.GearPair.PinionObject.Value ?? _controlsHandler.GearPair.PinionLCS.Value;
            Unit gearUnit = parameters.GearDepth.Unit ?? StandardUnits.Length.Millimeter;
            // A depth is found only when the object is a topology reference to a face that
            // TryGetCylinderFaceDepth accepts. It is read in the unit of a depth parameter, or
            // millimetres if that parameter has none.
            if (TFlexUtils.TryGetCylinderFaceDepth((pinionSelectedObjectCopy as TopolReference)?.Topol as ModelFace, gearUnit, _document, filter, out var pinionDepth))
            {
                parameters.PinionDepth.Set(pinionDepth, null);
            }

            Object3D gearSelectedObjectCopy = gearSelectedObject ?? _controlsHandler.GearPair.GearObject.Value ?? _controlsHandler.GearPair.GearLCS.Value;
            Unit pinionUnit = parameters.PinionDepth.Unit ?? StandardUnits.Length.Millimeter;
            if (TFlexUtils.TryGetCylinderFaceDepth((gearSelectedObjectCopy as TopolReference)?.Topol as ModelFace, pinionUnit, _document, filter, out var gearDepth))
            {
                parameters.GearDepth.Set(gearDepth, null);
            }

            // The centre distance is recalculated only when both sides are known. A single picked
            // object just updates its depth.
            if (pinionSelectedObjectCopy != null && gearSelectedObjectCopy != null)
            {
                if (!TFlexUtils.CheckNormalsSameDirection(pinionSelectedObjectCopy, gearSelectedObjectCopy))
                {
                    return false;
                }

                Unit unit = parameters.CenterDistance.Unit ?? StandardUnits.Length.Millimeter;

                // The distance is measured between the two objects along parallel Y directions, in
                // the centre distance parameter's unit, and passed to UpdateCenterDistance rather
                // than set directly.
                double centerDistance = TFlexUtils.CalcDistanceByYParallel(pinionSelectedObjectCopy, gearSelectedObjectCopy, unit);

                parameters.UpdateCenterDistance(centerDistance);
            }

            return true;
        }

        /// <summary>
        /// подписан на событие: GearCommand.KeyPressed  += GearCommand_KeyPressed;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GearCommand_KeyPressed(object sender, KeyEventArgs e)
        {
            // The doc handler may be null, so every change call on it is null-conditional.
            // _controlsHandler itself is assumed to exist.
            var handler = _controlsHandler.DocHandler;
            var selectedObject = e.SelectedObject;
            handler?.BeginChanges();

            if (selectedObject != null)
            {
                // A topology reference is replaced by a fresh reference created from its Topol. If
                // that yields null, the original object is kept.
                if (selectedObject is TopolReference topolRef)
                {
                    selectedObject = topolRef.Topol?.CreateReference() ?? selectedObject;
                }
            }

            switch (e.Code)
            {
                case KeyCode.Return:
                case KeyCode.R2_Return:
                    ClosedUsingHeaderButtons = true;
                    // Return only applies a pick while a selection state is active. In Default it
                    // just marks the command as closed through a key.
                    if (State != InputState.Default)
                    {
                        // Control values are pulled into the GearPair first, so the selection
                        // logic below sees the current parameters.
                        _controlsHandler.UpdateGearPairFromControls();
                        if (selectedObject != null)
                        {
                            if (selectedObject is Object3D selected3D)
                            {
                                bool canInheritFromMatesShaftOrWheel = State == InputState.PinionObjectSelection || State == InputState.GearObjectSelection;
                                // The type defaults to External when there is no controls handler.
                                // Only Rack changes behaviour here, by blocking inheritance on the
                                // gear side.
                                Type type = Type.External;
                                if (_controlsHandler != null)
                                {
                                    type = _controlsHandler.GearPair.Parameters.Type;
                                }

                                switch (State)
                                {
                                    case InputState.PinionObjectSelection:
                                        if (canInheritFromMatesShaftOrWheel && State == InputState.PinionObjectSelection && selectedObject != null) //ctrl + left mouse selection
                                        {
                                            // A picked ExternalOperation is bound directly,
                                            // ignoring the selector button. Any other object is
                                            // traced to its parent operation for the Pinion
                                            // entity.
                                            if (selectedObject is ExternalOperation externalOperation)
                                            {
                                                SetPinionPluginBinding(externalOperation, true);
                                            }
                                            else
                                            {
                                                ExternalOperation extOper = GearingAndJointHelper.FindParentExternalOperation(selectedObject, _document, (int)CylindricalGearEntity.Pinion); // все-таки для шестерни по id слепка не шестерни не находит
                                                // Binding only happens when the selector button is
                                                // checked; without that button the filter counts as on.
                                                SetPinionPluginBinding(extOper, _selectionFilterState.ExternalOperationSelectorButton?.Checked ?? true);
                                            }
                                        }
                                        // This runs after any binding attempt, so a dependent
                                        // parent set just above can stop the object reference from
                                        // being stored.
                                        PreselectBindingObjectPinion(selected3D);
                                        break;
                                    case InputState.PinionLcsSelection:
                                        // The LCS is stored, and the state returns to Default,
                                        // only when the normals check passes. Otherwise the
                                        // command stays in LCS selection.
                                        if (OnPreSelectBindingObject(selected3D, null))
                                        {
                                            _controlsHandler.GearPair.PinionLCS.SetReference(selected3D as LCS);
                                            State = InputState.Default;
                                        }
                                        break;
                                    case InputState.GearObjectSelection:
                                        // A rack gear never inherits from a picked shaft or wheel.
                                        // It is only preselected as an object.
                                        if (canInheritFromMatesShaftOrWheel && State == InputState.GearObjectSelection && type != Type.Rack && selectedObject != null) //ctrl + left mouse selection
                                        {
                                            if (selectedObject is ExternalOperation externalOperation)
                                            {
                                                SetGearPluginBinding(externalOperation, true);
                                            }
                                            else
                                            {
                                                ExternalOperation extOper = GearingAndJointHelper.FindParentExternalOperation(selectedObject, _document, (int)CylindricalGearEntity.Wheel); // все-таки для шестерни по id слепка не шестерни не находит
                                                SetGearPluginBinding(extOper, _selectionFilterState.ExternalOperationSelectorButton?.Checked ?? true);
                                            }
                                        }
                                        PreselectBindingObjectGear(selected3D);
                                        break;
                                    case InputState.GearLcsSelection:
                                        if (OnPreSelectBindingObject(null, selected3D))
                                        {
                                            _controlsHandler.GearPair.GearLCS.SetReference(selected3D as LCS);
                                            State = InputState.Default;
                                        }
                                        break;
                                }
                            }
                        }

                        // Runs for every Return outside Default, even when nothing was selected,
                        // so binding controls and the automenu are refreshed each time.
                        AfterObjectSelectionCalculation();
                    }
                    break;
                case KeyCode.Escape:
                case KeyCode.R2_Return | KeyCode.Shift:
                    ClosedUsingHeaderButtons = true;
                    // Escape from Default ends the command. The four pick states drop back to
                    // Default, and the two ParentInfo states are left unchanged.
                    switch (State)
                    {
                        case InputState.Default:
                            Terminate();
                            break;
                        case InputState.PinionObjectSelection:
                        case InputState.PinionLcsSelection:
                        case InputState.GearObjectSelection:
                        case InputState.GearLcsSelection:
                            State = InputState.Default;
                            break;
                    }

                    if (InPreview)
                        RemovePreviewGearing();

                    // Pending changes from this key press are discarded before the closing
                    // ApplyChanges.
                    handler?.CancelChanges();

                    // The automenu is rebuilt because the state may have changed, which swaps its
                    // last button between Pallette and Escape.
                    UpdateAutomenu(_controlsHandler.GearPair.Parameters.PrototypeMode.IsConnectWithPlugin);
                    e.Handled = true;
                    break;
                // диалогово вызываем окно параметров и обновляем информацию в основном окне
                case KeyCode.KeyP: 
                    ClosedUsingHeaderButtons = true;
                    // Intermediate parameters are recalculated before the modal dialog is filled,
                    // so it opens with current values.
                    _controlsHandler.RecalculateIntermediateParameters();

                    // A two-step progress is shown while the dialog is built. It is disposed
                    // before the dialog opens.
                    MainProgress progress = new MainProgress(1, 2);
                    progress.Step(Properties.Resources.IDS_OpenModalWindowMessage);
                    GeneralDialog generalDialog = new GeneralDialog(CommandTitle, _document);
                    Controls controls = generalDialog.ModalDialogControls.Controls;

                    PrepareControls(controls);

                    progress.Step(Properties.Resources.IDS_PreviewBuildingMessage);
                    // A second ControlsHandler is bound to the same GearPair but to the modal
                    // dialog's controls. The main handler's controls are updated only after the
                    // dialog is accepted.
                    ControlsHandler handler2 = ControlsHandler.NewInstance(this, this._controlsHandler.GearPair, controls, Owner, _document, _gearPairDefaults);
                    progress.Dispose();
                    generalDialog.ModalDialogControls.SetupHandlers(handler2);
                    if (handler2 != null)
                    {
                        handler2.SetupDefaultParametersControl(generalDialog);
                        if (generalDialog.ShowDialog())
                        {
                            generalDialog.UpdateGearPairFromControls(_controlsHandler.GearPair);
                            _controlsHandler.UpdateControlsFromModel();
                            _controlsHandler.RecalculateIntermediateParameters();
                        }
                        // The temporary handler is cleaned up whether the dialog was accepted or
                        // cancelled.
                        handler2.Cleanup();
                    }

                    UpdateAutomenu(_controlsHandler.GearPair.Parameters.PrototypeMode.IsConnectWithPlugin);
                    break;
                case KeyCode.KeyR:
                    ClosedUsingHeaderButtons = true;
                    if (InPreview)
                    {
                        // R only rebuilds the gearing while a preview is showing.
                        RebuildPreviewGearing();
                    }
                    break;
                // конец
                case KeyCode.Tab | KeyCode.Shift:
                    ClosedUsingHeaderButtons = true;
                    if (State == InputState.Default)
                    {
                        if (InPreview)
                        {
                            RemovePreviewGearing();
                        }
                        GearingFinishedEditing(_document);
                        handler?.EndChanges(ExternalOperation);
                    }
                    break;
                case KeyCode.KeyF:
                    // специальный режим отображения.
                    InPreview = !InPreview;
                    ClosedUsingHeaderButtons = true;
                    if (InPreview)
                    {
                        PreviewGearing(_document);
                    }

                    if (!InPreview)
                    {
                        RemovePreviewGearing();
                    }

                    break;
            }

            // Applied for every key code, including codes no case handles.
            handler?.ApplyChanges();
        }

        internal void PreselectBindingObjectGear(Object3D selected3D)
        {
            // The object reference is stored only if the normals check passes and the wheel parent
            // is not both engaged and dependent. For example, an engaged parent with IsDependent
            // false still allows the pick.
            if (OnPreSelectBindingObject(null, selected3D))
            {
                var parentInformation = _controlsHandler.GearPair.Parameters.OnPluginBindingParam.GetParentInformationByEntityNumber((int)CylindricalGearEntity.Wheel);
                if (!parentInformation.IsEngaged || parentInformation.IsEngaged && !parentInformation.IsDependent)
                {
                    _controlsHandler.GearPair.GearObject.SetReference(selected3D);
                    State = InputState.Default;
                }
            }
        }

        internal void PreselectBindingObjectPinion(Object3D selected3D)
        {
            // Same rule as the gear variant, checked against the pinion parent.
            if (OnPreSelectBindingObject(selected3D, null))
            {
                var parentInformation = _controlsHandler.GearPair.Parameters.OnPluginBindingParam.GetParentInformationByEntityNumber((int)CylindricalGearEntity.Pinion);
                if (!parentInformation.IsEngaged || parentInformation.IsEngaged && !parentInformation.IsDependent)
                {
                    _controlsHandler.GearPair.PinionObject.SetReference(selected3D);
                    State = InputState.Default;
                }
            }
        }

        internal void AfterObjectSelectionCalculation()
        {
            // A side counts as dependent only when its ParentProxyId is nonzero and IsDependent is
            // set. A dependent flag with proxy id 0 is ignored.
            bool isPinionDependent = _controlsHandler.GearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0 && _controlsHandler.GearPair.Parameters.OnPluginBindingParam.PinionParent.IsDependent;
            bool isGearDependent = _controlsHandler.GearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0 && _controlsHandler.GearPair.Parameters.OnPluginBindingParam.GearParent.IsDependent;

            if (isPinionDependent || isGearDependent)
            {
                // With a dependent side and both objects bound, depths and centre distance are
                // recalculated from the two objects. The boolean result is not used here.
                if (_controlsHandler.GearPair.PinionObject.Value != null && _controlsHandler.GearPair.GearObject.Value != null)
                {
                    OnPreSelectBindingObject(_controlsHandler.GearPair.PinionObject.Value, _controlsHandler.GearPair.GearObject.Value);
                }
            }

            // Binding controls and the automenu are refreshed whether or not any side is
            // dependent.
            _controlsHandler.UpdateBindingControlsFromModel(true);
            UpdateAutomenu(_controlsHandler.GearPair.Parameters.PrototypeMode.IsConnectWithPlugin);
        }

        private void GearCommand_Select(object sender, SelectEventArgs e)
        {
            // Unlike the key handler, this one does not call ApplyChanges afterwards.
            _controlsHandler.DocHandler?.BeginChanges();

            bool canInheritFromMatesShaftOrWheel = State == InputState.PinionObjectSelection || State == InputState.GearObjectSelection;
            Type type = Type.External;

            if (_controlsHandler != null)
            {
                type = _controlsHandler.GearPair.Parameters.Type;
            }

            CylindricalGearEntity cylindricalGearEntity = CylindricalGearEntity.Pinion;
            // Gear-side states, including GearParentInfo, resolve the Wheel entity. Every other
            // state, Default included, resolves Pinion.
            if (State == InputState.GearObjectSelection || State == InputState.GearLcsSelection || State == InputState.GearParentInfo)
            {
                cylindricalGearEntity = CylindricalGearEntity.Wheel;
            }

            // Either the picked object is itself an ExternalOperation, or its parent operation for
            // the chosen entity is looked up.
            ExternalOperation extOper = e.Object as ExternalOperation ?? GearingAndJointHelper.FindParentExternalOperation(e.Object, _document, (int)cylindricalGearEntity);

            if (extOper != null)
            {
                // Operations with TypeID 102 or 103 are handled entirely here and return early, so
                // the Selector below never sees them.
                if (extOper.TypeID == 102 || extOper.TypeID == 103)
                {
                    ParentInformation parentInformation = GearPair.Parameters.OnPluginBindingParam.GetParentInformationByEntityNumber((int)cylindricalGearEntity);

                    // The parent's location is updated from the gear pair parameters for this type
                    // ID before the labels are considered.
                    GearingAndJointHelper.UpdateParentLocation(
                        parentInformation,
                        GearPair.Parameters,
                        extOper.TypeID);

                    int anotherEntityNumber = GearingAndJointHelper.GetAnotherEntityNumber((int)cylindricalGearEntity);
                    // The operation is a mirror parent when it is already the parent of the other
                    // entity. For example, picking the shaft already bound to the wheel while
                    // resolving the pinion.
                    bool isMirrorParent = GearPair.Parameters.OnPluginBindingParam.GetParentInformationByEntityNumber(anotherEntityNumber).ParentProxyId == TFlexUtils.GetObjectId(extOper);
                    bool isAllow = parentInformation.IsAllowed(extOper, false) && !isMirrorParent;

                    // Labels are offered only when this entity has no parent yet, its geometry is
                    // not built and the operation is not the other side's parent.
                    if (parentInformation.ParentProxyId == 0 && !parentInformation.IsGeometryBuild && !isMirrorParent)
                    {
                        _controlsHandler.LabelGenerator.ShowParentSelectableLabels(extOper, GearPair.Parameters, parentInformation);
                    }

                    return;
                }
            }

            // All other picks go to Selector, which gets the filter state, whether inheritance
            // applies, the pair type and whether the gear object is being picked.
            Selector selector = new Selector(_selectionFilterState, this, canInheritFromMatesShaftOrWheel, type, State == InputState.GearObjectSelection);
            selector.Select(e);
        }

        internal void SetPinionPluginBinding(ExternalOperation extOper, bool isFiterSelect)
        {
            // Nothing happens unless an operation was found and the filter flag is true. In that
            // case the state always returns to Default, even when loading parent info fails.
            if (extOper != null & isFiterSelect)
            {
                // Shaft operations refresh their references against the document before parent
                // info is read from them.
                if (extOper.ConstObject is ShaftOperation shaftOperation)
                {
                    shaftOperation.UpdateReferences(_document);
                }

                bool isValid = GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(_controlsHandler.GearPair.Parameters, extOper, (int)CylindricalGearEntity.Pinion, false);
                if (isValid)
                {
                    // Controls are synced before IsDependent is set, and the flag is set only when
                    // the parent info loaded successfully.
                    _controlsHandler.SyncGearPairWithControls();
                    _controlsHandler.GearPair.Parameters.OnPluginBindingParam.PinionParent.IsDependent = true;
                }

                State = InputState.Default;
            }
        }

        internal void SetGearPluginBinding(ExternalOperation extOper, bool isFiterSelect)
        {
            if (extOper != null & isFiterSelect)
            {
                if (extOper.ConstObject is ShaftOperation shaftOperation)
                {
                    shaftOperation.UpdateReferences(_document);
                }

                // Mirrors the pinion version, but for the Wheel entity and GearParent.
                bool isValid = GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(_controlsHandler.GearPair.Parameters, extOper, (int)CylindricalGearEntity.Wheel, false);
                if (isValid)
                {
                    _controlsHandler.SyncGearPairWithControls();
                    _controlsHandler.GearPair.Parameters.OnPluginBindingParam.GearParent.IsDependent = true;
                }

                State = InputState.Default;
            }
        }

        protected void CreatePropertiesWindow()
        {
            using (MainProgress progress = new MainProgress(1u, 2u))
            {
                progress.Step(Properties.Resources.IDS_InterfaceLoadingMessage);

                // The subcommand flag is copied into the parameters before the window and controls
                // are built from them.
                GearPair.Parameters.IsInSubcommandMode = Plugin.IsSubcommand;

                gearsPropertiesWindow = new GearsPropertiesWindow(_standardValuesLoader, _document)
                {
                    Caption = CommandTitle,
                    PropertiesHeaderType = PropertiesWindow.HeaderType.PreviewAndPinGlassFit
                };
                gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Ok, true);

                // Parameter editing starts enabled outside subcommands. An existing GearPair
                // operation overrides this with its prototype mode, so a subcommand editing a pair
                // that is not connected to a plugin still gets Preview and RecalculateGear.
                bool parametersEditEnabled = !IsSubcommand;
                if (ExternalOperation?.ConstObject is GearPair)
                {
                    parametersEditEnabled = !(ExternalOperation.ConstObject as GearPair).Parameters.PrototypeMode.IsConnectWithPlugin;
                }

                gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Preview, parametersEditEnabled);
                gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.RecalculateGear, parametersEditEnabled);

                gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Cancel, true);
                gearsPropertiesWindow.HeaderButtonPressed += OnHeaderButtonPressed;

                Controls controls = gearsPropertiesWindow.PropertiesControls.Controls;
                PrepareControls(controls);

                // Only the pinion and gear object-select controls are wired here. Their state
                // changes feed UpdateState.
                controls.BindingGridControl.Pinion.ObjectSelectControl.StateUpdated += OnPinionSelectionStateUpdated;
                controls.BindingGridControl.Gear.ObjectSelectControl.StateUpdated += OnGearObjectSelectionStateUpdated;

                // The window is assigned to the command before ControlsHandler.NewInstance runs,
                // which receives the same controls.
                this.PropertiesWindow = gearsPropertiesWindow;

                progress.Step(Properties.Resources.IDS_PreviewBuildingMessage);
                // объединяем данные и контролы
                _controlsHandler = ControlsHandler.NewInstance(this, this.GearPair, controls, Owner, _document, _gearPairDefaults);

                // If no handler can be created, the command ends. The return is inside the using
                // block, so the progress is still disposed.
                if (_controlsHandler == null)
                {
                    Terminate();
                    return;
                }

                _controlsHandler.OnRecalculate += OnRecalculate;
            }
            
        }

        private void OnGearLcsSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            UpdateState(e, InputState.GearLcsSelection);
        }

        private void OnGearObjectSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            UpdateState(e, InputState.GearObjectSelection);
        }

        private void OnPinionLcsSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            UpdateState(e, InputState.PinionLcsSelection);
        }

        private void OnPinionSelectionStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
        {
            UpdateState(e, InputState.PinionObjectSelection);
        }

        private void UpdateState(ObjectSelectControlStateUpdateEventArgs e, InputState newState)
        {
            var handler = _controlsHandler.DocHandler;
            handler.BeginChanges();

            // A new edit in a control enters that control's selection state. Otherwise the edit
            // has ended and the model is brought in line with the controls.
            if (e.HasNewEditBegun)
            {
                State = newState;
            }
            else
            {
                _controlsHandler.UpdateGearPairFromControls();

                // When a control lost objects, that side's object and LCS are both cleared. For
                // example, removing the pinion face also drops the pinion LCS.
                if (newState != InputState.Default && e.HasRemovedObjects) 
                {
                    switch (newState)
                    {
                        case InputState.PinionObjectSelection:

                            _controlsHandler.GearPair.PinionObject.SetReference(null);
                            _controlsHandler.GearPair.PinionLCS.SetReference(null);
                            break;
                        case InputState.GearObjectSelection:
                            _controlsHandler.GearPair.GearObject.SetReference(null);
                            _controlsHandler.GearPair.GearLCS.SetReference(null);
                            break;
                        default:
                            break;
                    }

                    _controlsHandler.UpdateBindingControlsFromModel(false);
                }

                if (e.HasRemovedObjects)
                {
                    _controlsHandler.UpdateAvailability();
                }

                // Selection is re-highlighted without changing State, so the filters stay as they
                // were.
                UpdateSelection();
            }

            // Every state update is applied, whether or not anything changed.
            handler.ApplyChanges();
        }

        private void OnRecalculate(ResultMessage message)
        {
            _lockCalculation = message.LockCalculation;

            // A locked calculation first disables all three buttons.
            gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Ok, !_lockCalculation);
            gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.RecalculateGear, !_lockCalculation);
            gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Preview, !_lockCalculation);

            // When unlocked, Ok stays enabled, but RecalculateGear and Preview remain disabled in
            // plugin-connected prototype mode.
            if (!_lockCalculation)
            {
                // при нежелательности работы с окном параметров, но при необходимости перерасчета (принятие прототипа), необходимо не давать его редактировать
                gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.RecalculateGear, !_controlsHandler.GearPair.Parameters.PrototypeMode.IsConnectWithPlugin);
                gearsPropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Preview, !_controlsHandler.GearPair.Parameters.PrototypeMode.IsConnectWithPlugin);
            }

            UpdateAutomenu(_controlsHandler.GearPair.Parameters.PrototypeMode.IsConnectWithPlugin);
        }

        protected void SelectFragments3D(GearPair pair)
        {
            // Only parts whose parameters report a 3D build type are selected. A null pair selects
            // nothing.
            if (pair != null)
            {
                if (pair.Parameters.HasPinion3DBuildType())
                    SelectObject(TFlexUtils.GetSelectObject(pair.Pinion.Value));
                if (pair.Parameters.HasGear3DBuildType())
                    SelectObject(TFlexUtils.GetSelectObject(pair.Gear.Value));
            }
        }

        protected virtual void UpdateAutomenu(bool isConnectWithPlugin = true)
        {
            // The lock greys every button except the last Pallette or Escape button, which is
            // created without this style.
            var buttonStyle = _lockCalculation ? Button.Style.Disabled : Button.Style.Default;

            var buttons = new List<Button>();

            // Enter is bound to Shift+Tab, which the key handler treats as finishing the command.
            buttons.Add(new DefaultButton(DefaultButton.Kind.Enter, KeyCode.Tab | KeyCode.Shift, buttonStyle));
            buttons.Add(new DefaultButton(DefaultButton.Kind.Back, buttonStyle));

            // The R and F buttons appear only when not connected to a plugin. The default argument
            // true therefore hides them.
            if (!isConnectWithPlugin)
            {
                buttons.Add(new SeparatorButton());
                buttons.Add(new SingleButton(0, KeyCode.KeyR, buttonStyle));
                buttons.Add(new SingleButton(1, KeyCode.KeyF, buttonStyle));
                buttons.Add(new SeparatorButton());
            }

            buttons.Add(new DefaultButton(State == InputState.Default ? DefaultButton.Kind.Pallette : DefaultButton.Kind.Escape));

            Automenu = new Automenu(buttons.ToArray());
        }

        /// <summary>
        /// An empty hook. Derived commands write the final gearing here before the changes are
        /// committed.
        /// </summary>
        protected virtual void GearingFinishedEditing(Document document)
        {
        }

        /// <summary>
        /// An empty hook for building the preview when InPreview turns on.
        /// </summary>
        protected virtual void PreviewGearing(Document document)
        {
        }

        /// <summary>
        /// An empty hook called before finishing or cancelling whenever a preview is showing.
        /// </summary>
        protected virtual void RemovePreviewGearing()
        {
        }

        /// <summary>
        /// An empty hook used by R and RecalculateGear while a preview is showing.
        /// </summary>
        protected virtual void RebuildPreviewGearing()
        {
        }

        protected virtual void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            var handler = _controlsHandler.DocHandler;
            handler?.BeginChanges();
            switch (e.Button)
            {
                // As with Shift+Tab, the preview is removed before the finish hook runs and
                // EndChanges commits.
                case PropertiesWindowHeaderButton.Ok:
                    if (InPreview)
                    {
                        RemovePreviewGearing();
                    }

                    GearingFinishedEditing(_document);
                    ClosedUsingHeaderButtons = true;

                    handler?.EndChanges(ExternalOperation);
                    break;
                case PropertiesWindowHeaderButton.Cancel:
                    if (InPreview)
                    {
                        RemovePreviewGearing();
                    }

                    // The host ends the command once this handler returns: by then the changes are
                    // cancelled here and ClosedUsingHeaderButtons is set for the exit handler.
                    Terminate();
                    ClosedUsingHeaderButtons = true;
                    handler?.CancelChanges();
                    break;
                // Recalculating has a visible effect only while a preview is showing.
                case PropertiesWindowHeaderButton.RecalculateGear:
                    if (InPreview)
                    {
                        RebuildPreviewGearing();
                    }
                    break;
                case PropertiesWindowHeaderButton.Preview:
                    InPreview = !InPreview;
                    if (InPreview)
                    {
                        PreviewGearing(_document);
                    }

                    if (!InPreview)
                    {
                        RemovePreviewGearing();
                    }

                    break;
            }

            handler?.Document.IsChanging();
            // Changes are applied after every header button, including after Cancel.
            handler?.ApplyChanges();
        }

        private void UpdateFilter()
        {
            if (State == InputState.PinionObjectSelection ||
                State == InputState.GearObjectSelection)
            {
                // Picking the gear of a rack pair allows only rack objects. Every other object
                // pick allows shafts, sketch faces, racks and sketch ellipses.
                if (State == InputState.GearObjectSelection && _controlsHandler.GearPair.Parameters.Type == Type.Rack)
                {
                    SetVisibleFilters(this, new[] { ObjectType.Gears3DRack });
                    return;
                }

                SetVisibleFilters(this, new[] { ObjectType.Shaft3D, ObjectType.SketchFace, ObjectType.Gears3DRack, ObjectType.SketchEllipse });
                return;
            }

            // Outside object picking no types are visible, and the LCS states also fall here.
            SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
        }

        protected virtual void UpdateSelection()
        {
            // Everything is deselected first, so only the currently bound objects stay
            // highlighted.
            _document.Selection.DeselectAll();

            // все-таки при подменю (2Д эскиз слепка) нам нужны данные по выбранной 3Д геометрии слепка
            if (_controlsHandler != null)
            {
                SelectObject(_controlsHandler.GearPair.PinionObject.Value);
                SelectObject(_controlsHandler.GearPair.PinionLCS.Value);

                SelectObject(_controlsHandler.GearPair.GearObject.Value);
                SelectObject(_controlsHandler.GearPair.GearLCS.Value);
            }
        }

        /// <summary>
        /// An empty hook that derived commands use to adjust controls, both for the properties
        /// window and for the modal dialog opened by P.
        /// </summary>
        protected virtual void PrepareControls(Controls controls)
        {
        }

        public void ReloadDialog(GearPair gearPair)
        {
            // Control values are refreshed from the given pair through the existing handler, so
            // the window must already have been created.
            _controlsHandler.UpdateControlsByCurrentModelData(gearPair);
        }

        public void FirstUpdate(GearPair gearPair)
        {
            // A fresh calculation is run from the given pair with default CalculationOptions.
            // Invalidate clears any earlier result before Recalculate.
            CalculatedGearData calculatedGearData = new CalculatedGearData(gearPair, _materialLoader);
            calculatedGearData.Invalidate();
            calculatedGearData.Recalculate(new CalculationOptions());

            Controls controls = gearsPropertiesWindow.PropertiesControls.Controls;

            // Input parameters are derived from the estimated parameters of the result, then
            // loaded into the window's controls together with the intermediate data.
            var inputParam = TFlex.Gears.Cylindrical.Calculation.InputParametersGostDefine.CalculateInputParam(_standardValuesLoader, calculatedGearData.GearData.EstimatedParameters);
            controls.LoadFromIntermediate(calculatedGearData.GearData, inputParam, gearPair.Parameters);
            controls.UpdateAvailability();

            _controlsHandler.ShowResultMessage(calculatedGearData.GearData.ResultMessage);

            // A separate refresh handler shows the intermediate data on the same controls after
            // the result message has been shown.
            var handler3 = new RefreshButtonsHandler(controls);
            handler3.ShowIntermediateData(calculatedGearData.GearData);
        }
    }
}
