/*
 * Builds and refreshes one dialog frame that edits how a single edge of the selected shaft step is
 * bound to another object. The edge is the start or the end, fixed at construction, and that
 * choice decides which of the step body's binding infos every method reads and writes. The
 * constructor creates the controls, subscribes each to the dialog events and stacks them in the
 * Parent frame. UpdateData drives each refresh: UpdateModelData copies control values into the
 * binding info, UpdateSelectControl sets visibility and enabled states and writes parent
 * selections back into the shaft's main binding, and SetRanges applies the offset range and hint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Holds the controls for one step-edge binding. Several are exposed so the owning dialog can
    /// place the frame and react to their change events.
    /// </summary>
    internal class ShaftStepBindingFrame
    {
        /// <summary>
        /// Container frame that receives every control in the constructor; its header shows the
        /// start-point or end-point caption.
        /// </summary>
        internal FrameControl Parent { get; } = new FrameControl();
        internal ParentSelect ParentSelectControl { get; private protected set; }
        internal ObjectSelectControl CircleEdgeOrLCSSelect { get; private protected set; }	
        internal OffsetNumericControl OffsetControl { get; private protected set; }
        /// <summary>
        /// Chooses which edge of the bound wheel hub or shaft step is used. Its second item is
        /// hidden and disabled in the constructor, so only the other items can be picked.
        /// </summary>
        internal EdgeBindingSelect EdgeBindingSelect { get; } 
        internal ButtonControl PluginEntityReleaseButton { get; }
        internal ToggleControl UseAsMainShaftBindingToggle { get; }
        /// <summary>
        /// Picks the internal or outer location on a connected shaft. It is shown only when the
        /// displayed binding is a non-dependent shaft binding.
        /// </summary>
        internal ShaftStepLocationSelect StepLocationSelect { get; }
        internal ToggleControl ReverseToggle { get; set; }
        /// <summary>
        /// Set once in the constructor from _state and used as the frame header.
        /// </summary>
        private string DefaultFrameName { get; }

        /// <summary>
        /// Start or End edge of the step. It selects StartBindingInfo or EndBindingInfo, the Left
        /// or Right edited edge, and the start or end offset parameter for range lookups.
        /// </summary>
        private EdgeOfShaftStep _state;

        /// <summary>
        /// Builds every control, subscribes it to dialogEvents so its changes reach the dialog, and
        /// adds it to Parent. The offset control contributes its cut button and numeric field to
        /// the subscriptions but only its Grid to the frame.
        /// </summary>
        public ShaftStepBindingFrame(DialogEvents dialogEvents, EdgeOfShaftStep state)
        {
            _state = state;
            OffsetControl = new OffsetNumericControl(dialogEvents, Resources.IDS_Shaft_Geometry_OffsetValueLabel);            
            DefaultFrameName = _state == EdgeOfShaftStep.Start
                ? Resources.IDS_Shaft_Geometry_StepStartPoint
                : Resources.IDS_Shaft_Geometry_StepEndPoint;
            
            CircleEdgeOrLCSSelect = new ObjectSelectControl() {Label = Resources.IDS_Shaft_Geometry_BindingObject, AutoAddLabelColon = true};
            EdgeBindingSelect = new EdgeBindingSelect() {Label = Resources.IDS_Shaft_Geometry_EdgeBindingLabel};
            // Item 1 is both hidden and disabled, so the user can neither see nor select it.
            EdgeBindingSelect.Items[1].IsVisible = false;
            EdgeBindingSelect.Items[1].IsEnabled = false;
            UseAsMainShaftBindingToggle = new ToggleControl() { Label = Resources.IDS_Shaft_Geometry_UseAsMainShaftBinding };
            ReverseToggle = new ToggleControl() { Label = Resources.IDS_Shaft_Geometry_ReversedDirection };
            PluginEntityReleaseButton = new ButtonControl() { Text = Resources.IDS_KeyJoint_Parallel_Model_Binding_UndoSelect };
            ParentSelectControl = new ParentSelect(Resources.IDS_Shaft_Geometry_SplineJointShaftStep);
            StepLocationSelect = new ShaftStepLocationSelect(false);

            // The offset numeric is subscribed with an extra false argument, unlike every other
            // control here.
            dialogEvents.SubscribeToChanges(OffsetControl.CutButton);
            dialogEvents.SubscribeToChanges(OffsetControl.Numeric, false);
            dialogEvents.SubscribeToChanges(CircleEdgeOrLCSSelect);
            dialogEvents.SubscribeToChanges(EdgeBindingSelect);
            dialogEvents.SubscribeToChanges(PluginEntityReleaseButton);
            dialogEvents.SubscribeToChanges(ParentSelectControl);
            dialogEvents.SubscribeToChanges(UseAsMainShaftBindingToggle);
            dialogEvents.SubscribeToChanges(ReverseToggle);
            dialogEvents.SubscribeToChanges(StepLocationSelect);

            Parent.Add(CircleEdgeOrLCSSelect);
            Parent.Add(StepLocationSelect);
            Parent.Add(ParentSelectControl);
            Parent.Add(EdgeBindingSelect);
            Parent.Add(OffsetControl.Grid);
            Parent.Add(UseAsMainShaftBindingToggle);
            Parent.Add(ReverseToggle);
            Parent.Add(PluginEntityReleaseButton);

            // The header is fixed here from the edge; UpdateData never changes it.
            Parent.HeaderText = DefaultFrameName;
        }

        #region UpdateDataBlock

        /// <summary>
        /// Refreshes the frame from the handler's selected step. With no selected step nothing is
        /// touched and the controls keep their previous state.
        /// </summary>
        public void UpdateData(ShaftDialogHandler handler)
        {
            var step = handler.Input.Geometry.SelectedStep;

            if (step == null)
                return;
            
            var bindingInfo = handler.Shaft.Input.BindingInformation;

            // UpdateModelData runs first so SelectedStepLocation and BindingEdge on the binding
            // info already hold the control values when UpdateSelectControl reads them to build
            // the parent step list.
            UpdateModelData(handler);
            UpdateSelectControl(handler);
            SetRanges(handler);
            
            // For the start edge of the first step, when the shaft's main binding is to an LCS,
            // the select control shows that LCS. It stays locked while the id resolves to an
            // object and becomes selectable again when the lookup returns null. This overrides the
            // state UpdateSelectControl set just before.
            if (_state == EdgeOfShaftStep.Start && bindingInfo.Type == ShaftBindingTypes.ToLcsAsMain
                                                && step.Index == 0)
            {
                var objById = handler.Document.GetObjectById(bindingInfo.LCSObjectId);
                CircleEdgeOrLCSSelect.SetObject(objById);
                CircleEdgeOrLCSSelect.IsEnabled = objById == null;
            }
        }

        /// <summary>
        /// Derives the binding kind from the displayed instance's EdgeBindType. It then sets
        /// visibility and enabled state for every control, fills the parent selectors for wheel and
        /// shaft bindings, and syncs the main binding's selected item, location and reverse flag
        /// when that binding targets this step's edge.
        /// </summary>
        private void UpdateSelectControl(ShaftDialogHandler handler)
        {
            var isSaved = handler.IsSaved;
            var step = handler.Input.Geometry.SelectedStep;
            var document = handler.Document;
            var stepModification = step.Modification;
            var bindingInfo = handler.Shaft.Input.BindingInformation;
            
            var isFirstStepAndStart = IsFirstStepAndStart(step);
            var documentChangeHandler = handler.Shaft.DocumentChangeHandler;
            // Start edge reads the body's StartBindingInfo, End edge its EndBindingInfo; its
            // DisplayedInstance carries the type tested below.
            var bindingInfo_DisplayedInstance = _state == EdgeOfShaftStep.Start
                ? step.Body.StartBindingInfo
                : step.Body.EndBindingInfo;
            var displayedInstance_bindingInfo = bindingInfo_DisplayedInstance.DisplayedInstance;
            var displayedObjectId = bindingInfo_DisplayedInstance?.DisplayedObjectId ?? 0;
            var modelObject = document.GetObjectById(displayedObjectId);
            
            var externalOperation = modelObject as ExternalOperation;
            // A Dependent edge takes its position from elsewhere, so it hides the parent selector
            // and release button and disables the select control.
            bool safe = bindingInfo_DisplayedInstance.Type == EdgeBindType.Dependent;
            
            bool isWheelType = displayedInstance_bindingInfo.Type == EdgeBindType.ToWheel;
            bool isShaftType = displayedInstance_bindingInfo.Type == EdgeBindType.ToShaft;
            bool isModificationType = displayedInstance_bindingInfo.Type == EdgeBindType.ToModification;
            bool isLCSType = displayedInstance_bindingInfo.Type == EdgeBindType.ToLCS;
            bool isWorkPlaneType = displayedInstance_bindingInfo.Type == EdgeBindType.ToWorkPlane;
            bool isModelFaceType = displayedInstance_bindingInfo.Type == EdgeBindType.ToModelFace;
            bool isPoint3DType = displayedInstance_bindingInfo.Type == EdgeBindType.ToNode3D;

            // Wheel and shaft bindings count as proxy types only when not dependent; these two
            // flags control the parent selector, edge selector and step location controls.
            var isWheelProxyType = isWheelType && !safe;
            var isShaftProxyType = isShaftType && !safe;
            // Despite its name, this flag does not set the select control's visibility, which is
            // always true below; it decides whether the control is enabled and whether the release
            // button shows. Because !safe is required, a ToShaft type always makes it false.
            bool isCircleEdgeOrLCSSelectControlVisible = 
                !isModificationType && !isWheelType && 
                !isShaftProxyType && !safe && !isWorkPlaneType && 
                !isModelFaceType && !isLCSType && 
                !isPoint3DType;
            
            // Number of binding objects on the shaft that refer to the displayed object; the
            // reverse toggle is enabled only when this is 0.
            var countBindingObjects = ShaftBindingManager.CountBindingObjects(handler.Shaft, bindingInfo_DisplayedInstance.DisplayedObjectId);

            StepLocationSelect.IsVisible = isShaftProxyType;
            
            // Wheel hub binding: the select control shows the wheel's external operation. If the
            // displayed object is not an ExternalOperation, modelObject becomes null.
            if (isWheelType && bindingInfo_DisplayedInstance is ShaftEdgeBindingInfo_ToWheelHub wheelHubBindingInfoEx)
            {
                modelObject = externalOperation;

                if (externalOperation == null)
                {
                    // A missing wheel operation resets both the shaft's main binding and this step
                    // edge only while a document change is in progress; otherwise the stale
                    // binding is left as is.
                    if (documentChangeHandler?.IsChanging == true)
                    {
                        handler.Shaft.Input.ResetBinding(document);
                        ShaftStepEdgeBindingManager.ResetBinding(step, _state);
                    }
                }
                else
                {
                    // Lists the hub positions of the wheel operation. ParentSelectControl.Update
                    // gets the stored hub index and the list, and its result is stored back as the
                    // selected hub.
                    IEnumerable<ParentInformation.StepInfo> wheelSteps = ParentInformation.GetStepsParentToParentBinding(externalOperation.TypeID, 
                        MachineryLocationTagValues.Hub, externalOperation);

                    wheelHubBindingInfoEx.SelectedHubIndex = ParentSelectControl.Update(wheelHubBindingInfoEx.SelectedHubIndex, wheelSteps,
                        TFProxyObjectsId.Wheel, isSaved);
                }
            }
            else if (externalOperation?.ConstObject is ShaftOperation shaftOperation
                     && isShaftType
                     && bindingInfo_DisplayedInstance is ShaftEdgeBindingInfo_ToShaftStep shaftBindingInfo)
            {
                shaftOperation.UpdateReferences(document);
                modelObject = externalOperation;

                if (externalOperation == null 
                    && documentChangeHandler?.IsChanging == true)
                {
                    if (documentChangeHandler?.IsChanging == true)
                    {
                        handler.Shaft.Input.ResetBinding(document);
                        ShaftStepEdgeBindingManager.ResetBinding(step, _state);
                    }
                }
                else
                {
                    // A stored location of 0 means internal shaft steps; any other value means
                    // outer steps.
                    var selectedStepLocation = shaftBindingInfo.SelectedStepLocation == 0
                        ? MachineryLocationTagValues.InternalShaftStep
                        : MachineryLocationTagValues.OuterShaftStep;
                    
                    IEnumerable<ParentInformation.StepInfo> shaftSteps = ParentInformation.GetStepsParentToParentBinding(externalOperation.TypeID, 
                        selectedStepLocation, externalOperation);

                    // The step list above was built from the location stored before this call, so
                    // a location just changed in the control takes effect on the next refresh.
                    shaftBindingInfo.SelectedStepLocation = StepLocationSelect.UpdateData(
                        shaftBindingInfo.SelectedStepLocation, isSaved);

                    // On an outer-location binding with no step chosen yet, the first outer step
                    // is taken automatically. An empty list leaves the step id at 0.
                    if (shaftBindingInfo.SelectedStepId == 0 && selectedStepLocation == MachineryLocationTagValues.OuterShaftStep)
                    {
                        shaftBindingInfo.SelectedStepId = shaftSteps.FirstOrDefault()?.Id ?? 0;
                    }
                    else
                    {
                        shaftBindingInfo.SelectedStepId = ParentSelectControl.Update(shaftBindingInfo.SelectedStepId, shaftSteps,
                            TFProxyObjectsId.Shaft, isSaved);
                    }
                }
            }
            
            // Parent and edge selectors appear only for non-dependent wheel or shaft bindings; the
            // select control is always shown.
            ParentSelectControl.IsVisible = isWheelProxyType || isShaftProxyType;
            CircleEdgeOrLCSSelect.IsVisible = true;
            EdgeBindingSelect.IsVisible = isWheelProxyType || isShaftProxyType;
            // The release button shows for LCS, wheel, shaft, model face and work plane bindings,
            // or when the select control is disabled and the type is not a modification, but never
            // on a dependent edge.
            PluginEntityReleaseButton.IsVisible = ((!isCircleEdgeOrLCSSelectControlVisible && !isModificationType) 
                                                || isLCSType || isWheelType || isShaftType || isModelFaceType ||
                                                isWorkPlaneType) && !safe;
            CircleEdgeOrLCSSelect.SetObject(modelObject);
            
            // At the start of the first step the select control stays usable only until an object
            // is chosen; for example, once an LCS is set, modelObject is non-null and the control
            // locks.
            if (_state == EdgeOfShaftStep.Start && step.Index == 0 && isCircleEdgeOrLCSSelectControlVisible)
            {
                CircleEdgeOrLCSSelect.IsEnabled = modelObject == null;
            }
            else
            {
                CircleEdgeOrLCSSelect.IsEnabled = isCircleEdgeOrLCSSelectControlVisible
                                                  && !isWheelProxyType && !isModificationType 
                                                  && !isWorkPlaneType && !isModelFaceType && !safe;
            }
            
            // This visibility is replaced in the UseAsMainShaftBindingToggle region further down.
            UseAsMainShaftBindingToggle.IsVisible = (isWheelProxyType
                || modelObject is PointsLCS) || isShaftProxyType;
            
            // Reversal is offered only on a wheel or shaft edge that is the source of the shaft's
            // main binding, and can be changed only when no binding objects refer to it.
            ReverseToggle.IsVisible = (isWheelProxyType || isShaftProxyType)
                                    && bindingInfo_DisplayedInstance.IsMainBindingSource;
            
            ReverseToggle.IsEnabled = countBindingObjects == 0;

            // Start edge maps to the Left edited edge and End to Right, matching
            // EdgeSideOfShaftStep on the main binding.
            var editedEdge = _state == EdgeOfShaftStep.Start ? EditedEdge.Left : EditedEdge.Right;
            var shaftBindingToWheel = bindingInfo as ShaftBindingToWheel;
            
            // When the shaft's main binding is to a wheel and targets this step's edge, the parent
            // selector index is copied into it and the toggle mirrors its reversal.
            if (shaftBindingToWheel != null)
            {
                if (step.Id == shaftBindingToWheel.ShaftStepId && shaftBindingToWheel.EdgeSideOfShaftStep == editedEdge)
                {
                    shaftBindingToWheel.SelectedItem =
                        ParentSelectControl.SelectedIndex;
                    
                    // Events are suppressed so setting the check state from the model does not
                    // come back as a user change.
                    using (ReverseToggle.SuppressEvents())
                    {
                        ReverseToggle.IsChecked =
                            shaftBindingToWheel.IsReversed;
                    }
                }
            }
            else
            {
                var shaftBindingToShaft = bindingInfo as ShaftBindingToShaft;

                if (shaftBindingToShaft != null && step.Id == shaftBindingToShaft.ShaftStepId
                                                && shaftBindingToShaft.EdgeSideOfShaftStep == editedEdge)
                {
                    // Steps of the shaft this one is connected to; when they cannot be found the
                    // selected item and reversal are left as is.
                    var connectedShaftSteps = shaftBindingToShaft.FindStepsFromConnectedShaft(document);
                    if (connectedShaftSteps != null)
                    {
                        // ParentSelectControl.SelectedIndex picks from the connected shaft's step
                        // list. An index outside the list gives 0.
                        shaftBindingToShaft.SelectedItem = connectedShaftSteps[ParentSelectControl.SelectedIndex]?.Id ?? 0;
                        using (ReverseToggle.SuppressEvents())
                        {
                            ReverseToggle.IsChecked =
                                shaftBindingToShaft.IsReversed;
                        }
                    }
                }
            }

            // A second pass for shaft-to-shaft main bindings copies the location from
            // StepLocationSelect into ConnectedLocation; it runs only when the displayed edge is a
            // shaft-step binding.
            if (bindingInfo is ShaftBindingToShaft shaftBindingToSHaft)
            {
                var bindingInfoEx = bindingInfo_DisplayedInstance as ShaftEdgeBindingInfo_ToShaftStep;
                if (bindingInfoEx != null && step.Id == shaftBindingToSHaft.ShaftStepId
                                          && shaftBindingToSHaft.EdgeSideOfShaftStep == editedEdge)
                {
                    shaftBindingToSHaft.ConnectedLocation = StepLocationSelect.UpdateData(bindingInfoEx.SelectedStepLocation, isSaved);
                    using (ReverseToggle.SuppressEvents())
                    {
                        ReverseToggle.IsChecked =
                            shaftBindingToSHaft.IsReversed;
                    }
                }
            }
            
            
#region OffsetControl_UpdateData

            // The offset can be edited only when a bound object exists and this is not the start
            // of the first step.
            OffsetControl.Numeric.IsEnabled = modelObject != null 
                                              && !isFirstStepAndStart;
            // The offset field is shown for every binding type except Empty and Dependent,
            // which have no anchor to offset from.
            OffsetControl.Numeric.IsVisible = bindingInfo_DisplayedInstance.Type != EdgeBindType.Empty
                                            && !(bindingInfo_DisplayedInstance.Type == EdgeBindType.Dependent);
            // The cut button's enabled state is narrowed through the next lines, then replaced by
            // the binding info's IsCutAllowed after OffsetControl.UpdateData.
            OffsetControl.CutButton.IsEnabled = modelObject != null;
            OffsetControl.CutButton.IsVisible = modelObject != null && bindingInfo_DisplayedInstance.Type != EdgeBindType.Empty
                                              && !(bindingInfo_DisplayedInstance.Type == EdgeBindType.Dependent);
            OffsetControl.CutButton.IsEnabled &= !isFirstStepAndStart && !isWheelProxyType && !isShaftProxyType;
            OffsetControl.CutButton.IsVisible &= !isFirstStepAndStart;
            OffsetControl.UpdateData(handler);
            OffsetControl.CutButton.IsEnabled = bindingInfo_DisplayedInstance.IsCutAllowed;
            
            // The id is 0 when the bound object is not an external operation, which the
            // main-binding check below excludes for LCS and shaft bindings.
            var bodyOperation = modelObject as ExternalOperation;
            var bodyOpId = bodyOperation?.GetObjectId() ?? 0;

            // For an external operation with TypeID 4 both offset controls are disabled and the
            // edge's offset is set to 0 mm.
            if (bodyOperation?.TypeID == 4)
            {
                OffsetControl.CutButton.IsEnabled = false;
                OffsetControl.Numeric.IsEnabled = false;
                
                switch (_state)
                {
                    case EdgeOfShaftStep.Start:
                        var pr = new RealParameter(0, StandardUnits.Length.Millimeter);
                        step.Body.StartBindingInfo.SetOffsetChange(pr, true);
                        break;
                        
                    case EdgeOfShaftStep.End:
                        var pr1 = new RealParameter(0, StandardUnits.Length.Millimeter);
                        step.Body.EndBindingInfo.SetOffsetChange(pr1, true);
                        break;

                }
            }
            

#endregion
#region UseAsMainShaftBindingControl_UpdateData
                        
            
            // Final visibility: only for an external operation with TypeID 102 on any step other
            // than the first.
            UseAsMainShaftBindingToggle.IsVisible =  bodyOperation != null 
                && bodyOperation.TypeID == 102 && step.Index != 0;
            
            // Enabled when there is a bound external operation or the displayed edge refers to any
            // object.
            UseAsMainShaftBindingToggle.IsEnabled = bodyOperation != null 
                                                    || bindingInfo_DisplayedInstance.DisplayedObjectId != 0;
            
            var bindingToWheel = bindingInfo as ShaftBindingToWheel;
            var bindingToShaft = bindingInfo as ShaftBindingToShaft;
            var bindingToGearing = bindingInfo as ShaftBindingToGearing;
            var bindingToLCS = bindingInfo as ShaftStepBindingToLCS;
            
            using(UseAsMainShaftBindingToggle.SuppressEvents())
            {
                // Checked when the bound operation is the one the main binding points to. && binds
                // tighter than ||, so the nonzero test applies only to the LCS and shaft
                // comparisons: bodyOpId 0 against an LCS binding with LCSObjectId 0 stays
                // unchecked.
                UseAsMainShaftBindingToggle.IsChecked = 
                    bodyOpId == bindingToWheel?.WheelObjectId
                    || bodyOpId == bindingToGearing?.GearingObjectId
                    || (bodyOpId == bindingToLCS?.LCSObjectId 
                        || bodyOpId == bindingToShaft?.ConnectedShaftObjectId) && bodyOpId != 0;
            }

#endregion

        }
        
        /// <summary>
        /// Alternative refresh that infers the binding kind from the objects bound at this edge and
        /// at the adjoining edge of the neighbouring step, and from gear modifications on both
        /// steps, instead of from EdgeBindType.
        /// </summary>
        private void UpdateSelectControl1(ShaftDialogHandler handler)
        {
            ModelObject mainBody = null;
            var isSaved = handler.IsSaved;
            var step = handler.Input.Geometry.SelectedStep;
            var document = handler.Document;
            var stepModification = step.Modification;
            var bindingInfo = handler.Shaft.Input.BindingInformation;
            
            var isFirstStepAndStart = IsFirstStepAndStart(step);
            
            var bindingInfo_DisplayedInstance = _state == EdgeOfShaftStep.Start
                ? step.Body.StartBindingInfo.DisplayedInstance
                : step.Body.EndBindingInfo.DisplayedInstance;

            // The neighbour is the previous step for a start edge and the next step for an end
            // edge; its adjoining edge is the opposite one, so both infos describe the same
            // boundary.
            var nextStep = _state == EdgeOfShaftStep.Start
                ? step.Previous
                : step.Next;
            
            var nextBindingInfo_DisplayedInstance = _state == EdgeOfShaftStep.Start
                ? nextStep?.Body.EndBindingInfo
                : nextStep?.Body.StartBindingInfo;
            
            // Both pairs of ids resolve to 0 when the info is null, so a missing neighbour yields
            // no object.
            var displayedObjectId_bindingInfo = bindingInfo_DisplayedInstance?.DisplayedObjectId ?? 0;
            var nextDisplayedObjId_bindingInfo = nextBindingInfo_DisplayedInstance?.DisplayedObjectId ?? 0;
            
            var displayedObjId_bindingInfo = bindingInfo_DisplayedInstance?.DisplayedObjectId ?? 0;
            var nextDisplayedOfNextInfo_bindingInfo = nextBindingInfo_DisplayedInstance?.DisplayedObjectId ?? 0;
            
            var nextStepModification = nextStep?.Modification; 
            
            var objFor_DisplayedObjectId_bindingInfo = document.GetObjectById(displayedObjectId_bindingInfo);
            var objFor_NextDisplayedOfNextInfo_bindingInfo = document.GetObjectById(nextDisplayedObjId_bindingInfo);

            var externalOperation_DisplayedObjId_bindingInfo = document.GetObjectById(displayedObjId_bindingInfo)
                as ExternalOperation;
            
            var externalOperation_NextDisplayedOfNextInfo_bindingInfo = document.GetObjectById(nextDisplayedOfNextInfo_bindingInfo)
                as ExternalOperation;
            
            // Wheel and shaft kinds are detected from the ConstObject of the external operation on
            // this edge or on the neighbour's adjoining edge.
            var builtInBodyOperationType_DisplayedObjId_bindingInfo = externalOperation_DisplayedObjId_bindingInfo?.ConstObject is WheelOperation;
            var builtInBodyOperationType_NextDisplayedOfNextInfo_bindingInfo = 
                externalOperation_NextDisplayedOfNextInfo_bindingInfo?.ConstObject is WheelOperation;

            var builtInShaftType_DisplayedObjId_bindingInfo = 
                externalOperation_DisplayedObjId_bindingInfo?.ConstObject is ShaftOperation;
            
            var builtIntShaftType_NextDisplayedOfNextInfo_bindingInfo = 
                externalOperation_NextDisplayedOfNextInfo_bindingInfo?.ConstObject is ShaftOperation;
            
            
            // Here the edge counts as dependent when the step carries a cylinder, bevel or worm
            // gear with a connected proxy and the shaft is bound to that gear along the axis.
            var safe = (stepModification.SelectedProxyType == ShaftStepModification.CylinderGear 
                        || stepModification.SelectedProxyType == ShaftStepModification.BevelGear
                        || stepModification.SelectedProxyType == ShaftStepModification.WormGear) 
                       && stepModification.ConnectedProxyObjectId != 0 
                       && stepModification.RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear;
   
            var nextGearBinding = false;
            // The same gear test for the neighbour; with no neighbour every comparison fails and
            // the flag stays false.
            if ((nextStepModification?.SelectedProxyType == ShaftStepModification.CylinderGear
                 || nextStepModification?.SelectedProxyType == ShaftStepModification.BevelGear
                 || nextStepModification?.SelectedProxyType == ShaftStepModification.WormGear)
                && nextStepModification?.ConnectedProxyObjectId != 0)
            {
                nextGearBinding = nextStepModification != null 
                    ? nextStepModification.RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear 
                    : false;
            }
            
            var isNextStepGearBound = nextGearBinding;
            var isWheelProxyType = builtInBodyOperationType_DisplayedObjId_bindingInfo || builtInBodyOperationType_NextDisplayedOfNextInfo_bindingInfo; 
            var isShaftProxyType = builtInShaftType_DisplayedObjId_bindingInfo || builtIntShaftType_NextDisplayedOfNextInfo_bindingInfo;
            // The select control is usable only when neither this step nor its neighbour is
            // gear-bound and neither edge holds a wheel or shaft operation.
            bool isCircleEdgeOrLCSSelectControlVisible = !safe && !isNextStepGearBound && !builtInBodyOperationType_DisplayedObjId_bindingInfo && 
                                                        !builtInBodyOperationType_NextDisplayedOfNextInfo_bindingInfo &&
                                                        !isShaftProxyType && !builtIntShaftType_NextDisplayedOfNextInfo_bindingInfo;

            var countBindingObjects = ShaftBindingManager.CountBindingObjects(handler.Shaft, bindingInfo_DisplayedInstance.DisplayedObjectId);
            
            StepLocationSelect.IsVisible = isShaftProxyType;
            
            // Default shown object for the start of the first step is the shaft's own binding; the
            // chain below may replace it.
            if (_state == EdgeOfShaftStep.Start && step.Index == 0
                                                && !isWheelProxyType && !safe)
            {
                mainBody = handler.Shaft.Binding.Value;
            }
            
            
            // Order of precedence: a freely selectable edge shows its own object, else the
            // neighbour's; a gear-bound step shows its gear, then a gear-bound neighbour; then
            // wheel or shaft operations.
            if (isCircleEdgeOrLCSSelectControlVisible)
            {
                mainBody = objFor_DisplayedObjectId_bindingInfo ?? objFor_NextDisplayedOfNextInfo_bindingInfo;
            }
            else if (safe)
            {
                mainBody = document.GetObjectById(stepModification.ConnectedProxyObjectId) as ExternalOperation;
            }
            else if (isNextStepGearBound)
            {
                mainBody = document.GetObjectById(nextStepModification.ConnectedProxyObjectId)
                    as ExternalOperation;
            }
            else if (builtInBodyOperationType_DisplayedObjId_bindingInfo
                     && bindingInfo_DisplayedInstance is ShaftEdgeBindingInfo_ToWheelHub bindingInfoCustom)
            {
                mainBody = externalOperation_DisplayedObjId_bindingInfo;
                var displayedBody = externalOperation_DisplayedObjId_bindingInfo;
                
                IEnumerable<ParentInformation.StepInfo> wheelSteps = ParentInformation.GetStepsParentToParentBinding(displayedBody.TypeID, 
                    MachineryLocationTagValues.Hub, displayedBody);

                bindingInfoCustom.SelectedHubIndex = ParentSelectControl.Update(bindingInfoCustom.SelectedHubIndex, wheelSteps,
                    TFProxyObjectsId.Wheel, isSaved);
            }
            else if (externalOperation_DisplayedObjId_bindingInfo?.ConstObject is ShaftOperation shaftOperation
                     && builtInShaftType_DisplayedObjId_bindingInfo
                     && bindingInfo_DisplayedInstance is ShaftEdgeBindingInfo_ToShaftStep bindingInfoToShaftStep)
            {
                shaftOperation.UpdateReferences(document);
                
                mainBody = externalOperation_DisplayedObjId_bindingInfo;
                var displayedBody = externalOperation_DisplayedObjId_bindingInfo;
                
                var selectedStepLocation = bindingInfoToShaftStep.SelectedStepLocation == 0
                    ? MachineryLocationTagValues.InternalShaftStep
                    : MachineryLocationTagValues.OuterShaftStep;
                IEnumerable<ParentInformation.StepInfo> shaftSteps = ParentInformation.GetStepsParentToParentBinding(displayedBody.TypeID, 
                    selectedStepLocation, displayedBody);
                
                // Unlike UpdateSelectControl, the selected step id is refreshed before the
                // location, so both use the location stored on entry.
                bindingInfoToShaftStep.SelectedStepId =
                    ParentSelectControl.Update(bindingInfoToShaftStep.SelectedStepId, shaftSteps, TFProxyObjectsId.Shaft, isSaved);

                
                bindingInfoToShaftStep.SelectedStepLocation = 
                    StepLocationSelect.UpdateData(bindingInfoToShaftStep.SelectedStepLocation, isSaved);
            }
            
            
            
            
            ParentSelectControl.IsVisible = isWheelProxyType || isShaftProxyType;
            CircleEdgeOrLCSSelect.IsVisible = true;
            EdgeBindingSelect.IsVisible = isWheelProxyType || isShaftProxyType;
            // The release button shows whenever the select control is not freely usable, except
            // for gear-bound edges.
            PluginEntityReleaseButton.IsVisible = !isCircleEdgeOrLCSSelectControlVisible && !safe && !isNextStepGearBound;
            
            // Stored objects are cleared without raising events before the shown body is set, so a
            // null body leaves the control empty.
            using(CircleEdgeOrLCSSelect.SuppressEvents())
                CircleEdgeOrLCSSelect.Objects.Clear();
            CircleEdgeOrLCSSelect.SetObject(mainBody);
            
            if (_state == EdgeOfShaftStep.Start && step.Index == 0 && isCircleEdgeOrLCSSelectControlVisible)
            {
                CircleEdgeOrLCSSelect.IsEnabled = mainBody == null;
            }
            else
            {
                // Outside the first step's start, a wheel binding keeps the control enabled even
                // though it is not freely selectable.
                CircleEdgeOrLCSSelect.IsEnabled = isCircleEdgeOrLCSSelectControlVisible || isWheelProxyType;
            }
            
            UseAsMainShaftBindingToggle.IsVisible = (isWheelProxyType
                || mainBody is PointsLCS) || isShaftProxyType;
            
            ReverseToggle.IsVisible = (isWheelProxyType || isShaftProxyType)
                                    && bindingInfo_DisplayedInstance.IsMainBindingSource;
            
            ReverseToggle.IsEnabled = countBindingObjects == 0;

            var editedEdge = _state == EdgeOfShaftStep.Start ? EditedEdge.Left : EditedEdge.Right;
            var shaftBindingToWheel = bindingInfo as ShaftBindingToWheel;
            
            if (shaftBindingToWheel != null)
            {
                if (step.Id == shaftBindingToWheel.ShaftStepId && shaftBindingToWheel.EdgeSideOfShaftStep == editedEdge)
                {
                    shaftBindingToWheel.SelectedItem =
                        ParentSelectControl.SelectedIndex;
                    
                    using (ReverseToggle.SuppressEvents())
                    {
                        ReverseToggle.IsChecked =
                            shaftBindingToWheel.IsReversed;
                    }
                }
            }
            else
            {
                var shaftBindingToShaft = bindingInfo as ShaftBindingToShaft;

                if (shaftBindingToShaft != null && step.Id == shaftBindingToShaft.ShaftStepId
                                                && shaftBindingToShaft.EdgeSideOfShaftStep == editedEdge)
                {
                    var connectedShaftSteps = shaftBindingToShaft.FindStepsFromConnectedShaft(document);
                    if (connectedShaftSteps != null)
                    {
                        shaftBindingToShaft.SelectedItem = connectedShaftSteps[ParentSelectControl.SelectedIndex]?.Id ?? 0;
                        using (ReverseToggle.SuppressEvents())
                        {
                            ReverseToggle.IsChecked =
                                shaftBindingToShaft.IsReversed;
                        }
                    }
                }
            }

            if (bindingInfo is ShaftBindingToShaft shaftBindingToSHaft)
            {
                var bindingInfoEx = bindingInfo_DisplayedInstance as ShaftEdgeBindingInfo_ToShaftStep;
                if (bindingInfoEx != null && step.Id == shaftBindingToSHaft.ShaftStepId
                                          && shaftBindingToSHaft.EdgeSideOfShaftStep == editedEdge)
                {
                    shaftBindingToSHaft.ConnectedLocation = StepLocationSelect.UpdateData(bindingInfoEx.SelectedStepLocation, isSaved);
                    using (ReverseToggle.SuppressEvents())
                    {
                        ReverseToggle.IsChecked =
                            shaftBindingToSHaft.IsReversed;
                    }
                }
            }
            
            
#region OffsetControl_UpdateData

            // Offset editing and cutting require a shown body; the following lines then remove
            // both at the start of the first step.
            OffsetControl.Numeric.IsEnabled = mainBody != null;
            OffsetControl.CutButton.IsEnabled = mainBody != null;
            OffsetControl.CutButton.IsVisible = mainBody != null;
            OffsetControl.CutButton.IsEnabled &= !isFirstStepAndStart && !isWheelProxyType && !isShaftProxyType;
            OffsetControl.CutButton.IsVisible &= !isFirstStepAndStart;
            OffsetControl.Numeric.IsEnabled &= !isFirstStepAndStart;
            OffsetControl.Numeric.IsVisible = !isFirstStepAndStart;
            CircleEdgeOrLCSSelect.IsEnabled &= !isFirstStepAndStart;
            
            OffsetControl.UpdateData(handler);

            // At the start of the first step the select control shows the shaft's base LCS instead
            // of the body chosen above.
            if (isFirstStepAndStart)
            {
                CircleEdgeOrLCSSelect.SetObject(handler.Shaft.BaseLCS.Value);
            }

            var bodyOperation = mainBody as ExternalOperation;
            var bodyOpId = bodyOperation.GetObjectId();

            // Same rule as in UpdateSelectControl: TypeID 4 disables the offset controls and sets
            // this edge's offset to 0 mm.
            if (bodyOperation?.TypeID == 4)
            {
                OffsetControl.CutButton.IsEnabled = false;
                OffsetControl.Numeric.IsEnabled = false;
                
                switch (_state)
                {
                    case EdgeOfShaftStep.Start:
                        var pr = new RealParameter(0, StandardUnits.Length.Millimeter);
                        step.Body.StartBindingInfo.SetOffsetChange(pr, true);
                        break;
                        
                    case EdgeOfShaftStep.End:
                        var pr1 = new RealParameter(0, StandardUnits.Length.Millimeter);
                        step.Body.EndBindingInfo.SetOffsetChange(pr1, true);
                        break;

                }
            }
            

#endregion
#region UseAsMainShaftBindingControl_UpdateData
                        
            
            UseAsMainShaftBindingToggle.IsVisible =  bodyOperation != null 
                && bodyOperation.TypeID == 102 && step.Index != 0;
            
            UseAsMainShaftBindingToggle.IsEnabled = bodyOperation != null 
                                                    || bindingInfo_DisplayedInstance.DisplayedObjectId != 0;
            
            var bindingToWheel = bindingInfo as ShaftBindingToWheel;
            var bindingToShaft = bindingInfo as ShaftBindingToShaft;
            var bindingToGearing = bindingInfo as ShaftBindingToGearing;
            var bindingToLCS = bindingInfo as ShaftStepBindingToLCS;
            
            using(UseAsMainShaftBindingToggle.SuppressEvents())
            {
                UseAsMainShaftBindingToggle.IsChecked = 
                    bodyOpId == bindingToWheel?.WheelObjectId
                    || bodyOpId == bindingToGearing?.GearingObjectId
                    || (bodyOpId == bindingToLCS?.LCSObjectId 
                        || bodyOpId == bindingToShaft?.ConnectedShaftObjectId) && bodyOpId != 0;
            }

#endregion

        }

        /// <summary>
        /// Copies control values into the step's binding info for this edge: the offset numeric
        /// gets the edge's BindingOffset, and wheel hub or shaft step instances get their binding
        /// edge and step location from the selectors.
        /// </summary>
        private void UpdateModelData(ShaftDialogHandler handler)
        {
            var step = handler.Input.Geometry.SelectedStep;
            var isSaved = handler.IsSaved;
            var bindingInfo_DisplayedInstance = _state == EdgeOfShaftStep.Start
                ? step.Body.StartBindingInfo.DisplayedInstance
                : step.Body.EndBindingInfo.DisplayedInstance;

            // Only the offset belonging to this edge is refreshed; the other edge's offset is
            // handled by the other frame.
            switch (_state)
            {
                case EdgeOfShaftStep.Start: 
                    OffsetControl.Numeric.
                        UpdateData(step.Body.StartBindingInfo.BindingOffset, isSaved);
                    break;
                
                case EdgeOfShaftStep.End: 
                    OffsetControl.Numeric.
                        UpdateData(step.Body.EndBindingInfo.BindingOffset, isSaved);
                    break;
            }
            
            // Neither cast matching, for example on an LCS binding, leaves the edge and location
            // selectors unused.
            var wheelHubInstance = bindingInfo_DisplayedInstance as ShaftEdgeBindingInfo_ToWheelHub;
            if(wheelHubInstance != null)
                wheelHubInstance.BindingEdge = EdgeBindingSelect.UpdateData(wheelHubInstance.BindingEdge, isSaved);
            
            var shaftStepInstance = bindingInfo_DisplayedInstance as ShaftEdgeBindingInfo_ToShaftStep;
            if(shaftStepInstance != null)
                shaftStepInstance.BindingEdge = EdgeBindingSelect.UpdateData(shaftStepInstance.BindingEdge, isSaved);
            if(shaftStepInstance != null)
                shaftStepInstance.SelectedStepLocation = StepLocationSelect.UpdateData(shaftStepInstance.SelectedStepLocation, isSaved);
        }

        #endregion

        /// <summary>
        /// Applies the allowed range and hint text for this edge's offset. It reads the step from
        /// handler.Shaft.CurrentStep, not the dialog's selected step, and does nothing when either
        /// the step or the hints calculator is null.
        /// </summary>
        protected void SetRanges(ShaftDialogHandler handler)
        {
            var calculator = handler.Shaft.Input.Geometry.HintsAndLimits;
            var step = handler.Shaft.CurrentStep;
            if (step == null || calculator == null)
                return;
            var state = _state == EdgeOfShaftStep.Start ? ShaftGeometryParameters.StartBindingOffset : ShaftGeometryParameters.EndBindingOffset;

            // The calculation is keyed by the start or end offset parameter, the step id and the
            // step's location value.
            var result = calculator.GetCalculation(state, step.Id, step.StepLocationValue);
            OffsetControl.Numeric.Range = result.Range;
            OffsetControl.Numeric.HintText = result.Hint;
            
        }

        /// <summary>
        /// True only for the start edge of the step at index 0, where offset and cut controls are
        /// locked.
        /// </summary>
        private bool IsFirstStepAndStart(ShaftStepInput step)
            => step.Index == 0 && _state == EdgeOfShaftStep.Start;
    }
}
