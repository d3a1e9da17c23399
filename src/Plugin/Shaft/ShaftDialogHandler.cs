using System;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// One handler serves one ShaftDialog and the shaft proxy operation it edits; every handler
    /// below reads and writes that operation's input and relocates the same shaft.
    /// </summary>
    internal class ShaftDialogHandler : BaseDialogHandler
    {
        /// <summary>
        /// The same object as the dialog passed to the base constructor, kept with its concrete
        /// type so handlers can compare event senders against its controls.
        /// </summary>
        internal ShaftDialog _dialog;
        /// <summary>
        /// Created by InitPreviewHandler the first time HandlePreviewModel runs in preview
        /// prototype mode without an inserted fragment; it stays null until then, hence the
        /// null-conditional calls on it.
        /// </summary>
        private MachineryShaftPreviewModelCreation _previewHandler;

        /// <summary>
        /// A new window is created each time the strength calculation button is pressed; every
        /// strength handler except SetIndexInStrength assumes it is not null.
        /// </summary>
        internal ShaftStrengthCalculationWindow strengthWindow;

        /// <summary>
        /// Set to true on construction and again before each strength window opens;
        /// OnStrengthModalWindowChanged assigns it on every window change.
        /// </summary>
        internal bool UpdateEpureResults { get; set; }

        /// <summary>
        /// Typed views of base-class members; each access performs a cast, so a base object of
        /// another type throws InvalidCastException here rather than at construction.
        /// </summary>
        internal ProxyObjects.ShaftOperation Shaft => (ProxyObjects.ShaftOperation)ProxyOperation;
        public ShaftCommand ShaftCommand => (ShaftCommand)Command;
        public Machinery.ShaftCommandLabelGenerator ShaftLabels => (Machinery.ShaftCommandLabelGenerator)LabelGenerator;

        /// <summary>
        /// Shortcut to the input of the shaft operation; every read goes through the cast in Shaft.
        /// </summary>
        internal ShaftInput Input => Shaft.Input;

        internal enum ShaftBindingChangeOption
        {
            MakeIndependent,
            FindNewSuitable
        }

        /// <summary>
        /// The setup order matters. The label generator needs the tab indices of the step dialog.
        /// References are refreshed before the strength ranges and the geometry are recomputed, and
        /// the diagnostics come from that fresh geometry. The change session opens before node
        /// bindings are updated and the controls are loaded.
        /// </summary>
        internal ShaftDialogHandler(BaseProxyCommand command,
            BaseProxyOperation proxyOperation,
            BaseProxyDialog dialog,
            Document document) : base(command, proxyOperation, dialog, document)
        {
            _dialog = (ShaftDialog)dialog;
            var stepTabIndices = _dialog.ShaftStepEdit.StepDimensions.GetTabIndices();
            // Replaces the label generator of the base class; ShaftLabels casts back to this type,
            // so another type assigned here would make ShaftLabels throw.
            LabelGenerator = new Machinery.ShaftCommandLabelGenerator(Shaft, stepTabIndices, document);

            Shaft.UpdateReferences(Document);
            UpdateEpureResults = true;
            Input.UpdateStrengthRanges(false);

            Input.Geometry.Recalculate();
            RecalcDiagnostics();

            // Begins a change session before node bindings can touch document objects; it is
            // skipped when the shaft has no change handler.
            Shaft.DocumentChangeHandler?.BeginChanges();
            ShaftStepEdgeBindingManager.UpdateNodeBinding(Shaft);

            LoadInput();
            TFlex.Model.Model3D.ExternalOperation? externalOper = ShaftCommand.ExternalOperation;
            // Only a top-level shaft command initializes the change handler, passing its external
            // operation, which may be null; a subcommand leaves it as it is.
            if (!IsSubcommand)
            {
                Shaft.InitChangeHandler(document, externalOper);
            }
            ShaftStepDialog stepDialog = _dialog.ShaftStepEdit.StepDimensions;

            // Event wiring for geometry list icons, the modification edit and create buttons, tab
            // changes and label clicks; the list buttons are wired separately in
            // GeometryListButtonEvents.
            _dialog.MainDialog.ElementList.IconClicked += OnGeometryIconClick;
            stepDialog.StepModification.SelectControlEditButton.Clicked += EditProxy;
            stepDialog.StepModification.SelectControlCreateButton.Clicked += CreateProxy;
            stepDialog.MainTab.SelectedTabChanged += TabChanged;

            LabelGenerator.Clicked += LabelGenerator_Clicked;

            GeometryListButtonEvents();
        }

        /// <summary>
        /// Handles a click on a binding label in the viewport; only ClickedShaftBindingLabel clicks
        /// act. While InputState is StepStartPoint or StepEndPoint, the matching edge of the
        /// selected step is bound to the clicked step of another shaft. If the shaft has no main
        /// LCS yet, or this edge already drives the shaft binding, the shaft binding is initialized
        /// from the new edge info. Except for the early return on any other input state, the
        /// handler ends with the generator in SelectionNotAllowed.
        /// </summary>
        private void LabelGenerator_Clicked(object? sender, TFlex.Model.Model3D.Visual.Label e)
        {
            var docHandler = Shaft.DocumentChangeHandler;
            // The generator is switched to PauseDispose before any model change, and the clicked
            // label is also held with BlockDispose while its data is read.
            LabelGenerator.State = Machinery.SelectionState.PauseDispose;

            bool updatePreview = true;

            // Shared tail: the whole shaft is relocated, pending changes are applied, step
            // coordinates are updated for both flag values (true, then false) and the preview is
            // refreshed.
            void UpdateFragment()
            {
                ShaftBindingManager.RelocateShaft(Document, Shaft);
                docHandler?.ApplyChanges();
                Shaft.UpdateStepCoodinates(Document, true);
                Shaft.UpdateStepCoodinates(Document, false);

                if (updatePreview)
                    HandlePreviewModel();
            }

            if (e is Machinery.ClickedShaftBindingLabel towedBinding)
            {
                using (towedBinding.BlockDispose())
                {
                    docHandler?.BeginChanges();

                    var selectedStepInput = Shaft.Input.Geometry.SelectedStep;
                    var shaftBinding = Shaft.Input.BindingInformation;
                    // Any label option other than ToRightEdge is treated as ToLeftEdge.
                    var towedBindOption = towedBinding.Option == Machinery.BindingOptions.ToRightEdge
                        ? Machinery.BindingOptions.ToRightEdge
                        : Machinery.BindingOptions.ToLeftEdge;


                    EdgeOfShaftStep edge;
                    ShaftEdgeBindingInfoBase towedStepEdge;
                    // The edge to bind comes from the command's input state, which is set when the
                    // user starts editing the start or end binding control; in any other state the
                    // click is ignored.
                    if (ShaftCommand.InputState == InputState.StepEndPoint)
                    {
                        edge = EdgeOfShaftStep.End;
                        towedStepEdge = selectedStepInput.Body.EndBindingInfo;
                    }
                    else if (ShaftCommand.InputState == InputState.StepStartPoint)
                    {
                        edge = EdgeOfShaftStep.Start;
                        towedStepEdge = selectedStepInput.Body.StartBindingInfo;
                    }
                    else
                    {
                        return;
                    }

                    // Evaluated on the edge info as it was before InitShaftEdgeBind creates the
                    // new binding.
                    bool isBindingType = shaftBinding.IsBindingSource(towedStepEdge);
                    var info = ShaftStepEdgeBindingManager.InitShaftEdgeBind(
                                               shaftExOperId: towedBinding.ShaftOperationId,
                                               shaftStepId: towedBinding.Owner.Id,
                                               towingStep: selectedStepInput,
                                               edge: edge,
                                               towedBindOption,
                                               towedBinding.Owner.StepLocationValue);


                    // Shaft references are refreshed after the new edge binding exists and before
                    // the shaft binding may be initialized from it.
                    Shaft.UpdateReferences(Document);

                    // && binds tighter than ||, so the test reads (main LCS binding with
                    // LCSObjectId 0) or (the edge was already the binding source). In either case
                    // the shaft binding is initialized from the new edge info and the base LCS is
                    // updated.
                    if (shaftBinding is ShaftMainBindingToLCS mainLcs && mainLcs.LCSObjectId == 0 || isBindingType)
                    {
                        Shaft.Input.InitializeStepToShaft(info, Document);
                        Shaft.UpdateShaftBaseLCS(Document, docHandler);
                        towedStepEdge.IsMainBindingSource = true;
                    }

                    LabelGenerator.State = Machinery.SelectionState.NoSelectionObject;
                    UpdateFragment();
                    LoadInput();
                }
            }
            LabelGenerator.State = Machinery.SelectionState.SelectionNotAllowed;
        }

        /// <summary>
        /// Builds the preview machinery. It checks the geometry, prepares a full-path rotation
        /// generator input keyed by the geometry's preview fragment key and creates a temporary
        /// document in a new folder under the system temp path. It then records that folder on the
        /// command and stores the generated 3D fragment as the shaft's preview value. Each call
        /// uses a folder named by a new GUID, so two calls never get the same path.
        /// </summary>
        internal void InitPreviewHandler()
        {
            var geometry = Shaft.Input.Geometry;
            geometry.CheckGeometry();
            var generatorInput = new ShaftRotationPreviewGeneratorInput(Shaft, ShaftRotationGeneratorInput.GeneratedPath.Full, geometry.GetPreviewFragmentKey());
            string folderPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString());
            _previewHandler = new MachineryShaftPreviewModelCreation(Shaft, generatorInput, Document, folderPath);
            _previewHandler.CreateTempDoc();
            ShaftCommand.PreviewFolder = _previewHandler.GetFolderPath();
            Shaft.ShaftPreview.SetValue(_previewHandler.Fragment3D);
        }

        /// <summary>
        /// Central dispatcher for control changes in the main dialog. It chooses a branch by the
        /// sender (for locks, by the event args), updates the input and dependent bindings, then
        /// runs a common tail: optional shaft relocation, the preview decision, full geometry
        /// recalculation, diagnostics, automenu refresh, preview panel update and ApplyChanges.
        /// Branches that return skip the tail; the list-selection and gear-relation branches
        /// disable both the preview and the tail relocation.
        /// </summary>
        protected override void OnDialogInputChanged(object? sender, EventArgs e)
        {
            // Starts from the prototype mode; HandlePreviewModel also checks that mode itself, so
            // a true value here only allows the call.
            bool updatePreview = Shaft.Input.IsPreviewPrototypeMode;
            Shaft.Input.UpdateExternalInput();
            var docHandler = Shaft.DocumentChangeHandler;
            // Opened before any branch edits the input; the final ApplyChanges in the tail closes
            // it.
            docHandler?.BeginChanges();
            var stepDimensions = _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog;
            bool updateFragment = true;

            // A lock change, or the cone's enter-select control, only needs a save, recalculate
            // and load round trip plus a coordinate and preview refresh. The ?. makes the second
            // test false when the main dimensions dialog is not a cone dialog. HandlePreviewModel
            // is called directly even though updatePreview was cleared.
            if (e is Dialogs.LockedChangedEventArgs || sender == (_dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog as ConeDimensionsDialog)?.ConeEnterSelect)
            {
                updatePreview = false;
                SaveInput();
                Shaft.Input.Geometry.Recalculate();
                LoadInput();
                Shaft.UpdateStepCoodinates(Document, false);
                _dialog.Preview.UpdateData(this);
                HandlePreviewModel();
                return;
            }

            var shaftInput = Shaft.Input;
            var bindingData = shaftInput.BindingInformation;
            var step = Shaft.CurrentStep;

            Shaft.CheckBindingObjectPresence();

            if (sender is Dialogs.SimpleListControl simpleList)
            {
                // A row selection changes the current step. SetSelectedStepIdByIndex must run
                // before Recalculate and UpdateInputDisplay so they work on the newly selected
                // step. The shaft is relocated here, and the tail's preview and relocation are
                // disabled.
                if (e is Dialogs.ListControlSelectionChangedEventArgs)
                {
                    IsSaved = false;
                    shaftInput.Geometry.SetSelectedStepIdByIndex(simpleList.SelectedRow);
                    shaftInput.Geometry.Recalculate();
                    UpdateInputDisplay();
                    shaftInput.BindingInformation.Recalculate(Document, Shaft);
                    ShaftBindingManager.RelocateShaft(Document, Shaft);
                    _dialog.MainDialog.ButtonsEnable(this);
                    ShaftLabels?.Update();
                    updatePreview = false;
                    updateFragment = false;
                }
            }
            else if (sender is Machinery.NameInputControl)
            {
                // A name change only needs saving; geometry, preview and the tail are all skipped.
                SaveInput();
                return;
            }
            else if (sender is ShaftStepTypeSelect)
            {
                // An empty modification gets its proxy type reset to None before the new step type
                // data is written.
                if (step.Modification.IsEmpty())
                    step.Modification.SelectedProxyType = ShaftStepModification.None;

                // With IsSaved true, UpdateStepTypeData writes the chosen type into the input; the
                // flag is reset before UpdateTabs so the tabs are rebuilt from the input.
                IsSaved = true;
                _dialog.ShaftStepEdit.StepDimensions.UpdateStepTypeData(this);
                IsSaved = false;
                UpdateTabs(true);
                shaftInput.Geometry.Recalculate();
                // Bevel workpiece steps recompute coordinates from lengths and the internal free
                // step; blind and center holes recompute their reverse flag instead.
                if (step.Body.Type == ShaftStepTypes.BevelWorpieceStepInput)
                {
                    Shaft.RecalculateCoordinatesByLengths();
                    shaftInput.Geometry.RecalculateInternalFreeStep();
                }
                else
                {
                    if (step.Body is BlindHoleStepInput blindHoleStep)
                        blindHoleStep.UpdateReverseOnCreate();
                    else if (step.Body is CenterHoleStepInput)
                        (step.Body as CenterHoleStepInput)?.UpdateReverseOnCreate();
                }
                LoadInput();
            }
            else if (sender == _dialog.ShaftStepEdit.StepDimensions.LeftEdgeDialog.EdgeTypeSelect || sender == _dialog.ShaftStepEdit.StepDimensions.RightEdgeDialog.EdgeTypeSelect)
            {
                // Same save-then-refresh pattern as for step types, applied to the left or right
                // edge type; UpdateTabs(true) rebuilds the tab controls even when no tab change
                // was recorded.
                IsSaved = true;
                _dialog.ShaftStepEdit.StepDimensions.UpdateEdgeTypeData(this);
                UpdateTabs(true);
                IsSaved = false;
                shaftInput.Geometry.Recalculate();
                LoadInput();
            }
            else if (_dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog is DiskBodyDimensionsDialog diskDialog && (sender == diskDialog.LeftSlotDimensions.EdgeDialog.EdgeTypeSelect || sender == diskDialog.RightSlotDimensions.EdgeDialog.EdgeTypeSelect))
            {
                IsSaved = true;
                if (sender == diskDialog.RightSlotDimensions.EdgeDialog.EdgeTypeSelect)
                    diskDialog.RightSlotDimensions.UpdateEdgeTypeData(this);
                if (sender == diskDialog.LeftSlotDimensions.EdgeDialog.EdgeTypeSelect)
                    diskDialog.LeftSlotDimensions.UpdateEdgeTypeData(this);
                _dialog.ShaftStepEdit.StepDimensions.UpdateEdgeTypeData(this);
                UpdateTabs(true);
                IsSaved = false;
                shaftInput.Geometry.Recalculate();
                LoadInput();
            }
            else if (sender as Dialogs.ButtonControl is Dialogs.ButtonControl button)
            {
                OnButtonPressed(button);
                // The strength button opens a modal window inside OnButtonPressed, so the preview
                // is off for it; any other button sets updatePreview to true, and
                // HandlePreviewModel still returns early outside prototype mode.
                updatePreview = button != _dialog.StrengthMainSettings.StrengthCalculation;
            }
            else if (sender == _dialog.MainDialog.StepLocationSelect)
            {
                // The step location selector is written with IsSaved true, then CheckList enables
                // or disables editing and the display is refreshed; no preview update follows.
                IsSaved = true;
                _dialog.MainDialog.UpdateShaftSideSelect(this, IsSaved);
                IsSaved = false;
                CheckList();
                shaftInput.Geometry.Recalculate();
                UpdateInputDisplay();
                updatePreview = false;
            }
            else if (sender is ProxyInDocumentSelect proxyInDoc)
            {
                // A proxy picked by name: the document's external operations of the desired types
                // are searched for the selected item's text, and the first match becomes the only
                // object of the proxy select while its events are suppressed. With no match the
                // select is left empty.
                var modification = _dialog.ShaftStepEdit.StepDimensions.StepModification;
                if (modification == null)
                {
                    return;
                }
                var step1 = Shaft.CurrentStep;
                if (step1 == null)
                {
                    return;
                }
                var connectedProxyOperation = step1.Modification;
                using (modification.ProxyObjectSelect.SuppressEvents())
                {
                    modification.ProxyObjectSelect.Objects.Clear();
                    string name = proxyInDoc.SelectedItem.Text;
                    var connectedOper = Shaft.CurrentStep.Modification.ConnectedProxyOperation;
                    var exOpers = GetExternalOperationsFromDocument(proxyInDoc.DesiredOperatonTypes);
                    connectedOper = exOpers.Exists(it => it.Name == proxyInDoc.SelectedItem.Text)
                                    ? exOpers.Find(it => it.Name == proxyInDoc.SelectedItem.Text) : null;
                    if (connectedOper != null)
                    {
                        modification.ProxyObjectSelect.Objects.Add(connectedOper);
                        proxyInDoc.SetByItemName(connectedOper.Name);
                    }
                }
            }
            else if (sender as TFlex.Dialogs.ObjectSelectControl is ObjectSelectControl selectControl)
            {
                // Object select controls are handled in OnSelectControlChanged; the preview is
                // skipped when the control ends up holding no 3D object.
                OnSelectControlChanged(sender, e);
                LoadInput();
                if (selectControl.GetObject<TFlex.Model.Model3D.Object3D>() == null)
                    updatePreview = false;
            }
            else if (sender as ShaftGearRelationSelect is ShaftGearRelationSelect gearRelationSelect)
            {
                // Switches how a gear and the shaft depend on each other along the axis. The new
                // relation is stored first. The reversal is computed from the shaft's base LCS
                // with X as its leading axis and from the gear's LCS and axis for this entity
                // number. If the shaft binding LCS belongs to the gear, it is replaced by a copy.
                // When the reversal cannot be determined (null), the switch is skipped.
                var step1 = Shaft.CurrentStep;
                if (step1 == null)
                {
                    return;
                }
                var modification = step1.Modification;
                modification.RelationByBindingAlongAxis = gearRelationSelect.SelectedEnum;
                var connectedOper = modification.ConnectedProxyOperation;

                var binding = Shaft.Input.BindingInformation;

                bool? reversed = Machinery.GearingAndJointHelper.IsGearReversed(Shaft.BaseLCS.Value, Connector.Wheel.LeadingAxis.X, Machinery.GearingAndJointHelper.GetBaseLCS(modification.EntityNumber, connectedOper),
                    Machinery.GearingAndJointHelper.GetLeadingAxis(modification.EntityNumber, connectedOper), true);

                var startStepEdgeInfo = step1.Body.StartBindingInfo;
                var endStepEdgeInfo = step1.Body.EndBindingInfo;

                // Recorded before RecheckShaftBindingByRelationChange can replace the binding
                // value.
                bool hadShaftBindingLcs = Shaft.Binding.Value != null;

                RecheckShaftBindingByRelationChange(Shaft, connectedOper);

                if (reversed.HasValue)
                {
                    switch (step1.Modification.RelationByBindingAlongAxis)
                    {
                        // The shaft follows the gear. Edge bindings are created from the
                        // modification, and the modification is bound to the left edge with a zero
                        // begin offset. The shaft then depends on the gear as the main binding
                        // source when the modification already was the source or the shaft had no
                        // binding LCS; otherwise it depends on the gear alongside the existing LCS
                        // binding.
                        case ShaftGearRelations.BindShaftToGear:
                            {
                                ShaftStepEdgeBindingManager.InitStepModificationEdgeBind(step1);

                                modification.RelationByBindingAlongAxis = ShaftGearRelations.BindGearToShaft;
                                _ = new RealParameter(step1.Modification.StartSideOffsetLength, StandardUnits.Length.Millimeter);
                                _ = new RealParameter(step1.Modification.EndSideOffsetLength, StandardUnits.Length.Millimeter);


                                modification.RelationByBindingAlongAxis = ShaftGearRelations.BindShaftToGear;
                                modification.BindingOption = Machinery.BindingOptions.ToLeftEdge;
                                modification.GeometryBeginOffset.Value = 0;
                                if (modification.IsMainBindingSource || !hadShaftBindingLcs)
                                {
                                    modification.IsMainBindingSource = true;
                                    ShaftBindingManager.SetShaftDependentOnGear(Shaft, connectedOper, step1, Document, true);
                                }
                                else
                                {
                                    ShaftBindingManager.SetShaftDependentOnGearWhileBindingToLCS(Shaft, connectedOper, step1, Document, true);
                                }
                            }
                            break;
                        // The gear follows the shaft, and the modification takes the start edge's
                        // binding offset. If the shaft is bound to this gearing with both step
                        // edges as the source, those edges and the shaft binding are reset and
                        // recomputed. If only the start edge was bound to the step modification,
                        // both edge bindings are reset. The modification stops being a main source
                        // before the gear is made dependent on the shaft.
                        case ShaftGearRelations.BindGearToShaft:
                            {
                                modification.BindingOption = Machinery.BindingOptions.ToLeftEdge;
                                modification.GeometryBeginOffset.Assign(step1.Body.StartBindingInfo.BindingOffset);
                                if (binding is ShaftBindingToGearing && binding.IsBindingSource(startStepEdgeInfo) && binding.IsBindingSource(endStepEdgeInfo))
                                {
                                    ShaftStepEdgeBindingManager.ResetBinding(step1, EdgeOfShaftStep.Start);
                                    ShaftStepEdgeBindingManager.ResetBinding(step1, EdgeOfShaftStep.End);
                                    Input.ResetBinding(Document);
                                    Input.BindingInformation.Recalculate(Document, Shaft);
                                }
                                else if (startStepEdgeInfo is ShaftEdgeBindingInfo_ToStepModification)
                                {
                                    ShaftStepEdgeBindingManager.ResetBinding(step1, EdgeOfShaftStep.Start);
                                    ShaftStepEdgeBindingManager.ResetBinding(step1, EdgeOfShaftStep.End);
                                }

                                modification.IsMainBindingSource = false;
                                ShaftBindingManager.SetGearDependentOnShaft(Shaft, connectedOper, step1, Document, true);
                            }
                            break;
                        // Any other relation leaves the handler at once, with no binding
                        // recalculation and no tail.
                        default:
                            return;
                    }
                }

                // The binding is recalculated even when the reversal was unknown; the preview and
                // the tail relocation are skipped for this sender.
                binding.Recalculate(Document, Shaft);

                updatePreview = false;
                updateFragment = false;
                LoadInput();
            }
            else if (sender as NumericInputControl is NumericInputControl numeric)
            {
                // OnNumericChanged does its own save, relocation and reload before the common tail
                // runs.
                OnNumericChanged(numeric, e);
            }
            else if (sender as ToggleControl is ToggleControl toggle)
            {
                // OnTogglePressed updates the input; the geometry is then recomputed and the
                // controls reloaded here.
                OnTogglePressed(toggle);
                shaftInput.Geometry.Recalculate();
                LoadInput();
            }
            else if (sender is StepToolOutLocationSelect || sender is StepToolOutStandardSelect)
            {
                // A change of tool-out location or standard resets the tool-out type selector to
                // its first entry, with its events suppressed, before saving.
                if (_dialog.ShaftStepEdit.StepDimensions.CurrentEdgeDialog() is ToolOutEdgeGeometryDialog toolOutDialog)
                {
                    using (toolOutDialog.ToolOutTypeSelect.SuppressEvents())
                    {
                        toolOutDialog.ToolOutTypeSelect.SelectedIndex = 0;
                    }
                }
                SaveInput();
                LoadInput();
            }
            else if (sender is CenterHoleStandardSelect centerSelect)
            {
                // A new center hole standard calls ResetUseValue on the standard data and
                // recomputes its input before the geometry.
                if (step.Body is CenterHoleStepInput centerHole)
                {
                    centerHole.SelectedStandard = centerSelect.SelectedEnum;
                    centerHole.StandardData.ResetUseValue();
                    centerHole.StandardData.RecalculateInput();
                    shaftInput.Geometry.Recalculate();
                    LoadInput();
                }
            }
            else if (sender is ShaftCenterHoleSelect)
            {
                // The center hole select is saved first; only when the step body is a center hole
                // is the standard data reset, reloaded through GetStandardData and recomputed.
                SaveInput();
                if (step.Body is CenterHoleStepInput centerHole)
                {
                    centerHole.StandardData.ResetUseValue();
                    centerHole.StandardData.GetStandardData();
                    centerHole.StandardData.RecalculateInput();
                    shaftInput.Geometry.Recalculate();
                    LoadInput();
                }
            }
            else if (sender is ConeSideSelect)
            {
                // Switching the cone side swaps the cone step's two diameters after saving.
                SaveInput();
                if (step != null && step?.Body is ConeStepInput coneInput)
                {
                    coneInput.SwitchDiameters();
                    LoadInput();
                }
            }
            else if (sender is Wheel.LeadingAxisSelect)
            {
                // A leading axis change is saved, and then only the shaft is relocated.
                SaveInput();
                ShaftBindingManager.RelocateShaft(Document, Shaft);
            }
            else if (sender is EdgeBindingSelect ||
                sender is Plugin.SplineJoints.ParentSelect ||
                sender == stepDimensions.StartBindingGroup.StepLocationSelect ||
                sender == stepDimensions.EndBindingGroup.StepLocationSelect
                )
            {
                // Start edge binding controls. A location change moves the edge info to the new
                // location and resets its selected item; the other controls are saved normally. If
                // the edge has binding info and drives the shaft binding, the wheel or shaft
                // binding is initialized from it again. Any edge with info then updates its
                // dependents, recalculates the binding, relocates the shaft, applies changes and
                // recomputes coordinates.
                if (sender == stepDimensions.StartBindingGroup.EdgeBindingSelect ||
                    sender == stepDimensions.StartBindingGroup.ParentSelectControl ||
                    sender == stepDimensions.StartBindingGroup.StepLocationSelect
                    )
                {
                    var edge = step.Body.StartBindingInfo.DisplayedInstance;
                    // Read from the displayed edge instance before SaveInput runs.
                    bool isBindingType = bindingData.IsBindingSource(edge);
                    var info = edge as ShaftEdgeBindingInfo_ToShaftStep;
                    var wheelInfo = edge as ShaftEdgeBindingInfo_ToWheelHub;
                    if (sender == stepDimensions.StartBindingGroup.StepLocationSelect)
                    {
                        var lastLocation = stepDimensions.StartBindingGroup.StepLocationSelect;
                        info?.SetLocation(lastLocation.SelectedEnum);
                        info?.ResetSelectedItem(Document);
                    }
                    else
                    {
                        SaveInput();
                    }
                    shaftInput.Geometry.Recalculate();
                    if (edge != null)
                    {
                        if (bindingData is ShaftBindingToWheel toWheelBinding && isBindingType)
                            Shaft.Input.InitializeStepToWheel(wheelInfo, step, Document, EditedEdge.Left);
                        else if (bindingData is ShaftBindingToShaft toShaftBinding && isBindingType && info != null)
                        {
                            var connectedShaft = Document.GetObjectById(info.ShaftExternalOperationId);
                            // The edge of the connected step used by the shaft binding follows the
                            // edge the info is bound to: the left edge maps to the left edge, anything
                            // else to the right.
                            toShaftBinding.EdgeSideOfConnectedShaftStep = info.BindingEdge == Machinery.BindingOptions.ToLeftEdge ? EditedEdge.Left : EditedEdge.Right;
                            toShaftBinding.ConnectedLocation = info.SelectedStepLocation;
                            toShaftBinding.ShaftStepId = step.Id;
                            // A location change lets the binding pick a new item and writes it
                            // back to the edge info; otherwise the step id chosen in the edge info
                            // is pushed into the binding.
                            if (sender == stepDimensions.StartBindingGroup.StepLocationSelect)
                            {
                                toShaftBinding.ResetSelectedItem(Document);
                                info.SelectedStepId = toShaftBinding.SelectedItem;
                            }
                            else
                            {
                                toShaftBinding.SetSelectedItem(info.SelectedStepId);
                            }
                            Shaft.Input.InitializeStepToShaft(info, Document);
                        }
                        // Follow-up for any edge with binding info: dependents are updated, the
                        // shaft binding is recalculated and the shaft relocated before pending
                        // changes are applied and step coordinates recomputed for both flag
                        // values.
                        ShaftStepEdgeBindingManager.UpdateDependent(info);
                        edge.Update();
                        bindingData.Recalculate(Document, Shaft);
                        ShaftBindingManager.RelocateShaft(Document, Shaft);
                        docHandler?.ApplyChanges();
                        Shaft.UpdateStepCoodinates(Document, true);
                        Shaft.UpdateStepCoodinates(Document, false);
                    }
                }
                else if (sender == stepDimensions.EndBindingGroup.EdgeBindingSelect ||
                         sender == stepDimensions.EndBindingGroup.ParentSelectControl ||
                         sender == stepDimensions.EndBindingGroup.StepLocationSelect
                    )
                {
                    // The end edge version of the start branch. Here the binding-source check runs
                    // after SaveInput, and the wheel case is recognised by the binding's Type
                    // rather than by its class.
                    var edge = step.Body.EndBindingInfo.DisplayedInstance;
                    var info = edge as ShaftEdgeBindingInfo_ToShaftStep;
                    var wheelInfo = edge as ShaftEdgeBindingInfo_ToWheelHub;
                    if (sender == stepDimensions.EndBindingGroup.StepLocationSelect)
                    {
                        var lastLocation = stepDimensions.EndBindingGroup.StepLocationSelect;
                        info?.SetLocation(lastLocation.SelectedEnum);
                        info?.ResetSelectedItem(Document);
                    }
                    else
                    {
                        SaveInput();
                    }
                    bool isBindingType = bindingData.IsBindingSource(edge);
                    shaftInput.Geometry.Recalculate();

                    if (edge != null)
                    {
                        if (bindingData.Type == ShaftBindingTypes.ToWheel && isBindingType)
                            Shaft.Input.InitializeStepToWheel(wheelInfo, step, Document, EditedEdge.Right);
                        else if (bindingData is ShaftBindingToShaft toShaftBinding && isBindingType && info != null)
                        {
                            toShaftBinding.SelectedItem = info.SelectedStepId;
                            toShaftBinding.EdgeSideOfConnectedShaftStep = info.BindingEdge == Machinery.BindingOptions.ToLeftEdge ? EditedEdge.Left : EditedEdge.Right;
                            toShaftBinding.ConnectedLocation = info.SelectedStepLocation;
                            toShaftBinding.ShaftStepId = step.Id;
                            if (sender == stepDimensions.EndBindingGroup.StepLocationSelect)
                            {
                                toShaftBinding.ResetSelectedItem(Document);
                                info.SelectedStepId = toShaftBinding.SelectedItem;
                            }
                            else
                            {
                                toShaftBinding.SetSelectedItem(info.SelectedStepId);
                            }
                            Shaft.Input.InitializeStepToShaft(info, Document);
                        }
                        ShaftStepEdgeBindingManager.UpdateDependent(info);
                        edge.Update();
                        bindingData.Recalculate(Document, Shaft);
                        ShaftBindingManager.RelocateShaft(Document, Shaft);
                        docHandler?.ApplyChanges();
                        Shaft.UpdateStepCoodinates(Document, true);
                        Shaft.UpdateStepCoodinates(Document, false);
                    }
                }
                // Controls are reloaded once, after whichever edge was handled.
                LoadInput();
            }
            else if (sender is ProxyOnShaftStepSelect || sender is GearingEntityTypeSelect)
            {
                // Proxy placement and gearing entity changes are saved, recomputed and reloaded,
                // then the method returns without the tail or a preview.
                SaveInput();
                shaftInput.Geometry.Recalculate();
                LoadInput();
                updatePreview = false;
                return;
            }
            else
            {
                // Any other sender: save, recompute, load, then the common tail.
                SaveInput();
                shaftInput.Geometry.Recalculate();
                LoadInput();
            }

            // Runs only while a change session is open. The shaft is relocated, coordinates are
            // updated and the shaft is relocated again, so the second relocation uses the
            // coordinates just computed.
            if (updateFragment && docHandler?.IsChanging == true)
            {
                ShaftBindingManager.RelocateShaft(Document, Shaft);
                Shaft.UpdateStepCoodinates(Document, false);
                ShaftBindingManager.RelocateShaft(Document, Shaft);
            }

            // A machining allowance edit refreshes the preview only while the matching
            // as-workpiece toggle is on.
            if (updatePreview)
            {
                updatePreview = UpdatePreviewByMachiningAllowanceNumeric(sender as NumericInputControl);
            }

            // GeometryRecalculation clears the diagnostics before the model calculation, and
            // RecalcDiagnostics then fills them again from the geometry hints.
            GeometryRecalculation(this);
            RecalcDiagnostics();
            ShaftCommand.ReinitAutomenuAndButtons();
            _dialog.Preview.UpdateData(this);
            // The preview runs only if no branch left IsSaved set.
            if (updatePreview && !IsSaved)
                HandlePreviewModel();
            // A final geometry recalculation comes before ApplyChanges, which closes the session
            // opened at the start.
            shaftInput.Geometry.Recalculate();
            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// Applies a toggle click to the input of the selected step. The checks run in a fixed
        /// order, and the first matching group returns: tool-out left edge, tool-out right edge,
        /// bevel workpiece reversal, disk mirroring, blind hole reversal, then center hole
        /// reversal. The tool-out groups return for any toggle once their dialog and edge types
        /// match, so the later checks are reached only when neither tool-out group matched. The
        /// rest form an else-if chain that falls back to SaveInput.
        /// </summary>
        internal void OnTogglePressed(ToggleControl tgl)
        {
            var step = Input.Geometry.SelectedStep;
            var modification = step.Modification;
            if (_dialog.ShaftStepEdit.StepDimensions.LeftEdgeDialog is ToolOutEdgeGeometryDialog leftEdgeDialog &&
                this.Shaft.CurrentStep.LeftEdge is ToolOutInput toolOutLeftEdge)
            {
                if (tgl == leftEdgeDialog.AsWorkpieceFace)
                {
                    // An indeterminate IsChecked (null) counts as off; every toggle below uses the
                    // same ?? false.
                    toolOutLeftEdge.AsWorkpieceFace = leftEdgeDialog.AsWorkpieceFace.IsChecked ?? false;
                }

                if (tgl == leftEdgeDialog.AsWorkpieceCylinder)
                {
                    toolOutLeftEdge.AsWorkpieceCylinder = leftEdgeDialog.AsWorkpieceCylinder.IsChecked ?? false;
                }

                if (tgl == leftEdgeDialog.IsAngleRoundingActive)
                {
                    toolOutLeftEdge.AngleRoundingDependent = leftEdgeDialog.IsAngleRoundingActive.IsChecked ?? false;
                }
                return;
            }

            if (_dialog.ShaftStepEdit.StepDimensions.RightEdgeDialog is ToolOutEdgeGeometryDialog rightEdgeDialog &&
                this.Shaft.CurrentStep.RightEdge is ToolOutInput toolOutRightEdge)
            {
                if (tgl == rightEdgeDialog.AsWorkpieceFace)
                {
                    toolOutRightEdge.AsWorkpieceFace = rightEdgeDialog.AsWorkpieceFace.IsChecked ?? false;
                }

                if (tgl == rightEdgeDialog.AsWorkpieceCylinder)
                {
                    toolOutRightEdge.AsWorkpieceCylinder = rightEdgeDialog.AsWorkpieceCylinder.IsChecked ?? false;
                }

                if (tgl == rightEdgeDialog.IsAngleRoundingActive)
                {
                    toolOutRightEdge.AngleRoundingDependent = rightEdgeDialog.IsAngleRoundingActive.IsChecked ?? false;
                }
                return;
            }

            if (_dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog is BevelWorpieceDimensionsDialog bevelDialog &&
                step.Body is BevelWorpieceStepInput bevelInput &&
                tgl == bevelDialog.ReversedToggle)
            {
                // Reversal toggles flip the stored flag instead of copying IsChecked.
                bevelInput.IsReversed = !bevelInput.IsReversed;
                return;
            }
            if (_dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog is DiskBodyDimensionsDialog diskDialog &&
                step.Body is DiskStepInput diskStepIn &&
                tgl == diskDialog.RightSlotDimensions.MirroredToggle)
            {
                // Mirroring the disk also rebuilds the right slot's edge dialog for the type of
                // its inner-diameter edge.
                diskStepIn.Mirrored = !diskStepIn.Mirrored;
                var edgeElementType = diskStepIn.RightSlot.InnerDiameterEdge.Type;
                diskDialog.RightSlotDimensions.CastEdgeDialog(edgeElementType);
                return;
            }

            if (_dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog is BlindHoleDimensionsDialog holeDialog &&
            step.Body is BlindHoleStepInput holeInput &&
            tgl == holeDialog.ReversedToggle)
            {
                holeInput.IsReversed = !holeInput.IsReversed;
                return;
            }

            if (_dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog is CenterHoleDimensionsDialog centerHoleDialog &&
                step.Body is CenterHoleStepInput centerHoleInput &&
                tgl == centerHoleDialog.ReversedToggle)
            {
                centerHoleInput.IsReversed = !centerHoleInput.IsReversed;
                return;
            }

            // Makes the gear modification the main shaft binding source, or clears it; see
            // SetModificationGearingAsMainBindingSource.
            if (tgl == _dialog.ShaftStepEdit.StepDimensions.StepModification.UseAsMainShaftBinding)
            {
                SetModificationGearingAsMainBindingSource(step, tgl.IsChecked ?? false);
            }
            else if (tgl == _dialog.ShaftStepEdit.StepDimensions.StepModification.ReverseToggle)
            {
                // When the modification already drives the shaft binding, the shaft is made
                // dependent on the gear again after the reversal changes.
                modification.Reversed = tgl.IsChecked ?? false;
                if (!modification.IsEmpty() && modification.IsMainBindingSource)
                {
                    ShaftBindingManager.SetShaftDependentOnGear(Shaft, step, Document, true);
                }
            }
            else if (tgl == _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog.StartBindingGroup.ReverseToggle)
            {
                // Reversing a start edge binding applies only to wheel and shaft edges, and only
                // when that edge is the binding source; the binding is then reversed, recalculated
                // and the shaft relocated.
                var edge = step.Body.StartBindingInfo.DisplayedInstance;
                if (edge.Type != EdgeBindType.ToWheel && edge.Type != EdgeBindType.ToShaft)
                {
                    return;
                }
                var bindInfo = Shaft.Input.BindingInformation;
                if (bindInfo.IsBindingSource(edge))
                {
                    bindInfo.IsReversed = tgl.IsChecked ?? false;
                    bindInfo.Recalculate(Document, Shaft);
                    ShaftBindingManager.RelocateShaft(Document, Shaft);
                }
            }
            else if (tgl == _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog.EndBindingGroup.ReverseToggle)
            {
                var edge = step.Body.EndBindingInfo.DisplayedInstance;
                if (edge.Type != EdgeBindType.ToWheel && edge.Type != EdgeBindType.ToShaft)
                {
                    return;
                }
                var bindInfo = Shaft.Input.BindingInformation;
                // For the end edge, the binding itself must also be a wheel or shaft binding.
                if (bindInfo.IsBindingSource(edge) && (bindInfo is ShaftBindingToWheel || bindInfo is ShaftBindingToShaft))
                {
                    bindInfo.IsReversed = tgl.IsChecked ?? false;
                    bindInfo.Recalculate(Document, Shaft);
                    ShaftBindingManager.RelocateShaft(Document, Shaft);
                }
            }
            else if (tgl == _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog.StartBindingGroup.UseAsMainShaftBindingToggle)
            {
                SetUseAsMainBindingOnEdgeToggle(step, EditedEdge.Left, tgl);
            }
            else if (tgl == _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog.EndBindingGroup.UseAsMainShaftBindingToggle)
            {
                SetUseAsMainBindingOnEdgeToggle(step, EditedEdge.Right, tgl);
            }
            else if (tgl == _dialog.BindingTab.UseAsMainShaftBindingToggle)
            {
                // The binding tab's main-binding toggle clears every main-source flag on all steps
                // and resets the shaft binding, whatever the toggle's new state.
                ReleaseModificationBindings();
                Input.ResetBinding(Document);
            }
            else if (_dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog is ConeDimensionsDialog coneDialog &&
                step.Body is ConeStepInput coneInput)
            {
                if (tgl == coneDialog.Diameter1Toggle)
                {
                    coneInput.IsLeftDiameterEqualToNear = tgl.IsChecked ?? false;
                }

                if (tgl == coneDialog.Diameter2Toggle)
                {
                    coneInput.IsRightDiameterEqualToNear = tgl.IsChecked ?? false;
                }

                // The angle toggle and the taper control's enable toggle drive the same flag in
                // opposite senses: a checked angle toggle makes the taper not the main input,
                // while a checked taper toggle makes it the main input.
                if (tgl == coneDialog.IsAngleEnabled)
                {
                    coneInput.TaperValue.UsedAsMainInput = !(tgl.IsChecked ?? false);
                }

                if (tgl == coneDialog.ConeTaperControl.IsEnableToggle)
                {
                    coneInput.TaperValue.UsedAsMainInput = tgl.IsChecked ?? false;
                }
            }
            else
            {
                var modificationDialog = _dialog.ShaftStepEdit.StepDimensions.StepModification;
                var modificationInput = Input.Geometry.SelectedStep.Modification;
                if (tgl == modificationDialog.ReverseToggle)
                {
                    modificationInput.Reversed = tgl.IsChecked ?? false;

                    var transformInput = modificationInput.TransformInput();
                    var shaftLCS = Shaft.BaseLCS?.Value;
                    if (modificationInput.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
                    {
                        // When the gear follows the shaft, its LCS is bound to the shaft's base
                        // LCS, which may be null here.
                        Machinery.GearingAndJointHelper.BindLCSToShaft(transformInput, shaftLCS, Document);
                    }

                    if (modificationInput.RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear && modificationInput.IsMainBindingSource)
                        Input.BindingInformation.IsReversed = tgl.IsChecked ?? false;
                }
                else
                {
                    // Toggles not matched above are written through SaveInput.
                    SaveInput();
                }
            }
        }

        /// <summary>
        /// Makes one edge of the step the only main binding source, or makes no edge the source.
        /// All flags are cleared first, so at most this edge stays set. When the toggle is checked,
        /// a wheel-hub edge initializes a wheel binding and an LCS edge an LCS binding, while other
        /// edge types only keep the flag. When it is unchecked, the shaft binding is reset.
        /// </summary>
        private void SetUseAsMainBindingOnEdgeToggle(ShaftStepInput step, EditedEdge edge, ToggleControl tgl)
        {
            var edgeBindInfo = edge == EditedEdge.Left ? step.Body.StartBindingInfo : step.Body.EndBindingInfo;
            ReleaseModificationBindings();
            edgeBindInfo.IsMainBindingSource = tgl.IsChecked ?? false;
            if (edgeBindInfo.IsMainBindingSource)
            {
                if (edgeBindInfo.Type == EdgeBindType.ToWheel && edgeBindInfo is ShaftEdgeBindingInfo_ToWheelHub wheelInfo)
                {
                    Shaft.Input.InitializeStepToWheel(wheelInfo, step, Document, edge);
                }
                else if (edgeBindInfo.Type == EdgeBindType.ToLCS && edgeBindInfo is ShaftEdgeBindingInfo_ToLCS lcsInfo)
                {
                    Shaft.Input.InitializeStepBindingToLCS(step, Document, lcsInfo.BindingLCS, Shaft, edge);
                }
            }
            else
            {
                Shaft.Input.ResetBinding(Document);
            }
        }

        /// <summary>
        /// Marks a gear modification as the main binding source. It acts only when the modification
        /// binds the shaft to the gear and has a connected operation; otherwise it returns without
        /// changes. Other sources are cleared first unless releaseOther is false. Unchecking resets
        /// the shaft binding; checking drops the shaft's binding reference and makes the shaft
        /// dependent on the gear.
        /// </summary>
        private void SetModificationGearingAsMainBindingSource(ShaftStepInput? step, bool isChecked, bool releaseOther = true)
        {
            if (step == null)
                return;

            var modification = step.Modification;
            if (modification.RelationByBindingAlongAxis != ShaftGearRelations.BindShaftToGear)
                return;

            var connectedProxyOperation = modification.ConnectedProxyOperation;
            // Because connectedProxyOperation holds the same value, this returns exactly when no
            // operation is connected.
            if (step.Modification.ConnectedProxyOperation == null
                && !(connectedProxyOperation?.ConstObject is TFlex.Gears.Plugin.GearPair or TFlex.Gears.Plugin.BevelGearPair or TFlex.Gears.Plugin.Worm.WormGearPair))
                return;

            if (releaseOther)
                ReleaseModificationBindings();

            modification.IsMainBindingSource = isChecked;

            var binding = Input.BindingInformation;
            var shaftBinding = Shaft.Binding;
            if (!isChecked)
            {
                Shaft.Input.ResetBinding(Document);
                return;
            }

            shaftBinding.SetReference(null);
            ShaftBindingManager.SetShaftDependentOnGear(Shaft, connectedProxyOperation, step, Document, false);
        }

        /// <summary>
        /// Clears the main-source flag on the modification and on both edge infos of every outer
        /// and internal step, so a caller can then set exactly one source.
        /// </summary>
        private void ReleaseModificationBindings()
        {
            var outerSteps = Input.Geometry.OuterShaftSteps.List;
            var internalSteps = Input.Geometry.InternalShaftSteps.List;
            outerSteps.ForEach(it =>
            {
                it.Modification.IsMainBindingSource = false;
                it.Body.StartBindingInfo.IsMainBindingSource = false;
                it.Body.EndBindingInfo.IsMainBindingSource = false;
            });
            internalSteps.ForEach(it =>
            {
                it.Modification.IsMainBindingSource = false;
                it.Body.StartBindingInfo.IsMainBindingSource = false;
                it.Body.EndBindingInfo.IsMainBindingSource = false;
            });
        }

        /// <summary>
        /// Handles the dialog buttons: opening the strength window, cutting the offset part off a
        /// step at its start or end, reversing the axis direction, and releasing an edge's plugin
        /// entity binding. Any other button does nothing here.
        /// </summary>
        private void OnButtonPressed(Dialogs.ButtonControl button)
        {
            var docHandler = Shaft.DocumentChangeHandler;
            var currentBinding = Shaft.Input.BindingInformation;
            var selectedStep = Shaft.Input.Geometry.SelectedStep;
            var geometryInput = Shaft.Input.Geometry;
            var stepDimensions = _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog;
            var strength = Shaft.Input.Strength;
            if (button == _dialog.StrengthMainSettings.StrengthCalculation)
            {
                Input.StrengthCalculation.IsGeometryChanged = true;
                UpdateEpureResults = true;
                Shaft.Input.UpdateExternalInput();
                strengthWindow = new ShaftStrengthCalculationWindow(this);
                strengthWindow.DialogEvents.InputChanged += OnStrengthModalWindowChanged;
                strengthWindow.LoadSupportList.IconClicked += OnStrengthIconClick;
                strength.UpdateList();
                UpdateModalWindow();
            }
            else if (button == stepDimensions.StartBindingGroup.OffsetControl.CutButton)
            {
                var edgeBindInfo = selectedStep.Body.StartBindingInfo;
                docHandler?.BeginChanges();

                var edge = EdgeOfShaftStep.Start;
                var edgeToUpdate = EditedEdge.Right;
                var step = selectedStep;
                var splittedSteps = Input.Geometry.SplitOffOffsetPartOfStepWithGearing(edge, step);
                var (newLeftStep, newRightStep) = splittedSteps;
                newLeftStep.UpdateReferences(geometryInput, geometryInput.HandledList);
                newRightStep.UpdateReferences(geometryInput, geometryInput.HandledList);
                if (currentBinding.IsBindingSource(edgeBindInfo))
                {
                    var newLeftStepBody = newLeftStep.Body.Length;
                    var newRightStepBody = newRightStep.Body.Length;
                    double newRightStepBLengthInNewLeftStepBodyUnit = newRightStepBody.Unit.ConvertTo(newLeftStepBody.Unit, newRightStepBody.Value);
                    newRightStep.Body.Length.Value = newRightStepBLengthInNewLeftStepBodyUnit - newLeftStepBody.Value;
                }
                ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);

                ShaftBindingManager.UpdateBindingByDivision(Document, newLeftStep, newRightStep, step, Shaft, edgeToUpdate);
                CheckExternalOperatinonLink(newLeftStep, newRightStep, step);

                selectedStep = Shaft.Input.Geometry.SelectedStep;
                Shaft.RecalculateCoordinatesByLengths();
                Shaft.UpdateStepCoodinates(Document, true);
                currentBinding = Shaft.Input.BindingInformation;
                currentBinding.Recalculate(Document, Shaft);
                UpdateCutOffset(EdgeOfShaftStep.Start, newLeftStep);
                UpdateCutOffset(EdgeOfShaftStep.End, newRightStep);

                _dialog.Preview.UpdateData(this);
                RecalcDiagnostics();
                ShaftCommand.ReinitAutomenuAndButtons();
                CheckList();
                Shaft.Input.Geometry.Recalculate();
                UpdateInputDisplay();
                docHandler?.ApplyChanges();
            }
            else if (button == stepDimensions.EndBindingGroup.OffsetControl.CutButton)
            {
                docHandler?.BeginChanges();
                var edge = EdgeOfShaftStep.End;
                var edgeToUpdate = EditedEdge.Left;
                var edgeBindInfo = selectedStep.Body.EndBindingInfo;
                var step = selectedStep;
                var splittedSteps = Input.Geometry.SplitOffOffsetPartOfStepWithGearing(edge, step);
                var (newLeftStep, newRightStep) = splittedSteps;
                newLeftStep.UpdateReferences(geometryInput, geometryInput.HandledList);
                newRightStep.UpdateReferences(geometryInput, geometryInput.HandledList);
                if (currentBinding.IsBindingSource(edgeBindInfo))
                {
                    var newLeftStepBody = newLeftStep.Body.Length;
                    var newRightStepBody = newRightStep.Body.Length;
                    double newRightStepBLengthInNewLeftStepBodyUnit = newLeftStepBody.Unit.ConvertTo(newRightStepBody.Unit, newLeftStepBody.Value);
                    newLeftStep.Body.Length.Value = newRightStepBLengthInNewLeftStepBodyUnit - newRightStepBody.Value;
                }
                ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);

                ShaftBindingManager.UpdateBindingByDivision(Document, newLeftStep, newRightStep, step, Shaft, edgeToUpdate);
                CheckExternalOperatinonLink(newLeftStep, newRightStep, step);

                selectedStep = Shaft.Input.Geometry.SelectedStep;
                Shaft.RecalculateCoordinatesByLengths();
                Shaft.UpdateStepCoodinates(Document, true);
                currentBinding = Shaft.Input.BindingInformation;
                currentBinding.Recalculate(Document, Shaft);
                UpdateCutOffset(EdgeOfShaftStep.End, selectedStep);
                UpdateCutOffset(EdgeOfShaftStep.Start, selectedStep.Next);

                _dialog.Preview.UpdateData(this);
                RecalcDiagnostics();
                ShaftCommand.ReinitAutomenuAndButtons();
                CheckList();
                Shaft.Input.Geometry.Recalculate();
                UpdateInputDisplay();
                docHandler?.ApplyChanges();
            }
            else if (button == _dialog.BindingTab.ChangeAxisDirectionButton)
            {
                SaveInput();
                ShaftBindingManager.RelocateShaft(Document, Shaft);
            }
            else if (button == stepDimensions.StartBindingGroup.PluginEntityReleaseButton)
            {
                RemoveEdgeBinding(EdgeOfShaftStep.Start);
                ShaftStepEdgeBindingManager.ResetBinding(selectedStep, EdgeOfShaftStep.Start);
                ShaftUtils.HandleStartLCSOnShaftSteps<LCS>(selectedStep, null);
                ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);
                LoadInput();
            }
            else if (button == stepDimensions.EndBindingGroup.PluginEntityReleaseButton)
            {
                RemoveEdgeBinding(EdgeOfShaftStep.End);
                ShaftStepEdgeBindingManager.ResetBinding(selectedStep, EdgeOfShaftStep.End);
                ShaftUtils.HandleEndLCSOnShaftSteps<LCS>(selectedStep, null);
                ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);
                LoadInput();
            }
        }

        private void CheckExternalOperatinonLink(ShaftStepInput newLeftStep, ShaftStepInput newRightStep, ShaftStepInput currentStep)
        {
            var exOperId = currentStep.Modification.ConnectedProxyObjectId;

            if (newLeftStep.Modification.ConnectedProxyObjectId == exOperId)
            {
                var step = newLeftStep.Id;
                var op = newLeftStep.Modification.ConnectedProxyOperation;
            }
            else if (newRightStep.Modification.ConnectedProxyObjectId == exOperId)
            {
                var step = newRightStep.Id;
                var op = newRightStep.Modification.ConnectedProxyOperation;
            }
        }

        /// <summary>
        /// Zeroes the modification's begin offset when its binding option points at the given edge:
        /// Start clears it only for ToLeftEdge, End only for ToRightEdge. A null step, such as a
        /// missing next step after the last one, is ignored.
        /// </summary>
        private void UpdateCutOffset(EdgeOfShaftStep edge, ShaftStepInput step)
        {
            if (step == null)
                return;
            var modification = step.Modification;
            switch (edge)
            {
                case EdgeOfShaftStep.Start:
                    {
                        if (modification.BindingOption == Machinery.BindingOptions.ToLeftEdge)
                        {
                            modification.GeometryBeginOffset.Value = 0;
                        }
                    }
                    break;
                case EdgeOfShaftStep.End:
                    {
                        if (modification.BindingOption == Machinery.BindingOptions.ToRightEdge)
                        {
                            modification.GeometryBeginOffset.Value = 0;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Unbinds one edge of the selected step. If that edge is the binding source, the whole
        /// shaft binding is reset first; then the edge's binding and its info are reset and the
        /// shaft is relocated.
        /// </summary>
        private void RemoveEdgeBinding(EdgeOfShaftStep edge)
        {
            var step = Shaft.Input.Geometry.SelectedStep;
            var bindInfo = Shaft.Input.BindingInformation;
            var edgeBindInfo = edge == EdgeOfShaftStep.Start ? step.Body.StartBindingInfo : step.Body.EndBindingInfo;

            if (bindInfo.IsBindingSource(edgeBindInfo))
                Shaft.Input.ResetBinding(Document);

            ShaftStepEdgeBindingManager.ResetBinding(step, edge);
            edgeBindInfo.Reset();
            ShaftBindingManager.RelocateShaft(Document, Shaft);
        }

        /// <summary>
        /// Applies a numeric edit. Each branch saves and relocates in its own order, then a shared
        /// tail recomputes coordinates from lengths, the shaft binding and the geometry, and
        /// reloads the controls. The entity length branch returns before the tail when there is no
        /// step or no connected operation.
        /// </summary>
        private void OnNumericChanged(NumericInputControl numeric, EventArgs e)
        {
            var step = Shaft.CurrentStep;
            var bindInfo = Shaft.Input.BindingInformation;
            if (numeric == _dialog.ShaftStepEdit.StepDimensions.StepModification.GeometryBeginOffsetNumeric)
            {
                SaveInput();
                Shaft.UpdateStepCoodinates(Document, true);
            }
            else if (numeric == _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog.EndBindingGroup.OffsetControl.Numeric)
            {
                // The end offset is written into the displayed end edge info directly, before
                // SaveInput, and coordinates are recomputed from lengths before the relocation.
                RealParameter parameterValue = new RealParameter(numeric.Value, numeric.Unit);
                step.Body.EndBindingInfo.DisplayedInstance.SetOffsetChange(parameterValue, true);
                Shaft.RecalculateCoordinatesByLengths();
                SaveInput();
                ShaftBindingManager.RelocateShaft(Document, Shaft);
            }
            else if (numeric == _dialog.BindingTab.BindingCoordinateNumeric)
            {
                SaveInput();
                Shaft.RecalculateCoordinatesByLengths();
                ShaftBindingManager.RelocateShaft(Document, Shaft);
            }
            else if (numeric == _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog.StartBindingGroup.OffsetControl.Numeric)
            {
                RealParameter parameterValue = new RealParameter(numeric.Value, numeric.Unit);
                SaveInput();
                Shaft.RecalculateCoordinatesByLengths();
                ShaftBindingManager.RelocateShaft(Document, Shaft);
            }
            else if (numeric == _dialog.ShaftStepEdit.StepDimensions.StepModification.EntityLengthNumeric)
            {
                if (step == null)
                {
                    return;
                }
                var modification = step.Modification;
                var connectedProxyOperation = modification.ConnectedProxyOperation;
                var parameter = modification.EntityLength;
                if (connectedProxyOperation == null)
                {
                    return;
                }
                // The control is refreshed from the modification's entity length parameter before
                // saving.
                numeric.UpdateData(parameter, true, true);
                SaveInput();
                ShaftBindingManager.RelocateShaft(Document, Shaft);
            }
            else if (numeric == _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog.LengthNumeric)
            {
                SaveInput();
                Shaft.RecalculateCoordinatesByLengths();
                bindInfo.Recalculate(Document, Shaft);
                ShaftBindingManager.RelocateShaft(Document, Shaft);
            }
            else
            {
                SaveInput();
                ShaftBindingManager.RelocateShaft(Document, Shaft);
            }
            Shaft.RecalculateCoordinatesByLengths();
            bindInfo.Recalculate(Document, Shaft);
            Shaft.Input.Geometry.Recalculate();
            LoadInput();
        }

        /// <summary>
        /// Decides whether an edited numeric should refresh the preview. Non-numeric senders and
        /// other numerics return true. A machining allowance on a tool-out edge returns the state
        /// of the matching as-workpiece toggle (cylinder allowance to the cylinder toggle, face
        /// allowance to the face toggle), and an unchecked or indeterminate toggle gives false.
        /// </summary>
        private bool UpdatePreviewByMachiningAllowanceNumeric(NumericInputControl? numeric)
        {
            if (numeric == null)
                return true;

            if (_dialog.ShaftStepEdit.StepDimensions.LeftEdgeDialog is ToolOutEdgeGeometryDialog leftEdgeDialog)
            {
                if (numeric == leftEdgeDialog.MachiningAllowanceOnCylinder_z)
                    return leftEdgeDialog.AsWorkpieceCylinder.IsChecked ?? false;

                if (numeric == leftEdgeDialog.MachiningAllowanceOnFace_z)
                    return leftEdgeDialog.AsWorkpieceFace.IsChecked ?? false;
            }

            if (_dialog.ShaftStepEdit.StepDimensions.RightEdgeDialog is ToolOutEdgeGeometryDialog rightEdgeDialog)
            {
                if (numeric == rightEdgeDialog.MachiningAllowanceOnCylinder_z)
                    return rightEdgeDialog.AsWorkpieceCylinder.IsChecked ?? false;

                if (numeric == rightEdgeDialog.MachiningAllowanceOnFace_z)
                    return rightEdgeDialog.AsWorkpieceFace.IsChecked ?? false;
            }

            return true;
        }

        /// <summary>
        /// Clears the diagnostics, runs the full model data calculation and refreshes the dialog
        /// from it. Any exception is caught and discarded, which leaves the diagnostics empty until
        /// RecalcDiagnostics runs. Callers pass this as the handler.
        /// </summary>
        private void GeometryRecalculation(ShaftDialogHandler handler)
        {
            IsSaved = false;
            _diagnosticsHandler.ClearMessages();
            try
            {
                var calculationUnit = new ShaftModelDataCalculation(Shaft, Document);
                calculationUnit.Run();
                _dialog.Recalculate(handler);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Subscribes the list buttons at the indices the main dialog exposes; the outer and inner
        /// divide buttons share DivideInTwoEqualSteps, which always works on the current step.
        /// </summary>
        private void GeometryListButtonEvents()
        {
            int addAfterIndex = _dialog.MainDialog.AddAfterIndex;
            int addBeforeIndex = _dialog.MainDialog.AddBeforeIndex;
            int moveUpIndex = _dialog.MainDialog.MoveUpIndex;
            int moveDownIndex = _dialog.MainDialog.MoveDownIndex;
            int removeIndex = _dialog.MainDialog.RemoveIndex;
            int outerSplitIndex = _dialog.MainDialog.OuterDivideIndex;
            int innerSplitIndex = _dialog.MainDialog.InnerDivideIndex;
            var buttons = _dialog.MainDialog.ElementList.Buttons;
            buttons[addBeforeIndex].Clicked += AddStepBefore;
            buttons[addAfterIndex].Clicked += AddStepAfter;
            buttons[moveUpIndex].Clicked += MoveStepUp;
            buttons[moveDownIndex].Clicked += MoveStepDown;
            buttons[removeIndex].Clicked += RemoveStep;
            buttons[outerSplitIndex].Clicked += DivideInTwoEqualSteps;
            buttons[innerSplitIndex].Clicked += DivideInTwoEqualSteps;
        }

        /// <summary>
        /// Adds a step after the current one within one change session. The list and the display
        /// are refreshed first; then the geometry, diagnostics, bindings and coordinates are
        /// recomputed, the shaft is relocated and the preview rebuilt before the changes are
        /// applied.
        /// </summary>
        private void AddStepAfter(object? sender, EventArgs e)
        {
            var docHandler = Shaft.DocumentChangeHandler;
            docHandler?.BeginChanges();
            var selectedStep = Shaft.Input.Geometry.SelectedStep;
            var geometryInput = Shaft.Input.Geometry;
            Shaft.Input.Geometry.AddNewStepAfter();
            CheckList();
            UpdateInputDisplay();
            _dialog.Preview.UpdateData(this);

            Shaft.Input.Geometry.Recalculate();
            RecalcDiagnostics();
            ShaftCommand.ReinitAutomenuAndButtons();
            Shaft.CheckBindingObjectPresence();
            ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);
            LoadInput();
            Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
            Shaft.UpdateStepCoodinates(Document, false);
            ShaftBindingManager.RelocateShaft(Document, Shaft);
            HandlePreviewModel();
            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// Same flow as AddStepAfter, except that the binding is recalculated and the shaft
        /// relocated both right after the insertion and again at the end.
        /// </summary>
        private void AddStepBefore(object? sender, EventArgs e)
        {
            var docHandler = Shaft.DocumentChangeHandler;
            docHandler?.BeginChanges();
            var geometryInput = Shaft.Input.Geometry;
            Shaft.Input.Geometry.AddNewStepBefore();
            CheckList();
            UpdateInputDisplay();
            Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
            ShaftBindingManager.RelocateShaft(Document, Shaft);
            _dialog.Preview.UpdateData(this);

            Shaft.Input.Geometry.Recalculate();
            RecalcDiagnostics();
            ShaftCommand.ReinitAutomenuAndButtons();
            Shaft.CheckBindingObjectPresence();
            ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);
            LoadInput();
            Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
            Shaft.UpdateStepCoodinates(Document, false);
            ShaftBindingManager.RelocateShaft(Document, Shaft);
            HandlePreviewModel();
            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// Splits the current step into two parts, at fraction 0.5 measured from its start edge.
        /// The edge side passed to the binding update comes from the shaft binding: the LCS
        /// binding's edge side, the wheel binding's step edge side, or Left for any other binding.
        /// </summary>
        private void DivideInTwoEqualSteps(object? sender, EventArgs e)
        {
            var docHandler = Shaft.DocumentChangeHandler;
            docHandler?.BeginChanges();
            var binding = Shaft.Input.BindingInformation;
            var step = Shaft.CurrentStep;
            var geometry = Shaft.Input.Geometry;
            var edgeViewer = EditedEdge.Left;
            if (binding is ShaftStepBindingToLCS lcsInfo)
            {
                edgeViewer = lcsInfo.EdgeSide;
            }
            else if (binding is ShaftBindingToWheel toWheelInfo)
            {
                edgeViewer = toWheelInfo.EdgeSideOfShaftStep;
            }
            else
            {
                edgeViewer = EditedEdge.Left;
            }

            var edge = EdgeOfShaftStep.Start;
            var (leftStep, rightStep) = Shaft.Input.Geometry.DivideStepInTwoParts(step, edge, 0.5, splitInTwo: true);

            leftStep.UpdateReferences(geometry, geometry.HandledList);
            rightStep.UpdateReferences(geometry, geometry.HandledList);

            ShaftStepEdgeBindingManager.CheckEdgeDependence(geometry.HandledList);
            // If the division update returns false, it is run once more with the same arguments,
            // and its result is then ignored.
            if (!ShaftBindingManager.UpdateBindingByDivision(Document, leftStep, rightStep, step, Shaft, edgeViewer))
            {
                ShaftBindingManager.UpdateBindingByDivision(Document, leftStep, rightStep, step, Shaft, edgeViewer);
            }

            CheckExternalOperatinonLink(leftStep, rightStep, step);

            binding = Shaft.Input.BindingInformation;
            binding.Recalculate(Document, Shaft);

            Shaft.RecalculateCoordinatesByLengths();
            Shaft.UpdateStepCoodinates(Document, false);

            Shaft.Input.Geometry.Recalculate();
            CheckList();
            UpdateInputDisplay();

            _dialog.Preview.UpdateData(this);

            RecalcDiagnostics();
            ShaftCommand.ReinitAutomenuAndButtons();
            LoadInput();
            HandlePreviewModel();
            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// Moves the selected step up the list. Binding objects are checked before and after the
        /// move. If the selected step is a blind or center hole, its reverse flag is recomputed
        /// before the list, bindings and coordinates are refreshed.
        /// </summary>
        private void MoveStepUp(object? sender, EventArgs e)
        {
            var docHandler = Shaft.DocumentChangeHandler;
            docHandler?.BeginChanges();
            Shaft.CheckBindingObjectPresence();
            var geometryInput = Shaft.Input.Geometry;
            geometryInput.StepMoveUp();
            var step = geometryInput.SelectedStep;
            if (step.Body is BlindHoleStepInput)
                (step.Body as BlindHoleStepInput)?.UpdateReverseOnCreate();
            else if (step.Body is CenterHoleStepInput)
                (step.Body as CenterHoleStepInput)?.UpdateReverseOnCreate();
            CheckList();
            UpdateInputDisplay();
            Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
            ShaftBindingManager.RelocateShaft(Document, Shaft);
            _dialog.Preview.UpdateData(this);

            geometryInput.Recalculate();
            RecalcDiagnostics();
            ShaftCommand.ReinitAutomenuAndButtons();
            Shaft.CheckBindingObjectPresence();
            ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);
            LoadInput();
            Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
            Shaft.UpdateStepCoodinates(Document, false);
            ShaftBindingManager.RelocateShaft(Document, Shaft);
            HandlePreviewModel();
            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// MoveStepUp's counterpart for moving down, with the same recomputation order.
        /// </summary>
        private void MoveStepDown(object? sender, EventArgs e)
        {
            var docHandler = Shaft.DocumentChangeHandler;
            docHandler?.BeginChanges();
            var geometryInput = Shaft.Input.Geometry;
            Shaft.CheckBindingObjectPresence();
            geometryInput.StepMoveDown();
            var step = geometryInput.SelectedStep;
            if (step.Body is BlindHoleStepInput)
                (step.Body as BlindHoleStepInput)?.UpdateReverseOnCreate();
            else if (step.Body is CenterHoleStepInput)
                (step.Body as CenterHoleStepInput)?.UpdateReverseOnCreate();
            CheckList();
            UpdateInputDisplay();
            Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
            ShaftBindingManager.RelocateShaft(Document, Shaft);
            _dialog.Preview.UpdateData(this);

            geometryInput.Recalculate();
            RecalcDiagnostics();
            ShaftCommand.ReinitAutomenuAndButtons();
            Shaft.CheckBindingObjectPresence();
            ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);
            LoadInput();
            Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
            Shaft.UpdateStepCoodinates(Document, false);
            ShaftBindingManager.RelocateShaft(Document, Shaft);
            HandlePreviewModel();
            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// Deletes the selected step. Bindings are adjusted for the removal before the step leaves
        /// the list; then edge dependencies, references and coordinates are refreshed, the binding
        /// is recalculated and the shaft relocated. With no selected step it returns right after
        /// opening the change session.
        /// </summary>
        private void RemoveStep(object? sender, EventArgs e)
        {
            var docHandler = Shaft.DocumentChangeHandler;
            docHandler?.BeginChanges();
            var geometryInput = Shaft.Input.Geometry;
            var step = geometryInput.SelectedStep;
            if (step == null)
                return;

            ShaftBindingManager.UpdateBindingByStepRemoval(step, Shaft, Document);

            geometryInput.StepRemove(step);
            ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);
            geometryInput.UpdateReferences(Shaft);

            Shaft.RecalculateCoordinatesByLengths();

            Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
            CheckList();
            UpdateInputDisplay();

            ShaftBindingManager.RelocateShaft(Document, Shaft);

            Shaft.CheckBindingObjectPresence();
            Shaft.Input.Geometry.Recalculate();
            RecalcDiagnostics();
            ShaftCommand.ReinitAutomenuAndButtons();
            _dialog.Preview.UpdateData(this);

            LoadInput();
            Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
            Shaft.UpdateStepCoodinates(Document, false);
            ShaftBindingManager.RelocateShaft(Document, Shaft);
            HandlePreviewModel();
            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// Handles state changes of object select controls, and only for
        /// ObjectSelectControlStateUpdateEventArgs. Starting an edit sets the command's InputState
        /// so that OnObjectSelected routes the next pick; actually removing objects undoes the
        /// related binding. All branches share the change session opened here.
        /// </summary>
        private void OnSelectControlChanged(object? sender, EventArgs args)
        {
            if (ShaftCommand == null || args is not ObjectSelectControlStateUpdateEventArgs argsUp)
                return;
            var stepDimensions = _dialog.ShaftStepEdit.StepDimensions.MainDimensionsDialog;
            var modification = _dialog.ShaftStepEdit.StepDimensions.StepModification;
            var selectedStep = Shaft.CurrentStep;
            var geometryInput = Shaft.Input.Geometry;
            var docHandler = Shaft.DocumentChangeHandler;
            bool updatePreview = Shaft.Input.IsPreviewPrototypeMode;

            docHandler?.BeginChanges();
            Shaft.RecalculateCoordinatesByLengths();
            Shaft.CheckBindingObjectPresence();

            // Edge selects: a new edit waits for an end-point pick, and removing the object
            // unbinds that edge and refreshes labels. The step list is reloaded in both cases.
            if (sender == stepDimensions.EndBindingGroup.CircleEdgeOrLCSSelect)
            {
                if (argsUp.HasNewEditBegun)
                {
                    ShaftCommand.InputState = InputState.StepEndPoint;
                }
                else if (argsUp.HasActuallyRemovedObjects())
                {
                    RemoveEdgeBinding(EdgeOfShaftStep.End);
                    ShaftStepEdgeBindingManager.ResetBinding(selectedStep, EdgeOfShaftStep.End);
                    ShaftLabels?.Update();
                }
                _dialog.MainDialog.LoadList(this);
            }
            else if (sender == stepDimensions.StartBindingGroup.CircleEdgeOrLCSSelect)
            {
                if (argsUp.HasNewEditBegun)
                {
                    ShaftCommand.InputState = InputState.StepStartPoint;
                }
                else if (argsUp.HasActuallyRemovedObjects())
                {
                    RemoveEdgeBinding(EdgeOfShaftStep.Start);
                    ShaftStepEdgeBindingManager.ResetBinding(selectedStep, EdgeOfShaftStep.Start);
                    ShaftLabels?.Update();
                }
                _dialog.MainDialog.LoadList(this);
            }
            else if (sender == modification.ProxyObjectSelect)
            {
                if (selectedStep == null)
                    return;
                var connectedProxyOperation = selectedStep.Modification;

                // Removing the connected proxy. The parent information for rebuilding is captured
                // before the modification is reset. If the shaft binding LCS belonged to this
                // proxy, it is copied, and in a shaft-follows-gear relation all bindings on the
                // step are dropped. A deletion input built from the modification takes its
                // just-created flag and the RemoveFromShaftOrWheel action and is queued on the
                // shaft input. Bindings are then updated for the removal and the modification is
                // reset.
                if (argsUp.HasActuallyRemovedObjects())
                {
                    var externalOperation = Shaft.CurrentStep.Modification.ConnectedProxyOperation;
                    var parentInformation = Machinery.GearingAndJointHelper.GetParentInformationToBuild(externalOperation, connectedProxyOperation.EntityNumber);
                    var bindLCSInfo = selectedStep.Body.StartBindingInfo;
                    var bindCircleInfo = selectedStep.Body.EndBindingInfo;
                    RecheckShaftBindingByRelationChange(Shaft, connectedProxyOperation.ConnectedProxyOperation);


                    if (connectedProxyOperation.RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
                    {
                        ShaftStepEdgeBindingManager.ResetAllBindingsOnStep(selectedStep);
                    }
                    var proxyToDeleteInput = new ShaftStepModificationInput(connectedProxyOperation);

                    var parentInfoToDelete = Machinery.GearingAndJointHelper.GetParentInformationToDelete(externalOperation, connectedProxyOperation.EntityNumber);

                    Shaft.Input.AddProxiesToDelete(proxyToDeleteInput);
                    // The parent information captured before the deletion is copied into the
                    // deletion record.
                    parentInfoToDelete.Assign(parentInformation);


                    proxyToDeleteInput.IsJustCreatedInSubcommand = connectedProxyOperation.IsJustCreatedInSubcommand;
                    proxyToDeleteInput.Action = OwnerActionWithGear.RemoveFromShaftOrWheel;
                    Shaft.Input.AddProxiesToDelete(proxyToDeleteInput);

                    ShaftBindingManager.UpdateBindingByProxyRemoval(selectedStep, Shaft, Document);
                    ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);
                    connectedProxyOperation.Reset();
                    Shaft.UpdateReferences(Document);

                    Shaft.Input.Geometry.Recalculate();
                    ShaftCommand.InputState = InputState.Default;
                    ShaftLabels?.Update();
                }
                else if (argsUp.HasNewEditBegun)
                {
                    if (Command == null)
                    {
                        return;
                    }
                    // The input state awaiting the pick depends on the selected proxy type; a type
                    // not listed leaves the state unchanged.
                    if (sender == modification.ProxyObjectSelect)
                    {
                        if (connectedProxyOperation.SelectedProxyType == ShaftStepModification.CylinderGear)
                        {
                            ShaftCommand.InputState = InputState.GearSelection;
                        }
                        else if (connectedProxyOperation.SelectedProxyType == ShaftStepModification.Spline)
                        {
                            ShaftCommand.InputState = InputState.Spline;
                        }
                        else if (connectedProxyOperation.SelectedProxyType == ShaftStepModification.WormGear)
                        {
                            ShaftCommand.InputState = InputState.Worm;
                        }
                        else if (connectedProxyOperation.SelectedProxyType == ShaftStepModification.Key)
                        {
                            ShaftCommand.InputState = InputState.Key;
                        }
                        else if (connectedProxyOperation.SelectedProxyType == ShaftStepModification.None)
                        {
                            ShaftCommand.InputState = InputState.Default;
                        }
                        else if (connectedProxyOperation.SelectedProxyType == ShaftStepModification.BevelGear)
                        {
                            ShaftCommand.InputState = InputState.Bevel;
                        }
                        else
                        {
                            if (connectedProxyOperation.SelectedProxyType == ShaftStepModification.Fit)
                                ShaftCommand.InputState = InputState.Fit;

                        }
                    }
                }
            }
            else if (sender == _dialog.BindingTab.LeadingBindingSelect)
            {
                // Leading binding select: a new edit waits for an LCS pick. Removal resets the
                // shaft binding, updates the location and base LCS, and fixes the shaft fragment
                // and the preview fragment by their default LCS with no target.
                if (argsUp.HasNewEditBegun)
                {
                    ShaftCommand.InputState = InputState.ShaftBinding;
                }
                else if (argsUp.HasActuallyRemovedObjects())
                {
                    Shaft.Input.ResetBinding(Document);
                    Shaft.Input.BindingInformation.Recalculate(Document, Shaft);
                    ShaftBindingManager.UpdateShaftLocation(Shaft, docHandler);
                    Shaft.UpdateShaftBaseLCS(Document, docHandler);
                    if (Shaft.ShaftFragment.Value != null)
                    {
                        var fragment = Shaft.ShaftFragment.Value;
                        Shaft.Binding.SetReference(null);
                        fragment.FixByFragmentLCS(fragment.GetDefaultLCS(), null);
                    }
                    if (Shaft.ShaftPreview.Value != null)
                    {
                        var fragment = Shaft.ShaftPreview.Value;
                        fragment.FixByFragmentLCS(fragment.GetDefaultLCS(), null);
                    }
                    if (updatePreview)
                        HandlePreviewModel();
                    ShaftStepEdgeBindingManager.CheckEdgeDependence(geometryInput.HandledList);
                    ShaftLabels?.Update();
                }
            }

            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// Opens the connected gear or joint operation for editing as a subcommand. The document
        /// change holder is passed on to it, and its Exit event triggers OnExitUpdate. A step whose
        /// proxy type is None returns without action.
        /// </summary>
        private void EditProxy(object? sender, EventArgs args)
        {
            var objSelectControl = _dialog.ShaftStepEdit.StepDimensions.StepModification.ProxyObjectSelect;
            var docHandler = Shaft.DocumentChangeHandler;
            var step = Shaft.CurrentStep;
            var modification = step.Modification;
            if (step == null || step.Modification.SelectedProxyType == ShaftStepModification.None)
                return;

            var stepMod = step.Modification;
            var exOper = objSelectControl.GetObject<TFlex.Model.Model3D.ExternalOperation>();
            stepMod.AsSubCommandClicked = true;
            var blockHandler = docHandler?.TransferHolderForward();
            var inputData = Machinery.GearingAndJointHelper.InputDataConnector(stepMod, Document, ShaftCommand.ExternalOperation, blockHandler);
            inputData.IsEdited = true;
            modification.RelatedCommand = Machinery.GearingAndJointHelper.Edit(exOper, Document, inputData);
            if (modification.RelatedCommand != null)
            {
                modification.RelatedCommand.Exit += OnExitUpdate;
            }
        }

        /// <summary>
        /// Starts creating a gear or joint of the selected proxy type as a subcommand. The
        /// modification is set to follow the shaft (BindGearToShaft) with the CreateAsSubcommand
        /// action. The object select enters user insert with its events suppressed, and the base
        /// LCS is refreshed before the input data is built. When a command starts, the modification
        /// is marked as just created and its exit is routed to OnExitUpdate.
        /// </summary>
        private void CreateProxy(object? sender, EventArgs args)
        {
            var step = Shaft.CurrentStep;
            var modification = step.Modification;
            var stepLocation = step.StepLocationValue;

            var objSelectControl = _dialog.ShaftStepEdit.StepDimensions.StepModification.ProxyObjectSelect;
            var docHandler = Shaft.DocumentChangeHandler;
            if (step == null || step.Modification.SelectedProxyType == ShaftStepModification.None)
                return;

            var stepMod = step.Modification;
            docHandler?.BeginChanges();
            using (objSelectControl.SuppressEvents())
                objSelectControl.BeginUserInsert();
            TFProxyObjectsId typeId = Machinery.GearingAndJointHelper.Select(stepMod.SelectedProxyType);
            stepMod.Action = OwnerActionWithGear.CreateAsSubcommand;

            stepMod.RelationByBindingAlongAxis = ShaftGearRelations.BindGearToShaft;
            stepMod.AsSubCommandClicked = true;

            Shaft.UpdateShaftBaseLCS(Document, docHandler);
            var shaftLCS = Shaft.BaseLCS.Value;
            var exOper = objSelectControl.GetObject<TFlex.Model.Model3D.ExternalOperation>();
            var blockHandler = docHandler?.TransferHolderForward();
            var inputData = Machinery.GearingAndJointHelper.InputDataConnector(stepMod, Document, ShaftCommand.ExternalOperation, blockHandler);

            modification.RelatedCommand = Machinery.GearingAndJointHelper.Create(typeId, Document, inputData, ShaftCommand.ExternalOperation);

            if (modification.RelatedCommand != null)
            {
                modification.IsJustCreatedInSubcommand = true;
                modification.RelatedCommand.Exit += OnExitUpdate;
            }
        }

        /// <summary>
        /// Runs when the edit or create subcommand exits, and acts only while a change session is
        /// still open. If the subcommand produced no external operation, the session is cancelled.
        /// Otherwise the operation goes into the proxy select, the modification input is recomputed
        /// from it, the binding LCS is handled, and coordinates and the preview are refreshed.
        /// </summary>
        private void OnExitUpdate(object? sender, EventArgs args)
        {
            var docHandler = Shaft.DocumentChangeHandler;

            if (docHandler?.IsChanging != true)
                return;

            var selectedStep = Shaft.CurrentStep;
            var doc = docHandler.Document;
            var modification = selectedStep.Modification;
            var objSelectControl = _dialog.ShaftStepEdit.StepDimensions.StepModification.ProxyObjectSelect;
            modification.ResetExternalCalculators();
            if (selectedStep == null)
            {
                docHandler?.ApplyChanges();
                return;
            }

            var mod = selectedStep.Modification;
            var externalOperation = Machinery.GearingAndJointHelper.GetExternalOperation(modification.RelatedCommand);

            if (externalOperation == null)
            {
                docHandler?.CancelChanges();
                return;
            }

            objSelectControl.SetObject(externalOperation);
            mod.RecalculateInput(externalOperation);
            Machinery.GearingAndJointHelper.HandleBindingLCS(Shaft, externalOperation, doc, selectedStep);
            Shaft.RecalculateCoordinatesByLengths();
            Shaft.UpdateStepCoodinates(Document, true);
            using (objSelectControl.SuppressEvents())
            {
                objSelectControl.EndUserEdit();
            }
            UpdateInputDisplay();
            LoadInput();

            Shaft.Input.Geometry.Recalculate();
            Shaft.RecalculateCoordinatesByLengths();
            Shaft.UpdateStepCoodinates(Document, true);
            HandlePreviewModel();
        }

        /// <summary>
        /// A tab switch stores the selected tab index, reloads the controls and labels, and
        /// refreshes non-actual file links.
        /// </summary>
        private void TabChanged(object? sender, EventArgs args)
        {
            IsSaved = true;
            UpdateTabs();
            LoadInput();
            ShaftLabels?.Update();
            Document.FileLinks.RefreshNonActual();
        }

        /// <summary>
        /// With IsSaved true, the selected tab's index is stored in the geometry input; otherwise
        /// the stored index is applied to the dialog. The tab controls are rebuilt only when a tab
        /// change was recorded or independentUpdate is true. A rebuild resets the labels, gives
        /// each tab its dialog's parent, selects the stored index when it lies in 0..Count-1 (for
        /// example 2 with four tabs) and clears TabChanged.
        /// </summary>
        public void UpdateTabs(bool independentUpdate = false)
        {
            var geometryInput = Shaft.Input.Geometry;
            if (IsSaved)
                geometryInput.ActiveDimensionsTab = _dialog.ShaftStepEdit.StepDimensions.MainTab.Tabs.IndexOf(_dialog.ShaftStepEdit.StepDimensions.MainTab.SelectedTab);
            else
                _dialog.ShaftStepEdit.StepDimensions.SetSelectedTabId(geometryInput.ActiveDimensionsTab);

            var stepGeometry = _dialog.ShaftStepEdit.StepDimensions;
            if (!stepGeometry.TabChanged && !independentUpdate)
                return;
            using (stepGeometry.MainTab.SuppressEvents())
            {
                stepGeometry.MainDimensionsDialog.Parent.Label = Properties.Resources.IDS_Shaft_Geometry_MainGeometry;
                stepGeometry.LeftEdgeDialog.Parent.Label = Properties.Resources.IDS_Shaft_Geometry_LeftEdge;
                stepGeometry.RightEdgeDialog.Parent.Label = Properties.Resources.IDS_Shaft_Geometry_RightEdge;

                stepGeometry.StepDimsTab.Control = stepGeometry.MainDimensionsDialog.Parent;
                stepGeometry.LeftEdgeTab.Control = stepGeometry.LeftEdgeDialog.Parent;
                stepGeometry.RightEdgeTab.Control = stepGeometry.RightEdgeDialog.Parent;
                stepGeometry.ModificationTab.Control = stepGeometry.StepModification.Parent;

                if (stepGeometry.SelectedId >= 0 && stepGeometry.SelectedId <= stepGeometry.MainTab.Tabs.Count - 1)
                    stepGeometry.MainTab.SelectedTab = stepGeometry.MainTab.Tabs[stepGeometry.SelectedId];

                stepGeometry.TabChanged = false;
            }
        }

        /// <summary>
        /// Compares the selected tab's index with the stored one. When they are equal, TabChanged
        /// becomes true and nothing else changes; when they differ, TabChanged becomes false and
        /// the new index is stored.
        /// </summary>
        private void SaveSelection(object sender, EventArgs e)
        {
            var stepGeometry = _dialog.ShaftStepEdit.StepDimensions;
            int currentIndex = stepGeometry.MainTab.Tabs.IndexOf(stepGeometry.MainTab.SelectedTab);
            stepGeometry.TabChanged = stepGeometry.SelectedId == currentIndex;

            if (stepGeometry.TabChanged)
                return;

            stepGeometry.SelectedId = currentIndex;
        }

        /// <summary>
        /// Geometry editing stays enabled only while the handled step list holds at least one step.
        /// </summary>
        private void CheckList()
        {
            bool isEnable = true;
            if (Shaft.Input.Geometry.HandledList.List.Count == 0)
                isEnable = false;

            _dialog.IsEnabledGeometryEdit(isEnable);
        }

        /// <summary>
        /// Refreshes the step-type and edge-type controls from the input (IsSaved false), rebuilds
        /// the tabs unconditionally and reloads the controls.
        /// </summary>
        private void UpdateInputDisplay()
        {
            IsSaved = false;
            _dialog.ShaftStepEdit.StepDimensions.UpdateStepTypeData(this);
            _dialog.ShaftStepEdit.StepDimensions.UpdateEdgeTypeData(this);
            UpdateTabs(true);
            LoadInput();
        }

        /// <summary>
        /// Uses an object picked in the viewport according to ShaftCommand.InputState. Gear-type
        /// states take operations with three accepted type IDs, and spline, key and fit states take
        /// three other type IDs. An LCS pick in the binding state sets the main shaft binding.
        /// Start and end point states bind that edge of the current step to an LCS, node, wheel,
        /// another shaft, workplane or topology reference. After any non-default state, the
        /// geometry is recomputed and the state returns to Default.
        /// </summary>
        internal void OnObjectSelected(ModelObject? selectedObject)
        {
            if (Command == null)
                return;
            bool updatePreview = Shaft.Input.IsPreviewPrototypeMode;
            var selectedStep = Shaft.CurrentStep;
            if (selectedObject == null || selectedStep == null)
                return;

            var docHandler = Shaft.DocumentChangeHandler;

            void UpdateFragment()
            {
                ShaftBindingManager.RelocateShaft(Document, Shaft);
                docHandler?.ApplyChanges();
                Shaft.UpdateStepCoodinates(Document, true);
                Shaft.UpdateStepCoodinates(Document, false);

                if (updatePreview)
                    HandlePreviewModel();
            }

            var shaftBinding = Shaft.Input.BindingInformation;
            var edge = selectedStep.Body.StartBindingInfo;
            var edge2 = selectedStep.Body.EndBindingInfo;

            docHandler?.BeginChanges();
            Shaft.CheckBindingObjectPresence();
            // In the Default state nothing is used; only the change session opened above is
            // applied.
            if (ShaftCommand.InputState != InputState.Default)
            {
                if (selectedStep == null)
                    return;
                switch (ShaftCommand.InputState)
                {
                    case InputState.GearSelection:
                    case InputState.Bevel:
                    case InputState.Worm:
                        {
                            var modification = selectedStep.Modification;
                            // Only external operations with one of these three type IDs are
                            // accepted in the gear-type states.
                            if (selectedObject is TFlex.Model.Model3D.ExternalOperation op && (op.TypeID == 1 || op.TypeID == 4 || op.TypeID == 5))
                            {
                                if (modification.SelectedProxyType != ShaftStepModification.None)
                                {
                                    if (op == null)
                                        return;

                                    // Picking an operation that was queued for deletion takes it
                                    // off the queue.
                                    CheckInToDeleteList(Shaft, modification.EntityNumber, op);

                                    var lcsShaft = Shaft.BaseLCS.Value;
                                    var lcsGear = Machinery.GearingAndJointHelper.GetBaseLCS(modification.EntityNumber, op);
                                    var leadingAxisGear = Machinery.GearingAndJointHelper.GetLeadingAxis(modification.EntityNumber, op);
                                    var leadingAxisShaft = Connector.Wheel.LeadingAxis.X;

                                    // Whether the shaft already has a binding LCS decides the
                                    // relation. With one, the modification keeps its relation and
                                    // copies the computed reversal, where unknown counts as false.
                                    // Without one, the shaft becomes dependent on the gear as the
                                    // main binding source.
                                    bool shaftBindLCS = Shaft.Binding.Value != null;

                                    var isReversed = Machinery.GearingAndJointHelper.IsGearReversed(lcsShaft, leadingAxisShaft, lcsGear, leadingAxisGear, true) ?? false;
                                    if (shaftBindLCS)
                                    {
                                        modification.Reversed = isReversed;
                                    }

                                    modification.RecalculateInput(op);

                                    if (!shaftBindLCS)
                                    {
                                        modification.RelationByBindingAlongAxis = ShaftGearRelations.BindShaftToGear;
                                        modification.IsMainBindingSource = true;
                                    }

                                    if (modification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
                                    {
                                        ShaftBindingManager.SetGearDependentOnShaft(Shaft, op, selectedStep, Document, false);
                                    }
                                    else if (modification.RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
                                    {
                                        if (modification.IsMainBindingSource)
                                        {
                                            ShaftBindingManager.SetShaftDependentOnGear(Shaft, op, selectedStep, Document, false);
                                        }
                                        else
                                        {
                                            ShaftBindingManager.SetShaftDependentOnGearWhileBindingToLCS(Shaft, op, selectedStep, Document, false);
                                        }
                                        Shaft.UpdateStepCoodinates(Document, false);
                                        // For a bevel gear, both edge offsets of the step are
                                        // reset once the shaft follows the gear.
                                        if (modification.SelectedProxyType == ShaftStepModification.BevelGear)
                                        {
                                            selectedStep.Body.StartBindingInfo.ResetOffset();
                                            selectedStep.Body.EndBindingInfo.ResetOffset();
                                        }
                                    }

                                    LoadInput();
                                    Shaft.RecalculateCoordinatesByLengths();

                                    shaftBinding.Recalculate(Document, Shaft);
                                    Shaft.Input.Geometry.Recalculate();

                                    updatePreview = true;

                                    UpdateFragment();
                                }
                            }
                        }
                        break;
                    case InputState.ShaftBinding:
                        {
                            // Only an LCS pick changes the binding: it becomes the shaft's binding
                            // reference and the main LCS binding, and is applied, saved, relocated
                            // and recalculated. The fragment is refreshed for any pick.
                            if (selectedObject is TFlex.Model.Model3D.PointsLCS pointsLCS)
                            {
                                Shaft.Binding.SetReference(pointsLCS);

                                Shaft.Input.InitializeMainBindToLCS(pointsLCS, Document);
                                docHandler?.ApplyChanges();
                                SaveInput();
                                ShaftBindingManager.RelocateShaft(Document, Shaft);
                                GeometryRecalculation(this);
                            }
                            updatePreview = true;
                            UpdateFragment();
                        }
                        break;
                    case InputState.Spline:
                    case InputState.Key:
                    case InputState.Fit:
                        {
                            var modification = selectedStep.Modification;
                            if (modification.SelectedProxyType != ShaftStepModification.None)
                            {
                                // Only these three type IDs are accepted; the operation is taken
                                // from the assembly by its object id. The fragment is refreshed
                                // even when the pick was rejected.
                                if (selectedObject is TFlex.Model.Model3D.ExternalOperation op && (op.TypeID == 101 || op.TypeID == 100 || op.TypeID == 130))
                                {
                                    CheckInToDeleteList(Shaft, modification.EntityNumber, op);
                                    modification.Action = OwnerActionWithGear.TakeFromAssembly;
                                    modification.ConnectedProxyObjectId = op.GetObjectId();
                                    LoadInput();
                                }
                                updatePreview = true;
                                UpdateFragment();
                            }
                        }
                        break;
                    case InputState.StepEndPoint:
                        {
                            // The owning external operation of the pick is looked up first,
                            // falling back to the picked object itself when it is an operation;
                            // wheel and shaft picks are recognised through it below.
                            var parentExOperById = Machinery.GearingAndJointHelper.FindParentExternalOperation(selectedObject, Document);
                            if (parentExOperById == null)
                                parentExOperById = selectedObject as TFlex.Model.Model3D.ExternalOperation;
                            // An LCS pick binds the step's end to that LCS. It becomes the main
                            // binding source only when the shaft had no main LCS (id 0) and
                            // InitializeStepBindingToLCS returns true.
                            if (selectedObject is TFlex.Model.Model3D.PointsLCS pointsLCS)
                            {
                                var bindingInfo = Shaft.Input.BindingInformation;
                                var step = Shaft.CurrentStep;

                                ShaftStepEdgeBindingManager.InitLCSBind(pointsLCS, selectedStep, EdgeOfShaftStep.End);

                                ShaftUtils.HandleEndLCSOnShaftSteps(selectedStep, pointsLCS);

                                bool IsMainBindingStep = false;
                                if (bindingInfo is ShaftMainBindingToLCS lcsInput && lcsInput.LCSObjectId == 0)
                                {
                                    IsMainBindingStep = Shaft.Input.InitializeStepBindingToLCS(selectedStep, Document, pointsLCS, Shaft, EditedEdge.Right);
                                    Shaft.UpdateShaftBaseLCS(Document, docHandler);
                                }
                                // In every other case the flag is explicitly set to false.
                                step.Body.EndBindingInfo.IsMainBindingSource = IsMainBindingStep;
                                updatePreview = true;
                            }
                            else if (selectedObject is TFlex.Model.Model3D.Node3D node3D)
                            {
                                ShaftStepEdgeBindingManager.InitNodeEdgeBind(node3D, selectedStep, EdgeOfShaftStep.End);
                                edge2 = selectedStep.Body.EndBindingInfo;
                                // Edges of steps marked BeforeAnyLCSLast or AfterAnyLCSFirst are
                                // also updated with shaft relocation; the workplane and topology
                                // picks repeat this check.
                                if (selectedStep.StepRelationToLCS == StepRelatedToLCS.BeforeAnyLCSLast || selectedStep.StepRelationToLCS == StepRelatedToLCS.AfterAnyLCSFirst)
                                {
                                    edge2.UpdateWithShaftRelocation(docHandler);
                                }

                                Shaft.UpdateStepCoodinates(Document, true);
                                ShaftUtils.HandleEndNodeOnShaftSteps(selectedStep, node3D);
                                GeometryRecalculation(this);

                                updatePreview = true;
                            }
                            else if (parentExOperById != null && parentExOperById?.TypeID == 102)
                            {
                                var endInfo = ShaftStepEdgeBindingManager.InitWheelEdgeBind(parentExOperById, selectedStep, EdgeOfShaftStep.End);
                                edge2 = endInfo;

                                if (shaftBinding is ShaftMainBindingToLCS lcsInput && lcsInput.LCSObjectId == 0)
                                {
                                    Shaft.Input.InitializeStepToWheel(endInfo, Document);
                                    Shaft.UpdateShaftBaseLCS(Document, docHandler);
                                    edge2.IsMainBindingSource = true;
                                }
                                updatePreview = true;
                            }
                            else if (parentExOperById?.ConstObject is ProxyObjects.ShaftOperation connectedExOperShaft)
                            {
                                connectedExOperShaft.UpdateReferences(Document);
                                // A pick on another shaft binds to the first outer step of that
                                // shaft, at its left edge, and takes over the shaft binding only
                                // when no main LCS was set.
                                var connectedShaftStep = connectedExOperShaft.Input.Geometry.OuterShaftSteps.List.First();
                                var endInfo = ShaftStepEdgeBindingManager.InitShaftEdgeBind(parentExOperById, connectedShaftStep.Id, selectedStep, EdgeOfShaftStep.End, Machinery.BindingOptions.ToLeftEdge, connectedShaftStep.StepLocationValue);
                                edge2 = endInfo;

                                if (shaftBinding is ShaftMainBindingToLCS lcsInput && lcsInput.LCSObjectId == 0)
                                {
                                    Shaft.Input.InitializeStepToShaft(endInfo, Document);
                                    Shaft.UpdateShaftBaseLCS(Document, docHandler);
                                    edge2.IsMainBindingSource = true;
                                }
                                updatePreview = true;
                            }
                            else if (selectedObject is TFlex.Model.Model3D.Workplane workplane)
                            {
                                // Workplane and topology picks need a shaft LCS binding. With
                                // LCSObjectId 0 the break leaves the case at once and skips its
                                // recalculation and fragment update. If the new edge info is not
                                // valid, no coordinates or geometry are updated for it.
                                if (shaftBinding.LCSObjectId == 0)
                                {
                                    break;
                                }
                                var endInfo = ShaftStepEdgeBindingManager.InitWorkplaneEdgeBind(workplane, selectedStep, EdgeOfShaftStep.End);
                                docHandler?.ApplyChanges();
                                if (endInfo.IsValid)
                                {
                                    edge2 = endInfo;

                                    if (selectedStep.StepRelationToLCS == StepRelatedToLCS.BeforeAnyLCSLast || selectedStep.StepRelationToLCS == StepRelatedToLCS.AfterAnyLCSFirst)
                                    {
                                        edge2.UpdateWithShaftRelocation(docHandler);
                                    }

                                    Shaft.UpdateStepCoodinates(Document, true);
                                    Shaft.UpdateStepCoodinates(Document, false);

                                    GeometryRecalculation(this);
                                    updatePreview = true;
                                }
                            }
                            else if (selectedObject is TopolReference topolReference)
                            {
                                if (shaftBinding.LCSObjectId == 0)
                                {
                                    break;
                                }
                                var endInfo = ShaftStepEdgeBindingManager.InitTopolReferenceEdgeBind(topolReference, selectedStep, EdgeOfShaftStep.End);
                                docHandler?.ApplyChanges();
                                if (endInfo != null && endInfo.IsValid)
                                {
                                    edge2 = endInfo;

                                    if (selectedStep.StepRelationToLCS == StepRelatedToLCS.BeforeAnyLCSLast || selectedStep.StepRelationToLCS == StepRelatedToLCS.AfterAnyLCSFirst)
                                    {
                                        edge2.UpdateWithShaftRelocation(docHandler);
                                    }

                                    Shaft.UpdateStepCoodinates(Document, true);
                                    Shaft.UpdateStepCoodinates(Document, false);

                                    GeometryRecalculation(this);
                                    updatePreview = true;
                                }
                            }
                            // Every end-point pick that reaches this line ends with a geometry
                            // recalculation and a fragment refresh.
                            Shaft.Input.Geometry.Recalculate();
                            UpdateFragment();
                        }
                        break;
                    case InputState.StepStartPoint:
                        {
                            var parentExOperById = Machinery.GearingAndJointHelper.FindParentExternalOperation(selectedObject, Document);
                            if (parentExOperById == null)
                                parentExOperById = selectedObject as TFlex.Model.Model3D.ExternalOperation;
                            // A start-point LCS pick works like the end case, except that the
                            // main-source flag is written only when the binding's IsSetManualy is
                            // null.
                            if (selectedObject is TFlex.Model.Model3D.PointsLCS pointsLCS)
                            {
                                var lcs = Shaft.BaseLCS.Value;
                                var lcsBind = Shaft.Binding.Value;
                                var shaftInput2 = Shaft.Input;
                                var bindingData = shaftInput2.BindingInformation;
                                var shaftInputBindingAxis = bindingData.LeadingAxis;
                                var step = Shaft.CurrentStep;

                                bool? manualBind = bindingData.IsSetManualy;

                                ShaftUtils.HandleStartLCSOnShaftSteps(selectedStep, pointsLCS);

                                bool isMainBindingStep = false;
                                if (bindingData is ShaftMainBindingToLCS lcsInput && lcsInput.LCSObjectId == 0)
                                {
                                    isMainBindingStep = Shaft.Input.InitializeStepBindingToLCS(selectedStep, Document, pointsLCS, Shaft, EditedEdge.Left);
                                    Shaft.UpdateShaftBaseLCS(Document, docHandler);

                                }
                                if (manualBind == null)
                                {
                                    step.Body.StartBindingInfo.IsMainBindingSource = isMainBindingStep;
                                }

                                var previousStep = selectedStep.Previous;
                                updatePreview = true;
                            }
                            else if (selectedObject is TFlex.Model.Model3D.Node3D node3D)
                            {
                                ShaftStepEdgeBindingManager.InitNodeEdgeBind(node3D, selectedStep, EdgeOfShaftStep.Start);
                                edge = selectedStep.Body.StartBindingInfo;
                                if (selectedStep.StepRelationToLCS == StepRelatedToLCS.BeforeAnyLCSLast || selectedStep.StepRelationToLCS == StepRelatedToLCS.AfterAnyLCSFirst)
                                {
                                    edge.UpdateWithShaftRelocation(docHandler);
                                }

                                Shaft.UpdateStepCoodinates(Document, true);
                                ShaftUtils.HandleStartNodeOnShaftSteps(selectedStep, node3D);
                                GeometryRecalculation(this);
                                updatePreview = true;
                            }
                            else if (parentExOperById != null && parentExOperById?.TypeID == 102)
                            {
                                var startInfo = ShaftStepEdgeBindingManager.InitWheelEdgeBind(parentExOperById, selectedStep, EdgeOfShaftStep.Start);
                                edge = startInfo;

                                if (shaftBinding is ShaftMainBindingToLCS lcsInput && lcsInput.LCSObjectId == 0)
                                {
                                    Shaft.Input.InitializeStepToWheel(startInfo, Document);
                                    Shaft.UpdateShaftBaseLCS(Document, docHandler);
                                    edge.IsMainBindingSource = true;
                                }
                                updatePreview = true;
                            }
                            else if (parentExOperById?.ConstObject is ProxyObjects.ShaftOperation connectedExOperShaft)
                            {
                                connectedExOperShaft.UpdateReferences(Document);
                                var connectedShaftStep = connectedExOperShaft.Input.Geometry.OuterShaftSteps.List.First();

                                var startInfo = ShaftStepEdgeBindingManager.InitShaftEdgeBind(parentExOperById, connectedShaftStep.Id, selectedStep, EdgeOfShaftStep.Start, Machinery.BindingOptions.ToLeftEdge, connectedShaftStep.StepLocationValue);
                                edge = startInfo;

                                if (shaftBinding is ShaftMainBindingToLCS lcsInput && lcsInput.LCSObjectId == 0)
                                {
                                    Shaft.Input.InitializeStepToShaft(startInfo, Document);
                                    Shaft.UpdateShaftBaseLCS(Document, docHandler);
                                    edge.IsMainBindingSource = true;
                                }
                                updatePreview = true;
                            }
                            else if (selectedObject is TFlex.Model.Model3D.Workplane workplane)
                            {
                                if (shaftBinding.LCSObjectId == 0)
                                {
                                    break;
                                }

                                var startInfo = ShaftStepEdgeBindingManager.InitWorkplaneEdgeBind(workplane, selectedStep, EdgeOfShaftStep.Start);
                                docHandler?.ApplyChanges();
                                if (startInfo.IsValid)
                                {
                                    edge = startInfo;

                                    if (selectedStep.StepRelationToLCS == StepRelatedToLCS.BeforeAnyLCSLast || selectedStep.StepRelationToLCS == StepRelatedToLCS.AfterAnyLCSFirst)
                                    {
                                        edge.UpdateWithShaftRelocation(docHandler);
                                    }

                                    Shaft.UpdateStepCoodinates(Document, true);
                                    Shaft.UpdateStepCoodinates(Document, false);

                                    GeometryRecalculation(this);
                                    updatePreview = true;
                                }
                            }
                            else if (selectedObject is TopolReference topolReference)
                            {
                                if (shaftBinding.LCSObjectId == 0)
                                {
                                    break;
                                }
                                var endInfo = ShaftStepEdgeBindingManager.InitTopolReferenceEdgeBind(topolReference, selectedStep, EdgeOfShaftStep.Start);
                                docHandler?.ApplyChanges();
                                if (endInfo != null && endInfo.IsValid)
                                {
                                    edge2 = endInfo;

                                    if (selectedStep.StepRelationToLCS == StepRelatedToLCS.BeforeAnyLCSLast || selectedStep.StepRelationToLCS == StepRelatedToLCS.AfterAnyLCSFirst)
                                    {
                                        edge2.UpdateWithShaftRelocation(docHandler);
                                    }

                                    Shaft.UpdateStepCoodinates(Document, true);
                                    Shaft.UpdateStepCoodinates(Document, false);

                                    GeometryRecalculation(this);
                                    updatePreview = true;
                                }
                            }

                            Shaft.Input.Geometry.Recalculate();
                            UpdateFragment();
                        }
                        break;
                }

                // Shared finish for every non-default state, including the early breaks: the
                // geometry is recalculated, the state is reset to Default so the next pick is not
                // routed again, the preview panel is refreshed and the controls are reloaded.
                Shaft.Input.Geometry.Recalculate();

                ShaftCommand.InputState = InputState.Default;
                _dialog.Preview.UpdateData(this);

                LoadInput();
            }

            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// Removes the first queued deletion record for the given operation, from the outer list
        /// when entity is 0 and from the internal list otherwise, so that selecting a proxy again
        /// cancels its pending deletion. Without a matching record the list is unchanged.
        /// </summary>
        private void CheckInToDeleteList(ProxyObjects.ShaftOperation shaft, int entity, TFlex.Model.Model3D.ExternalOperation exOper)
        {
            var exOperId = exOper.GetObjectId();
            var step = entity == 0 ? shaft.Input.ProxiesOnOuterStepsToDelete : shaft.Input.ProxiesOnInternalStepsToDelete;

            var element = step.Find(it => it.ConnectedProxyObjectId == exOperId);
            if (element != null)
                step.Remove(element);
        }

        /// <summary>
        /// Applies a row click in the strength window; index, when given, overrides the list's
        /// selected row. In the load and support list, the element at that row becomes current and
        /// the window is recalculated and reloaded. In the messages list, a valid row selects that
        /// message's plane and epure type for display. Any other list is ignored.
        /// </summary>
        private void ClickToListRow(Dialogs.SimpleListControl list, int? index = null)
        {
            int currentId = index != null ? index.Value : list.SelectedRow;
            var type = Shaft.Input.Strength.CurrentType;
            if (list == strengthWindow.LoadSupportList)
            {
                IsSaved = false;
                Shaft.Input.Strength.SetIdByIndex(currentId);
                strengthWindow.UpdateLoadTypeSelect(this);
                StrengthRecalculation();
                LoadStrengthWindow();
            }
            else if (list == strengthWindow.MessagesControl)
            {
                var messages = strengthWindow.Messages;
                var strength = Shaft.Input.Strength;
                if (GeneralUtils.Utils.IsValidIndex(messages, currentId))
                {
                    var message = messages[currentId];
                    strength.StrengthResultPlane = message.Plane;
                    strength.DisplayedEpure = message.EpureType;
                    StrengthRecalculation();
                    LoadStrengthWindow();
                }
            }
        }

        /// <summary>
        /// Does nothing when no strength window exists. The input type select returns the type to
        /// use, and the element at the given index becomes current before the data input is
        /// refreshed.
        /// </summary>
        internal void SetIndexInStrength(int index, StrengthInputType type)
        {
            if (strengthWindow == null)
                return;
            Shaft.Input.Strength.CurrentType = strengthWindow.InputTypeSelect.UpdateData(type, IsSaved);
            IsSaved = false;
            Shaft.Input.Strength.SetIdByIndex(index);
            strengthWindow.DataInput.UpdateData(this);
            strengthWindow.DataInputChange(this);
        }

        /// <summary>
        /// Converts the current strength element to the chosen input type with IsSaved true,
        /// reloads the window and clicks the list's current row again so that the data input
        /// matches.
        /// </summary>
        private void ChangeStrengthInputType(LoadInputTypeSelect type)
        {
            IsSaved = true;
            var simpleList = strengthWindow.LoadSupportList;
            Shaft.Input.Strength.ConvertLoadInputTypeInput(type, IsSaved);
            IsSaved = false;
            LoadStrengthWindow();
            ClickToListRow(simpleList);
        }

        private void StrengthToggleClicked(ToggleControl toggle)
        {
            strengthWindow.DataInput.TogglesClicked(this, toggle);
        }

        /// <summary>
        /// Selects a strength element by annotation id; IsSaved is true only for the duration of
        /// the call.
        /// </summary>
        internal void ClickToAnnotation(int id)
        {
            IsSaved = true;
            Shaft.Input.Strength.SetSelectedStrengthId(id);
            IsSaved = false;
        }

        /// <summary>
        /// Recomputes the strength results and rebuilds the element list.
        /// </summary>
        private void StrengthRecalculation()
        {
            var strength = Shaft.Input.Strength;
            IsSaved = false;
            var id = strength.CurrentId;
            strength.Recalculation();
            strength.UpdateList();
        }

        /// <summary>
        /// Adds a complex load, marks the loads as changed, and selects the row of the new current
        /// element, or row 0 when none is selected.
        /// </summary>
        private void AddComplexLoadElement()
        {
            strengthWindow.ReloadList = true;
            strengthWindow.RemoveAllWhileReloading = true;
            var strength = Shaft.Input.Strength;
            var control = strengthWindow.LoadSupportList;
            strength.AddComplexElement();
            Input.StrengthCalculation.IsLoadsOrSupportChanged = true;
            LoadStrengthWindow();
            control.SelectedRow = strength.SelectedElement?.Index ?? 0;
            ClickToListRow(control);
        }

        /// <summary>
        /// An icon click selects the clicked row's step and the dimension tab of the clicked
        /// column. Columns are offset by one, so column 1 opens tab 0 and column 3 opens tab 2.
        /// List reloading is off while the selection changes and is switched on again before
        /// LoadInput; the event is marked as handled.
        /// </summary>
        internal void OnGeometryIconClick(object? sender, Dialogs.ListControlIconClickedEventArgs e)
        {
            var mainDialog = _dialog.MainDialog;
            mainDialog.ReloadList = false;

            int column = e.ColumnIndex;
            int row = e.RowIndex;

            IsSaved = false;
            Shaft.Input.Geometry.SetSelectedStepIdByIndex(row);
            UpdateInputDisplay();

            _dialog.ShaftStepEdit.StepDimensions.SetSelectedTabId(column - 1);
            Shaft.Input.Geometry.ActiveDimensionsTab = column - 1;

            mainDialog.ReloadList = true;
            LoadInput();

            ShaftLabels?.Update();
            Document.FileLinks.RefreshNonActual();

            e.Handled = true;
        }

        /// <summary>
        /// In the supports or loads view, a click in that view's visibility column flips the
        /// element's graph visibility, and a row with no element returns at once. Any other click
        /// selects the row as a list click would, setting the row with events suppressed. The
        /// window is then reloaded.
        /// </summary>
        internal void OnStrengthIconClick(object? sender, Dialogs.ListControlIconClickedEventArgs e)
        {
            int column = e.ColumnIndex;
            int row = e.RowIndex;

            var strength = Shaft.Input.Strength;
            if (strength.CurrentType == StrengthInputType.Supports && column == strengthWindow.SupportVisibilityColumnIndex)
            {
                var support = strength.Supports.GetByIndex(row);
                if (support == null)
                    return;
                support.IsVisibleOnGraph = !support.IsVisibleOnGraph;
                strengthWindow.ReloadList = true;
            }
            else if (strength.CurrentType == StrengthInputType.Loads && column == strengthWindow.LoadVisibilityColumnIndex)
            {
                var load = strength.Loads.GetByIndex(row);
                if (load == null)
                    return;
                load.IsVisibleOnGraph = !load.IsVisibleOnGraph;
                strengthWindow.ReloadList = true;
            }
            else
            {
                ClickToListRow(strengthWindow.LoadSupportList, row);
                using (strengthWindow.LoadSupportList.SuppressEvents())
                {
                    strengthWindow.LoadSupportList.SelectedRow = row;
                }
            }

            LoadStrengthWindow();
            e.Handled = true;
        }

        /// <summary>
        /// Creates a gearbox animation inside a document change block named Animation.
        /// </summary>
        private void AnimationButton(object? sender, EventArgs e)
        {
            Document.BeginChanges("Animation");
            var calculation = new MachineryGearBoxAnimaton(Document);
            Document.EndChanges();
        }

        /// <summary>
        /// Dispatcher for the strength window. It marks the list for reload and records whether
        /// loads or supports changed. It then routes by sender to list selection or list buttons,
        /// input type, toggles, result plane or epure type, load type, the refresh button, the
        /// strength input select or a generic save. Every path ends by updating the strength ranges
        /// and the window's messages and ordering the loads.
        /// </summary>
        private void OnStrengthModalWindowChanged(object? sender, EventArgs e)
        {
            var strength = Shaft.Input.Strength;
            strengthWindow.ReloadList = true;
            strengthWindow.ChangeLoadInput = true;

            UpdateEpureResults = !(sender is Dialogs.SimpleListControl) || !(sender is StrengthInputSelect) || !(sender is SupportTypeSelect);

            bool updateGraph = !(sender is StrengthResultPlaneSelect) || !(sender is EpureTypeResultSelect) || !(sender is Dialogs.SimpleListControl) || !(sender is StrengthInputSelect) || !(sender is SupportTypeSelect);
            if (strengthWindow.DataInput is ContiniousLoadDialog cl)
                updateGraph = sender != cl.CenterLengthToggle || sender != cl.FullLoadToggle || sender != cl.SpecificLoadToggle || !(sender == cl.StartEndToggle);
            Input.StrengthCalculation.IsLoadsOrSupportChanged = updateGraph;

            if (sender is Dialogs.SimpleListControl control)
            {
                if (e is Dialogs.ListControlSelectionChangedEventArgs)
                {
                    ClickToListRow(control, null);
                }

                if (e is DialogEvents.SimpleListButtonArgs listButtonArgs)
                {
                    StrengthListButtonClicked(listButtonArgs);
                }
            }
            else if (sender is LoadInputTypeSelect selectStrengthInput)
            {
                ChangeStrengthInputType(selectStrengthInput);
            }
            else if (sender is ToggleControl clickedToggle)
            {
                strengthWindow.ChangeLoadInput = false;
                StrengthToggleClicked(clickedToggle);
                LoadStrengthWindow();
            }
            else if (sender is StrengthResultPlaneSelect || sender is EpureTypeResultSelect)
            {
                strengthWindow.ChangeLoadInput = false;
                SaveStrengthWindow();
                LoadStrengthWindow();
            }
            else if (sender is LoadTypeSelect selectLoadType)
            {
                IsSaved = true;
                Shaft.Input.Strength.ConvertLoadTypeInput(selectLoadType, IsSaved);
                strengthWindow.UpdateLoadTypeSelect(this);
                LoadStrengthWindow();
            }
            else if (sender is ButtonControl selectValueSource)
            {
                if (strengthWindow != null && selectValueSource == strengthWindow.RefreshResults)
                {
                    LoadStrengthWindow();
                }
            }
            else if (sender is StrengthInputSelect)
            {
                strengthWindow.ReloadList = true;
                strengthWindow.RemoveAllWhileReloading = true;
                SaveStrengthWindow();
                StrengthRecalculation();
                LoadStrengthWindow();
            }
            else
            {
                strengthWindow.ChangeLoadInput = false;
                SaveStrengthWindow();
                StrengthRecalculation();
                LoadStrengthWindow();
            }
            Shaft.Input.UpdateStrengthRanges(false);
            strengthWindow.UpdateMessages(strength);
            strength.Loads.OrderData();
        }

        /// <summary>
        /// Adds or removes a strength element for the clicked list button. New loads are created
        /// against the total shaft length, and the add-before button adds a support only while the
        /// window shows supports. The selection then moves to the current element, or to row 0.
        /// </summary>
        private void StrengthListButtonClicked(DialogEvents.SimpleListButtonArgs btnArg)
        {
            var strWindow = strengthWindow;
            var btn = btnArg.Button;
            strengthWindow.ReloadList = true;
            strengthWindow.RemoveAllWhileReloading = true;
            var strength = Shaft.Input.Strength;
            var control = strengthWindow.LoadSupportList;
            double shaftlength = Shaft.Input.Geometry.TotalShaftLength;
            StrengthInputType currentInputType = strength.CurrentType;
            if (btn == strWindow.AddAxialForceButton)
            {
                strength.AddNewLoad(shaftlength, LoadInputType.Pointed, LoadTypes.AxialForce);
            }
            else if (btn == strWindow.AddBendingMomentButton)
            {
                strength.AddNewLoad(shaftlength, LoadInputType.Pointed, LoadTypes.Moment);
            }
            else if (btn == strWindow.AddComplexLoadButton)
            {
                AddComplexLoadElement();
            }
            else if (btn == strWindow.AddContinuiosForceButton)
            {
                strength.AddNewLoad(shaftlength, LoadInputType.Continious, LoadTypes.RadialForce);
            }
            else if (btn == strWindow.AddRadialForceButton)
            {
                strength.AddNewLoad(shaftlength, LoadInputType.Pointed, LoadTypes.RadialForce);
            }
            else if (btn == strWindow.AddTorqueButton)
            {
                strength.AddNewLoad(shaftlength, LoadInputType.Pointed, LoadTypes.Torque);
            }
            else if (btn == strWindow.RemoveElementButton)
            {
                // Removes the element at the list's selected row.
                int row = strengthWindow.LoadSupportList.SelectedRow;
                Shaft.Input.Strength.RemoveElement(row);
            }
            else if (btn == strWindow.AddElementBeforeButton && currentInputType == StrengthInputType.Supports)
            {
                strength.AddNewSupport(shaftlength);
            }

            Input.StrengthCalculation.IsLoadsOrSupportChanged = true;

            strengthWindow.ChangeLoadInput = true;
            LoadStrengthWindow();
            control.SelectedRow = Shaft.Input.Strength.SelectedElement?.Index ?? 0;
            ClickToListRow(control);
        }

        /// <summary>
        /// Writes the window's controls into the strength input; IsSaved is true only during
        /// UpdateData.
        /// </summary>
        private void SaveStrengthWindow()
        {
            IsSaved = true;
            strengthWindow.UpdateData(this);
            IsSaved = false;
        }

        /// <summary>
        /// Refreshes the window from the strength input by calling UpdateData with IsSaved false.
        /// </summary>
        internal void LoadStrengthWindow()
        {
            IsSaved = false;
            strengthWindow.UpdateData(this);
        }

        /// <summary>
        /// Loads the window, shows it modally and saves its values only when ShowDialog returns
        /// true.
        /// </summary>
        private void UpdateModalWindow()
        {
            LoadStrengthWindow();

            if (strengthWindow.ShowDialog())
            {
                SaveStrengthWindow();
            }
        }

        /// <summary>
        /// Rebuilds the diagnostics from the geometry's hints and limits: all messages are cleared,
        /// and nothing more is shown when the geometry has no hints object.
        /// </summary>
        internal void RecalcDiagnostics()
        {
            _diagnosticsHandler.ClearMessages();
            var messages = Input.Geometry.HintsAndLimits?.Messages;
            if (messages == null)
                return;

            messages.ForEach(it => _diagnosticsHandler.ShowMessage(it));
        }

        /// <summary>
        /// When the shaft is bound to an LCS that belongs to the given gearing or joint, replaces
        /// that binding with a copy of the LCS in the document, so the binding no longer points at
        /// one of the gearing's LCS objects. It returns when no operation is given or the binding
        /// id is 0.
        /// </summary>
        internal void RecheckShaftBindingByRelationChange(ProxyObjects.ShaftOperation shaft, TFlex.Model.Model3D.ExternalOperation? gearingOrJoint)
        {
            bool hasShaftBinding = shaft.Binding.Value != null;
            if (gearingOrJoint == null)
                return;
            if (hasShaftBinding)
            {
                var shaftBindId = shaft.Binding?.Value?.GetObjectId() ?? 0;
                if (shaftBindId == 0)
                    return;
                var availableLcs = Machinery.GearingAndJointHelper.GetAllLCS(gearingOrJoint);
                var ids = availableLcs.Select(it => it.GetObjectId()).ToList();
                bool isGearingLCS = ids.Exists(it => it == shaftBindId);
                if (isGearingLCS)
                {
                    var currentUsedLcs = shaft.Binding.Value;
                    var lcs = TFlexUtils.CopyLCS(Document, currentUsedLcs);
                    shaft.Binding.SetValue(lcs);
                }
            }
        }

        /// <summary>
        /// Rebuilds the temporary preview, and only in preview prototype mode. The preview handler
        /// is created and its fragment inserted whenever no fragment is inserted yet. The real
        /// shaft fragment is made auxiliary and the preview fragment non-auxiliary, then the
        /// preview is located like the shaft, and the labels and file links are refreshed. Document
        /// beeps are suppressed until the method returns.
        /// </summary>
        internal void HandlePreviewModel()
        {
            if (!Shaft.Input.IsPreviewPrototypeMode)
                return;

            using var beepSupress = new DocumentBeepSupressor();
            var docHandler = Shaft.DocumentChangeHandler;
            if (_previewHandler?.PreviewFragmentInserted != true)
            {
                InitPreviewHandler();
                _previewHandler?.InsertTempFragment();
            }

            if (Shaft.ShaftFragment.GetValue() is TFlex.Model.Model3D.Fragment3D tempFragment)
                tempFragment.Auxiliary = true;

            _previewHandler?.UpdateModel();
            if (Shaft.ShaftPreview.GetValue() is TFlex.Model.Model3D.Fragment3D previewFragment)
            {
                previewFragment.Auxiliary = false;

                ShaftBindingManager.LocatePreviewFragment(Shaft, docHandler);
                ShaftLabels?.Update();
                Document.FileLinks.RefreshNonActual();
            }
        }
    }
}
