/*
 * Connects the fit-joint dialog to the FitJointOperation being edited. Each dialog change is
 * routed by sender to parent selection, part selection or release handling, then goes to the base
 * handler, and ends with a pass that saves, recalculates operating characteristics and reloads.
 * Model clicks go to OnObjectSelected, which uses the command's input state to tell whether a
 * shaft (entity 0) or hub (entity 1) parent is awaited. Choosing a parent can set the main
 * diameter from a shaft step or a wheel hub. ReWriteProxy writes Input to the document through
 * FitJointGenerator.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.FitJoints
{
    internal class FitJointsDialogHandler : BaseDialogHandler
    {
        public readonly FitJointDialog _controls;
        public readonly Document _document;
        public ExternalOperation _operation;

        public FitJointOperation FitOperation { get; }

        public FitJointInput Input => FitOperation.Input;

        public FitJointsCommand FitJointsCommand => (FitJointsCommand) Command;

        internal FitJointsDialogHandler(BaseProxyCommand command, FitJointOperation proxyOperation, FitJointDialog dialog, Document document)
            : base(command, proxyOperation, dialog, document)
        {
            _controls = dialog;
            _document = document;
            FitOperation = proxyOperation;
            var sourceExternalOperation = FitJointsCommand.ExternalOperation;
            // The first pass skips SaveInput and only recalculates and loads, so Input is the
            // source when the dialog opens.
            RunIntermediateRecalculation(false);
            // The change handler is set up only outside subcommand mode, using the command's
            // external operation read before the recalculation.
            if (!IsSubcommand)
            {
                FitOperation.InitChangeHandler(document, sourceExternalOperation);
            }
        }

        public bool CanOk() => true;

        /// <summary>
        /// Each step can be switched off; the steps that run always go in the order save,
        /// recalculate, load.
        /// </summary>
        internal void RunIntermediateRecalculation(bool save= true, bool recalculate= true, bool load= true)
        {
            if (save)
                SaveInput();
            if (recalculate)
                Recalculate();
            if (load)
                LoadInput();
        }

        private void Recalculate()
        {
            Input.OperatingCharacteristics.SetOperatingCharacteristics();
        }

        public void ReloadDialog()
        {
            // Runs a full save/recalculate/load pass and then loads Input once more.
            RunIntermediateRecalculation();
            LoadInput();
        }

        public void ReWriteProxy()
        {
            // The generator runs with proxy recalculation on, and the operation it ends with,
            // possibly newly created, is kept in _operation.
            var options = new EditorOptions(Document, FitJointsCommand.ExternalOperation, FitOperation);
            var generator = new FitJointGenerator(Input, options, FitOperation?.DocumentChangeHandler);
            generator.Run(true);
            _operation = generator.Operation;
        }

        protected override void OnDialogInputChanged(object sender, EventArgs e)
        {
            // The three sender checks are independent; after them every change also reaches the
            // base handler and triggers a full save/recalculate/load pass.
            if (sender == _controls.SelectionGroup.FitParentHubFrame.ObjectSelected ||
                sender == _controls.SelectionGroup.FitParentShaftFrame.ObjectSelected)
            {
                OnSelectControlChanged(sender, e);
            }

            if (sender == _controls.SelectionGroup.FitParentHubFrame.PluginEntityPartSelect ||
                sender == _controls.SelectionGroup.FitParentShaftFrame.PluginEntityPartSelect)
            {
                OnPartSelectControlChanged(sender);
            }

            if (sender == _controls.SelectionGroup.FitParentHubFrame.PluginEntityReleaseButton ||
                sender == _controls.SelectionGroup.FitParentShaftFrame.PluginEntityReleaseButton)
            {
                OnButtonPressed(sender);
            }
            base.OnDialogInputChanged(sender, e);
            RunIntermediateRecalculation();
        }

        internal void OnObjectSelected(ModelObject selectedObject)
        {
            // Model clicks are ignored when there is no command, and in any state other than the
            // two parent-awaiting ones.
            if (Command == null)
                return;

            if (FitJointsCommand.State == FitJointsCommand.InputState.HubParentInfo ||
                FitJointsCommand.State == FitJointsCommand.InputState.ShaftParantInfo)
            {
                // Only external operations are considered; any other clicked object just resets
                // the state to Default below.
                if (selectedObject is ExternalOperation extOper)
                {
                    // ShaftParantInfo maps to entity 0 and HubParentInfo maps to entity 1.
                    int entityNumber = FitJointsCommand.State == FitJointsCommand.InputState.ShaftParantInfo
                        ? 0
                        : 1;

                    var foundExtOperation = GearingAndJointHelper.FindParentExternalOperation(selectedObject, _document, entityNumber);

                    if (foundExtOperation != null)
                    {
                        var parentInfo = GearingAndJointHelper.GetParentInformationToBuild(Input, entityNumber);
                        // A side that already has a parent keeps it; because this returns early,
                        // the state is not reset to Default.
                        if (parentInfo.ParentProxyId != 0)
                            return;

                        (foundExtOperation.ConstObject as ShaftOperation)?.UpdateReferences(_document);
                        bool result = GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(Input, foundExtOperation, entityNumber, false);
                        var anotherEntityNumber = GearingAndJointHelper.GetAnotherEntityNumber(entityNumber);

                        // True when the other side already uses this same operation as its parent.
                        bool isTheySame = Input.FitCreationInfo.GetParentInformationByEntityNumber(anotherEntityNumber).ParentProxyId == TFlexUtils.GetObjectId(foundExtOperation);
                        switch (entityNumber)
                        {
                            case 0:
                                // The shaft side accepts the click only if loading succeeded and
                                // the operation is not already the hub's parent; otherwise the
                                // state is reset.
                                if (result && !isTheySame)
                                {
                                    Input.FitCreationInfo.Shaft = GearingCreationMode.OnPluginDetail;
                                    parentInfo.SetData(foundExtOperation);
                                    SetMainDiameterByShaft(parentInfo, entityNumber);
                                }
                                else
                                {
                                    FitJointsCommand.State = FitJointsCommand.InputState.Default;
                                }

                                break;
                            case 1:
                                // The hub side checks only the load result, and it takes the main
                                // diameter from the hub parent only while no shaft parent is set.
                                if (result)
                                {
                                    Input.FitCreationInfo.Hub = GearingCreationMode.OnPluginDetail;
                                    parentInfo.SetData(foundExtOperation);
                                    if(Input.FitCreationInfo.ShaftParent.ParentProxyId == 0)
                                        SetMainDiameterByShaft(parentInfo, entityNumber);
                                }
                                else
                                {
                                    FitJointsCommand.State = FitJointsCommand.InputState.Default;
                                }
                                break;
                        }
                    }
                    // The controls are refreshed even when no parent external operation was found.
                    _controls.UpdateData(this);
                }
             
                FitJointsCommand.State = FitJointsCommand.InputState.Default;
            }
        }

        private void OnSelectControlChanged(object sender, EventArgs args)
        {
            // Only ObjectSelectControlStateUpdateEventArgs are handled; any other args are
            // ignored.
            if (Command == null || args is ObjectSelectControlStateUpdateEventArgs objSelectArgs == false)
                return;
            
            // Starting an edit on a frame's selector sets the command state so the next model
            // click fills that side; removing objects resets the state and clears that side's
            // parent.
            if (objSelectArgs.HasNewEditBegun)
            {
                if (sender == _controls.SelectionGroup.FitParentShaftFrame.ObjectSelected)
                {
                    FitJointsCommand.State = FitJointsCommand.InputState.ShaftParantInfo;
                }

                if (sender == _controls.SelectionGroup.FitParentHubFrame.ObjectSelected)
                {
                    FitJointsCommand.State = FitJointsCommand.InputState.HubParentInfo;
                }
            }
            else if (objSelectArgs.HasActuallyRemovedObjects())
            {
                FitJointsCommand.State = FitJointsCommand.InputState.Default;
                if (sender == _controls.SelectionGroup.FitParentShaftFrame.ObjectSelected)
                {
                    RemoveParentInformation(0);
                }

                if (sender == _controls.SelectionGroup.FitParentHubFrame.ObjectSelected)
                {
                    RemoveParentInformation(1);
                }
            }
        }

        private void RemoveParentInformation(int entityNimber)
        {
            // The parent is marked for deletion from the joint, that side's creation mode goes
            // back to None, and the dialog reloads from Input. An entity number other than 0 or 1
            // is still marked, but no mode changes.
            GearingAndJointHelper.MarkAsToDeleteParent(Input, entityNimber, JointCreationOption.DeleteFromJointOrGearing);

            if (entityNimber == 0)
            {
                Input.FitCreationInfo.Shaft = GearingCreationMode.None;
            }
            else if (entityNimber == 1)
            {
                Input.FitCreationInfo.Hub = GearingCreationMode.None;
            }
            LoadInput();
        }

        private void OnPartSelectControlChanged(object sender)
        {
            ParentSelect selectedControl = null;
            int entityNumber = 0;
            if (sender == _controls.SelectionGroup.FitParentShaftFrame.PluginEntityPartSelect)
            {
                selectedControl = _controls.SelectionGroup.FitParentShaftFrame.PluginEntityPartSelect;
                entityNumber = 0;
            }

            if (sender == _controls.SelectionGroup.FitParentHubFrame.PluginEntityPartSelect)
            {
                selectedControl = _controls.SelectionGroup.FitParentHubFrame.PluginEntityPartSelect;
                entityNumber = 1;
            }

            if (selectedControl == null)
                return;

            // The new location index is applied first, and the updated parent information is then
            // read back.
            GearingAndJointHelper.ChangeGearingOrJointLocationSelect(selectedControl.SelectedIndex, Input, entityNumber, _document);
            var parentInfo = GearingAndJointHelper.GetParentInformationToBuild(Input, entityNumber);
            // Only a shaft parent on the shaft side (entity 0) updates the main diameter here.
            if (parentInfo.ParentObjectType == (int)TFProxyObjectsId.Shaft && entityNumber == 0)
            {
                SetMainDiameterByShaft(parentInfo, entityNumber);
            }
        }

        private void OnButtonPressed(object sender)
        {
            if (sender == _controls.SelectionGroup.FitParentShaftFrame.PluginEntityReleaseButton)
            {
                RemoveParentInformation(0);
            }

            if (sender == _controls.SelectionGroup.FitParentHubFrame.PluginEntityReleaseButton)
            {
                RemoveParentInformation(1);
            }
        }

        /// <summary>
        /// Finds the parent operation by id and copies a diameter into MainDiameter. For a shaft it
        /// uses the DiameterLeft of the step with the parent's SelectedId, from the outer steps for
        /// entity 0 and the internal steps for entity 1. For a wheel it uses the hub inner diameter
        /// at index SelectedId.
        /// </summary>
        private void SetMainDiameterByShaft(ParentInformation parentInfo, int entityNumber)
        {
            ExternalOperation externalOper = _document.GetObjectById(parentInfo.ParentProxyId) as ExternalOperation;
            if (externalOper.ConstObject is ShaftOperation shaft)
            {
                ShaftStepInput stepInput = entityNumber == 0 ? shaft.Input.Geometry.OuterShaftSteps.GetById(parentInfo.SelectedId) : shaft.Input.Geometry.InternalShaftSteps.GetById(parentInfo.SelectedId);
                Input.MainParameters.MainDiameter.Set(stepInput.Body.DiameterLeft);
            }

            if (externalOper.ConstObject is WheelOperation wheel)
            {
                var selectedId = parentInfo.SelectedId;
                RealParameter innerDiameter = wheel?.Input.Hub.InnerDiameters[selectedId];
                Input.MainParameters.MainDiameter.Set(innerDiameter);
            }
        }
    }
}
