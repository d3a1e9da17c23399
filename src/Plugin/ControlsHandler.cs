/*
 * Wires the gear-pair editing dialog's controls to a working copy of the pair held by an
 * AnimationGearing, and routes control events into model updates, recalculation and plot redraws.
 * The constructor builds the helper handlers for materials, intersections, animation, plots,
 * intermediate recalculation, defaults, analyses and reports, passing itself to several of them.
 * It then fills the controls from the original pair, runs the first load and subscribes handlers
 * to buttons, binding frames and label clicks. Several handlers wrap their edits between
 * DocHandler.BeginChanges and ApplyChanges. DocHandler comes from the command's pair or, when
 * there is no command, from a private deep copy of the original pair.
 */
using System;
using System.ComponentModel;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin
{
    internal class ControlsHandler : IGearPairSynchronizer
    {
        /// <summary>
        /// Created over the document in the constructor; its Clicked event drives the binding of a
        /// clicked shaft to the pinion or the wheel in LabelGenerator_Clicked.
        /// </summary>
        internal GearingOrJointLabelGenerator LabelGenerator;
        private readonly Controls _controls;
        private readonly AnimationGearing _tempPair;
        private readonly MaterialHandler _materialHandler;
        private readonly AnimationHandler _animationHandler;
        private readonly PlotHandler _plotHandler;
        private readonly Document _document;
        private readonly IntersectionHandler _intersectionHandler;
        private readonly BackgroundWorker _backgroundWorker;
        private readonly BackgroundOperationHandler _backgroundOperationHandler;
        private readonly IntermediateRecalculation _intermediateRecalculation;
        private readonly GearCommand _command;
        private readonly DefaultParametersHandler _defaultParamHandler;
        /// <summary>
        /// Receives a deep copy of the original pair only when no command is given; in that case it
        /// supplies DocHandler and gets its plugin-binding references refreshed in the constructor.
        /// </summary>
        private GearPair _editObjectGearPair = new GearPair();

        /// <summary>
        /// With a command, the change handler belongs to the command's pair; otherwise it belongs
        /// to the private copy, never to the working pair in _tempPair.
        /// </summary>
        internal DocumentChangesHandler DocHandler => _command != null ? _command.GearPair.DocumentChangeHandler : _editObjectGearPair.DocumentChangeHandler;
        /// <summary>
        /// Both GearPair and GearData expose the working copy inside _tempPair, not the original
        /// pair passed to the constructor, so edits made through the controls land here.
        /// </summary>
        public GearPair GearPair => _tempPair.GearPair;
        public GearData GearData => _tempPair.CalculatedGearData.GearData;
        /// <summary>
        /// False when there is no command.
        /// </summary>
        internal bool IsSubcommand => _command?.IsSubcommand ?? false;

        public ControlsHandler(GearCommand command, Controls controls, TFlex.Plugin owner, AnimationGearing tempPair, Document document, GearPair originalPair, GearPairDocumentDefault gearPairDefaults)
        {
            this._command = command;
            this._controls = controls;
            this._tempPair = tempPair;
            this._document = document;
            // Without a command, the original pair is deep-copied so that DocHandler and the
            // binding-reference update below have a pair to work on.
            if (command == null)
            {
                this._editObjectGearPair.DeepAssign(originalPair);
            }


            // The pair whose binding references and change handler are set up below: the command's
            // pair, or the private copy.
            var gearPair = command?.GearPair ?? _editObjectGearPair;
            // Read from the original pair, not from gearPair; a null here, outside a subcommand,
            // leads to a new change handler being created below.
            var docHandler = originalPair.DocumentChangeHandler;

            LabelGenerator = new GearingOrJointLabelGenerator(this._document);
            // The worker is handed to the optimisation dialog, which can report progress and be
            // cancelled.
            this._backgroundWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            this._backgroundOperationHandler = new BackgroundOperationHandler();
            // Order matters: the intersection handler must exist before the animation handler, and
            // the animation, intersection and plot handlers before IntermediateRecalculation,
            // which takes all three.
            this._materialHandler = new MaterialHandler(this._controls, this._tempPair, document);
            this._intersectionHandler = new IntersectionHandler(this._tempPair, this._controls);
            this._animationHandler = new AnimationHandler(this._controls, this._tempPair, this._intersectionHandler);
            this._plotHandler = new PlotHandler(this._controls, this._tempPair, this);
            this._intermediateRecalculation = new IntermediateRecalculation(this, controls, owner, this._tempPair, this._animationHandler, this._intersectionHandler, this._plotHandler, document);
            this._defaultParamHandler = new DefaultParametersHandler(controls, _tempPair, _materialHandler, this);
            // The tolerance, analysis and report handlers below are kept only in locals; the
            // constructor stores no reference to them.
            ToleranceRangeTypeHandler toleranceRangeTypeHandler = new ToleranceRangeTypeHandler(this._tempPair.GearPair, controls.GeometricParametersGroup.ToleranceRangeType);
            ReportFileGenerator gearingReportWriter = new ReportFileGenerator(document);
            StandardizedAnalysisHandler standardAnalysisHandler = new StandardizedAnalysisHandler(controls.StandardGeomAnalysisControls, this._tempPair.GearPair, this._tempPair.CalculatedGearData, this, this._backgroundOperationHandler, gearingReportWriter, this._intermediateRecalculation.DiagnosticsHandler, false);
            AccuracyAnalysisHandler accuracyAnalysisHandler = new AccuracyAnalysisHandler(controls.AccuracyAnalysisControl, this._tempPair.GearPair, this, this._tempPair.CalculatedGearData, gearingReportWriter, false);
            StandardizedOperationAnalysisHandler standardOpAnalysisHandler = new StandardizedOperationAnalysisHandler(controls, this._tempPair, this, StandardValuesLoader.Instance, this._backgroundOperationHandler, gearingReportWriter);
            ReportButtonsHandler reportButtonsHandler = new ReportButtonsHandler(controls, this._tempPair, gearingReportWriter);

            // Binding references are refreshed against the document before the controls are filled
            // from the model.
            gearPair.Parameters.OnPluginBindingParam.UpdateReferences(document);
            // The controls are filled from the original pair, not from the working copy.
            _controls.UpdateFromModel(originalPair);

            // Runs after the controls hold the original values.
            this._intermediateRecalculation.OnLoad();
            // A change handler is created only outside a subcommand and only when the original
            // pair had none; the second argument is true when there is no command or when the
            // command has an external operation.
            if (!IsSubcommand && docHandler == null)
            {
                gearPair.InitChangeHandler(document, _command is null || _command.ExternalOperation != null);  
            }


            // Showing the next intersection stops any running animation first.
            _intersectionHandler.OnNextIntersectionShown += (object e, EventArgs arg) =>
            {
                this._animationHandler.Stop();
            };
            controls.GeometricParametersGroup.CalcOffsetsGroup.CalcOffsetsButton.Clicked += this.OnShowOptimisationWindowButtonClicked;

            // The GOST and ISO operational analyses both sync through the same handler.
            _controls.StandardizedOperatingGroup.GostAnalysis.OnControlsSync += OnGearOperationalControlsSync;
            _controls.StandardizedOperatingGroup.IsoAnalysis.OnControlsSync += OnGearOperationalControlsSync;

            // Both a click on the release button and deactivation of the object selection release
            // the binding of the matching entity.
            _controls.BindingGridControl.PinionParentBindingsFrame.PluginEntityReleaseButton.Clicked += (PluginEntityReleaseButtonPinion);
            _controls.BindingGridControl.GearParentBindingsFrame.PluginEntityReleaseButton.Clicked += (PluginEntityReleaseButtonGear);
            _controls.BindingGridControl.PinionParentBindingsFrame.ObjectSelected.Deactivated += (PluginEntityReleaseButtonPinion);
            _controls.BindingGridControl.GearParentBindingsFrame.ObjectSelected.Deactivated += (PluginEntityReleaseButtonGear);

            _controls.BindingGridControl.PinionParentBindingsFrame.PluginEntityPartSelect.SelectedItemChanged += PluginEntityLocationSelectChangedPinion;
            _controls.BindingGridControl.GearParentBindingsFrame.PluginEntityPartSelect.SelectedItemChanged += PluginEntityLocationSelectChangedGear;
            // Both the gear and the pinion binding options re-run default handling.
            _controls.BindingGridControl.GearParentBindingsFrame.BingindOption.SelectedItemChanged += _defaultParamHandler.OnInputChanged;
            _controls.BindingGridControl.PinionParentBindingsFrame.BingindOption.SelectedItemChanged += _defaultParamHandler.OnInputChanged;

            LabelGenerator.Clicked += LabelGenerator_Clicked;
            // Any input change in the controls re-runs default parameter handling.
            _controls.InputChanged += _defaultParamHandler.OnInputChanged;
        }

        /// <summary>
        /// Pauses label generation and reads the command's selection state code; code 0 ends here.
        /// For a shaft binding label, codes 1, 2 and 6 pick the pinion and any other code the
        /// wheel; the shaft operation is looked up by id, bound and preselected on the command, the
        /// label data is copied into that entity's parent information, the controls are refreshed
        /// and further selection is disallowed. The command state goes back to Default unless the
        /// code is 0 or the shaft is not found.
        /// </summary>
        private void LabelGenerator_Clicked(object sender, TFlex.Model.Model3D.Visual.Label e)
        {
            LabelGenerator.State = SelectionState.PauseDispose;
            int stateCode = LabelGenerator.CommandSelectionStateCode;
            switch (stateCode)
            {
                case 0:
                    return;
                default:
                    break;
            }
            if (e is ClickedShaftBindingLabel label) 
            {
                // Keeps the label from being disposed while its data is read and stored.
                using (label.BlockDispose())
                {
                    // Example: state code 6 selects the pinion; state code 3 falls to the default
                    // and keeps the wheel.
                    CylindricalGearEntity entity = CylindricalGearEntity.Wheel;
                    switch (stateCode)
                    {
                        case 2:
                        case 1:
                        case 6:
                            entity = CylindricalGearEntity.Pinion;
                            break;
                        default:
                            break;
                    }
                    // Fetched before binding so that the label data is written to the chosen
                    // entity's parent information.
                    ParentInformation information = this.GearPair.Parameters.OnPluginBindingParam.GetParentInformationByEntityNumber((int)entity);
                    LabelGenerator.State = SelectionState.PauseDispose;
                    ulong shaftId = label.ShaftOperationId;
                    ExternalOperation shaft = this._document.GetObjectById((ObjectId)shaftId) as ExternalOperation;
                    // When the id does not resolve to an ExternalOperation, the method returns
                    // with the generator still paused and the command state unchanged.
                    if (shaft == null)
                    {
                        return;
                    }
                    switch (entity)
                    {
                        case CylindricalGearEntity.Pinion:
                            _command.SetPinionPluginBinding(shaft, true);
                            _command.PreselectBindingObjectPinion(shaft);
                            break;
                        case CylindricalGearEntity.Wheel:
                            _command.SetGearPluginBinding(shaft, true);
                            _command.PreselectBindingObjectGear(shaft);
                            break;
                        default:
                            break;
                    }
                    information.SetLabelData(label);
                    UpdateControlsFromModel();
                    LabelGenerator.State = SelectionState.SelectionNotAllowed;
                }
            }
            // Reached for non-zero codes when the label is not a shaft binding label or after the
            // binding has completed.
            _command.State = GearCommand.InputState.Default;
        }

        /// <summary>
        /// Runs the write-and-reread round trip of SyncGearPairWithControls inside one change
        /// block.
        /// </summary>
        private void OnGearOperationalControlsSync(object sender, EventArgs e)
        {
            this.DocHandler.BeginChanges();
            this.SyncGearPairWithControls();
            this.DocHandler.ApplyChanges();
        }

        /// <summary>
        /// oldPair is the working pair itself; the current DocHandler is attached to it before the
        /// controls write into it, and its materials are reloaded afterwards.
        /// </summary>
        public void UpdateGearPairFromControls()
        {
            GearPair oldPair = _tempPair.GearPair;
            _tempPair.GearPair.UpdateChangeHandler(DocHandler);
            this._controls.UpdateGearPairFromControls(oldPair);
            this._materialHandler.ReloadGearPairMaterials(oldPair);
        }

        public void UpdateAvailability()
        {
            _controls.UpdateAvailability();
        }

        /// <summary>
        /// Opens the optimisation dialog on the working pair; if the dialog is accepted, any
        /// resulting shifts are shown and the preview and plots are rebuilt. The change block is
        /// applied whether or not the dialog was accepted.
        /// </summary>
        private void OnShowOptimisationWindowButtonClicked(object sender, BaseEventArgs e)
        {
            this.DocHandler.BeginChanges();
            var form = new OptimisationDialogHandler(this._backgroundWorker, this._tempPair, this);
            if (form.ShowWindow())
            {
                var GearDataResult = form.OptimisationResult;
                if (GearDataResult != null)
                {
                    this._controls.ShowCalculatedShifts(GearDataResult);
                }
                this._intermediateRecalculation.RebuildPreviewModelAndPlots();
            }
            this.DocHandler.ApplyChanges();
        }
        /// <summary>
        /// Forwards the message to OnRecalculate subscribers; nothing happens when there are none.
        /// </summary>
        internal void ShowResultMessage(ResultMessage message)
        {
            OnRecalculate?.Invoke(message);
        }

        public void RecalculateIntermediateParameters()
        {
            this._intermediateRecalculation.Recalculate();
        }

        /// <summary>
        /// Makes the same call as RecalculateIntermediateParameters.
        /// </summary>
        public void RebuildPreviewModelAndPlots()
        {
            _intermediateRecalculation.Recalculate();
        }

        /// <summary>
        /// Returns null when the AnimationGearing working copy cannot be created, so callers must
        /// check the result.
        /// </summary>
        public static ControlsHandler NewInstance(GearCommand command, GearPair gearPair, Controls controls,
                                                  TFlex.Plugin owner, Document document,
                                                  GearPairDocumentDefault gearPairDefaults)
        {
            AnimationGearing tempGearPair = AnimationGearing.NewInstance(owner, gearPair);
            if (tempGearPair == null) 
            { 
                return null; 
            }
            return new ControlsHandler(command, controls, owner, tempGearPair, document, gearPair, gearPairDefaults);
        }

        public void UpdateControlsFromModel()
        {
            this._controls.UpdateFromModel(this._tempPair.GearPair);
        }

        /// <summary>
        /// Copies the given pair into the working pair, then fills the controls from the given
        /// pair.
        /// </summary>
        public void UpdateControlsByCurrentModelData(GearPair gearPair)
        {
            _tempPair.GearPair.Assign(gearPair);
            this._controls.UpdateFromModel(gearPair);
        }

        /// <summary>
        /// Refreshes the controls from the working pair and recalculates only when asked.
        /// </summary>
        public void UpdateBindingControlsFromModel(bool isDoRecalculation = false)
        {
            this._controls.UpdateFromModel(this._tempPair.GearPair);
            if (isDoRecalculation)
                this._intermediateRecalculation.Recalculate();
        }

        public void RebuildPlots()
        {
            _intermediateRecalculation.RebuildPlots();
        }

        public event ResultMessageDelegate OnRecalculate;
        public delegate void ResultMessageDelegate(ResultMessage message);

        /// <summary>
        /// Animation is stopped before the working copy's document is closed and its fragments are
        /// deleted.
        /// </summary>
        internal void Cleanup()
        {
            _animationHandler.Stop();
            _tempPair?.Document?.Close();
            _tempPair?.DeleteFragments();
            _intermediateRecalculation.Cleanup();
            _defaultParamHandler.Cleanup();
        }

        /// <summary>
        /// Controls write into the working pair and are then re-read from it, so they show what the
        /// model holds after the write.
        /// </summary>
        internal void SyncGearPairWithControls()
        {
            this._controls.UpdateGearPairFromControls(this._tempPair.GearPair);
            this._controls.UpdateFromModel(this._tempPair.GearPair);
        }

        /// <summary>
        /// Marks the pinion parent for deletion, returns the pinion parameters to original mode and
        /// fires an input change, which reaches the default parameter handler.
        /// </summary>
        private void PluginEntityReleaseButtonPinion(object sender, EventArgs e)
        {
            this.DocHandler.BeginChanges();
            GearingAndJointHelper.MarkAsToDeleteParent(_tempPair.GearPair.Parameters, (int)CylindricalGearEntity.Pinion, JointCreationOption.DeleteFromJointOrGearing);
            _tempPair.GearPair.Parameters.SetByOriginalMode(ToothType.Pinion);
            _controls.TriggerInputChanged(sender);
            this.DocHandler.ApplyChanges();
        }     
        
        public void TriggerChanged(object sender)
        {
            _controls.TriggerInputChanged(sender);
        }

        private void PluginEntityReleaseButtonGear(object sender, EventArgs e)
        {
            this.DocHandler.BeginChanges();
            GearingAndJointHelper.MarkAsToDeleteParent(_tempPair.GearPair.Parameters, (int)CylindricalGearEntity.Wheel, JointCreationOption.DeleteFromJointOrGearing);
            _tempPair.GearPair.Parameters.SetByOriginalMode(ToothType.Gear);
            _controls.TriggerInputChanged(sender);
            this.DocHandler.ApplyChanges();
        }

        /// <summary>
        /// Ignores events from any sender other than the pinion's location combo box; otherwise it
        /// applies the new location to the pinion and syncs controls and model.
        /// </summary>
        private void PluginEntityLocationSelectChangedPinion(object sender, EventArgs e)
        {
            this.DocHandler.BeginChanges();
            GearingParentSelect comboBox = _controls.BindingGridControl.PinionParentBindingsFrame.PluginEntityPartSelect;
            if (!ReferenceEquals(comboBox, sender))
            {
                return;
            }
            GearingAndJointHelper.ChangeGearingOrJointLocationSelect(
            comboBox.SelectedIndex,
            _tempPair.GearPair.Parameters,
            (int)CylindricalGearEntity.Pinion,
            _document);
            SyncGearPairWithControls();
            this.DocHandler.ApplyChanges();
        }

        /// <summary>
        /// Same as the pinion handler but for the wheel, without a change block around it.
        /// </summary>
        private void PluginEntityLocationSelectChangedGear(object sender, EventArgs e)
        {
            GearingParentSelect comboBox = _controls.BindingGridControl.GearParentBindingsFrame.PluginEntityPartSelect;
            if (!ReferenceEquals(comboBox, sender))
            {
                return;
            }
            GearingAndJointHelper.ChangeGearingOrJointLocationSelect(
            comboBox.SelectedIndex,
            _tempPair.GearPair.Parameters,
            (int)CylindricalGearEntity.Wheel,
            _document);
            SyncGearPairWithControls();
        }

        /// <summary>
        /// Passes the modal dialog to the default parameters handler.
        /// </summary>
        public void SetupDefaultParametersControl(GeneralDialog dialog)
        {
            this._defaultParamHandler.InitModalDialog(dialog);
        }
    }
}
