/*
 * Runs the interactive shaft command in a T-FLEX document. It builds a tabbed properties window,
 * decides which picked objects are accepted for the current input state, and toggles a preview
 * model. On OK it rebuilds the shaft through ShaftGenerator. CreatePropertiesWindow creates the
 * dialog and its handler, and most later methods reach both through _dialogHandler and
 * _shaftDialog. InputState is the shared state that steers selection filters, labels and the
 * OnSelect branches. On exit, unconfirmed document changes are cancelled, the preview is left and
 * its folder deleted, and the handler and label generator are released.
 */
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls.Primitives;
using TFlex.Model.Model3D.Geometry;
using OxyPlot.Series;
using OxyPlot;
using LeadingAxis = TFlex.Gears.Plugin.Connector.Wheel.LeadingAxis;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftCommand : BaseProxyCommand
    {
        /// <summary>
        /// Tab identifiers passed as the first argument of PropertiesWindow.AppendTab in
        /// CreatePropertiesWindow.
        /// </summary>
        private const string mainTab = "TFlexGearsPluginShaftMain";
        private const string shaftStepEditTab = "TFlexGearsPluginShaftStepTEditTab";
        private const string shaftBindingTab = "TFlexGearsPluginBindingTab";
        private const string shaftPreviewTab = "TFlexGearsPluginPreviewTab";
        private const string shaftMainStrengthTab = "TFlexGearsPluginMainStrengthTab";
        private const string shaftAnimationTab = "TFlexGearsPluginAnimationTab";

        /// <summary>
        /// TypeID values compared in OnSelect, SelectWheel and SelectShaft to tell a wheel external
        /// operation from a shaft external operation.
        /// </summary>
        private const int WheelTypeId = 102;
        private const int ShaftTypeId = 103;

        private InputState _state;
        private ShaftDialogHandler _dialogHandler;
        private ShaftDialog _shaftDialog;

        /// <summary>
        /// Assigning a state runs the whole refresh chain in order: label state, selected objects,
        /// visible filters, menu and buttons, then the enum value cast to int for the label
        /// generator. UpdateDisposableLabels reads _dialogHandler without a null check, so the
        /// setter relies on CreatePropertiesWindow having run.
        /// </summary>
        public InputState InputState
        {
            get => _state;
            set
            {
                _state = value;
                UpdateDisposableLabels(_state);
                UpdateSelection(Document);
                UpdateSelector();
                UpdateGeometricFilters();
                ReinitAutomenuAndButtons();

                UpdateLabelGeneratorStateCode((int)_state);
            }
        }

        protected override Commands CommandId { get { return Commands.Shaft; } }

        protected override bool CanExecutePreview { get { return true; } }

        protected override TFProxyObjectsId ProxyObjectId { get { return TFProxyObjectsId.Shaft; } }

        protected override BaseDialogHandler BaseDialogHandler { get { return _dialogHandler; } }

        protected override void UpdateLabelGeneratorStateCode(int code)
        {
            // Before the dialog handler exists, the state code is dropped rather than stored.
            var labelGenerator = _dialogHandler?.LabelGenerator;
            if (labelGenerator != null)
                labelGenerator.CommandSelectionStateCode = code;
        }
        /// <summary>
        /// The "as" cast yields null when the proxy operation is not a ShaftOperation, which is why
        /// some callers use ?. on it.
        /// </summary>
        private ShaftOperation ShaftOperation => ProxyOperation as ShaftOperation;

        public ShaftCommand(Document document, ExternalOperation externalOperation) : base(document, externalOperation) { }

        /// <summary>
        /// A new dialog and handler are built on every call, and the previous handler's Cleanup
        /// runs before it is replaced. The tabs appear in the order they are appended.
        /// </summary>
        protected override PropertiesWindow CreatePropertiesWindow()
        {
            _shaftDialog = new ShaftDialog();
            _dialogHandler?.Cleanup();
            _dialogHandler = new ShaftDialogHandler(this, ProxyOperation, _shaftDialog, Document);

            PropertiesWindow window = new PropertiesWindow();
            window.AppendTab(mainTab, _shaftDialog.MainDialog.Parent, Properties.Resources.IDS_Shaft_Main_Title, false, false);
            window.AppendTab(shaftStepEditTab, _shaftDialog.ShaftStepEdit.Parent, Properties.Resources.IDS_ShaftGeometry_StepTypeTitle, true, false);
            window.AppendTab(shaftPreviewTab, _shaftDialog.Preview.Parent, Properties.Resources.IDS_Shaft_Geometry_Preview, true, true);
            window.AppendTab(shaftBindingTab, _shaftDialog.BindingTab.Parent, Properties.Resources.IDS_Shaft_Geometry_BindingTabLabel, false, false);
            window.AppendTab(shaftMainStrengthTab, _shaftDialog.StrengthMainSettings.Parent, Properties.Resources.IDS_Shaft_Strength_CalculationTab, false, false);

            return window;
        }

        /// <summary>
        /// Changes are opened first and closed last so that everything between them forms one
        /// change set. The preview is removed before generation so its fragment does not stay next
        /// to the generated shaft. Input, references and binding data are brought up to date before
        /// ShaftGenerator reads them through EditorOptions.
        /// </summary>
        protected override void OnOk()
        {
            DocumentChangesHandler documentChanges = ShaftOperation.DocumentChangeHandler;
            documentChanges?.BeginChanges();

            UndoPreviewModel();

            ShaftOperation.Input.UpdateExternalInput();
            ShaftOperation.UpdateReferences(Document);
            ShaftOperation.CheckBindingObjectPresence();
            ShaftOperation.Input.BindingInformation.Recalculate(Document, ShaftOperation);
            

            var editorOpt = new EditorOptions(Document, ExternalOperation, ShaftOperation);
            new ShaftGenerator(editorOpt).Run();

            Document.FileLinks.RefreshAll();

            // Terminate runs before EndChanges, and EndChanges receives the external operation
            // held by the editor options after the generator ran.
            Terminate();

            documentChanges?.EndChanges(editorOpt.ExternalOperation);
        }

        protected override void OnCancel()
        {
            base.OnCancel();

            // With this flag set, OnCommandExit cancels document changes only when the command is
            // not a subcommand and the document is still changing.
            ClosedUsingHeaderButtons = true;

            ShaftOperation?.DocumentChangeHandler?.CancelChanges();
        }

        /// <summary>
        /// Starts from the base selection-filter verdict and refines it per input state: shaft
        /// binding, gear-like states, or step start/end point states. Unless an external operation
        /// was handled in a branch, the label state is reset to NoSelectionObject at the end.
        /// </summary>
        protected override void OnSelect(object sender, SelectEventArgs e)
        {
            base.OnSelect(sender, e);

            bool isShaftBindingState = InputState == InputState.ShaftBinding;
            bool isGearMulitbodyState = InputState == InputState.GearSelection
                                     || InputState == InputState.Key
                                     || InputState == InputState.Spline
                                     || InputState == InputState.Fit
                                     || InputState == InputState.Bevel
                                     || InputState == InputState.Worm;
            bool isStepBindingState = InputState == InputState.StepEndPoint
                                   || InputState == InputState.StepStartPoint;

            // Faces are checked against the filter as bodies, so a face is accepted whenever its
            // body type is.
            bool canSelect = BaseMachineryCommand._selectionFilterState.CanSelect(this, e.GroupType == ObjectType.Face ? ObjectType.Body : e.GroupType);
            bool result = canSelect;
            bool needUpdateSelectionState = true;

            // Without a dialog, e.Result keeps whatever the base handler set.
            if (_shaftDialog == null)
                return;

            if (isShaftBindingState && canSelect)
            {
                switch (e.Mode)
                {
                    // While hovering, faces and construction axes are accepted. While waiting, an
                    // LCS object is accepted.
                    case SelectEventArgs.SelectMode.MouseOver:
                        if (e.GroupType == ObjectType.Face || e.GroupType == ObjectType.ConstructionAxis)
                              result = true;
                        break;

                    case SelectEventArgs.SelectMode.Wait:
                        if (e.Object != null)
                        {
                            if (e.Object is LCS)
                            {
                                result = true;                              
                            }                                
                        }
                        break;
                }
            }
            else if (isGearMulitbodyState && canSelect)
            {
                if (e.Object != null)
                {
                    if (e.Object is ExternalOperation externalOperation)
                    {
                        // The current step's modification records which of the gear operation's
                        // two entity numbers the shaft attaches to.
                        ShaftStepModificationInput modification = ShaftOperation?.CurrentStep?.Modification;

                        int selectedEnityNumber = modification.EntityNumber;
                        // A side with no vacant place is rejected immediately, without resetting
                        // the labels.
                        bool vacanthasVacantPlace = GearingAndJointHelper.CheckHasVacantPlace(externalOperation, selectedEnityNumber);
                        result = vacanthasVacantPlace;

                        if (!result)
                        {
                            e.Result = result;
                            return;
                        }

                        LCS lcs2 = ShaftOperation.BaseLCS.Value;
                        bool isParallelWithConnectorWheel = ShaftOperation.Binding.Value != null;

                        if (vacanthasVacantPlace)
                        {
                            // A free side is still rejected when the same operation is already
                            // used as a binding object in this state.
                            result = !_dialogHandler.Shaft.IsBindingObjectAlreadyUsed(externalOperation, InputState);

                            int anotherEntityNumber = GearingAndJointHelper.GetAnotherEntityNumber(selectedEnityNumber);

                            LCS gearWheelLCS = GearingAndJointHelper.GetBaseLCS(selectedEnityNumber, externalOperation);
                            LCS gearWheelAnotherLCS = GearingAndJointHelper.GetBaseLCS(anotherEntityNumber, externalOperation);
                            LeadingAxis selectedLeadingAxix = GearingAndJointHelper.GetLeadingAxis(selectedEnityNumber, externalOperation);
                            LeadingAxis anotherLeadingAxix = GearingAndJointHelper.GetLeadingAxis(anotherEntityNumber, externalOperation);

                            // Each side is suitable when its base LCS and leading axis fit the
                            // shaft's base LCS X axis, or when the shaft has no binding at all.
                            // Example: the shaft has a binding, the selected side fails and the
                            // other side passes, so EntityNumber switches to the other side.
                            // Without a binding both sides count as suitable and nothing switches.
                            bool isSelectedSuitable = GearingAndJointHelper.IsSuitableForShaft(lcs2, LeadingAxis.X, gearWheelLCS, selectedLeadingAxix) || !isParallelWithConnectorWheel;
                            bool isSecondSuitable = GearingAndJointHelper.IsSuitableForShaft(lcs2, LeadingAxis.X, gearWheelAnotherLCS, anotherLeadingAxix) || !isParallelWithConnectorWheel;

                            bool selectAnotherPart = !isSelectedSuitable && isSecondSuitable;
                            if (selectAnotherPart)
                                modification.EntityNumber = anotherEntityNumber;
                        }

                        needUpdateSelectionState = false;
                    }
                }
            }
            else if (isStepBindingState && canSelect)
            {                
                // If the picked object belongs to an external operation, that operation decides: a
                // wheel or shaft result is returned at once. Any other type returns with e.Result
                // as the base handler left it.
                ExternalOperation parentExternalOperation = GearingAndJointHelper.FindParentExternalOperation(e.Object, Document);
                if (parentExternalOperation != null)
                {
                    if (parentExternalOperation.TypeID == WheelTypeId)
                    {
                        e.Result = SelectWheel(parentExternalOperation);
                        return;
                    }
                    else if (parentExternalOperation.TypeID == ShaftTypeId)
                    {
                        e.Result = SelectShaft(parentExternalOperation);
                        return;
                    }
                    else
                        return;
                }

                if (e.Object is LCS lcsObject)
                {
                    // An LCS is accepted unless it is already used as a binding object in the
                    // current state.
                    result = !_dialogHandler.Shaft.IsBindingObjectAlreadyUsed(lcsObject, InputState);
                }
                else if (e.Object is PointsLCS)
                {
                    // A PointsLCS is rejected if its id matches the shaft's current binding object
                    // or base LCS. It is also rejected if it is already the start or end binding
                    // of any outer or inner step.
                    var indputGeometry = _dialogHandler.Shaft.Input.Geometry;
                    List<ShaftStepInput> outerStepsList = indputGeometry.OuterShaftSteps.List;
                    List<ShaftStepInput> innerStepsList = indputGeometry.InternalShaftSteps.List;

                    ulong idOfSelectedObject = TFlexUtils.GetObjectId(e.Object as Object3D);
                    ulong currentBindingObjectId = TFlexUtils.GetObjectId((Object3D)_dialogHandler.Shaft.Binding.Value);
                    ulong baseLcsId = TFlexUtils.GetObjectId((Object3D)_dialogHandler.Shaft.BaseLCS.Value);

                    bool isOuterIdenticalForMainObjects = idOfSelectedObject == currentBindingObjectId || idOfSelectedObject == baseLcsId;
                    bool isIdenticalPointsLCSInSteps = false;

                    {/* outter идентичность точек */
                        var coincidenceinOuter = outerStepsList.Exists(it => it.Body.StartBindingInfo.DisplayedObjectId == idOfSelectedObject
                                                    || it.Body.EndBindingInfo.DisplayedObjectId == idOfSelectedObject);
                        isIdenticalPointsLCSInSteps = isIdenticalPointsLCSInSteps || coincidenceinOuter;
                    }
                    {/* inner идентичность точек */
                        var coincidenceInInner = innerStepsList.Exists(it => it.Body.StartBindingInfo.DisplayedObjectId == idOfSelectedObject
                                                    || it.Body.EndBindingInfo.DisplayedObjectId == idOfSelectedObject);
                        isIdenticalPointsLCSInSteps = isIdenticalPointsLCSInSteps || coincidenceInInner;
                    }

                    result = !isOuterIdenticalForMainObjects && !isIdenticalPointsLCSInSteps;
                }
                else if (e.Object is Node3D)
                {
                    // Nodes are accepted without further checks.
                    result = true;
                }
                else if (e.Object is ExternalOperation anotherExternalOperation)
                {
                    // Picking this command's own operation keeps the filter verdict and skips the
                    // label reset.
                    if (TFlexUtils.GetObjectId(ExternalOperation) == TFlexUtils.GetObjectId(anotherExternalOperation))
                    {
                        e.Result = result;
                        return;
                    }


                    if (anotherExternalOperation.TypeID == WheelTypeId)
                    {
                        // Operations of any other type keep the filter verdict, but the label
                        // reset is still skipped.
                        result = SelectWheel(anotherExternalOperation);
                    }
                    else if (anotherExternalOperation.TypeID == ShaftTypeId)
                    {
                        result = SelectShaft(anotherExternalOperation);
                    }

                    needUpdateSelectionState = false;
                } 
            }

            if (needUpdateSelectionState)
            {
                _dialogHandler.ShaftLabels.State = SelectionState.NoSelectionObject;
            }

            e.Result = result;
        }

        /// <summary>
        /// Wheel operations are accepted outright. Any other operation passes only if it is not
        /// already used as a binding object.
        /// </summary>
        private bool SelectWheel(ExternalOperation externalOperation)
        {
            bool result = false;

            if (externalOperation.TypeID == WheelTypeId)
            {
                result = true;
            }
            else
            {
                result = !_dialogHandler.Shaft.IsBindingObjectAlreadyUsed(externalOperation, InputState);
            }
            
            return result;
        }

        private bool SelectShaft(ExternalOperation externalOperation)
        {
            // A shaft is accepted only if it is of shaft type, is not the operation being edited,
            // and is not already used as a binding object.
            bool isSelectedAsCurrent = TFlexUtils.GetObjectId(ExternalOperation) ==
                                         TFlexUtils.GetObjectId(externalOperation);

            bool result = externalOperation.TypeID == ShaftTypeId
                            && !isSelectedAsCurrent
                            && !_dialogHandler.Shaft.IsBindingObjectAlreadyUsed(externalOperation, InputState);

            if (TFlexUtils.GetObjectId(ExternalOperation) ==
                                         TFlexUtils.GetObjectId(externalOperation))
            {
                return false;
            }

            // In step start/end states, every selectable item of a shaft-type operation is
            // highlighted. This also happens when the result is false because the shaft is already
            // in use.
            if (externalOperation.TypeID == ShaftTypeId && IsEdgeBinding())
            {
                _dialogHandler.ShaftLabels.State = SelectionState.HoverOnSelectionObject;
                _dialogHandler.ShaftLabels.ShowAllSelectable(externalOperation, true);
            }

            return result;
        }

        /// <summary>
        /// True only for the two step point states, where bindings go to the edges of step bodies.
        /// </summary>
        private bool IsEdgeBinding()
        {
            switch (InputState)
            {
                case InputState.StepEndPoint:
                case InputState.StepStartPoint: return true;
                default: return false;
            }
        }

        /// <summary>
        /// Forms the vector from the slave center to the master center, normalizes it and tests it
        /// for collinearity with the master direction. Example: master direction (0,0,1), master
        /// center (0,0,10) and slave center (0,0,0) give (0,0,10), normalized to (0,0,1), so the
        /// result is true.
        /// </summary>
        public bool IsBingingOnSameAxis(Direction masterDirection, Point3D masterCenterPoint, Point3D slaveCenterPoint)
        {
            BaseDirection linker = new Direction(masterCenterPoint.X - slaveCenterPoint.X, masterCenterPoint.Y - slaveCenterPoint.Y, masterCenterPoint.Z - slaveCenterPoint.Z);
            linker.NormalizedVector();

            return linker.Colinear(masterDirection);
        }

        public void SelectDirectionUsingCurrentAxis(LCS currentLCS, LeadingAxis currentLeadingAxis)
        {
          
        }

        protected override void OnObjectSelected(ModelObject selectedObject)
        {
            base.OnObjectSelected(selectedObject);

            // The dialog handler processes the selected object first, so the menu rebuilt
            // afterwards reflects the new selection.
            _dialogHandler.OnObjectSelected(selectedObject);

            ReinitAutomenuAndButtons();
        }

        protected override void UpdateSelection(Document doc)
        {
            // The base update runs even when there is no shaft operation, but the document
            // selection is only cleared and refilled when one exists.
            base.UpdateSelection(doc);
            if (ShaftOperation == null) return;
            
            Document.Selection.DeselectAll();

            // The selection is rebuilt from scratch with the objects the operation reports as
            // selectable, each selected through SafeSelectObject.
            var objects = ShaftOperation.GetSelectableObjects(doc);

            foreach (var objct in objects)
            {
                SafeSelectObject(objct);
            }
        }

        protected override void UpdateSelector()
        {
            // States not listed here, such as Key, Spline, Fit and Default, leave the visible
            // filters as they were.
            if (InputState == InputState.GearSelection || InputState == InputState.Bevel || InputState == InputState.Worm)
            {
                SetVisibleFilters(this, ObjectType.ExternalOperation);
            }
            else if (InputState == InputState.ShaftBinding)
            {
                SetVisibleFilters(this, ObjectType.ConstructionAxis);
            }
            else if (InputState == InputState.StepStartPoint || InputState == InputState.StepEndPoint)
            {
                SetVisibleFilters(this, ObjectType.ConstructionAxis, ObjectType.Node3D, ObjectType.Body, ObjectType.Edge, ObjectType.PointsLCS);
            }
        }

        protected override void UpdateGeometricFilters()
        {
        }

        protected override void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            switch (e.Button)
            {
                case PropertiesWindowHeaderButton.OK:

                    // The flag is set before OnOk so that the command exit triggered by Terminate
                    // does not cancel the changes just made.
                    ClosedUsingHeaderButtons = true;
                    OnBeforeOK();
                    OnOk();
                    ReinitAutomenuAndButtons();
                    UpdateSelection(Document);
                    // UpdateSelection reselects the operation's objects, so the selection is
                    // cleared again afterwards.
                    Document.Selection.DeselectAll();
                    break;
                case PropertiesWindowHeaderButton.Cancel:

                    ClosedUsingHeaderButtons = true;
                    OnCancel();
                    break;
                case PropertiesWindowHeaderButton.Preview:

                    OnPreviewButtonPressed();
                    break;
                default:
                    break;
            }
        }

        protected override void OnPreviewButtonPressed()
        {
            // Toggles prototype preview mode. Turning it off removes the preview model. Turning it
            // on prepares the preview handler and builds the preview model only while document
            // changes are open. Changes are applied in both cases, then non-actual file links are
            // refreshed.
            DocumentChangesHandler documentChanges = ShaftOperation.DocumentChangeHandler;
            bool isPreviewModeEnabled = ShaftOperation.Input.IsPreviewPrototypeMode;
            ShaftOperation.Input.IsPreviewPrototypeMode = !isPreviewModeEnabled;

            if (!ShaftOperation.Input.IsPreviewPrototypeMode)
            {
                UndoPreviewModel();
            }

            if (ShaftOperation.Input.IsPreviewPrototypeMode)
            {
                _dialogHandler.InitPreviewHandler();
                if (documentChanges?.IsChanging == true)
                {
                    _dialogHandler.HandlePreviewModel();
                }
            }
            ShaftOperation.DocumentChangeHandler?.ApplyChanges();
            Document?.FileLinks.RefreshNonActual();
        }

        internal void UndoPreviewModel()
        {
            ShaftOperation shaftOperation = ShaftOperation;
            // Does nothing unless the document is in a change session, since deleting and editing
            // objects requires one.
            if (!Document.IsChanging())
            {
                return;
            }

            // The real shaft fragment gets its Auxiliary flag cleared, the preview fragment is
            // deleted, the preview reference is set to null and the preview document info is
            // reset.
            Fragment3D fragment3D = shaftOperation.ShaftFragment.GetValue() as Fragment3D;
            if (fragment3D != null)
                fragment3D.Auxiliary = false;

            TFlexUtils.DeleteFromDocument(Document, null, shaftOperation.ShaftPreview.GetObject<Fragment3D>());

            ShaftOperation.ShaftPreview.SetValue(null);
            
            ShaftOperation.Input.PreviewDocumentInfo.Reset();
        }

        protected override void OnCommandExit(object sender, ExitEventArgs e)
        {
            // Changes are cancelled when the window closed some other way than its header buttons,
            // or when a top-level command still has changes open.
            if ((!IsSubcommand && Document.IsChanging()) || !ClosedUsingHeaderButtons)
            {
                Document.CancelChanges();
            }

            Document.FileLinks.RefreshNonActual();
            Plugin.OnCommandExit();

            // Preview is left if either the base preview or prototype preview mode is active, and
            // then the preview folder is deleted.
            if (InPreview || ShaftOperation.Input.IsPreviewPrototypeMode)
            {
                ExitPreview();
            }

            DeletePreviewFolder();

            // The generic handler reference is cleaned up first, then the label generator is
            // disposed.
            BaseDialogHandler?.Cleanup();
            _dialogHandler?.LabelGenerator?.Dispose();
        }

        private void UpdateDisposableLabels(InputState state)
        {
            // In the step point states the labels keep their current state. Every other state,
            // including unlisted ones, marks selection as not allowed.
            switch(state)
            {
                case InputState.StepStartPoint:
                case InputState.StepEndPoint:
                    break;
                case InputState.Default:
                case InputState.ShaftBinding:
                case InputState.Bevel:
                case InputState.Spline:
                case InputState.Key:
                case InputState.Fit:
                default:
                    _dialogHandler.ShaftLabels.State = SelectionState.SelectionNotAllowed;
                    break;
            }
        }

        internal override void ExitPreview()
        {
            // Any open preview change set is cancelled and dropped before the preview folder is
            // emptied.
            if (_previewChanges != null)
            {
                _previewChanges.CancelChanges();
                _previewChanges = null;
            }

            if (String.IsNullOrEmpty(PreviewFolder))
            {
                return;
            }
            // Files and subdirectories inside the preview folder are deleted, but the folder
            // itself stays. Any exception during the deletion is caught and ignored, so a partly
            // emptied folder is possible.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(PreviewFolder);

                foreach (FileInfo file in dir.GetFiles())
                {
                    file.Delete();
                }

                foreach (DirectoryInfo subDirectory in dir.GetDirectories())
                {
                    subDirectory.Delete(true);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
