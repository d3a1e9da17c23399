/*
 * Mediates between a spline-joint property dialog, its command and the joint context: it loads the
 * joint input into the dialog, saves dialog edits back, recalculates, and turns face picks, label
 * clicks and button presses into shaft or hub bindings. The command's InputState says which face
 * is being picked (shaft or hub, end or cylinder) and steers both OnObjectSelected and
 * ActivateObjectSelect. Entity number 0 is the shaft side and 1 the hub side throughout. Dialog
 * edits follow a fixed cycle: SaveInput, RecalcIntermediate, strength recalculation, LoadInput,
 * all inside the document change handler's BeginChanges/ApplyChanges when one exists. The same
 * dialog UpdateData call serves both directions, with IsSaved set beforehand: true in SaveInput,
 * false in LoadInput.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Spline;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary>
    /// Owns no geometry of its own; every value it reads or writes goes through Context, its
    /// SplineJoint and that joint's Input.
    /// </summary>
    internal class SplineJointDialogHandler
    {
        readonly BaseSplineJointCommand _command;
        readonly SplineJointDialog _dialog;
        /// <summary>
        /// Null when the dialog passed in is not a SplineJointGeometryDialog. Several handlers
        /// below use it without a null check.
        /// </summary>
        public readonly SplineJointGeometryDialog geometryDialog;

        /// <summary>
        /// Set by OnButtonPressed to the tolerance window just opened, and reset to null on every
        /// button press. OnAccuracyModalWindowChanged does nothing while it is null.
        /// </summary>
        public SplineAccuracyModalDialogBase accuracyModalWindow;

        internal bool IsSubcommand => _command.IsSubcommand;
        /// <summary>
        /// Read during dialog and modal-window UpdateData calls. True means dialog values are being
        /// written into Input; false means Input is being shown in the dialog.
        /// </summary>
        internal bool IsSaved { get; private set; }

        internal BaseSplineJointContext Context { get; }
        internal Document Document => Context.Document;
        internal SplineJoint SplineJoint => Context.SplineJoint;
        internal SplineJointInput Input => SplineJoint.Input;
        /// <summary>
        /// True when the context already has an owner operation, i.e. an existing joint is being
        /// edited rather than created.
        /// </summary>
        internal bool IsEditMode { get; }
        internal SplineJointIntermediateCalculation IntermediateCalculation => Input.IntermediateCalculation;
        internal DialogMode DialogMode { get; set; }

        /// <summary>
        /// Raises Clicked when a shaft or wheel label in the scene is clicked. Its State is paused
        /// and restored around the binding made in LabelGenerator_Clicked.
        /// </summary>
        internal GearingOrJointLabelGenerator LabelGenerator;

        /// <summary>
        /// The order matters: intermediate values are recalculated and parent references updated
        /// before the first LoadInput, so the dialog shows current data. The InputChanged and
        /// Clicked subscriptions are made after that load.
        /// </summary>
        public SplineJointDialogHandler(BaseSplineJointCommand command, SplineJointDialog dialog, BaseSplineJointContext context, DialogMode dialogMode)
        {
            this._command = command;
            this._dialog = dialog;
            this.DialogMode = dialogMode;
            this.Context = context;
            this.LabelGenerator = new GearingOrJointLabelGenerator(this.Document);

            // Runs with the raw context before RecalcIntermediate, which then applies the
            // sender-specific resets and parent cleanup.
            IntermediateCalculation.Recalculate(context);

            IsEditMode = context.Owner != null;

            geometryDialog = dialog as SplineJointGeometryDialog;

            // With no sender, OnBeforeRecalculate applies none of its standard or type resets;
            // only the base Input hook and the parent cleanup run.
            RecalcIntermediate();
            SplineJoint.Input.SplineCreationInfo.UpdateReferences(Context.Document);
            LoadInput();
            _dialog.DialogEvents.InputChanged += OnDialogChanged;
            LabelGenerator.Clicked += LabelGenerator_Clicked;

            ExternalOperation splineOperation = context.Owner;
            DocumentChangesHandler documentChangeHandler = SplineJoint.DocumentChangeHandler;
            // A change handler is created only for a top-level command, and only if the joint has
            // none yet. A subcommand or a re-entered dialog reuses the existing one.
            if (!IsSubcommand && documentChangeHandler == null)
            {
                //документ для обработки изменений в графической зоне
                SplineJoint.InitChangeHandler(this.Context.Document, splineOperation);
            }

            // Set after the first LoadInput, so the object-select activation during that load sees
            // whatever state the command held before.
            _command.State = BaseSplineJointCommand.InputState.ShaftEnd;
        }

        /// <summary>
        /// Binds the joint to the shaft or wheel operation behind a clicked label. A selection code
        /// of 0 leaves at once, with the generator still paused and the command state unchanged.
        /// Codes 3, 4 and 6 bind the hub side; any other nonzero code binds the shaft side.
        /// </summary>
        private void LabelGenerator_Clicked(object sender, TFlex.Model.Model3D.Visual.Label e)
        {
            LabelGenerator.State = SelectionState.PauseDispose;
            int i = LabelGenerator.CommandSelectionStateCode;
            if (i == 0)
            {
                return;
            }
            if (e is ClickedShaftBindingLabel)
            {
                // BlockDispose keeps the clicked label alive while the binding below reads its
                // operation id and label data.
                using (var d = (e as ClickedShaftBindingLabel).BlockDispose())
                {
                    var part = JointPart.Shaft;
                    if (i == 3 || i == 4 || i == 6)
                    {
                        part = JointPart.Hub;
                    }
                    // Casting the JointPart value to int gives the entity number used by the
                    // creation info, so the matching shaft or hub parent record is fetched.
                    var parentInfo = SplineJoint.Input.SplineCreationInfo.GetParentInformationByEntityNumber((int)part);
                    LabelGenerator.State = SelectionState.PauseDispose;

                    var operationId = (e as ClickedShaftBindingLabel).ShaftOperationId;
                    ExternalOperation masterOperation = Document.GetObjectById(operationId) as ExternalOperation;

                    // When the id no longer resolves to an external operation, the method returns
                    // before resetting the command state to Default.
                    if (masterOperation == null)
                    {
                        return;
                    }

                    // The current command state, not the part chosen above, picks the shaft or hub
                    // branch inside SetSplineToPluginBinding.
                    this.SetSplineToPluginBinding(masterOperation, parentInfo.EntityNumber, _command.State);
                    parentInfo.SetLabelData(e as ClickedShaftBindingLabel);

                    // OnBeforeRecalculate is called with no sender here, so geometry defaults are
                    // kept; only the Input hook runs before the dialog is reloaded.
                    OnBeforeRecalculate();
                    LoadInput();
                    LabelGenerator.State = SelectionState.SelectionNotAllowed;
                }
            }
            _command.State = BaseSplineJointCommand.InputState.Default;
        }

        /// <summary>
        /// Central handler for every InputChanged event of the dialog. It brackets the whole update
        /// in the change handler's BeginChanges/ApplyChanges when one exists. A spline type change
        /// first saves, casts the geometry to the new type and reloads, so the rest of the cycle
        /// works on properties of the new type.
        /// </summary>
        private void OnDialogChanged(object sender, EventArgs e)
        {
            DocumentChangesHandler documentChangeHandler = SplineJoint.DocumentChangeHandler;
            if(documentChangeHandler != null)
                documentChangeHandler.BeginChanges();

            if (sender is SplineJointGeometryDialog.SplineTypeSelect)
            {
                SaveInput();
                Input.GeometricProperties.CastGeometryType();
                LoadInput();
            }

            // Buttons, object-select controls and parent selectors get their own handling first.
            // The common save/recalculate/load cycle below still runs after each of them.
            if (sender is ButtonControl)
            {
                OnButtonPressed(sender as ButtonControl);
            }          
            else if (sender is ObjectSelectControl)
            {
                OnObjectSelectControlChanged(sender, e);
            }
            else if (sender is ParentSelect)
            {
                SelectControlChanged(sender);
            }
            else if (sender is StrSplineStandardSelect
                || sender is SplineJointGeometryDialog.StraightSplineDin5464VersionSelect
                || sender is SplineJointGeometryDialog.StraightSplineDin5471Or72VersionSelect
                || sender is SplineJointGeometryDialog.StraightSplineGostIsoVersionSelect
                || sender is StraightGost1139Iso14SeriesSelect
                || sender is SplineJointGeometryDialog.SplineTypeSelect
                || sender is SplineJointGeometryDialog.ModuleIso4156Select
                || sender is SplineJointGeometryDialog.ModuleDIN5480Select
                || sender is SplineJointGeometryDialog.ModuleGOST6033Select
                || sender is SplineJointGeometryDialog.ModuleOst086Select
                || sender is SplineJointGeometryDialog.InvoluteSplineStandardSelect
                || sender is SplineJointGeometryDialog.SerrationSplineStandardSelect
                || sender is SplineJointGeometryDialog.SerrationSplineVersionSelect
                || sender is SplineJointGeometryDialog.RangeNumberSelect)
            {
                // Any change of standard, version, series, module, type or range number makes the
                // next size search start from the current shaft diameter. SplineTypeSelect also
                // matches here, after the cast above.
                SplineJoint.Input.GeometricProperties.UseCurrentShaftDiameterForSearch = true;
            }

            SaveInput();
            // Passing the sender lets OnBeforeRecalculate tell whether a standard, nominal size or
            // spline type control caused the change.
            RecalcIntermediate(sender);
            Input.StrengthInput.Recalculate(Input);
            // Face-pick controls set the command state themselves in OnObjectSelectControlChanged,
            // so they are kept out of the state recomputation.
            if (!(sender is ObjectSelectControl))
            {
                ChangeStateAfterDialogChanged(sender);
            }
            // A mode switch, or a calculation-standard switch on the strength dialog, rebuilds the
            // property window. Intermediate data is cleaned up first, and the method returns
            // before LoadInput, since the current dialog is being replaced.
            if (sender == _dialog.ModeDialog.DialogModeSelect)
            {
                Cleanup();
                _command.RebuildPropWindow();
                documentChangeHandler?.ApplyChanges();
                return;
            }
            SplineJointStrengthDialog d = _dialog as SplineJointStrengthDialog;
            if (d != null)
            {
                if (sender == (object)d.Main.CalculationStandardsSelect)
                {
                    Cleanup();
                    _command.RebuildPropWindow();
                    documentChangeHandler?.ApplyChanges();
                    return;
                }
                else
                {
                    // For every other strength-dialog edit the strength input is recalculated a
                    // second time, just before the values are loaded back.
                    SplineJoint.Input.StrengthInput.Recalculate(SplineJoint.Input);
                }
            }
            LoadInput();

            documentChangeHandler?.ApplyChanges();
        }

        /// <summary>
        /// Applies sender-specific resets before recalculation. With a standard or nominal-size
        /// change, the geometry's use-value flags are cleared and the method returns. With a spline
        /// type change, the default input is re-initialized. With no geometry dialog, only the
        /// Input hook runs.
        /// </summary>
        private void OnBeforeRecalculate(object sender = null)
        {
            Input.OnBeforeRecalculate(this);
            var dialog = _dialog as SplineJointGeometryDialog;
            if (dialog is null)
            {
                return;
            }
            bool standardSelect = sender == dialog.ParametersGroup.StraightStandardSelect || sender == dialog.ParametersGroup.InvoluteStandardSelect || sender == dialog.ParametersGroup.SerrationStandardSelect;
            bool nominalSizeSelect = sender == dialog.ParametersGroup.NominalSizeSelect;
            bool splineTypeSelect = sender == dialog.ParametersGroup.SplineTypeSelect;
            if (standardSelect || nominalSizeSelect)
            {
                Input.GeometricProperties.Geometry.SetUseValueFalse();
                return;
            }
            else if (splineTypeSelect)
            {
                SplineGeometry.InitializeDefaultInput(Input);
            }
        }

        /// <summary>
        /// Picks the next face-pick state after a dialog change. Only the part-of-connection
        /// selector can yield a non-Default state; any other geometry-dialog sender resets the
        /// state to Default, and non-geometry dialogs leave it untouched. Example: part set to
        /// Shaft, no shaft fragment, shaft end already picked but no cylinder gives ShaftCylinder,
        /// and the hub references are cleared unless a hub fragment exists.
        /// </summary>
        void ChangeStateAfterDialogChanged(object sender)
        {
            if (_command is null)
            {
                return;
            }
            BaseSplineJointCommand.InputState state = BaseSplineJointCommand.InputState.Default;
            var dialog = _dialog as SplineJointGeometryDialog;
            if (dialog != null)
            {
                if (sender == (object)dialog.FaceSelection.PartOfConnectionSelect)
                {
                    PartOfConnection partOfConnection = Input.FaceSelectionInput.JointPart;
                    // A side that already has a fragment needs no face picking, so it is skipped.
                    if (SplineJoint.ShaftFragment.HasValue() == false)
                    {
                        if (partOfConnection == PartOfConnection.Shaft || partOfConnection == PartOfConnection.ShaftAndHub)
                        {
                            if (Context.ShaftTopolRefs.End is null)
                            {
                                state = BaseSplineJointCommand.InputState.ShaftEnd;
                            }
                            else if (Context.ShaftTopolRefs.Cylinder is null)
                            {
                                state = BaseSplineJointCommand.InputState.ShaftCylinder;
                            }
                            // When only the shaft is now part of the joint, stale native hub picks
                            // are dropped, unless the hub is backed by a fragment.
                            if(partOfConnection != PartOfConnection.ShaftAndHub && SplineJoint.HubFragment.HasValue() == false)
                            {
                                Context.HubTopolRefs.End = null;
                                Context.HubTopolRefs.Cylinder = null;
                            }
                        }
                    }
                    // The hub is checked only when the shaft side needs no pick. With ShaftAndHub,
                    // the shaft end and cylinder are therefore asked for before the hub's.
                    if(state == BaseSplineJointCommand.InputState.Default && SplineJoint.HubFragment.HasValue() == false)
                    {
                        if(partOfConnection == PartOfConnection.Hub || partOfConnection == PartOfConnection.ShaftAndHub)
                        {
                            if (Context.HubTopolRefs.End is null)
                            {
                                state = BaseSplineJointCommand.InputState.HubEnd;
                            }
                            else if (Context.HubTopolRefs.Cylinder is null)
                            {
                                state = BaseSplineJointCommand.InputState.HubCylinder;
                            }       
                            if(partOfConnection != PartOfConnection.ShaftAndHub && SplineJoint.ShaftFragment.HasValue() == false)
                            {
                                Context.ShaftTopolRefs.End = null;
                                Context.ShaftTopolRefs.Cylinder = null;
                            }
                        }
                    }
                }

                _command.State = state;
            }
        }

        /// <summary>
        /// Handles the shaft or hub parent-part selectors: 0 for the shaft frame, 1 for the hub
        /// frame. It moves the joint to the newly selected location on the parent.
        /// </summary>
        private void SelectControlChanged(object sender)
        {
            ParentSelect parentSelect = null;
            int partToChange=0;
            if(sender == (object)geometryDialog.FaceSelection.SplineParentShaftFrame.PluginEntityPartSelect)
            {
                parentSelect = geometryDialog.FaceSelection.SplineParentShaftFrame.PluginEntityPartSelect;
                partToChange = 0;
            }
            if(sender == (object)geometryDialog.FaceSelection.SplineParentHubFrame.PluginEntityPartSelect)
            {
                parentSelect = geometryDialog.FaceSelection.SplineParentHubFrame.PluginEntityPartSelect;
                partToChange = 1;
            }
            GearingAndJointHelper.ChangeGearingOrJointLocationSelect(parentSelect.SelectedIndex, Input, partToChange, Context.Document);

            ParentInformation parentInfo = GearingAndJointHelper.GetParentInformationToBuild(Input, partToChange);
            // Only a shaft parent on the shaft side feeds the size search. The left diameter of
            // the selected outer step, in millimetres, becomes the diameter used to look up the
            // nominal size.
            if (parentInfo.ParentObjectType == (int)TFProxyObjectsId.Shaft && partToChange == 0)
            {
                ShaftOperation proxyShaft = (Context.Document.GetObjectById(parentInfo.ParentProxyId) as ExternalOperation).ConstObject as ShaftOperation;
                ShaftStepInput language = partToChange == 0 ? proxyShaft.Input.Geometry.OuterShaftSteps.GetById(parentInfo.SelectedId) : proxyShaft.Input.Geometry.InternalShaftSteps.GetById(parentInfo.SelectedId);
                Input.GeometricProperties.Geometry.CurrentSelectionDiameter = language.Body.DiameterLeft.In_mm();
                Input.GeometricProperties.UseCurrentShaftDiameterForSearch = true;
            }
        }

        /// <summary>
        /// Opens the tolerance window that matches the button and the spline kind. For the involute
        /// button, the window follows the involute standard; with non-involute geometry,
        /// geometryProperties is null and that button opens nothing. Release buttons unbind the
        /// plugin parent of their side instead.
        /// </summary>
        void OnButtonPressed(ButtonControl button)
        {
            accuracyModalWindow = null;
            InvoluteGeometricProperties geometryProperties = Context.SplineJoint.Input.GeometricProperties.Geometry as InvoluteGeometricProperties;
            if (button == geometryDialog.GeomParams.Straight.ParamsButton)
            {
                accuracyModalWindow = new ToleranceStraightModalWindow();
                accuracyModalWindow.DialogEvents.InputChanged += OnAccuracyModalWindowChanged;
                UpdateModalWindow(accuracyModalWindow);
            }
            else if (button == geometryDialog.GeomParams.Involute.ParamsButton && geometryProperties != null && geometryProperties?.Standard == InvoluteSplineStandard.ISO4156)
            {
                accuracyModalWindow = new ToleranceInvoluteISO4156ModalWindow(this);
                accuracyModalWindow.DialogEvents.InputChanged += OnAccuracyModalWindowChanged;
                UpdateModalWindow(accuracyModalWindow);
            }
            else if(button == geometryDialog.GeomParams.Involute.ParamsButton && geometryProperties != null && geometryProperties.Standard == InvoluteSplineStandard.DIN5480)
            {
                accuracyModalWindow = new ToleranceInvoluteDIN5480ModalWindow(this);
                accuracyModalWindow.DialogEvents.InputChanged += OnAccuracyModalWindowChanged;
                UpdateModalWindow(accuracyModalWindow);
            }
            else if (button == geometryDialog.GeomParams.Involute.ParamsButton && geometryProperties != null && geometryProperties.Standard == InvoluteSplineStandard.GOST6033)
            {
                accuracyModalWindow = new ToleranceInvoluteGOST6033ModalWindow(this);
                accuracyModalWindow.DialogEvents.InputChanged += OnAccuracyModalWindowChanged;
                UpdateModalWindow(accuracyModalWindow);
            }
            else if (button == geometryDialog.GeomParams.Involute.ParamsButton && geometryProperties != null && geometryProperties.Standard == InvoluteSplineStandard.OST1_00086)
            {
                accuracyModalWindow = new ToleranceInvoluteOSTModalWindow(this);
                accuracyModalWindow.DialogEvents.InputChanged += OnAccuracyModalWindowChanged;
                UpdateModalWindow(accuracyModalWindow);
            }
            else if (button == geometryDialog.GeomParams.Serration.ParamsButton)
            {
                accuracyModalWindow = new ToleranceSerrationModalWindow(this);
                accuracyModalWindow.DialogEvents.InputChanged += OnAccuracyModalWindowChanged;
                UpdateModalWindow(accuracyModalWindow);
            }
            else if (button == geometryDialog.FaceSelection.SplineParentHubFrame.PluginEntityReleaseButton)
            {
                RemoveParentInformation(1);
            }
            else if (button == geometryDialog.FaceSelection.SplineParentShaftFrame.PluginEntityReleaseButton)
            {
                RemoveParentInformation(0);
            }

            // Runs after every button so the command's automenu and buttons reflect the new
            // binding and window state.
            _command?.ReinitAutomenuAndButtons();

            // Removing native faces through the frame buttons is handled only while editing an
            // existing joint.
            if (!(Context is EditSplineJointContext))
            {
                return;
            }
            var dialog = _dialog as SplineJointGeometryDialog;
            if (dialog != null)
            {
                if (button == dialog.FaceSelection.NativeShaftFrame.RemoveButton)
                {
                    // Clearing the fragment reference together with the native creation info of
                    // that side, 0 for shaft and 1 for hub, keeps the two in step.
                    Context.SplineJoint.ShaftFragment.SetReference(null);
                    Context.SplineJoint.Input.SplineCreationInfo.RemoveNativeInformation(0);
                }
                else if (button == dialog.FaceSelection.NativeHubFrame.RemoveButton)
                {
                    Context.SplineJoint.HubFragment.SetReference(null);
                    Context.SplineJoint.Input.SplineCreationInfo.RemoveNativeInformation(1);
                }
            }
        }

        /// <summary>
        /// Entity 0 is the shaft and 1 the hub. The parent is only marked for deletion from the
        /// joint, while that side's picked faces and creation mode are cleared at once. Any other
        /// number just marks and reloads.
        /// </summary>
        private void RemoveParentInformation(int entityNimber)
        {
            GearingAndJointHelper.MarkAsToDeleteParent(this.SplineJoint.Input, entityNimber, JointCreationOption.DeleteFromJointOrGearing);
            if (entityNimber == 0)
            {
                Context.ShaftTopolRefs.Cylinder = null;
                Context.ShaftTopolRefs.End = null;
                SplineJoint.Input.SplineCreationInfo.Shaft = GearingCreationMode.None;
            }
            else if (entityNimber == 1)
            {
                Context.HubTopolRefs.Cylinder = null;
                Context.HubTopolRefs.End = null;
                SplineJoint.Input.SplineCreationInfo.Hub = GearingCreationMode.None;
            }
            LoadInput();
        }

        /// <summary>
        /// Reacts to face-pick controls. Starting a new edit on a control makes the command wait
        /// for that face. An actual removal saves the dialog first, clears the matching face
        /// reference or parent binding, then recalculates, reloads and returns the command to
        /// Default.
        /// </summary>
        void OnObjectSelectControlChanged(object sender, EventArgs eventArgs)
        {
            if (_command is null || !(eventArgs is ObjectSelectControlStateUpdateEventArgs eventState) || Context is null || _dialog is null)
            {
                return;
            }
            if (!(_dialog is SplineJointGeometryDialog dialog))
            {
                return;
            }
            if (eventState.HasNewEditBegun)
            {
                if (sender == dialog.FaceSelection.NativeShaftFrame.EndSelect)
                {
                    _command.State = BaseSplineJointCommand.InputState.ShaftEnd;
                }
                else if (sender == dialog.FaceSelection.NativeShaftFrame.CylinderSelect)
                {
                    _command.State = BaseSplineJointCommand.InputState.ShaftCylinder;
                }
                else if (sender == dialog.FaceSelection.NativeHubFrame.EndSelect)
                {
                    _command.State = BaseSplineJointCommand.InputState.HubEnd;
                }
                else if (sender == dialog.FaceSelection.NativeHubFrame.CylinderSelect)
                {
                    _command.State = BaseSplineJointCommand.InputState.HubCylinder;
                }
            }
            else if (eventState.HasActuallyRemovedObjects())
            {
                SaveInput();
                if (sender == dialog.FaceSelection.NativeShaftFrame.EndSelect)
                {
                    Context.ShaftTopolRefs.End = null;
                }
                else if (sender == dialog.FaceSelection.NativeShaftFrame.CylinderSelect)
                {
                    Context.ShaftTopolRefs.Cylinder = null;
                }
                else if (sender == dialog.FaceSelection.NativeHubFrame.EndSelect)
                {
                    Context.HubTopolRefs.End = null;
                }
                else if (sender == dialog.FaceSelection.NativeHubFrame.CylinderSelect)
                {
                    Context.HubTopolRefs.Cylinder = null;
                }
                else if (sender == dialog.FaceSelection.SplineParentShaftFrame.ObjectSelected)
                {
                    this.RemoveParentInformation(0);
                }
                else if (sender == dialog.FaceSelection.SplineParentHubFrame.ObjectSelected)
                {
                    this.RemoveParentInformation(1);
                }
                RecalcIntermediate();
                LoadInput();
                _command.State = BaseSplineJointCommand.InputState.Default;
            }
        }

        /// <summary>
        /// Round-trips a tolerance window edit. The window's values are saved into the input and
        /// checked, then shown again so any correction made by CheckDimensions is visible. Edits
        /// from a control other than CompoundStringControl first reset a tolerance string that
        /// failed to parse.
        /// </summary>
        public void OnAccuracyModalWindowChanged(object sender, EventArgs e)
        {
            if (accuracyModalWindow == null)
            {
                return;
            }
            if (!(sender is CompoundStringControl))
            {
                accuracyModalWindow.ResetToleranceStringIfFailed();
            }
            IsSaved = true;
            accuracyModalWindow.UpdateData(this);
            accuracyModalWindow.CheckDimensions();
            IsSaved = false;
            accuracyModalWindow.UpdateData(this);
            // Unlike OnDialogChanged, this call does not check that a change handler exists.
            SplineJoint.DocumentChangeHandler.ApplyChanges();
        }

        /// <summary>
        /// Loading also re-arms the face-pick control for the current command state, so after each
        /// reload the user can keep picking the face still missing.
        /// </summary>
        void LoadInput()
        {
            IsSaved = false;
            _dialog.UpdateData(this);
            ActivateObjectSelect();
        }
        /// <summary>
        /// Writes the dialog's current values into Input without refreshing the dialog or touching
        /// face selection.
        /// </summary>
        void SaveInput()
        {
            IsSaved = true;
            _dialog.UpdateData(this);
        }
        private void UpdateData()
        {
            _dialog.UpdateData(this);
        }

        /// <summary>
        /// The shaft counts as natively built only when both its end face and its cylinder are set.
        /// With either one missing, its creation mode falls back to None. CheckTopolOnHub applies
        /// the same rule to the hub.
        /// </summary>
        private void CheckTopolOnShaft(BaseSplineJointContext context)
        {
            if (context.ShaftTopolRefs.End != null && context.ShaftTopolRefs.Cylinder != null)
            {
                Input.SplineCreationInfo.Shaft = GearingCreationMode.UsingNativeCommand;
                return;
            }
            Input.SplineCreationInfo.Shaft = GearingCreationMode.None;
        }

        private void CheckTopolOnHub(BaseSplineJointContext context)
        {
            if (context.HubTopolRefs.End != null && context.HubTopolRefs.Cylinder != null)
            {
                Input.SplineCreationInfo.Hub = GearingCreationMode.UsingNativeCommand;
                return;
            }
            Input.SplineCreationInfo.Hub = GearingCreationMode.None;
        }

        /// <summary>
        /// Handles a model pick in the graphics area for the face the command is waiting for. A
        /// pick on a shaft or wheel plugin operation binds that operation as the parent. Otherwise
        /// the picked face becomes the shaft or hub end or cylinder reference. Picks in the Default
        /// state are ignored.
        /// </summary>
        public void OnObjectSelected(ModelObject selectedObject)
        {
            if (_command.State == BaseSplineJointCommand.InputState.Default)
            {
                return; 
            }
            if (_command is null || Context is null)
            {
                return;
            }
            if (selectedObject == null)
            {
                return;
            }
            if (selectedObject is TopolReference t)
            {
                // A fresh reference is created from the underlying topology when there is one;
                // otherwise the original object is kept.
                selectedObject = t.Topol?.CreateReference() ?? selectedObject;
            }
            bool shaftState = (_command.State != BaseSplineJointCommand.InputState.Default
                && (_command.State == BaseSplineJointCommand.InputState.ShaftEnd || _command.State == BaseSplineJointCommand.InputState.ShaftCylinder))
                ? true : false;
            // ShaftEnd and ShaftCylinder map to entity 0. Every other non-Default state, hub
            // states included, maps to 1.
            int entityNumber = shaftState == true ? 0 : 1;
            bool loadParentFromasterOperation = true;
            ExternalOperation masterOperation = GearingAndJointHelper.FindParentExternalOperation(selectedObject, Context.Document, entityNumber);

            if (masterOperation != null)
            {
                this.SetSplineToPluginBinding(masterOperation, entityNumber, _command.State);
                loadParentFromasterOperation = false;
            }

            // Reached only when no parent plugin operation was found for the pick. A non-topology
            // pick then ends the method without recalculating or reloading.
            if (_command.State != BaseSplineJointCommand.InputState.Default && loadParentFromasterOperation)
            {
                TopolReference topolRef = selectedObject as TopolReference;
                if (topolRef is null)
                {
                    return;
                }
                BaseSplineJointCommand.InputState state = BaseSplineJointCommand.InputState.Default;
                switch (_command.State)
                {
                    case BaseSplineJointCommand.InputState.ShaftEnd:
                        Context.ShaftTopolRefs.End = topolRef;
                        if (Context.ShaftTopolRefs.Cylinder is null)
                        {
                            // Picking the shaft end also tries to find the adjoining outer
                            // cylinder, so a single click can complete the shaft. A cylinder the
                            // user already set is kept.
                            Context.ShaftTopolRefs.Cylinder = this.FindCylFaceBySideFace(topolRef, outer: true);
                        }
                        CheckTopolOnShaft(Context);
                        break;
                    case BaseSplineJointCommand.InputState.ShaftCylinder:
                        Context.ShaftTopolRefs.Cylinder = topolRef;
                        CheckTopolOnShaft(Context);
                        break;
                    case BaseSplineJointCommand.InputState.HubEnd:
                        Context.HubTopolRefs.End = topolRef;
                        if (Context.HubTopolRefs.Cylinder is null)
                        {
                            // For the hub, the bore (inner cylinder) is tried first and the outer
                            // cylinder only as a fallback.
                            Context.HubTopolRefs.Cylinder = this.FindCylFaceBySideFace(topolRef, outer: false);
                        }
                        if (Context.HubTopolRefs.Cylinder is null)
                        {
                            Context.HubTopolRefs.Cylinder = this.FindCylFaceBySideFace(topolRef, outer: true);
                        }
                        CheckTopolOnHub(Context);
                        break;
                    case BaseSplineJointCommand.InputState.HubCylinder:
                        Context.HubTopolRefs.Cylinder = topolRef;
                        CheckTopolOnHub(Context);
                        break;
                }
                Context?.DoCalculation();

                // Each pick ends face picking. ActivateObjectSelect in the following LoadInput
                // then finds no control to focus.
                _command.State = state;
            }
            RecalcIntermediate();
            LoadInput();
        }
        /// <summary>
        /// Binds one side of the joint to a shaft or wheel plugin operation. It returns early if
        /// that side already has a parent whose geometry is built, or if the other side is bound to
        /// the same operation. Otherwise that side's creation mode becomes OnPluginDetail, its
        /// native face picks are cleared, and the size-search diameter is taken from the parent.
        /// </summary>
        private void SetSplineToPluginBinding(ExternalOperation masterOperation, int entityNumber, BaseSplineJointCommand.InputState state)
        {
            ParentInformation metaInfo = GearingAndJointHelper.GetParentInformationToBuild(this.SplineJoint.Input, entityNumber);
            bool isParentExists = metaInfo.ParentProxyId != 0;
            if (isParentExists && metaInfo.IsGeometryBuild)
            {
                return;
            }
            bool isLoadFromOperation = GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(this.SplineJoint.Input,
                                                                          masterOperation as ExternalOperation, entityNumber, false);
            int anotherEntity = GearingAndJointHelper.GetAnotherEntityNumber(entityNumber);
            var anotherInfo = SplineJoint.Input.SplineCreationInfo.GetParentInformationByEntityNumber(anotherEntity);
            // The parent info is loaded before this check, but when both sides point at the same
            // operation the method returns before SetData and the location update.
            bool isBindedTheSameOperation = anotherInfo.ParentProxyId == masterOperation.GetObjectId();
            if (isBindedTheSameOperation)
            {
                return;
            }
            ShaftOperation proxyShaft = masterOperation.ConstObject as ShaftOperation;
            WheelOperation proxyWheel;
            if (proxyShaft != null)
            {
                proxyShaft?.UpdateReferences(Context.Document);

                switch (state)
                {
                    case BaseSplineJointCommand.InputState.ShaftEnd:
                    case BaseSplineJointCommand.InputState.ShaftCylinder:
                    case BaseSplineJointCommand.InputState.ShaftParantInfo:
                        if (isLoadFromOperation && isBindedTheSameOperation is false)
                        {
                            SplineJoint.Input.SplineCreationInfo.Shaft = GearingCreationMode.OnPluginDetail;
                            Context.ShaftTopolRefs.Cylinder = null;
                            Context.ShaftTopolRefs.End = null;
                            Context.BindingInfo.Shaft.Reset();
                            // The result of HasHub is not used here.
                            this.SplineJoint.HasHub();
                            // SelectedId is read before SetFirstAvailableStepId changes it. When
                            // no outer step has that id, the search diameter becomes 0.
                            ShaftStepInput language = proxyShaft?.Input.Geometry.OuterShaftSteps.GetById(metaInfo.SelectedId);
                            Input.GeometricProperties.Geometry.CurrentSelectionDiameter = language != null ? language.Body.DiameterLeft.In_mm() : 0;
                            Input.GeometricProperties.UseCurrentShaftDiameterForSearch = true;

                            metaInfo.SetFirstAvailableStepId();
                        }
                        else 
                        {
                            this._command.State = BaseSplineJointCommand.InputState.Default;
                        }
                        break;
                    case BaseSplineJointCommand.InputState.HubEnd:
                    case BaseSplineJointCommand.InputState.HubCylinder:
                    case BaseSplineJointCommand.InputState.HubParentInfo:
                        if (isLoadFromOperation)
                        {
                            SplineJoint.Input.SplineCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
                            Context.HubTopolRefs.Cylinder = null;
                            Context.HubTopolRefs.End = null;
                            Context.BindingInfo.Hub.Reset();
                            this.SplineJoint.HasHub();
                            // A hub on a shaft operation takes its diameter from the internal
                            // steps and flags the hub-side diameter search.
                            ShaftStepInput language = proxyShaft?.Input.Geometry.InternalShaftSteps.GetById(metaInfo.SelectedId);
                            Input.GeometricProperties.Geometry.CurrentSelectionDiameter = language != null ? language.Body.DiameterLeft.In_mm() : 0;
                            Input.GeometricProperties.UseCurrentHubDiameterForSearch = true;
                            metaInfo.SetFirstAvailableStepId();
                        }
                        else
                        {
                            this._command.State = BaseSplineJointCommand.InputState.Default;
                        }
                        break;
                }
            }
            else if ((proxyWheel = masterOperation.ConstObject as WheelOperation) != null)
            {
                // A wheel can only be a hub parent. With a shaft-side state, nothing in this
                // switch runs and the method goes on to SetData.
                switch (state)
                {
                    case BaseSplineJointCommand.InputState.HubEnd:
                    case BaseSplineJointCommand.InputState.HubCylinder:
                    case BaseSplineJointCommand.InputState.HubParentInfo:
                        if (isLoadFromOperation)
                        {
                            SplineJoint.Input.SplineCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
                            Context.HubTopolRefs.Cylinder = null;
                            Context.HubTopolRefs.End = null;
                            Context.BindingInfo.Hub.Reset();
                            bool hasHub = this.SplineJoint.HasHub();
                            // The wheel's bore diameter seeds the search only when the joint has
                            // neither a shaft nor a hub yet, so an existing size is not
                            // overridden.
                            if(this.SplineJoint.HasShaft()==false && hasHub == false)
                            {
                                RealParameter language = proxyWheel?.Input.Hub.InnerDiameters[metaInfo.SelectedId];
                                Input.GeometricProperties.Geometry.CurrentSelectionDiameter = language != null ? language.In_mm() : 0;
                                Input.GeometricProperties.UseCurrentHubDiameterForSearch = true;
                            }
                            metaInfo.SetFirstAvailableStepId();
                        }
                        else
                        {
                            this._command.State = BaseSplineJointCommand.InputState.Default;
                        }
                        break;
                }
            }
            // Stores the operation in the parent info and moves the joint to that parent's
            // location. The auto lengths of both sides are then recomputed from the new binding.
            metaInfo.SetData(masterOperation);
            GearingAndJointHelper.UpdateParentLocation(metaInfo, Input, masterOperation.TypeID);

            geometryDialog?.ParametersGroup?.SetHubAutoLength(SplineJoint, Context, Document);
            geometryDialog?.ParametersGroup?.SetShaftAutoLength(SplineJoint, Context, Document);
        }
        /// <summary>
        /// Variant of SetSplineToPluginBinding keyed by entity number instead of command state. It
        /// returns whenever any parent exists, treats the operation as a shaft for diameter lookup,
        /// and does not call SetData or UpdateParentLocation.
        /// </summary>
        private void SetSplinePluginBindingTemp(ExternalOperation masterOperation, int entityNumber, BaseSplineJointCommand.InputState state)
        {
            ParentInformation metaInfo = GearingAndJointHelper.GetParentInformationToBuild(this.SplineJoint.Input, entityNumber);
            bool isParentExists = metaInfo.ParentProxyId != 0;
            if (isParentExists)
            {
                return;
            }
            ShaftOperation proxyShaft = masterOperation.ConstObject as ShaftOperation;
            proxyShaft?.UpdateReferences(Context.Document);

            bool isLoadFromOperation = GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(this.SplineJoint.Input,
                                                                          masterOperation as ExternalOperation, entityNumber, false);
            int anotherEntity = GearingAndJointHelper.GetAnotherEntityNumber(entityNumber);
            var anotherInfo = this.SplineJoint.Input.SplineCreationInfo.GetParentInformationByEntityNumber(anotherEntity);
            bool isBindedTheSameOperation = anotherInfo.ParentProxyId == masterOperation.GetObjectId();

            switch (entityNumber)
            {
                case 0:
                    if (isLoadFromOperation && isBindedTheSameOperation is false)
                    {
                        SplineJoint.Input.SplineCreationInfo.Shaft = GearingCreationMode.OnPluginDetail;
                        Context.ShaftTopolRefs.Cylinder = null;
                        Context.ShaftTopolRefs.End = null;

                        Context.BindingInfo.Shaft.Reset();
                        ShaftStepInput language = proxyShaft?.Input.Geometry.OuterShaftSteps.GetById(metaInfo.SelectedId);
                        Input.GeometricProperties.Geometry.CurrentSelectionDiameter = language != null ? language.Body.DiameterLeft.In_mm() : 0;
                        Input.GeometricProperties.UseCurrentShaftDiameterForSearch = true;

                        metaInfo.SetFirstAvailableStepId();
                    }
                    else
                    {
                        this._command.State = BaseSplineJointCommand.InputState.Default;
                    }
                    break;
                case 1:

                    if (isLoadFromOperation)
                    {
                        SplineJoint.Input.SplineCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
                        Context.HubTopolRefs.Cylinder = null;
                        Context.HubTopolRefs.End = null;

                        Context.BindingInfo.Hub.Reset();  
                        ShaftStepInput language = proxyShaft?.Input.Geometry.InternalShaftSteps.GetById(metaInfo.SelectedId);
                        Input.GeometricProperties.Geometry.CurrentSelectionDiameter = language != null ? language.Body.DiameterLeft.In_mm() : 0;
                        // Both branches here set the shaft-side search flag, including the hub
                        // branch.
                        Input.GeometricProperties.UseCurrentShaftDiameterForSearch = true;
                        metaInfo.SetFirstAvailableStepId();
                    }
                    else
                    {
                        this._command.State = BaseSplineJointCommand.InputState.Default;
                    }
                    break;
            }
            geometryDialog?.ParametersGroup?.SetHubAutoLength(SplineJoint, Context, Document);
            geometryDialog?.ParametersGroup?.SetShaftAutoLength(SplineJoint, Context, Document);
        }

        /// <summary>
        /// Returns null when the reference is missing or not a face. Otherwise it asks ShaftBody
        /// for the outer or inner cylinder bounded by that side face.
        /// </summary>
        private TopolReference FindCylFaceBySideFace(TopolReference topolRef, bool outer)
        {
            ModelFace sideFace = topolRef?.Topol as ModelFace;
            if (sideFace is null)
            {
                return null;
            }
            return ShaftBody.FindCylFaceBySideFace(sideFace, outer)?.CreateReference();
        }

        /// <summary>
        /// Runs the sender-aware pre-recalculation and then drops the parent info that the chosen
        /// part of connection no longer uses. Any exception from that cleanup is caught and
        /// discarded, so the caller's save/load cycle continues.
        /// </summary>
        private void RecalcIntermediate(object sender=null)
        {
            OnBeforeRecalculate(sender);

            try
            {
                UpdateParentInformation();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Delegates to the context; the handler keeps no validity state of its own.
        /// </summary>
        internal bool IsCorrect() => Context.IsCorrect;
        /// <summary>
        /// Puts the face-pick control that matches the command state into insert mode, so the next
        /// graphics pick fills it. Default and parent-info states match no control. A control that
        /// already has focus is left alone.
        /// </summary>
        private void ActivateObjectSelect()
        {
            if (_command is null)
            {
                return;
            }
            if (!(_dialog is SplineJointGeometryDialog dialog))
            {
                return;
            }
            ObjectSelectControl objectSelectControl = null;
            switch (_command.State)
            {
                case BaseSplineJointCommand.InputState.ShaftEnd:
                    objectSelectControl = dialog.FaceSelection.NativeShaftFrame.EndSelect;
                    break;
                case BaseSplineJointCommand.InputState.ShaftCylinder:
                    objectSelectControl = dialog.FaceSelection.NativeShaftFrame.CylinderSelect;
                    break;
                case BaseSplineJointCommand.InputState.HubEnd:
                    objectSelectControl = dialog.FaceSelection.NativeHubFrame.EndSelect;
                    break;
                case BaseSplineJointCommand.InputState.HubCylinder:
                    objectSelectControl = dialog.FaceSelection.NativeHubFrame.CylinderSelect;
                    break;
            }
            if (!(objectSelectControl is null) && objectSelectControl.IsFocused == false)
            {
                // Events are suppressed while insertion starts, so starting it in code is not
                // handled as a user edit through OnDialogChanged.
                using (objectSelectControl.SuppressEvents())
                {
                    objectSelectControl.BeginUserInsert();
                }
            }
        }

        /// <summary>
        /// Shaft-only joints lose their hub parent and hub-only joints their shaft parent.
        /// ShaftAndHub keeps both.
        /// </summary>
        private void UpdateParentInformation()
        {
            PartOfConnection partOfConnection = Input.FaceSelectionInput.JointPart;
            if(partOfConnection == TFlex.Gears.Plugin.Spline.PartOfConnection.Shaft)
            {
                Input.SplineCreationInfo.HubParent.Reset();
            }
            else if(partOfConnection == TFlex.Gears.Plugin.Spline.PartOfConnection.Hub)
            {
                Input.SplineCreationInfo.ShaftParent.Reset();
            }
        }

        /// <summary>
        /// Called before the property window is rebuilt on a mode or calculation-standard change.
        /// </summary>
        internal void Cleanup()
        {
            IntermediateCalculation.Cleanup();
        }

        /// <summary>
        /// Shows a tolerance window modally. It is filled only when a geometry dialog exists. When
        /// ShowDialog returns true, the edits are saved into the input, IsSaved is reset, and the
        /// document changes are applied; a cancelled window changes nothing.
        /// </summary>
        void UpdateModalWindow(SplineAccuracyModalDialogBase window)
        {
            IsSaved = false;
            if (geometryDialog != null)
            {
                window.UpdateData(this);
            }
            if (window.ShowDialog())
            {
                IsSaved = true;
                window.UpdateData(this);
                IsSaved = false;
                SplineJoint.DocumentChangeHandler.ApplyChanges();
            }
        }

        /// <summary>
        /// Same recalculate-then-load pair the constructor uses, without a sender, so no standard
        /// or type resets are applied.
        /// </summary>
        public void ReloadDialog()
        {
            RecalcIntermediate();
            LoadInput();
        }
    }
}
